using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Elvelix.IOC;
using Elvelix.Interface.Model;
using Elvelix.Interface.Services;
using Elvelix.Mvc;
using Elvelix.Mvc.CacheServices;
using ObsaLor.Mvc.CacheServices;
using Elvelix.Mvc.Extensions;
using Elvelix.Mvc.ViewModels;
using System.Web.Mvc;
using System.Web.Routing;

namespace Elvelix.Mvc.Extensions
{
    public static class _PostExtensions
    {
        /// <summary>
        /// 获取最近的文章列表
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <param name="count">显示数量</param>
        /// <returns>文章列表</returns>
        public static IList<IPosts> GetPostListOfRecent(this DsEngine._Post data, int count)
        {
            // Each call resolves the cache service from the container, so the list comes from the
            // cache and not straight from the post service.
            var cacheProcess = IOCContainer.Instance.Resolve<CommonCacheProcess>();
            return cacheProcess.GetPostListOfRecent(count);
        }

        /// <summary>
        /// 获取页面列表
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <returns>页面列表</returns>
        public static IList<IPosts> GetPageList(this DsEngine._Post data)
        {
            var cacheProcess = IOCContainer.Instance.Resolve<CommonCacheProcess>();
            return cacheProcess.GetPageList();
        }

        /// <summary>
        /// 获取最新文章列表用于rss订阅显示
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <returns>文章列表</returns>
        public static IList<IPosts> GetPostListOfRss(this DsEngine._Post data)
        {
            // The feed length is the site's RssShowPosts setting, taken from the same cached
            // recent-post list.
            return data.GetPostListOfRecent(data.Engine.GetRssShowCount());
        }

        /// <summary>
        /// 获取热门文章列表
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <param name="top">前top排名</param>
        /// <returns>热门文章列表</returns>
        public static IList<IPosts> GetPostListOfHot(this DsEngine._Post data, int top)
        {
            var cacheProcess = IOCContainer.Instance.Resolve<CommonCacheProcess>();
            return cacheProcess.GetPostListOfHot(top);
        }

        /// <summary>
        /// 获取发布过文章的时间列表(按月)
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <returns>时间列表</returns>
        public static IList<DateTime> GetPostDateList(this DsEngine._Post data)
        {
            var cacheProcess = IOCContainer.Instance.Resolve<CommonCacheProcess>();
            return cacheProcess.GetPostDateList();
        }

        /// <summary>
        /// 获取文章
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <param name="postId">文章ID</param>
        /// <returns>文章</returns>
        public static IPosts GetPost(this DsEngine._Post data, int postId)
        {
            var postService = IOCContainer.Instance.Resolve<IPostService>();
            // This call bypasses the cache and goes to the post service on every call.
            return postService.Get(postId);
        }

        /// <summary>
        /// 获取文章的链接
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <param name="post">文章实体</param>
        /// <returns>链接内容</returns>
        public static string PostLinkPartial(this DsEngine._Post data, IPosts post)
        {
            return data.PostLinkPartial(post, new { });
        }

        /// <summary>
        /// 获取文章的链接
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <param name="post">文章实体</param>
        /// <param name="linkTitle">链接文本</param>
        /// <returns>链接内容</returns>
        public static string PostLinkPartial(this DsEngine._Post data, IPosts post, string linkTitle)
        {
            return data.PostLinkPartial(post, linkTitle, null, new { });
        }

        /// <summary>
        /// 获取文章的链接
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <param name="post">文章实体</param>
        /// <param name="htmlAttributes">link的params</param>
        /// <returns>链接内容</returns>
        public static string PostLinkPartial(this DsEngine._Post data, IPosts post, object htmlAttributes)
        {
            return data.PostLinkPartial(post, null, null, htmlAttributes);
        }

