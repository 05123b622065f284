/*
 * Maps rows of the Links table onto a MySoft.Data.Entity subclass. It stores text fields for the
 * link, three integer fields, and four timestamps in local and UTC pairs. The constructor stamps
 * all four timestamps, and each property setter passes the column, the old value and the new value
 * to the base class's OnPropertyValueChange before storing. The nested _ class supplies the Field
 * descriptors that the setters, GetFields and SetValues share. GetFields and GetValues return
 * matching parallel arrays, and SetValues loads fields from a row reader. ID is the identity and
 * the only key field, and Equals compares references only.
 */
using System;
using System.Data;
using MySoft.Data;

namespace Elvelix.Repository.Model
{
	/// <summary>
	/// LinksEntity object for table [Links].
	/// </summary>
	[Serializable]
	public class Links : MySoft.Data.Entity
	{
		#region Private Members

		protected int _ID;
		protected string _Linkurl;
		protected string _Linkname;
		protected string _LinkImage;
		protected string _LinkTarget;
		protected string _LinkDescription;
		/// <summary>
		/// These three integers default to 0, and they stay 0 when their columns come back null,
		/// since SetValues skips null columns.
		/// </summary>
		protected int _LinkOwner;
		protected int _LinkStatus;
		protected int _LinkLevel;
		protected string _LinkRss;
		protected System.DateTime _AddTime;
		/// <summary>
		/// The GMT fields hold UtcNow and the plain ones hold Now. Each pair is filled by separate
		/// clock reads, so the two can differ by the local offset plus a few ticks.
		/// </summary>
		protected System.DateTime _AddTimeGMT;
		protected System.DateTime _ModifiedTime;
		protected System.DateTime _ModifiedTimeGMT;

		#endregion

		/// <summary>
		/// All four timestamps begin as the construction time. For example, a Links built at 10:00
		/// local on a UTC+2 machine gets AddTime 10:00 and AddTimeGMT 08:00. Nothing here changes
		/// ModifiedTime later; setting it falls to the caller.
		/// </summary>
		public Links() {
			 _AddTime = System.DateTime.Now; 
			 _AddTimeGMT = System.DateTime.UtcNow;
			 _ModifiedTime = System.DateTime.Now;
			 _ModifiedTimeGMT = System.DateTime.UtcNow;
		}

		#region Public Properties

