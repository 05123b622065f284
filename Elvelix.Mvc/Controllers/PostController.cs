using System;
using System.Web.Mvc;
using Elvelix.Cache;
using Elvelix.Interface.Model;
using Elvelix.Interface.Services;
using Elvelix.IOC;
using Elvelix.Mvc.CacheServices;
using Elvelix.Mvc.ViewModels;

namespace Elvelix.Mvc.Controllers
{
    /// <summary>
    /// The blog's posts: the lists (front page, category, tag, month, search), the post feeds, a
    /// single post with its comments, trackbacks received by POST, and the info and 404 pages.
    /// The category, tag and month lists cache only their first page, keyed by the term or month.
    /// </summary>
    public class PostController : DsController
    {
        /// <summary>
        /// Resolved per use: before install the cache cannot be built (it reads the site settings).
        /// </summary>
        private PostViewListModelCache ListCache
        {
            get { return IOCContainer.Instance.Resolve<PostViewListModelCache>(); }
        }

        public PostController(ITermService termService, ISysConfigService configService, IPostService postService, IUserService userService, ICommentService commentService)
            : base(termService, configService, postService, userService, commentService)
        {
        }

        /// <summary>
        /// The newest published posts, page by page; with format RSS or ATOM the post feed.
        /// </summary>
        public ActionResult List(int? pageNumber, string format)
        {
            if (!string.IsNullOrEmpty(format))
            {
                var feed = new ViewModel();
                feed.AddItem(format.ToLower(), "FeedType");
                return View("Feed", feed);
            }
            int page = pageNumber ?? 1;
            var model = ListCache.PostListCache.Get(page);
            if (model == null)
            {
                model = GetPostModelList(page, () => configService.GetPostPageSize(),
                    () => postService.GetList(PostType.Post, PostStatus.Publish, page),
                    () => postService.GetCount(PostType.Post, PostStatus.Publish));
                ListCache.PostListCache.Set(page, model);
            }
            return View("List", model);
        }

        /// <summary>
        /// Posts whose title holds the key (the search form's "key" field).
        /// </summary>
        public ActionResult ListBySearch(string key, int pageNumber)
        {
            key = key ?? "";
            var model = GetPostModelList(pageNumber, () => configService.GetPostPageSize(),
                () => postService.GetListBySearch(PostType.Post, key, pageNumber),
                () => postService.GetCountBySearch(PostType.Post, key));
            model.ViewTitle = key;
            return View("List", model);
        }

        public ActionResult ListByCategory(CategoryData categoryData)
        {
            return ListByClassify(categoryData.CategoryName, categoryData.PageId, ListCache.PostListByCategoryCache);
        }

        public ActionResult ListByTag(TagData tagData)
        {
            return ListByClassify(tagData.TagName, tagData.PageId, ListCache.PostListByTagCache);
        }

        /// <summary>
        /// The posts of a month, or of a year when the month is absent.
        /// </summary>
        public ActionResult ListByArchive(ArchiveData archiveData)
        {
            DateTime start = new DateTime(archiveData.Year, archiveData.Month > 0 ? archiveData.Month : 1, 1);
            DateTime end = archiveData.Month > 0 ? start.AddMonths(1) : start.AddYears(1);
            // A year's list would share its key with January's, so only a month's first page is cached.
            bool cached = archiveData.Month > 0 && archiveData.Page <= 1;
            var model = cached ? ListCache.PostListByArchiveCache.Get(start) : null;
            if (model == null)
            {
                model = GetPostModelList(archiveData.Page, () => configService.GetPostPageSize(),
                    () => postService.GetListByPostTime(PostType.Post, start, end, archiveData.Page),
                    () => postService.GetCountByPostTime(PostType.Post, start, end));
                model.ViewTitle = start.ToString(archiveData.Month > 0 ? "yyyy-MM" : "yyyy");
                if (cached)
                {
                    ListCache.PostListByArchiveCache.Set(start, model);
                }
            }
            return View("List", model);
        }

        /// <summary>
        /// A single post with its comments page; with the route value rss its comment feed.
        /// </summary>
        public ActionResult Item(PostData postData)
        {
            var model = GetPostViewModel(postData, configService.GetCommentPageSize(), false);
            if (model.Post != null && model.Post.PostStatus != (int)PostStatus.Publish)
            {
                // A draft or private post is shown only to a signed-in user, and never cached.
                model = userService.GetCurrentUser() != null ? GetPostViewModel(postData, configService.GetCommentPageSize(), true) : new PostViewModel();
            }
            if (model.Post == null)
            {
                return RedirectToRoute("404");
            }
            postService.UpdateHits(model.Post);
            model.ViewTitle = model.Post.PostTitle;
            model.RemoveItem("FeedType");
            if (RouteData.Values["rss"] as string == "rss")
            {
                model.AddItem("rss", "FeedType");
                return View("CommentFeed", model);
            }
            return View("Item", model);
        }

        /// <summary>
        /// A POST to a post (or its trackback URL) is a trackback; the reply is the trackback XML.
        /// </summary>
        [AcceptVerbs(HttpVerbs.Post)]
        [ValidateInput(false)]
        public ActionResult Item(PostData postData, FormCollection form)
        {
            IPosts post = postData.PostID > 0 ? postService.Get(postData.PostID) : postService.Get(postData.ShortName);
            var model = GetTrackbackModel(post, post == null ? null : commentService.GetTrackbacks(post.ID), form);
            if (model.GetItem<int>("ErrorCode") == 0)
            {
                IOCContainer.Instance.Resolve<PageViewModelCache>().Remove(post.ID);
            }
            return View("Trackback", model);
        }

        /// <summary>
        /// Shows a message, such as why a comment was refused.
        /// </summary>
        public ViewModel Info(string msg)
        {
            return new NamedViewModel { ViewTitle = msg };
        }

        public ViewModel NotFound()
        {
            Response.StatusCode = 404;
            return new NamedViewModel { ViewTitle = "404" };
        }

        /// <summary>
        /// An unknown category or tag leads to the 404 page.
        /// </summary>
        private ActionResult ListByClassify(string name, int page, ExpiredDataCache<int, ModelList<PostViewListModel>> cache)
        {
            ITerms term = termService.GetTermsByName(name);
            if (term == null || termService.GetClassifyByTermId(term.ID) == null)
            {
                return RedirectToRoute("404");
            }
            var model = page <= 1 ? cache.Get(term.ID) : null;
            if (model == null)
            {
                model = GetPostModelListByClassify(name, page);
                if (page <= 1)
                {
                    cache.Set(term.ID, model);
                }
            }
            return View("List", model);
        }
    }
}
