/*
 * Runs the schema install and a few post and trackback repository calls against a real MariaDB
 * server, alongside the SQLite tests that cover the same repositories. The test picks a free
 * loopback port, initialises a throwaway data directory with mariadb-install-db, and starts
 * mariadbd on it. It waits for the server to accept connections, creates the database, installs
 * through RepoSetup.Install, then saves and reads back posts, trackbacks and the site settings.
 * The nested repository supplies the run-time connection string, and the finally block stops the
 * server before deleting its directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Elvelix.Interface.Model;
using Elvelix.Repository;
using MySoft.Data;
using Xunit;

namespace Elvelix.Tests.Repository
{
    /// <summary>
    /// The same install and repositories on a MariaDB server the test starts on a loopback port.
    /// </summary>
    [Collection("Repository")]
    public class MariaDbTests
    {
        /// <summary>
        /// Runs on the given connection string instead of a named one, since the port is chosen at run time.
        /// </summary>
        private class MariaDbRepository : MySqlRepository
        {
            /// <summary>
            /// Full connection string including the chosen port; it takes the place of the
            /// "Elvelix" named connection.
            /// </summary>
            private readonly string connectionString;

            public MariaDbRepository(string connectionString) : base("Elvelix") { this.connectionString = connectionString; }

            /// <summary>
            /// Ignores connectionName, so every provider the repositories ask for points at the
            /// test server.
            /// </summary>
            public override DbProvider GetDbProvider(string connectionName) { return ProviderFactory.CreateDbProvider(ProviderType.MySql, connectionString); }
        }

        [Fact]
        public void InstallsThenSavesAndReadsOnMariaDb()
        {
            string dir = Path.Combine(Path.GetTempPath(), "elvelix-mariadb-" + Guid.NewGuid().ToString("N"));
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Binding to port 0 lets the OS pick a free port; the listener is stopped right away
            // so mariadbd can bind the same port.
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // WaitForExit makes sure the data directory is fully initialised before the server is
            // started on it.
            Process.Start(new ProcessStartInfo("mariadb-install-db", "--no-defaults --skip-test-db --auth-root-authentication-method=normal --user=root --datadir=" + dir) { UseShellExecute = false, RedirectStandardOutput = true }).WaitForExit();
            Process server = Process.Start(new ProcessStartInfo("/usr/sbin/mariadbd", string.Format(
                "--no-defaults --user=root --skip-grant-tables --datadir={0} --socket={0}/mariadb.sock --log-error={0}/error.log --bind-address=127.0.0.1 --port={1}", dir, port)) { UseShellExecute = false });
            try
            {
                var setup = new MySqlRepository("Elvelix");
                string serverConnection = "Server=127.0.0.1;uid=root;pwd=;Port=" + port;
                // Polls up to 100 times, 200 ms apart (about 20 seconds), until the server
                // answers; if it never does, the loop just ends and the test goes on.
                for (int i = 0; i < 100 && !setup.CheckConnect(serverConnection); i++)
                    Thread.Sleep(200);
                // Connects to the server without naming a database, since elvelix has to exist
                // before the install can run.
                using (var conn = setup.GetSession(serverConnection).CreateConnection())
                {
                    conn.Open();
                    var cmd = conn.CreateCommand();
                    cmd.CommandText = "CREATE DATABASE elvelix";
                    cmd.ExecuteNonQuery();
                }
                // GetDbConnectionString takes no port, so the chosen one is appended.
                string connectionString = setup.GetDbConnectionString("127.0.0.1", "elvelix", "root", "") + ";Port=" + port;
                var session = new MariaDbRepository(connectionString);
                Assert.True(RepoSetup.Install(session, connectionString));
                session.ResetSession("Elvelix");

                var posts = new PostRepository(session);
                foreach (string name in new[] { "a", "b", "c" })
                    posts.Save(new PostsModel { PostAuthor = 1, PostTitle = "Title " + name, PostShortName = name, PostStatus = (int)PostStatus.Publish, PostType = (int)PostType.Post, ModifiedTime = DateTime.Now, ModifiedTimeGMT = DateTime.UtcNow }, false);
                Assert.Equal("Title b", posts.Get("b").PostTitle);
                Assert.Equal(3, posts.GetCount(PostType.Post, PostStatus.Publish));
                // Three published posts at page 2 with size 2 leave exactly one.
                Assert.Single(posts.GetList(PostType.Post, PostStatus.Publish, 2, 2));
                Assert.False(posts.Get("c").IsDeleted);

                var trackbacks = new TrackbackOutbondRepository(session);
                foreach (int retries in new[] { 1, 2 })
                    trackbacks.Save(new TrackbackOutbondModel { TrackUrl = "http://127.0.0.1/tb", PostId = 1, RetryCount = retries }, false);
                Assert.Equal(2, trackbacks.GetUnSendList().Count);
                Assert.Equal(RepoSetup.BlogName, new SysConfigReposiory(session).GetSite().BlogName);
            }
            finally
            {
                server.Kill();
                // Waiting for exit lets the server release its files before the directory is
                // deleted.
                server.WaitForExit();
                Directory.Delete(dir, true);
            }
        }
    }
}
