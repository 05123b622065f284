/*
 * Handles posted comments. The POST action checks the fields, stores the comment through
 * CommentService and redirects back to the post. A failed check redirects to the "Info" route with
 * a message for the visitor. If the service reports that the comment needs moderation, an audit
 * mail is queued for the site admin and the post URL gets the pending flag. Otherwise the post's
 * cached page view is removed so the new comment shows.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Web;
using System.Web.Mvc;
using ObsaLor.Interface.Model;
using ObsaLor.Mvc.Extensions;
using ObsaLor.Mvc.CacheServices;
namespace ObsaLor.Mvc.Controllers
{
    public class CommentController : DsController
    {

        /// <summary>
        /// 分页评论视图 Action
        /// </summary>
        /// <returns>分页评论视图</returns>
        public ActionResult List(String dataFormat)
        {
            return View();
        }


        public ActionResult Add()
        { 
            return View();
        }


        /// <summary>
        /// 添加评论 Action
        /// </summary>
        /// <param name="comment">评论对象</param>
        /// <returns>Redirect</returns>
        [AcceptVerbs(HttpVerbs.Post)]
        [ValidateInput(false)]
        public ActionResult Add(IComments comment)
        {
            Site config = SF.SysConfigService.GetSite();
             
            if (string.IsNullOrEmpty(comment.Author))
            {
                return RedirectToRoute("Info", new { info = "请留下您的名字" });
            }
            if (string.IsNullOrEmpty(comment.CommentContent))
            {
                return RedirectToRoute("Info", new { info = "评论内容不能为空" });
            }
            // The email checks apply only when the site requires name and email. An empty address
            // gets the "please fill in" message before the format check is reached.
            if (config.CommentWithNameAndEmail && string.IsNullOrEmpty(comment.AuthorEmail))
            {
                return RedirectToRoute("Info", new { info = "请填写电子邮件地址，我们会为您保密的" });
            } 
            if (config.CommentWithNameAndEmail && !FunctionUtils.Text.IsValidEmail(comment.AuthorEmail))
            {
                return RedirectToRoute("Info", new { info = "请填写合法的电子邮件地址" });
            }
            // The author URL is optional and is checked only when it is given.
            if (!string.IsNullOrEmpty(comment.AuthorUrl) && !FunctionUtils.Text.IsValidURL(comment.AuthorUrl))
            {
                return RedirectToRoute("Info", new { info = "您填写的URL地址格式不对，参考：http://www.site.example" });
            }
            // AddComment's return value chooses the branch below: true means the comment awaits
            // moderation.
            bool requireAudit = SF.CommentService.AddComment(comment);
            var post = SF.PostService.Get(comment.PostID);
            // Only the approved path removes the post's PageViewModelCache entry; a pending
            // comment leaves the cached page as it is. Both paths then redirect to the post.
            if (requireAudit)
            {
                SendNeedAuditMail(comment, config, post);
                return new RedirectResult(Url.URL_PostUrlWithPending(post));
            }
            else
                PageViewModelCache.Instance.Remove(post.ID);
            return new RedirectResult(Url.URL_PostUrl(post));
        }
        /// <summary>
        /// 发送评论审核邮件
        /// </summary>
        /// <param name="comment">评论对象</param>
        /// <param name="site">网站对象</param>
        /// <param name="post">文章对象</param>
        public void SendNeedAuditMail(IComments comment, ObsaLor.Interface.Model.Site site, IPosts post)
        {
            // The template is read from disk on every call and used as a string.Format pattern
            // with placeholders {0} to {7}. These are the post title, author, IP, email, URL,
            // content, the admin URL and the count of pending comments; only the first six are
            // HTML-encoded. Literal braces in the template must be doubled, or string.Format
            // throws.
            string template = System.IO.File.ReadAllText(HttpContext.Server.MapPath("/Templates/CommentNeedAudit.htm"));
            SF.MailOutbondService.AddMail(new MailOutBondModel()
            {
                MailTo = site.AdminEmail,
                MailTitle = string.Format("[{0}]请审核“{1}”上的评论", site.BlogName, post.PostTitle),
                MailBody = string.Format(template, HttpUtility.HtmlEncode(post.PostTitle), HttpUtility.HtmlEncode(comment.Author),
                    HttpUtility.HtmlEncode(comment.AuthorIP), HttpUtility.HtmlEncode(comment.AuthorEmail),
                    HttpUtility.HtmlEncode(comment.AuthorUrl), HttpUtility.HtmlEncode(comment.CommentContent),
                    Url.URL_AdminUrl(""),SF.CommentService.GetCount(CommentStatus.Pending)),
                RetryCount = 26
            });
        }
    }
}
