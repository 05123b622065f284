/*
 * Tests the public blog as a visitor sees it. A shared Blog, built once per SiteFixture under a
 * lock in the constructor, signs in as Admin to make a category, twelve published posts, a draft
 * and a page. Then, as a visitor, it adds eleven comments to post 2 and two trackbacks, and keeps
 * the trackback replies. Each test reads pages with a fresh client and checks them by regular
 * expressions and XML parsing. The expected counts follow from that seed: twelve posts split 10
 * and 2 over list pages, and eleven comments split 10 and 1 over comment pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace Elvelix.Tests.Web
{
    /// <summary>
    /// The public blog as a visitor uses it, on the installed site: posts, a page, a category and
    /// a tag made once through the admin centre's JSON actions, then comments and a trackback.
    /// </summary>
    [Collection("Site")]
    public class PublicBlogTests
    {
        /// <summary>The blog the tests read, made once per site.</summary>
        private class Blog
        {
            /// <summary>
            /// The fixture this blog was made on; the test constructor builds a new blog when a
            /// different fixture arrives.
            /// </summary>
            public SiteFixture Site;
            /// <summary>
            /// Replies to the two trackbacks posted during setup; a test later parses them as XML.
            /// </summary>
            public Page Trackback, TrackbackWithoutUrl;

            public Blog(SiteFixture site)
            {
                Site = site;
                using (var admin = site.Client())
                {
                    admin.SignIn("Admin", site.AdminPassword);
                    // SaveCategory answers with JSON. The new term's numeric id is taken from its
                    // "id" field and sent as the cats value of each post.
                    string cat = Regex.Match(admin.Post("/xp-admin/SaveCategory", "termName", "pbtravel").Html, "\"id\":(\\d+)").Groups[1].Value;
                    // Eleven posts plus the newest make twelve published entries in the category
                    // and the tag, so their lists page as 10 then 2.
                    for (int i = 1; i <= 11; i++)
                        Save(admin, "Public post " + i, "pb-post-" + i, 1, 1, cat);
                    // Post times are stored to the second, so the newest post is a second younger.
                    Thread.Sleep(1100);
                    Save(admin, "Public newest & 1 < 2", "pb-newest", 1, 1, cat);
                    // Status 2 leaves a draft, which the lists and feeds must not show.
                    Save(admin, "Hidden draft", "pb-draft", 2, 1, cat);
                    // Type 2 makes a page, which Save gives no tag; it is also given no category
                    // here.
                    Save(admin, "About us", "pb-about", 1, 2, "");
                }
                // A separate client that never signs in, so the comments and trackbacks are a
                // visitor's.
                using (var visitor = site.Client())
                {
                    // Eleven comments on post 2 fill one comment page of 10 and leave 1 for page
                    // 2.
                    for (int i = 1; i <= 11; i++)
                        Comment(visitor, 2, "Reader " + i, "Comment number " + i);
                    Trackback = visitor.Post("/post/pb-post-2/trackback", "url", "http://other.example/p/1", "title", "Other post", "blog_name", "Other Blog", "excerpt", "I wrote <em>about</em> it & more");
                    // The url field is left out; the test expects this reply to carry error 1.
                    TrackbackWithoutUrl = visitor.Post("/post/pb-post-2/trackback", "title", "No url");
                }
            }

            /// <summary>
            /// Submits the admin post form and requires a success reply. The content is passed
            /// through UrlEncode, and only type 1 entries get the pbalpha tag.
            /// </summary>
            private static void Save(SiteClient admin, string title, string shortname, int status, int type, string cats)
            {
                string json = admin.Post("/xp-admin/SavePost", "title", title, "shortname", shortname, "content", WebUtility.UrlEncode("<p>Body of " + title + "</p>"), "contentabs", "",
                    "status", status.ToString(), "enablecomment", "1", "tags", type == 1 ? "pbalpha" : "", "cats", cats, "trackbacks", "", "type", type.ToString()).Html;
                Assert.Contains("\"success\":true", json);
            }
        }

        /// <summary>
        /// Static, so the seed outlives each test class instance; xUnit creates a new instance for
        /// every test.
        /// </summary>
        private static Blog blog;
        private readonly SiteFixture site;

        public PublicBlogTests(SiteFixture site)
        {
            this.site = site;
            // Locking on the type stops two constructors running at once from seeding twice.
            lock (typeof(PublicBlogTests))
                if (blog == null || blog.Site != site) blog = new Blog(site);
        }

        private static Page Comment(SiteClient visitor, int post, string author, string content)
        {
            // Posts the comment form for pb-post-N, with the numeric post id scraped from that
            // post's page.
            return visitor.Post("/AddComment", "commentAuthor", author, "authorMail", "reader@example.com", "authorSite", "", "postId", PostId(visitor, post), "commentContent", content);
        }

        private static string PostId(SiteClient visitor, int post)
        {
            // Reads the hidden postId input; if the page has no such input, Groups[1].Value is an
            // empty string.
            return Regex.Match(visitor.Get("/post/pb-post-" + post).Html, "name=\"postId\" type=\"hidden\" value=\"(\\d+)\"").Groups[1].Value;
        }

        private static int Count(Page page, string pattern)
        {
            // Counts the non-overlapping matches of the pattern in the page's HTML.
            return Regex.Matches(page.Html, pattern).Count;
        }

        [Fact]
        public void FrontPageListsTheNewestPublishedPostsWithPaging()
        {
            using (var client = site.Client())
            {
                Page front = client.Get("/"), second = client.Get("/page/2");
                // Ten posts per page, so twelve published posts show 10 here and 2 on page 2.
                Assert.Equal(10, Count(front, "class=\"post\""));
                // The first post block must link the newest post, which was saved a second after
                // the others.
                Assert.Equal("/post/pb-newest", Regex.Match(front.Html, "class=\"post\">\\s*<h2><a href=\"[^\"]*(/post/[\\w-]+)\"").Groups[1].Value);
                // The title is HTML-encoded: & and < appear as entities.
                Assert.Contains("/post/pb-newest\">Public newest &amp; 1 &lt; 2</a></h2>", front.Html);
                Assert.DoesNotContain("Hidden draft", front.Html);
                Assert.Contains("/page/2\"", front.Html);
                Assert.Contains("/page/1\"", second.Html);
                // Each of the eleven older posts must appear on one of the two pages.
                for (int i = 1; i <= 11; i++)
                    Assert.True(front.Html.Contains("/post/pb-post-" + i + "\"") || second.Html.Contains("/post/pb-post-" + i + "\""));
                // /Default.aspx must list the same post links, in the same order, as /.
                Assert.Equal(Regex.Matches(front.Html, "/post/[\\w-]+\"").Cast<Match>().Select(m => m.Value), Regex.Matches(client.Get("/Default.aspx").Html, "/post/[\\w-]+\"").Cast<Match>().Select(m => m.Value));
            }
        }

        [Fact]
        public void CategoryTagMonthAndSearchListsArePagedAndAnUnknownCategoryIsNotFound()
        {
            using (var client = site.Client())
            {
                // The month archive link is taken from the front page, so the test does not depend
                // on today's date.
                string month = Regex.Match(client.Get("/").Html, "href=\"[^\"]*(/date/\\d+/\\d+)\"").Groups[1].Value;
                foreach (string list in new[] { "/category/pbtravel", "/tags/pbalpha", month })
                {
                    Page first = client.Get(list), next = client.Get(list + "/page-2/");
                    Assert.Equal(10, Count(first, "class=\"post\""));
                    // List pages link their next page with a single-quoted href ending in page-2/.
                    Assert.Contains(list + "/page-2/'", first.Html);
                    // Only a lower bound holds, because the month list also holds posts that other
                    // tests save on the same site, such as the trackback job's.
                    Assert.True(Count(next, "class=\"post\"") >= 2);
                }
                // Search pages carry the page number in the path and the key in the query string;
                // all twelve posts match "Public", and the page does not.
                Page found = client.Get("/search/1?key=Public"), more = client.Get("/search/2?key=Public");
                Assert.Equal(10, Count(found, "class=\"post\""));
                Assert.Contains("/search/2?key=Public", found.Html);
                Assert.Equal(2, Count(more, "class=\"post\""));
                Page unknown = client.Get("/category/no-such-category");
                // An unknown category ends on /404 with status 404.
                Assert.Equal("/404", unknown.Path);
                Assert.Equal(404, unknown.Status);
            }
        }

        [Fact]
        public void APostShowsItsTermsCommentsByPageTrackbacksAndNeighboursAndAPageShowsByItsUrl()
        {
            using (var client = site.Client())
            {
                // The second comment page of post 2, which holds the eleventh comment.
                Page post = client.Get("/post/pb-post-2"), comments2 = client.Get("/post/pb-post-2/page-2/");
                Assert.Contains("<h2>Public post 2</h2>", post.Html);
                Assert.Contains("Body of Public post 2", post.Html);
                Assert.Contains("/category/pbtravel\">pbtravel</a>", post.Html);
                Assert.Contains("/tags/pbalpha\">pbalpha</a>", post.Html);
                // The neighbour links are the posts saved just before and just after post 2.
                Assert.Matches("/post/pb-post-1\" rel=\"prev\"", post.Html);
                Assert.Matches("/post/pb-post-3\" rel=\"next\"", post.Html);
                Assert.Equal(10, Count(post, "class=\"comment\""));
                // The link to the next comment page ends with the #comments anchor.
                Assert.Contains("/post/pb-post-2/page-2/#comments'", post.Html);
                Assert.Equal(1, Count(comments2, "class=\"comment\""));
                // The url of the setup trackback is shown as a link on the post.
                Assert.Contains("<a href=\"http://other.example/p/1\"", post.Html);
                // A page is served at the root under its short name, with no /post prefix.
                Page about = client.Get("/pb-about");
                Assert.Equal(200, about.Status);
                Assert.Contains("Body of About us", about.Html);
                // A draft is unknown to a visitor and shown to the signed-in admin.
                Assert.Equal("/404", client.Get("/post/pb-draft").Path);
                // The same client signs in, so the draft request below carries the admin session.
                client.SignIn("Admin", site.AdminPassword);
                Assert.Contains("Body of Hidden draft", client.Get("/post/pb-draft").Html);
            }
        }

        [Fact]
        public void ACommentAppearsOrIsHeldForModerationWithItsMailAndEmptyFieldsShowTheInfoPage()
        {
            using (var visitor = site.Client())
            {
                // The b tag survives but the img loses its onerror attribute, so the comment is
                // filtered rather than escaped; the reply redirects to the post.
                Page shown = Comment(visitor, 3, "Plain reader", "A <b>plain</b> comment<img/src=x/onerror=alert(1)>");
                Assert.Equal("/post/pb-post-3", shown.Path);
                Assert.Contains("A <b>plain</b> comment<img/src=x>", shown.Html);
                // A link in a comment holds it for moderation by the seeded settings.
                Page held = Comment(visitor, 4, "Linking <reader>", "See http://spam.example");
                // A held comment redirects with isPending=true and shows a pending notice instead
                // of its text.
                Assert.Equal("/post/pb-post-4?isPending=true", held.Path);
                Assert.Contains("id=\"pending\"", held.Html);
                Assert.DoesNotContain("See http://spam.example", held.Html);
                // A mail is queued whose title contains the post title and whose body holds the
                // author HTML-encoded; COUNT(*) is compared as a long.
                Assert.Equal(1L, site.Query("SELECT COUNT(*) FROM ev_MailOutbond WHERE MailTitle LIKE @p0 AND MailBody LIKE '%Linking &lt;reader&gt;%'", "%Public post 4%"));
                // An empty author name redirects to the Info page, with the message in the query
                // string.
                Page noName = Comment(visitor, 3, "", "Nameless");
                Assert.StartsWith("/Info?msg=", noName.Path);
                Assert.Contains("<p id=\"message\">请留下您的名字</p>", noName.Html);
                // An empty comment body also ends on the Info page with its own message.
                Assert.Contains("<p id=\"message\">评论内容不能为空</p>", Comment(visitor, 3, "Silent reader", "").Html);
            }
        }

        [Fact]
        public void ATrackbackIsAnsweredWithErrorZeroAndShowsOnThePostAndOneWithoutUrlWithErrorOne()
        {
            // Trackback replies are XML with an error element: 0 when accepted, 1 when refused for
            // lack of a url.
            Assert.Equal("0", XDocument.Parse(blog.Trackback.Html).Root.Element("error").Value);
            Assert.Equal("1", XDocument.Parse(blog.TrackbackWithoutUrl.Html).Root.Element("error").Value);
            using (var client = site.Client())
            {
                // A trackback shows its title, the blog name in parentheses and its excerpt, all
                // HTML-encoded.
                Assert.Contains(">Other post</a> (Other Blog): I wrote &lt;em&gt;about&lt;/em&gt; it &amp; more", client.Get("/post/pb-post-2").Html);
                // A page takes trackbacks by POST only; its view answers with the trackback reply.
                Assert.Equal("0", XDocument.Parse(client.Post("/pb-about/trackback", "url", "http://other.example/p/2", "title", "Page ping", "excerpt", "Read more [&#8230;]").Html).Root.Element("error").Value);
                Assert.Equal("1", XDocument.Parse(client.Get("/pb-about/trackback").Html).Root.Element("error").Value);
                Assert.Contains(">Page ping</a>", client.Get("/pb-about").Html);
            }
        }

        [Fact]
        public void FeedsSitemapRobotsAndTheMonthSiteMapPage()
        {
            using (var client = site.Client())
            {
                // Atom elements live in this namespace, so lookups must qualify their names with
                // it.
                XNamespace atom = "http://www.w3.org/2005/Atom";
                XDocument rss = XDocument.Parse(client.Get("/RSS").Html), feed = XDocument.Parse(client.Get("/ATOM").Html);
                Assert.Contains(rss.Descendants("item"), i => i.Element("link").Value.EndsWith("/post/pb-newest"));
                Assert.Contains(feed.Descendants(atom + "entry"), e => e.Element(atom + "title").Value == "Public newest & 1 < 2");
                Assert.Contains(XDocument.Parse(client.Get("/comments/RSS").Html).Descendants("item"), i => i.Element("title").Value.StartsWith("Reader "));
                Assert.Contains(XDocument.Parse(client.Get("/comments/ATOM").Html).Descendants(atom + "entry"), e => e.Element(atom + "title").Value.StartsWith("Reader "));
                // The comment feed of post 2 holds 10 items, although the post has 11 comments.
                Assert.Equal(10, XDocument.Parse(client.Get("/post/pb-post-2/rss").Html).Descendants("item").Count());
                // A page's comment feed is titled with the page title plus a fixed suffix.
                Assert.Equal("About us 的评论", XDocument.Parse(client.Get("/pb-about/rss").Html).Root.Element("channel").Element("title").Value);
                XNamespace map = "http://www.sitemaps.org/schemas/sitemap/0.9";
                // Sitemap loc elements are in the sitemaps namespace; only their text is kept for
                // the suffix checks.
                var locs = XDocument.Parse(client.Get("/sitemap.xml").Html).Descendants(map + "loc").Select(l => l.Value).ToList();
                Assert.Contains(locs, l => l.EndsWith("/post/pb-newest"));
                Assert.Contains(locs, l => l.EndsWith("/category/pbtravel"));
                Assert.Contains(locs, l => l.EndsWith("/tags/pbalpha"));
                Assert.Matches("Sitemap: http://[^/]+/sitemap.xml", client.Get("/robots.txt").Html);
                // The monthly SiteMap link is taken from the front page; that page lists the
                // encoded titles of published posts and no drafts.
                string siteMap = Regex.Match(client.Get("/").Html, "href=\"[^\"]*(/SiteMap/\\d+/\\d+)\"").Groups[1].Value;
                Page month = client.Get(siteMap);
                Assert.Contains("/post/pb-newest\">Public newest &amp; 1 &lt; 2</a>", month.Html);
                Assert.DoesNotContain("Hidden draft", month.Html);
            }
        }
    }
}
