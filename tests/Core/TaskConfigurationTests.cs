/*
 * Checks that TaskConfiguration.GetConfig gives the jobs of the test configuration's Jobs section
 * by name and in order, with every setting of Dated and, for Plain, the values that fill the dates
 * and times it leaves out.
 */
using System;
using System.Linq;
using ObsaLor.Task;
using Xunit;

namespace Elvelix.Tests.Core
{
    public class TaskConfigurationTests
    {
        [Fact]
        public void JobsSectionIsReadThroughTheConfigurationHandler()
        {
            TaskConfiguration config = TaskConfiguration.GetConfig();

            // The keys are compared as an array, so their order counts as well as their names.
            Assert.Equal(new[] { "Dated", "Plain" }, config.Jobs.Keys.ToArray());
            Job dated = config.Jobs["Dated"];
            Assert.Equal(new DateTime(2020, 2, 3, 4, 5, 6), dated.BeginDate);
            Assert.Equal(new DateTime(2030, 1, 1), dated.EndDate);
            Assert.Equal("2:00", dated.BeginTime);
            Assert.Equal("22:30", dated.EndTime);
            Assert.Equal(5000, dated.Interval);
            Assert.Equal("ObsaLor", dated.AssemblyName);
            Assert.Equal("C1", dated.ClassName);
        }

        [Fact]
        public void MissingDatesAndTimesTakeTheirDefaults()
        {
            Job plain = TaskConfiguration.GetConfig().Jobs["Plain"];

            Assert.Equal(new DateTime(2008, 1, 1, 11, 11, 11), plain.BeginDate);
            // With EndDate at DateTime.MaxValue, TaskRunner's end-date check never stops the job.
            Assert.Equal(DateTime.MaxValue, plain.EndDate);
            Assert.Equal("1:00", plain.BeginTime);
            Assert.Equal("23:00", plain.EndTime);
            Assert.Equal(60000, plain.Interval);
        }
    }
}
