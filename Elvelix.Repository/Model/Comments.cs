/*
 * Maps one row of the Comments table to an entity that the MySoft.Data base class reads and
 * writes. The nested _ class holds one static Field descriptor per column, and every override here
 * hands those descriptors back to the base. GetTable names the table, and GetIdentityField and
 * GetPrimaryKeyFields both mark ID. GetFields and GetValues pair columns with current values by
 * position, and SetValues fills the backing fields from a row reader. Each property setter reports
 * the old and new value to OnPropertyValueChange before storing, so the base sees changes made
 * after construction or load.
 */
using System;
using System.Data;
using MySoft.Data;

namespace Elvelix.Repository.Model
{
	/// <summary>
	/// 数据源映射实体‘Comments’。
	/// 数据源描述：基础表
	/// </summary>
	[Serializable]
	public class Comments: Entity
	{
		#region 数据据表名 ...
		/// <summary>
		/// 数据据表名
		/// </summary>
		protected override MySoft.Data.Table GetTable()
		{
			// The table name is a plain string with no compile-time check against the schema, so
			// renaming the table means editing this literal.
			return new Table<Comments>("Comments");
		}
		#endregion
		
		#region 自动增长列处理
		/// <summary>
		/// 返回自动增长的字段。
		/// </summary>
		/// <returns></returns>
		protected override MySoft.Data.Field GetIdentityField()
		{
			// ID is reported as the auto-increment column and is also the only key in
			// GetPrimaryKeyFields; changing one without the other leaves them pointing at
			// different columns.
			return _.ID;
		}
		#endregion

		#region 数据库字段定义 ...
		/// <summary>
		/// 数据库所有字段(只获取字段，初始化)
		/// </summary>
		public class _ 
		{
			//全部字段
			public static AllField All = new AllField<Comments>();
			
			/// <summary>
			/// Each descriptor pairs this entity type with a column name string. The same static
			/// instance is reused by GetFields, SetValues and the matching property setter, so the
			/// string must match the column exactly.
			/// </summary>
			public static Field ID = new Field<Comments>("ID");
			public static Field PostID = new Field<Comments>("PostID");
			public static Field Author = new Field<Comments>("Author");
			public static Field AuthorHashedEmail = new Field<Comments>("AuthorHashedEmail");
			public static Field AuthorEmail = new Field<Comments>("AuthorEmail");
			public static Field AuthorUrl = new Field<Comments>("AuthorUrl");
			public static Field AuthorIP = new Field<Comments>("AuthorIP");
			public static Field CommentTime = new Field<Comments>("CommentTime");
			public static Field CommentTimeGMT = new Field<Comments>("CommentTimeGMT");
			public static Field CommentContent = new Field<Comments>("CommentContent");
			public static Field CommentStatus = new Field<Comments>("CommentStatus");
			public static Field AuthorArgent = new Field<Comments>("AuthorArgent");
			public static Field ParentCommentID = new Field<Comments>("ParentCommentID");
			public static Field ModifiedTime = new Field<Comments>("ModifiedTime");
			public static Field ModifiedTimeGMT = new Field<Comments>("ModifiedTimeGMT");
			public static Field CommentType = new Field<Comments>("CommentType");
		} 
		#endregion

		#region 构造函数 ...

		/// <summary>
		/// 初始化 <see cref="Comments"/> class.
		/// </summary>
		public Comments()
		{
			// The local and UTC clocks are read separately, so a new comment starts stamped with
			// the current time in both forms. For example, at 20:00 on a machine at UTC+8 the
			// local fields hold 20:00 and the GMT fields 12:00. SetValues overwrites these for
			// each column that is not null.
			_CommentTime = DateTime.Now;
			_CommentTimeGMT = DateTime.UtcNow;
			_ModifiedTime = DateTime.Now;
			_ModifiedTimeGMT = DateTime.UtcNow;
		}
		#endregion

