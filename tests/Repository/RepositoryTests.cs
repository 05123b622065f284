/*
 * Exercises the repository layer directly against a fresh SQLite database per test. It covers
 * posts with paging, search, archive, neighbours and soft delete; comments and the post's comment
 * count; categories, tags and links; the outbound mail and trackback queues; and users and site
 * settings. RepoSetup.Install is the shared first step for these and the other test classes: it
 * writes the table-prefix config, locates the install script and runs SetupDb. The test
 * constructor points DataDirectory at a new temp folder before installing, so each test gets its
 * own repo.db, and Dispose removes the folder.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using Elvelix.Interface.Model;
using Elvelix.Repository;
using Xunit;

namespace Elvelix.Tests.Repository
{
    /// <summary>
    /// Installs the schema with the table prefix the repository tests use.
    /// </summary>
    internal static class RepoSetup
    {
        /// <summary>
        /// Must match the prefix written into the raw SQL of RepositoryTests.Post, which updates
        /// elx_Posts.
        /// </summary>
        public const string Prefix = "elx_";
        /// <summary>
        /// Holds an apostrophe and a backslash; the tests compare the name read back from the
        /// settings with this value unchanged.
        /// </summary>
        public const string BlogName = @"Tom's C:\blog";

        public static bool Install(SessionRepository session, string connectionString)
        {
            // The config file and the script path are both resolved from the test binaries'
            // folder, which is the same for every test class in the run.
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(bin, "App_Data"));
            // Rewritten on each install with only the prefix attribute set.
            File.WriteAllText(Path.Combine(bin, "App_Data", "EntityConfig.xml"), "<EntityConfig prefix=\"" + Prefix + "\" />");
            // Walks four folders up from the binaries to the web project, then appends the script
            // path the session reports.
            string script = Path.GetFullPath(Path.Combine(bin, "../../../../Elvelix.Web") + session.GetDbScriptPath());
            // Returns SetupDb's result, which each caller asserts is true.
            return session.SetupDb(Prefix, "admin@example.com", BlogName, "http://127.0.0.1", connectionString, script, "encoded", "hash");
        }
    }

    /// <summary>
    /// Each test installs a fresh SQLite file, reached at run time through the named connection.
    /// </summary>
    [Collection("Repository")]
    public class RepositoryTests : IDisposable
    {
        /// <summary>
        /// A unique folder per instance; xUnit builds a new instance for every test, so no test
        /// sees another's data.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "elvelix-repo-" + Guid.NewGuid().ToString("N"));
        private readonly SQLiteRepository session = new SQLiteRepository("ElvelixTest");
        private readonly PostRepository posts;

        public RepositoryTests()
        {
            Directory.CreateDirectory(dir);
            // Set before the connection string is built, so the SQLite file lands in this folder;
            // this AppDomain data is process-wide, which is why the classes sharing it sit in one
            // collection and do not run in parallel.
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
            // An empty server, user and password with database name repo give the repo.db file
            // checked on the next line.
            Assert.True(RepoSetup.Install(session, session.GetDbConnectionString("", "repo", "", "")));
            Assert.True(File.Exists(Path.Combine(dir, "repo.db")));
            // Called after the install and before the repository is built on the session.
            session.ResetSession("ElvelixTest");
            posts = new PostRepository(session);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Saves a post, looks up its id by short name, then writes PostTimeGMT straight into the
        /// table so each test fixes the post's date for the ordering and archive queries.
        /// </summary>
        private int Post(string name, PostStatus status, PostType type, DateTime time)
        {
            posts.Save(new PostsModel { PostAuthor = 1, PostTitle = "Title " + name, PostShortName = name, PostStatus = (int)status, PostType = (int)type }, false);
            int id = posts.Get(name).ID;
            using (DbConnection conn = session.GetSession().CreateConnection())
            {
                conn.Open();
                DbCommand cmd = conn.CreateCommand();
                cmd.CommandText = "UPDATE elx_Posts SET PostTimeGMT = @time WHERE ID = @id";
                // Parameters go through the generic DbParameter so the same code runs on whatever
                // DbConnection the session creates.
                foreach (var value in new Dictionary<string, object> { { "@time", time }, { "@id", id } })
                {
                    DbParameter parameter = cmd.CreateParameter();
                    parameter.ParameterName = value.Key;
                    parameter.Value = value.Value;
                    cmd.Parameters.Add(parameter);
                }
                cmd.ExecuteNonQuery();
            }
            return id;
        }

        private static int[] Ids(IEnumerable<IPosts> list)
        {
            return list.Select(p => p.ID).ToArray();
        }

        [Fact]
        public void PostListsPageSearchArchiveNeighboursAndSoftDelete()
        {
            int a = Post("a", PostStatus.Publish, PostType.Post, new DateTime(2013, 4, 10));
            int b = Post("b", PostStatus.Publish, PostType.Post, new DateTime(2013, 5, 2));
            int c = Post("c", PostStatus.Publish, PostType.Post, new DateTime(2013, 5, 17));
            int d = Post("d", PostStatus.Draft, PostType.Post, new DateTime(2013, 5, 20));
            int page = Post("page", PostStatus.Publish, PostType.Page, new DateTime(2013, 6, 1));

            // Published posts come newest first: page 1 of size 2 is c (May 17) and b (May 2), and
            // page 2 holds only a; the draft d and the page never appear.
            Assert.Equal(new[] { c, b }, Ids(posts.GetList(PostType.Post, PostStatus.Publish, 1, 2)));
            Assert.Equal(new[] { a }, Ids(posts.GetList(PostType.Post, PostStatus.Publish, 2, 2)));
            // Here the trailing 2 yields the two newest published posts, c and b.
            Assert.Equal(new[] { c, b }, Ids(posts.GetList(PostType.Post, PostStatus.Publish, 2)));
            Assert.Equal(new[] { page }, Ids(posts.GetListOfRecent(PostType.Page, 5)));
            Assert.Equal(3, posts.GetCount(PostType.Post, PostStatus.Publish));
            // Without a status the count includes the draft d, giving 4; the page has another
            // type.
            Assert.Equal(4, posts.GetCount(PostType.Post));

            // The search has no status filter; the archive takes published posts with both bounds inclusive,
            // and its months are those of published posts, newest first.
            Assert.Equal(new[] { d }, Ids(posts.GetListBySearch(PostType.Post, "d", 1, 10)));
            // All four posts, the draft included, have Title in their title.
            Assert.Equal(4, posts.GetCountBySearch(PostType.Post, "Title"));
            Assert.Equal(new[] { c, b }, Ids(posts.GetListByPostTime(PostType.Post, new DateTime(2013, 5, 2), new DateTime(2013, 5, 17), 10, 1)));
            Assert.Equal(2, posts.GetCountByPostTime(PostType.Post, new DateTime(2013, 5, 2), new DateTime(2013, 5, 17)));
            // Only April and May hold published posts: d's May 20 is a draft, and June has only
            // the page.
            Assert.Equal(new[] { new DateTime(2013, 5, 1), new DateTime(2013, 4, 1) }, posts.GetListGroupByDate());

            // Neighbours skip drafts and pages.
            Assert.Equal(b, posts.GetPrevPost(c).ID);
            Assert.Equal(c, posts.GetNextPost(b).ID);
            Assert.Null(posts.GetNextPost(c));
            // a is the oldest published post, so it has no previous one.
            Assert.Null(posts.GetPrevPost(a));

            // An update keeps the stored post time.
            IPosts post = posts.Get(a);
            post.PostTitle = "Renamed";
            // A new time is set here so the assertion below can show it was not written.
            post.PostTimeGMT = DateTime.UtcNow;
            posts.Save(post, true);
            Assert.Equal("Renamed", posts.Get("a").PostTitle);
            Assert.Equal(new DateTime(2013, 4, 10), posts.Get(a).PostTimeGMT);

            // Soft-deletes all four of author 1's posts: they leave the lists and Get by short
            // name, while Get by id still returns them flagged.
            posts.DeleteByAuthor(1);
            Assert.Empty(posts.GetList(PostType.Post, PostStatus.Publish, 1, 10));
            Assert.Null(posts.Get("a"));
            Assert.True(posts.Get(a).IsDeleted);
            // Sorted by id so the check does not depend on the order of the deleted list.
            Assert.Equal(new[] { a, b, c, d }, Ids(posts.GetListOfDeleted(PostType.Post, 1, 10)).OrderBy(i => i));
            Assert.Equal(4, posts.GetCountOfDeleted(PostType.Post));
        }

        [Fact]
        public void ApprovedCommentsKeepThePostCountAndCountPerStatus()
        {
            int post = Post("p", PostStatus.Publish, PostType.Post, DateTime.UtcNow);
            var comments = new CommentRepository(session);
            // ann writes an approved comment, bob a pending comment, and tb an approved trackback.
            foreach (var c in new[] { Tuple.Create("ann", CommentStatus.Approved, CommentType.Comment), Tuple.Create("bob", CommentStatus.Pending, CommentType.Comment), Tuple.Create("tb", CommentStatus.Approved, CommentType.Trackback) })
                comments.Save(new CommentsModel { PostID = post, Author = c.Item1, CommentStatus = (int)c.Item2, CommentType = (int)c.Item3 }, false);

            // Only ann counts: the post's Comments figure leaves out both the pending comment and
            // the trackback.
            Assert.Equal(1, posts.Get(post).Comments);
            // Per status with argument 1: one pending and two approved, the trackback included;
            // argument 2 finds none.
            Assert.Equal(1, comments.GetCountByUser(CommentStatus.Pending, 1));
            Assert.Equal(2, comments.GetCountByUser(CommentStatus.Approved, 1));
            Assert.Equal(0, comments.GetCountByUser(CommentStatus.Approved, 2));
            // ann has an approved comment, bob only a pending one.
            Assert.True(comments.IsReviewedAuthor("ann"));
            Assert.False(comments.IsReviewedAuthor("bob"));
            Assert.Equal("tb", comments.GetTrackbacks(post).Single().Author);

            IComments pending = comments.GetList(CommentStatus.Pending, 1, 10).Single();
            pending.CommentStatus = (int)CommentStatus.Approved;
            // Approving bob's comment through an update raises the post's count from 1 to 2;
            // deleting it lowers it back to 1.
            comments.Save(pending, true);
            Assert.Equal(2, posts.Get(post).Comments);
            Assert.Equal(2, comments.GetCommentList(CommentStatus.Approved, 1, 10, post).Count);

            comments.Delete(pending.ID);
            Assert.Equal(1, posts.Get(post).Comments);
            // DeleteByPost removes the remaining comments, and the count on the post follows to 0.
            comments.DeleteByPost(post);
            Assert.Equal(0, comments.GetCount(post));
            Assert.Equal(0, posts.Get(post).Comments);
        }

        [Fact]
        public void CategoriesTagsAndTheirViews()
        {
            var terms = new TermRepository(session);
            // A second add with the same name and short name in the same class fails, but the same
            // pair in the tags class is accepted.
            Assert.True(terms.AddTermClassify("News", "news", "", "post"));
            Assert.False(terms.AddTermClassify("News", "news", "", "post"));
            Assert.True(terms.AddTermClassify("News", "news", "", "tags"));
            // Single also proves only one post-class term exists.
            int news = terms.GetClassifyListByClass("post").Single().ID;
            ITerm_Classify tag = terms.GetTermClassifyByName("cs", "tags", true);
            int a = Post("a", PostStatus.Publish, PostType.Post, DateTime.UtcNow);
            int draft = Post("b", PostStatus.Draft, PostType.Post, DateTime.UtcNow);
            // Adding a to news twice still counts once: the count of 2 below is a and the draft.
            terms.AddRelationShip(a, news);
            terms.AddRelationShip(a, news);
            terms.AddRelationShip(draft, news);
            terms.AddRelationShip(a, tag.ID);

            Assert.Equal(2, terms.GetRelationshipCountByClassify(news));
            // The post list by category drops the draft, while the relationship count above kept
            // it.
            Assert.Equal(new[] { a }, Ids(posts.GetListByClassify(news, 1, 10)));
            Assert.Equal(1, posts.GetCountByClassify(news));
            Assert.Equal(news, terms.GetClassifyListOfCategoryByPost(a).Single().ID);
            Assert.Equal(tag.ID, terms.GetClassifyListOfTagByPost(a).Single().ID);

            IList<IView_TermClassifyStat> cloud = terms.GetTagCloud(50);
            // The cloud lists both tags, cs used once on a and the tags-class news with no posts.
            Assert.Equal(new[] { "cs", "news" }, cloud.Select(t => t.TermShortName));
            Assert.Equal(new long?[] { 1, 0 }, cloud.Select(t => t.ObjectCount));
            // The category's stat counts both posts related to it, the draft among them.
            Assert.Equal(2, terms.GetClassifyStatByClassifyId(news).ObjectCount);
            Assert.Equal("News", terms.GetRelationshipsByObjectId(a, "post").Single().TermName);

            // Removing the categories leaves the tags.
            terms.RemoveRelationShip(a, "post");
            Assert.Empty(terms.GetRelationshipsByObjectId(a, "post"));
            Assert.Single(terms.GetRelationshipsByObjectId(a, "tags"));
            // Renames the category and its short name; GetTermsByName then finds it by the new
            // short name.
            Assert.True(terms.UpdateTermClassify(news, "World", "world", null));
            Assert.Equal("World", terms.GetTermsByName("world").TermName);
            // Deleting the category also leaves no relationships to it.
            terms.DeleteTermClassify(news);
            Assert.Null(terms.GetClassifyById(news));
            Assert.Equal(0, terms.GetRelationshipCountByClassify(news));
        }

        [Fact]
        public void LinksByCategory()
        {
            var terms = new TermRepository(session);
            var links = new LinkRepository(session);
            links.Save(new LinksModel { Linkname = "one", Linkurl = "http://127.0.0.1/1" }, false);
            links.Save(new LinksModel { Linkname = "two", Linkurl = "http://127.0.0.1/2" }, false);
            terms.AddTermClassify("Friends", "friends", "", "links");
            terms.AddTermClassify("Empty", "empty", "", "links");
            int friends = terms.GetClassifyStatByTermShortName("friends").ID;
            int empty = terms.GetClassifyStatByTermShortName("empty").ID;
            // Only link one is placed in the friends category; empty stays without links.
            terms.AddRelationShip(links.Get("one").ID, friends);

            Assert.Equal(new[] { "one" }, links.GetListByShortName("friends").Select(l => l.Linkname));
            // GetList returns only the categorised link, while GetCount below counts both.
            Assert.Equal(new[] { "one" }, links.GetList().Select(l => l.Linkname));
            Assert.Equal("one", links.GetListByClassify(friends, 1, 10).Single().Linkname);
            Assert.Equal(1, links.GetCountByClassify(friends));
            Assert.Empty(links.GetListByClassify(empty, 1, 10));
            Assert.Equal(0, links.GetCountByClassify(empty));
            Assert.Equal(2, links.GetCount());
            links.DeleteLink(links.Get("two").ID);
            Assert.Null(links.Get("two"));
        }

        [Fact]
        public void UnsentMailAndTrackbacksAreListedUntilSentOrOutOfRetries()
        {
            var mail = new MailOutbondRepository(session);
            // Retry counts 1, 2 and 20 are all listed as unsent at first.
            foreach (int retries in new[] { 1, 2, 20 })
                mail.AddMail(new MailOutBondModel { MailTo = "a@example.com", MailTitle = "retries " + retries, MailBody = "body", RetryCount = retries });
            IList<IMailOutbond> unsent = mail.GetUnSendList();
            mail.MakeFailure(unsent.Single(m => m.RetryCount == 1));
            mail.MakeFailure(unsent.Single(m => m.RetryCount == 2));
            mail.MakeSuccess(unsent.Single(m => m.RetryCount == 20));
            // After one failure each, retries 1 is gone and retries 2 remains; together with the
            // trackbacks below, where 5 becomes 4, this matches a failure taking one retry and
            // zero leaving the list.
            Assert.Equal("retries 2", mail.GetUnSendList().Single().MailTitle);

            var trackbacks = new TrackbackOutbondRepository(session);
            foreach (int retries in new[] { 1, 5 })
                trackbacks.Save(new TrackbackOutbondModel { TrackUrl = "http://127.0.0.1/tb", Title = "t" + retries, PostId = 1, RetryCount = retries }, false);
            IList<ITrackbackOutbond> pending = trackbacks.GetUnSendList();
            Assert.Equal(2, pending.Count);
            trackbacks.MakeFailure(pending.Single(t => t.RetryCount == 1));
            trackbacks.MakeFailure(pending.Single(t => t.RetryCount == 5));
            Assert.Equal(4, trackbacks.GetUnSendList().Single().RetryCount);
            // Success is marked through the object read before the failure, and it still removes
            // the trackback.
            trackbacks.MakeSuccess(pending.Single(t => t.Title == "t5"));
            Assert.Empty(trackbacks.GetUnSendList());
        }

        [Fact]
        public void UsersByNameAndMailAndSettingsReadIntoSite()
        {
            var users = new UserRepository(session);
            IUsers admin = users.GetUser("Admin");
            // The admin created by SetupDb has rule 1 and keeps the already encoded password
            // passed to it.
            Assert.Equal(1, admin.UserRule);
            Assert.Equal("encoded", admin.Password);
            Assert.Equal(admin.ID, users.GetUserByMail("admin@example.com").ID);
            users.SaveUser(new UsersModel { UserName = "ed", Email = "ed@example.com", UserRule = 2, RegisterTimeGMT = DateTime.UtcNow }, false);
            IUsers ed = users.GetUser("ed");
            ed.DisplayName = "Ed";
            users.SaveUser(ed, true);
            Assert.Equal("Ed", users.GetUser(ed.ID).DisplayName);
            // Lists ed, added last, before Admin.
            Assert.Equal(new[] { "ed", "Admin" }, users.GetList(1, 10).Select(u => u.UserName));
            users.Delete(ed.ID);
            Assert.Null(users.GetUserByMail("ed@example.com"));

            var config = new SysConfigReposiory(session);
            Site site = config.GetSite();
            Assert.Equal(RepoSetup.BlogName, site.BlogName);
            // ShowPosts 10 and RssShowContent true come from the install.
            Assert.Equal(10, site.ShowPosts);
            Assert.True(site.RssShowContent);
            // GetSite right after the update already returns the new value.
            config.UpdateConfig(0, "ShowPosts", "5");
            Assert.Equal(5, config.GetSite().ShowPosts);
        }
    }
}
