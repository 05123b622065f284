/*
 * Maps rows of View_TermClassifyStat to a read-only MySoft.Data entity, with one row per term
 * classification holding its term details, times and an object count. The ORM gets the table name
 * from GetTable and the column list from GetFields. It reads values through GetValues, while
 * SetValues fills the fields from a row reader. GetFields, GetValues and SetValues walk the same
 * eleven columns in the same order. The nested _ class holds the static Field objects that name
 * those columns, both here and in query code. Equality is by reference only.
 */
using System;
using System.Text;
using MySoft.Data;
 

namespace Elvelix.Repository.Model
{
    /// <summary>
    ///  View_TermClassifyStat objecttype entity
    /// </summary>
    [Serializable]
    public class View_TermClassifyStat : Entity
    {
        protected int _ID;
        /// <summary>
        /// Nullable so that a NULL count stays null after SetValues, while the value-type fields
        /// keep 0 or the DateTime default when their column is NULL.
        /// </summary>
        protected long? _ObjectCount;
        protected string _TermName;
        protected string _TermShortName;
        protected string _Classify;
        protected int _TermID;
        protected DateTime _AddTime;
        protected DateTime _AddTimeGMT;
        protected DateTime _ModifiedTime;
        protected DateTime _ModifiedTimeGMT;
        protected string _TermDescription;

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public long? ObjectCount
        {
            get { return _ObjectCount; }
            set { _ObjectCount = value; }
        }

        public string TermName
        {
            get { return _TermName; }
            set { _TermName = value; }
        }

        public string TermShortName
        {
            get { return _TermShortName; }
            set { _TermShortName = value; }
        }

        public string Classify
        {
            get { return _Classify; }
            set { _Classify = value; }
        }

        public int TermID
        {
            get { return _TermID; }
            set { _TermID = value; }
        }

        public DateTime AddTime
        {
            get { return _AddTime; }
            set { _AddTime = value; }
        }

        public DateTime AddTimeGMT
        {
            get { return _AddTimeGMT; }
            set { _AddTimeGMT = value; }
        }

        public DateTime ModifiedTime
        {
            get { return _ModifiedTime; }
            set { _ModifiedTime = value; }
        }

        public DateTime ModifiedTimeGMT
        {
            get { return _ModifiedTimeGMT; }
            set { _ModifiedTimeGMT = value; }
        }

        public string TermDescription
        {
            get { return _TermDescription; }
            set { _TermDescription = value; }
        }

        #region ORM internal using static members and methods... 
        
        /// <summary>
        /// Defined <see cref="View_TermClassifyStat"/> table.
        /// </summary>
        protected override Table GetTable()
        {
            // The string is the database object this entity is read from; renaming it in the
            // database requires changing it here.
            return new Table<View_TermClassifyStat>("View_TermClassifyStat");
        }

        protected override bool GetReadOnly()
        {
            // Returning true marks the entity as read-only to the ORM.
            return true;
        }
        
        /// <summary>
        /// Defined <see cref="View_TermClassifyStat"/> all fields.
        /// </summary>
        protected override Field[] GetFields()
        {
            // Keep this list in the same order as GetValues, so that each Field lines up with the
            // value at its index. Adding a column means adding it to both arrays, to SetValues and
            // to the _ class.
            return new Field[]
            {
                _.ID,
                _.ObjectCount,
                _.TermName,
                _.TermShortName,
                _.Classify,
                _.TermID,
                _.AddTime,
                _.AddTimeGMT,
                _.ModifiedTime,
                _.ModifiedTimeGMT,
                _.TermDescription
            };
        }

        protected override object[] GetValues()
        {
            return new object[] {
                _ID,
                _ObjectCount,
                _TermName,
                _TermShortName,
                _Classify,
                _TermID,
                _AddTime,
                _AddTimeGMT,
                _ModifiedTime,
                _ModifiedTimeGMT,
                _TermDescription
                    
            };
        }