		#region 方法重写 ...
		/// <summary>
		/// 获取该实体中的主键字段信息，要求与表的设定一致
		/// </summary>
		/// <returns></returns>
		protected override MySoft.Data.Field[] GetPrimaryKeyFields()
		{
			// The key has a single column, so ID alone identifies a row.
			return new MySoft.Data.Field[]{
				_.ID
				};
		}
		/// <summary>
		/// 获取该实体中的字段信息，要求与表的设定一致
		/// </summary>
		/// <returns></returns>
		protected override MySoft.Data.Field[] GetFields()
		{
			// Sixteen fields in column order. GetValues must list the backing fields in this same
			// order, since the two arrays are matched by index; for example, index 12 is
			// ParentCommentID in both.
			return new MySoft.Data.Field[]{
				_.ID,
				_.PostID,
				_.Author,
				_.AuthorHashedEmail,
				_.AuthorEmail,
				_.AuthorUrl,
				_.AuthorIP,
				_.CommentTime,
				_.CommentTimeGMT,
				_.CommentContent,
				_.CommentStatus,
				_.AuthorArgent,
				_.ParentCommentID,
				_.ModifiedTime,
				_.ModifiedTimeGMT,
				_.CommentType};
		}
		/// <summary>
		/// 获取该实体中的值信息，要求与表的设定一致
		/// </summary>
		/// <returns></returns>
		protected override object[] GetValues()
		{
			// Values are boxed from the backing fields as they stand. A null ParentCommentID is
			// passed as null, while every other value-type field always carries a value, such as 0
			// for a CommentStatus that was never set.
			return new object[]{
				_ID,
				_PostID,
				_Author,
				_AuthorHashedEmail,
				_AuthorEmail,
				_AuthorUrl,
				_AuthorIP,
				_CommentTime,
				_CommentTimeGMT,
				_CommentContent,
				_CommentStatus,
				_AuthorArgent,
				_ParentCommentID,
				_ModifiedTime,
				_ModifiedTimeGMT,
				_CommentType};
		}
		/// <summary>
		/// 给该实体中的字段赋值，要求与表的设定一致
		/// </summary>
		/// <param name="reader"></param>
		protected override void SetValues(MySoft.Data.IRowReader reader)
		{
			// Each column is copied only when it is not DB null; a null column leaves the field as
			// it was, which for a new instance is the constructor's timestamp, 0 for ints or null
			// for strings. Assignments go to the backing fields rather than the properties, so
			// loading a row does not pass through OnPropertyValueChange.
			if (!reader.IsDBNull(_.ID))
			{
			   this._ID = reader.GetInt32(_.ID);
			}
			if (!reader.IsDBNull(_.PostID))
			{
			   this._PostID = reader.GetInt32(_.PostID);
			}
			if (!reader.IsDBNull(_.Author))
			{
			   this._Author = reader.GetString(_.Author);
			}
			if (!reader.IsDBNull(_.AuthorHashedEmail))
			{
			   this._AuthorHashedEmail = reader.GetString(_.AuthorHashedEmail);
			}
			if (!reader.IsDBNull(_.AuthorEmail))
			{
			   this._AuthorEmail = reader.GetString(_.AuthorEmail);
			}
			if (!reader.IsDBNull(_.AuthorUrl))
			{
			   this._AuthorUrl = reader.GetString(_.AuthorUrl);
			}
			if (!reader.IsDBNull(_.AuthorIP))
			{
			   this._AuthorIP = reader.GetString(_.AuthorIP);
			}
			if (!reader.IsDBNull(_.CommentTime))
			{
			   this._CommentTime = reader.GetDateTime(_.CommentTime);
			}
			if (!reader.IsDBNull(_.CommentTimeGMT))
			{
			   this._CommentTimeGMT = reader.GetDateTime(_.CommentTimeGMT);
			}
			if (!reader.IsDBNull(_.CommentContent))
			{
			   this._CommentContent = reader.GetString(_.CommentContent);
			}
			if (!reader.IsDBNull(_.CommentStatus))
			{
			   this._CommentStatus = reader.GetInt32(_.CommentStatus);
			}
			if (!reader.IsDBNull(_.AuthorArgent))
			{
			   this._AuthorArgent = reader.GetString(_.AuthorArgent);
			}
			if (!reader.IsDBNull(_.ParentCommentID))
			{
			   // ParentCommentID is the only nullable backing field here, so on a fresh instance a
			   // null column leaves it null rather than 0.
			   this._ParentCommentID = reader.GetInt32(_.ParentCommentID);
			}
			if (!reader.IsDBNull(_.ModifiedTime))
			{
			   this._ModifiedTime = reader.GetDateTime(_.ModifiedTime);
			}
			if (!reader.IsDBNull(_.ModifiedTimeGMT))
			{
			   this._ModifiedTimeGMT = reader.GetDateTime(_.ModifiedTimeGMT);
			}
			if (!reader.IsDBNull(_.CommentType))
			{
			   this._CommentType = reader.GetInt32(_.CommentType);
			}
		}
		#endregion

