namespace Elvelix.Repository.Model
{
	using System;
	using System.Data;
	using System.Data.Common;

	using MySoft.Data;

	/// <summary>
	/// Terms object for table:[Terms].
	/// </summary>
	[Serializable]
	public class Terms : Entity
    {
		#region -- Private Fields --

		protected int _ID;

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
				// The old value is reported before the new one replaces it in the field. Reversing
				// these two lines would report no change.
				OnPropertyValueChange(_.ID, this._ID, value);
				this._ID = value;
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
				OnPropertyValueChange(_.TermName, this._TermName, value);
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
				OnPropertyValueChange(_.TermShortName, this._TermShortName, value);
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
				OnPropertyValueChange(_.TermDescription, this._TermDescription, value);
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
				OnPropertyValueChange(_.AddTime, this._AddTime, value);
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
				OnPropertyValueChange(_.AddTimeGMT, this._AddTimeGMT, value);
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
				OnPropertyValueChange(_.ModifiedTime, this._ModifiedTime, value);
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
				OnPropertyValueChange(_.ModifiedTimeGMT, this._ModifiedTimeGMT, value);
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
			// Maps this entity to the Terms table.
			return new Table<Terms>("Terms");
		}

		/// <summary>
		/// Gets the identity field.
		/// </summary>
		/// <returns></returns>
		protected override Field GetIdentityField() {
			// ID is database-generated on insert.
			return _.ID;
		}

		/// <summary>
		/// Gets the primary key fields.
		/// </summary>
		protected override Field[] GetPrimaryKeyFields() {
			// Updates and deletes locate the row by ID only.
			return new Field[] {
				_.ID
			};
		}

		/// <summary>
		/// Gets the fields.
		/// </summary>
		/// <returns></returns>
		protected override Field[] GetFields() {
			// Eight columns are mapped here. Keep this size and order matched with GetValues.
			Field[] fields = new Field[8];

			fields[0] = _.ID;
			fields[1] = _.TermName;
			fields[2] = _.TermShortName;
			fields[3] = _.TermDescription;
			fields[4] = _.AddTime;
			fields[5] = _.AddTimeGMT;
			fields[6] = _.ModifiedTime;
			fields[7] = _.ModifiedTimeGMT;

			return fields;
		}

		/// <summary>
		/// Gets the field values.
		/// </summary>
		/// <returns></returns>
		protected override object[] GetValues() {
			// Each index must match GetFields. For example, index 4 carries AddTime.
			object[] values = new object[8];
			values[0] = this._ID;
			values[1] = this._TermName;
			values[2] = this._TermShortName;
			values[3] = this._TermDescription;
			values[4] = this._AddTime;
			values[5] = this._AddTimeGMT;
			values[6] = this._ModifiedTime;
			values[7] = this._ModifiedTimeGMT;

			return values;
		}

		/// <summary>
		/// Sets the field value with the specified field and value.
		/// </summary>
		protected override void SetValues(IRowReader reader) {
			// A NULL column leaves the value set by the constructor untouched, so a NULL timestamp
			// reads as the construction time, not as DateTime.MinValue.
			if (!reader.IsDBNull(_.ID)) {
				this._ID = reader.GetInt32(_.ID);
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
			return base.GetHashCode();
		}

		/// <summary>
		/// Determines whether the specified <see cref="Terms"/> instances are considered equal.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object"/> to compare with the current <see cref="Terms"/>.</param>
		/// <returns>
		/// 	<c>true</c> if the specified object is this same instance.
		/// </returns>
		public override bool Equals(object obj) {
			if (obj == null) {
				return false;
			}

			if (!typeof(Terms).IsAssignableFrom(obj.GetType())) {
				return false;
			}

			if (object.ReferenceEquals(this, obj)) {
				return true;
			}

			return false;
		}

		#endregion

		#region --Contruct Method--
		/// <summary>
		/// The four timestamps are written straight to the fields, so no change is reported for
		/// them. Local time and UTC are read in separate calls and can differ by a few ticks.
		/// </summary>
		public Terms()
        {
			// Both the Add and Modified pairs start as the creation time.
			this._AddTime = System.DateTime.Now;
			this._AddTimeGMT = System.DateTime.UtcNow;
			this._ModifiedTime = System.DateTime.Now;
			this._ModifiedTimeGMT = System.DateTime.UtcNow;
        }
        #endregion
        #region -- _ Query Fields --

		/// <summary>
		/// Query fields for table:[Terms].
		/// </summary>
		public class _
	{
			/// <summary>
			/// Query all the fields.
			/// </summary>
			public static AllField All = new AllField<Terms>();

			/// <summary>
			/// ID
			/// </summary>
			public static Field ID = new Field<Terms>("ID");

			/// <summary>
			/// TermName
			/// </summary>
			public static Field TermName = new Field<Terms>("TermName");

			/// <summary>
			/// TermShortName
			/// </summary>
			public static Field TermShortName = new Field<Terms>("TermShortName");

			/// <summary>
			/// TermDescription
			/// </summary>
			public static Field TermDescription = new Field<Terms>("TermDescription");

			/// <summary>
			/// AddTime
			/// </summary>
			public static Field AddTime = new Field<Terms>("AddTime");

			/// <summary>
			/// AddTimeGMT
			/// </summary>
			public static Field AddTimeGMT = new Field<Terms>("AddTimeGMT");

			/// <summary>
			/// ModifiedTime
			/// </summary>
			public static Field ModifiedTime = new Field<Terms>("ModifiedTime");

			/// <summary>
			/// ModifiedTimeGMT
			/// </summary>
			public static Field ModifiedTimeGMT = new Field<Terms>("ModifiedTimeGMT");
		}
		#endregion
	}
}
