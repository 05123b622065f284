/*
 * Maps one row of the TrackbackOutbond table to an object with a target TrackUrl, the Url, Title,
 * BlogName and Excerpt of an entry, a PostId, a RetryCount, an optional SendTime and an IsSend
 * flag. There is no constructor, so a new instance starts with null strings, zero integers, a null
 * SendTime and IsSend false. Every property setter hands the column's Field, with the old and new
 * values, to OnPropertyValueChange before storing the value. The nested _ class holds the Field
 * objects shared by the setters, the column lists and SetValues, which copies the non-null columns
 * from a row reader into the fields.
 */
using System;
using System.Data;
using Elvelix;
using MySoft.Data;

namespace Elvelix.Repository.Model
{
	[Serializable]
	public class TrackbackOutbond : Entity
	{
		#region Fileds

		protected int _ID;
		protected string _TrackUrl;
		protected string _Url;
		protected string _Title;
		protected string _BlogName;
		protected string _Excerpt;
		protected int _PostId;
		protected int _RetryCount;
		/// <summary>
		/// Nullable, so a missing send time can be held as null rather than a placeholder date.
		/// </summary>
		protected DateTime? _SendTime;
		protected bool _IsSend;

		#endregion;

		#region Public Properties

		public int ID
		{
			get { return _ID; }
			set
			{
				// OnPropertyValueChange receives the value still in _ID as the old one, because
				// the assignment comes after the call.
				this.OnPropertyValueChange(_.ID, _ID, value);
				this._ID = value;
			}
		}

		public string TrackUrl
		{
			get { return _TrackUrl; }
			set
			{
				this.OnPropertyValueChange(_.TrackUrl, _TrackUrl, value);
				this._TrackUrl = value;
			}
		}

		public string Url
		{
			get { return _Url; }
			set
			{
				this.OnPropertyValueChange(_.Url, _Url, value);
				this._Url = value;
			}
		}

		public string Title
		{
			get { return _Title; }
			set
			{
				this.OnPropertyValueChange(_.Title, _Title, value);
				this._Title = value;
			}
		}

		public string BlogName
		{
			get { return _BlogName; }
			set
			{
				this.OnPropertyValueChange(_.BlogName, _BlogName, value);
				this._BlogName = value;
			}
		}

		public string Excerpt
		{
			get { return _Excerpt; }
			set
			{
				this.OnPropertyValueChange(_.Excerpt, _Excerpt, value);
				this._Excerpt = value;
			}
		}

		public int PostId
		{
			get { return _PostId; }
			set
			{
				this.OnPropertyValueChange(_.PostId, _PostId, value);
				this._PostId = value;
			}
		}

		public int RetryCount
		{
			get { return _RetryCount; }
			set
			{
				this.OnPropertyValueChange(_.RetryCount, _RetryCount, value);
				this._RetryCount = value;
			}
		}

		public DateTime? SendTime
		{
			get { return _SendTime; }
			set
			{
				// The nullable value is passed as it is, so clearing SendTime reports null as the
				// new value.
				this.OnPropertyValueChange(_.SendTime, _SendTime, value);
				this._SendTime = value;
			}
		}

		public bool IsSend
		{
			get { return _IsSend; }
			set
			{
				this.OnPropertyValueChange(_.IsSend, _IsSend, value);
				this._IsSend = value;
			}
		}

		#endregion;

		#region Method Overrides

		#region public override int GetHashCode()
		/// <summary>
		/// Serves as a hash function for a particular type. 
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		#endregion

		#region public override bool Equals(object obj)
		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			// Rejects any object whose type is neither TrackbackOutbond nor derived from it.
			if (!typeof(TrackbackOutbond).IsAssignableFrom(obj.GetType()))
			{
				return false;
			}
			// Only this test can return true, so distinct instances with the same ID and values
			// compare as unequal.
			if (this == obj)
			{
				return true;
			}
			return false;
		}
		#endregion

		#endregion;

		#region build-in _ class

		/// <summary>
		/// Each Field here names a column by the same text as its property, and the setters,
		/// GetFields and SetValues all look up columns through these shared instances.
		/// </summary>
		public class _
		{

			/// <summary>
			/// Define all fields '*'
			/// </summary>
			public static AllField All = new AllField<TrackbackOutbond>();

			/// <summary>
			/// Define ID
			/// </summary>
			public static Field ID = new Field<TrackbackOutbond>("ID");

