/*
 * Checks how the model's route value classes parse a URL tail into parts and print it back: year,
 * month and page for archives; name, page and feed or trackback suffix for pages; name and list
 * page for categories and tags; and a post's comment page. A form they do not accept leaves the
 * name null or the year zero.
 */
using Elvelix.Interface.Model;
using Xunit;

namespace Elvelix.Tests.Model
{
    public class RouteDataTests
    {
        [Fact]
        public void ArchiveReadsYearMonthAndPageAndPrintsThemBack()
        {
            var year = new ArchiveData("2009");
            var month = new ArchiveData("2009/5");
            var paged = new ArchiveData("2009/05/page-3/");
            var yearPaged = new ArchiveData("2009/page-2");

            // A missing month reads as 0 and a missing page as 1; month 5 is read from both 5 and
            // 05, and a trailing slash is allowed.
            Assert.Equal(new[] { 2009, 0, 1 }, new[] { year.Year, year.Month, year.Page });
            Assert.Equal(new[] { 2009, 5, 1 }, new[] { month.Year, month.Month, month.Page });
            Assert.Equal(new[] { 2009, 5, 3 }, new[] { paged.Year, paged.Month, paged.Page });
            Assert.Equal(new[] { 2009, 0, 2 }, new[] { yearPaged.Year, yearPaged.Month, yearPaged.Page });
            // Printing pads the month to two digits and leaves out page 1 and the trailing slash.
            Assert.Equal("2009/05/page-3", paged.ToString());
            Assert.Equal("2009/page-2", yearPaged.ToString());
            Assert.Equal("2009/05", new ArchiveData { Year = 2009, Month = 5, Page = 1 }.ToString());
        }

        [Fact]
        public void ArchiveYearStaysZeroForOtherForms()
        {
            // Each value breaks one rule: no text, a year that is not four digits, month 13 or 0,
            // an unknown or page-0 segment, or one segment too many.
            foreach (var value in new[] { null, "", "abc", "0", "12345", "2009/13", "2009/0", "2009/5/x", "2009/5/page-0", "2009/5/1/page-2" })
                Assert.Equal(0, new ArchiveData(value).Year);
        }

        [Fact]
        public void PageReadsNameCommentPageAndFeedSuffix()
        {
            var plain = new PageData("about");
            var paged = new PageData("about/page-2/");
            var rss = new PageData("about/RSS");
            var atom = new PageData("about/page-3/atom");
            var ping = new PageData("about/trackback");

            Assert.Equal("about", plain.PageName);
            Assert.Equal(1, plain.PageNumbmer);
            Assert.False(plain.Rss || plain.Atom || plain.IsPing);
            Assert.Equal(2, paged.PageNumbmer);
            // The suffix is matched regardless of case, so RSS sets Rss.
            Assert.True(rss.Rss && !rss.Atom && !rss.IsPing);
            Assert.True(atom.Atom && atom.PageNumbmer == 3);
            Assert.True(ping.IsPing && ping.PageName == "about");
            Assert.Equal("about", new PageData { PageName = "about", PageNumbmer = 1 }.ToString());
            Assert.Equal("about/page-2", paged.ToString());
            // A feed suffix must come last, after any page segment, so rss before page-2 is
            // rejected, as is any unknown segment.
            foreach (var value in new[] { null, "", "about/x", "about/page-0", "about/page-2/x", "about/rss/page-2" })
                Assert.Null(new PageData(value).PageName);
        }

        [Fact]
        public void CategoryAndTagReadShortNameAndListPage()
        {
            var category = new CategoryData("news/page-4");
            var tag = new TagData("mono");

            Assert.Equal("news", category.CategoryName);
            Assert.Equal(4, category.PageId);
            Assert.Equal("mono", tag.TagName);
            Assert.Equal(1, tag.PageId);
            Assert.Equal("news/page-4", category.ToString());
            Assert.Equal("news", new CategoryData { CategoryName = "news", PageId = 1 }.ToString());
            Assert.Equal("mono", new TagData { TagName = "mono" }.ToString());
            foreach (var value in new[] { null, "", "news/2", "news/page-0", "news/page-2/x" })
            {
                Assert.Null(new CategoryData(value).CategoryName);
                Assert.Null(new TagData(value).TagName);
            }
        }

        [Fact]
        public void CommentPageComesFromThePagerSegmentOrIsOne()
        {
            var post = new PostData();
            int[] pages = new int[5];
            string[] values = { "page-3", "comment-page-4/", null, "x", "page-0" };
            for (int i = 0; i < values.Length; i++)
            {
                post.GetCommentPage(values[i]);
                pages[i] = post.CommentPage;
            }

            // A page-n or comment-page-n segment with n of 1 or more gives n; null, other text and
            // page-0 give 1. The same object is reused, so the 1 after the 4 shows a rejected
            // value does not keep the previous page.
            Assert.Equal(new[] { 3, 4, 1, 1, 1 }, pages);
        }
    }
}
