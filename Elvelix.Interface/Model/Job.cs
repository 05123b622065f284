using System;

namespace Elvelix.Interface.Model
{
    public interface IJob : IEntity
    {
        int ID { get; set; }
        string Name { get; set; }
        DateTime? BeginDate { get; set; }
        DateTime? EndDate { get; set; }
        /// <summary>
        /// BeginTime and EndTime are strings kept apart from the nullable dates, and nothing here
        /// checks their format.
        /// </summary>
        string BeginTime { get; set; }
        string EndTime { get; set; }
        int Interval { get; set; }
        string AssemblyName { get; set; }
        string ClassName { get; set; }
        DateTime AddTime { get; set; }
    }

    /// <summary>
    /// There is no constructor, unlike CommentsModel, so AddTime stays DateTime.MinValue unless
    /// set.
    /// </summary>
    [Serializable]
    public class JobModel : IJob
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public DateTime? BeginDate { get; set; }
        public DateTime? EndDate { get; set; }
        public string BeginTime { get; set; }
        public string EndTime { get; set; }
        public int Interval { get; set; }
        public string AssemblyName { get; set; }
        public string ClassName { get; set; }
        public DateTime AddTime { get; set; }
    }
}
