/*
 * Extension methods on DsEngine that build strings for views: absolute URLs, dates shifted by the
 * site time zone, page titles, Gravatar image tags, head links, the login or admin menu and
 * pagination markup. Most of them read settings through GetSite, which takes the Site from the
 * engine's Model. Absolute links come from prefixing GetSiteUrl to a relative path made by a
 * UrlHelper over the current request context. HTML is returned as plain strings built with
 * TagBuilder or StringBuilder. The PagerPartial overloads chain: the URL overload builds a format
 * template, and the template overload lays out the page numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web.Routing;
using System.Text;
using System.Xml;

using Elvelix.Mvc.ViewModels;
using Elvelix.Interface.Model;
using System.Collections;
using Elvelix.Interface.Services;
using Elvelix.Mvc.Extensions;

namespace Elvelix.Mvc.Extensions
{
    public static class DsEngineExtensions
    {
        /// <summary>
        /// 获取当前规范URL
        /// </summary>
        /// <param name="data">引擎实体</param>
        /// <returns>当前规范URL</returns>
        public static string GetCanonicalPath(this DsEngine data)
        {
            return "http://" + data.Html.ViewContext.HttpContext.Request.Url.Host + data.Html.ViewContext.HttpContext.Request.Url.AbsolutePath;
        }
        /// <summary>
        /// 用户是否能登陆后台
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <returns>是否有权限</returns>
        public static bool CanAccessAdmin(this DsEngine data)
        {
            // This is false when there is no model; otherwise it is the user's CanAccessAdmin
            // flag, so Model.User must be set whenever Model is.
            return data.Model != null && data.Model.User.CanAccessAdmin;
        }
        /// <summary>
        /// 是否用户匿名访问
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <returns>是否匿名</returns>
        public static bool IsAnonymousUser(this DsEngine data)
        {
            // This is true only when a model exists, the base user has a non-empty DisplayName and
            // the user lacks admin access.
            return data.Model != null && !string.IsNullOrEmpty(data.Model.User.BaseUser.DisplayName) && !data.Model.User.CanAccessAdmin;
        }
        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <returns>用户信息</returns>
        public static IUserBase GetUser(this DsEngine data)
        {
            // Without a model a new UserBase is returned, so callers always get an object to read
            // from.
            if (data.Model != null)
            {
                return data.Model.User.BaseUser;
            }
            return new UserBase();
        }
        /// <summary>
        /// 当前评论是否为待审核
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <returns>是否为待审核</returns>
        public static bool CommentIsPending(this DsEngine data)
        {
            // The Request indexer searches the query string, form, cookies and server variables,
            // so any non-empty "isPending" value counts, including "0" or "false".
            return !string.IsNullOrEmpty(data.Html.ViewContext.RequestContext.HttpContext.Request["isPending"]);
        }

        public static string GetElvelixUrl(this DsEngine data)
        {
            return "http://www.blogengine.example";
        }

        /// <summary>
        /// 获取站点地图URL
        /// </summary>
        /// <param name="data">引擎实体</param>
        /// <returns>站点地图URL</returns>
        public static string GetSitemapPath(this DsEngine data)
        {
            UrlHelper url = new UrlHelper(data.Html.ViewContext.RequestContext);
            // The named route gives a path relative to the application, which is appended to the
            // site URL without adding a separator.
            string relativePath = url.RouteUrl("SiteMapXML");
            return data.GetSiteUrl(false) + relativePath;
        }

        public static string GetAbsolutePath(this DsEngine data, string routeUrl)
        {
            return data.GetSiteUrl(false) + routeUrl;
        }

        public static string GetFormatedDate(this DsEngine data, DateTime gmtDate)
        {
            // This overload formats with the date pattern only and no time.
            return data.GetFormatedDate(gmtDate, false);
        }

        /// <summary>
        /// 获取格式化的时间显示
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <param name="gmtDate">时间</param>
        /// <param name="withTime">显示不显示时间</param>
        /// <returns>格式化的时间</returns>
        public static string GetFormatedDate(this DsEngine data, DateTime gmtDate, bool withTime)
        {
            string dataFormat = data.GetSite().DateFormat;

            ///是否显示时间
            if (withTime)
            {
                // The two site patterns are joined by a space; DateFormat "yyyy-MM-dd" with
                // TimeFormat "HH:mm" gives "yyyy-MM-dd HH:mm".
                dataFormat = string.Format("{0} {1}", data.GetSite().DateFormat, data.GetSite().TimeFormat);
            }

            return data.GetFormatedDate(gmtDate, dataFormat);
        }

        /// <summary>
        /// 获取格式化的时间显示
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <param name="gmtDate">当前时间</param>
        /// <param name="format">格式化的内容</param>
        /// <returns>格式化后的时间</returns>
        public static string GetFormatedDate(this DsEngine data, DateTime gmtDate, string format)
        {
            // TimeZone is added as an hour offset to the GMT value, so 02:00 GMT with TimeZone 8
            // prints as 10:00. ToString then applies format under the current culture.
            gmtDate = gmtDate.AddHours(data.GetSite().TimeZone);
            return gmtDate.ToString(format);
        }

        public static string GetFormateDateForRss(this DsEngine data, DateTime gmtDate)
        {
            // "R" is the RFC 1123 pattern, which always ends in the literal "GMT", so the GMT
            // value is printed as it is.
            return gmtDate.ToString("R");
        }

        public static string GetFormateDateForUseXml(this DsEngine data, DateTime gmtDate)
        {
            // The GMT value is printed as UTC with the "Z" suffix, whatever its Kind.
            return XmlConvert.ToString(DateTime.SpecifyKind(gmtDate, DateTimeKind.Utc), XmlDateTimeSerializationMode.Utc);
        }

        public static string GetSummaryText(this DsEngine data, string orgText, int length)
        {
            // When no marker is given, ".." is the cut marker.
            return data.GetSummaryText(orgText, length, "..");
        }

        /// <summary>
        /// 获取简介内容
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <param name="orgText">原始字符串</param>
        /// <param name="length">简介长度</param>
        /// <returns>简介内容</returns>
        public static string GetSummaryText(this DsEngine data, string orgText, int length, string cutStr)
        {
            // Markup removal runs before the cut, so length and cutStr apply to the output of
            // RemoveHtmlCode rather than to the raw HTML.
            string cleanHmtl = HtmlDeal.RemoveHtmlCode(orgText);
            return StringHelper.CutRight(cleanHmtl, length, cutStr);
        }

        /// <summary>
        /// 获取站点信息
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <returns>站点信息</returns>
        public static Site GetSite(this DsEngine data)
        {
            // This returns null when there is no model, so each method here that reads a property
            // from the result needs a model to be present.
            if (data.Model != null)
            {
                return data.Model.Site;
            }
            return null;
        }

        public static string GetBlogName(this DsEngine data)
        {
            return data.GetSite().BlogName;
        }

        public static string GetBlogDescription(this DsEngine data)
        {
            return data.GetSite().BlogDesc;
        }

        public static string GetThemeName(this DsEngine data)
        {
            return data.GetSite().Themes;
        }

        public static string GetSharedScriptsUrl(this DsEngine data, string script)
        {
            return string.Format("{0}/Scripts/{1}", data.GetSiteUrl(false), script);
        }

        public static string GetResourcesUrl(this DsEngine data, string path)
        {
            // The theme segment is Site.Themes, so theme "default" and path "favicon.ico" give
            // "{SiteUrl}/resources/default/favicon.ico".
            return string.Format("{0}/resources/{1}/{2}", data.GetSiteUrl(false), data.GetThemeName(), path);
        }

        /// <summary>
        /// With blogUrl the FormatedPosts route is generated with an empty format, which gives the
        /// post-listing root under the site URL. Otherwise this is SiteUrl unchanged.
        /// </summary>
        public static string GetSiteUrl(this DsEngine data, bool blogUrl)
        {
            if (blogUrl)
            {
                UrlHelper url = new UrlHelper(data.Html.ViewContext.RequestContext);
                string relativePath = url.RouteUrl("FormatedPosts", new { format = "" });
                return data.GetSite().SiteUrl + relativePath;
            }
            else
            {
                return data.GetSite().SiteUrl;
            }
        }

        public static string GetMetaKeywords(this DsEngine data)
        {
            // Tags replace the site keywords only when this setting is on and the model's runtime
            // type is exactly PostViewModel. A subclass does not match the GetType comparison.
            if (data.Model.Site.GenerateKeywordsOnPostPage)
            {
                if (data.Model.GetType() == typeof(PostViewModel))
                {
                    var tags = new List<string>();
                    IList<IView_TermClassifyWithRelationship> postTags = data.Term.GetTagListByPost((data.Model as PostViewModel).Post);
                    // A post with no tags falls through to the site-wide MetaKeywords.
                    if (postTags.Count > 0)
                    {
                        foreach (IView_TermClassifyWithRelationship tag in postTags)
                        {
                            tags.Add(tag.TermName);
                        }

                        // For example, tags "c#" and "mvc" give "c#,mvc", with no space after the
                        // comma.
                        return string.Join(",", tags.ToArray());
                    }
                }
            }
            return data.Model.Site.MetaKeywords;
        }

        public static string GetMetaDescription(this DsEngine data)
        {
            return data.Model.Site.MetaDescription;
        }

        public static string GetRssUrl(this DsEngine data)
        {
            UrlHelper url = new UrlHelper(data.Html.ViewContext.RequestContext);
            return data.GetSiteUrl(false) + url.URL_RssUrl();
        }

        public static string GetAtomUrl(this DsEngine data)
        {
            UrlHelper url = new UrlHelper(data.Html.ViewContext.RequestContext);
            return data.GetSiteUrl(false) + url.URL_AtomUrl();
        }

        /// <summary>
        /// 获取Xpress版本号
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <returns>Xpress版本号</returns>
        public static string GetVersion(this DsEngine data)
        {
            return "Elvelix 2.1.1";
        }

        public static string GetTitle(this DsEngine data, params string[] titles)
        {
            Site site = data.GetSite();

            // With no titles, the blog name is returned as stored, without the Encode that the
            // other path applies.
            if (titles == null || titles.Length == 0)
            {
                return site.BlogName;
            }

            StringBuilder strTitle = new StringBuilder(50);
            List<string> allTitle = titles.ToList();

            /// 删除空项
            allTitle.RemoveAll(p => string.IsNullOrEmpty(p));
            // The titles are appended last to first, each followed by the splitter. Titles
            // ("Tech", "My Post") with splitter "-" and blog "Blog" give "My Post - Tech - Blog".
            for (int i = allTitle.Count - 1; i >= 0; i--)
            {
                strTitle.Append(allTitle[i]);
                strTitle.Append(" " + site.TitleSpliter + " ");
            }

            strTitle.Append(site.BlogName);

            // The whole title is encoded, including the splitter and the blog name.
            return data.Html.Encode(strTitle.ToString());
        }

        public static bool GetIsRssShowContent(this DsEngine data)
        {
            return data.GetSite().RssShowContent;
        }

        public static int GetRssShowCount(this DsEngine data)
        {
            return data.GetSite().RssShowPosts;
        }

        public static string Gravatar(this DsEngine data, string size, object htmlAttributes)
        {
            // The hash comes from HashedEmail, or else from hashing Email; the name comes from
            // DisplayName, or else Name. When User is null both come out null, and the final
            // overload substitutes "@" and "Mrs.Gravatar".
            return data.Gravatar(data.Model.User?.HashedEmail ?? data.Model.User?.Email.ComputeHash(), data.Model.User?.DisplayName ?? data.Model.User?.Name, size, data.Model.Site.GravatarDefault, htmlAttributes);
        }

        public static string Gravatar(this DsEngine data, IComments comment, string size)
        {
            // When no stored hash exists, the email is lower-cased before hashing, and no extra
            // attributes are passed. The default image comes from the site setting in the next
            // overload down.
            return data.Gravatar(comment.AuthorHashedEmail ?? comment.AuthorEmail.ToLower().ComputeHash(), comment.Author, size, null);
        }

        public static string Gravatar(this DsEngine data, IComments comment, string size, object htmlAttributes)
        {
            return data.Gravatar(comment.AuthorHashedEmail ?? comment.AuthorEmail.ToLower().ComputeHash(), comment.Author, size, htmlAttributes);
        }

        public static string Gravatar(this DsEngine data, string hashedEmail, string username, string size, object htmlAttributes)
        {
            return data.Gravatar(hashedEmail, username, size, data.Model.Site.GravatarDefault, htmlAttributes);
        }

        public static string Gravatar(this DsEngine data, string id, string name, string size, string defaultImage, object htmlAttributes)
        {
            // The anonymous object becomes a case-insensitive dictionary. Width and height always
            // overwrite any caller values, while "gravatar" is added as the class only when the
            // caller gave none.
            var attributes = new RouteValueDictionary(htmlAttributes);
            attributes["width"] = size;
            attributes["height"] = size;

            if (!attributes.ContainsKey("class"))
            {
                attributes.Add("class", "gravatar");
            }

            return data.GravatarImage(String.Format("http://www.gravatar.com/avatar/{0}?s={1}&d={2}", id ?? "@", size, defaultImage), String.Format("{0} (gravatar)", name ?? "Mrs.Gravatar"), attributes);
        }

        public static string GravatarImage(this DsEngine data, string src, string alt, IDictionary<string, object> htmlAttributes)
        {
            UrlHelper url = new UrlHelper(data.Html.ViewContext.RequestContext);
            // Content resolves only "~"-prefixed paths, so the absolute Gravatar URL passes
            // through unchanged.
            string contentSrc = url.Content(src);

            TagBuilder builder = new TagBuilder("img");

            if (!String.IsNullOrEmpty(contentSrc))
            {
                builder.MergeAttribute("src", contentSrc);
            }

            if (!String.IsNullOrEmpty(alt))
            {
                builder.MergeAttribute("alt", alt);
            }

            // Passing true as replaceExisting lets caller attributes override the src and alt set
            // above.
            builder.MergeAttributes(htmlAttributes, true);

            // The title copies the alt text only when no title was supplied, so hovering shows the
            // same text.
            if (builder.Attributes.ContainsKey("alt") && !builder.Attributes.ContainsKey("title"))
            {
                builder.MergeAttribute("title", builder.Attributes["alt"] ?? "");
            }

            // SelfClosing renders the tag as "<img ... />" with no closing tag.
            return builder.ToString(TagRenderMode.SelfClosing);
        }

        public static string HeadInfoPartial(this DsEngine data)
        {
            StringBuilder result = new StringBuilder();
            // The values below are inserted into attributes as they are, without HTML encoding.
            result.AppendFormat("<meta name=\"robots\" content=\"index,follow\" />\r\n");
            result.AppendFormat("<link rel=\"alternate\" type=\"application/rss+xml\" title=\"{0} RSS Feed\" href=\"{1}\" />\r\n", data.GetBlogName(), data.GetRssUrl());
            result.AppendFormat("<link rel=\"alternate\" type=\"application/atom+xml\" title=\"{0} Atom Feed\" href=\"{1}\" />\r\n", data.GetBlogName(), data.GetAtomUrl());
            result.AppendFormat("<script type=\"text/javascript\" src=\"{0}\"></script>\r\n", data.GetSharedScriptsUrl("jquery-1.3.2.min.js"));
            // The index link points at the post-listing root from GetSiteUrl(true), not at the
            // bare site URL.
            result.AppendFormat("<link rel=\"index\" title=\"{0}\" href=\"{1}\" />\r\n", data.GetBlogName(), data.GetSiteUrl(true));
            result.AppendFormat("<meta name=\"generator\" content=\"{0}\" />\r\n", data.GetVersion());
            result.AppendFormat("<meta name=\"description\" content=\"{0}\" />\r\n", data.GetMetaDescription());
            // The keywords may be the current post's tags rather than the site keywords; see
            // GetMetaKeywords.
            result.AppendFormat("<meta name=\"keywords\" content=\"{0}\" />\r\n", data.GetMetaKeywords());
            result.AppendFormat("<link rel=\"canonical\" href=\"{0}\" />\r\n", data.GetCanonicalPath());
            result.AppendFormat("<link rel=\"shortcut icon\" href=\"{0}\" type=\"image/x-icon\" />\r\n", data.GetResourcesUrl("favicon.ico"));

            return result.ToString();
        }

        public static string UserInfoPartial(this DsEngine data)
        {
            UrlHelper url = new UrlHelper(data.Html.ViewContext.RequestContext);
            IUserBase user = data.GetUser();

            if (data.Model.User.CanAccessAdmin)
            {
                var userInfo = new StringBuilder();
                // UserName is used only when DisplayName is null, not when it is empty. The name
                // is encoded, while the link's InnerHtml keeps the raw &raquo; entity.
                userInfo.Append(data.Html.Encode(user.DisplayName ?? user.UserName));
                userInfo.Append(".");
                TagBuilder tbSignOut = new TagBuilder("a");
                tbSignOut.MergeAttribute("href", data.GetSiteUrl(false) + url.URL_SignOutUrl());
                tbSignOut.MergeAttribute("title", "退出登录");
                tbSignOut.InnerHtml = "退出" + " &raquo;";
                userInfo.Append(tbSignOut.ToString(TagRenderMode.Normal));
                // The result looks like "您好, Name.<a href="{SiteUrl}{sign-out path}"
                // title="退出登录">退出 &raquo;</a>".
                return string.Format("您好, {0}", userInfo.ToString());
            }
            else
            {
                var userInfo = new StringBuilder();
                userInfo.Append(data.Html.Encode(user.DisplayName ?? user.UserName));
                userInfo.Append(".");
                TagBuilder tbSignOut = new TagBuilder("a");
                tbSignOut.MergeAttribute("href", data.GetSiteUrl(false) + url.URL_SignOutUrl());
                tbSignOut.MergeAttribute("title", "退出登录");
                tbSignOut.InnerHtml = "退出" + " &raquo;";
                userInfo.Append(tbSignOut.ToString(TagRenderMode.Normal));

                return string.Format("您好, {0}", userInfo.ToString());
            }
        }

        /// <summary>
        /// The output is a run of &lt;li&gt; items with no enclosing list element, so the caller
        /// must supply the &lt;ul&gt; or &lt;ol&gt;.
        /// </summary>
        public static string SiteAdmin(this DsEngine data)
        {
            StringBuilder result = new StringBuilder();
            result.AppendLine("<li>");
            // HomeLinkPartial links to the bare site URL with the text "首页".
            result.AppendLine(data.HomeLinkPartial());
            result.AppendLine("</li>");
            result.AppendLine("<li>");
            TagBuilder tbRss = new TagBuilder("a");
            tbRss.MergeAttribute("href", data.GetRssUrl());
            tbRss.InnerHtml = "Rss订阅";
            result.AppendLine(tbRss.ToString(TagRenderMode.Normal));
            result.AppendLine("</li>");
            UrlHelper url = new UrlHelper(data.Html.ViewContext.RequestContext);
            // Users with admin access get site management and sign-out items; everyone else gets a
            // single sign-in item. The home and RSS items are always present.
            if (data.Model.User.CanAccessAdmin)
            {
                result.AppendLine("<li>");
                TagBuilder tbSiteAdmin = new TagBuilder("a");
                tbSiteAdmin.MergeAttribute("href", data.GetSiteUrl(false) + url.URL_SiteAdminUrl());
                tbSiteAdmin.InnerHtml = "站点管理";
                result.AppendLine(tbSiteAdmin.ToString(TagRenderMode.Normal));
                result.AppendLine("</li>");
                result.AppendLine("<li>");
                TagBuilder tbSignOut = new TagBuilder("a");
                tbSignOut.MergeAttribute("href", data.GetSiteUrl(false) + url.URL_SignOutUrl());
                tbSignOut.MergeAttribute("title", "退出登录");
                tbSignOut.InnerHtml = "退出";
                result.AppendLine(tbSignOut.ToString(TagRenderMode.Normal));
                result.AppendLine("</li>");
            }
            else
            {
                result.AppendLine("<li>");
                TagBuilder tbSignIn = new TagBuilder("a");
                tbSignIn.MergeAttribute("href", data.GetSiteUrl(false) + url.URL_SignInUrl());
                tbSignIn.MergeAttribute("title", "登录");
                tbSignIn.InnerHtml = "登录";
                result.AppendLine(tbSignIn.ToString(TagRenderMode.Normal));
                result.AppendLine("</li>");
            }

            return result.ToString();

        }

        /// <summary>
        /// 获取管理页面标题
        /// </summary>
        /// <param name="data">当前引擎</param>
        /// <param name="title">小标题</param>
        /// <returns>页面标题</returns>
        public static string GetAdminTitle(this DsEngine data, string title)
        {
            // Neither title nor BlogName is encoded, and the &lsaquo; entity assumes the result is
            // written into HTML.
            return string.Format("{0} &lsaquo; {1} —— Elvelix 免费开源博客", title, data.GetSite().BlogName);
        }

        public static string OlderPageLinkPartial(this DsEngine data, string linkText, int pageNumber, int pageCount, object htmlAttributes)
        {
            // A link appears only while pages remain. For page 3 of 5, the PageOfPosts route is
            // built for page 4; on the last page the result is an empty string.
            if (pageNumber < pageCount)
            {
                TagBuilder tb = new TagBuilder("a");
                // Caller attributes are merged first, and MergeAttribute does not replace an
                // existing key, so an href supplied in htmlAttributes wins over the generated one.
                tb.MergeAttributes(new RouteValueDictionary(htmlAttributes));
                tb.InnerHtml = data.Html.Encode(linkText);
                UrlHelper url = new UrlHelper(data.Html.ViewContext.RequestContext);
                string relativePath = url.RouteUrl("PageOfPosts", new { pageNumber = pageNumber + 1 });
                tb.MergeAttribute("href", string.Format("{0}{1}", data.GetSiteUrl(false), relativePath));
                return tb.ToString(TagRenderMode.Normal);
            }

            return "";
        }

        public static string NewlyPageLinkPartial(this DsEngine data, string linkText, int pageNumber, object htmlAttributes)
        {
            // Page 1 or lower gives an empty string; otherwise the link targets pageNumber - 1
            // through the same route.
            if (pageNumber > 1)
            {
                TagBuilder tb = new TagBuilder("a");
                tb.MergeAttributes(new RouteValueDictionary(htmlAttributes));
                tb.InnerHtml = data.Html.Encode(linkText);
                UrlHelper url = new UrlHelper(data.Html.ViewContext.RequestContext);
                string relativePath = url.RouteUrl("PageOfPosts", new { pageNumber = pageNumber - 1 });
                tb.MergeAttribute("href", string.Format("{0}{1}", data.GetSiteUrl(false), relativePath));
                return tb.ToString(TagRenderMode.Normal);
            }

            return "";
        }


        public static string PostOfPagerPartial(this DsEngine data, int showPageNum, string pageParamPrefix, string fragment, IPosts post, int pageNumber, int pageCount)
        {
            UrlHelper url = new UrlHelper(data.Html.ViewContext.RequestContext);
            // Pager links hang off the post's absolute URL, with pageParamPrefix and fragment
            // passed through to the template.
            return data.PagerPartial(showPageNum, pageNumber, pageCount, data.GetSiteUrl(false) + url.URL_PostUrl(post), pageParamPrefix, fragment);
        }

        public static string PagerPartial(this DsEngine data, int showPageNum, int pageNumber, int pageCount, string linkUrl, string pageParamPrefix, string fragment)
        {
            string urlLink = string.Format("<a class='{{0}}' href='{0}/{1}page-{{1}}/{2}'>{{2}}</a>", linkUrl, pageParamPrefix, fragment);
            return data.PagerPartial(showPageNum, pageNumber, pageCount, urlLink);
        }

        /// <summary>
        /// urlLink must take {0} as the class, {1} as the page number and {2} as the link text.
        /// Each piece is written on its own line.
        /// </summary>
        public static string PagerPartial(this DsEngine data, int showPageNum, int pageNumber, int pageCount, string urlLink)
        {
            StringBuilder result = new StringBuilder();
            if (pageNumber > 1)
            {
                result.AppendLine(string.Format(urlLink, "prev page-numbers", pageNumber - 1, "&laquo; 上一页"));
            }
            // The window spans showPageNum pages on each side of the current page. For page 6 of
            // 12 with showPageNum 2, the window is 4 to 8, and the output is prev, 1, "...", 4 to
            // 8 with 6 as a span, "...", 12, next.
            int startPageNum = pageNumber - showPageNum;
            int endPageNum = pageNumber + showPageNum;

            ///确定显示第一页或者“...”
            if (startPageNum > 2)
            {
                result.AppendLine(string.Format(urlLink, "page-numbers", 1, 1));
                result.AppendLine("...");
            }
            else if (startPageNum == 2)
            {
                result.AppendLine(string.Format(urlLink, "page-numbers", 1, 1));
            }

            /// 显示当前选中的起始页码
            if (startPageNum <= 0)
            {
                startPageNum = 1;
            }

            /// 显示页码
            for (int i = startPageNum; i <= (endPageNum > pageCount ? pageCount : endPageNum); i++)
            {
                if (pageNumber == i)
                {
                    result.AppendLine(string.Format("<span class='page-numbers current'>{0}</span>", i));
                }
                else
                {
                    result.AppendLine(string.Format(urlLink, "page-numbers", i, i));
                }
            }

            /// 确定显示“...”或者最后一页页码
            if (endPageNum < pageCount - 1)
            {
                result.AppendLine("...");
                result.AppendLine(string.Format(urlLink, "page-numbers", pageCount, pageCount));
            }
            else if (endPageNum < pageCount)
            {
                result.AppendLine(string.Format(urlLink, "page-numbers", pageCount, pageCount));
            }

            /// 显示“下一页”
            if (pageNumber < pageCount)
            {
                result.AppendLine(string.Format(urlLink, "next page-numbers", pageNumber + 1, "下一页 &raquo;"));
            }

            return result.ToString();
        }
    }
}