        /// <summary>
        /// 获取文章的链接
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <param name="post">文章实体</param>
        /// <param name="linkTitle">链接文本</param>
        /// <param name="forgment">文章段落标记</param>
        /// <returns>链接内容</returns>
        public static string PostLinkPartial(this DsEngine._Post data, IPosts post, string linkTitle, string forgment)
        {
            return data.PostLinkPartial(post, linkTitle, forgment, new { });
        }

        /// <summary>
        /// 获取文章的链接
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <param name="post">文章实体</param>
        /// <param name="linkTitle">链接文本</param>
        /// <param name="forgment">文章段落标记</param>
        /// <param name="htmlAttributes">link的params</param>
        /// <returns>链接内容</returns>
        public static string PostLinkPartial(this DsEngine._Post data, IPosts post, string linkTitle, string forgment, object htmlAttributes)
        {
            UrlHelper url = new UrlHelper(data.Html.ViewContext.RequestContext);
            var tb = new TagBuilder("a");
            // An empty or null linkTitle falls back to the post title, which is HTML-encoded as
            // PageLinkPartial encodes it; a given linkTitle is set as it is.
            tb.InnerHtml = string.IsNullOrEmpty(linkTitle) ? data.Html.Encode(post.PostTitle) : linkTitle;
            // Caller attributes are merged first, so the href set next replaces any href they
            // contain.
            tb.MergeAttributes(new RouteValueDictionary(htmlAttributes));
            // The fragment is appended after "#" only when it is non-empty, so a post URL never
            // ends in a bare "#".
            tb.MergeAttribute("href", string.Concat(data.Engine.GetSiteUrl(false) + url.URL_PostUrl(post), string.IsNullOrEmpty(forgment) ? "" : "#" + forgment));
            return tb.ToString(TagRenderMode.Normal);
        }

        /// <summary>
        /// 获取文章的链接
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <param name="postId">文章ID</param>
        /// <returns>链接内容</returns>
        public static string PostLinkPartial(this DsEngine._Post data, int postId)
        {
            return data.PostLinkPartial(postId, null, null, new { });
        }

        /// <summary>
        /// 获取文章的链接
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <param name="postId">文章ID</param>
        /// <param name="linkTitle">链接文本</param>
        /// <returns>链接内容</returns>
        public static string PostLinkPartial(this DsEngine._Post data, int postId, string linkTitle)
        {
            return data.PostLinkPartial(postId, linkTitle, null, new { });
        }

        /// <summary>
        /// 获取文章的链接
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <param name="postId">文章ID</param>
        /// <param name="linkTitle">链接文本</param>
        /// <param name="forgment">文章段落标记</param>
        /// <returns>链接内容</returns>
        public static string PostLinkPartial(this DsEngine._Post data, int postId, string linkTitle, string forgment)
        {
            return data.PostLinkPartial(postId, linkTitle, forgment, new { });
        }

        /// <summary>
        /// 获取文章的链接
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <param name="postId">文章ID</param>
        /// <param name="linkTitle">链接文本</param>
        /// <param name="forgment">文章段落标记</param>
        /// <param name="htmlAttributes">link的params</param>
        /// <returns>链接内容</returns>
        public static string PostLinkPartial(this DsEngine._Post data, int postId, string linkTitle, string forgment, object htmlAttributes)
        {
            IPostService postService = IOCContainer.Instance.Resolve<IPostService>();
            // The post is loaded through the service and not the cache. The link overload then
            // dereferences it.
            var post = postService.Get(postId);

            return data.PostLinkPartial(post, linkTitle, forgment, htmlAttributes);
        }

        /// <summary>
        /// 获取热门文章列表 模板内容
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <param name="top">前top排名</param>
        /// <returns>模板内容</returns>
        public static string HotPostListPartial(this DsEngine._Post data, int top)
        {
            StringBuilder result = new StringBuilder();
            var postList = data.GetPostListOfHot(top);

            ///填充热门文章内容
            foreach (var post in postList)
            {
                // Each item reads "<link> - N Views", where N is the post's hit count.
                TagBuilder li = new TagBuilder("li")
                {
                    InnerHtml = string.Format("{0} - {1} Views", data.PostLinkPartial(post), post.Hits)
                };
                result.AppendLine(li.ToString(TagRenderMode.Normal));
            }

            return result.ToString();
        }

