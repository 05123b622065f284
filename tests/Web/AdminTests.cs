/*
 * Drives the admin centre of the running site over HTTP, covering users and password reset, the
 * dashboard counts, posts, pages, terms, links, comments, permissions, every settings page, URL
 * rewriting, themes and the cache. Each test signs in a fresh client and performs actions through
 * the Ok helpers, which POST form fields to /xp-admin/{action} and require a JSON success. It then
 * reads an admin or public page, or queries the database through the fixture, to see the effect.
 * The site and its database are shared by the whole Site collection, so tests pick names of their
 * own and restore any setting they change, often in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Elvelix.Tests.Web
{
    /// <summary>
    /// The admin centre's jobs on the started site: each calls the JSON actions by POST as the
    /// admin pages do, then reads the page that shows the effect.
    /// </summary>
    [Collection("Site")]
    public class AdminTests
    {
        /// <summary>
        /// Shared fixture giving the site's base URL, the admin password, new clients and a
        /// database query helper; one instance serves the whole collection.
        /// </summary>
        private readonly SiteFixture site;

        public AdminTests(SiteFixture site)
        {
            this.site = site;
        }

        [Fact]
        public void PasswordResetQueuesAMailAndAnUnknownUserAnswersItsError()
        {
            using (var admin = Admin())
                NewUser(admin, "reset", 2);
            using (var client = site.Client())
            {
                Assert.Contains("emailOrUserName", client.Get("/SignIn").Html);
                Ok(client, "ResetPassword", "emailOrUserName", "reset@example.com");
                // The fixture's Query binds its arguments as @p0, @p1 and so on; one queued mail
                // to the user with reset in its body is expected.
                Assert.Equal(1L, site.Query("SELECT COUNT(*) FROM ev_MailOutbond WHERE MailTo = @p0 AND MailBody LIKE '%reset%'", "reset@example.com"));
                // The user's password from NewUser is secret-reset; after the reset it is refused
                // and sign-in stays on /SignIn, whereas the writer test shows the same role
                // landing on /xp-admin.
                Assert.Equal("/SignIn", client.SignIn("reset", "secret-reset").Path);
                // Posted without Ok, since the reply carries the error text instead of a success.
                Assert.Contains("未找到待重置的用户", client.Post("/xp-admin/ResetPassword", "emailOrUserName", "nobody").Html);
            }
        }

        [Fact]
        public void DashboardShowsTheCountsOfTheAuthorsOwnContent()
        {
            using (var admin = Admin())
                NewUser(admin, "counter", 2);
            using (var author = site.Client())
            using (var reader = site.Client())
            {
                author.SignIn("counter", "secret-counter");
                // Both are written by counter, which the expected one post and one page rely on,
                // since other tests add content to the same site.
                int post = SavePost(author, "title", "Counted post", "shortname", "counted-post");
                SavePost(author, "title", "Counted page", "shortname", "counted-page", "type", "2");
                // A plain comment is approved, one with a link held for moderation.
                foreach (string text in new[] { "Plain words", "See http://link.example" })
                    reader.Post("/AddComment", "postId", post.ToString(), "commentContent", text, "commentAuthor", "Counter reader", "authorMail", "counter-reader@example.com", "authorSite", "");
                string home = author.Get("/xp-admin").Html;
                // Each count sits in an element whose id names it, as in id="PostCount">1<;
                // expected are one post, one page, two comments, one approved, one pending and no
                // spam.
                foreach (var count in new Dictionary<string, int> { { "PostCount", 1 }, { "PagesCount", 1 }, { "CommentCount", 2 }, { "ApprovedCount", 1 }, { "PendingCount", 1 }, { "SpamCount", 0 } })
                    Assert.Contains("id=\"" + count.Key + "\">" + count.Value + "<", home);
            }
        }

        [Fact]
        public void PostsAreWrittenListedFilteredPagedEditedBinnedRestoredAndDeleted()
        {
            using (var admin = Admin())
            {
                int cat = Id(Ok(admin, "SaveCategory", "termName", "News"));
                // The content is percent-encoded before posting, and the editor shows it
                // HTML-encoded below.
                int id = SavePost(admin, "title", "First post", "shortname", "first-post", "content", Uri.EscapeDataString("<p>Hello</p>"),
                    "tags", "alpha,beta", "cats", cat.ToString(), "trackbacks", "http://127.0.0.1:9/tb");
                SavePost(admin, "title", "Second post", "shortname", "second-post");
                // Saving with a trackback URL queues one outbound trackback for the post.
                Assert.Equal(1L, site.Query("SELECT COUNT(*) FROM ev_TrackbackOutbond WHERE TrackUrl = @p0 AND PostId = @p1", "http://127.0.0.1:9/tb", id));
                Page list = admin.Get("/xp-admin/Posts");
                // The alpha tag's id is taken from its filter link in the post list.
                string tag = Regex.Match(list.Html, "Posts\\?tag=(\\d+)\">alpha<").Groups[1].Value;
                Assert.Contains("First post", admin.Get("/xp-admin/Posts?cat=" + cat).Html);
                Assert.Contains("First post", admin.Get("/xp-admin/Posts?tag=" + tag).Html);
                string found = admin.Get("/xp-admin/Posts?search=First").Html;
                Assert.True(found.Contains("First post") && !found.Contains("Second post"));
                Assert.Contains("&lt;p&gt;Hello&lt;/p&gt;", admin.Get("/xp-admin/PostDeal?type=edit&id=" + id).Html);
                // Paging follows the reading setting.
                var reading = admin.Get("/xp-admin/Config?type=readingset").Fields();
                // The reading form is posted back whole, so only show_posts changes; its old value
                // is kept here and put back after the paging checks.
                string showPosts = reading["show_posts"];
                reading["show_posts"] = "1";
                Ok(admin, "ReadingSetConfig", reading);
                Assert.Contains("pageid=2", admin.Get("/xp-admin/Posts?status=Publish").Html);
                // With one post per page, page 2 of the published list holds exactly one post row.
                Assert.Single(Regex.Matches(admin.Get("/xp-admin/Posts?status=Publish&pageid=2").Html, "class=\"post\""));
                reading["show_posts"] = showPosts;
                Ok(admin, "ReadingSetConfig", reading);

                // Status 2 saves the post as a draft and status 3 as private, each listed with its
                // status suffix after the title.
                SavePost(admin, "id", id.ToString(), "title", "First draft", "shortname", "first-post", "status", "2", "cats", cat.ToString());
                Assert.Contains("First draft - 草稿", admin.Get("/xp-admin/Posts?status=Draft").Html);
                SavePost(admin, "id", id.ToString(), "title", "First private", "shortname", "first-post", "status", "3");
                Assert.Contains("First private - 私人的", admin.Get("/xp-admin/Posts?status=Private").Html);
                // DeletePost moves the post to the bin, ResetPost takes it out again, and
                // CompletelyDeletePosts removes it for good.
                Ok(admin, "DeletePost", "id", id.ToString());
                Assert.Contains("First private", admin.Get("/xp-admin/Posts?status=deleted").Html);
                Ok(admin, "ResetPost", "id", id.ToString());
                Assert.DoesNotContain("First private", admin.Get("/xp-admin/Posts?status=deleted").Html);
                Ok(admin, "CompletelyDeletePosts", "id", id.ToString());
                Assert.DoesNotContain("First private", admin.Get("/xp-admin/Posts").Html);
                // The category's post count drops back to 0 once the post is gone.
                Assert.Contains("Posts?cat=" + cat + "\">0<", admin.Get("/xp-admin/Categories?type=post").Html);
            }
        }

        [Fact]
        public void PagesAreWrittenEditedAndDeleted()
        {
            using (var admin = Admin())
            {
                int parent = SavePost(admin, "title", "About", "shortname", "about", "type", "2");
                // type 2 makes a page; parent links Team to About, which the edit form shows as
                // the selected option.
                int id = SavePost(admin, "title", "Team", "shortname", "team", "type", "2", "parent", parent.ToString());
                Assert.Contains("Team", admin.Get("/xp-admin/Pages").Html);
                Assert.Contains("value=\"" + parent + "\" selected=\"selected\"", admin.Get("/xp-admin/PageDeal?type=edit&id=" + id).Html);
                SavePost(admin, "id", id.ToString(), "title", "Our team", "shortname", "team", "type", "2");
                Assert.Contains("value=\"Our team\"", admin.Get("/xp-admin/PageDeal?type=edit&id=" + id).Html);
                Ok(admin, "DeletePost", "id", id.ToString());
                Assert.Contains("Our team", admin.Get("/xp-admin/Pages?status=deleted").Html);
                // A deleted page is listed in the bin and no longer among the published pages.
                Assert.DoesNotContain("Our team", admin.Get("/xp-admin/Pages?status=Publish").Html);
            }
        }

        [Fact]
        public void CategoriesTagsAndLinkCategoriesAreAddedEditedAndDeleted()
        {
            using (var admin = Admin())
                foreach (var type in new[] { "post", "tags", "links" })
                {
                    // Tags have their own page; the other two types share Categories with a type
                    // parameter.
                    string page = type == "tags" ? "/xp-admin/Tags" : "/xp-admin/Categories?type=" + type;
                    // AddTerm answers with the new table row rather than JSON, so it is posted
                    // directly and the id taken from the row's markup.
                    Page added = admin.Post("/xp-admin/AddTerm", "term_name", "Term " + type, "term_short_name", "term-" + type, "term_description", "", "type", type);
                    string id = Regex.Match(added.Html, "id=\"term-(\\d+)\"><td><input name=\"term_name\" value=\"Term " + type).Groups[1].Value;
                    Ok(admin, "AjaxUpdateTerm", "term_name", "Renamed " + type, "term_short_name", "renamed-" + type, "term_description", "d", "id", id);
                    Assert.Contains("value=\"Renamed " + type + "\"", admin.Get(page).Html);
                    Ok(admin, "DeleteTerm", "id", id);
                    // Checking for the renamed text proves the delete removed the row that the
                    // update changed.
                    Assert.DoesNotContain("Renamed " + type, admin.Get(page).Html);
                }
        }

        [Fact]
        public void LinksAreListedByCategoryAddedEditedAndDeleted()
        {
            using (var admin = Admin())
            using (var reader = site.Client())
            {
                // QuickAddTerm is given only a name and returns the new category's id.
                string cat = Id(Ok(admin, "QuickAddTerm", "term_name", "Friends")).ToString();
                var link = new Dictionary<string, string> { { "type", "new" }, { "link_name", "Neighbour" }, { "link_url", "http://127.0.0.1/n" }, { "link_description", "" },
                    { "link_target", "_blank" }, { "link_image", "" }, { "link_rss", "" }, { "link_level", "1" }, { "is_private", "False" }, { "link_cats", cat } };
                // The same field set is reused for the edit once the id and type are set.
                link["id"] = Id(Ok(admin, "SaveLink", link)).ToString();
                Assert.Contains("Neighbour", admin.Get("/xp-admin/Links?cat=" + cat).Html);
                // The reader is not signed in, so the link shows on the public home page.
                Assert.Contains(">Neighbour</a>", reader.Get("/").Html);
                link["type"] = "edit";
                link["link_name"] = "Good neighbour";
                Ok(admin, "SaveLink", link);
                // The footer of the public blog shows the link as edited.
                Assert.Contains(">Good neighbour</a>", reader.Get("/").Html);
                Assert.Contains("value=\"Good neighbour\"", admin.Get("/xp-admin/LinkDeal?type=edit&id=" + link["id"]).Html);
                Ok(admin, "DeleteLink", "id", link["id"]);
                // The check is case-sensitive, so it matches Good neighbour but not the first
                // name, Neighbour.
                Assert.DoesNotContain("neighbour", admin.Get("/xp-admin/Links").Html);
            }
        }

        [Fact]
        public void CommentsAreListedModeratedRepliedEditedAndDeleted()
        {
            using (var admin = Admin())
            {
                int post = SavePost(admin, "title", "Talk", "shortname", "talk");
                using (var reader = site.Client())
                    reader.Post("/AddComment", "postId", post.ToString(), "commentContent", "Nice talk", "commentAuthor", "Reader", "authorMail", "reader@example.com", "authorSite", "");
                // The comment's id comes from the row id in the post's comment list.
                string id = Regex.Match(admin.Get("/xp-admin/Comments?postId=" + post).Html, "id=\"comment-(\\d+)\"").Groups[1].Value;
                foreach (var status in new[] { "1", "2", "3" })
                {
                    // Each status from 1 to 3 lists the comment under that status filter.
                    Ok(admin, "AuditComment", "id", id, "status", status);
                    Assert.Contains("comment-" + id, admin.Get("/xp-admin/Comments?status=" + status).Html);
                }
                Ok(admin, "DoReply", "id", id, "content", Uri.EscapeDataString("Thanks!"));
                Assert.Contains("Thanks!", admin.Get("/xp-admin/Comments?postId=" + post).Html);
                Ok(admin, "UpdateComment", "id", id, "author", "Reader", "author_mail", "reader@example.com", "author_url", "", "status", "2", "author_content", Uri.EscapeDataString("Nice talk, edited"));
                Assert.Contains("Nice talk, edited", admin.Get("/xp-admin/CommentDeal?type=edit&id=" + id).Html);
                Ok(admin, "DeleteComment", "id", id);
                // The closing quote keeps the check from matching a longer id that starts with the
                // same digits.
                Assert.DoesNotContain("comment-" + id + "\"", admin.Get("/xp-admin/Comments").Html);
            }
        }

        [Fact]
        public void UsersAreAddedEditedAndDeletedAndAnAuthorIsRefusedTheEditorPages()
        {
            using (var admin = Admin())
            using (var author = site.Client())
            {
                int id = NewUser(admin, "writer", 2);
                // An empty password on edit leaves the password as it was, as the sign-in with
                // secret-writer below shows.
                Ok(admin, "SaveUser", "type", "edit", "id", id.ToString(), "user_name", "writer", "nick_name", "Scribe", "email", "writer@example.com",
                    "host_url", "", "password", "", "display_name", "2", "rule", "2", "status", "1");
                Assert.Contains("Scribe", admin.Get("/xp-admin/Users").Html);
                // A role-2 user signs in to the admin centre itself.
                Assert.Equal("/xp-admin", author.SignIn("writer", "secret-writer").Path);
                Assert.Contains("value=\"Scribe\"", author.Get("/xp-admin/UserDeal?type=my").Html);
                // The author also asks for rule 1; the save succeeds, but the refusals below show
                // the role was kept.
                Ok(author, "SaveUser", "type", "edit", "id", id.ToString(), "user_name", "writer", "nick_name", "Quill", "email", "writer@example.com",
                    "host_url", "", "password", "", "display_name", "2", "rule", "1", "status", "1");
                Assert.Contains("value=\"Quill\"", author.Get("/xp-admin/UserDeal?type=my").Html);
                // The author kept its role, and the editor-only pages and actions refuse it.
                Assert.Contains("没有权限", author.Get("/xp-admin/Users").Html);
                Assert.Contains("没有权限", author.Post("/xp-admin/DeleteTerm", "id", "1").Html);
                Assert.Contains("没有足够的权限", author.Post("/xp-admin/SaveUser", "type", "new", "user_name", "x", "rule", "1", "status", "1").Html);
                // Nor may it delete the admin's post or moderate the comments on it.
                int post = SavePost(admin, "title", "Not the writer's", "shortname", "not-writers");
                using (var reader = site.Client())
                    reader.Post("/AddComment", "postId", post.ToString(), "commentContent", "Hello", "commentAuthor", "Reader", "authorMail", "reader@example.com", "authorSite", "");
                Assert.Contains("没有足够的权限", author.Post("/xp-admin/DeletePost", "id", post.ToString()).Html);
                // The newest comment on the admin's post, found through the database, is the one
                // the author tries to moderate.
                Assert.Contains("没有足够的权限", author.Post("/xp-admin/AuditComment", "id", site.Query("SELECT MAX(ID) FROM ev_Comments WHERE PostID = @p0", post).ToString(), "status", "3").Html);
                Ok(admin, "DeleteUser", "id", id.ToString());
                Assert.DoesNotContain("Quill", admin.Get("/xp-admin/Users").Html);
            }
        }

        [Fact]
        public void EachSettingIsSavedAndShownAgainAndTheNameKeywordsAndBlacklistTakeEffect()
        {
            using (var admin = Admin())
            using (var reader = site.Client())
            {
                int post = SavePost(admin, "title", "Settings post", "shortname", "settings-post");
                // Each entry is the config page type, its save action, one field and a new value
                // for it.
                var changes = new[] {
                    new[] { "normal", "NormalConfig", "site_name", "Renamed Blog" }, new[] { "readingset", "ReadingSetConfig", "meta_keywords", "k1" },
                    new[] { "comment", "CommentConfig", "comment_blacklist", "spam" }, new[] { "mail", "MailConfig", "smtp_SSL", "True" },
                    new[] { "cache", "CacheConfig", "cache_expire", "7" } };
                foreach (var change in changes)
                {
                    string page = "/xp-admin/Config?type=" + change[0];
                    // The whole form is read and posted back so only the one field changes; the
                    // old value is put back after the checks.
                    var form = admin.Get(page).Fields();
                    string old = form[change[2]];
                    form[change[2]] = change[3];
                    Ok(admin, change[1], form);
                    Assert.Equal(change[3], admin.Get(page).Fields()[change[2]]);
                    // The blog name shows in every admin title, the keywords on the blog; a comment with a
                    // blacklisted word is spam.
                    if (change[0] == "normal") Assert.Contains("Renamed Blog", admin.Get("/xp-admin").Html);
                    if (change[0] == "readingset") Assert.Contains("content=\"k1\"", reader.Get("/").Html);
                    if (change[0] == "comment")
                    {
                        reader.Post("/AddComment", "postId", post.ToString(), "commentContent", "buy spam now", "commentAuthor", "Bot", "authorMail", "bot@example.com", "authorSite", "");
                        // Status 3 is where the blacklisted comment is listed.
                        Assert.Contains("buy spam now", admin.Get("/xp-admin/Comments?status=3").Html);
                    }
                    form[change[2]] = old;
                    Ok(admin, change[1], form);
                }
                // With keywords linked at every match, each tag word in a post becomes one link.
                var reading = admin.Get("/xp-admin/Config?type=readingset").Fields();
                reading["autolink_keywords"] = "True";
                reading["link_keywords_firstonly"] = "False";
                Ok(admin, "ReadingSetConfig", reading);
                SavePost(admin, "title", "Linked words", "shortname", "linked-words", "content", "kwone and kwone", "tags", "kwone");
                // The expected link markup, single-quoted, pointing at the tag's page under the
                // site's base URL.
                string link = "<a href='" + site.BaseUrl + "/tags/kwone' target='_blank'>kwone</a>";
                Assert.Contains(link + " and " + link, reader.Get("/post/linked-words").Html);
                // Turns auto-linking off and first-only on again after the check.
                reading["autolink_keywords"] = "False";
                reading["link_keywords_firstonly"] = "True";
                Ok(admin, "ReadingSetConfig", reading);
            }
        }

        [Fact]
        public void RewritingChangesThePostUrlOnThePublicSite()
        {
            using (var admin = Admin())
            {
                int id = SavePost(admin, "title", "Moving post", "shortname", "moving-post");
                var form = admin.Get("/xp-admin/Config?type=rewriting").Fields();
                string old = form["rewriting_url"];
                // Post URLs become post/{id}.html until the finally block restores the old
                // pattern.
                form["rewriting_url"] = "post/{postid}.html";
                Ok(admin, "RewritingConfig", form);
                try
                {
                    // Saving the setting restarts the site, which ends the sign-in.
                    Shown("/post/" + id + ".html", "<h2>Moving post</h2>");
                    // The restart ended the admin's session, so it signs in again before further
                    // actions.
                    Assert.Equal("/xp-admin", admin.SignIn("Admin", site.AdminPassword).Path);
                    Assert.Equal("post/{postid}.html", admin.Get("/xp-admin/Config?type=rewriting").Fields()["rewriting_url"]);
                    // Saving the post again returns its URL in the new pattern.
                    Assert.Contains("\"url\":\"/post/" + id + ".html\"", Ok(admin, "SavePost", "id", id.ToString(), "title", "Moving post", "shortname", "moving-post",
                        "content", "", "contentabs", "", "status", "1", "enablecomment", "1", "tags", "", "cats", "", "trackbacks", "", "type", "1"));
                }
                finally
                {
                    form["rewriting_url"] = old;
                    Ok(admin, "RewritingConfig", form);
                    // Waits for the short-name URL to work again, so later tests find the site up
                    // with the old rewriting.
                    Shown("/post/moving-post", "<h2>Moving post</h2>");
                }
            }
        }

        [Fact]
        public void ThemesAreListedAndChanged()
        {
            using (var admin = Admin())
            {
                Assert.Contains("id=\"currentTheme\"", admin.Get("/xp-admin/Themes").Html);
                try
                {
                    // An unknown folder name still succeeds, and the theme page then shows
                    // default.
                    Ok(admin, "ChangeTheme", "folder", "none");
                    Assert.Contains("folder: 'default'", admin.Get("/xp-admin/Themes").Html);
                }
                finally
                {
                    // Restored in finally so the other tests keep the default theme.
                    Ok(admin, "ChangeTheme", "folder", "default");
                }
                // Only the text after currentTheme is checked for the default marker.
                Assert.Contains("(default)", Regex.Match(admin.Get("/xp-admin/Themes").Html, "id=\"currentTheme\">.*").Value);
            }
        }

        [Fact]
        public void ClearingTheCacheShowsAPostTitleChangedInTheDatabase()
        {
            using (var admin = Admin())
            using (var reader = site.Client())
            {
                int id = SavePost(admin, "title", "Cached title", "shortname", "cached-title");
                Assert.Contains("Cached title", reader.Get("/").Html);
                // Changing the title directly in the database bypasses the site's cache, so the
                // home page keeps the old title until ClearCache.
                site.Query("UPDATE ev_Posts SET PostTitle = @p0 WHERE ID = @p1", "Fresh title", id);
                Assert.Contains("Cached title", reader.Get("/").Html);
                Ok(admin, "ClearCache");
                Assert.Contains("Fresh title", reader.Get("/").Html);
            }
        }

        /// <summary>Waits until the restarted site shows the text at the path. A request that reaches
        /// the site while it restarts gets no answer, so each is given up after a few seconds.</summary>
        private void Shown(string path, string text)
        {
            // TryGet gives null for a request that fails, which counts as not shown yet.
            using (var reader = new SiteClient(site.BaseUrl, 5))
                SiteFixture.Until(() => { Page page = reader.TryGet(path); return page != null && page.Html.Contains(text); });
        }

        /// <summary>
        /// A new client signed in as Admin; the caller disposes it.
        /// </summary>
        private SiteClient Admin()
        {
            var client = site.Client();
            client.SignIn("Admin", site.AdminPassword);
            return client;
        }

        /// <summary>
        /// Creates a user whose password is secret-{name}, the one the sign-in calls use, and
        /// returns its id.
        /// </summary>
        private static int NewUser(SiteClient admin, string name, int rule)
        {
            return Id(Ok(admin, "SaveUser", "type", "new", "user_name", name, "nick_name", name, "email", name + "@example.com", "host_url", "",
                "password", "secret-" + name, "display_name", "1", "rule", rule.ToString(), "status", "1"));
        }

        /// <summary>Saves a published post with comments on (or what the fields say) and returns its id.</summary>
        private static int SavePost(SiteClient client, params string[] fields)
        {
            // Defaults for every field SavePost expects: a published post (status 1, type 1) with
            // comments on; the pairs in fields override them by name.
            var post = new Dictionary<string, string> { { "title", "" }, { "shortname", "" }, { "content", "" }, { "contentabs", "" }, { "status", "1" },
                { "enablecomment", "1" }, { "tags", "" }, { "cats", "" }, { "trackbacks", "" }, { "type", "1" } };
            for (int i = 0; i < fields.Length; i += 2) post[fields[i]] = fields[i + 1];
            return Id(Ok(client, "SavePost", post));
        }

        private static string Ok(SiteClient client, string action, params string[] namesAndValues)
        {
            var fields = new Dictionary<string, string>();
            // Names and values alternate; a repeated name keeps its last value.
            for (int i = 0; i < namesAndValues.Length; i += 2) fields[namesAndValues[i]] = namesAndValues[i + 1];
            return Ok(client, action, fields);
        }

        /// <summary>Posts to a JSON action and asserts its success.</summary>
        private static string Ok(SiteClient client, string action, IDictionary<string, string> fields)
        {
            string json = client.Post("/xp-admin/" + action, fields).Html;
            Assert.Contains("\"success\":true", json);
            return json;
        }

        private static int Id(string json)
        {
            // Takes the first "id": number in the reply; with no match the empty group makes
            // int.Parse throw.
            return int.Parse(Regex.Match(json, "\"id\":(\\d+)").Groups[1].Value);
        }
    }
}