		#region 实现基本 Equals, GetHashCode ...
		/// <summary>
		/// 返回此对象的哈希值
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// The hash comes from the base class, not from ID.
			return base.GetHashCode();
		}
		
		/// <summary>
		/// 用来判断此类的两个对象是否相等
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			// Equality is reference identity: null or a non-Comments object gives false, and the
			// same instance gives true. Two separate instances holding the same ID still compare
			// unequal.
			if (obj == null) return false;
			if (!typeof(Comments).IsAssignableFrom(obj.GetType())) return false;
			if (Object.ReferenceEquals(this, obj)) return true;

			return false;
		}
		#endregion
		
		#region 属性及字段 ...
		/// <summary>
		/// Backing fields are protected and written directly by SetValues; a subclass that writes
		/// them directly also skips change reporting.
		/// </summary>
		protected int _ID; 
		/// <summary>
		/// 评论ID。
		/// 数据库描述：评论ID
		/// </summary>
		public int ID
		{ 
			set 
			{
				// The old value is read before the assignment below; swapping the two lines would
				// report the new value as both old and new. Every setter in this class follows the
				// same order.
				base.OnPropertyValueChange(_.ID, this._ID, value);
				this._ID = value;
			} 
			get
			{
				return this._ID;
			}
		}

		protected int _PostID; 
		/// <summary>
		/// 日志ID。
		/// 数据库描述：日志ID
		/// </summary>
		public int PostID
		{ 
			set 
			{
				base.OnPropertyValueChange(_.PostID, this._PostID, value);
				this._PostID = value;
			} 
			get
			{
				return this._PostID;
			}
		}

		protected string _Author; 
		/// <summary>
		/// 作者。
		/// 数据库描述：作者
		/// </summary>
		public string Author
		{ 
			set 
			{
				base.OnPropertyValueChange(_.Author, this._Author, value);
				this._Author = value;
			} 
			get
			{
				return this._Author;
			}
		}

		protected string _AuthorHashedEmail; 
		/// <summary>
		/// 作者邮箱哈希字符串。
		/// 数据库描述：作者邮箱哈希字符串
		/// </summary>
		public string AuthorHashedEmail
		{ 
			set 
			{
				base.OnPropertyValueChange(_.AuthorHashedEmail, this._AuthorHashedEmail, value);
				this._AuthorHashedEmail = value;
			} 
			get
			{
				return this._AuthorHashedEmail;
			}
		}

		protected string _AuthorEmail; 
		/// <summary>
		/// 作者邮箱。
		/// 数据库描述：作者邮箱
		/// </summary>
		public string AuthorEmail
		{ 
			set 
			{
				base.OnPropertyValueChange(_.AuthorEmail, this._AuthorEmail, value);
				this._AuthorEmail = value;
			} 
			get
			{
				return this._AuthorEmail;
			}
		}

		protected string _AuthorUrl; 
		/// <summary>
		/// 作者网站。
		/// 数据库描述：作者网站
		/// </summary>
		public string AuthorUrl
		{ 
			set 
			{
				base.OnPropertyValueChange(_.AuthorUrl, this._AuthorUrl, value);
				this._AuthorUrl = value;
			} 
			get
			{
				return this._AuthorUrl;
			}
		}

		protected string _AuthorIP; 
		/// <summary>
		/// 作者IP。
		/// 数据库描述：作者IP
		/// </summary>
		public string AuthorIP
		{ 
			set 
			{
				base.OnPropertyValueChange(_.AuthorIP, this._AuthorIP, value);
				this._AuthorIP = value;
			} 
			get
			{
				return this._AuthorIP;
			}
		}

		protected DateTime _CommentTime; 
		/// <summary>
		/// 评论时间。
		/// 数据库描述：评论时间
		/// </summary>
		public DateTime CommentTime
		{ 
			set 
			{
				base.OnPropertyValueChange(_.CommentTime, this._CommentTime, value);
				this._CommentTime = value;
			} 
			get
			{
				return this._CommentTime;
			}
		}

		protected DateTime _CommentTimeGMT; 
		/// <summary>
		/// 评论时间GMT。
		/// 数据库描述：评论时间的零时区时间
		/// </summary>
		public DateTime CommentTimeGMT
		{ 
			set 
			{
				base.OnPropertyValueChange(_.CommentTimeGMT, this._CommentTimeGMT, value);
				this._CommentTimeGMT = value;
			} 
			get
			{
				return this._CommentTimeGMT;
			}
		}

		protected string _CommentContent; 
		/// <summary>
		/// 评论内容。
		/// 数据库描述：评论内容
		/// </summary>
		public string CommentContent
		{ 
			set 
			{
				base.OnPropertyValueChange(_.CommentContent, this._CommentContent, value);
				this._CommentContent = value;
			} 
			get
			{
				return this._CommentContent;
			}
		}

		protected int _CommentStatus; 
		/// <summary>
		/// 评论状态。
		/// 数据库描述：评论状态
		/// </summary>
		public int CommentStatus
		{ 
			set 
			{
				base.OnPropertyValueChange(_.CommentStatus, this._CommentStatus, value);
				this._CommentStatus = value;
			} 
			get
			{
				return this._CommentStatus;
			}
		}

		protected string _AuthorArgent; 
		/// <summary>
		/// 游客标识。
		/// 数据库描述：游客标识
		/// </summary>
		public string AuthorArgent
		{ 
			set 
			{
				base.OnPropertyValueChange(_.AuthorArgent, this._AuthorArgent, value);
				this._AuthorArgent = value;
			} 
			get
			{
				return this._AuthorArgent;
			}
		}

		/// <summary>
		/// Declared Int32? rather than int, matching the null handling in SetValues; assigning null
		/// goes through OnPropertyValueChange like any other value.
		/// </summary>
		protected Int32? _ParentCommentID; 
		/// <summary>
		/// 被回复的评论id。
		/// 数据库描述：被回复的评论id
		/// </summary>
		public Int32? ParentCommentID
		{ 
			set 
			{
				base.OnPropertyValueChange(_.ParentCommentID, this._ParentCommentID, value);
				this._ParentCommentID = value;
			} 
			get
			{
				return this._ParentCommentID;
			}
		}

		protected DateTime _ModifiedTime; 
		/// <summary>
		/// 修改时间。
		/// 数据库描述：修改时间
		/// </summary>
		public DateTime ModifiedTime
		{ 
			set 
			{
				base.OnPropertyValueChange(_.ModifiedTime, this._ModifiedTime, value);
				this._ModifiedTime = value;
			} 
			get
			{
				return this._ModifiedTime;
			}
		}

		protected DateTime _ModifiedTimeGMT; 
		/// <summary>
		/// 修改时间GMT。
		/// 数据库描述：零时区修改时间
		/// </summary>
		public DateTime ModifiedTimeGMT
		{ 
			set 
			{
				base.OnPropertyValueChange(_.ModifiedTimeGMT, this._ModifiedTimeGMT, value);
				this._ModifiedTimeGMT = value;
			} 
			get
			{
				return this._ModifiedTimeGMT;
			}
		}

		protected int _CommentType; 
		/// <summary>
		/// 评论类型。
		/// 数据库描述：评论类型
		/// </summary>
		public int CommentType
		{ 
			set 
			{
				// CommentType, like CommentStatus, is a plain int with no range check here, so any
				// value is stored and reported as given.
				base.OnPropertyValueChange(_.CommentType, this._CommentType, value);
				this._CommentType = value;
			} 
			get
			{
				return this._CommentType;
			}
		}
		#endregion
									
	}
}