		/// <summary>
		/// ID
		/// </summary>	
		public int ID
		{
			get { return _ID; }
			set
			{
				// The old value is captured before _ID is overwritten, so the base class sees the
				// change from the previous value to the new one. All setters below keep this
				// order.
				OnPropertyValueChange(_.ID, _ID, value);
				_ID = value;
			}
		}
		/// <summary>
		/// Linkurl
		/// </summary>	
		public string Linkurl
		{
			get { return _Linkurl; }
			set
			{
				OnPropertyValueChange(_.Linkurl, _Linkurl, value);
				_Linkurl = value;
			}
		}
		/// <summary>
		/// Linkname
		/// </summary>	
		public string Linkname
		{
			get { return _Linkname; }
			set
			{
				OnPropertyValueChange(_.Linkname, _Linkname, value);
				_Linkname = value;
			}
		}
		/// <summary>
		/// LinkImage
		/// </summary>	
		public string LinkImage
		{
			get { return _LinkImage; }
			set
			{
				OnPropertyValueChange(_.LinkImage, _LinkImage, value);
				_LinkImage = value;
			}
		}
		/// <summary>
		/// LinkTarget
		/// </summary>	
		public string LinkTarget
		{
			get { return _LinkTarget; }
			set
			{
				OnPropertyValueChange(_.LinkTarget, _LinkTarget, value);
				_LinkTarget = value;
			}
		}
		/// <summary>
		/// LinkDescription
		/// </summary>	
		public string LinkDescription
		{
			get { return _LinkDescription; }
			set
			{
				OnPropertyValueChange(_.LinkDescription, _LinkDescription, value);
				_LinkDescription = value;
			}
		}
		/// <summary>
		/// LinkOwner
		/// </summary>	
		public int LinkOwner
		{
			get { return _LinkOwner; }
			set
			{
				OnPropertyValueChange(_.LinkOwner, _LinkOwner, value);
				_LinkOwner = value;
			}
		}
		/// <summary>
		/// LinkStatus
		/// </summary>	
		public int LinkStatus
		{
			get { return _LinkStatus; }
			set
			{
				OnPropertyValueChange(_.LinkStatus, _LinkStatus, value);
				_LinkStatus = value;
			}
		}
		/// <summary>
		/// LinkLevel
		/// </summary>	
		public int LinkLevel
		{
			get { return _LinkLevel; }
			set
			{
				OnPropertyValueChange(_.LinkLevel, _LinkLevel, value);
				_LinkLevel = value;
			}
		}
		/// <summary>
		/// LinkRss
		/// </summary>	
		public string LinkRss
		{
			get { return _LinkRss; }
			set
			{
				OnPropertyValueChange(_.LinkRss, _LinkRss, value);
				_LinkRss = value;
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
		/// <summary>
		/// AddTimeGMT
		/// </summary>	
		public System.DateTime AddTimeGMT
		{
			get { return _AddTimeGMT; }
			set
			{
				OnPropertyValueChange(_.AddTimeGMT, _AddTimeGMT, value);
				_AddTimeGMT = value;
			}
		}
		/// <summary>
		/// ModifiedTime
		/// </summary>	
		public System.DateTime ModifiedTime
		{
			get { return _ModifiedTime; }
			set
			{
				OnPropertyValueChange(_.ModifiedTime, _ModifiedTime, value);
				_ModifiedTime = value;
			}
		}
		/// <summary>
		/// ModifiedTimeGMT
		/// </summary>	
		public System.DateTime ModifiedTimeGMT
		{
			get { return _ModifiedTimeGMT; }
			set
			{
				OnPropertyValueChange(_.ModifiedTimeGMT, _ModifiedTimeGMT, value);
				_ModifiedTimeGMT = value;
			}
		}

		#endregion

		#region Table Mapping

		protected override MySoft.Data.Table GetTable()
		{
			// Binds the entity to the table named Links.
			return new Table<Links>("Links");
		}

		/// <summary>
		/// ID is both the identity field and, below, the single primary key field.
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
		/// One static descriptor per column, named exactly as the column. All is an AllField
		/// covering the whole entity. Renaming a column means changing its string here, since every
		/// accessor in this class goes through these fields.
		/// </summary>
		public class _
		{
		  public static AllField All = new AllField<Links>();
			public static Field ID = new Field<Links>("ID");
			public static Field Linkurl = new Field<Links>("Linkurl");
			public static Field Linkname = new Field<Links>("Linkname");
			public static Field LinkImage = new Field<Links>("LinkImage");
			public static Field LinkTarget = new Field<Links>("LinkTarget");
			public static Field LinkDescription = new Field<Links>("LinkDescription");
			public static Field LinkOwner = new Field<Links>("LinkOwner");
			public static Field LinkStatus = new Field<Links>("LinkStatus");
			public static Field LinkLevel = new Field<Links>("LinkLevel");
			public static Field LinkRss = new Field<Links>("LinkRss");
			public static Field AddTime = new Field<Links>("AddTime");
			public static Field AddTimeGMT = new Field<Links>("AddTimeGMT");
			public static Field ModifiedTime = new Field<Links>("ModifiedTime");
			public static Field ModifiedTimeGMT = new Field<Links>("ModifiedTimeGMT");
		}

		#endregion

		#region GetFields, GetValues and SetValues

		/// <summary>
		/// Fourteen fields, in the same order as GetValues. Adding or removing a column requires
		/// the same change at the same index in both arrays.
		/// </summary>
		protected override Field[] GetFields()
		{
			return new Field[] { 
				_.ID,
				_.Linkurl,
				_.Linkname,
				_.LinkImage,
				_.LinkTarget,
				_.LinkDescription,
				_.LinkOwner,
				_.LinkStatus,
				_.LinkLevel,
				_.LinkRss,
				_.AddTime,
				_.AddTimeGMT,
				_.ModifiedTime,
				_.ModifiedTimeGMT
			};
		}

		/// <summary>
		/// Returns the raw field values, with value types boxed, in GetFields order, so the value
		/// at each index belongs to the field at that index.
		/// </summary>
		protected override object[] GetValues()
		{
			return new object[] { 
				_ID,
				_Linkurl,
				_Linkname,
				_LinkImage,
				_LinkTarget,
				_LinkDescription,
				_LinkOwner,
				_LinkStatus,
				_LinkLevel,
				_LinkRss,
				_AddTime,
				_AddTimeGMT,
				_ModifiedTime,
				_ModifiedTimeGMT
			};
		}

        /// <summary>
        /// A null column leaves its field unchanged. On a fresh entity, that keeps the
        /// constructor's timestamps, 0 for the integers and null for the strings. Assigning fields
        /// directly bypasses the setters, so loading a row makes no OnPropertyValueChange calls.
        /// </summary>
        protected override void SetValues(IRowReader reader)
		{
			if (!reader.IsDBNull(_.ID)) _ID = reader.GetInt32(_.ID);
			if (!reader.IsDBNull(_.Linkurl)) _Linkurl = reader.GetString(_.Linkurl);
			if (!reader.IsDBNull(_.Linkname)) _Linkname = reader.GetString(_.Linkname);
			if (!reader.IsDBNull(_.LinkImage)) _LinkImage = reader.GetString(_.LinkImage);
			if (!reader.IsDBNull(_.LinkTarget)) _LinkTarget = reader.GetString(_.LinkTarget);
			if (!reader.IsDBNull(_.LinkDescription)) _LinkDescription = reader.GetString(_.LinkDescription);
			if (!reader.IsDBNull(_.LinkOwner)) _LinkOwner = reader.GetInt32(_.LinkOwner);
			if (!reader.IsDBNull(_.LinkStatus)) _LinkStatus = reader.GetInt32(_.LinkStatus);
			if (!reader.IsDBNull(_.LinkLevel)) _LinkLevel = reader.GetInt32(_.LinkLevel);
			if (!reader.IsDBNull(_.LinkRss)) _LinkRss = reader.GetString(_.LinkRss);
			if (!reader.IsDBNull(_.AddTime)) _AddTime = reader.GetDateTime(_.AddTime);
			if (!reader.IsDBNull(_.AddTimeGMT)) _AddTimeGMT = reader.GetDateTime(_.AddTimeGMT);
			if (!reader.IsDBNull(_.ModifiedTime)) _ModifiedTime = reader.GetDateTime(_.ModifiedTime);
			if (!reader.IsDBNull(_.ModifiedTimeGMT)) _ModifiedTimeGMT = reader.GetDateTime(_.ModifiedTimeGMT);
		}

		/// <summary>
		/// Defers to the base implementation, which is kept alongside the reference-only Equals
		/// override below.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Null or a non-Links object gives false. Among Links objects, only the same instance
		/// gives true, so two objects loaded from the same row compare unequal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

		  if (!typeof(Links).IsAssignableFrom(obj.GetType()))
		  	return false;

			if (object.ReferenceEquals(this, obj))
				return true;

			return false;
		}

		#endregion

    
    }
}
