/*
 * Extension methods on the post section of DsEngine that fetch posts, pages and archive dates and
 * render them as anchor or li HTML strings. Lists mostly come from
 * CacheServices.CommonCacheProcess, and single posts from SF.PostService. All the PostLinkPartial
 * overloads end in the one taking an IPosts, title, fragment and attributes; the int overloads
 * first load the post by id. List renderers call the link renderers once per item and join the
 * results. Every link URL is the engine's site URL followed by a path that UrlHelper builds from
 * the current request context.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using ObsaLor.Interface.Model;
using ObsaLor.Mvc.ViewModels;
using System.Text;

namespace ObsaLor.Mvc.Extensions
{
    public static class _PostExtensions
    {
        /// <summary>
        /// These three typed accessors use as, so each returns null when the current view model is
        /// of another type.
        /// </summary>
        public static PostViewModel GetPostViewModel(this DsEngine._Post data)
        {
            return (data.Model as PostViewModel);
        }

        public static PageViewModel GetPageViewModel(this DsEngine._Post data)
        {
            return (data.Model as PageViewModel);
        }

        public static ViewModels.ModelList<PostViewListModel> GetPostViewListModel(this DsEngine._Post data)
        {
            return (data.Model as ModelList<PostViewListModel>);
        }

        /// <summary>
        /// 最近文章
        /// </summary>
        public static IList<IPosts> GetPostListOfRecent(this DsEngine._Post data, int count)
        {
            return CacheServices.CommonCacheProcess.GetPostListOfRecent(count);
        }

        /// <summary>
        /// 获取页面列表 (供侧边菜单使用，值升序获取，应该不会有很多...)
        /// </summary>
        public static IList<IPosts> GetPageList(this DsEngine._Post data)
        {
            return CacheServices.CommonCacheProcess.GetPageList();
        }

        public static IList<IPosts> GetPostListOfRss(this DsEngine._Post data)
        {
            // The RSS list is the recent-post list sized by the engine's RSS show count, so it
            // goes through the same cache path.
            return data.GetPostListOfRecent(data.Engine.GetRssShowCount());
        }

        /// <summary>
        /// 最热文章
        /// </summary>
        public static IList<IPosts> GetPostListOfHot(this DsEngine._Post data, int top)
        {
            return CacheServices.CommonCacheProcess.GetPostListOfHot(top);
        }

        public static IList<DateTime> GetPostDateList(this DsEngine._Post data)
        {
            return CacheServices.CommonCacheProcess.GetPostDateList();
        }

        public static IPosts GetPost(this DsEngine._Post data, int postId)
        {
            // Loads straight from SF.PostService on every call rather than from the cache.
            return SF.PostService.Get(postId);
        }

        /// <summary>
        /// 文章链接
        /// </summary>
        public static string PostLinkPartial(this DsEngine._Post data, IPosts post)
        {
            return data.PostLinkPartial(post, new { });
        }


        /// <summary>
        /// 文章链接
        /// </summary>
        public static string PostLinkPartial(this DsEngine._Post data, IPosts post, string linkTitle)
        {
            // A title with no fragment; a null or empty title still falls back to the post title
            // in the full overload.
            return data.PostLinkPartial(post, linkTitle, null, new { });
        }


        public static string PostLinkPartial(this DsEngine._Post data, IPosts post, object htmlAttributes)
        {
            // Null title and fragment, so the link shows the encoded post title and has no # part.
            return data.PostLinkPartial(post, null, null, htmlAttributes);
        }

        public static string PostLinkPartial(this DsEngine._Post data, IPosts post, string linkTitle, string forgment)
        {
            return data.PostLinkPartial(post, linkTitle, forgment, new { });
        }

        public static string PostLinkPartial(this DsEngine._Post data, IPosts post, string linkTitle, string forgment, object htmlAttributes)
        {
            var url = new UrlHelper(data.Html.ViewContext.RequestContext);

            TagBuilder link = new TagBuilder("a");
            // An empty or null title falls back to the post title, which is HTML-encoded as the
            // page links encode it; a given title is set as it is.
            link.InnerHtml = string.IsNullOrEmpty(linkTitle) ? data.Html.Encode(post.PostTitle) : linkTitle;


            // Caller attributes are merged before href, and MergeAttribute does not replace
            // existing keys, so an href in htmlAttributes wins over the computed one.
            link.MergeAttributes(new RouteValueDictionary(htmlAttributes));

            // The href is the site URL, then the post path, then an optional fragment. With
            // GetSiteUrl() returning S, URL_PostUrl returning P and forgment "comments", the href
            // is S + P + "#comments". A null or empty forgment adds nothing.
            link.MergeAttribute("href", data.Engine.GetSiteUrl() + url.URL_PostUrl(post) + (string.IsNullOrEmpty(forgment) ? "" : "#" + forgment));

            return link.ToString(TagRenderMode.Normal);
        }


        /// <summary>
        /// 文章链接
        /// </summary>
        public static string PostLinkPartial(this DsEngine._Post data, int postId)
        {
            return data.PostLinkPartial(postId, null, null, new { });
        }

        /// <summary>
        /// 文章链接
        /// </summary>
        public static string PostLinkPartial(this DsEngine._Post data, int postId, string linkTitle)
        {
            return data.PostLinkPartial(postId, linkTitle, null, new { });
        }

        public static string PostLinkPartial(this DsEngine._Post data, int postId, string linkTitle, string forgment)
        {

            return data.PostLinkPartial(postId, linkTitle, forgment, new { });
        }



        /// <summary>
        /// 文章链接
        /// </summary>
        public static string PostLinkPartial(this DsEngine._Post data, int postId, string linkTitle, string forgment, object htmlAttributes)
        {
            // Every int overload ends here, so each link rendered by id costs one SF.PostService
            // lookup.
            IPosts post = SF.PostService.Get(postId);

            return data.PostLinkPartial(post, linkTitle, forgment, htmlAttributes);
        }
        /// <summary>
        /// 最近列表 Li
        /// </summary>
        public static string PostOfRecentListPartial(this DsEngine._Post data, int count)
        {
            return data.PostOfRecentListPartial(count, null, new { });
        }

        /// <summary>
        /// 最近列表 Li
        /// </summary>
        /// <param name="className">ClassName</param>
        public static string PostOfRecentListPartial(this DsEngine._Post data, int count, string className)
        {
            return data.PostOfRecentListPartial(count, className, new { });
        }


        /// <summary>
        /// 最近列表 Li
        /// </summary>
        /// <param name="className">ClassName</param>
        /// <param name="htmlAttributes">li Html Attributes</param>
        public static string PostOfRecentListPartial(this DsEngine._Post data, int count, string className, object htmlAttributes)
        {
            // Posts come from the cached recent list, with count passed through unchanged.
            IList<IPosts> posts = data.GetPostListOfRecent(count);

            StringBuilder sb = new StringBuilder();

            foreach (var p in posts)
            {
                TagBuilder _li = new TagBuilder("li");

                // className is added before the caller attributes, and MergeAttributes keeps
                // existing keys. A "class" in htmlAttributes is therefore dropped when className
                // is non-empty and used only when it is empty.
                if (!string.IsNullOrEmpty(className))
                {
                    _li.AddCssClass(className);
                }

                _li.MergeAttributes(new RouteValueDictionary(htmlAttributes));
                // An empty title and fragment give each item the encoded post title and no
                // fragment.
                _li.InnerHtml = data.PostLinkPartial(p, "", "", new { });

                // AppendLine puts each li on its own line; PageListPartial below uses Append
                // instead.
                sb.AppendLine(_li.ToString(TagRenderMode.Normal));
            }

            return sb.ToString();
        }

        /// <summary>
        /// 页面链接
        /// </summary>
        public static string PageLinkPartial(this DsEngine._Post data, IPosts pagePost)
        {
            return data.PageLinkPartial(pagePost, new { });
        }
        /// <summary>
        /// 页面链接
        /// </summary>
        public static string PageLinkPartial(this DsEngine._Post data, IPosts pagePost, Object htmlAttributes)
        {
            var url = new UrlHelper(data.Html.ViewContext.RequestContext);

            TagBuilder link = new TagBuilder("a");
            // As in PostLinkPartial, caller attributes are merged before href, so a caller href
            // wins; the page title is always encoded.
            link.MergeAttributes(new RouteValueDictionary(htmlAttributes));
            link.InnerHtml = data.Html.Encode(pagePost.PostTitle);
            link.MergeAttribute("href", data.Engine.GetSiteUrl() + url.URL_PostUrl(pagePost));

            return link.ToString(TagRenderMode.Normal);
        }


        /// <summary>
        /// 页面列表
        /// </summary>
        public static string PageListPartial(this DsEngine._Post data)
        {
            return data.PageListPartial(null, null, new { });
        }


        /// <summary>
        /// 页面列表
        /// </summary>
        public static string PageListPartial(this DsEngine._Post data, string className, string curr_className)
        {
            return data.PageListPartial(className, curr_className, new { });
        }

        /// <summary>
        /// 页面列表
        /// </summary>
        /// <param name="curr_className">当前页面的样式</param>
        public static string PageListPartial(this DsEngine._Post data, string className, string curr_className, object linkAttributes)
        {

            IList<IPosts> list = data.GetPageList();

            StringBuilder sb = new StringBuilder();

            int currentId = 0;

            // The exact type is compared, so a model derived from PageViewModel is not treated as
            // a current page. With no match, currentId stays 0 and no item gets curr_className
            // unless a page has ID 0.
            if (data.Model.GetType() == typeof(PageViewModel))
            {
                currentId = (data.Model as PageViewModel).Post.ID;
            }


            foreach (var item in list)
            {
                TagBuilder _li = new TagBuilder("li");

                // The current page gets only curr_className and the others only className; an
                // empty name on either side leaves that li without a class.
                if (currentId == item.ID)
                {
                    if (!string.IsNullOrEmpty(curr_className))
                    {
                        _li.AddCssClass(curr_className);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(className))
                    {
                        _li.AddCssClass(className);
                    }
                }

                // Each li gets id "page-" plus the page ID, e.g. page-7. linkAttributes apply to
                // the inner anchor, not to the li.
                _li.MergeAttribute("id", "page-" + item.ID);

                _li.InnerHtml = data.PageLinkPartial(item, linkAttributes);

                // Append, not AppendLine: the li elements are joined with no line breaks.
                sb.Append(_li.ToString(TagRenderMode.Normal));
            }

            return sb.ToString();
        }

        #region 页面|Js Css rss调用
        /// <summary>
        /// 指定文章的评论 Rss 链接（可加入到页面head头调用）
        /// </summary>
        public static string PostRssLinkPartial(this DsEngine._Post data, IPosts post, string linkText)
        {
            return data.PostRssLinkPartial(post, linkText, new { });
        }

        /// <summary>
        /// 指定文章的评论 Rss 链接（可加入到页面head头调用）
        /// </summary>
        public static string PostRssLinkPartial(this DsEngine._Post data, IPosts post, string linkText, object htmlAttributes)
        {
            var url = new UrlHelper(data.Html.ViewContext.RequestContext);

            TagBuilder link = new TagBuilder("a");

            link.MergeAttributes(new RouteValueDictionary(htmlAttributes));

            // The href is the site URL followed by URL_PostCommentRssUrl(post); linkText is used
            // as markup without encoding.
            link.MergeAttribute("href", data.Engine.GetSiteUrl() + url.URL_PostCommentRssUrl(post));
            link.InnerHtml = linkText;

            return link.ToString(TagRenderMode.Normal);
        }

        #endregion


        /// <summary>
        /// 首页链接
        /// </summary>
        public static string HomeLinkPartial(this DsEngine data)
        {
            // Extends DsEngine itself rather than a section, and defaults to a fixed home link
            // text and no class.
            return data.HomeLinkPartial("首页", null);
        }
        /// <summary>
        /// 首页链接
        /// </summary>
        public static string HomeLinkPartial(this DsEngine data, string linkText)
        {
            return data.HomeLinkPartial(linkText, null);
        }
        /// <summary>
        /// 首页链接
        /// </summary>
        public static string HomeLinkPartial(this DsEngine data, string linkText, string className)
        {
            TagBuilder link = new TagBuilder("a");
            link.InnerHtml = linkText;
            // Attributes.Add throws on a duplicate key. The keys here are distinct and no caller
            // attributes are merged, so they cannot collide. The href is GetSiteUrl() alone.
            link.Attributes.Add("href", data.GetSiteUrl());
            link.Attributes.Add("title", "返回首页");

            if (!string.IsNullOrEmpty(className))
            {
                link.Attributes.Add("class", className);
            }

            return link.ToString(TagRenderMode.Normal);
        }

    }




}
