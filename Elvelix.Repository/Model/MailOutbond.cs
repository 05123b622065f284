/*
 * Maps one row of the MailOutbond table, a mail record with title, body, recipient, retry count
 * and send state, to a MySoft.Data entity. The nested _ class supplies the column descriptors that
 * the overrides hand to the base class. ID is both the identity column and the key, GetFields and
 * GetValues list the nine columns in one fixed order, and SetValues loads a row. Property setters
 * report each change through OnPropertyValueChange before storing it.
 */
using System;
using System.Data;
using MySoft.Data;

namespace Elvelix.Repository.Model
{
	/// <summary>
	/// 数据源映射实体‘MailOutbond’。
	/// 数据源描述：基础表
	/// </summary>
	[Serializable]
	public class MailOutbond: Entity
	{
		#region 数据据表名 ...
		/// <summary>
		/// 数据据表名
		/// </summary>
		protected override MySoft.Data.Table GetTable()
		{
			return new Table<MailOutbond>("MailOutbond");
		}
		#endregion
		
		#region 自动增长列处理
		/// <summary>
		/// 返回自动增长的字段。
		/// </summary>
		/// <returns></returns>
		protected override MySoft.Data.Field GetIdentityField()
		{
			// ID serves as both the auto-increment column and the only primary key field.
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
			public static AllField All = new AllField<MailOutbond>();
			
			public static Field ID = new Field<MailOutbond>("ID");
			public static Field MailTitle = new Field<MailOutbond>("MailTitle");
			public static Field MailBody = new Field<MailOutbond>("MailBody");
			public static Field MailTo = new Field<MailOutbond>("MailTo");
			public static Field RetryCount = new Field<MailOutbond>("RetryCount");
			public static Field SendTime = new Field<MailOutbond>("SendTime");
			public static Field IsSend = new Field<MailOutbond>("IsSend");
			public static Field AddTime = new Field<MailOutbond>("AddTime");
			public static Field AddTimeGMT = new Field<MailOutbond>("AddTimeGMT");
		} 
		#endregion

		#region 构造函数 ...

		/// <summary>
		/// 初始化 <see cref="MailOutbond"/> class.
		/// </summary>
		public MailOutbond()
		{
			// Only the two add times are stamped on construction, with the local and UTC clocks
			// read separately. SendTime stays null, IsSend false and RetryCount 0 until they are
			// set or loaded.
			_AddTime = DateTime.Now;
			_AddTimeGMT = DateTime.UtcNow;
		}
		#endregion

		#region 方法重写 ...
		/// <summary>
		/// 获取该实体中的主键字段信息，要求与表的设定一致
		/// </summary>
		/// <returns></returns>
		protected override MySoft.Data.Field[] GetPrimaryKeyFields()
		{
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
			// Nine columns whose order GetValues repeats field for field; for example, index 5 is
			// SendTime in both arrays.
			return new MySoft.Data.Field[]{
				_.ID,
				_.MailTitle,
				_.MailBody,
				_.MailTo,
				_.RetryCount,
				_.SendTime,
				_.IsSend,
				_.AddTime,
				_.AddTimeGMT};
		}
		/// <summary>
		/// 获取该实体中的值信息，要求与表的设定一致
		/// </summary>
		/// <returns></returns>
		protected override object[] GetValues()
		{
			// A null SendTime is boxed as null, while IsSend and RetryCount always carry a value:
			// false and 0 when never set.
			return new object[]{
				_ID,
				_MailTitle,
				_MailBody,
				_MailTo,
				_RetryCount,
				_SendTime,
				_IsSend,
				_AddTime,
				_AddTimeGMT};
		}
		/// <summary>
		/// 给该实体中的字段赋值，要求与表的设定一致
		/// </summary>
		/// <param name="reader"></param>
		protected override void SetValues(MySoft.Data.IRowReader reader)
		{
			// Null columns are skipped, leaving each field's existing value. Assignments go
			// straight to the backing fields, so loading does not report changes.
			if (!reader.IsDBNull(_.ID))
			{
			   this._ID = reader.GetInt32(_.ID);
			}
			if (!reader.IsDBNull(_.MailTitle))
			{
			   this._MailTitle = reader.GetString(_.MailTitle);
			}
			if (!reader.IsDBNull(_.MailBody))
			{
			   this._MailBody = reader.GetString(_.MailBody);
			}
			if (!reader.IsDBNull(_.MailTo))
			{
			   this._MailTo = reader.GetString(_.MailTo);
			}
			if (!reader.IsDBNull(_.RetryCount))
			{
			   this._RetryCount = reader.GetInt32(_.RetryCount);
			}
			// SendTime is read as a DateTime and stored in a nullable field, so only a null column
			// leaves it without a value.
			if (!reader.IsDBNull(_.SendTime))
			{
			   this._SendTime = reader.GetDateTime(_.SendTime);
			}
			if (!reader.IsDBNull(_.IsSend))
			{
			   this._IsSend = reader.GetBoolean(_.IsSend);
			}
			if (!reader.IsDBNull(_.AddTime))
			{
			   this._AddTime = reader.GetDateTime(_.AddTime);
			}
			if (!reader.IsDBNull(_.AddTimeGMT))
			{
			   this._AddTimeGMT = reader.GetDateTime(_.AddTimeGMT);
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
			return base.GetHashCode();
		}
		
		/// <summary>
		/// 用来判断此类的两个对象是否相等
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			// Only the same instance compares equal; two objects with the same ID do not, and the
			// hash comes from the base class.
			if (obj == null) return false;
			if (!typeof(MailOutbond).IsAssignableFrom(obj.GetType())) return false;
			if (Object.ReferenceEquals(this, obj)) return true;

			return false;
		}
		#endregion
		
