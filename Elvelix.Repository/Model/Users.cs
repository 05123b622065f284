/*
 * Maps one row of the Users table onto a mutable object and describes that row to the MySoft.Data
 * Entity base class. Each property setter passes the field descriptor, the old value and the new
 * value to OnPropertyValueChange before storing. The Entity overrides give the base class the
 * table name, ID as identity and sole primary key, and the full column list. GetFields and
 * GetValues return two 15-slot arrays paired by index, and SetValues fills the fields back from a
 * row reader, skipping NULL columns. Equality is object identity, and Remember exists only on the
 * object.
 */
namespace Elvelix.Repository.Model
{
	using System;
	using System.Data;
	using System.Data.Common;

	using MySoft.Data;

	/// <summary>
	/// Users object for table:[Users].
	/// </summary>
	[Serializable]
	public class Users : Entity
{
		#region -- Private Fields --

		/// <summary>
		/// Holds the row key; it stays 0 on a new instance until assigned or loaded, as no
		/// constructor sets it, and both GetIdentityField and GetPrimaryKeyFields name its column.
		/// </summary>
		protected int _ID;

		protected string _UserName;

		protected string _Password;

		protected string _Nickname;

		protected string _DisplayName;

		protected string _Email;

		protected string _HostUrl;

		/// <summary>
		/// The DateTime fields start at DateTime.MinValue on a new instance because nothing here
		/// sets them; a row with NULL in the matching column leaves that value in place after
		/// SetValues.
		/// </summary>
		protected DateTime _RegisterTime;

		protected DateTime _RegisterTimeGMT;

		protected int _AuditStatus;

		protected DateTime _ModifiedTime;

		protected DateTime _ModifiedTimeGMT;

		protected int _UserRule;

		protected DateTime _LastLogin;

