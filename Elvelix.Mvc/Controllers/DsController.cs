/*
 * An abstract base for the blog's MVC controllers that holds five services injected through its
 * constructor. Derived actions use its helpers to build view models for post lists, single posts,
 * pages and incoming trackback pings. Post and page models go through the PageViewModelCache
 * resolved from the container, and only first-comment-page, non-preview results are stored. Post
 * content is passed through ReplaceKeywordLink before it reaches the model, and every paged model
 * gets its page count from GetPageCount.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Elvelix.Interface.Model;
using Elvelix.Interface.Services;
using Elvelix.Mvc.CacheServices;
using Elvelix.Mvc.Filters;
using Elvelix.Mvc.Extensions;
using Elvelix.Mvc.ViewModels;

namespace Elvelix.Mvc.Controllers
{
    /// <summary>
    /// Every action of a derived controller first runs the install check, and any unhandled
    /// exception is rendered by ExceptionFilter.
    /// </summary>
    [ExceptionFilter]
    [InstallCheckFilter]
    public abstract class DsController : Controller
    {
        /// <summary>
        /// term service.
        /// </summary>
        protected readonly ITermService termService;

        /// <summary>
        /// config service.
        /// </summary>
        protected readonly ISysConfigService configService;

        /// <summary>
        /// post service.
        /// </summary>
        protected readonly IPostService postService;

        /// <summary>
        /// user service.
        /// </summary>
        protected readonly IUserService userService;

        /// <summary>
        /// comment service.
        /// </summary>
        protected readonly ICommentService commentService;
  
        /// <summary>
        /// constructor.
        /// </summary>
        /// <param name="termService">term service.</param>
        /// <param name="configService">config service.</param>
        /// <param name="postService">post service.</param>
        /// <param name="userService">user service.</param>
        /// <param name="commentService">comment service.</param>
        public DsController(
            ITermService termService,
            ISysConfigService configService,
            IPostService postService,
            IUserService userService,
            ICommentService commentService)
        {
            // The fields are readonly and assigned only here, so a derived controller must pass
            // all five services through its own constructor.
            this.termService = termService;
            this.configService = configService;
            this.postService = postService;
            this.userService = userService;
            this.commentService = commentService;
        }

        /// <summary>
        /// call back to get paged post model list of any classifies.
        /// </summary>
        protected ModelList<PostViewListModel> GetPostModelListByClassify(
            string classify,
            int pageNumber)
        {
            // The classify argument is a term name. The term's ID finds the classify record, and
            // that record's ID filters both the page of posts and the total count.
            ITerms term = this.termService.GetTermsByName(classify);
            ITerm_Classify term_classify = this.termService.GetClassifyByTermId(term.ID);
            // The lambdas are called later by GetPostModelList in this order: the post list first,
            // then the page size, then the count.
            ModelList<PostViewListModel> postViewListModelList = this.GetPostModelList(
                pageNumber,
                () => 
                    {
                        return this.configService.GetPostPageSize();
                    },
                () => 
                    {
                        return this.postService.GetListByClassify(term_classify.ID, pageNumber);
                    },
                () => 
                    {
                        return this.postService.GetCountByClassify(term_classify.ID);
                    });
            // The term is stored under the key "Term" for the view, and its name serves as both
            // the container and the title.
            postViewListModelList.AddItem<ITerms>(term, "Term");
            postViewListModelList.Container = term.TermName;
            postViewListModelList.ViewTitle = term.TermName;

            return postViewListModelList;
        }

        /// <summary>
        /// callback to get paged post list. 
        /// </summary>
        protected ModelList<PostViewListModel> GetPostModelList(
            int pageNumber,
            Func<int> pageSizeCall,
            Func<IList<IPosts>> postListCall,
            Func<int> recordCountCall)
        {
            ModelList<PostViewListModel> list = new ModelList<PostViewListModel>();

            // Each post then needs its own author, category and tag lookups, so a page of 10 posts
            // makes 30 further service calls.
            IList<IPosts> posts = postListCall();
            foreach (IPosts p in posts)
            {
                PostViewListModel model = new PostViewListModel();
                model.Post = p;
                model.Author = this.userService.GetUser(p.PostAuthor);
                model.Categories = this.termService.GetCategoryListByPost(p.ID);
                model.Tags = this.termService.GetTagListByPost(p.ID);

                // The content is rewritten on the post object itself, using that post's own tags.
                p.PostContent = this.ReplaceKeywordLink(p.PostContent, model.Tags);

                list.List.Add(model);
            }

            // For example, a page size of 10 and 25 matching posts gives 3 pages.
            list.PageCount = this.GetPageCount(pageSizeCall(), recordCountCall);
            list.PageNumber = pageNumber;

            return list;
        }

        /// <summary>
        /// get post model by post data.
        /// </summary>
        protected PostViewModel GetPostViewModel(
            PostData postData,
            int commentPageSize,
            bool isPreview)
        {
            PostViewModel model = null;
            PageViewModelCache cache = IOC.IOCContainer.Instance.Resolve<PageViewModelCache>();
            UserCache uCache = IOC.IOCContainer.Instance.Resolve<UserCache>();
            // Preview requests never read from or write to the cache, so a draft never reaches
            // other visitors. The cache holds a post by id or name alone, so only its first comment
            // page is cached.
            if (!isPreview && postData.CommentPage <= 1)
            {
                // A positive PostID makes the ID the cache key. Otherwise the ID is null and
                // ShortName is used.
                model = cache.Get(postData.PostID > 0 ? (int?)postData.PostID : null, postData.ShortName) as PostViewModel;
            }
            if (model == null)
            {
                model = new PostViewModel();

                if (postData.PostID > 0)
                {
                    // When both are given, the ID wins and ShortName is ignored.
                    model.Post = this.postService.Get(postData.PostID);
                }
                else
                {
                    model.Post = this.postService.Get(postData.ShortName);
                }

                // A post that is not found returns a model whose Post is null and whose other
                // fields are unset. It is never cached, so callers must test Post.
                if (model.Post == null)
                {
                    return model;
                }                

                model.Author = uCache.GetUser(model.Post.PostAuthor);

                model.Categories = this.termService.GetCategoryListByPost(model.Post.ID);
                model.Tags = this.termService.GetTagListByPost(model.Post.ID);
                model.CommentList = this.commentService.GetApprovedList(postData.CommentPage, model.Post.ID);
                // The page count comes from the post's stored Comments counter, not from the
                // length of the list loaded above.
                model.PageCount = this.GetPageCount(commentPageSize, model.Post.Comments);
                model.PageNumber = postData.CommentPage;
                // RelatedPosts is always an empty list here.
                model.RelatedPosts = new List<IPosts>();
                model.Trackbacks = this.commentService.GetTrackbacks(model.Post.ID);
                model.NextPost = this.postService.GetNextPost(model.Post.ID);
                model.PrevPost = this.postService.GetPrevPost(model.Post.ID);

                // Keyword links are added before caching, so the cached copy already contains
                // them.
                model.Post.PostContent = ReplaceKeywordLink(model.Post.PostContent, model.Tags);

                // This repeats the read condition, so a preview or a model for comment page 2 or
                // later never overwrites the cached entry.
                if (!isPreview && postData.CommentPage <= 1)
                {
                    cache.Set(model);
                }
            }
            return model;
        }

        /// <summary>
        /// get page model by page data.
        /// </summary>
        protected PageViewModel GetPageViewModel(PageData pageData, int commentPageSize)
        {
            // Pages share the post cache, keyed by a null ID and the page name.
            PageViewModelCache cache = IOC.IOCContainer.Instance.Resolve<PageViewModelCache>();
            UserCache uCache = IOC.IOCContainer.Instance.Resolve<UserCache>();
            // Pages are looked up by name alone, so only the first comment page is cached.
            PageViewModel page = pageData.PageNumbmer <= 1 ? cache.Get(null, pageData.PageName) : null;
            if (page == null)
            {
                page = new PageViewModel();
                // A page is fetched through the same name lookup that posts use for their short
                // name.
                page.Post = this.postService.Get(pageData.PageName);
                if (page.Post == null)
                {
                    // As with posts, a missing page returns an empty, uncached model.
                    return page;
                }

                page.Author = uCache.GetUser(page.Post.PostAuthor);

                // Unlike posts, pages get no categories, tags or neighbouring posts, and their
                // content is not passed through ReplaceKeywordLink.
                page.CommentList = this.commentService.GetApprovedList(pageData.PageNumbmer, page.Post.ID);
                page.Trackbacks = this.commentService.GetTrackbacks(page.Post.ID);
                page.PageCount = this.GetPageCount(commentPageSize, page.Post.Comments);
                page.PageNumber = pageData.PageNumbmer;

                if (pageData.PageNumbmer <= 1)
                    cache.Set(page);
            }

            return page;
        }

        /// <summary>
        /// get trackback data model.
        /// </summary>
        protected ViewModel GetTrackbackModel(IPosts post, IList<IComments> trackbacks, FormCollection form)
        {
            // The ErrorCode values are 0 when saved, 1 when the post or url is missing, and 2 when
            // saving threw. Every result carries IsPing set to true.
            if (post == null)
            {
                ViewModel model = new ViewModel();
                model.AddItem<bool>(true, "IsPing");
                model.AddItem<int>(1, "ErrorCode");
                model.AddItem<string>("post not found or missing!", "ErrorMessage");
                
                return model;
            }

            //must pass url param.
            string url = this.GetParameter(form, "url");
            // GetParameter HTML-encodes each value and turns a missing one into "".
            string title = this.GetParameter(form, "title");
            string blog_name = this.GetParameter(form, "blog_name");
            string excerpt = this.GetParameter(form, "excerpt");

            // Only url is required; an empty title, blog_name or excerpt is stored as "".
            if (string.IsNullOrEmpty(url))
            {
                ViewModel model = new ViewModel();
                model.AddItem<bool>(true, "IsPing");
                model.AddItem<int>(1, "ErrorCode");
                model.AddItem<string>("no url parameter found!", "ErrorMessage");

                return model;
            }

            // An existing trackback whose AuthorUrl equals url, ignoring case, is updated instead
            // of added again. A second ping from the same source therefore replaces the earlier
            // title and excerpt.
            IComments trackback = (trackbacks as List<IComments>).Where(p => 
            { 
                return string.Equals(p.AuthorUrl, url, StringComparison.OrdinalIgnoreCase); 
            }).FirstOrDefault();
            try
            {
                if (trackback == null)
                {
                    // A new trackback is approved at once, and the blog name is stored in
                    // AuthorEmail. The hash, agent and IP fields are empty.
                    trackback = new CommentsModel()
                    {
                        Author = title,
                        CommentContent = excerpt,
                        AuthorUrl = url,
                        AuthorEmail = blog_name,
                        AuthorHashedEmail = "",
                        AuthorArgent = "",
                        AuthorIP = "",
                        CommentStatus = (int)CommentStatus.Approved,
                        CommentTime = DateTime.Now,
                        CommentTimeGMT = DateTime.Now.ToUniversalTime(),
                        CommentType = (int)CommentType.Trackback,
                        ModifiedTime = DateTime.Now,
                        ModifiedTimeGMT = DateTime.Now.ToUniversalTime(),
                        PostID = post.ID
                    };

                    // The second argument is false for an insert here and true for the update
                    // below.
                    this.commentService.Save(trackback, false);
                }
                else
                {
                    // AuthorUrl and the original comment times are kept; only the title, excerpt,
                    // blog name and modified times change.
                    trackback.Author = title;
                    trackback.CommentContent = excerpt;
                    trackback.AuthorEmail = blog_name;
                    trackback.ModifiedTime = DateTime.Now;
                    trackback.ModifiedTimeGMT = DateTime.Now.ToUniversalTime();

                    this.commentService.Save(trackback, true);
                }

                ViewModel model = new ViewModel();
                model.AddItem<bool>(true, "IsPing");
                model.AddItem<int>(0, "ErrorCode");

                return model;
            }
            catch
            {
                // Any exception from Save becomes code 2 here instead of reaching ExceptionFilter.
                ViewModel model = new ViewModel();
                model.AddItem<bool>(true, "IsPing");
                model.AddItem<int>(2, "ErrorCode");
                model.AddItem<string>("Failed to save Trackback.", "ErrorMessage");

                return model;
            }
        }

        /// <summary>
        /// get page count.
        /// </summary>
        protected int GetPageCount(int pageSize, Func<int> recordCountCall)
        {
            // The count delegate is invoked exactly once.
            int recordCount = recordCountCall();
            return this.GetPageCount(pageSize, recordCount);
        }

        /// <summary>
        /// get page count.
        /// </summary>
        protected int GetPageCount(int pageSize, int recordCount)
        {
            // This is ceiling division: 25 records with size 10 gives 2+1=3, 20 gives 2, and 0
            // records gives 0. A pageSize of 0 throws DivideByZeroException.
            if (recordCount % pageSize != 0)
            {
                return recordCount / pageSize + 1;
            }

            return recordCount / pageSize;
        }

        /// <summary>
        /// get parameter.
        /// </summary>
        protected string GetParameter(NameValueCollection values, string parameterName)
        {
            // Values are HTML-encoded before they are returned, so "<b>" comes back as
            // "&lt;b&gt;".
            if (values[parameterName] != null)
            {
                return HttpUtility.HtmlEncode(values[parameterName]);
            }

            return "";
        }

        /// <summary>
        /// replace keyword to url link.
        /// </summary>
        protected string ReplaceKeywordLink(string content, IList<IView_TermClassifyWithRelationship> tags)
        {
            // Site settings are read on every call. When AutoLinkKeywords is off, the content
            // comes back unchanged.
            Site site = this.configService.GetSite();
            if (site.AutoLinkKeywords)
            {
                foreach (IView_TermClassifyWithRelationship tag in tags)
                {
                    //tagname.
                    string tagName = tag.TermName;
                    // Escaping makes a tag such as "C++" match literally instead of as a pattern.
                    string tagPattern = System.Text.RegularExpressions.Regex.Escape(tagName);

                    //contains the keyword string.
                    if (System.Text.RegularExpressions.Regex.IsMatch(
                        content, tagPattern, 
                        System.Text.RegularExpressions.RegexOptions.IgnoreCase) &&
                        !System.Text.RegularExpressions.Regex.IsMatch(
                        content, "<a[^>]+>" + tagPattern + "</a>", 
                        System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                    {
                        // Reached only when the tag occurs somewhere, ignoring case, and no <a
                        // ...>tag</a> with the tag as its whole text exists. Matches here uses no
                        // IgnoreCase, so only occurrences in the tag's exact case are collected.
                        System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(content, tagPattern);
                        // i holds the total length the inserted links have added so far, which
                        // moves the later match positions along.
                        int i = 0;
                        foreach (System.Text.RegularExpressions.Match match in matches)
                        {
                            // The link's text is the tag name, and its href is the site URL
                            // followed by the tag's route URL.
                            string link = string.Format("<a href='{0}' target='_blank'>{1}</a>", site.SiteUrl + this.Url.URL_TagUrl(tag), tagName);
                            // Each match is replaced once, at its index moved on by i, the length the
                            // links before it have added to the string being edited.
                            content = (new System.Text.RegularExpressions.Regex(System.Text.RegularExpressions.Regex.Escape(match.Value))).Replace(
                                content,
                                link,
                                1,
                                match.Index + i);

                            // For example, a 3-character tag replaced by a 40-character link adds
                            // 37, so a later match found at index 100 is now replaced at 137.
                            i += link.Length - match.Length;

                            // With LinkKeywordsFirstOnly set, only the first exact-case match of
                            // each tag is linked.
                            if (site.LinkKeywordsFirstOnly)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return content;
        }
    }
}
