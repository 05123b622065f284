/*
 * Runs the blog's management area: installation, listing and editing of posts, pages, tags,
 * categories, links, comments and users, site settings and themes. Page actions return view models
 * or views. Ajax actions wrap their service calls in try/catch and answer with a
 * JsonResultViewModel; failures are built by GetExceptionJosn or GetForbidenJson. Access is
 * checked in layers. Filter attributes run first, in the order set by their Order values. Then
 * IsAuthor and IsOthersPost restrict users with the Author rule to their own posts, pages,
 * comments and account. Most actions that change content call ResetCache afterwards, which marks
 * the shared post, page and common caches expired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

using Elvelix.Interface.Services;
using Elvelix.Interface.Model;
using System.IO;
using Elvelix.Mvc.ViewModels.Admin;
using System.Text;
using Elvelix.Common.Extensions;
using Elvelix.Mvc.CacheServices;
using Elvelix.IOC;
using Elvelix.Mvc.Filters;
using Elvelix.Mvc.ViewModels;
using Elvelix.Mvc.Extensions;
using CommonCacheProcess = ObsaLor.Mvc.CacheServices.CommonCacheProcess;
using Elvelix.Mvc.Routing;

namespace Elvelix.Mvc.Controllers
{
    /// <summary>
    /// 管理中心控制器
    /// </summary>
    [ExceptionFilter]
    public class AdminController : Controller
    {
        /// <summary>
        /// Term 服务
        /// </summary>
        private readonly ITermService termService;
        /// <summary>
        /// Config 服务
        /// </summary>
        private readonly ISysConfigService configService;
        /// <summary>
        /// Post 服务
        /// </summary>
        private readonly IPostService postService;
        /// <summary>
        /// User 服务
        /// </summary>
        private readonly IUserService userService;
        /// <summary>
        /// Comment 服务
        /// </summary>
        private readonly ICommentService commentService;
        /// <summary>
        /// Job 服务
        /// </summary>
        private readonly IJobService jobService;
        /// <summary>
        /// Link 服务
        /// </summary>
        private readonly ILinkService linkService;
        /// <summary>
        /// MailOutbond 服务
        /// </summary>
        private readonly IMailOutbondService mailOutbondService;
        /// <summary>
        /// TrackbackOutbond 服务
        /// </summary>
        private readonly ITrackbackOutbondService trackbackOutbondService;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="termService">Term 服务</param>
        /// <param name="configService">Config 服务</param>
        /// <param name="postService">Post 服务</param>
        /// <param name="userService">User 服务</param>
        /// <param name="commentService">Comment 服务</param>
        /// <param name="jobService">Job 服务</param>
        /// <param name="linkService">Link 服务</param>
        /// <param name="mailOutbondService">MailOutbond 服务</param>
        /// <param name="trackbackOutbondService">TrackbackOutbond 服务</param>
        public AdminController(ITermService termService, ISysConfigService configService, IPostService postService, IUserService userService, ICommentService commentService, IJobService jobService, ILinkService linkService, IMailOutbondService mailOutbondService, ITrackbackOutbondService trackbackOutbondService)
        {
            // The nine services are stored read-only and shared by all actions of this controller
            // instance. Setup talks to the database through SessionFactory repositories instead,
            // and cache handling goes through IOCContainer.
            this.termService = termService;
            this.configService = configService;
            this.postService = postService;
            this.userService = userService;
            this.commentService = commentService;
            this.jobService = jobService;
            this.linkService = linkService;
            this.mailOutbondService = mailOutbondService;
            this.trackbackOutbondService = trackbackOutbondService;
        }

        /// <summary>
        /// 安装程序
        /// </summary>
        /// <returns></returns>
        [InstalledCheckFilter(Order = 0)]
        public ActionResult Setup()
        {

            // First installation step. InstalledCheckFilter runs at Order 0 on the four setup
            // actions. It is not on SetupComplete.
            return View();

        }

        /// <summary>
        /// 安装程序
        /// </summary>
        /// <returns></returns>
        [InstalledCheckFilter(Order = 0)]
        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult Setup(FormCollection collection)
        {

            // Posting the first step moves straight on to the database and blog configuration
            // form.
            return RedirectToAction("SetupConfig");

        }

        /// <summary>
        /// 安装配置
        /// </summary>
        /// <returns></returns>
        [InstalledCheckFilter(Order = 0)]
        public ActionResult SetupConfig()
        {

            // GET form for the database and blog settings. The POST overload below returns through
            // this method on failure, so the same view shows the ModelState errors it collected.
            return View();

        }

        /// <summary>
        /// 安装配置
        /// </summary>
        /// <returns></returns>
        [InstalledCheckFilter(Order = 0)]
        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult SetupConfig(string dbname, string dbuser, string dbpass, string dbserver, string tbprefix, string blogname, string blogemail)
        {

            // All seven fields are required. Each null or empty value adds its own ModelState
            // error keyed by the field name. Checking goes on after a failure, so one post can
            // report every missing field instead of only the first.
            if (string.IsNullOrEmpty(dbname))
            {

                ModelState.AddModelError("dbname", "请输入数据库名");

            }

            if (string.IsNullOrEmpty(dbuser))
            {

                ModelState.AddModelError("dbuser", "请输入数据库用户名");

            }

            if (string.IsNullOrEmpty(dbpass))
            {

                ModelState.AddModelError("dbpass", "请输入数据库密码");

            }

            if (string.IsNullOrEmpty(dbserver))
            {

                ModelState.AddModelError("dbserver", "请输入数据库服务器地址");

            }

            if (string.IsNullOrEmpty(tbprefix))
            {

                ModelState.AddModelError("tbprefix", "请输入数据表前缀");

            }

            if (string.IsNullOrEmpty(blogname))
            {

                ModelState.AddModelError("blogname", "请输入博客名称");

            }

            if (string.IsNullOrEmpty(blogemail))
            {

                ModelState.AddModelError("blogemail", "请输入博客主电子邮件");

            }


            // The database is touched only when no field failed. Otherwise control drops to the
            // final return with the collected errors.
            if (ModelState.IsValid)
            {

                // Each step creates a fresh repository from SessionFactory. The connection string
                // is built from the four database fields and tested before any setup script runs,
                // so an unreachable server is reported before the database or any file is changed.
                var conntionstring = SessionFactory.CreateRepository().GetDbConnectionString(dbserver, dbname, dbuser, dbpass);

                if (SessionFactory.CreateRepository().CheckConnect(conntionstring))
                {

                    // A random administrator password is generated in plain text. SetupDb receives
                    // only its encoded form, while the plain value goes into the completion mail
                    // and the redirect to SetupComplete.
                    string pass = PasswordUtil.Instance.GeneratePassword();

                    // The site address is rebuilt from the host and port of this request with an
                    // http scheme. It is stored by SetupDb and also used as the first value of the
                    // welcome mail.
                    string installHost = "http://" + Request.Url.Authority;

                    // SetupDb gets the table prefix, the blog's email and name, the site address
                    // and the connection string. It also gets the database script path mapped from
                    // its virtual form to a disk path, the encoded admin password and a hash of
                    // the email. The configuration files below are written only when it reports
                    // success.
                    if (SessionFactory.CreateRepository().SetupDb(tbprefix, blogemail, blogname, installHost, conntionstring, HttpContext.Server.MapPath(SessionFactory.CreateRepository().GetDbScriptPath()), PasswordUtil.Instance.GenerateEncodedPassword(pass), blogemail.ComputeHash()))
                    {
                        // The connection file is written before the entity mapping file, and both
                        // before ResetSession is called. No try/catch surrounds these steps, so a
                        // failed file write throws out of the action.
                        CreateDbConfig(conntionstring);

                        CreateEntityConfig(tbprefix);

                        SessionFactory.CreateRepository().ResetSession("Elvelix");

                        // The welcome mail is handed to mailOutbondService with the plain
                        // password, before the redirect is returned.
                        SendInstallCompleteMail(installHost, pass, blogemail);

                        // The plain password travels as the adminPass route value, which
                        // SetupComplete receives as its parameter and shows.
                        return RedirectToAction("SetupComplete", new { adminPass = pass });

                    }
                    else
                    {

                        // The "_FROM" key ties the message to the form as a whole rather than to
                        // one input field.
                        ModelState.AddModelError("_FROM", "配置数据库时发生异常");

                    }

                }
                else
                {

                    // A failed connection test adds a form-level error and leaves the database
                    // untouched.
                    ModelState.AddModelError("_FROM", "数据库似乎连接不上");

                }
            }

            // Calling SetupConfig() renders the GET view within this request rather than
            // redirecting. That way ModelState, with its errors and entered values, reaches the
            // view.
            return SetupConfig();

        }


        /// <summary>
        /// 创建数据库连接配置
        /// </summary>
        /// <param name="dbConntionstring"></param>
        private void CreateDbConfig(string dbConntionstring)
        {
            // The template is read as text and filled through string.Format. It may use only
            // placeholder {0}, and any literal braces in it must be doubled or Format throws
            // FormatException.
            string dbConfigTemplate = System.IO.File.ReadAllText(Server.MapPath("/App_Data/Templates/DbConfigTemplate.xml"));

            // The connection string is XML-escaped before insertion, so characters such as &, <,
            // >, quotes and apostrophes in a password keep the generated file well-formed.
            string config = string.Format(dbConfigTemplate, System.Security.SecurityElement.Escape(dbConntionstring));

            // The result is written as UTF-8 to App_Data/DB.connection. WriteAllText replaces any
            // earlier file completely.
            System.IO.File.WriteAllText(HttpContext.Server.MapPath("/App_Data/DB.connection"), config, Encoding.UTF8);
        }

        /// <summary>
        /// 创建数据库实体对象配置
        /// </summary>
        /// <param name="tbprefix">数据库表前缀</param>
        private void CreateEntityConfig(string tbprefix)
        {
            // Same template approach as CreateDbConfig: the table prefix fills placeholder {0},
            // with the same brace rule for the template.
            string entityConfigTemplate = System.IO.File.ReadAllText(Server.MapPath("/App_Data/Templates/EntityConfigTemplate.xml"));

            string entityConfig = string.Format(entityConfigTemplate, tbprefix);

            // The filled mapping replaces App_Data/EntityConfig.xml completely, in UTF-8.
            System.IO.File.WriteAllText(HttpContext.Server.MapPath("/App_Data/EntityConfig.xml"), entityConfig, Encoding.UTF8);
        }

        /// <summary>
        /// 发送安装完成邮件
        /// </summary>
        /// <param name="installHost"></param>
        /// <param name="adminPass"></param>
        /// <param name="blogMail"></param>
        private void SendInstallCompleteMail(string installHost, string adminPass, string blogMail)
        {
            // The mail template takes {0} the site address, {1} the literal account name Admin and
            // {2} the plain password. The outbound record gets a RetryCount of 26.
            string mailTemplate = System.IO.File.ReadAllText(HttpContext.Server.MapPath("/App_Data/Templates/InstallComplete.htm"));

            mailOutbondService.AddMail(new MailOutBondModel { MailTo = blogMail, MailTitle = "恭喜，新的 Elvelix 博客安装完成", MailBody = string.Format(mailTemplate, installHost, "Admin", adminPass), RetryCount = 26 });

        }

        /// <summary>
        /// 完成安装
        /// </summary>
        /// <param name="adminPass"></param>
        /// <returns></returns>
        public ActionResult SetupComplete(string adminPass)
        {
            // The password arrives as a request value and reaches the view through ViewData under
            // the key AdminPass.
            ViewData["AdminPass"] = adminPass;

            return View();
        }

        /// <summary>
        /// 找回密码
        /// </summary>
        /// <param name="emailOrUserName">用户名或email</param>
        /// <returns></returns>
        public JsonResultViewModel ResetPassword(string emailOrUserName)
        {

            try
            {


                // Any '@' in the input makes it be looked up as an email, otherwise as a user
                // name. For example, "ann@host" searches mail addresses and "ann" searches names.
                // A null argument throws on IndexOf, and the catch below turns that into the error
                // JSON.
                bool isEmail = emailOrUserName.IndexOf('@') != -1;

                //查询用户
                var userToReset = userService.GetUserByNameOrMail(emailOrUserName, isEmail);

                if (userToReset != null)
                {


                    // The new plain password is generated first. The user record stores only its
                    // encoded form, while the plain text goes into the mail.
                    string newPassword = PasswordUtil.Instance.GeneratePassword();

                    //更新密码
                    userToReset.Password = PasswordUtil.Instance.GenerateEncodedPassword(newPassword);

                    // The new password is saved before the template is read and the mail is added.
                    // If either of those later steps throws, the account already has the new
                    // password and the catch returns an error reply.
                    userService.SaveUser(userToReset, true);

                    //读配置
                    Site config = configService.GetSite();


                    //读重置密码邮件模板
                    string resetPassWordTemplate = System.IO.File.ReadAllText(HttpContext.Server.MapPath("/App_Data/Templates/ResetPassTemplate.htm"));


                    //发生重置密码邮件

                    mailOutbondService.AddMail(new MailOutBondModel { MailTo = userToReset.Email, MailTitle = string.Format("{0} - 重置密码", config.BlogName), MailBody = string.Format(resetPassWordTemplate, userToReset.UserName, newPassword, config.SiteUrl + Elvelix.Mvc.Extensions.UrlHelperExtensions.URL_SignInUrl(Url)), RetryCount = 20 });



                    // The reset mail above fills {0} with the user name, {1} with the new password
                    // and {2} with an absolute sign-in address (SiteUrl followed by the sign-in
                    // route). It has 20 retries, and success here means the mail was handed to the
                    // outbound service.
                    return new JsonResultViewModel { success = true };


                }
                else
                {

                    // An unknown name or address gives a failure reply rather than an exception.
                    return new JsonResultViewModel { success = false, error = "重置失败，未找到待重置的用户" };

                }


            }
            catch (Exception ex)
            {

                // Any exception, including a missing template file, becomes a failure JSON
                // carrying the message and the stack trace.
                return GetExceptionJosn(ex);

            }





        }


        /// <summary>
        /// 管理首页
        /// </summary>
        /// <returns></returns>
        [AuthorizationFilter(Order = 1)]
        public HomeViewModel Home()
        {
            // Users with the Author rule see post, page and comment figures limited to their own
            // ID. Any other user sees site-wide figures. Category and tag counts are site-wide in
            // both branches.
            if (IsAuthor())
            {

                var user = userService.GetCurrentUser();

                // The recent lists are capped at 20 comments, 15 published posts and 15 drafts.
                // The site-wide branch uses the same caps.
                return new HomeViewModel
                {
                    PostCount = postService.GetCount(PostType.Post, user.ID),
                    PagesCount = postService.GetCount(PostType.Pages, user.ID),
                    CategoryCount = termService.GetCategoryStatList().Count,
                    TagCount = termService.GetTagStatList().Count,

                    CommentCount = commentService.GetCountByUser(user.ID),
                    ApprovedCount = commentService.GetCountByUser(CommentStatus.Approved, user.ID),
                    PendingCount = commentService.GetCountByUser(CommentStatus.NotAudit, user.ID),
                    SpamCount = commentService.GetCountByUser(CommentStatus.Spam, user.ID),

                    RecentComments = commentService.GetListTopByUser(20, user.ID),
                    RecentPosts = postService.GetListTopByUser(PostStatus.Publish, 15, user.ID),
                    RecentDrafts = postService.GetListTopByUser(PostStatus.Draft, 15, user.ID)

                };


            }
            else
            {
                // Same shape as the author branch, but every count and list is taken without the
                // user filter.
                return new HomeViewModel
                {
                    PostCount = postService.GetCount(PostType.Post),
                    PagesCount = postService.GetCount(PostType.Pages),
                    CategoryCount = termService.GetCategoryStatList().Count,
                    TagCount = termService.GetTagStatList().Count,

                    CommentCount = commentService.GetCount(),
                    ApprovedCount = commentService.GetCount(CommentStatus.Approved),
                    PendingCount = commentService.GetCount(CommentStatus.NotAudit),
                    SpamCount = commentService.GetCount(CommentStatus.Spam),

                    RecentComments = commentService.GetListTop(20),
                    RecentPosts = postService.GetListTop(PostStatus.Publish, 15),
                    RecentDrafts = postService.GetListTop(PostStatus.Draft, 15)

                };
            }

        }



        /// <summary>
        /// 文章管理页
        /// </summary>
        /// <returns></returns>
        [AuthorizationFilter(Order = 1)]
        public PostManageViewModel Posts(string status, int? pageid, string search, int? cat, int? tag)
        {


            // isAdmin just means "not an Author", so editors and every other role get the
            // site-wide queries. IsAuthor is also false when there is no current user.
            var isAdmin = !IsAuthor();

            var model = new PostManageViewModel();

            var user = userService.GetCurrentUser();

            #region 计算数量

            // The four status counts are computed on every request because the status branches
            // below reuse them for their page counts instead of querying again.
            if (isAdmin)
            {

                model.DraftCount = postService.GetCount(PostType.Post, PostStatus.Draft);
                model.PrivateCount = postService.GetCount(PostType.Post, PostStatus.Private);
                model.PublishCount = postService.GetCount(PostType.Post, PostStatus.Publish);
                model.DeletedCount = postService.GetCountOfDeleted(PostType.Post);

            }
            else
            {

                model.DraftCount = postService.GetCount(PostType.Post, PostStatus.Draft, user.ID);
                model.PrivateCount = postService.GetCount(PostType.Post, PostStatus.Private, user.ID);
                model.PublishCount = postService.GetCount(PostType.Post, PostStatus.Publish, user.ID);
                model.DeletedCount = postService.GetCountOfDeletedByUser(PostType.Post, user.ID);
            }

            #endregion

            // Pages are numbered from 1, and a missing pageid means the first page.
            int curentpageid = pageid ?? 1;

            // The page size comes from the ShowPosts setting and divides every page count below,
            // so it must be a positive integer.
            int pageSize = configService.GetSite().ShowPosts;

            // The filters are exclusive and tried in the order tag, category, search, status. For
            // example, a request with both tag and search lists only the tag's posts, and
            // SearchKey stays unset.
            if (tag != null)
            {

                int tagCount = isAdmin ? postService.GetCountByClassify(tag.Value) : postService.GetCountByClassify(tag.Value, user.ID);

                model.Posts = isAdmin ? postService.GetListByClassify(tag.Value, curentpageid) : postService.GetListByClassify(tag.Value, curentpageid, user.ID);

                // Page count is ceiling division. With 23 posts and 10 per page, 23 % 10 = 3, so
                // 23 / 10 + 1 = 3 pages. With 20 posts the remainder is 0 and the result is 2, and
                // zero posts give 0 pages.
                model.PageCount = tagCount % pageSize == 0 ? tagCount / pageSize : tagCount / pageSize + 1;

                model.ListTag = tag;

            }
            else if (cat != null)
            {
                // Categories use the same classify queries as tags, keyed by the term ID. Only the
                // model field that remembers the filter differs.
                int catCount = isAdmin ? postService.GetCountByClassify(cat.Value) : postService.GetCountByClassify(cat.Value, user.ID);

                model.Posts = isAdmin ? postService.GetListByClassify(cat.Value, curentpageid) : postService.GetListByClassify(cat.Value, curentpageid, user.ID);

                model.PageCount = catCount % pageSize == 0 ? catCount / pageSize : catCount / pageSize + 1;

                model.ListCategory = cat;
            }
            else if (!string.IsNullOrEmpty(search))
            {

                // Search counts and lists are limited to PostType.Post, so pages never appear in
                // these results.
                int searchCount = isAdmin ? postService.GetCountBySearch(PostType.Post, search) : postService.GetCountBySearch(PostType.Post, search, user.ID);

                model.Posts = isAdmin ? postService.GetListBySearch(PostType.Post, search, curentpageid) : postService.GetListBySearch(PostType.Post, search, curentpageid, user.ID);

                model.PageCount = searchCount % pageSize == 0 ? searchCount / pageSize : searchCount / pageSize + 1;

                model.SearchKey = search;

            }
            else
            {
                // Without a status the unfiltered list below is used. With one, "deleted" is
                // handled separately from the PostStatus names.
                if (!string.IsNullOrEmpty(status))
                {

                    model.ListStatus = status;

                    // "deleted" matches in any letter case and switches to the soft-deleted
                    // queries. Its page count uses the DeletedCount computed above.
                    if (status.ToLower() == "deleted")
                    {

                        model.Posts = isAdmin ? postService.GetListOfDeleted(PostType.Post, curentpageid) : postService.GetListOfDeleted(PostType.Post, curentpageid, user.ID);

                        model.PageCount = model.DeletedCount % pageSize == 0 ? model.DeletedCount / pageSize : model.DeletedCount / pageSize + 1;

                    }
                    else
                    {
                        // Any other status is parsed as a PostStatus member name,
                        // case-sensitively, or as a numeric string. An unknown name throws
                        // ArgumentException, which this action does not catch.
                        PostStatus pubStatus = (PostStatus)Enum.Parse(typeof(PostStatus), status);

                        model.Posts = isAdmin ? postService.GetList(PostType.Post, pubStatus, curentpageid) : postService.GetListByUser(PostType.Post, pubStatus, curentpageid, user.ID);

                        int pageCount = 0;

                        // Only Draft, Private and Publish have counts here. A parsed value outside
                        // them, such as a number naming no member, leaves pageCount at 0.
                        switch (pubStatus)
                        {
                            case PostStatus.Draft:
                                pageCount = model.DraftCount % pageSize == 0 ? model.DraftCount / pageSize : model.DraftCount / pageSize + 1;
                                break;
                            case PostStatus.Private:
                                pageCount = model.PrivateCount % pageSize == 0 ? model.PrivateCount / pageSize : model.PrivateCount / pageSize + 1;
                                break;
                            case PostStatus.Publish:
                                pageCount = model.PublishCount % pageSize == 0 ? model.PublishCount / pageSize : model.PublishCount / pageSize + 1;
                                break;
                        }

                        model.PageCount = pageCount;
                    }

                }
                else
                {

                    model.Posts = isAdmin ? postService.GetList(PostType.Post, curentpageid) : postService.GetListByUser(PostType.Post, curentpageid, user.ID);

                    // The unfiltered page count sums the draft, published and private counts and
                    // leaves the deleted count out. For example, 4 + 15 + 1 = 20 posts at 10 per
                    // page gives 2 pages.
                    int allCount = model.DraftCount + model.PublishCount + model.PrivateCount;

                    model.PageCount = allCount % pageSize == 0 ? allCount / pageSize : allCount / pageSize + 1;

                }

            }

            // PageNumber echoes the requested page even when it is beyond PageCount.
            model.PageNumber = curentpageid;

            return model;
        }

        /// <summary>
        /// 页面管理页
        /// </summary>
        /// <returns></returns>
        [AuthorizationFilter(Order = 1)]
        public PageManageViewModel Pages(string status, int? page_id, string search)
        {

            // Same structure as Posts but for PostType.Pages, without tag or category filters.
            // Search wins over status, and the status "deleted" selects the soft-deleted pages.
            var isAdmin = !IsAuthor();

            var model = new PageManageViewModel();

            var user = userService.GetCurrentUser();

            #region 计算数量

            // As in Posts, the status counts are computed first and reused for the page counts
            // below.
            if (isAdmin)
            {

                model.DraftCount = postService.GetCount(PostType.Pages, PostStatus.Draft);
                model.PrivateCount = postService.GetCount(PostType.Pages, PostStatus.Private);
                model.PublishCount = postService.GetCount(PostType.Pages, PostStatus.Publish);
                model.DeletedCount = postService.GetCountOfDeleted(PostType.Pages);

            }
            else
            {

                model.DraftCount = postService.GetCount(PostType.Pages, PostStatus.Draft, user.ID);
                model.PrivateCount = postService.GetCount(PostType.Pages, PostStatus.Private, user.ID);
                model.PublishCount = postService.GetCount(PostType.Pages, PostStatus.Publish, user.ID);
                model.DeletedCount = postService.GetCountOfDeletedByUser(PostType.Pages, user.ID);
            }

            #endregion

            // The page parameter is named page_id here, unlike pageid in Posts and Tags.
            int curentpageid = page_id ?? 1;

            int pageSize = configService.GetSite().ShowPosts;


            // Search is limited to PostType.Pages, so posts never appear in these results.
            if (!string.IsNullOrEmpty(search))
            {

                int searchCount = isAdmin ? postService.GetCountBySearch(PostType.Pages, search) : postService.GetCountBySearch(PostType.Pages, search, user.ID);

                model.Posts = isAdmin ? postService.GetListBySearch(PostType.Pages, search, curentpageid) : postService.GetListBySearch(PostType.Pages, search, curentpageid, user.ID);

                model.PageCount = searchCount % pageSize == 0 ? searchCount / pageSize : searchCount / pageSize + 1;

                model.SearchKey = search;

            }
            else
            {
                if (!string.IsNullOrEmpty(status))
                {

                    model.ListStatus = status;

                    // Case-insensitive match, as in Posts, for the soft-deleted list.
                    if (status.ToLower() == "deleted")
                    {

                        model.Posts = isAdmin ? postService.GetListOfDeleted(PostType.Pages, curentpageid) : postService.GetListOfDeleted(PostType.Pages, curentpageid, user.ID);

                        model.PageCount = model.DeletedCount % pageSize == 0 ? model.DeletedCount / pageSize : model.DeletedCount / pageSize + 1;

                    }
                    else
                    {
                        // As in Posts, the status must be an exact PostStatus name or a number. An
                        // unknown name throws here, outside any try/catch.
                        PostStatus pubStatus = (PostStatus)Enum.Parse(typeof(PostStatus), status);

                        model.Posts = isAdmin ? postService.GetList(PostType.Pages, pubStatus, curentpageid) : postService.GetListByUser(PostType.Pages, pubStatus, curentpageid, user.ID);

                        int pageCount = 0;

                        // The page count comes from the count of the chosen status. A status with
                        // no count case leaves it at 0.
                        switch (pubStatus)
                        {
                            case PostStatus.Draft:
                                pageCount = model.DraftCount % pageSize == 0 ? model.DraftCount / pageSize : model.DraftCount / pageSize + 1;
                                break;
                            case PostStatus.Private:
                                pageCount = model.PrivateCount % pageSize == 0 ? model.PrivateCount / pageSize : model.PrivateCount / pageSize + 1;
                                break;
                            case PostStatus.Publish:
                                pageCount = model.PublishCount % pageSize == 0 ? model.PublishCount / pageSize : model.PublishCount / pageSize + 1;
                                break;
                        }

                        model.PageCount = pageCount;
                    }

                }
                else
                {
                    model.Posts = isAdmin ? postService.GetList(PostType.Pages, curentpageid) : postService.GetListByUser(PostType.Pages, curentpageid, user.ID);

                    // Unfiltered page count: the three status counts summed, without deleted
                    // pages. For example, 7 pages at 5 per page gives 7 % 5 = 2, so 1 + 1 = 2
                    // pages.
                    int allCount = model.DraftCount + model.PublishCount + model.PrivateCount;

                    model.PageCount = allCount % pageSize == 0 ? allCount / pageSize : allCount / pageSize + 1;

                }

            }


            // The requested page number is echoed to the view unchanged.
            model.PageNumber = curentpageid;

            return model;
        }

        /// <summary>
        /// 重置文章或页面
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [JsonAuthorizationFilter(Order = 1)]
        [JsonRuleFilter(VisitRule = UserRule.Author, Order = 2)]
        public JsonResultViewModel ResetPost(int id)
        {
            try
            {

                // Fetched once and used for both the ownership test and the restore.
                var post = postService.Get(id);

                // IsOthersPost is false for a missing post, so this check runs first and a null
                // post then falls to the not-found reply. An Author restoring someone else's post
                // is refused before anything changes.
                if (IsOthersPost(post))
                {
                    return GetForbidenJson();
                }

                if (post != null)
                {

                    // Restoring clears the soft-delete flag and saves with true. Throughout this
                    // controller, true is passed for an existing record and false for a new one.
                    post.IsDeleted = false;

                    postService.Save(post, true);

                    // The cache reset follows the save, so lists cached before the change are
                    // expired.
                    ResetCache();

                    return new JsonResultViewModel { success = true };

                }
                else
                {

                    return new JsonResultViewModel { success = false, error = "恢复失败，未找到待恢复的文章或页面" };

                }

            }
            catch (Exception ex)
            {
                return GetExceptionJosn(ex);
            }
        }

        /// <summary>
        /// 删除文章或页面
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [JsonAuthorizationFilter(Order = 1)]
        [JsonRuleFilter(VisitRule = UserRule.Author, Order = 2)]
        public JsonResultViewModel DeletePost(int id)
        {

            try
            {

                var post = postService.Get(id);

                if (IsOthersPost(post))
                {
                    return GetForbidenJson();
                }

                if (post != null)
                {

                    // Deleting here is soft: IsDeleted is set and the record is saved, so
                    // ResetPost can bring it back. CompletelyDeletePosts is the removal that
                    // cannot be undone.
                    post.IsDeleted = true;

                    postService.Save(post, true);

                    ResetCache();

                    return new JsonResultViewModel { success = true };

                }
                else
                {

                    return new JsonResultViewModel { success = false, error = "删除失败，未找到待删除的文章或页面" };

                }

            }
            catch (Exception ex)
            {
                return GetExceptionJosn(ex);
            }
        }

        /// <summary>
        /// 彻底删除文章
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [JsonAuthorizationFilter(Order = 1)]
        [JsonRuleFilter(VisitRule = UserRule.Author, Order = 2)]
        public JsonResultViewModel CompletelyDeletePosts(int id)
        {
            try
            {

                // Ownership is tested on a fresh read. When no post has this id, the test passes
                // and the deletes below still run with the id.
                if (IsOthersPost(postService.Get(id)))
                {
                    return GetForbidenJson();
                }

                // The post is removed first, then its relations to terms of class "tags" and
                // "post", which clears both its tags and its categories. An exception part way
                // leaves the later calls undone, and the catch reports it.
                postService.Delete(id);

                termService.RemoveRelationShip(id, "tags");
                termService.RemoveRelationShip(id, "post");

                ResetCache();

                return new JsonResultViewModel { success = true };

            }
            catch (Exception ex)
            {
                return GetExceptionJosn(ex);
            }
        }

        /// <summary>
        /// 添加/编辑文章
        /// </summary>
        /// <returns></returns>
        [AuthorizationFilter(Order = 1)]
        public PostDealViewModel PostDeal(string type, int? id, string pubStat)
        {


            // type must be exactly "new" or "edit", in lower case. Any other value, including
            // null, throws InvalidOperationException.
            if (type == "new")
            {

                // A new post is attributed to the current user and offered every term of class
                // "post". PubStat is passed through to the view unchanged.
                return new PostDealViewModel
                {
                    Type = "new",
                    Author = userService.GetCurrentUser(),
                    AllCategories = termService.GetClassifyListByClass("post"),
                    PubStat = pubStat
                };


            }
            else if (type == "edit")
            {



                // Edit needs an id that resolves to a post. A missing id and an unknown id throw
                // the same message.
                if (!id.HasValue)
                {
                    throw new InvalidOperationException("找不到需要编辑的文章");
                }

                var post = postService.Get(id.Value);

                if (post == null)
                {
                    throw new InvalidOperationException("找不到需要编辑的文章");
                }


                // The author shown is the post's stored author, not the current user, so an editor
                // opening someone else's post sees that person. The post's current categories and
                // tags are loaded by its id.
                return new PostDealViewModel
                {

                    Type = "edit",
                    Author = userService.GetUser(post.PostAuthor),
                    AllCategories = termService.GetClassifyListByClass("post"),
                    Post = post,
                    Categroies = termService.GetCategoryListByPost(id.Value),
                    Tags = termService.GetTagListByPost(id.Value),
                    PubStat = pubStat
                };


            }
            else
            {

                throw new InvalidOperationException("非法操作");

            }


        }




        /// <summary>
        /// 添加/编辑页面
        /// </summary>
        /// <returns></returns>
        [AuthorizationFilter(Order = 1)]
        public PageDealViewModel PageDeal(string type, int? id, string pubStat)
        {

            // The current user is read once and used in both branches. For Authors the Pages list
            // holds only their own published pages; for everyone else it holds all published
            // pages.
            var currentUser = userService.GetCurrentUser();

            if (type == "new")
            {

                return new PageDealViewModel
                {
                    Type = "new",
                    Author = currentUser,
                    PubStat = pubStat,
                    Pages = IsAuthor() ? postService.GetListByUser(PostType.Pages, PostStatus.Publish, currentUser.ID) : postService.GetList(PostType.Pages, PostStatus.Publish)
                };


            }
            else if (type == "edit")
            {



                // As in PostDeal, a missing id and an unknown id throw the same exception.
                if (!id.HasValue)
                {
                    throw new InvalidOperationException("找不到需要编辑的文章");
                }

                var post = postService.Get(id.Value);

                if (post == null)
                {
                    throw new InvalidOperationException("找不到需要编辑的文章");
                }


                // In edit mode, the page being edited is removed from Pages by comparing IDs. This
                // needs the service to return a List<IPosts>, because the 'as' cast yields null
                // for any other type and FindAll would then throw.
                return new PageDealViewModel
                {

                    Type = "edit",
                    Author = userService.GetUser(post.PostAuthor),
                    Post = post,
                    PubStat = pubStat,
                    Pages = ((IsAuthor() ? postService.GetListByUser(PostType.Pages, PostStatus.Publish, currentUser.ID) : postService.GetList(PostType.Pages, PostStatus.Publish)) as List<IPosts>).FindAll(p => p.ID != post.ID)
                };


            }
            else
            {

                // Any type other than "new" or "edit", including null, throws.
                throw new InvalidOperationException("页面访问失败，缺少必要参数：type");

            }


        }


        /// <summary>
        /// 保存文章
        /// </summary>
        /// <param name="title"></param>
        /// <param name="shortname"></param>
        /// <param name="content"></param>
        /// <param name="contentabs"></param>
        /// <param name="status"></param>
        /// <param name="tags"></param>
        /// <param name="cats"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        [JsonAuthorizationFilter(Order = 1)]
        [JsonRuleFilter(VisitRule = UserRule.Author, Order = 2)]
        public JsonResultViewModel SavePost(string title, string shortname, string content, string contentabs, string status, int enablecomment, string tags, string cats, string trackbacks, int? id, int? parent, int type)
        {

            try
            {

                // Content arrives URL-encoded and is decoded before storage; for example, %3Cp%3E
                // becomes <p>.
                content = HttpUtility.UrlDecode(content);

                IPosts post = null;

                // Without an id a new post is created. An id that matches no post also leads to
                // creation, since post then stays null.
                if (id.HasValue)
                {

                    post = postService.Get(id.Value);

                }

                var user = userService.GetCurrentUser();

                // Authors may only update their own posts. For a new post, IsOthersPost is false
                // because post is null.
                if (IsOthersPost(post))
                {
                    return GetForbidenJson();
                }

                if (post == null)
                {

                    //新建

                    post = new PostsModel
                    {
                        PostTitle = title,
                        PostContent = content,
                        PostShortName = shortname,
                        PostAbstract = contentabs,
                        PostStatus = int.Parse(status),
                        PostType = type,
                        CommentStatus = enablecomment,

                        PostTime = DateTime.Now,
                        PostTimeGMT = DateTime.UtcNow,
                        ModifiedTime = DateTime.Now,
                        ModifiedTimeGMT = DateTime.UtcNow,



                        IsDeleted = false,
                        Hits = 0M,
                        Comments = 0,
                        PostAuthor = user.ID,
                        ParentPostID = parent ?? 0
                    };


                    // The new post is saved as an insert (false). Its status was parsed from a
                    // numeric string, and a non-number throws FormatException, which the catch
                    // reports. Counters start at zero, and ParentPostID is 0 when no parent is
                    // sent.
                    postService.Save(post, false);


                    // The post is read back by its short name to get the stored record and its ID.
                    // The short name must therefore identify exactly this post. If the lookup
                    // returns null, the later use of post.ID throws into the catch.
                    post = postService.Get(shortname);


                }
                else
                {
                    //修改

                    post.PostTitle = title;
                    // Editing overwrites the title, content, short name, abstract, status, comment
                    // flag and parent. Type, author and the stored times are not touched here.
                    post.PostContent = content;
                    post.PostShortName = shortname;
                    post.PostAbstract = contentabs;
                    post.PostStatus = int.Parse(status);
                    post.CommentStatus = enablecomment;
                    post.ParentPostID = parent ?? 0;

                    postService.Save(post, true);

                }


                // Term relations are rebuilt only when the saved type is Post, never for pages.
                // Old relations are removed first, then each non-empty comma entry is added. For
                // example, tags "a,,b" add "a" and "b".
                if (type == (int)PostType.Post)
                {
                    //保存为文章的话 则需要更新其关联的标签和分类

                    //标签处理
                    termService.RemoveRelationShip(post.ID, "tags");

                    if (!string.IsNullOrEmpty(tags))
                    {
                        foreach (string tag in tags.Split(','))
                        {
                            if (!string.IsNullOrEmpty(tag))
                            {
                                // Tags are given by name. AddOrUpdateTag receives the post ID and
                                // the tag text as it was sent.
                                termService.AddOrUpdateTag(post.ID, tag);
                            }
                        }

                    }

                    //分类处理

                    termService.RemoveRelationShip(post.ID, "post");

                    // Categories are replaced in the same remove-then-add way as tags.
                    if (!string.IsNullOrEmpty(cats))
                    {
                        foreach (string cat in cats.Split(','))
                        {
                            if (!string.IsNullOrEmpty(cat))
                            {
                                // Category entries are term IDs and go through int.Parse. A
                                // non-numeric entry throws after the tags and any earlier
                                // categories were already linked, and the catch reports the error.
                                termService.AddOrUpdateCategory(post.ID, int.Parse(cat));

                            }
                        }
                    }
                }

                // The post's relative URL is built by the routing helper. It is used both for
                // trackbacks, prefixed with SiteUrl, and in the reply.
                string postRelativeUrl = Url.URL_PostUrl(post);



                Site bconfig = configService.GetSite();

                if (!string.IsNullOrEmpty(trackbacks))
                {
                    // Each comma-separated trackback address becomes one unsent outbound record
                    // with 24 retries. The record carries the post's absolute URL, title and blog
                    // name, plus an excerpt: the content with HTML stripped, passed to CutMiddle
                    // with 300 and "...".
                    string[] uris = trackbacks.Split(new char[] { ',' });

                    foreach (string uri in uris)
                    {
                        TrackbackOutbondModel trackback = new TrackbackOutbondModel
                        {
                            Url = bconfig.SiteUrl + postRelativeUrl,
                            Title = post.PostTitle,
                            BlogName = bconfig.BlogName,
                            Excerpt = StringHelper.CutMiddle(HtmlDeal.RemoveHtmlCode(post.PostContent), 300, "..."),
                            TrackUrl = uri,
                            PostId = post.ID,
                            RetryCount = 24,
                            IsSend = false,
                        };

                        // Each record is stored as a new entry (false) and linked to the post by
                        // its ID.
                        trackbackOutbondService.Save(trackback, false);
                    }
                }


                // Caches are expired after the post, its terms and the trackbacks have all been
                // stored.
                ResetCache();

                // The reply is a PostDealJsonModel that carries the saved post's ID and relative
                // URL, for both new and edited posts.
                return new PostDealJsonModel { success = true, id = post.ID, url = postRelativeUrl };

            }
            catch (Exception ex)
            {


                return GetExceptionJosn(ex);

            }


        }

        /// <summary>
        /// 标签管理页
        /// </summary>
        /// <returns></returns>
        [AuthorizationFilter(Order = 1)]
        public TagManageViewModel Tags(int? pageid)
        {

            // Tag pages use a fixed size of 25, independent of ShowPosts.
            int pageSize = 25;

            TagManageViewModel model = new TagManageViewModel();

            int tagCount = termService.GetClassifyCountByClass("tags");

            // The tag cloud comes from the CommonCacheProcess instance in the container, which
            // ResetCache also expires.
            model.TagClouds = IOCContainer.Instance.Resolve<CommonCacheProcess>().GetTagClouds();

            model.Tags = termService.GetClassifyStatListByClass("tags", pageSize, pageid ?? 1);

            model.PageNumber = pageid ?? 1;

            // For example, 51 tags give 51 % 25 = 1, so 2 + 1 = 3 pages.
            model.PageCount = tagCount % pageSize == 0 ? tagCount / pageSize : tagCount / pageSize + 1;

            return model;
        }


        /// <summary>
        /// 分类管理页
        /// </summary>
        /// <returns></returns>
        [AuthorizationFilter(Order = 1)]
        public CategoryManageViewModel Categories(int? page_id, string type)
        {

            // An empty or missing type means post categories. Any other value is passed to the
            // term service as the term class.
            if (string.IsNullOrEmpty(type))
            {

                type = "post";

            }

            int pageSize = 25;

            CategoryManageViewModel model = new CategoryManageViewModel();

            int catCount = termService.GetClassifyCountByClass(type);

            model.Categories = termService.GetClassifyStatListByClass(type, pageSize, page_id ?? 1);

            model.PageNumber = page_id ?? 1;

            model.PageCount = catCount % pageSize == 0 ? catCount / pageSize : catCount / pageSize + 1;

            model.CategoryType = type;

            // The container label names posts only for "post". Every other type, such as "links",
            // gets the links label.
            model.Container = type == "post" ? "文章" : "链接";

            return model;

        }

        /// <summary>
        /// 添加一个分类
        /// </summary>
        /// <param name="term_name"></param>
        /// <param name="term_short_name"></param>
        /// <param name="term_description"></param>
        /// <returns></returns>
        [AuthorizationFilter(Order = 1)]
        [RuleFilter(VisitRule = UserRule.Editor, Order = 2)]
        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult AddTerm(string term_name, string term_short_name, string term_description, string type)
        {

            // Editor rule or above is required. After the term is added and caches expire, the
            // action redirects: "tags" goes to Tags, anything else to Categories with the same
            // type.
            termService.AddTermClassify(term_name, term_short_name, term_description, type);

            ResetCache();


            if (type == "tags")
            {

                return RedirectToAction("Tags");

            }
            else
            {

                return RedirectToAction("Categories", new { type = type });

            }


        }

        /// <summary>
        /// 修改一个分类
        /// </summary>
        /// <param name="term_name"></param>
        /// <param name="term_short_name"></param>
        /// <param name="term_description"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        [JsonAuthorizationFilter(Order = 1)]
        [JsonRuleFilter(VisitRule = UserRule.Editor, Order = 2)]
        public JsonResultViewModel AjaxUpdateTerm(string term_name, string term_short_name, string term_description, int id)
        {
            try
            {

                // The update and the cache reset share one try. Success is returned after the
                // block, so a failure in either call becomes the error JSON.
                termService.UpdateTermClassify(id, term_name, term_short_name, term_description);

                ResetCache();

            }
            catch (Exception ex)
            {

                return GetExceptionJosn(ex);

            }

            return new JsonResultViewModel { success = true };
        }


        /// <summary>
        /// 在编辑文章时快速保存分类
        /// </summary>
        /// <param name="termName"></param>
        /// <returns></returns>
        [JsonAuthorizationFilter(Order = 1)]
        [JsonRuleFilter(VisitRule = UserRule.Author, Order = 2)]
        public JsonResultViewModel SaveCategory(string termName)
        {

            try
            {

                // Returns the post category with this name, created when needed. Authors may call
                // this, unlike the Editor-only term actions, and the reply carries the category's
                // ID.
                var cat = termService.GetOrAddPostCategory(termName);

                ResetCache();

                return new CommonJsonModel { id = cat.ID, success = true };

            }
            catch (Exception ex)
            {
                return GetExceptionJosn(ex);

            }
        }




        /// <summary>
        /// 删除一个分类
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [JsonAuthorizationFilter(Order = 1)]
        [JsonRuleFilter(VisitRule = UserRule.Editor, Order = 2)]
        public JsonResultViewModel DeleteTerm(int id)
        {

            try
            {

                // Deleting the term and expiring the caches share one try; success is returned
                // only when both finish.
                termService.DeleteTermClassify(id);

                ResetCache();

            }
            catch (Exception ex)
            {

                return GetExceptionJosn(ex);
            }

            return new JsonResultViewModel { success = true };
        }


        /// <summary>
        /// 友情链接管理页
        /// </summary>
        /// <returns></returns>
        [AuthorizationFilter(Order = 1)]
        public LinkManageViewModel Links(int? page_id, int? cat)
        {
            var model = new LinkManageViewModel();


            int currentPage = page_id ?? 1;

            int pageSize = 25;

            int allCount = 0;

            // With a category, both the list and the count are filtered by its term ID. Without
            // one, all links are used.
            if (cat != null)
            {
                model.Links = linkService.GetListByClassify(cat.Value, currentPage, pageSize);

                allCount = linkService.GetCountByClassify(cat.Value);
            }
            else
            {

                model.Links = linkService.GetList(currentPage, pageSize);

                allCount = linkService.GetCount();

            }

            // Link category statistics are loaded for every request, filtered or not.
            model.Categories = termService.GetLinkStatList();

            model.CategoryId = cat;

            model.PageNumber = currentPage;

            // Fixed page size 25: for example, 25 links give 25 % 25 = 0, so exactly 1 page.
            model.PageCount = allCount % pageSize == 0 ? allCount / pageSize : allCount / pageSize + 1;

            return model;

        }


        /// <summary>
        /// 添加/编辑友情链接
        /// </summary>
        /// <returns></returns>
        [AuthorizationFilter(Order = 1)]
        public LinkDealViewModel LinkDeal(string type, int? id)
        {

            var model = new LinkDealViewModel();

            model.Type = type;

            model.AllLinkClassify = termService.GetClassifyListByClass("links");

            // Edit data is loaded only when type is "edit" and an id is present. Otherwise the
            // model holds only the type and all link categories, which also serves the add form.
            if (type == "edit" && id.HasValue)
            {

                model.LinkForEdit = linkService.Get(id.Value);

                model.Categories = termService.GetLinkListByLinkId(id.Value);

            }


            return model;
        }


        /// <summary>
        /// 删除一个友情链接
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [JsonAuthorizationFilter(Order = 1)]
        [JsonRuleFilter(VisitRule = UserRule.Editor, Order = 2)]
        public JsonResultViewModel DeleteLink(int id)
        {

            try
            {

                // The link is deleted before its "links" term relations. If the second call fails,
                // the link is already gone and the error JSON is returned.
                linkService.DeleteLink(id);

                termService.RemoveRelationShip(id, "links");

                ResetCache();

            }
            catch (Exception ex)
            {
                return GetExceptionJosn(ex);
            }


            return new JsonResultViewModel { success = true };

        }

        /// <summary>
        /// 在编辑链接时快速添加分类
        /// </summary>
        /// <param name="term_name"></param>
        /// <returns></returns>
        [JsonAuthorizationFilter(Order = 1)]
        [JsonRuleFilter(VisitRule = UserRule.Editor, Order = 2)]
        public JsonResultViewModel QuickAddTerm(string term_name)
        {
            // Empty names are rejected before any service call.
            if (!string.IsNullOrEmpty(term_name))
            {

                try
                {
                    var cat = termService.GetOrAddLinkCategory(term_name);

                    // Caches are expired even when the service returns null. A null result is
                    // reported as a creation failure.
                    ResetCache();

                    if (cat != null)
                    {
                        return new CommonJsonModel { id = cat.ID, success = true };
                    }
                    else
                    {

                        return new CommonJsonModel { error = "创建分类失败", success = false };

                    }
                }
                catch (Exception ex)
                {

                    return GetExceptionJosn(ex);

                }

            }
            else
            {
                return new CommonJsonModel { error = "分类名称不能为空", success = false };
            }

        }




        /// <summary>
        /// 友情链接添加/编辑
        /// </summary>
        /// <returns></returns>
        [JsonAuthorizationFilter(Order = 1)]
        [JsonRuleFilter(VisitRule = UserRule.Editor, Order = 2)]
        public JsonResultViewModel SaveLink(string type, int? id, string link_name, string link_url, string link_description, string link_target, string link_image, string link_rss, string link_level, bool is_private, string link_cats)
        {

            try
            {

                ILinks link = null;

                // Only the exact type "edit" updates an existing link. Any other value, including
                // null, creates a new one.
                if (type == "edit")
                {

                    // Edit requires an id. A null id throws InvalidOperationException from .Value,
                    // which the catch turns into the error JSON.
                    link = linkService.Get(id.Value);


                    if (link != null)
                    {

                        link.LinkDescription = link_description;
                        link.LinkImage = link_image;
                        // link_level must be an integer string, because int.Parse throws on
                        // anything else.
                        link.LinkLevel = int.Parse(link_level);
                        link.Linkname = link_name;
                        // Saving makes the current user the link's owner, also when the link being
                        // edited was added by another user.
                        link.LinkOwner = userService.GetCurrentUser().ID;
                        link.LinkRss = link_rss;
                        // The private checkbox maps to LinkStatus.Private, and unchecked to
                        // LinkStatus.Public.
                        link.LinkStatus = is_private ? (int)LinkStatus.Private : (int)LinkStatus.Public;
                        link.LinkTarget = link_target;
                        link.Linkurl = link_url;
                        link.ModifiedTime = DateTime.Now;
                        link.ModifiedTimeGMT = DateTime.UtcNow;

                        linkService.Save(link, true);

                        // Category relations are replaced: every "links" relation of this link is
                        // removed, then each non-empty comma-separated term ID is added.
                        termService.RemoveRelationShip(link.ID, "links");

                        if (!string.IsNullOrEmpty(link_cats))
                        {
                            foreach (string cat in link_cats.Split(','))
                            {
                                if (!string.IsNullOrEmpty(cat))
                                {
                                    termService.AddOrUpdateCategory(link.ID, int.Parse(cat));
                                }
                            }
                        }

                        ResetCache();

                        return new CommonJsonModel { id = link.ID, success = true };
                    }
                    else
                    {
                        return new CommonJsonModel { success = false, error = "未找到需要编辑的链接" };
                    }

                }
                else
                {

                    link = new LinksModel
                    {

                        AddTime = DateTime.Now,
                        AddTimeGMT = DateTime.UtcNow,
                        LinkDescription = link_description,
                        LinkImage = link_image,
                        LinkLevel = int.Parse(link_level),
                        Linkname = link_name,
                        LinkOwner = userService.GetCurrentUser().ID,
                        LinkRss = link_rss,
                        LinkStatus = is_private ? (int)LinkStatus.Private : (int)LinkStatus.Public,
                        LinkTarget = link_target,
                        Linkurl = link_url,
                        ModifiedTime = DateTime.Now,
                        ModifiedTimeGMT = DateTime.UtcNow

                    };



                    // The new link is stored as an insert (false). Its add and modified times are
                    // set in both local time and UTC.
                    linkService.Save(link, false);

                    // The new link is read back by its name to obtain the ID used for its
                    // relations and the reply, so link names must identify one link.
                    link = linkService.Get(link.Linkname);


                    // A new link has no earlier relations, so its categories are only added, never
                    // removed first.
                    if (!string.IsNullOrEmpty(link_cats))
                    {
                        foreach (string cat in link_cats.Split(','))
                        {
                            if (!string.IsNullOrEmpty(cat))
                            {
                                termService.AddOrUpdateCategory(link.ID, int.Parse(cat));
                            }
                        }
                    }

                    ResetCache();


                    return new CommonJsonModel { id = link.ID, success = true };

                }




            }
            catch (Exception ex)
            {

                return GetExceptionJosn(ex);

            }


        }

        /// <summary>
        /// 评论管理页
        /// </summary>
        /// <returns></returns>
        [AuthorizationFilter(Order = 1)]
        public ActionResult Comments(int? page_id, int? postId, int? type, int? status)
        {
            CommentManageViewModel model = new CommentManageViewModel();

            int currentPage = page_id ?? 1;

            int pageSize = 25;

            int allcount = 0;

            var user = userService.GetCurrentUser();

            var isAdmin = !IsAuthor();


            // The filters are exclusive and tried in the order post, trackback type, status. A
            // type other than Trackback is ignored and falls through to the status or unfiltered
            // lists.
            if (postId != null)
            {

                var post = postService.Get(postId.Value);

                // Authors may only list comments on their own posts. The post id must exist,
                // because the post's author is read directly.
                if (isAdmin || post.PostAuthor == user.ID)
                {

                    allcount = commentService.GetCount(postId.Value);

                    model.Comments = commentService.GetList(postId.Value, currentPage, pageSize);

                    model.PostId = postId;

                }
                else
                {

                    // Refusal renders the ForbidenVisit view instead of returning JSON, since this
                    // is a page action.
                    return View("ForbidenVisit");

                }



            }
            else if (type == (int)CommentType.Trackback)
            {

                // Only the Trackback type reaches this branch, so the cast always gives
                // CommentType.Trackback.
                CommentType commentType = (CommentType)type.Value;

                allcount = isAdmin ? commentService.GetCount(commentType) : commentService.GetCountByUser(commentType, user.ID);

                model.Comments = isAdmin ? commentService.GetList(commentType, pageSize, currentPage) : commentService.GetListByUser(commentType, pageSize, currentPage, user.ID);

            }
            else if (status != null)
            {

                // The raw integer is cast to CommentStatus without a range check, and a value
                // naming no member is passed on as it is.
                CommentStatus stat = (CommentStatus)status.Value;

                allcount = isAdmin ? commentService.GetCount(stat) : commentService.GetCountByUser(stat, user.ID);

                model.Comments = isAdmin ? commentService.GetList(stat, currentPage, pageSize) : commentService.GetListByUser(stat, currentPage, pageSize, user.ID);

            }
            else
            {
                allcount = isAdmin ? commentService.GetCount() : commentService.GetCountByUser(user.ID);

                model.Comments = isAdmin ? commentService.GetList(currentPage, pageSize) : commentService.GetListByUser(currentPage, pageSize, user.ID);

            }

            model.PageNumber = currentPage;

            // Fixed page size 25, with the same ceiling division as the other lists.
            model.PageCount = allcount % pageSize == 0 ? allcount / pageSize : allcount / pageSize + 1;

            // The filter values are echoed so the view can keep them selected across pages.
            model.ListType = type;

            model.Status = status;

            return View(model);

        }

        /// <summary>
        /// 编辑评论
        /// </summary>
        /// <param name="id"></param>
        /// <param name="type">add/edit/view</param>
        /// <returns></returns>
        [AuthorizationFilter(Order = 1)]
        public ActionResult CommentDeal(int? id, string type)
        {
            // id is required, because a request without it throws from .Value before any check. A
            // missing comment redirects to the list.
            var comment = commentService.Get(id.Value);

            if (comment != null)
            {

                //如果是作者 要判断这个评论是否属于自己的文章
                if (IsAuthor())
                {
                    // For Authors, the comment's post is read and its author compared with the
                    // current user's ID. Other roles reach the view directly.
                    var post = postService.Get(comment.PostID);
                    if (post.PostAuthor != userService.GetCurrentUser().ID)
                    {
                        return View("ForbidenVisit");
                    }
                }

                return View(new CommentDealViewModel
                {
                    Comment = comment
                });

            }
            else
            {

                return RedirectToAction("Comments");

            }

        }

        /// <summary>
        /// 删除评论
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [JsonAuthorizationFilter(Order = 1)]
        [JsonRuleFilter(VisitRule = UserRule.Author, Order = 2)]
        public JsonResultViewModel DeleteComment(int id)
        {

            try
            {

                var comment = commentService.Get(id);

                // The ownership test needs the comment to exist. For a missing id the test is
                // skipped and Delete still receives the id.
                if (comment != null && IsOthersPost(postService.Get(comment.PostID)))
                {
                    return GetForbidenJson();
                }

                commentService.Delete(id);

                ResetCache();

                return new JsonResultViewModel { success = true };

            }
            catch (Exception ex)
            {

                return GetExceptionJosn(ex);

            }


        }

        /// <summary>
        /// 在 Ajax中回复评论
        /// </summary>
        /// <param name="id"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        [JsonAuthorizationFilter(Order = 1)]
        [JsonRuleFilter(VisitRule = UserRule.Author, Order = 2)]
        public JsonResultViewModel DoReply(int id, string content)
        {
            try
            {

                var comment = commentService.Get(id);

                if (comment != null)
                {

                    var user = userService.GetCurrentUser();

                    var post = postService.Get(comment.PostID);

                    // All four conditions must hold: a current user, the comment's post, the
                    // user's CanReply permission and IsMyPost for the post's author. Any failure
                    // gives the same combined message.
                    if (user != null && post != null && user.CanReply() && user.IsMyPost(post.PostAuthor))
                    {


                        // The reply is built from the current user's profile and typed
                        // AdminComment. It points at the answered comment through ParentCommentID,
                        // and its content is URL-decoded as in SavePost.
                        CommentsModel model = new CommentsModel
                        {
                            Author = user.DisplayName,
                            AuthorEmail = user.Email,
                            AuthorHashedEmail = user.HashedEmail,
                            AuthorUrl = user.HostUrl,
                            CommentContent = HttpUtility.UrlDecode(content),
                            CommentType = (int)CommentType.AdminComment,
                            ParentCommentID = id,
                            PostID = post.ID
                        };

                        // The reply is added as a new comment on the same post as the comment it
                        // answers.
                        commentService.AddComment(model);

                        ResetCache();

                        return new JsonResultViewModel { success = true };

                    }
                    else
                    {

                        return new JsonResultViewModel { success = false, error = "回复失败，权限不够或未找到待回复的文章" };
                    }




                }
                else
                {

                    return new JsonResultViewModel { success = false, error = "回复失败，未找到待回复的评论" };

                }

            }
            catch (Exception ex)
            {

                return GetExceptionJosn(ex);

            }
        }


        /// <summary>
        /// 审核评论
        /// </summary>
        /// <param name="id"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        [JsonAuthorizationFilter(Order = 1)]
        [JsonRuleFilter(VisitRule = UserRule.Author, Order = 2)]
        public JsonResultViewModel AuditComment(int id, int status)
        {

            try
            {

                var comment = commentService.Get(id);

                if (comment != null && IsOthersPost(postService.Get(comment.PostID)))
                {
                    return GetForbidenJson();
                }

                if (comment != null)
                {

                    // status is stored as the raw integer from the request, without mapping it to
                    // CommentStatus. The modified times record the audit.
                    comment.CommentStatus = status;

                    comment.ModifiedTime = DateTime.Now;

                    comment.ModifiedTimeGMT = DateTime.UtcNow;

                    commentService.Save(comment, true);

                    ResetCache();



                    return new JsonResultViewModel { success = true };

                }
                else
                {

                    return new JsonResultViewModel { success = false, error = "审核失败，未找到待审核的评论" };

                }

            }
            catch (Exception ex)
            {

                return GetExceptionJosn(ex);

            }
        }


        /// <summary>
        /// 更新评论
        /// </summary>
        /// <returns></returns>
        [JsonAuthorizationFilter(Order = 1)]
        [JsonRuleFilter(VisitRule = UserRule.Author, Order = 2)]
        public JsonResultViewModel UpdateComment(int id, string author, string author_mail, string author_url, int status, string author_content)
        {

            try
            {

                // The content is decoded before the emptiness check, so the check sees the text
                // that will be stored.
                author_content = HttpUtility.UrlDecode(author_content);

                if (string.IsNullOrEmpty(author) || string.IsNullOrEmpty(author_content))
                {

                    return new JsonResultViewModel { success = false, error = "作者与内容不能为空" };

                }
                else
                {



                    var comment = commentService.Get(id);

                    // The same ownership rule as in DeleteComment and AuditComment: an Author may
                    // edit only comments on their own posts.
                    if (comment != null && IsOthersPost(postService.Get(comment.PostID)))
                    {
                        return GetForbidenJson();
                    }

                    if (comment != null)
                    {
                        // Author, email, URL, content and status are all replaced with the
                        // submitted values, and the modified times are refreshed.
                        comment.Author = author;
                        comment.AuthorEmail = author_mail;
                        comment.AuthorUrl = author_url;
                        comment.CommentContent = author_content;
                        comment.CommentStatus = status;
                        comment.ModifiedTime = DateTime.Now;
                        comment.ModifiedTimeGMT = DateTime.UtcNow;

                        commentService.Save(comment, true);
                        ResetCache();

                        return new JsonResultViewModel { success = true };
                    }
                    else
                    {
                        return new JsonResultViewModel { success = false, error = "未找到需要修改的评论" };
                    }

                }

            }
            catch (Exception ex)
            {

                return GetExceptionJosn(ex);

            }

        }

        /// <summary>
        /// 用户添加编辑页
        /// </summary>
        /// <returns></returns>
        [AuthorizationFilter(Order = 1)]
        public UserDealViewModel UserDeal(string type, int? id)
        {
            var model = new UserDealViewModel();

            model.Type = type;

            // "edit" loads the user with the given id, and the id is required. "my" loads the
            // current user's stored record. Any other type returns a model with only Type set,
            // which serves the new-user form.
            if (type == "edit")
            {

                model.UserForEdit = userService.GetUser(id.Value);

                return model;

            }
            else if (type == "my")
            {

                // The signed-in user of the session keeps the values it signed in with; the saved profile is read anew.
                model.UserForEdit = userService.GetUser(userService.GetCurrentUser().ID);

                return model;

            }
            else
            {

                return model;

            }
        }

        /// <summary>
        /// 用户管理页
        /// </summary>
        /// <returns></returns>
        [AuthorizationFilter(Order = 1)]
        [RuleFilter(VisitRule = UserRule.Editor, Order = 2)]
        public UserManageViewModel Users(int? page_id)
        {

            // Editor rule or above is required. The page size is fixed at 25, with the usual
            // ceiling division for the page count.
            int currentPage = page_id ?? 1;

            int pageSize = 25;

            int allCount = userService.GetCount();

            return new UserManageViewModel
            {
                Users = userService.GetList(currentPage, pageSize),
                PageCount = allCount % pageSize == 0 ? allCount / pageSize : allCount / pageSize + 1,
                PageNumber = currentPage
            };

        }


        /// <summary>
        /// 保存用户
        /// </summary>
        /// <param name="type"></param>
        /// <param name="user_name"></param>
        /// <param name="nick_name"></param>
        /// <param name="email"></param>
        /// <param name="host_url"></param>
        /// <param name="password"></param>
        /// <param name="display_name"></param>
        /// <param name="rule"></param>
        /// <param name="id"></param>
        [JsonAuthorizationFilter(Order = 1)]
        [JsonRuleFilter(VisitRule = UserRule.Author, Order = 2)]
        public JsonResultViewModel SaveUser(string type, string user_name, string nick_name, string email,
            string host_url, string password, string display_name, int rule, int status, int? id)
        {

            try
            {

                // Only the exact type "new" creates a user. Any other value edits the user with
                // the given id.
                if (type == "new")
                {


                    if (IsAuthor())//作者没有添加用户的权限
                    {
                        return GetForbidenJson();
                    }

                    // Both the name and the email must be unused. The name is checked first, so a
                    // request that clashes on both reports the name.
                    var userByName = userService.GetUser(user_name);

                    if (userByName != null)
                    {

                        return new JsonResultViewModel { success = false, error = "相同的用户名已经存在" };

                    }

                    var userByEmail = userService.GetUserByNameOrMail(email, true);

                    if (userByEmail != null)
                    {

                        return new JsonResultViewModel { success = false, error = "相同的邮件地址已经存在" };

                    }


                    UsersModel user = new UsersModel
                    {
                        UserName = user_name,
                        Password = PasswordUtil.Instance.GenerateEncodedPassword(password),
                        Nickname = nick_name,
                        UserRule = rule,
                        AuditStatus = status,
                        DisplayName = display_name == "1" ? user_name : nick_name,
                        Email = email,
                        HostUrl = host_url,
                        RegisterTime = DateTime.Now,
                        RegisterTimeGMT = DateTime.UtcNow,
                        ModifiedTime = DateTime.Now,
                        ModifiedTimeGMT = DateTime.UtcNow,
                        LastLogin = DateTime.Now,
                        HashedEmail = email.ComputeHash()
                    };


                    // The record above stores the password encoded. A display_name of "1" means
                    // showing the user name, and anything else means the nickname. The hashed
                    // email is computed from the address given.
                    userService.SaveUser(user, false);

                    // The new ID is found by reading the user back by name, which the name check
                    // above keeps distinct from existing users.
                    return new CommonJsonModel { success = true, id = userService.GetUser(user_name).ID };

                }
                else
                {

                    // Editing requires an id, because a null id throws from .Value into the catch.
                    var user = userService.GetUser(id.Value);

                    if (user != null)
                    {

                        //如果是作者 要检查用户名，否则越权修改了
                        if (IsAuthor() && !IsSameUser(user))
                        {
                            return GetForbidenJson();
                        }

                        user.UserName = user_name;

                        // An empty password leaves the stored encoded password unchanged.
                        if (!string.IsNullOrEmpty(password))
                        {
                            user.Password = PasswordUtil.Instance.GenerateEncodedPassword(password);
                        }

                        user.Nickname = nick_name;

                        //作者不能修改自己的角色和审核状态
                        if (!IsAuthor())
                        {
                            user.UserRule = rule;
                            user.AuditStatus = status;
                        }

                        // The display name follows the same rule as for new users: "1" picks the
                        // user name, anything else the nickname.
                        user.DisplayName = display_name == "1" ? user_name : nick_name;
                        user.Email = email;
                        user.HostUrl = host_url;
                        user.ModifiedTime = DateTime.Now;
                        user.ModifiedTimeGMT = DateTime.UtcNow;

                        // The email hash is recomputed on every save, so it matches the email just
                        // stored.
                        user.HashedEmail = email.ComputeHash();

                        // After the save, the user's UserCache entry is removed, so later reads of
                        // that user load the saved values.
                        userService.SaveUser(user, true);

                        //重设缓存
                        IOCContainer.Instance.Resolve<UserCache>().Remove(user);

                        return new JsonResultViewModel { success = true };

                    }
                    else
                    {

                        return new JsonResultViewModel { success = false, error = "未找到需要修改的用户" };

                    }



                }



            }
            catch (Exception ex)
            {

                return GetExceptionJosn(ex);

            }


        }

        /// <summary>
        /// 删除用户
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [JsonAuthorizationFilter(Order = 1)]
        [JsonRuleFilter(VisitRule = UserRule.Author, Order = 2)]
        public JsonResultViewModel DeleteUser(int id)
        {


            try
            {

                //作者只能删除自己的账号
                if (IsAuthor())
                {
                    // An Author may delete only an account whose user name equals their own, and a
                    // missing user is refused too. Other roles skip this test.
                    var user = userService.GetUser(id);

                    if (user == null || !IsSameUser(user))
                    {
                        return GetForbidenJson();
                    }
                }

                // The user is deleted before the posts by that author. If the second call fails,
                // the user is already gone and the error JSON is returned.
                userService.Delete(id);

                postService.DeleteByAuthor(id);

                return new JsonResultViewModel { success = true };

            }
            catch (Exception ex)
            {
                return GetExceptionJosn(ex);

            }


        }


        #region 系统配置

        /// <summary>
        /// 博客配置首页
        /// </summary>
        /// <returns></returns>
        [AuthorizationFilter(Order = 1)]
        public SysConfigManageViewModel Config(string type)
        {

            SysConfigManageViewModel model = new SysConfigManageViewModel();

            // An empty type means the general settings panel.
            if (string.IsNullOrEmpty(type))
            {
                type = "normal";
            }

            model.Type = type;

            // type keeps its given letter case in the model but is matched in lower case. An
            // unknown type leaves ViewTitle unset.
            switch (type.ToLower())
            {

                case "normal": //常规配置
                    model.ViewTitle = "常规设置";
                    break;
                case "comment":
                    model.ViewTitle = "评论设置";
                    break;
                case "mail":
                    model.ViewTitle = "邮件设置";
                    break;
                case "readingset":
                    model.ViewTitle = "阅读设置";
                    break;
                case "rewriting":
                    model.ViewTitle = "文章URL重写设置";
                    break;
                case "cache":
                    model.ViewTitle = "缓存设置";
                    break;
                default:
                    break;
            }

            return model;


        }

        /// <summary>
        /// 常规配置
        /// </summary>
        /// <returns></returns>
        [JsonAuthorizationFilter(Order = 1)]
        [JsonRuleFilter(VisitRule = UserRule.Editor, Order = 2)]
        public JsonResultViewModel NormalConfig(string site_name,
            string site_desc,
            string blog_url,
            string admin_mail,
            string date_format,
            string time_format,
            string time_zone)
        {


            try
            {

                // Each setting is written by its own UpdateConfig call in this order. An exception
                // stops the remaining calls, and the catch reports it.
                configService.UpdateConfig("BlogName", site_name);
                configService.UpdateConfig("SiteUrl", blog_url);
                configService.UpdateConfig("BlogDesc", site_desc);
                configService.UpdateConfig("AdminEmail", admin_mail);
                configService.UpdateConfig("DateFormat", date_format);
                configService.UpdateConfig("TimeFormat", time_format);
                configService.UpdateConfig("TimeZone", time_zone);

                ResetCache();

                return new JsonResultViewModel { success = true };

            }
            catch (Exception ex)
            {
                return GetExceptionJosn(ex);
            }




        }


        /// <summary>
        /// 阅读设置
        /// </summary>
        /// <returns></returns>
        [JsonAuthorizationFilter(Order = 1)]
        [JsonRuleFilter(VisitRule = UserRule.Editor, Order = 2)]
        public JsonResultViewModel ReadingSetConfig(string show_posts,
            string rss_show_posts,
            string rss_show_content,
            string title_spliter,
            string meta_description,
            string meta_keywords,
            string autolink_keywords,
            string link_keywords_firstonly,
            string page_encode,
            string generate_keywords)
        {

            try
            {

                // All values are stored as the strings received. ShowPosts becomes the page size
                // of Posts and Pages, so it must be a positive integer for those lists to work.
                configService.UpdateConfig("ShowPosts", show_posts);
                configService.UpdateConfig("RssShowPosts", rss_show_posts);
                configService.UpdateConfig("RssShowContent", rss_show_content);
                configService.UpdateConfig("TitleSpliter", title_spliter);
                configService.UpdateConfig("MetaDescription", meta_description);
                configService.UpdateConfig("MetaKeywords", meta_keywords);
                configService.UpdateConfig("AutoLinkKeywords", autolink_keywords);
                configService.UpdateConfig("LinkKeywordsFirstOnly", link_keywords_firstonly);
                configService.UpdateConfig("PageEncode", page_encode);
                configService.UpdateConfig("GenerateKeywordsOnPostPage", generate_keywords);

                ResetCache();

                return new JsonResultViewModel { success = true };

            }
            catch (Exception ex)
            {
                return GetExceptionJosn(ex);
            }

        }

        /// <summary>
        /// 评论设置
        /// </summary>
        /// <returns></returns>
        [JsonAuthorizationFilter(Order = 1)]
        [JsonRuleFilter(VisitRule = UserRule.Editor, Order = 2)]
        public JsonResultViewModel CommentConfig(string comment_show_perpage, string comment_with_nameandemail, string comment_audit_keywords, string comment_blacklist, string auditcomment_withlink, string noaudit_when_commented)
        {

            try
            {

                // The six comment settings are stored as received, in this order, before the
                // caches are expired.
                configService.UpdateConfig("CommentWithNameAndEmail", comment_with_nameandemail);
                configService.UpdateConfig("CommentShowPerPage", comment_show_perpage);
                configService.UpdateConfig("CommentAuditKeywords", comment_audit_keywords);
                configService.UpdateConfig("CommentBlacklist", comment_blacklist);
                configService.UpdateConfig("AuditCommentWithLink", auditcomment_withlink);
                configService.UpdateConfig("NoAuditWhenCommented", noaudit_when_commented);
                ResetCache();

                return new JsonResultViewModel { success = true };

            }
            catch (Exception ex)
            {
                return GetExceptionJosn(ex);
            }


        }

        /// <summary>
        /// 邮件设置
        /// </summary>
        /// <returns></returns>
        [JsonAuthorizationFilter(Order = 1)]
        [JsonRuleFilter(VisitRule = UserRule.Editor, Order = 2)]
        public JsonResultViewModel MailConfig(string smtp_server, string smtp_port, string mail_user_name,
            string mail_password, string mail_display_name, string smtp_SSL)
        {

            try
            {

                // The SMTP settings, password included, are stored as received through
                // UpdateConfig.
                configService.UpdateConfig("SmtpServer", smtp_server);
                configService.UpdateConfig("SmtpPort", smtp_port);
                configService.UpdateConfig("MailUserName", mail_user_name);
                configService.UpdateConfig("MailPassword", mail_password);
                configService.UpdateConfig("MailDisplayName", mail_display_name);
                configService.UpdateConfig("SmtpSSL", smtp_SSL);

                return new JsonResultViewModel { success = true };

            }
            catch (Exception ex)
            {
                return GetExceptionJosn(ex);
            }


        }

        /// <summary>
        /// URL重写设置
        /// </summary>
        /// <returns></returns>
        [JsonAuthorizationFilter(Order = 1)]
        [JsonRuleFilter(VisitRule = UserRule.Editor, Order = 2)]
        public JsonResultViewModel RewritingConfig(string rewriting_url, string page_as_index, string page_name_for_index)
        {

            try
            {

                // The three settings are stored before the route file is rebuilt. page_as_index
                // must read "true" or "false", in any letter case, for bool.Parse. Otherwise
                // FormatException is raised after the settings were already updated.
                configService.UpdateConfig("PostRewriting", rewriting_url);
                configService.UpdateConfig("PageAsIndex", page_as_index);
                configService.UpdateConfig("PageNameForIndex", page_name_for_index);

                // CreateRouteConfig writes the route configuration from the new pattern and index
                // options. The new routes take effect only after the delayed restart below.
                RoutingConfiguartionBuilder.CreateRouteConfig(rewriting_url, bool.Parse(page_as_index), page_name_for_index);

                // The routes are read from PostRouting.xml at start, and Mono does not restart on changes
                // under App_Data by itself: restart the application, as the job monitor does, a second
                // later, so that this reply has gone out before the application domain is unloaded.
                System.Threading.Tasks.Task.Delay(1000).ContinueWith(t => HttpRuntime.UnloadAppDomain());

                return new JsonResultViewModel { success = true };

            }
            catch (Exception ex)
            {
                return GetExceptionJosn(ex);
            }


        }

        /// <summary>
        /// 缓存配置
        /// </summary>
        /// <returns></returns>
        [JsonAuthorizationFilter(Order = 1)]
        [JsonRuleFilter(VisitRule = UserRule.Editor, Order = 2)]
        public JsonResultViewModel CacheConfig(string cache_expire)
        {

            try
            {

                // The expiry value is stored as received.
                configService.UpdateConfig("CacheExpire", cache_expire);

                return new JsonResultViewModel { success = true };

            }
            catch (Exception ex)
            {
                return GetExceptionJosn(ex);
            }


        }

        /// <summary>
        /// 重置缓存
        /// </summary>
        /// <returns></returns>
        [JsonAuthorizationFilter(Order = 1)]
        [JsonRuleFilter(VisitRule = UserRule.Editor, Order = 2)]
        public JsonResultViewModel ClearCache()
        {

            try
            {

                // Expires the same three caches that content changes do, on demand.
                ResetCache();

                return new JsonResultViewModel { success = true };

            }
            catch (Exception ex)
            {
                return GetExceptionJosn(ex);
            }


        }



        #endregion


        #region 主题风格
        /// <summary>
        /// 主题风格首页
        /// </summary>
        /// <returns></returns>
        [AuthorizationFilter(Order = 1)]
        public ThemeManageViewModel Themes()
        {

            ThemeManageViewModel model = new ThemeManageViewModel();

            // Every subdirectory of ~/resources is treated as a theme. Its config.xml is read into
            // ThemeInfo, and its preview is addressed as SiteUrl +
            // /resources/<folder>/preview.png.
            string resourcesPath = System.Web.HttpContext.Current.Server.MapPath("~/resources");

            string[] themeDirs = System.IO.Directory.GetDirectories(resourcesPath);

            var config = configService.GetSite();

            foreach (string themeDir in themeDirs)
            {

                DirectoryInfo dirInfo = new DirectoryInfo(themeDir);

                if (dirInfo != null && (dirInfo.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    // The theme's folder name is what the Themes setting, ChangeTheme and
                    // DeleteTheme use.
                    string folder = dirInfo.Name;

                    string configFile = System.IO.Path.Combine(themeDir, "config.xml");

                    string previewUrl = config.SiteUrl + string.Format("/resources/{0}/preview.png", folder);

                    ThemeInfo themeinfo = new ThemeInfo { Folder = folder, Preview = previewUrl };

                    //读取配置
                    themeinfo.ReadConfig(configFile);

                    //比较当前主题
                    if (folder == config.Themes)
                    {
                        // The folder equal to the Themes setting, by exact case-sensitive match,
                        // becomes CurrentTheme and is kept out of the Themes list. If none
                        // matches, CurrentTheme stays unset.
                        model.CurrentTheme = themeinfo;
                    }
                    else
                    {
                        model.Themes.Add(themeinfo);
                    }


                }

            }

            return model;
        }

        /// <summary>
        /// 切换主题
        /// </summary>
        /// <returns></returns>
        [JsonAuthorizationFilter(Order = 1)]
        [JsonRuleFilter(VisitRule = UserRule.Editor, Order = 2)]
        public JsonResultViewModel ChangeTheme(string folder)
        {
            try
            {

                // Only the Themes setting is written. The folder name is stored as given.
                configService.UpdateConfig("Themes", folder);

                return new JsonResultViewModel { success = true };

            }
            catch (Exception ex)
            {
                return GetExceptionJosn(ex);
            }
        }

        /// <summary>
        /// 删除主题
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>
        [JsonAuthorizationFilter(Order = 1)]
        [JsonRuleFilter(VisitRule = UserRule.Editor, Order = 2)]
        public JsonResultViewModel DeleteTheme(string folder)
        {

            try
            {

                // A theme is a folder right under resources and Views/Themes: a name that is empty,
                // holds a path separator or is only dots names no theme.
                if (string.IsNullOrEmpty(folder) || folder.IndexOfAny(new[] { '/', '\\' }) >= 0 || folder.Trim('.').Length == 0)
                {
                    return new JsonResultViewModel { success = false, error = "删除失败，未找到待删除的主题" };
                }

                // The resources folder is removed first, then the view folder, both recursively.
                // If the second folder does not exist, Directory.Delete throws after the first is
                // gone, and the catch reports the error.
                System.IO.Directory.Delete(System.Web.HttpContext.Current.Server.MapPath(string.Format("~/resources/{0}", folder)), true);

                System.IO.Directory.Delete(System.Web.HttpContext.Current.Server.MapPath(string.Format("~/Views/Themes/{0}", folder)), true);

                return new JsonResultViewModel { success = true };

            }
            catch (Exception ex)
            {
                return GetExceptionJosn(ex);
            }


        }



        #endregion






        private JsonResultViewModel GetExceptionJosn(Exception ex)
        {
            // Builds the failure reply used by every catch block here: the exception message after
            // a fixed prefix, plus the stack trace in its own field.
            return new JsonResultViewModel { success = false, error = string.Format("系统错误：{0}", ex.Message), stacktrace = ex.StackTrace };
        }

        private JsonResultViewModel GetForbidenJson()
        {
            // Shared refusal reply used when the role or ownership checks fail.
            return new JsonResultViewModel { success = false, error = "抱歉，你没有足够的权限做此操作" };
        }

        private bool IsSameUser(IUsers u)
        {
            // Identity is decided by comparing user names with case-sensitive string equality, not
            // by ID.
            return userService.GetCurrentUser().UserName == u.UserName;
        }

        private void ResetCache()
        {
            // Marks the post list, page and common caches expired, so their next reads rebuild
            // them.
            IOCContainer.Instance.Resolve<PostViewListModelCache>().SetExpire();
            IOCContainer.Instance.Resolve<PageViewModelCache>().SetExpire();
            IOCContainer.Instance.Resolve<CommonCacheProcess>().SetExpire();
        }

        /// <summary>
        /// 权限判断
        /// </summary>
        private void CheckAuthorization()
        {

            var user = userService.GetCurrentUser();

            if (user == null || !user.IsAdmin())
            {
                Response.Redirect("ForbidenVisit");
            }

        }


        private bool IsAuthor()
        {
            // Reads the current user on each call. It is true only for the Author rule and false
            // when there is no user, so callers that compute isAdmin as !IsAuthor() treat every
            // other case as site-wide.
            var user = userService.GetCurrentUser();
            return user != null && user.UserRule == (int)UserRule.Author;
        }

        /// <summary>
        /// An author may change only its own posts and pages and the comments on them.
        /// </summary>
        private bool IsOthersPost(IPosts post)
        {
            // False for a null post, so callers check existence separately. For non-Authors it is
            // always false, so any other role may change any post.
            return post != null && IsAuthor() && !userService.GetCurrentUser().IsMyPost(post.PostAuthor);
        }
    }
}
