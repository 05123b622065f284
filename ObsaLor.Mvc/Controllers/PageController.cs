/*
 * Serves a single page or post by name. A GET either answers a ping request with an error model or
 * builds the page view model with the configured comment page size. It sends an unknown page to
 * the 404 route and records whether RSS or Atom was asked for. A POST treats the form as an
 * incoming trackback. An accepted trackback drops that post's cached page view model so the next
 * view is rebuilt.
 */
using System.Web;
using System.Web.Mvc;
using Elvelix.Interface.Model;
using Elvelix.Mvc.Controllers;
using ObsaLor.Mvc.Extensions;
using Elvelix.Interface.Services;
using Elvelix.IOC;
using Elvelix.Mvc.CacheServices;
using Elvelix.Mvc.ViewModels;
using ObsaLor.Mvc.Routing;
using ObsaLor.Task;


namespace ObsaLor.Mvc.Controllers {
    public class PageController : DsController {
        public PageController(ITermService termService, ISysConfigService configService, IPostService postService, IUserService userService, ICommentService commentService)
            : base(termService, configService, postService, userService, commentService) {
        }

        public ActionResult Item(PageData pageData) {
            // A ping request gets error code 1 and a message instead of page content.
            if (pageData.IsPing) {
                var model = new ViewModel();
                model.AddItem(true, "IsPing");
                model.AddItem(1, "ErrorCode");
                model.AddItem("only post to me!", "ErrorMessage");
                return View(model);
            }
            else {
                var model = GetPageViewModel(pageData, SF.SysConfigService.GetCommentPageSize());
                if(model.Post == null) {
                    return RedirectToRoute("404");
                }
                // FeedType is cleared first, so it is present only when this request asks for a
                // feed. When both flags are set, rss wins.
                model.RemoveItem("FeedType");
                if(pageData.Rss || pageData.Atom) {
                    model.AddItem(pageData.Rss ? "rss" : "atom", "FeedType");
                }
                model.ViewTitle = model.Post.PostTitle;
                return View(model);
            }
        }

        /// <summary>
        /// A POST to a page is handled as a trackback. The form and the page's existing trackbacks
        /// build the reply; an unknown page gets error code 1.
        /// </summary>
        [AcceptVerbs(HttpVerbs.Post)]
        [ValidateInput(false)]
        public ActionResult Item(PageData pageData, FormCollection form) {
            var post = SF.PostService.Get(pageData.PageName);
            var model = GetTrackbackModel(post, post == null ? null : SF.CommentService.GetTrackbacks(post.ID), form);
            // Error code 0 means the trackback was accepted. The summary above gives an unknown
            // page code 1, so post is set whenever this branch runs.
            if (model.GetItem<int>("ErrorCode") == 0) {
                IOCContainer.Instance.Resolve<PageViewModelCache>().Remove(post.ID);
            }
            return View(model);
        }
    }
}
