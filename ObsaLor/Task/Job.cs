using System;

namespace ObsaLor.Task
{
    /// <summary>
    /// A scheduled job: its ITask class (by assembly and class name) runs every Interval
    /// milliseconds between BeginDate and EndDate, inside the daily BeginTime-EndTime window ("H:mm").
    /// </summary>
    public class Job
    {
        public string Name { get; set; }
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }
        public string BeginTime { get; set; }
        public string EndTime { get; set; }
        public int Interval { get; set; }
        public string AssemblyName { get; set; }
        public string ClassName { get; set; }
    }
}