        /// <summary>
        /// 获取最近的文章列表 模板内容
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <param name="count">显示数量</param>
        /// <returns>模板内容</returns>
        public static string PostOfRecentListPartial(this DsEngine._Post data, int count)
        {
            return data.PostOfRecentListPartial(count, null, new { });
        }

        /// <summary>
        /// 获取最近的文章列表 模板内容
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <param name="count">显示数量</param>
        /// <param name="className">css类名</param>
        /// <returns>模板内容</returns>
        public static string PostOfRecentListPartial(this DsEngine._Post data, int count, string className)
        {
            return data.PostOfRecentListPartial(count, className, new { });
        }

        /// <summary>
        /// 获取最近的文章列表 模板内容
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <param name="count">显示数量</param>
        /// <param name="className">css类名</param>
        /// <param name="htmlAttributes">link的params</param>
        /// <returns>模板内容</returns>
        public static string PostOfRecentListPartial(this DsEngine._Post data, int count, string className, object htmlAttributes)
        {
            var postList = data.GetPostListOfRecent(count);

            ///填充文章内容
            StringBuilder result = new StringBuilder();
            foreach (var post in postList)
            {
                var li = new TagBuilder("li");
                if (!string.IsNullOrEmpty(className))
                {
                    // The class is added before the attributes are merged. MergeAttributes does
                    // not replace existing keys, so a class inside htmlAttributes is ignored
                    // whenever className is set.
                    li.AddCssClass(className);
                }
                li.MergeAttributes(new RouteValueDictionary(htmlAttributes));
                // Empty strings make the link show the post title and carry no fragment.
                li.InnerHtml = data.PostLinkPartial(post, "", "");
                result.AppendLine(li.ToString(TagRenderMode.Normal));
            }

            return result.ToString();
        }

        /// <summary>
        /// 获取页面的链接
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <param name="pagePost">页面的文章实体</param>
        /// <returns>链接内容</returns>
        public static string PageLinkPartial(this DsEngine._Post data, IPosts pagePost)
        {
            return data.PageLinkPartial(pagePost, new { });
        }

        /// <summary>
        /// 获取页面的链接
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <param name="pagePost">页面的文章实体</param>
        /// <param name="htmlAttributes">link的params</param>
        /// <returns>链接内容</returns>
        public static string PageLinkPartial(this DsEngine._Post data, IPosts pagePost, object htmlAttributes)
        {
            UrlHelper url = new UrlHelper(data.Html.ViewContext.RequestContext);
            TagBuilder link = new TagBuilder("a");
            link.MergeAttributes(new RouteValueDictionary(htmlAttributes));
            // The page title is HTML-encoded here, as PostLinkPartial encodes the post title.
            link.InnerHtml = data.Html.Encode(pagePost.PostTitle);
            link.MergeAttribute("href", data.Engine.GetSiteUrl(false) + url.URL_PostUrl(pagePost));

            return link.ToString(TagRenderMode.Normal);
        }

        /// <summary>
        /// 获取页面列表
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <returns>模板内容</returns>
        public static string PageListPartial(this DsEngine._Post data)
        {
            return data.PageListPartial(null, null, new { });
        }

        /// <summary>
        /// 获取页面列表
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <param name="className">CSS类名</param>
        /// <returns>模板内容</returns>
        public static string PageListPartial(this DsEngine._Post data, string className, string curr_className)
        {
            return data.PageListPartial(className, curr_className, new { });
        }

