/*
 * Maps rows of the Job table onto an entity derived from MySoft.Data.Entity. Each property setter
 * hands the column, the old value and the new value to the base class before storing, and the
 * nested _ class holds one shared Field descriptor per column. GetFields, GetValues and SetValues
 * give the base class three things: the column list, the current values in the same order, and a
 * way to fill the fields from a row reader. ID is both the identity and the sole primary key, and
 * equality is by reference.
 */
using System;
using System.Data;
using MySoft.Data;

namespace Elvelix.Repository.Model
{
	/// <summary>
	/// JobEntity object for table [Job].
	/// </summary>
	[Serializable]
	public class Job : MySoft.Data.Entity
	{
		#region Private Members

		protected int _ID;
		protected string _Name;
		/// <summary>
		/// Nullable, so on a newly built entity these stay null whenever the row's BeginDate or
		/// EndDate column is null, instead of falling back to a default date.
		/// </summary>
		protected System.Nullable<System.DateTime> _BeginDate;
		protected System.Nullable<System.DateTime> _EndDate;
		protected string _BeginTime;
		protected string _EndTime;
		protected int _Interval;
		protected string _AssemblyName;
		protected string _ClassName;
		protected System.DateTime _AddTime;

		#endregion

		#region Public Properties

		/// <summary>
		/// ID
		/// </summary>	
		public int ID
		{
			get { return _ID; }
			set
			{
				// The old value is read before the assignment below, so the base class receives
				// both the previous and the new value. Swapping the two lines would pass the new
				// value twice. Every setter in this class follows the same order.
				OnPropertyValueChange(_.ID, _ID, value);
				_ID = value;
			}
		}
		/// <summary>
		/// Name
		/// </summary>	
		public string Name
		{
			get { return _Name; }
			set
			{
				OnPropertyValueChange(_.Name, _Name, value);
				_Name = value;
			}
		}
		/// <summary>
		/// BeginDate
		/// </summary>	
		public System.Nullable<System.DateTime> BeginDate
		{
			get { return _BeginDate; }
			set
			{
				OnPropertyValueChange(_.BeginDate, _BeginDate, value);
				_BeginDate = value;
			}
		}
		/// <summary>
		/// EndDate
		/// </summary>	
		public System.Nullable<System.DateTime> EndDate
		{
			get { return _EndDate; }
			set
			{
				OnPropertyValueChange(_.EndDate, _EndDate, value);
				_EndDate = value;
			}
		}
		/// <summary>
		/// BeginTime
		/// </summary>	
		public string BeginTime
		{
			get { return _BeginTime; }
			set
			{
				OnPropertyValueChange(_.BeginTime, _BeginTime, value);
				_BeginTime = value;
			}
		}
		/// <summary>
		/// EndTime
		/// </summary>	
		public string EndTime
		{
			get { return _EndTime; }
			set
			{
				OnPropertyValueChange(_.EndTime, _EndTime, value);
				_EndTime = value;
			}
		}
		/// <summary>
		/// Interval
		/// </summary>	
		public int Interval
		{
			get { return _Interval; }
			set
			{
				OnPropertyValueChange(_.Interval, _Interval, value);
				_Interval = value;
			}
		}
		/// <summary>
		/// AssemblyName
		/// </summary>	
		public string AssemblyName
		{
			get { return _AssemblyName; }
			set
			{
				OnPropertyValueChange(_.AssemblyName, _AssemblyName, value);
				_AssemblyName = value;
			}
		}
		/// <summary>
		/// ClassName
		/// </summary>	
		public string ClassName
		{
			get { return _ClassName; }
			set
			{
				OnPropertyValueChange(_.ClassName, _ClassName, value);
				_ClassName = value;
			}
		}
		/// <summary>
		/// AddTime
		/// </summary>	
		public System.DateTime AddTime
		{
			get { return _AddTime; }
			set
			{
				OnPropertyValueChange(_.AddTime, _AddTime, value);
				_AddTime = value;
			}
		}

		#endregion

		#region Table Mapping