			/// <summary>
			/// Define TrackUrl
			/// </summary>
			public static Field TrackUrl = new Field<TrackbackOutbond>("TrackUrl");

			/// <summary>
			/// Define Url
			/// </summary>
			public static Field Url = new Field<TrackbackOutbond>("Url");

			/// <summary>
			/// Define Title
			/// </summary>
			public static Field Title = new Field<TrackbackOutbond>("Title");

			/// <summary>
			/// Define BlogName
			/// </summary>
			public static Field BlogName = new Field<TrackbackOutbond>("BlogName");

			/// <summary>
			/// Define Excerpt
			/// </summary>
			public static Field Excerpt = new Field<TrackbackOutbond>("Excerpt");

			/// <summary>
			/// Define PostId
			/// </summary>
			public static Field PostId = new Field<TrackbackOutbond>("PostId");

			/// <summary>
			/// Define RetryCount
			/// </summary>
			public static Field RetryCount = new Field<TrackbackOutbond>("RetryCount");

			/// <summary>
			/// Define SendTime
			/// </summary>
			public static Field SendTime = new Field<TrackbackOutbond>("SendTime");

			/// <summary>
			/// Define IsSend
			/// </summary>
			public static Field IsSend = new Field<TrackbackOutbond>("IsSend");

		}
		#endregion


		#region Abstract Methods

		protected override Table GetTable()
		{
			return new Table<TrackbackOutbond>("TrackbackOutbond");
		}

		/// <summary>
		/// ID is the identity, so inserts leave it for the database to assign.
		/// </summary>
		protected override Field GetIdentityField()
		{
			return _.ID;
		}

		/// <summary>
		/// ID alone is the key.
		/// </summary>
		protected override Field[] GetPrimaryKeyFields()
		{
			return new Field[] { _.ID };
		}

		protected override Field[] GetFields()
		{
			// The ten columns are listed in the same order as in GetValues, so index 8 is SendTime
			// and index 9 is IsSend in both arrays. Any new column goes into both arrays at the
			// same index.
			return new Field[] { 
				_.ID,
				_.TrackUrl,
				_.Url,
				_.Title,
				_.BlogName,
				_.Excerpt,
				_.PostId,
				_.RetryCount,
				_.SendTime,
				_.IsSend};
		}

		protected override object[] GetValues()
		{
			// _SendTime is boxed as a nullable, so an unset send time goes out as a null reference
			// rather than as a date.
			return new object[] { 
			  _ID,
			  _TrackUrl,
			  _Url,
			  _Title,
			  _BlogName,
			  _Excerpt,
			  _PostId,
			  _RetryCount,
			  _SendTime,
			  _IsSend};
		}

		protected override void SetValues(IRowReader reader)
		{
			// Each column is read only when it is not DB null; otherwise its field keeps its
			// current value.
			if (!reader.IsDBNull(_.ID))
			{
				_ID = reader.GetInt32(_.ID);
			}
			if (!reader.IsDBNull(_.TrackUrl))
			{
				_TrackUrl = reader.GetString(_.TrackUrl);
			}
			if (!reader.IsDBNull(_.Url))
			{
				_Url = reader.GetString(_.Url);
			}
			if (!reader.IsDBNull(_.Title))
			{
				_Title = reader.GetString(_.Title);
			}
			if (!reader.IsDBNull(_.BlogName))
			{
				_BlogName = reader.GetString(_.BlogName);
			}
			if (!reader.IsDBNull(_.Excerpt))
			{
				_Excerpt = reader.GetString(_.Excerpt);
			}
			if (!reader.IsDBNull(_.PostId))
			{
				_PostId = reader.GetInt32(_.PostId);
			}
			if (!reader.IsDBNull(_.RetryCount))
			{
				_RetryCount = reader.GetInt32(_.RetryCount);
			}
			if (!reader.IsDBNull(_.SendTime))
			{
				// A non-null date converts to DateTime? on assignment. A null column leaves
				// _SendTime as it was, which is null on an instance where it was never set.
				_SendTime = reader.GetDateTime(_.SendTime);
			}
			if (!reader.IsDBNull(_.IsSend))
			{
				// For example, a row whose IsSend is null leaves false on a new instance.
				_IsSend = reader.GetBoolean(_.IsSend);
			}
		}

		#endregion
	}
}
