/*
 * Builds view models for the robots page, the XML site map and the month site map pages. The XML
 * one carries published posts of type Normal plus tag and category statistics. The month page
 * filters published posts of type Post down to one year and month.
 */
using System.Linq;
using Elvelix.Interface.Services;
using Elvelix.Mvc.ViewModels;

namespace Elvelix.Mvc.Controllers
{
    public class SitemapController : DsController
    {
        public SitemapController(ITermService termService, ISysConfigService configService, IPostService postService, IUserService userService, ICommentService commentService)
            : base(termService, configService, postService, userService, commentService)
        {
        }

        public ViewModel Robots()
        {
            return new ViewModel();
        }
        public ViewModel SiteMapXml()
        {
            var posts = postService.GetList(PostType.Normal, PostStatus.Publish);
            var vm = new ViewModel();
            vm.AddItem(posts, "PostList");

            vm.AddItem(termService.GetTagStatList(), "TagList");

            vm.AddItem(termService.GetCategoryStatList(), "PostCategoryList");
            return vm;
        }

        /// <summary>
        /// The site map page of a month: its published posts under "PostList".
        /// </summary>
        public ViewModel SiteMap(int year, int month)
        {
            // All published posts are fetched and then filtered in memory by the year and month of
            // PostTime.
            var posts = postService.GetList(PostType.Post, PostStatus.Publish).Where(p => p.PostTime.Year == year && p.PostTime.Month == month).ToList();
            // The month is padded to two digits, so month 3 shows as "03" after the year and a
            // dash.
            var vm = new NamedViewModel { ViewTitle = string.Format("{0}-{1:00}", year, month) };
            vm.AddItem(posts, "PostList");
            return vm;
        }
    }
}