		protected override MySoft.Data.Table GetTable()
		{
			// Binds the entity to the table named Job.
			return new Table<Job>("Job");
		}

		/// <summary>
		/// ID is returned both here as the identity field and below as the single primary key
		/// field.
		/// </summary>
		protected override MySoft.Data.Field GetIdentityField()
		{
			return _.ID;
		}

		protected override MySoft.Data.Field[] GetPrimaryKeyFields()
		{
			return new MySoft.Data.Field[] { _.ID };
		}

		/// <summary>
		/// Static column descriptors shared by all Job instances. The setters, GetFields and
		/// SetValues all address columns through these, so each string must match the column name.
		/// </summary>
		public class _
		{
            public static AllField All = new AllField<Job>();
			public static Field ID = new Field<Job>("ID");
			public static Field Name = new Field<Job>("Name");
			public static Field BeginDate = new Field<Job>("BeginDate");
			public static Field EndDate = new Field<Job>("EndDate");
			public static Field BeginTime = new Field<Job>("BeginTime");
			public static Field EndTime = new Field<Job>("EndTime");
			public static Field Interval = new Field<Job>("Interval");
			public static Field AssemblyName = new Field<Job>("AssemblyName");
			public static Field ClassName = new Field<Job>("ClassName");
			public static Field AddTime = new Field<Job>("AddTime");
		}

		#endregion

		#region GetFields, GetValues and SetValues

		/// <summary>
		/// Column list. GetValues lists values in this same order, so a new column must be added at
		/// the same position in both arrays.
		/// </summary>
		protected override Field[] GetFields()
		{
			return new Field[] { 
				_.ID,
				_.Name,
				_.BeginDate,
				_.EndDate,
				_.BeginTime,
				_.EndTime,
				_.Interval,
				_.AssemblyName,
				_.ClassName,
				_.AddTime
			};
		}

		protected override object[] GetValues()
		{
			return new object[] { 
				_ID,
				_Name,
				_BeginDate,
				_EndDate,
				_BeginTime,
				_EndTime,
				_Interval,
				_AssemblyName,
				_ClassName,
				_AddTime
			};
		}

        /// <summary>
        /// Skips any null column, which leaves that field at whatever it already held. For example,
        /// AddTime keeps the constructor's timestamp and Name stays null. Fields are assigned
        /// directly, so no OnPropertyValueChange calls are made while loading.
        /// </summary>
        protected override void SetValues(IRowReader reader)
		{
			if (!reader.IsDBNull(_.ID)) _ID = reader.GetInt32(_.ID);
			if (!reader.IsDBNull(_.Name)) _Name = reader.GetString(_.Name);
			if (!reader.IsDBNull(_.BeginDate)) _BeginDate = reader.GetDateTime(_.BeginDate);
			if (!reader.IsDBNull(_.EndDate)) _EndDate = reader.GetDateTime(_.EndDate);
			if (!reader.IsDBNull(_.BeginTime)) _BeginTime = reader.GetString(_.BeginTime);
			if (!reader.IsDBNull(_.EndTime)) _EndTime = reader.GetString(_.EndTime);
			if (!reader.IsDBNull(_.Interval)) _Interval = reader.GetInt32(_.Interval);
			if (!reader.IsDBNull(_.AssemblyName)) _AssemblyName = reader.GetString(_.AssemblyName);
			if (!reader.IsDBNull(_.ClassName)) _ClassName = reader.GetString(_.ClassName);
			if (!reader.IsDBNull(_.AddTime)) _AddTime = reader.GetDateTime(_.AddTime);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Equality is by reference only. Null or a non-Job gives false, and two distinct Job
		/// objects with the same ID still compare unequal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

		  if (!typeof(Job).IsAssignableFrom(obj.GetType()))
		  	return false;

			if (object.ReferenceEquals(this, obj))
				return true;

			return false;
		}

		#endregion

		#region Constructor
		/// <summary>
		/// AddTime starts at the local current time. SetValues replaces it only when the row's
		/// AddTime column is not null.
		/// </summary>
		public Job()
        {
             _AddTime = System.DateTime.Now;
 
		}

		#endregion
	}
}
