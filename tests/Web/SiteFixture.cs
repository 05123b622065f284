using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Elvelix.Tests.Web
{
    /// <summary>
    /// Starts the built site once per test run with the README's start.sh (nginx + fastcgi-mono-server4
    /// on free loopback ports) and installs it on a fresh SQLite database through the install wizard.
    /// The web root is a temporary folder of links into Elvelix.Web with an App_Data of its own,
    /// so the install writes nothing into the checkout.
    /// </summary>
    public class SiteFixture : IDisposable
    {
        public string BaseUrl { get; private set; }
        public string Root { get; private set; }
        public string AdminPassword { get; private set; }
        /// <summary>Pages the install wizard showed: "/" on the fresh site, the form sent with an empty
        /// blog name, and the page after the full form.</summary>
        public Page FreshVisit, EmptyField, Installed;
        /// <summary>The files App_Data held after the form with the empty blog name.</summary>
        public string[] AppDataAfterEmptyField;
        private readonly Process site;

        public SiteFixture()
        {
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "start.sh"))) repo = Path.GetDirectoryName(repo.TrimEnd('/'));
            string web = Path.Combine(repo, "Elvelix.Web");
            Root = Path.Combine(Path.GetTempPath(), "elvelix-site-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Root, "App_Data"));
            foreach (string entry in Directory.GetFileSystemEntries(web).Where(e => Path.GetFileName(e) != "App_Data"))
                Link(entry, Path.Combine(Root, Path.GetFileName(entry)));
            foreach (string entry in Directory.GetDirectories(Path.Combine(web, "App_Data")))
                Link(entry, Path.Combine(Root, "App_Data", Path.GetFileName(entry)));
            foreach (string file in Directory.GetFiles(Path.Combine(web, "App_Data")).Where(f => !f.EndsWith(".connection") && !f.EndsWith(".db")))
                File.Copy(file, Path.Combine(Root, "App_Data", Path.GetFileName(file)));
            int port = FreePort(), fcgi = FreePort();
            BaseUrl = "http://127.0.0.1:" + port;
            site = Process.Start(new ProcessStartInfo("bash", string.Format("\"{0}/start.sh\" --no-build \"{1}\" {2} {3}", repo, Root, port, fcgi)) { UseShellExecute = false });
            try { Install(); } catch { Dispose(); throw; }
        }

        private void Install()
        {
            using (var client = Client())
            {
                for (int i = 0; (FreshVisit = client.TryGet("/")) == null || FreshVisit.Status == 502; i++)
                {
                    if (i == 240 || site.HasExited) throw new Exception("The site did not start");
                    Thread.Sleep(500);
                }
                var form = client.Post("/install").Fields();
                form["dbname"] = "elvelix"; form["tbprefix"] = "ev_"; form["blogname"] = ""; form["blogemail"] = "admin@example.com";
                EmptyField = client.Post("/install-config", form);
                AppDataAfterEmptyField = Directory.GetFiles(Path.Combine(Root, "App_Data")).Select(Path.GetFileName).ToArray();
                form["blogname"] = "Tom's Blog";
                Installed = client.Post("/install-config", form);
                AdminPassword = Regex.Match(Installed.Html, "id=\"adminPass\">([^<]+)<").Groups[1].Value;
            }
        }

        /// <summary>Runs SQL on the site's SQLite database with the values as @p0, @p1, ...; returns the
        /// first column of the first row.</summary>
        public object Query(string sql, params object[] values)
        {
            using (var connection = (DbConnection)Activator.CreateInstance(Type.GetType("Mono.Data.Sqlite.SqliteConnection, Mono.Data.Sqlite"), "Data Source=" + System.IO.Path.Combine(Root, "App_Data", "elvelix.db")))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    var parameter = command.CreateParameter();
                    parameter.ParameterName = "@p" + i;
                    parameter.Value = values[i];
                    command.Parameters.Add(parameter);
                }
                return command.ExecuteScalar();
            }
        }

        public SiteClient Client()
        {
            return new SiteClient(BaseUrl);
        }

        public void Dispose()
        {
            Process.Start("kill", "-TERM " + site.Id).WaitForExit();
            site.WaitForExit(20000);
            Directory.Delete(Root, true);
        }

        private static void Link(string target, string link)
        {
            Process.Start(new ProcessStartInfo("ln", string.Format("-s \"{0}\" \"{1}\"", target, link)) { UseShellExecute = false }).WaitForExit();
        }

        /// <summary>Waits up to 30 s for the condition.</summary>
        internal static void Until(Func<bool> condition)
        {
            for (var watch = Stopwatch.StartNew(); !condition(); Thread.Sleep(200))
                Assert.True(watch.ElapsedMilliseconds < 30000, "timed out");
        }

        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    [CollectionDefinition("Site")]
    public class SiteCollection : ICollectionFixture<SiteFixture> { }

    /// <summary>A page as the browser ends on it: path after redirects, status and markup.</summary>
    public class Page
    {
        public string Path;
        public int Status;
        public string Html;

        /// <summary>The named inputs of the page's forms with the values a browser sends: a checkbox
        /// True or False, a radio button only when checked.</summary>
        public Dictionary<string, string> Fields()
        {
            var fields = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(Html, "<input[^>]*name=\"([^\"]*)\"[^>]*>"))
            {
                string type = Regex.Match(input.Value, "type=\"(\\w+)\"").Groups[1].Value;
                bool isChecked = input.Value.Contains("checked=");
                if (type == "checkbox") fields[input.Groups[1].Value] = isChecked ? "True" : "False";
                else if (type != "radio" || isChecked) fields[input.Groups[1].Value] = WebUtility.HtmlDecode(Regex.Match(input.Value, "value=\"([^\"]*)\"").Groups[1].Value);
            }
            return fields;
        }
    }

    /// <summary>A browser with its own cookies that follows redirects.</summary>
    public class SiteClient : IDisposable
    {
        private readonly HttpClient http;

        public SiteClient(string baseUrl, int timeoutSeconds = 120)
        {
            http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(baseUrl), Timeout = TimeSpan.FromSeconds(timeoutSeconds) };
        }

        public Page Get(string path)
        {
            return Read(http.GetAsync(path).Result);
        }

        public Page Post(string path, IDictionary<string, string> fields)
        {
            return Read(http.PostAsync(path, new FormUrlEncodedContent(fields)).Result);
        }

        public Page Post(string path, params string[] namesAndValues)
        {
            var fields = new Dictionary<string, string>();
            for (int i = 0; i < namesAndValues.Length; i += 2) fields[namesAndValues[i]] = namesAndValues[i + 1];
            return Post(path, fields);
        }

        /// <summary>Signs in as the given user and returns the page the sign-in leads to.</summary>
        public Page SignIn(string user, string password)
        {
            return Post("/SignIn", "username", user, "password", password);
        }

        internal Page TryGet(string path)
        {
            try { return Get(path); } catch (AggregateException) { return null; }
        }

        private static Page Read(HttpResponseMessage response)
        {
            return new Page { Path = response.RequestMessage.RequestUri.PathAndQuery, Status = (int)response.StatusCode, Html = response.Content.ReadAsStringAsync().Result };
        }

        public void Dispose()
        {
            http.Dispose();
        }
    }
}
