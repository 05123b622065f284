using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace ObsaLor.Task
{
    /// <summary>
    /// Runs each job on its own timer: every Interval milliseconds, if the moment lies between
    /// BeginDate and EndDate and inside the daily BeginTime-EndTime window (whole minutes, both
    /// ends included; a time that does not parse skips the run), a new instance of its ITask class runs. A run that throws affects no other
    /// run, and a run still busy when the next one is due makes that one skip.
    /// </summary>
    public class TaskRunner
    {
        private readonly List<Job> jobs = new List<Job>();
        private readonly List<Timer> timers = new List<Timer>();

        public void AddJob(Job job)
        {
            jobs.Add(job);
        }

        /// <summary>
        /// Starts the added jobs and those of the "Jobs" configuration section, if there is one.
        /// </summary>
        public void RunSchemeTask()
        {
            TaskConfiguration config = TaskConfiguration.GetConfig();
            if (config != null)
                jobs.AddRange(config.Jobs.Values);
            lock (timers)
                foreach (Job job in jobs)
                    timers.Add(new Timer(Run, job, job.Interval, job.Interval));
        }

        public void StopAll()
        {
            lock (timers)
            {
                foreach (Timer timer in timers)
                    timer.Dispose();
                timers.Clear();
            }
        }

        private static void Run(object state)
        {
            Job job = (Job)state;
            DateTime now = DateTime.Now;
            TimeSpan minute = new TimeSpan(now.Hour, now.Minute, 0);
            TimeSpan begin, end;
            if (now < job.BeginDate || now > job.EndDate || !TimeSpan.TryParse(job.BeginTime, out begin) || !TimeSpan.TryParse(job.EndTime, out end)
                || minute < begin || minute > end || !Monitor.TryEnter(job))
                return;
            try
            {
                ((ITask)Assembly.Load(job.AssemblyName).CreateInstance(job.ClassName)).Run();
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.TraceError("Job {0} failed: {1}", job.Name, e);
            }
            finally
            {
                Monitor.Exit(job);
            }
        }
    }
}
