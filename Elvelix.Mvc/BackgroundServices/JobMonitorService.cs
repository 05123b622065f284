using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Security;
using ObsaLor.Task;
using Elvelix.Interface.Model;
using Elvelix.Interface.Services;
using Elvelix.IOC;

namespace Elvelix.Mvc.BackgroundServices
{
    /// <summary>
    /// Task that rebuilds App_Data/Jobs.xml from the job list when the list has changed.
    /// </summary>
    public class JobMonitorService : ITask
    {
        public void Run()
        {
            IJobService jobService = IOCContainer.Instance.Resolve<IJobService>();
            AddJobToConfig(jobService.GetList());
        }

        private void AddJobToConfig(IList<IJob> jobs)
        {
            string jobFormat = "<job name=\"{0}\" beginDate=\"{1}\" endDate=\"{2}\" beginTime=\"{3}\" endTime=\"{4}\" assembly=\"{5}\" class=\"{6}\" interval=\"{7}\"></job>\r\n";
            StringBuilder sbJobs = new StringBuilder();
            foreach (IJob job in jobs)
            {
                // A missing begin or end date falls back to a far past or far future date, so the
                // job has no date limit; missing times default to 1:00 to 23:00. Text values are
                // escaped for the XML attributes.
                sbJobs.AppendFormat(jobFormat, SecurityElement.Escape(job.Name), job.BeginDate.HasValue ? job.BeginDate.Value.ToString("yyyy-MM-dd HH:mm:ss") : "1800-1-1 11:11:11", job.EndDate.HasValue ? job.EndDate.Value.ToString("yyyy-MM-dd HH:mm:ss") : "2800-1-1 11:11:11", SecurityElement.Escape(job.BeginTime ?? "1:00"), SecurityElement.Escape(job.EndTime ?? "23:00"), SecurityElement.Escape(job.AssemblyName), SecurityElement.Escape(job.ClassName), job.Interval);
            }
            //create configuration content
            string config = File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "/App_Data/Templates/JobsTemplate.xml");
            // The template's {0} receives every job line; other literal braces in the template
            // would make string.Format throw.
            string jobContent = string.Format(config, sbJobs.ToString());
            // Web.config reads Jobs.xml as the "Jobs" section once, at start: an unchanged list is not
            // written again, and a changed one restarts the application so that the new list is
            // scheduled (Mono does not restart on changes under App_Data by itself).
            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "/App_Data/Jobs.xml") && File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "/App_Data/Jobs.xml") == jobContent)
                return;
            File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "/App_Data/Jobs.xml", jobContent);
            System.Web.HttpRuntime.UnloadAppDomain();
        }
    }
}
