/*
 * Maps rows of the Posts table onto a MySoft.Data.Entity subclass. It carries author, text,
 * status, parent, counter, hit and deletion fields, plus local and UTC post and modified times.
 * The constructor stamps the four times at creation. Each setter reports the column, the old value
 * and the new value to the base class before storing. The nested _ class supplies the Field
 * descriptors shared by the setters, GetFields and SetValues. GetFields and GetValues return
 * parallel arrays in one fixed order, SetValues fills fields from a row reader while skipping
 * nulls, and Equals compares references only.
 */
using System;
using System.Data;
using MySoft.Data;

namespace Elvelix.Repository.Model
{
	/// <summary>
	/// PostsEntity object for table [Posts].
	/// </summary>
	[Serializable]
	public class Posts : MySoft.Data.Entity
	{
		#region Private Members

		protected int _ID;
		protected int _PostAuthor;
		protected System.DateTime _PostTime;
		protected System.DateTime _PostTimeGMT;
		protected string _PostContent;
		protected string _PostTitle;
		protected string _PostAbstract;
		protected int _CommentStatus;
		protected int _PingStatus;
		protected string _PostPassword;
		protected string _PostShortName;
		protected System.DateTime _ModifiedTime;
		protected System.DateTime _ModifiedTimeGMT;
		/// <summary>
		/// A plain int with no null form, so a row with a null ParentPostID leaves it at 0 on a
		/// fresh entity.
		/// </summary>
		protected int _ParentPostID;
		protected int _Comments;
		protected int _PostStatus;
		protected int _PostType;
		/// <summary>
		/// Decimal rather than int, read with GetDecimal. Changing its type means changing the
		/// SetValues call as well.
		/// </summary>
		protected decimal _Hits;
		/// <summary>
		/// Read with GetBoolean. It stays false when the column is null, since SetValues skips null
		/// columns.
		/// </summary>
		protected bool _IsDeleted;

		#endregion

