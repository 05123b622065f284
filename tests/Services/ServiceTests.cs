/*
 * Runs the service layer through the IOC container over a fresh SQLite install per test. It covers
 * comment moderation by the site's blacklist, keyword, link and previous-comment rules; password
 * checks against the stored encoding; and post paging by the ShowPosts setting. The static
 * constructor makes System.Web treat the test folder as the hosted app. The instance constructor
 * registers the services, installs, and clears the cached site settings, and each test then
 * resolves the interfaces it needs.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using Elvelix.Interface.Model;
using Elvelix.Interface.Repositories;
using Elvelix.Interface.Services;
using Elvelix.IOC;
using Elvelix.Repository;
using Elvelix.Tests.Repository;
using Xunit;

namespace Elvelix.Tests.Services
{
    /// <summary>
    /// Services resolved by interface from the container, as the site does, over a fresh SQLite
    /// file installed by SetupDb and reached through the "Elvelix" app setting and connection.
    /// </summary>
    [Collection("Repository")]
    public class ServiceTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "elvelix-services-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The container is one shared instance; every test constructor registers the assembly on
        /// it again.
        /// </summary>
        private readonly IOCContainer ioc = IOCContainer.Instance;

        static ServiceTests()
        {
            // Once HttpRuntime starts, Mono's System.Web reads every setting from the Web.config of
            // the hosted application's root: the test folder is made that root, over the tests' config.
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // The copied Web.config carries the tests' own app settings and connection strings,
            // the Elvelix ones included.
            File.Copy(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, Path.Combine(bin, "Web.config"), true);
            AppDomain.CurrentDomain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
            AppDomain.CurrentDomain.SetData(".appPath", bin + "/");
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
        }

        public ServiceTests()
        {
            Directory.CreateDirectory(dir);
            // Points the database at this test's folder before the install builds its connection
            // string.
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
            ioc.RegisterAssembly();
            // Cast to the concrete session type that RepoSetup.Install takes.
            var session = (SessionRepository)ioc.Resolve<ISessionRepository>();
            Assert.True(RepoSetup.Install(session, session.GetDbConnectionString("", "services", "", "")));
            session.ResetSession("Elvelix");
            // Cleared so the services read the settings this install just wrote rather than ones
            // cached by an earlier test.
            ioc.Resolve<ISysConfigService>().ResetSiteCache();
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private int Post(IPostService posts, string name)
        {
            posts.Save(new PostsModel { PostAuthor = 1, PostTitle = name, PostShortName = name, PostStatus = (int)PostStatus.Publish, PostType = (int)PostType.Post }, false);
            return posts.Get(name).ID;
        }

        [Fact]
        public void AddCommentSetsTheStatusByTheSiteRules()
        {
            // Gives AddComment a current HTTP context for a plain request to the site root.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(TextWriter.Null));
            var config = ioc.Resolve<ISysConfigService>();
            var service = ioc.Resolve<ICommentService>();
            var posts = ioc.Resolve<IPostService>();
            int post = Post(posts, "p");
            config.UpdateConfig("CommentBlacklist", "casino;");
            config.UpdateConfig("CommentAuditKeywords", "loan;");
            // Adds a comment, checks that AddComment returns true exactly when it left the comment
            // pending, and returns the status it set.
            Func<string, string, CommentType, CommentStatus> add = (author, content, type) =>
            {
                var comment = new CommentsModel { PostID = post, Author = author, CommentContent = content, CommentType = (int)type };
                bool audit = service.AddComment(comment);
                Assert.Equal(comment.CommentStatus == (int)CommentStatus.Pending, audit);
                return (CommentStatus)comment.CommentStatus;
            };

            // No rule matches; the script element is removed, as the check on the stored content
            // further down shows.
            Assert.Equal(CommentStatus.Approved, add("ann", "hello<script>alert(1)</script>", CommentType.Comment));
            Assert.Equal(CommentStatus.SilentRemove, add("sam", "cheap casino", CommentType.Comment));
            // A Normal-type comment is approved even with the blacklisted word.
            Assert.Equal(CommentStatus.Approved, add("admin", "casino", CommentType.Normal));
            Assert.Equal(CommentStatus.Pending, add("bob", "a loan", CommentType.Comment));
            // A link holds the comment for review until AuditCommentWithLink is turned off.
            Assert.Equal(CommentStatus.Pending, add("cat", "see http://127.0.0.1/x", CommentType.Comment));
            config.UpdateConfig("AuditCommentWithLink", "False");
            Assert.Equal(CommentStatus.Approved, add("cat", "see http://127.0.0.1/x", CommentType.Comment));

            // With NoAuditWhenCommented only authors with an approved comment pass unreviewed.
            config.UpdateConfig("NoAuditWhenCommented", "True");
            Assert.Equal(CommentStatus.Pending, add("dan", "hi", CommentType.Comment));
            Assert.Equal(CommentStatus.Approved, add("ann", "again", CommentType.Comment));

            // The approved comments are the ones the post counts and lists.
            int count;
            // Approved: ann twice, admin, and the second cat comment, so 4, matching the post's
            // count; pending: bob, the first cat comment and dan, so 3.
            var approved = service.GetApprovedListWithCount(1, out count, post);
            Assert.Equal(4, count);
            Assert.Equal(4, posts.Get(post).Comments);
            Assert.Equal("hello", approved.Single(c => c.CommentContent.StartsWith("hello")).CommentContent);
            Assert.Equal(3, service.GetCount(CommentStatus.Pending));
        }

        [Fact]
        public void IsEffectiveComparesTheEncodedPassword()
        {
            var users = ioc.Resolve<IUserService>();
            IUsers admin = users.GetUser("Admin");
            admin.Password = PasswordUtil.Instance.GenerateEncodedPassword("secret");
            users.SaveUser(admin, true);

            // With false the password is given in plain text and checked against the stored
            // encoding; with true it is compared as already encoded, so the plain secret fails
            // there.
            Assert.True(users.IsEffective("Admin", "secret", false));
            Assert.True(users.IsEffective("Admin", admin.Password, true));
            Assert.False(users.IsEffective("Admin", "secret", true));
            Assert.False(users.IsEffective("Admin", "wrong", false));
            // An unknown user gives false rather than an error.
            Assert.False(users.IsEffective("nobody", "secret", false));
        }

        [Fact]
        public void PostPagesFollowTheShowPostsSetting()
        {
            var posts = ioc.Resolve<IPostService>();
            foreach (string name in new[] { "a", "b", "c" })
                Post(posts, name);
            // With the install's ShowPosts of 10, page 1 holds all three posts.
            Assert.Equal(3, posts.GetList(PostType.Post, PostStatus.Publish, 1).Count);

            ioc.Resolve<ISysConfigService>().UpdateConfig("ShowPosts", "2");
            // Lowering ShowPosts to 2 splits the three posts into pages of two and one, with no
            // cache reset in between.
            Assert.Equal(2, posts.GetList(PostType.Post, PostStatus.Publish, 1).Count);
            Assert.Single(posts.GetList(PostType.Post, PostStatus.Publish, 2));
        }
    }
}
