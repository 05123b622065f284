/*
 * Runs four jobs through TaskRunner on 20 ms timers and counts runs per task type: a plain task
 * and a throwing task each run at least three times, a job whose dates lie in the past and a job
 * whose daily window is out of reach never run, and the plain task's count stops after StopAll.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using ObsaLor.Task;
using Xunit;

namespace Elvelix.Tests.Core
{
    public class TaskRunnerTests
    {
        public class CountTask : ITask
        {
            /// <summary>
            /// Keyed by runtime type name, so each subclass keeps its own count in this one static
            /// dictionary.
            /// </summary>
            public static readonly ConcurrentDictionary<string, int> Runs = new ConcurrentDictionary<string, int>();

            public virtual void Run()
            {
                Runs.AddOrUpdate(GetType().Name, 1, (k, v) => v + 1);
            }
        }

        public class FailTask : CountTask
        {
            public override void Run()
            {
                base.Run();
                throw new InvalidOperationException("fails on purpose");
            }
        }

        public class ExpiredTask : CountTask { }

        public class ClosedTask : CountTask { }

        private static int Ran(string task)
        {
            int runs;
            return CountTask.Runs.TryGetValue(task, out runs) ? runs : 0;
        }

        private static Job NewJob(string name, Type task, DateTime begin, DateTime end)
        {
            // 0:00 to 23:59 covers every whole minute of the day, as TaskRunner drops seconds
            // before comparing; 20 ms is both the first delay and the period.
            return new Job { Name = name, AssemblyName = "Elvelix.Tests", ClassName = task.FullName, BeginDate = begin, EndDate = end, BeginTime = "0:00", EndTime = "23:59", Interval = 20 };
        }

        [Fact]
        public void JobsRunAtTheirIntervalInsideTheirDatesAndHoursAndAFailureStopsNoOne()
        {
            TaskRunner runner = new TaskRunner();
            runner.AddJob(NewJob("count", typeof(CountTask), DateTime.Now.AddDays(-1), DateTime.MaxValue));
            runner.AddJob(NewJob("fail", typeof(FailTask), DateTime.Now.AddDays(-1), DateTime.MaxValue));
            runner.AddJob(NewJob("expired", typeof(ExpiredTask), new DateTime(2000, 1, 1), new DateTime(2001, 1, 1)));
            Job closed = NewJob("closed", typeof(ClosedTask), DateTime.Now.AddDays(-1), DateTime.MaxValue);
            // Begin and end fall on the same minute two hours ahead, so the window is never
            // reached: at 13:05 both are 15:05.
            closed.BeginTime = closed.EndTime = DateTime.Now.AddHours(2).ToString("H:mm");
            runner.AddJob(closed);
            Stopwatch watch = Stopwatch.StartNew();
            runner.RunSchemeTask();
            // Under load the timers may start late, so the runs are awaited for up to 20 s.
            while ((Ran("CountTask") < 3 || Ran("FailTask") < 3) && watch.ElapsedMilliseconds < 20000)
                Thread.Sleep(20);
            runner.StopAll();
            long elapsed = watch.ElapsedMilliseconds;
            Thread.Sleep(100);
            int counted = Ran("CountTask");
            Thread.Sleep(100);

            // A 20 ms timer fires about once per 20 ms, plus 2 for slack: 100 ms elapsed allows at
            // most 7 runs.
            Assert.InRange(counted, 3, elapsed / 20 + 2);
            Assert.True(Ran("FailTask") >= 3);
            Assert.Equal(0, Ran("ExpiredTask") + Ran("ClosedTask"));
            // The same count 100 ms later shows StopAll halted the timers; the first wait lets a
            // run already under way finish.
            Assert.Equal(counted, Ran("CountTask"));
        }
    }
}