		#region 属性及字段 ...
		protected int _ID; 
		/// <summary>
		/// 邮件ID。
		/// 数据库描述：邮件ID
		/// </summary>
		public int ID
		{ 
			set 
			{
				base.OnPropertyValueChange(_.ID, this._ID, value);
				this._ID = value;
			} 
			get
			{
				return this._ID;
			}
		}

		protected string _MailTitle; 
		/// <summary>
		/// 邮件标题。
		/// 数据库描述：邮件标题
		/// </summary>
		public string MailTitle
		{ 
			set 
			{
				base.OnPropertyValueChange(_.MailTitle, this._MailTitle, value);
				this._MailTitle = value;
			} 
			get
			{
				return this._MailTitle;
			}
		}

		protected string _MailBody; 
		/// <summary>
		/// 邮件正文。
		/// 数据库描述：邮件正文
		/// </summary>
		public string MailBody
		{ 
			set 
			{
				base.OnPropertyValueChange(_.MailBody, this._MailBody, value);
				this._MailBody = value;
			} 
			get
			{
				return this._MailBody;
			}
		}

		protected string _MailTo; 
		/// <summary>
		/// 收件人地址。
		/// 数据库描述：收件人地址
		/// </summary>
		public string MailTo
		{ 
			set 
			{
				base.OnPropertyValueChange(_.MailTo, this._MailTo, value);
				this._MailTo = value;
			} 
			get
			{
				return this._MailTo;
			}
		}

		protected int _RetryCount; 
		/// <summary>
		/// 尝试发送次数。
		/// 数据库描述：尝试发送次数
		/// </summary>
		public int RetryCount
		{ 
			set 
			{
				base.OnPropertyValueChange(_.RetryCount, this._RetryCount, value);
				this._RetryCount = value;
			} 
			get
			{
				return this._RetryCount;
			}
		}

		/// <summary>
		/// Nullable, and left unset by the constructor, so it has no value until assigned or loaded
		/// from a non-null column.
		/// </summary>
		protected DateTime? _SendTime; 
		/// <summary>
		/// 发送时间,记录最后一次发送时间。
		/// 数据库描述：发送时间,记录最后一次发送时间
		/// </summary>
		public DateTime? SendTime
		{ 
			set 
			{
				// The old value is captured for OnPropertyValueChange before the field is
				// overwritten; reversing the order would report the new value twice.
				base.OnPropertyValueChange(_.SendTime, this._SendTime, value);
				this._SendTime = value;
			} 
			get
			{
				return this._SendTime;
			}
		}

		protected bool _IsSend; 
		/// <summary>
		/// 是否成功发送。
		/// 数据库描述：是否成功发送
		/// </summary>
		public bool IsSend
		{ 
			set 
			{
				base.OnPropertyValueChange(_.IsSend, this._IsSend, value);
				this._IsSend = value;
			} 
			get
			{
				return this._IsSend;
			}
		}

		protected DateTime _AddTime; 
		/// <summary>
		/// 添加时间。
		/// 数据库描述：添加时间
		/// </summary>
		public DateTime AddTime
		{ 
			set 
			{
				base.OnPropertyValueChange(_.AddTime, this._AddTime, value);
				this._AddTime = value;
			} 
			get
			{
				return this._AddTime;
			}
		}

		protected DateTime _AddTimeGMT; 
		/// <summary>
		/// 添加时间GMT。
		/// 数据库描述：添加时间的零时区时间
		/// </summary>
		public DateTime AddTimeGMT
		{ 
			set 
			{
				base.OnPropertyValueChange(_.AddTimeGMT, this._AddTimeGMT, value);
				this._AddTimeGMT = value;
			} 
			get
			{
				return this._AddTimeGMT;
			}
		}
		#endregion
									
	}
}
