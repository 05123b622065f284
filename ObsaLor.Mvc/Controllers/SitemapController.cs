/*
 * Serves the robots view with an empty model, and the XML sitemap view. The sitemap view receives
 * published posts, tag statistics and category statistics under the keys "PostList", "TagList" and
 * "PostCategoryList". The data comes straight from the services, not from the common cache.
 */
using System.Web.Mvc;
using ObsaLor.Interface;
using ObsaLor.Interface.Model;
using ObsaLor.Mvc.ViewModels;



namespace ObsaLor.Mvc.Controllers
{
    public class SitemapController : DsController
    {
        #region Robots

        public ActionResult Robots()
        {
            return View(new ViewModel());
        }
        #endregion

        #region SitemapXml  
        public ActionResult SiteMapXml()
        {
            #region 文章列表

            var posts = SF.PostService.GetList(PostType.Post, PostStatus.Publish);
            var viewModel = new ViewModel();
            viewModel.AddItem(posts, "PostList");
            #endregion

            #region 标签列表

            var tags = SF.TermService.GetTagStatList();
            viewModel.AddItem(tags, "TagList");
            #endregion

            #region 分类列表
            var categories = SF.TermService.GetCategoryStatList();
            viewModel.AddItem(categories, "PostCategoryList");
            #endregion

            return View(viewModel);
        }
        #endregion
    }
}
