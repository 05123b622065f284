/*
 * Maps rows of the "Term_Classify" table to an entity class for the MySoft.Data ORM, and adds
 * extension helpers that convert a single object between interface entities and ORM entities. Each
 * helper wraps the one object in a one-item SourceList, converts it, and takes element [0]. The
 * entity's overrides describe the table, its key and its columns, and copy row values into fields.
 * The static Field objects in the nested _ class are shared by the column lists, the row reader
 * and the property setters.
 */
namespace Elvelix.Repository.Model
{
	using System;
	using System.Data;
	using MySoft.Data;

    public static class Extensions
    {
        /// <summary>
        /// The source list holds only the given entity, so element [0] of the converted list is the
        /// converted form of that entity.
        /// </summary>
        public static TEntity ToEntity<TEntity>(this Elvelix.Interface.Model.IEntity entity) where TEntity : MySoft.Data.Entity
        {
            return new MySoft.Data.SourceList<Elvelix.Interface.Model.IEntity>(entity).ConvertTo<TEntity>()[0];
        }

        public static TEntity ToEntity<TEntity>(this MySoft.Data.Entity entity)
        {
            return new MySoft.Data.SourceList<MySoft.Data.Entity>(entity).ConvertTo<TEntity>()[0];
        }

        /// <summary>
        /// Both type arguments are passed to ConvertTo, and the item comes back typed as the
        /// IEntity parameter, which must implement the interface entity type.
        /// </summary>
        public static IEntity ToIEntity<TEntity, IEntity>(this MySoft.Data.Entity entity) where IEntity : Elvelix.Interface.Model.IEntity
        {
            return new MySoft.Data.SourceList<MySoft.Data.Entity>(entity).ConvertTo<TEntity, IEntity>()[0];
        }
    }
    [Serializable]
    public class Term_Classify : Entity
	{
		// Methods
		protected override Table GetTable() {
			return new Table<Term_Classify>("Term_Classify");
		}

		protected override Field GetIdentityField() {
			return _.ID;
		}

		/// <summary>
		/// ID is both the identity field and the only primary-key column.
		/// </summary>
		protected override Field[] GetPrimaryKeyFields() {
			return new Field[] {
				_.ID,
			};
		}

		/// <summary>
		/// GetValues must list the same seven columns in this order, so a new column has to go in
		/// at the same position in both lists and also be read in SetValues.
		/// </summary>
		protected override Field[] GetFields() {
			return new Field[] {
				_.ID,
				_.TermID,
				_.Classify,
				_.AddTime,
				_.AddTimeGMT,
				_.ModifiedTime,
				_.ModifiedTimeGMT,
			};
		}

		protected override object[] GetValues() {
			return new object[] {
				_ID,
				_TermID,
				_Classify,
				_AddTime,
				_AddTimeGMT,
				_ModifiedTime,
				_ModifiedTimeGMT,
			};
		}

		/// <summary>
		/// A column that is DB null is skipped, so its field keeps its current value, such as a
		/// timestamp set by the parameterless constructor.
		/// </summary>
		protected override void SetValues(IRowReader reader) {
			if (!reader.IsDBNull(_.ID))
				this._ID = reader.GetInt32(_.ID);
			if (!reader.IsDBNull(_.TermID))
				this._TermID = reader.GetInt32(_.TermID);
			if (!reader.IsDBNull(_.Classify))
				this._Classify = reader.GetString(_.Classify);
			if (!reader.IsDBNull(_.AddTime))
				this._AddTime = reader.GetDateTime(_.AddTime);
			if (!reader.IsDBNull(_.AddTimeGMT))
				this._AddTimeGMT = reader.GetDateTime(_.AddTimeGMT);
			if (!reader.IsDBNull(_.ModifiedTime))
				this._ModifiedTime = reader.GetDateTime(_.ModifiedTime);
			if (!reader.IsDBNull(_.ModifiedTimeGMT))
				this._ModifiedTimeGMT = reader.GetDateTime(_.ModifiedTimeGMT);
		}

		// Nested Types

		public class _ {
			public static AllField All = new AllField<Term_Classify>();
			/// <summary>
			/// Each Field is keyed by its column name and is reused for reader lookups, the column
			/// lists and change notifications.
			/// </summary>
			public static Field ID = new Field<Term_Classify>("ID");
			public static Field TermID = new Field<Term_Classify>("TermID");
			public static Field Classify = new Field<Term_Classify>("Classify");
			public static Field AddTime = new Field<Term_Classify>("AddTime");
			public static Field AddTimeGMT = new Field<Term_Classify>("AddTimeGMT");
			public static Field ModifiedTime = new Field<Term_Classify>("ModifiedTime");
			public static Field ModifiedTimeGMT = new Field<Term_Classify>("ModifiedTimeGMT");
		}

		// Fields
		protected int _ID;
		protected int _TermID;
		protected string _Classify;
		protected DateTime _AddTime;
		protected DateTime _AddTimeGMT;
		protected DateTime _ModifiedTime;
		protected DateTime _ModifiedTimeGMT;

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Equality is reference identity, so two separate objects with the same ID are not equal;
		/// objects of other types fail the type check, while subclass instances pass it.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null) return false;

			if (!typeof(Term_Classify).IsAssignableFrom(obj.GetType()))
				return false;

			return ReferenceEquals(this, obj);
		}

		// Constructors

        public Term_Classify()
        {
            // Local and UTC times come from separate clock reads, so the two values in a pair can
            // differ by the moment between the calls.
            _AddTime = DateTime.Now;
            _AddTimeGMT = DateTime.UtcNow;
            _ModifiedTime = DateTime.Now;
            _ModifiedTimeGMT = DateTime.UtcNow;
        }

		// Properties
		public int ID {
			get { return _ID; }
			// The change notice runs before the assignment so that it gets the old value together
			// with the new one; swapping the two lines would pass the new value twice.
			set {
				OnPropertyValueChange(_.ID, this._ID, value);
				this._ID = value;
			}
		}

		public int TermID {
			get { return _TermID; }
			set {
				OnPropertyValueChange(_.TermID, this._TermID, value);
				this._TermID = value;
			}
		}

		public string Classify {
			get { return _Classify; }
			set {
				OnPropertyValueChange(_.Classify, this._Classify, value);
				this._Classify = value;
			}
		}

		public DateTime AddTime {
			get { return _AddTime; }
			set {
				OnPropertyValueChange(_.AddTime, this._AddTime, value);
				this._AddTime = value;
			}
		}

		public DateTime AddTimeGMT {
			get { return _AddTimeGMT; }
			set {
				OnPropertyValueChange(_.AddTimeGMT, this._AddTimeGMT, value);
				this._AddTimeGMT = value;
			}
		}

		public DateTime ModifiedTime {
			get { return _ModifiedTime; }
			set {
				OnPropertyValueChange(_.ModifiedTime, this._ModifiedTime, value);
				this._ModifiedTime = value;
			}
		}

		public DateTime ModifiedTimeGMT {
			get { return _ModifiedTimeGMT; }
			set {
				OnPropertyValueChange(_.ModifiedTimeGMT, this._ModifiedTimeGMT, value);
				this._ModifiedTimeGMT = value;
			}
		}
	}
}
