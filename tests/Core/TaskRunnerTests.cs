using System;
using System.Collections.Concurrent;
using System.Threading;
using ObsaLor.Task;
using Xunit;

namespace Elvelix.Tests.Core
{
    public class TaskRunnerTests
    {
        public class CountTask : ITask
        {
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

        private static Job NewJob(string name, Type task, DateTime begin, DateTime end)
        {
            return new Job { Name = name, AssemblyName = "Elvelix.Tests", ClassName = task.FullName, BeginDate = begin, EndDate = end, BeginTime = "0:00", EndTime = "23:59", Interval = 20 };
        }

        [Fact]
        public void JobsRunAtTheirIntervalInsideTheirDatesAndAFailureStopsNoOne()
        {
            TaskRunner runner = new TaskRunner();
            runner.AddJob(NewJob("count", typeof(CountTask), DateTime.Now.AddDays(-1), DateTime.MaxValue));
            runner.AddJob(NewJob("fail", typeof(FailTask), DateTime.Now.AddDays(-1), DateTime.MaxValue));
            runner.AddJob(NewJob("expired", typeof(ExpiredTask), new DateTime(2000, 1, 1), new DateTime(2001, 1, 1)));
            runner.RunSchemeTask();
            Thread.Sleep(500);
            runner.StopAll();
            Thread.Sleep(100);
            int counted = CountTask.Runs["CountTask"];
            Thread.Sleep(100);

            Assert.InRange(counted, 3, 30);
            Assert.True(CountTask.Runs["FailTask"] >= 3);
            Assert.False(CountTask.Runs.ContainsKey("ExpiredTask"));
            Assert.Equal(counted, CountTask.Runs["CountTask"]);
        }
    }
}
