using System;

namespace Elvelix.Interface.Model
{
    public interface IMailOutbond : IEntity
    {
        int ID { get; set; }
        string MailTitle { get; set; }
        string MailBody { get; set; }
        string MailTo { get; set; }
        /// <summary>
        /// RetryCount starts at 0 in both models, and nothing here bounds it.
        /// </summary>
        int RetryCount { get; set; }
        DateTime? SendTime { get; set; }
        bool IsSend { get; set; }
        DateTime AddTime { get; set; }
        DateTime AddTimeGMT { get; set; }
    }

    [Serializable]
    public class MailOutBondModel : IMailOutbond
    {
        /// <summary>
        /// The add times start as now, like the MailOutbond entity, since AddMail saves them as
        /// they are and no caller sets them.
        /// </summary>
        public MailOutBondModel()
        {
            AddTime = DateTime.Now;
            // This is a separate clock read, so AddTimeGMT is not exactly AddTime less the zone
            // offset.
            AddTimeGMT = DateTime.UtcNow;
        }

        public int ID { get; set; }
        public string MailTitle { get; set; }
        public string MailBody { get; set; }
        public string MailTo { get; set; }
        public int RetryCount { get; set; }
        public DateTime? SendTime { get; set; }
        public bool IsSend { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime AddTimeGMT { get; set; }
    }

    public interface ITrackbackOutbond : IEntity
    {
        int ID { get; set; }
        string TrackUrl { get; set; }
        string Url { get; set; }
        string Title { get; set; }
        string BlogName { get; set; }
        string Excerpt { get; set; }
        int PostId { get; set; }
        int RetryCount { get; set; }
        DateTime? SendTime { get; set; }
        bool IsSend { get; set; }
    }

    /// <summary>
    /// There is no constructor and there are no add times, unlike MailOutBondModel. SendTime starts
    /// null and IsSend starts false.
    /// </summary>
    [Serializable]
    public class TrackbackOutbondModel : ITrackbackOutbond
    {
        public int ID { get; set; }
        public string TrackUrl { get; set; }
        public string Url { get; set; }
        public string Title { get; set; }
        public string BlogName { get; set; }
        public string Excerpt { get; set; }
        public int PostId { get; set; }
        public int RetryCount { get; set; }
        public DateTime? SendTime { get; set; }
        public bool IsSend { get; set; }
    }
}