        /// <summary>
        /// Each column is read only when it is not DBNull. A NULL leaves the field as it was: for a
        /// new instance that is null for strings and ObjectCount, 0 for ints and DateTime.MinValue
        /// for dates.
        /// </summary>
        protected override void SetValues(IRowReader reader)
        {
            if (!reader.IsDBNull(_.ID))
            {
                _ID = reader.GetInt32(_.ID);
            }

            if (!reader.IsDBNull(_.ObjectCount))
            {
                // Read as a 64-bit integer, so the view must supply ObjectCount in a type the
                // reader can return through GetInt64.
                _ObjectCount = reader.GetInt64(_.ObjectCount);
            }

            if (!reader.IsDBNull(_.TermName))
            {
                _TermName = reader.GetString(_.TermName);
            }

            if (!reader.IsDBNull(_.TermShortName))
            {
                _TermShortName = reader.GetString(_.TermShortName);
            }

            if (!reader.IsDBNull(_.Classify))
            {
                _Classify = reader.GetString(_.Classify);
            }

            if (!reader.IsDBNull(_.TermID))
            {
                _TermID = reader.GetInt32(_.TermID);
            }

            if (!reader.IsDBNull(_.AddTime))
            {
                _AddTime = reader.GetDateTime(_.AddTime);
            }

            if (!reader.IsDBNull(_.AddTimeGMT))
            {
                _AddTimeGMT = reader.GetDateTime(_.AddTimeGMT);
            }

            if (!reader.IsDBNull(_.ModifiedTime))
            {
                _ModifiedTime = reader.GetDateTime(_.ModifiedTime);
            }

            if (!reader.IsDBNull(_.ModifiedTimeGMT))
            {
                _ModifiedTimeGMT = reader.GetDateTime(_.ModifiedTimeGMT);
            }

            if (!reader.IsDBNull(_.TermDescription))
            {
                _TermDescription = reader.GetString(_.TermDescription);
            }

        }

        public override int GetHashCode()
        {
            // Delegates to the base hash; this stays consistent with Equals, which reports
            // equality only for the same reference.
            return base.GetHashCode();
        }
        
        public override bool Equals(object obj)
        {
            // Null and objects not assignable to this type are unequal. Otherwise only the very
            // same instance compares equal, so two rows with identical values are still different
            // objects.
            if (obj == null) return false;
            if (!typeof(View_TermClassifyStat).IsAssignableFrom(obj.GetType())) return false;
            if (object.ReferenceEquals(this, obj)) return true;
            return false;            
        }

        
        /// <summary>
        /// Defined <see cref="View_TermClassifyStat"/> all fields.
        /// </summary>
        public class _
        {
            /// <summary>
            /// All stands for every column, used in selects as Links._.All is in LinkRepository;
            /// the other members name single columns by their database names.
            /// </summary>
            public static AllField All = new AllField<View_TermClassifyStat>();
            public static Field ID = new Field<View_TermClassifyStat>("ID");
            public static Field ObjectCount = new Field<View_TermClassifyStat>("ObjectCount");
            public static Field TermName = new Field<View_TermClassifyStat>("TermName");
            public static Field TermShortName = new Field<View_TermClassifyStat>("TermShortName");
            public static Field Classify = new Field<View_TermClassifyStat>("Classify");
            public static Field TermID = new Field<View_TermClassifyStat>("TermID");
            public static Field AddTime = new Field<View_TermClassifyStat>("AddTime");
            public static Field AddTimeGMT = new Field<View_TermClassifyStat>("AddTimeGMT");
            public static Field ModifiedTime = new Field<View_TermClassifyStat>("ModifiedTime");
            public static Field ModifiedTimeGMT = new Field<View_TermClassifyStat>("ModifiedTimeGMT");
            public static Field TermDescription = new Field<View_TermClassifyStat>("TermDescription");
        }
        #endregion    
    }
}