		/// <summary>
		/// Stored and read as a plain string; nothing in this class derives it from Email or keeps
		/// the two in step.
		/// </summary>
		protected string _HashedEmail;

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
				// The old value is passed while _ID still holds it, so this call has to stay
				// before the assignment; every setter below follows the same order, and the call
				// runs even when value equals the current one.
				OnPropertyValueChange(_.ID, this._ID, value);
				this._ID = value;
			}
		}

		/// <summary>
		///UserName
		/// </summary>
		public string UserName
		{
			get
			{
				return this._UserName;
			}
			set
			{
				OnPropertyValueChange(_.UserName, this._UserName, value);
				this._UserName = value;
			}
		}

		/// <summary>
		///Password
		/// </summary>
		public string Password
		{
			get
			{
				return this._Password;
			}
			set
			{
				OnPropertyValueChange(_.Password, this._Password, value);
				this._Password = value;
			}
		}

		/// <summary>
		///Nickname
		/// </summary>
		public string Nickname
		{
			get
			{
				return this._Nickname;
			}
			set
			{
				OnPropertyValueChange(_.Nickname, this._Nickname, value);
				this._Nickname = value;
			}
		}

		/// <summary>
		///DisplayName
		/// </summary>
		public string DisplayName
		{
			get
			{
				return this._DisplayName;
			}
			set
			{
				OnPropertyValueChange(_.DisplayName, this._DisplayName, value);
				this._DisplayName = value;
			}
		}

		/// <summary>
		///Email
		/// </summary>
		public string Email
		{
			get
			{
				return this._Email;
			}
			set
			{
				OnPropertyValueChange(_.Email, this._Email, value);
				this._Email = value;
			}
		}

		/// <summary>
		///HostUrl
		/// </summary>
		public string HostUrl
		{
			get
			{
				return this._HostUrl;
			}
			set
			{
				OnPropertyValueChange(_.HostUrl, this._HostUrl, value);
				this._HostUrl = value;
			}
		}

		/// <summary>
		///RegisterTime
		/// </summary>
		public DateTime RegisterTime
		{
			get
			{
				return this._RegisterTime;
			}
			set
			{
				OnPropertyValueChange(_.RegisterTime, this._RegisterTime, value);
				this._RegisterTime = value;
			}
		}

		/// <summary>
		///RegisterTimeGMT
		/// </summary>
		public DateTime RegisterTimeGMT
		{
			get
			{
				return this._RegisterTimeGMT;
			}
			set
			{
				OnPropertyValueChange(_.RegisterTimeGMT, this._RegisterTimeGMT, value);
				this._RegisterTimeGMT = value;
			}
		}

		/// <summary>
		///AuditStatus
		/// </summary>
		public int AuditStatus
		{
			get
			{
				return this._AuditStatus;
			}
			set
			{
				OnPropertyValueChange(_.AuditStatus, this._AuditStatus, value);
				this._AuditStatus = value;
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

		/// <summary>
		///UserRule
		/// </summary>
		public int UserRule
		{
			get
			{
				return this._UserRule;
			}
			set
			{
				OnPropertyValueChange(_.UserRule, this._UserRule, value);
				this._UserRule = value;
			}
		}

		/// <summary>
		///LastLogin
		/// </summary>
		public DateTime LastLogin
		{
			get
			{
				return this._LastLogin;
			}
			set
			{
				OnPropertyValueChange(_.LastLogin, this._LastLogin, value);
				this._LastLogin = value;
			}
		}

		/// <summary>
		///HashedEmail
		/// </summary>
		public string HashedEmail
		{
			get
			{
				return this._HashedEmail;
			}
			set
			{
				OnPropertyValueChange(_.HashedEmail, this._HashedEmail, value);
				this._HashedEmail = value;
			}
		}

		#endregion

		#region -- Entity Table --

		/// <summary>
		/// Gets the table.
		/// </summary>
		/// <returns></returns>
		protected override Table GetTable() {
			// Binds the entity to the table named Users; the string must match the database table
			// name exactly.
			return new Table<Users>("Users");
		}

		/// <summary>
		/// Gets the identity field.
		/// </summary>
		/// <returns></returns>
		protected override Field GetIdentityField() {
			// ID is reported as the identity field and, below, as the only primary key column, so
			// the base class has one column with which to tell rows apart.
			return _.ID;
		}

		/// <summary>
		/// Gets the primary key fields.
		/// </summary>
		protected override Field[] GetPrimaryKeyFields() {
			// A one-element array: the key is ID alone, with no composite key.
			return new Field[] {
				_.ID
			};
		}

		/// <summary>
		/// Gets the fields.
		/// </summary>
		/// <returns></returns>
		protected override Field[] GetFields() {
			// Size 15 must equal the number of mapped columns; adding a column means growing this
			// array and the one in GetValues, filling a slot in each, adding a read in SetValues
			// and declaring a Field in the _ class.
			Field[] fields = new Field[15];

			// Slot order here must match GetValues index for index, since the two arrays are
			// paired only by position: for example, slot 2 is Password in both and slot 9 is
			// AuditStatus in both.
			fields[0] = _.ID;
			fields[1] = _.UserName;
			fields[2] = _.Password;
			fields[3] = _.Nickname;
			fields[4] = _.DisplayName;
			fields[5] = _.Email;
			fields[6] = _.HostUrl;
			fields[7] = _.RegisterTime;
			fields[8] = _.RegisterTimeGMT;
			fields[9] = _.AuditStatus;
			fields[10] = _.ModifiedTime;
			fields[11] = _.ModifiedTimeGMT;
			fields[12] = _.UserRule;
			fields[13] = _.LastLogin;
			fields[14] = _.HashedEmail;

			return fields;
		}

		/// <summary>
		/// Gets the field values.
		/// </summary>
		/// <returns></returns>
		protected override object[] GetValues() {
			// Value-type fields such as _ID and _RegisterTime are boxed into the array, so a later
			// change to the entity does not alter an array already returned.
			object[] values = new object[15];
			values[0] = this._ID;
			values[1] = this._UserName;
			values[2] = this._Password;
			values[3] = this._Nickname;
			values[4] = this._DisplayName;
			values[5] = this._Email;
			values[6] = this._HostUrl;
			values[7] = this._RegisterTime;
			values[8] = this._RegisterTimeGMT;
			values[9] = this._AuditStatus;
			values[10] = this._ModifiedTime;
			values[11] = this._ModifiedTimeGMT;
			values[12] = this._UserRule;
			values[13] = this._LastLogin;
			values[14] = this._HashedEmail;

			return values;
		}

		/// <summary>
		/// Sets the field value with the specified field and value.
		/// </summary>
		protected override void SetValues(IRowReader reader) {
			// Each column is read only when it is not NULL; a NULL keeps the field's current value
			// instead of clearing it, so on a new instance a string stays null and an int stays 0.
			if (!reader.IsDBNull(_.ID)) {
				this._ID = reader.GetInt32(_.ID);
			}
			if (!reader.IsDBNull(_.UserName)) {
				this._UserName = reader.GetString(_.UserName);
			}
			if (!reader.IsDBNull(_.Password)) {
				this._Password = reader.GetString(_.Password);
			}
			if (!reader.IsDBNull(_.Nickname)) {
				this._Nickname = reader.GetString(_.Nickname);
			}
			if (!reader.IsDBNull(_.DisplayName)) {
				this._DisplayName = reader.GetString(_.DisplayName);
			}
			if (!reader.IsDBNull(_.Email)) {
				this._Email = reader.GetString(_.Email);
			}
			if (!reader.IsDBNull(_.HostUrl)) {
				this._HostUrl = reader.GetString(_.HostUrl);
			}
			// GetDateTime serves all five DateTime columns and GetInt32 the three int columns ID,
			// AuditStatus and UserRule; each typed getter has to match its field's type.
			if (!reader.IsDBNull(_.RegisterTime)) {
				this._RegisterTime = reader.GetDateTime(_.RegisterTime);
			}
			if (!reader.IsDBNull(_.RegisterTimeGMT)) {
				this._RegisterTimeGMT = reader.GetDateTime(_.RegisterTimeGMT);
			}
			if (!reader.IsDBNull(_.AuditStatus)) {
				this._AuditStatus = reader.GetInt32(_.AuditStatus);
			}
			if (!reader.IsDBNull(_.ModifiedTime)) {
				this._ModifiedTime = reader.GetDateTime(_.ModifiedTime);
			}
			if (!reader.IsDBNull(_.ModifiedTimeGMT)) {
				this._ModifiedTimeGMT = reader.GetDateTime(_.ModifiedTimeGMT);
			}
			if (!reader.IsDBNull(_.UserRule)) {
				this._UserRule = reader.GetInt32(_.UserRule);
			}
			if (!reader.IsDBNull(_.LastLogin)) {
				this._LastLogin = reader.GetDateTime(_.LastLogin);
			}
			if (!reader.IsDBNull(_.HashedEmail)) {
				this._HashedEmail = reader.GetString(_.HashedEmail);
			}
		}

		/// <summary>
		/// Gets a hashcode.
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode() {
			// Hashing is left to Entity; since Equals below compares references, any change to
			// Equals must keep objects that compare equal producing equal hashes.
			return base.GetHashCode();
		}

		/// <summary>
		/// Determines whether the specified <see cref="Users"/> instances are considered equal.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object"/> to compare with the current <see cref="Users"/>.</param>
		/// <returns>
		/// 	<c>true</c> if the specified object is this same instance.
		/// </returns>
		public override bool Equals(object obj) {
			// A null argument is never equal.
			if (obj == null) {
				return false;
			}

			// Rejects any object that is neither Users nor a type derived from it.
			if (!typeof(Users).IsAssignableFrom(obj.GetType())) {
				return false;
			}

			// Only the very same instance counts as equal: two Users objects loaded from the same
			// row, with the same ID, still compare false.
			if (object.ReferenceEquals(this, obj)) {
				return true;
			}

			return false;
		}

		#endregion

		#region -- _ Query Fields --

		/// <summary>
		/// Query fields for table:[Users].
		/// </summary>
		public class _
	{
			/// <summary>
			/// Query all the fields.
			/// </summary>
			public static AllField All = new AllField<Users>();

			/// <summary>
			/// ID
			/// </summary>
			public static Field ID = new Field<Users>("ID");

			/// <summary>
			/// UserName
			/// </summary>
			public static Field UserName = new Field<Users>("UserName");

			/// <summary>
			/// Password
			/// </summary>
			public static Field Password = new Field<Users>("Password");

			/// <summary>
			/// Nickname
			/// </summary>
			public static Field Nickname = new Field<Users>("Nickname");

			/// <summary>
			/// DisplayName
			/// </summary>
			public static Field DisplayName = new Field<Users>("DisplayName");

			/// <summary>
			/// Email
			/// </summary>
			public static Field Email = new Field<Users>("Email");

			/// <summary>
			/// HostUrl
			/// </summary>
			public static Field HostUrl = new Field<Users>("HostUrl");

			/// <summary>
			/// RegisterTime
			/// </summary>
			public static Field RegisterTime = new Field<Users>("RegisterTime");

			/// <summary>
			/// RegisterTimeGMT
			/// </summary>
			public static Field RegisterTimeGMT = new Field<Users>("RegisterTimeGMT");

			/// <summary>
			/// AuditStatus
			/// </summary>
			public static Field AuditStatus = new Field<Users>("AuditStatus");

			/// <summary>
			/// ModifiedTime
			/// </summary>
			public static Field ModifiedTime = new Field<Users>("ModifiedTime");

			/// <summary>
			/// ModifiedTimeGMT
			/// </summary>
			public static Field ModifiedTimeGMT = new Field<Users>("ModifiedTimeGMT");

			/// <summary>
			/// UserRule
			/// </summary>
			public static Field UserRule = new Field<Users>("UserRule");

			/// <summary>
			/// LastLogin
			/// </summary>
			public static Field LastLogin = new Field<Users>("LastLogin");

			/// <summary>
			/// HashedEmail
			/// </summary>
			public static Field HashedEmail = new Field<Users>("HashedEmail");
		}
		#endregion
		#region -- Extend Members --
		/// <summary>
		/// Remember is absent from GetFields, GetValues and SetValues, and its setter skips
		/// OnPropertyValueChange, so it is held only on this object and is not read from or written
		/// through those methods.
		/// </summary>
		public bool Remember { get; set; }
		#endregion
	}
}