        public static string PageListPartial(this DsEngine._Post data, string className, string curr_className, object linkAttributes)
        {
            var pagePostList = data.GetPageList();

            StringBuilder result = new StringBuilder();

            /// 若是页面文章，则用页面文章ID；否则为 0；用于在首页时匹配不到curr_className
            int selectedPostId = 0;
            // The exact-type test means only a PageViewModel marks a current page. ID 0 is assumed
            // never to belong to a real page, so nothing is highlighted on other views.
            if (data.Model.GetType() == typeof(PageViewModel))
            {
                selectedPostId = (data.Model as PageViewModel).Post.ID;
            }

            foreach (var pagePost in pagePostList)
            {
                var li = new TagBuilder("li");
                // The current page gets only curr_className and the other pages get only
                // className. Neither class is added when it is empty.
                if (selectedPostId == pagePost.ID)
                {
                    if (!string.IsNullOrEmpty(curr_className))
                    {
                        li.AddCssClass(curr_className);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(className))
                    {
                        li.AddCssClass(className);
                    }
                }
                // The id "page-<ID>" is unique per page and gives themes a stable hook for
                // styling.
                li.MergeAttribute("id", "page-" + pagePost.ID);
                li.InnerHtml = data.PageLinkPartial(pagePost, linkAttributes);

                result.Append(li.ToString(TagRenderMode.Normal));
            }

            return result.ToString();
        }

        /// <summary>
        /// 获取文章评论的RSS订阅链接
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <param name="post">文章实体</param>
        /// <param name="linkText">链接文本</param>
        /// <returns>链接内容</returns>
        public static string PostRssLinkPartial(this DsEngine._Post data, IPosts post, string linkText)
        {
            return data.PostRssLinkPartial(post, linkText, null);
        }

        /// <summary>
        /// 获取文章评论的RSS订阅链接
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <param name="post">文章实体</param>
        /// <param name="linkText">链接文本</param>
        /// <param name="htmlAttributes">link的params</param>
        /// <returns>链接内容</returns>
        public static string PostRssLinkPartial(this DsEngine._Post data, IPosts post, string linkText, object htmlAttributes)
        {
            UrlHelper _url = new UrlHelper(data.Html.ViewContext.RequestContext);
            TagBuilder tb = new TagBuilder("a");
            tb.MergeAttributes(new RouteValueDictionary(htmlAttributes));
            // The link points to the post's comment feed, not the site-wide RSS feed.
            tb.MergeAttribute("href", data.Engine.GetSiteUrl(false) + _url.URL_PostCommentRssUrl(post));
            // linkText is set as raw HTML, so callers may pass markup but must encode any user
            // text themselves.
            tb.InnerHtml = linkText;
            return tb.ToString(TagRenderMode.Normal);
        }

        /// <summary>
        /// 获取首页的链接
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <returns>链接内容</returns>
        public static string HomeLinkPartial(this DsEngine data)
        {
            return data.HomeLinkPartial("首页", null);
        }

        /// <summary>
        /// 获取首页的链接
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <param name="linkText">链接文本</param>
        /// <returns>链接内容</returns>
        public static string HomeLinkPartial(this DsEngine data, string linkText)
        {
            return data.HomeLinkPartial(linkText, null);
        }

        /// <summary>
        /// 获取首页的链接
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <param name="linkText">链接文本</param>
        /// <param name="className">css类名</param>
        /// <returns>链接内容</returns>
        public static string HomeLinkPartial(this DsEngine data, string linkText, string className)
        {
            TagBuilder tb = new TagBuilder("a");
            tb.InnerHtml = linkText;
            // The target is always the site root, which is the same as GetSiteUrl(false).
            tb.Attributes.Add("href", data.GetSiteUrl(false));
            tb.Attributes.Add("title", "返回首页");
            // The class is added only when non-empty, because Attributes.Add would otherwise emit
            // an empty class attribute.
            if (!string.IsNullOrEmpty(className))
            {
                tb.Attributes.Add("class", className);
            }
            return tb.ToString(TagRenderMode.Normal);
        }

    }
}
