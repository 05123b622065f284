using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Elvelix.Interface.Model;
using Elvelix.Interface.Services;
using Elvelix.IOC;
using ObsaLor.Task;
using Xunit;

namespace Elvelix.Tests.Web
{
    /// <summary>
    /// The site's background jobs against the started site. The site runs them every minute
    /// between 1:00 and 23:00; a test runs a job through TaskRunner with a Job of its own (short
    /// interval, whole day) in an application domain of the site's web root, so the job sees
    /// the site's Web.config, database, App_Data and assemblies as the site does.
    /// </summary>
    [Collection("Site")]
    public class BackgroundTaskTests
    {
        private readonly SiteFixture site;

        public BackgroundTaskTests(SiteFixture site)
        {
            this.site = site;
        }

        [Fact]
        public void QueuedMailIsRetriedWhileTheSmtpServerIsDownAndThenDeliveredAndMarkedSent()
        {
            int port = SetMailServer();
            RunJobs("ObsaLor.Mvc.BackgroundServices.MailService", jobs =>
            {
                jobs.QueueMail("reader@example.com", "Mail job");
                string query = "SELECT {0} FROM ev_MailOutbond WHERE MailTitle = @p0";
                SiteFixture.Until(() => Convert.ToInt32(site.Query(string.Format(query, "RetryCount"), "Mail job")) < 20);
                Assert.False(Convert.ToBoolean(site.Query(string.Format(query, "IsSend"), "Mail job")));
                using (var smtp = new SmtpServer(port))
                {
                    SiteFixture.Until(() => Convert.ToBoolean(site.Query(string.Format(query, "IsSend"), "Mail job")));
                    SiteFixture.Until(() => smtp.Received.Contains("reader@example.com"));
                }
            });
        }

        [Fact]
        public void AJobAddedToTheJobTableIsWrittenToJobsXmlAndItsTaskRuns()
        {
            int port = SetMailServer();
            string jobsXml = Path.Combine(site.Root, "App_Data", "Jobs.xml");
            RunJobs("Elvelix.Mvc.BackgroundServices.JobMonitorService", jobs =>
            {
                string insert = "INSERT INTO ev_Job (Name, BeginTime, EndTime, Interval, AssemblyName, ClassName) VALUES (@p0, @p1, '23:59', 300, 'Elvelix.Mvc', 'ObsaLor.Mvc.BackgroundServices.MailService')";
                // A row with a time that does not parse is skipped; the other jobs and the site go on.
                site.Query(insert, "Noon Mail", "noon");
                site.Query(insert, "Table & Mail", "0:00");
                jobs.QueueMail("table@example.com", "Job table");
                SiteFixture.Until(() => File.ReadAllText(jobsXml).Contains("name=\"Table &amp; Mail\""));
            });
            Assert.Contains("beginTime=\"0:00\" endTime=\"23:59\"", File.ReadAllText(jobsXml));
            // Restarted, the site schedules the jobs of Jobs.xml: here only those.
            using (var smtp = new SmtpServer(port))
                RunJobs(null, jobs => SiteFixture.Until(() => smtp.Received.Contains("table@example.com")));
            using (var client = site.Client())
                Assert.Equal(200, client.Get("/").Status);
        }

        [Fact]
        public void APostSavedWithATrackbackUrlPingsThatPostWhichThenShowsTheTrackback()
        {
            string target = site.BaseUrl + "/post/bg-target/trackback";
            using (var client = site.Client())
            {
                client.SignIn("Admin", site.AdminPassword);
                foreach (var post in new[] { new[] { "bg-target", "" }, new[] { "bg-pinger", target } })
                    Assert.Contains("\"success\":true", client.Post("/xp-admin/SavePost", "title", "Title " + post[0], "shortname", post[0], "content", "Text of " + post[0],
                        "contentabs", "", "status", "1", "enablecomment", "1", "tags", "", "cats", "", "trackbacks", post[1], "type", "1").Html);
                RunJobs("Elvelix.Mvc.BackgroundServices.TrackbackService", jobs =>
                    SiteFixture.Until(() => Convert.ToBoolean(site.Query("SELECT IsSend FROM ev_TrackbackOutbond WHERE TrackUrl = @p0", target))));
                Assert.Contains("Text of bg-pinger", client.Get("/post/bg-target").Html);
            }
        }

