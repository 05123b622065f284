/*
 * Serves the comment feed and takes new comments. A posted comment goes through field checks, some
 * of them driven by site settings, before the comment service stores it. The boolean the service
 * returns picks the outcome. When it is true, a notification mail built from a template is queued
 * for the site admin and the visitor is sent to the post's pending URL. Otherwise the post's
 * cached page view model is evicted and the visitor goes back to the post.
 */
using System.Web;
using System.Web.Mvc;
using Elvelix.Interface.Model;
using Elvelix.Interface.Services;
using Elvelix.IOC;
using Elvelix.Mvc.CacheServices;
using Elvelix.Mvc.Extensions;
using Elvelix.Mvc.ViewModels;

namespace Elvelix.Mvc.Controllers
{
    public class CommentController : DsController
    {
        public CommentController(ITermService termService, ISysConfigService configService, IPostService postService, IUserService userService, ICommentService commentService)
            : base(termService, configService, postService, userService, commentService)
        {
        }

        /// <summary>
        /// The site's comment feed, RSS or ATOM as the route says.
        /// </summary>
        public ActionResult List(string dataFormat)
        {
            var model = new ViewModel();
            // A null route value throws here. The lowered format is what the view reads, so "RSS"
            // and "rss" give the same "rss".
            model.AddItem(dataFormat.ToLower(), "FeedType");
            return View("CommentFeed", model);
        }

        public ViewModel Add()
        {
            return new ViewModel();
        }

        [HttpPost, ValidateInput(false)]
        public ActionResult Add(IComments comment)
        {
            // The site settings are read before validation because the email rules and the audit
            // mail both depend on them.
            var site = configService.GetSite();
            // The checks run in order and the first failure redirects to the Info route with its
            // message, so nothing is stored.
            if (string.IsNullOrEmpty(comment.Author))
            {
                return RedirectToRoute("Info", new { msg = "请留下您的名字" });
            }
            if (string.IsNullOrEmpty(comment.CommentContent))
            {
                return RedirectToRoute("Info", new { msg = "评论内容不能为空" });
            }
            // An email address is required and validated only when the site setting is on;
            // otherwise any value, even malformed, passes.
            if (site.CommentWithNameAndEmail && string.IsNullOrEmpty(comment.AuthorEmail))
            {
                return RedirectToRoute("Info", new { msg = "请填写电子邮件地址，我们会为您保密的" });
            }
            if (site.CommentWithNameAndEmail && !FunctionUtils.Text.IsValidEmail(comment.AuthorEmail))
            {
                return RedirectToRoute("Info", new { msg = "请填写合法的电子邮件地址" });
            }
            // The URL is optional and is checked only when one is given.
            if (!string.IsNullOrEmpty(comment.AuthorUrl) && !FunctionUtils.Text.IsValidURL(comment.AuthorUrl))
            {
                return RedirectToRoute("Info", new { msg = "您填写的URL地址格式不对，参考：http://www.sample-blog.example" });
            }


            // The result decides both whether the audit mail is sent and which redirect follows.
            var needAudit = commentService.AddComment(comment);

            var post = postService.Get(comment.PostID);
            if(needAudit)
                SendNeedAuditMail(comment,site,post); 
            if (needAudit)
            {
                return new RedirectResult(Url.URL_PostUrlWithPending(post));
            }
            else
            {
                // The cache entry is dropped only on the non-audit path, so the next view of the
                // post rebuilds its page model.
                IOCContainer.Instance.Resolve<PageViewModelCache>().Remove(post.ID);
                return new RedirectResult(Url.URL_PostUrl(post));
            }
        }

        public void SendNeedAuditMail(IComments comment,Site site,IPosts post)
        {
            // The template is read on every call. It must use placeholders {0} to {7} in the order
            // below, and any literal braces in it must be doubled, or string.Format throws.
            var template = System.IO.File.ReadAllText(HttpContext.Server.MapPath("/App_Data/Templates/CommentNeedAudit.htm"));
            IOCContainer.Instance.Resolve<IMailOutbondService>().AddMail(new MailOutBondModel()
            {
                MailTo = site.AdminEmail,
                MailTitle = string.Format("[{0}]请审核“{1}”上的评论",site.BlogName,post.PostTitle),
                MailBody=string.Format(template,HttpUtility.HtmlEncode(post.PostTitle),HttpUtility.HtmlEncode(comment.Author),HttpUtility.HtmlEncode(comment.AuthorIP),HttpUtility.HtmlEncode(comment.AuthorEmail),HttpUtility.HtmlEncode(comment.AuthorUrl),HttpUtility.HtmlEncode(comment.CommentContent),Url.URL_AdminUrl("Comments?status=" + (int)CommentStatus.Pending),commentService.GetCount(CommentStatus.Pending)),
                RetryCount=26
            });
        }

    }
}