		/// <summary>
		/// Both post and modified times start as the construction time, local through Now and UTC
		/// through UtcNow. For example, creation at 14:30 local on a UTC+1 machine sets PostTime
		/// 14:30 and PostTimeGMT 13:30. Later edits do not refresh ModifiedTime here; the caller
		/// sets it.
		/// </summary>
		public Posts() {
			 _ModifiedTime = System.DateTime.Now;
			 _ModifiedTimeGMT = System.DateTime.UtcNow; 
			 _PostTime = System.DateTime.Now;
			 		 _PostTimeGMT = System.DateTime.UtcNow;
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
				// The old _ID is passed before it is overwritten, so the base class gets the
				// previous and the new value. Reversing the two lines would report the new value
				// as the old one. Every setter in this class uses this order.
				OnPropertyValueChange(_.ID, _ID, value);
				_ID = value;
			}
		}
		/// <summary>
		/// PostAuthor
		/// </summary>	
		public int PostAuthor
		{
			get { return _PostAuthor; }
			set
			{
				OnPropertyValueChange(_.PostAuthor, _PostAuthor, value);
				_PostAuthor = value;
			}
		}
		/// <summary>
		/// PostTime
		/// </summary>	
		public System.DateTime PostTime
		{
			get { return _PostTime; }
			set
			{
				// Changing PostTime does not touch PostTimeGMT. Keeping the two in step is up to
				// the caller.
				OnPropertyValueChange(_.PostTime, _PostTime, value);
				_PostTime = value;
			}
		}
		/// <summary>
		/// PostTimeGMT
		/// </summary>	
		public System.DateTime PostTimeGMT
		{
			get { return _PostTimeGMT; }
			set
			{
				OnPropertyValueChange(_.PostTimeGMT, _PostTimeGMT, value);
				_PostTimeGMT = value;
			}
		}
		/// <summary>
		/// PostContent
		/// </summary>	
		public string PostContent
		{
			get { return _PostContent; }
			set
			{
				OnPropertyValueChange(_.PostContent, _PostContent, value);
				_PostContent = value;
			}
		}
		/// <summary>
		/// PostTitle
		/// </summary>	
		public string PostTitle
		{
			get { return _PostTitle; }
			set
			{
				OnPropertyValueChange(_.PostTitle, _PostTitle, value);
				_PostTitle = value;
			}
		}
		/// <summary>
		/// PostAbstract
		/// </summary>	
		public string PostAbstract
		{
			get { return _PostAbstract; }
			set
			{
				OnPropertyValueChange(_.PostAbstract, _PostAbstract, value);
				_PostAbstract = value;
			}
		}
		/// <summary>
		/// CommentStatus
		/// </summary>	
		public int CommentStatus
		{
			get { return _CommentStatus; }
			set
			{
				OnPropertyValueChange(_.CommentStatus, _CommentStatus, value);
				_CommentStatus = value;
			}
		}
		/// <summary>
		/// PingStatus
		/// </summary>	
		public int PingStatus
		{
			get { return _PingStatus; }
			set
			{
				OnPropertyValueChange(_.PingStatus, _PingStatus, value);
				_PingStatus = value;
			}
		}
		/// <summary>
		/// PostPassword
		/// </summary>	
		public string PostPassword
		{
			get { return _PostPassword; }
			set
			{
				OnPropertyValueChange(_.PostPassword, _PostPassword, value);
				_PostPassword = value;
			}
		}
		/// <summary>
		/// PostShortName
		/// </summary>	
		public string PostShortName
		{
			get { return _PostShortName; }
			set
			{
				OnPropertyValueChange(_.PostShortName, _PostShortName, value);
				_PostShortName = value;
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
				// Like PostTime, this is independent of its GMT counterpart, so each must be set
				// separately.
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
		/// <summary>
		/// ParentPostID
		/// </summary>	
		public int ParentPostID
		{
			get { return _ParentPostID; }
			set
			{
				OnPropertyValueChange(_.ParentPostID, _ParentPostID, value);
				_ParentPostID = value;
			}
		}
		/// <summary>
		/// Comments
		/// </summary>	
		public int Comments
		{
			get { return _Comments; }
			set
			{
				OnPropertyValueChange(_.Comments, _Comments, value);
				_Comments = value;
			}
		}
		/// <summary>
		/// PostStatus
		/// </summary>	
		public int PostStatus
		{
			get { return _PostStatus; }
			set
			{
				OnPropertyValueChange(_.PostStatus, _PostStatus, value);
				_PostStatus = value;
			}
		}
		/// <summary>
		/// PostType
		/// </summary>	
		public int PostType
		{
			get { return _PostType; }
			set
			{
				OnPropertyValueChange(_.PostType, _PostType, value);
				_PostType = value;
			}
		}
		/// <summary>
		/// Hits
		/// </summary>	
		public decimal Hits
		{
			get { return _Hits; }
			set
			{
				OnPropertyValueChange(_.Hits, _Hits, value);
				_Hits = value;
			}
		}
		/// <summary>
		/// IsDeleted
		/// </summary>	
		public bool IsDeleted
		{
			get { return _IsDeleted; }
			set
			{
				OnPropertyValueChange(_.IsDeleted, _IsDeleted, value);
				_IsDeleted = value;
			}
		}

		#endregion

		#region Table Mapping

		protected override MySoft.Data.Table GetTable()
		{
			// Binds the entity to the table named Posts.
			return new Table<Posts>("Posts");
		}

		/// <summary>
		/// ID is returned as the identity field and, below, as the only primary key field.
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
		/// Static descriptors, one per column, named exactly as the database columns, plus All for
		/// the whole entity. A wrong string here breaks every setter and read that uses it.
		/// </summary>
		public class _
		{
		  public static AllField All = new AllField<Posts>();
			public static Field ID = new Field<Posts>("ID");
			public static Field PostAuthor = new Field<Posts>("PostAuthor");
			public static Field PostTime = new Field<Posts>("PostTime");
			public static Field PostTimeGMT = new Field<Posts>("PostTimeGMT");
			public static Field PostContent = new Field<Posts>("PostContent");
			public static Field PostTitle = new Field<Posts>("PostTitle");
			public static Field PostAbstract = new Field<Posts>("PostAbstract");
			public static Field CommentStatus = new Field<Posts>("CommentStatus");
			public static Field PingStatus = new Field<Posts>("PingStatus");
			public static Field PostPassword = new Field<Posts>("PostPassword");
			public static Field PostShortName = new Field<Posts>("PostShortName");
			public static Field ModifiedTime = new Field<Posts>("ModifiedTime");
			public static Field ModifiedTimeGMT = new Field<Posts>("ModifiedTimeGMT");
			public static Field ParentPostID = new Field<Posts>("ParentPostID");
			public static Field Comments = new Field<Posts>("Comments");
			public static Field PostStatus = new Field<Posts>("PostStatus");
			public static Field PostType = new Field<Posts>("PostType");
			public static Field Hits = new Field<Posts>("Hits");
			public static Field IsDeleted = new Field<Posts>("IsDeleted");
		}

		#endregion

		#region GetFields, GetValues and SetValues

		/// <summary>
		/// Nineteen fields. GetValues returns values in exactly this order, so both arrays must
		/// change together at the same index.
		/// </summary>
		protected override Field[] GetFields()
		{
			return new Field[] { 
				_.ID,
				_.PostAuthor,
				_.PostTime,
				_.PostTimeGMT,
				_.PostContent,
				_.PostTitle,
				_.PostAbstract,
				_.CommentStatus,
				_.PingStatus,
				_.PostPassword,
				_.PostShortName,
				_.ModifiedTime,
				_.ModifiedTimeGMT,
				_.ParentPostID,
				_.Comments,
				_.PostStatus,
				_.PostType,
				_.Hits,
				_.IsDeleted
			};
		}

		/// <summary>
		/// Field values in GetFields order, with ints, dates, decimal and bool boxed. Entry n
		/// belongs to field n.
		/// </summary>
		protected override object[] GetValues()
		{
			return new object[] { 
				_ID,
				_PostAuthor,
				_PostTime,
				_PostTimeGMT,
				_PostContent,
				_PostTitle,
				_PostAbstract,
				_CommentStatus,
				_PingStatus,
				_PostPassword,
				_PostShortName,
				_ModifiedTime,
				_ModifiedTimeGMT,
				_ParentPostID,
				_Comments,
				_PostStatus,
				_PostType,
				_Hits,
				_IsDeleted
			};
		}

        /// <summary>
        /// Each field is overwritten only when its column is non-null. A null leaves the prior
        /// value, such as the constructor's timestamps, 0 for Comments or false for IsDeleted.
        /// Fields are set directly, so loading triggers no OnPropertyValueChange calls.
        /// </summary>
        protected override void SetValues(IRowReader reader)
		{
			if (!reader.IsDBNull(_.ID)) _ID = reader.GetInt32(_.ID);
			if (!reader.IsDBNull(_.PostAuthor)) _PostAuthor = reader.GetInt32(_.PostAuthor);
			if (!reader.IsDBNull(_.PostTime)) _PostTime = reader.GetDateTime(_.PostTime);
			if (!reader.IsDBNull(_.PostTimeGMT)) _PostTimeGMT = reader.GetDateTime(_.PostTimeGMT);
			if (!reader.IsDBNull(_.PostContent)) _PostContent = reader.GetString(_.PostContent);
			if (!reader.IsDBNull(_.PostTitle)) _PostTitle = reader.GetString(_.PostTitle);
			if (!reader.IsDBNull(_.PostAbstract)) _PostAbstract = reader.GetString(_.PostAbstract);
			if (!reader.IsDBNull(_.CommentStatus)) _CommentStatus = reader.GetInt32(_.CommentStatus);
			if (!reader.IsDBNull(_.PingStatus)) _PingStatus = reader.GetInt32(_.PingStatus);
			if (!reader.IsDBNull(_.PostPassword)) _PostPassword = reader.GetString(_.PostPassword);
			if (!reader.IsDBNull(_.PostShortName)) _PostShortName = reader.GetString(_.PostShortName);
			if (!reader.IsDBNull(_.ModifiedTime)) _ModifiedTime = reader.GetDateTime(_.ModifiedTime);
			if (!reader.IsDBNull(_.ModifiedTimeGMT)) _ModifiedTimeGMT = reader.GetDateTime(_.ModifiedTimeGMT);
			if (!reader.IsDBNull(_.ParentPostID)) _ParentPostID = reader.GetInt32(_.ParentPostID);
			if (!reader.IsDBNull(_.Comments)) _Comments = reader.GetInt32(_.Comments);
			if (!reader.IsDBNull(_.PostStatus)) _PostStatus = reader.GetInt32(_.PostStatus);
			if (!reader.IsDBNull(_.PostType)) _PostType = reader.GetInt32(_.PostType);
			// Hits is read as decimal, matching the field's type.
			if (!reader.IsDBNull(_.Hits)) _Hits = reader.GetDecimal(_.Hits);
			if (!reader.IsDBNull(_.IsDeleted)) _IsDeleted = reader.GetBoolean(_.IsDeleted);
		}

		/// <summary>
		/// Delegates to the base implementation, paired with the reference-based Equals below.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Null or a non-Posts object returns false. Otherwise the result is true only for the very
		/// same instance, so two Posts with equal IDs are not equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

		  if (!typeof(Posts).IsAssignableFrom(obj.GetType()))
		  	return false;

			if (object.ReferenceEquals(this, obj))
				return true;

			return false;
		}

		#endregion

      
    }
}