        /// <summary>Saves the mail settings through the admin centre: an SMTP server on a free
        /// loopback port without SSL.</summary>
        private int SetMailServer()
        {
            int port = SiteFixture.FreePort();
            using (var client = site.Client())
            {
                client.SignIn("Admin", site.AdminPassword);
                Assert.Contains("\"success\":true", client.Post("/xp-admin/MailConfig", "smtp_server", "127.0.0.1", "smtp_port", port.ToString(),
                    "mail_user_name", "blog@example.com", "mail_password", "", "mail_display_name", "Test Blog", "smtp_SSL", "False").Html);
            }
            return port;
        }

        private void RunJobs(string task, Action<JobHost> test)
        {
            var setup = new AppDomainSetup { ApplicationBase = site.Root, PrivateBinPath = "bin", ConfigurationFile = Path.Combine(site.Root, "Web.config") };
            AppDomain domain = AppDomain.CreateDomain("site-jobs", null, setup);
            domain.SetData("DataDirectory", Path.Combine(site.Root, "App_Data"));
            // Once HttpRuntime starts (the site cache), Mono's System.Web reads the settings from the
            // Web.config of the hosted application's root: made the site's.
            domain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
            domain.SetData(".appPath", site.Root + "/");
            domain.SetData(".appVPath", "/");
            var host = (JobHost)domain.CreateInstanceFromAndUnwrap(typeof(JobHost).Assembly.Location, typeof(JobHost).FullName);
            host.Start(task);
            try { test(host); }
            finally
            {
                // A job monitor that changed Jobs.xml has unloaded the domain itself (the restart).
                try { host.Stop(); AppDomain.Unload(domain); } catch (AppDomainUnloadedException) { } catch (CannotUnloadAppDomainException) { }
            }
        }

        /// <summary>Debian's aiosmtpd on a loopback port; Received is what it printed.</summary>
        private class SmtpServer : IDisposable
        {
            private readonly Process process;
            private readonly StringBuilder received = new StringBuilder();

            public SmtpServer(int port)
            {
                var info = new ProcessStartInfo("/usr/bin/python3", "-m aiosmtpd -n -l 127.0.0.1:" + port) { UseShellExecute = false, RedirectStandardOutput = true };
                info.EnvironmentVariables["PYTHONUNBUFFERED"] = "1";
                process = Process.Start(info);
                process.OutputDataReceived += (s, e) => { lock (received) received.AppendLine(e.Data); };
                process.BeginOutputReadLine();
                SiteFixture.Until(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } });
            }

            public string Received { get { lock (received) return received.ToString(); } }

            public void Dispose()
            {
                process.Kill();
                process.WaitForExit();
            }
        }
    }

    /// <summary>
    /// Lives in the site's application domain: starts the site's TaskRunner with the jobs of
    /// Jobs.xml and, if given, a job of the test's own for the task class (every second, whole day).
    /// </summary>
    public class JobHost : MarshalByRefObject
    {
        private readonly TaskRunner runner = new TaskRunner();

        public JobHost()
        {
            IOCContainer.Instance.RegisterAssembly();
        }

        public void Start(string task)
        {
            if (task != null)
                runner.AddJob(new Job { Name = "Test", AssemblyName = "Elvelix.Mvc", ClassName = task, BeginDate = DateTime.MinValue, EndDate = DateTime.MaxValue, BeginTime = "0:00", EndTime = "23:59", Interval = 1000 });
            runner.RunSchemeTask();
        }

        public void Stop()
        {
            runner.StopAll();
        }

        public void QueueMail(string to, string title)
        {
            IOCContainer.Instance.Resolve<IMailOutbondService>().AddMail(new MailOutBondModel { MailTo = to, MailTitle = title, MailBody = title, RetryCount = 20 });
        }
    }
}
