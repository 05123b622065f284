/*
 * Checks the install wizard and sign-in against the site shared by the "Site" collection. The
 * install tests only read what the fixture recorded: the first visit, the page after installing, a
 * submission with an empty field and the App_Data contents after it. The sign-in tests each use a
 * fresh client, disposed at the end of the test.
 */
using System.IO;
using Xunit;

namespace Elvelix.Tests.Web
{
    [Collection("Site")]
    public class InstallAndSignInTests
    {
        private readonly SiteFixture site;

        public InstallAndSignInTests(SiteFixture site)
        {
            this.site = site;
        }

        [Fact]
        public void FreshSiteLeadsToTheWizardWhichInstallsOnSqliteAndShowsTheAdminPassword()
        {
            Assert.Equal("/install", site.FreshVisit.Path);
            Assert.StartsWith("/install-complete", site.Installed.Path);
            // The shown password must be at least six characters with no spaces; the pattern is
            // anchored at both ends.
            Assert.Matches("^[^ ]{6,}$", site.AdminPassword);
            Assert.True(File.Exists(Path.Combine(site.Root, "App_Data", "elvelix.db")));
            // Reading the blog name back from the config table proves the wizard's values reached
            // the SQLite database.
            Assert.Equal("Tom's Blog", site.Query("SELECT ConfigValue FROM ev_SysConfig WHERE ConfigKey = 'BlogName'"));
            // Once installed, the wizard sends visitors away.
            using (var client = site.Client())
                Assert.DoesNotContain("/install", client.Get("/install-config").Path);
        }

        [Fact]
        public void AnEmptyFieldShowsItsMessageAndInstallsNothing()
        {
            Assert.Equal("/install-config", site.EmptyField.Path);
            Assert.Contains("请输入博客名称", site.EmptyField.Html);
            // The page must show the expected message and not the other one.
            Assert.DoesNotContain("请输入数据库名", site.EmptyField.Html);
            // No database file and no connection file may exist after the failed submission.
            Assert.DoesNotContain("elvelix.db", site.AppDataAfterEmptyField);
            Assert.DoesNotContain("DB.connection", site.AppDataAfterEmptyField);
        }

        [Fact]
        public void AdminSignsInWithTheInstalledPasswordAndLandsOnTheDashboard()
        {
            using (var client = site.Client())
                Assert.Equal("/xp-admin", client.SignIn("Admin", site.AdminPassword).Path);
        }

        [Fact]
        public void AWrongPasswordIsRefused()
        {
            using (var client = site.Client())
            {
                // One extra character keeps the user name right but makes the password wrong.
                Page page = client.SignIn("Admin", site.AdminPassword + "x");
                Assert.Equal("/SignIn", page.Path);
                Assert.Contains("用户名或密码错误", page.Html);
            }
        }

        [Fact]
        public void SignOutReturnsToSignInAndTheDashboardAsksAgain()
        {
            using (var client = site.Client())
            {
                client.SignIn("Admin", site.AdminPassword);
                // Once signed out, the dashboard sends the client back to sign-in again.
                Assert.Equal("/SignIn", client.Get("/SignOut").Path);
                Assert.Equal("/SignIn", client.Get("/xp-admin").Path);
            }
        }
    }
}
