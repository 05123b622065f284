/*
 * Maps one row of the SysConfig table to an object holding an integer ID, a BlogID, a key/value
 * string pair and two modification timestamps, one local and one UTC. Each property setter passes
 * the column's Field, the old value and the new value to OnPropertyValueChange before it stores
 * the new value. The nested _ class supplies the Field objects that the setters, the column lists
 * and SetValues all share. GetFields and GetValues describe the row going out, and SetValues fills
 * the fields from a row reader, skipping null columns.
 */
using System;
using System.Data;
using Elvelix;
using MySoft.Data;

namespace Elvelix.Repository.Model
{
	[Serializable]
	public class SysConfig : Entity
	{
		/// <summary>
		/// Create default ctor
		/// </summary>
		public SysConfig()
		{
			// The timestamps are written to the fields directly, not through the properties, so
			// these starting values are never passed to OnPropertyValueChange.
			_ModifiedTime = DateTime.Now;
			_ModifiedTimeGMT = DateTime.UtcNow;
		}

		#region Fileds

		protected int _ID;
		protected int _BlogID;
		protected string _ConfigKey;
		protected string _ConfigValue;
		protected DateTime _ModifiedTime;
		protected DateTime _ModifiedTimeGMT;

		#endregion;

		#region Public Properties

		public int ID
		{
			get { return _ID; }
			set
			{
				// The call comes before the assignment, so it receives the value still held in _ID
				// as the old value.
				this.OnPropertyValueChange(_.ID, _ID, value);
				this._ID = value;
			}
		}

		public int BlogID
		{
			get { return _BlogID; }
			set
			{
				this.OnPropertyValueChange(_.BlogID, _BlogID, value);
				this._BlogID = value;
			}
		}

		public string ConfigKey
		{
			get { return _ConfigKey; }
			set
			{
				this.OnPropertyValueChange(_.ConfigKey, _ConfigKey, value);
				this._ConfigKey = value;
			}
		}

		public string ConfigValue
		{
			get { return _ConfigValue; }
			set
			{
				this.OnPropertyValueChange(_.ConfigValue, _ConfigValue, value);
				this._ConfigValue = value;
			}
		}

		public DateTime ModifiedTime
		{
			get { return _ModifiedTime; }
			set
			{
				this.OnPropertyValueChange(_.ModifiedTime, _ModifiedTime, value);
				this._ModifiedTime = value;
			}
		}

		public DateTime ModifiedTimeGMT
		{
			get { return _ModifiedTimeGMT; }
			set
			{
				this.OnPropertyValueChange(_.ModifiedTimeGMT, _ModifiedTimeGMT, value);
				this._ModifiedTimeGMT = value;
			}
		}

		#endregion;

		#region Method Overrides

		#region public override int GetHashCode()
		/// <summary>
		/// Serves as a hash function for a particular type. 
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		#endregion

		#region public override bool Equals(object obj)
		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			// Any object whose type is neither SysConfig nor derived from it gives false here.
			if (!typeof(SysConfig).IsAssignableFrom(obj.GetType()))
			{
				return false;
			}
			// Only this test can return true, so two separate instances with identical column
			// values are not equal under this method.
			if (this == obj)
			{
				return true;
			}
			return false;
		}
		#endregion

		#endregion;

		#region build-in _ class

		/// <summary>
		/// Each static Field names one column, and the same instances serve as keys for the
		/// setters, the column lists and the reader lookups in SetValues.
		/// </summary>
		public class _
		{

			/// <summary>
			/// Define all fields '*'
			/// </summary>
			public static AllField All = new AllField<SysConfig>();

			/// <summary>
			/// Define ID
			/// </summary>
			public static Field ID = new Field<SysConfig>("ID");

			/// <summary>
			/// Define BlogID
			/// </summary>
			public static Field BlogID = new Field<SysConfig>("BlogID");

			/// <summary>
			/// Define ConfigKey
			/// </summary>
			public static Field ConfigKey = new Field<SysConfig>("ConfigKey");

			/// <summary>
			/// Define ConfigValue
			/// </summary>
			public static Field ConfigValue = new Field<SysConfig>("ConfigValue");

			/// <summary>
			/// Define ModifiedTime
			/// </summary>
			public static Field ModifiedTime = new Field<SysConfig>("ModifiedTime");

			/// <summary>
			/// Define ModifiedTimeGMT
			/// </summary>
			public static Field ModifiedTimeGMT = new Field<SysConfig>("ModifiedTimeGMT");

		}
		#endregion


		#region Abstract Methods

		protected override Table GetTable()
		{
			return new Table<SysConfig>("SysConfig");
		}

		protected override Field GetIdentityField()
		{
			return _.ID;
		}

		protected override Field[] GetPrimaryKeyFields()
		{
			return new Field[] { _.ID };
		}

		protected override Field[] GetFields()
		{
			// The six columns appear in the same order as in GetValues, so position i in each
			// array refers to the same column. A new column must be added to both arrays at the
			// same index to keep them in step.
			return new Field[] { 
				_.ID,
				_.BlogID,
				_.ConfigKey,
				_.ConfigValue,
				_.ModifiedTime,
				_.ModifiedTimeGMT};
		}

		protected override object[] GetValues()
		{
			return new object[] { 
			  _ID,
			  _BlogID,
			  _ConfigKey,
			  _ConfigValue,
			  _ModifiedTime,
			  _ModifiedTimeGMT};
		}

		protected override void SetValues(IRowReader reader)
		{
			// A null column leaves its field unchanged. For example, on an object built by the
			// constructor, a row with a null ModifiedTime keeps the DateTime.Now value set there.
			if (!reader.IsDBNull(_.ID))
			{
				_ID = reader.GetInt32(_.ID);
			}
			if (!reader.IsDBNull(_.BlogID))
			{
				_BlogID = reader.GetInt32(_.BlogID);
			}
			if (!reader.IsDBNull(_.ConfigKey))
			{
				_ConfigKey = reader.GetString(_.ConfigKey);
			}
			if (!reader.IsDBNull(_.ConfigValue))
			{
				_ConfigValue = reader.GetString(_.ConfigValue);
			}
			if (!reader.IsDBNull(_.ModifiedTime))
			{
				_ModifiedTime = reader.GetDateTime(_.ModifiedTime);
			}
			if (!reader.IsDBNull(_.ModifiedTimeGMT))
			{
				_ModifiedTimeGMT = reader.GetDateTime(_.ModifiedTimeGMT);
			}
		}

		#endregion
	}
}
