/*
 * Builds the site's public and admin links from named routes, so views get URLs for posts, pages,
 * categories, tags, archives, feeds, sign-in and setup without hard-coded paths. URL_PostUrl is
 * the base for the pending, comment-RSS and trackback links, which only append a suffix to its
 * result. Most methods fill a route-data object (PageData, CategoryData, TagData, ArchiveData)
 * from a model and pass its ToString() as one route value. URL_PostUrl changes the current
 * request's route values, so later RouteUrl calls in the same request no longer see "commentpage"
 * or "rss".
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using System.Web.Routing;
using Elvelix.Interface.Model;
using System.Web;
using ObsaLor.Mvc;
 
namespace Elvelix.Mvc.Extensions
{
    public static class UrlHelperExtensions
    {
        /// <summary>
        /// Pages and posts use different routes. A page is addressed by its short name alone,
        /// always at page number 1. A post carries its ID, its short name and its full publish time
        /// down to the second.
        /// </summary>
        public static string URL_PostUrl(this UrlHelper urlHelper, IPosts post)
        {
            var url = ""; 
            if (post.PostType == (int)PostType.Page)
            {
                url = urlHelper.RouteUrl("Page", new { pageData = new PageData() { PageName = post.PostShortName, PageNumbmer = 1 }.ToString() });
            }
            else
            {
                // RouteUrl reuses ambient values from the current request. Removing these keeps a
                // comment page number or RSS flag from the page being viewed out of the generated
                // post link. The removal lasts for the rest of the request.
                urlHelper.RequestContext.RouteData.Values.Remove("commentpage");
                urlHelper.RequestContext.RouteData.Values.Remove("rss");
                url = urlHelper.RouteUrl("Post", new
                {
                    postid = post.ID,
                    shortname = post.PostShortName,
                    year = post.PostTime.Year,
                    month = post.PostTime.Month,
                    day = post.PostTime.Day,
                    hour = post.PostTime.Hour,
                    minute = post.PostTime.Minute,
                    second = post.PostTime.Second
                });

                // RouteUrl puts any route value the "Post" route does not use into a query string.
                // Cutting at the first '?' keeps only the path, so "/a/b?x=1" becomes "/a/b". The
                // page branch above is not trimmed this way.
                int index = url.IndexOf('?');
                if (index != -1)
                {
                    url = url.Substring(0, index);
                }
            }
            return url;
        }

        public static string URL_PostUrlWithPending(this UrlHelper urlHelper, IPosts post)
        {
            // Adds the pending flag as a new query string. For posts this relies on URL_PostUrl
            // having removed any query string, so the result holds a single '?'.
            return URL_PostUrl(urlHelper, post) + "?" + "isPending=true";
        }

        /// <summary>
        /// Category links always point to the first page of the category listing. The overload for
        /// IView_TermClassifyStat builds the same link.
        /// </summary>
        public static string URL_CategoryUrl(this UrlHelper urlHelper, IView_TermClassifyWithRelationship category)
        {
            var categoryUrl = new CategoryData();
            categoryUrl.CategoryName = category.TermShortName;
            categoryUrl.PageId = 1;
            return urlHelper.RouteUrl("category", new
            {
                categoryData = categoryUrl.ToString()
            });
        }



        /// <summary>
        /// Tag links set only the tag name on TagData and leave any other field at its default.
        /// </summary>
        public static string URL_TagUrl(this UrlHelper urlHelper, IView_TermClassifyWithRelationship tag)
        {
            var tagUrl = new TagData();
            tagUrl.TagName = tag.TermShortName;
            return urlHelper.RouteUrl("PageOfPostsByTag", new
            {
                tagData = tagUrl.ToString()
            });
        }



        public static string URL_CategoryUrl(this UrlHelper urlHelper, IView_TermClassifyStat category)
        {
            var categoryUrl = new   CategoryData();
            categoryUrl.CategoryName = category.TermShortName;
            categoryUrl.PageId = 1;
            return urlHelper.RouteUrl("category", new
            {
                categoryData = categoryUrl.ToString()
            });
        }

        public static string URL_TagUrl(this UrlHelper urlHelper, IView_TermClassifyStat tag)
        {
            var tagUrl = new TagData();
            tagUrl.TagName = tag.TermShortName;
            return urlHelper.RouteUrl("PageOfPostsByTag", new
            {
                tagData = tagUrl.ToString()
            });
        }

        /// <summary>
        /// The comment feed and trackback URLs are the post path plus a fixed segment. A post path
        /// P gives P + "/rss" here and P + "/trackback" below.
        /// </summary>
        public static string URL_PostCommentRssUrl(this UrlHelper urlHelper, IPosts post)
        {
            return URL_PostUrl(urlHelper, post) + "/rss";
        }

        public static string URL_PostTrackbackUrl(this UrlHelper urlHelper, IPosts post)
        {
            return URL_PostUrl(urlHelper, post) + "/trackback";
        }


        public static string URL_SignInUrl(this UrlHelper urlHelper)
        {
            return urlHelper.RouteUrl("SignIn", new { });
        }

        public static string URL_SignOutUrl(this UrlHelper urlHelper)
        {
            return urlHelper.RouteUrl("SignOut", new { });
        }

        public static string URL_SiteAdminUrl(this UrlHelper urlHelper)
        {
            return urlHelper.RouteUrl("Admin", new { action="Home"});
        }

        /// <summary>
        /// 地图地址
        /// </summary>
        /// <param name="urlHelper"></param>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <returns></returns>
        public static string URL_SiteMapUrl(this UrlHelper urlHelper, int year, int month)
        {
            return urlHelper.RouteUrl("SiteMap", new { year = year, month = month });
        }

        /// <summary>
        /// Archive
        /// </summary>
        /// <param name="urlHelper"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string URL_PostArchiveUrl(this UrlHelper urlHelper, DateTime date)
        {
            // Only the year and month of the date are kept. Any day in a month therefore gives the
            // same link to the first archive page.
            var archiveData = new ArchiveData();
            archiveData.Year = date.Year;
            archiveData.Month = date.Month;
            archiveData.Page = 1;
            return urlHelper.RouteUrl("PostsByArchive", new { archiveData = archiveData.ToString() });
        }


        public static string URL_AdminUrl(this UrlHelper urlHelper, string subUrl)
        {
            // Builds an absolute admin link from the site URL, then the admin route URL, then "/"
            // and subUrl. With site URL S, admin route A and subUrl "x", the result is S + A +
            // "/x". An empty subUrl leaves a trailing slash. The site settings are fetched on each
            // call.
            return string.Format("{2}{1}/{0}", subUrl,URL_SiteAdminUrl(urlHelper),SF.SysConfigService.GetSite().SiteUrl);
        }

        public static string URL_RssUrl(this UrlHelper urlHelper)
        {
            // The RSS and Atom links share one route and differ only in the format value.
            return urlHelper.RouteUrl("FormatedPosts", new { format = "RSS" });                 
        }

        public static string URL_AtomUrl(this UrlHelper urlHelper)
        {
            return urlHelper.RouteUrl("FormatedPosts", new { format = "ATOM" });
        }

        /// <summary>
        /// URL
        /// </summary>
        /// <param name="urlHelper"></param>
        /// <returns></returns>
        public static string URL_InstallUrl(this UrlHelper urlHelper)
        {
            // The setup links pass only a route name and no route values, so RouteUrl can still
            // reuse ambient values from the current request.
            return urlHelper.RouteUrl("Setup");
        }

        /// <summary>
        /// 安装中的config的URL
        /// </summary>
        /// <param name="urlHelper"></param>
        /// <returns></returns>
        public static string URL_InstallConfigUrl(this UrlHelper urlHelper)
        {
            return urlHelper.RouteUrl("SetupConfig");
        }

        /// <summary>
        /// 安装完成的URL
        /// </summary>
        /// <param name="urlHelper"></param>
        /// <returns></returns>
        public static string URL_InstallCompleteUrl(this UrlHelper urlHelper)
        {
            return urlHelper.RouteUrl("SetupComplete");
        }


    }
}
