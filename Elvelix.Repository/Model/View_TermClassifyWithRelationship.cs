namespace Elvelix.Repository.Model
{
	using System;
	using System.Data;
	using System.Data.Common;

	using MySoft.Data;

	/// <summary>
	/// View_TermClassifyWithRelationship object for table:[View_TermClassifyWithRelationship].
	/// </summary>
	[Serializable]
	public class View_TermClassifyWithRelationship : Entity
{
		#region -- Private Fields --

		protected int _ObjectID;

		protected int _ID;

		protected int _TermID;

		protected string _Classify;

		protected string _TermName;

		protected string _TermShortName;

		protected string _TermDescription;

		protected DateTime _AddTime;

		protected DateTime _AddTimeGMT;

		protected DateTime _ModifiedTime;

		protected DateTime _ModifiedTimeGMT;

		#endregion
		#region -- Public Properties --

		/// <summary>
		///ObjectID
		/// </summary>
		public int ObjectID
		{
			get
			{
				return this._ObjectID;
			}
			set
			{
				this._ObjectID = value;
			}
		}

		/// <summary>
		///ID
		/// </summary>
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				this._ID = value;
			}
		}

		/// <summary>
		///TermID
		/// </summary>
		public int TermID
		{
			get
			{
				return this._TermID;
			}
			set
			{
				this._TermID = value;
			}
		}

		/// <summary>
		///Classify
		/// </summary>
		public string Classify
		{
			get
			{
				return this._Classify;
			}
			set
			{
				this._Classify = value;
			}
		}

		/// <summary>
		///TermName
		/// </summary>
		public string TermName
		{
			get
			{
				return this._TermName;
			}
			set
			{
				this._TermName = value;
			}
		}

		/// <summary>
		///TermShortName
		/// </summary>
		public string TermShortName
		{
			get
			{
				return this._TermShortName;
			}
			set
			{
				this._TermShortName = value;
			}
		}

		/// <summary>
		///TermDescription
		/// </summary>
		public string TermDescription
		{
			get
			{
				return this._TermDescription;
			}
			set
			{
				this._TermDescription = value;
			}
		}

		/// <summary>
		///AddTime
		/// </summary>
		public DateTime AddTime
		{
			get
			{
				return this._AddTime;
			}
			set
			{
				this._AddTime = value;
			}
		}

		/// <summary>
		///AddTimeGMT
		/// </summary>
		public DateTime AddTimeGMT
		{
			get
			{
				return this._AddTimeGMT;
			}
			set
			{
				this._AddTimeGMT = value;
			}
		}

		/// <summary>
		///ModifiedTime
		/// </summary>
		public DateTime ModifiedTime
		{
			get
			{
				return this._ModifiedTime;
			}
			set
			{
				this._ModifiedTime = value;
			}
		}

		/// <summary>
		///ModifiedTimeGMT
		/// </summary>
		public DateTime ModifiedTimeGMT
		{
			get
			{
				return this._ModifiedTimeGMT;
			}
			set
			{
				this._ModifiedTimeGMT = value;
			}
		}

		#endregion

		#region -- Entity Table --

		/// <summary>
		/// Gets the table.
		/// </summary>
		/// <returns></returns>
		protected override Table GetTable() {
			// Maps this entity to the database view of the same name, so queries read from the
			// view rather than from the Terms table.
			return new Table<View_TermClassifyWithRelationship>("View_TermClassifyWithRelationship");
		}

		/// <summary>
		/// Get the IsReadOnly 
		/// </summary>
		protected override bool GetReadOnly() {
			// Returning true marks the entity read-only, because a joined view has no single table
			// to write into. It therefore declares no identity or primary key fields, unlike Terms
			// and Users.
			return true;
		}

		/// <summary>
		/// Gets the fields.
		/// </summary>
		/// <returns></returns>
		protected override Field[] GetFields() {
			// The array size must equal the number of mapped columns. Adding a column means
			// growing this to 12 and adding a slot here and in GetValues.
			Field[] fields = new Field[11];

			fields[0] = _.ObjectID;
			fields[1] = _.ID;
			fields[2] = _.TermID;
			fields[3] = _.Classify;
			fields[4] = _.TermName;
			fields[5] = _.TermShortName;
			fields[6] = _.TermDescription;
			fields[7] = _.AddTime;
			fields[8] = _.AddTimeGMT;
			fields[9] = _.ModifiedTime;
			fields[10] = _.ModifiedTimeGMT;

			return fields;
		}

		/// <summary>
		/// Gets the field values.
		/// </summary>
		/// <returns></returns>
		protected override object[] GetValues() {
			// Each slot must hold the value for the field at the same index in GetFields, because
			// the two arrays are paired by position. Reordering one without the other sends values
			// to the wrong columns.
			object[] values = new object[11];
			values[0] = this._ObjectID;
			values[1] = this._ID;
			values[2] = this._TermID;
			values[3] = this._Classify;
			values[4] = this._TermName;
			values[5] = this._TermShortName;
			values[6] = this._TermDescription;
			values[7] = this._AddTime;
			values[8] = this._AddTimeGMT;
			values[9] = this._ModifiedTime;
			values[10] = this._ModifiedTimeGMT;

			return values;
		}

		/// <summary>
		/// Sets the field value with the specified field and value.
		/// </summary>
		protected override void SetValues(IRowReader reader) {
			// A NULL column is skipped, so the field keeps its default: 0 for ints, null for
			// strings, DateTime.MinValue for dates. A NULL therefore cannot be told apart from a
			// real zero.
			if (!reader.IsDBNull(_.ObjectID)) {
				this._ObjectID = reader.GetInt32(_.ObjectID);
			}
			if (!reader.IsDBNull(_.ID)) {
				this._ID = reader.GetInt32(_.ID);
			}
			if (!reader.IsDBNull(_.TermID)) {
				this._TermID = reader.GetInt32(_.TermID);
			}
			if (!reader.IsDBNull(_.Classify)) {
				this._Classify = reader.GetString(_.Classify);
			}
			if (!reader.IsDBNull(_.TermName)) {
				this._TermName = reader.GetString(_.TermName);
			}
			if (!reader.IsDBNull(_.TermShortName)) {
				this._TermShortName = reader.GetString(_.TermShortName);
			}
			if (!reader.IsDBNull(_.TermDescription)) {
				this._TermDescription = reader.GetString(_.TermDescription);
			}
			if (!reader.IsDBNull(_.AddTime)) {
				this._AddTime = reader.GetDateTime(_.AddTime);
			}
			if (!reader.IsDBNull(_.AddTimeGMT)) {
				this._AddTimeGMT = reader.GetDateTime(_.AddTimeGMT);
			}
			if (!reader.IsDBNull(_.ModifiedTime)) {
				this._ModifiedTime = reader.GetDateTime(_.ModifiedTime);
			}
			if (!reader.IsDBNull(_.ModifiedTimeGMT)) {
				this._ModifiedTimeGMT = reader.GetDateTime(_.ModifiedTimeGMT);
			}
		}

		/// <summary>
		/// Gets a hashcode.
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode() {
			// This defers to the base hash, which stays consistent with Equals only while Equals
			// is identity-based.
			return base.GetHashCode();
		}

		/// <summary>
		/// Determines whether the specified <see cref="View_TermClassifyWithRelationship"/> instances are considered equal.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object"/> to compare with the current <see cref="View_TermClassifyWithRelationship"/>.</param>
		/// <returns>
		/// 	<c>true</c> if the specified object is this same instance.
		/// </returns>
		public override bool Equals(object obj) {
			if (obj == null) {
				return false;
			}

			// Any object of this type or a subclass gets past this check, yet only the same
			// instance compares equal. Two rows with identical values are therefore not equal.
			if (!typeof(View_TermClassifyWithRelationship).IsAssignableFrom(obj.GetType())) {
				return false;
			}

			if (object.ReferenceEquals(this, obj)) {
				return true;
			}

			return false;
		}

		#endregion

		#region -- _ Query Fields --

		/// <summary>
		/// Query fields for table:[View_TermClassifyWithRelationship].
		/// </summary>
		public class _
	{
			/// <summary>
			/// Query all the fields.
			/// </summary>
			public static AllField All = new AllField<View_TermClassifyWithRelationship>();

			/// <summary>
			/// ObjectID
			/// </summary>
			public static Field ObjectID = new Field<View_TermClassifyWithRelationship>("ObjectID");

			/// <summary>
			/// ID
			/// </summary>
			public static Field ID = new Field<View_TermClassifyWithRelationship>("ID");

			/// <summary>
			/// TermID
			/// </summary>
			public static Field TermID = new Field<View_TermClassifyWithRelationship>("TermID");

			/// <summary>
			/// Classify
			/// </summary>
			public static Field Classify = new Field<View_TermClassifyWithRelationship>("Classify");

			/// <summary>
			/// TermName
			/// </summary>
			public static Field TermName = new Field<View_TermClassifyWithRelationship>("TermName");

			/// <summary>
			/// TermShortName
			/// </summary>
			public static Field TermShortName = new Field<View_TermClassifyWithRelationship>("TermShortName");

			/// <summary>
			/// TermDescription
			/// </summary>
			public static Field TermDescription = new Field<View_TermClassifyWithRelationship>("TermDescription");

			/// <summary>
			/// AddTime
			/// </summary>
			public static Field AddTime = new Field<View_TermClassifyWithRelationship>("AddTime");

			/// <summary>
			/// AddTimeGMT
			/// </summary>
			public static Field AddTimeGMT = new Field<View_TermClassifyWithRelationship>("AddTimeGMT");

			/// <summary>
			/// ModifiedTime
			/// </summary>
			public static Field ModifiedTime = new Field<View_TermClassifyWithRelationship>("ModifiedTime");

			/// <summary>
			/// ModifiedTimeGMT
			/// </summary>
			public static Field ModifiedTimeGMT = new Field<View_TermClassifyWithRelationship>("ModifiedTimeGMT");
		}
		#endregion
	}
}
