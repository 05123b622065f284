/*
 * Maps one row of the Term_Relationship table, a pair of integer IDs, to a MySoft.Data entity.
 * Both columns together form the primary key, and no identity column is declared. The constructor
 * sets nothing, so both IDs start at 0 until they are set or loaded. GetFields and GetValues list
 * the two columns in matching order, and SetValues fills them from a row reader.
 */
using System;
using System.Data;
using MySoft.Data;

namespace Elvelix.Repository.Model
{
	/// <summary>
	/// 数据源映射实体‘Term_Relationship’。
	/// 数据源描述：基础表
	/// </summary>
	[Serializable]
	public class Term_Relationship: Entity
	{
		#region 数据据表名 ...
		/// <summary>
		/// 数据据表名
		/// </summary>
		protected override MySoft.Data.Table GetTable()
		{
			return new Table<Term_Relationship>("Term_Relationship");
		}
		#endregion

		#region 数据库字段定义 ...
		/// <summary>
		/// 数据库所有字段(只获取字段，初始化)
		/// </summary>
		public class _ 
		{
			//全部字段
			public static AllField All = new AllField<Term_Relationship>();
			
			public static Field ObjectID = new Field<Term_Relationship>("ObjectID");
			public static Field Term_Classify_ID = new Field<Term_Relationship>("Term_Classify_ID");
		} 
		#endregion

		#region 构造函数 ...

		/// <summary>
		/// 初始化 <see cref="Term_Relationship"/> class.
		/// </summary>
		public Term_Relationship()
		{
		}
		#endregion

		#region 方法重写 ...
		/// <summary>
		/// 获取该实体中的主键字段信息，要求与表的设定一致
		/// </summary>
		/// <returns></returns>
		protected override MySoft.Data.Field[] GetPrimaryKeyFields()
		{
			// A composite key: a row is identified by ObjectID and Term_Classify_ID together, so
			// one ObjectID may appear with several Term_Classify_ID values.
			return new MySoft.Data.Field[]{
				_.ObjectID,
				_.Term_Classify_ID};
		}
		/// <summary>
		/// 获取该实体中的字段信息，要求与表的设定一致
		/// </summary>
		/// <returns></returns>
		protected override MySoft.Data.Field[] GetFields()
		{
			// These are the same two fields in the same order as GetValues, which pairs them by
			// index.
			return new MySoft.Data.Field[]{
				_.ObjectID,
				_.Term_Classify_ID};
		}
		/// <summary>
		/// 获取该实体中的值信息，要求与表的设定一致
		/// </summary>
		/// <returns></returns>
		protected override object[] GetValues()
		{
			return new object[]{
				_ObjectID,
				_Term_Classify_ID};
		}
		/// <summary>
		/// 给该实体中的字段赋值，要求与表的设定一致
		/// </summary>
		/// <param name="reader"></param>
		protected override void SetValues(MySoft.Data.IRowReader reader)
		{
			// A null column leaves the field unchanged, which is 0 on a new instance. Backing
			// fields are set directly, so loading reports no changes.
			if (!reader.IsDBNull(_.ObjectID))
			{
			   this._ObjectID = reader.GetInt32(_.ObjectID);
			}
			if (!reader.IsDBNull(_.Term_Classify_ID))
			{
			   this._Term_Classify_ID = reader.GetInt32(_.Term_Classify_ID);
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
			// Equality is by reference only, so two instances holding the same key pair are not
			// equal.
			if (obj == null) return false;
			if (!typeof(Term_Relationship).IsAssignableFrom(obj.GetType())) return false;
			if (Object.ReferenceEquals(this, obj)) return true;

			return false;
		}
		#endregion
		
		#region 属性及字段 ...
		protected int _ObjectID; 
		/// <summary>
		/// Property ObjectID。
		/// </summary>
		public int ObjectID
		{ 
			set 
			{
				// The old value is reported before it is overwritten, and the Term_Classify_ID
				// setter below keeps the same order.
				base.OnPropertyValueChange(_.ObjectID, this._ObjectID, value);
				this._ObjectID = value;
			} 
			get
			{
				return this._ObjectID;
			}
		}

		protected int _Term_Classify_ID; 
		/// <summary>
		/// Property Term_Classify_ID。
		/// </summary>
		public int Term_Classify_ID
		{ 
			set 
			{
				base.OnPropertyValueChange(_.Term_Classify_ID, this._Term_Classify_ID, value);
				this._Term_Classify_ID = value;
			} 
			get
			{
				return this._Term_Classify_ID;
			}
		}
		#endregion
									
	}
}
