/*
 * Extension methods on DsEngine that produce strings for views: absolute URLs, time-zone-shifted
 * dates, page titles, head meta tags, Gravatar images, sign-in and sign-out links, and pager
 * markup. Site settings mostly come through GetSite, which uses Model.Site when a model is present
 * and otherwise calls SF.SysConfigService.GetSite(). The user helpers fall back to SF.UserService
 * in the same way. GetMetaKeywords, GetMetaDescription, UserInfoPartial and some Gravatar
 * overloads read data.Model directly, so they need a model. Absolute URLs are made by putting
 * Site.SiteUrl from GetSiteUrl in front of route paths from a UrlHelper built on the current
 * request context. HeadInfoPartial and SiteAdmin call several of the other helpers in turn, and
 * the pager overloads chain from a post URL to a format template to the final markup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web.Routing;
using System.Xml;
using ObsaLor;
using ObsaLor.Interface.Model;
using ObsaLor.Mvc.ViewModels;

namespace ObsaLor.Mvc.Extensions
{
    /// <summary>
    /// DsEngine的扩展方法
    /// </summary>
    public static class DsEngineExtensions
    {
        /// <summary>
        /// 获得Canonical地址
        /// </summary>
        public static string GetCanonicalPath(this DsEngine data)
        {
            return "http://" + data.Html.ViewContext.HttpContext.Request.Url.Host + data.Html.ViewContext.HttpContext.Request.Url.AbsolutePath;
        }
        /// <summary>
        /// 是否可访问后台
        /// </summary>
        public static bool CanAccessAdmin(this DsEngine data)
        {
            // With no model the result is SF.UserService.IsSingIn(), so being signed in is enough;
            // with a model it is the model user's CanAccessAdmin flag.
            return data.Model == null ? SF.UserService.IsSingIn() : data.Model.User.CanAccessAdmin;
        }
        /// <summary>
        /// 是否是匿名的评论用户
        /// </summary>
        public static bool IsAnonymousUser(this DsEngine data)
        {
            // True only for a model user who has a non-empty display name and no admin access;
            // with no model the result is false.
            return data.Model == null ? false : !string.IsNullOrEmpty(data.Model.User.BaseUser.DisplayName) && !data.Model.User.CanAccessAdmin;
        }
        /// <summary>
        /// 获得登录用户;如果为空返回NUll
        /// </summary>
        public static ObsaLor.Interface.Model.IUserBase GetUser(this DsEngine data)
        {
            return data.Model == null ? SF.UserService.GetCurrentUser() : data.Model.User.BaseUser;
        }
        /// <summary>
        /// 是否是pending状态的评论
        /// </summary>
        public static bool CommentIsPending(this DsEngine data)
        {
            // A non-empty isPending value found by the request indexer (query string, form,
            // cookies or server variables) marks the comment pending; the value itself is not
            // checked.
            return !string.IsNullOrEmpty(data.Html.ViewContext.RequestContext.HttpContext.Request["isPending"]);
        }
        /// <summary>
        /// 获得官方网站URL
        /// </summary>
        public static string GetObsaLor(this DsEngine data)
        {
            // Returns a fixed constant, whatever the engine or the request.
            return "http://blog-home.example";
        }
        /// <summary>
        /// 获得站点SiteMap路径
        /// </summary>
        public static string GetSitemapPath(this DsEngine data)
        {
            UrlHelper helper = new UrlHelper(data.Html.ViewContext.RequestContext);
            string structureUrl = helper.RouteUrl("SiteMapXML");
            // The SiteMapXML route path is appended to the bare site URL, not to the blog home URL
            // that GetSiteUrl(true) gives.
            return GetSiteUrl(data, false) + structureUrl;
        }
        /// <summary>
        /// 得到实际地址
        /// </summary>
        public static string GetAbsolutePath(this DsEngine data, string routeUrl)
        {
            // No slash is inserted, so routeUrl must begin with one, as the paths from
            // UrlHelper.RouteUrl do.
            return GetSiteUrl(data, false) + routeUrl;
        }
        /// <summary>
        /// 获得转换时区后的日期格式
        /// </summary>
        public static string GetFormatedDate(this DsEngine data, DateTime gmtDate)
        {
            return GetFormatedDate(data, gmtDate, false);
        }
        /// <summary>
        /// 获得转换时区后的日期格式
        /// </summary>
        public static string GetFormatedDate(this DsEngine data, DateTime gmtDate, bool withTime)
        {
            string format = GetSite(data).DateFormat;
            // With withTime the pattern is the date format and the time format joined by one
            // space; e.g. yyyy-MM-dd and HH:mm give "yyyy-MM-dd HH:mm".
            if (withTime) format = string.Format("{0} {1}", GetSite(data).DateFormat, GetSite(data).TimeFormat);
            return GetFormatedDate(data, gmtDate, format);
        }
        /// <summary>
        /// 获得格式化的日期
        /// </summary>
        public static string GetFormatedDate(this DsEngine data, DateTime gmtDate, string format)
        {
            // The site's TimeZone is added as hours to the stored GMT value before formatting;
            // e.g. an offset of 8 turns 23:00 GMT into 07:00 of the next day.
            return gmtDate.AddHours(GetSite(data).TimeZone).ToString(format);
        }
        /// <summary>
        /// 获得用户转换时区后的格式化的RSS输出日期格式("R")，RSS使用
        /// </summary>
        public static string GetFormateDateForRss(this DsEngine data, DateTime gmtDate)
        {
            // "R" is the RFC 1123 pattern, which always prints "GMT", so the GMT value is printed
            // as it is.
            return gmtDate.ToString("R");
        }
        /// <summary>
        /// 获得用户转换时区后的格式化的XML输出日期格式，XML使用
        /// </summary>
        public static string GetFormateDateForUseXml(this DsEngine data, DateTime gmtDate)
        {
            // The GMT value is printed as UTC with the "Z" suffix, whatever its Kind.
            return XmlConvert.ToString(DateTime.SpecifyKind(gmtDate, DateTimeKind.Utc), XmlDateTimeSerializationMode.Utc);
        }
        /// <summary>
        /// 获得指定长度后带省略符号的文本
        /// </summary>
        /// <param name="length">截取长度</param>
        public static string GetSummaryText(this DsEngine data, string orgText, int length)
        {
            // Two dots are the default ellipsis.
            return GetSummaryText(data, orgText, length, "..");
        }
        /// <summary>
        /// 获得指定长度后带省略符号的文本
        /// </summary>
        /// <param name="length">截取长度</param>
        /// <param name="cutStr">省略符</param>
        public static string GetSummaryText(this DsEngine data, string orgText, int length, string cutStr)
        {
            // The text passes through HtmlDeal.RemoveHtmlCode before StringHelper.CutRight, so
            // length and the cutStr ellipsis apply to the stripped result, not to the raw markup.
            string removeHtmlCodeText = HtmlDeal.RemoveHtmlCode(orgText); //去掉Html标记
            return StringHelper.CutRight(removeHtmlCodeText, length, cutStr);
        }
        /// <summary>
        /// 获得本站点信息
        /// </summary>
        public static Site GetSite(this DsEngine data)
        {
            // Used as the fallback by the site-setting helpers that call it: the model's Site when
            // there is a model, otherwise SF.SysConfigService.GetSite(). These helpers therefore
            // also run on pages rendered without a view model.
            return data.Model == null ? SF.SysConfigService.GetSite() : data.Model.Site;
        }
        /// <summary>
        /// 获得本站点 blog 名称
        /// </summary>
        public static string GetBlogName(this DsEngine data)
        {
            return GetSite(data).BlogName;
        }
        public static string GetBlogDescription(this DsEngine data)
        {
            return GetSite(data).BlogDesc;
        }
        /// <summary>
        /// 获得本站点所使用的Theme名称
        /// </summary>
        public static string GetThemeName(this DsEngine data)
        {
            return GetSite(data).Themes;
        }
        /// <summary>
        /// 获得指定局部视图的相对路径
        /// </summary>
        public static string GetThemeVirtualPathWithPartial(this DsEngine data, string partial)
        {
            // Gives an app-relative path, e.g. theme Default and partial Sidebar.ascx give
            // ~/Themes/Default/Sidebar.ascx; the partial name is used as given, extension
            // included.
            return string.Format("~/Themes/{0}/{1}", GetThemeName(data), partial);
        }
        /// <summary>
        /// 获得Scripts目录的绝对路径
        /// </summary>
        public static string GetSharedScriptsPath(this DsEngine data)
        {
            // The result ends with a slash, while the path from GetThemeAbsolutePath does not.
            return string.Format("{0}/Scripts/", GetSiteUrl(data, false));
        }
        /// <summary>
        /// 获得博客主题目录的绝对路径
        /// </summary>
        public static string GetThemeAbsolutePath(this DsEngine data)
        {
            return string.Format("{0}/Themes/{1}", GetSiteUrl(data, false), GetThemeName(data));
        }
        /// <summary>
        /// 站点地址
        /// </summary>
        /// <param name="blogUrl">是否加上博客主页地址</param>
        public static string GetSiteUrl(this DsEngine data, bool blogUrl)
        {
            if (blogUrl)
            {
                UrlHelper helper = new UrlHelper(data.Html.ViewContext.RequestContext);
                // With blogUrl, the FormatedPosts route is resolved with an empty token and that
                // path is appended to SiteUrl; HeadInfoPartial uses this form for its index link.
                string url = helper.RouteUrl("FormatedPosts", new { token = "" });
                return GetSite(data).SiteUrl + url;
            }
            return GetSite(data).SiteUrl;
        }
        /// <summary>
        /// 获得提供文章的关键字
        /// </summary>
        public static string GetMetaKeywords(this DsEngine data)
        {
            // Tags are used only when GenerateKeywordsOnPostPage is on and the model's runtime
            // type is exactly PostViewModel, so a subclass does not match. Their TermName values
            // are joined by commas, e.g. tags C# and MVC give "C#,MVC". Other pages, and posts
            // with no tags, fall back to Site.MetaKeywords. A model is required.
            if (data.Model.Site.GenerateKeywordsOnPostPage && data.Model.GetType() == typeof(PostViewModel))
            {
                var tags = data.Term.GetTagListByPost((data.Model as PostViewModel).Post);
                if (tags.Count > 0)
                {
                    var keys = from m in tags
                               select m.TermName;
                    return string.Join(",", keys.ToArray());
                }
            }
            return data.Model.Site.MetaKeywords;
        }
        /// <summary>
        /// 获得Meta Description
        /// </summary>
        public static string GetMetaDescription(this DsEngine data)
        {
            // Reads data.Model directly, unlike the GetSite-based helpers, so it needs a model.
            return data.Model.Site.MetaDescription;
        }
        /// <summary>
        /// 获得Rss地址
        /// </summary>
        public static string GetRssUrl(this DsEngine data)
        {
            UrlHelper helper = new UrlHelper(data.Html.ViewContext.RequestContext);
            // The path from URL_RssUrl is appended to the bare site URL; GetAtomUrl below does the
            // same with URL_AtomUrl.
            return GetSiteUrl(data, false) + helper.URL_RssUrl();
        }
        /// <summary>
        /// 获得Atom地址
        /// </summary>
        public static string GetAtomUrl(this DsEngine data)
        {
            UrlHelper helper = new UrlHelper(data.Html.ViewContext.RequestContext);
            return GetSiteUrl(data, false) + helper.URL_AtomUrl();
        }
        /// <summary>
        /// 获得博客程序版本
        /// </summary>
        public static string GetVersion(this DsEngine data)
        {
            // Fixed string that HeadInfoPartial writes into the generator meta tag.
            return "Elvelix 2.1.0";
        }
        /// <summary>
        /// 获得本站点中，所有页的公共Title
        /// </summary>
        public static string GetTitle(this DsEngine data, params string[] titles)
        {
            var site = GetSite(data);
            // A null or empty titles array returns the blog name alone.
            if (titles == null || titles.Length == 0) return site.BlogName;
            StringBuilder sb = new StringBuilder(50);
            List<string> stringList = titles.ToList();
            // Null and empty entries are dropped first, so they produce no stray separators; if
            // every entry is empty, only the blog name remains.
            stringList.RemoveAll(p => string.IsNullOrEmpty(p));
            // Walking backwards puts the last argument first. Each title is followed by
            // TitleSpliter padded with spaces, and the blog name ends the string; e.g. ("Tech",
            // "My Post") with spliter | and blog B give "My Post | Tech | B".
            for (int i = stringList.Count - 1; i >= 0; i--)
            {
                sb.Append(stringList[i]);
                sb.Append(" " + site.TitleSpliter + " ");
            }
            sb.Append(site.BlogName);
            // The titles, separators and blog name are HTML-encoded together, so markup in any of
            // them is shown as text.
            return data.Html.Encode(sb.ToString());
        }
        /// <summary>
        /// 是否为rss显示全文
        /// </summary>
        public static bool GetIsRssShowContent(this DsEngine data)
        {
            return GetSite(data).RssShowContent;
        }
        /// <summary>
        /// 获得Rss输出条数
        /// </summary>
        public static int GetRssShowCount(this DsEngine data)
        {
            return GetSite(data).RssShowPosts;
        }

        /// <summary>
        /// 博客作者的Gravatar
        /// </summary>
        public static string Gravatar(this DsEngine data, string size, object htmlAttributes)
        {
            var user = data.Model.User;
            // The user's stored HashedEmail is preferred, and Email is hashed only when there is
            // none. With no user, both id and name are null, and the five-argument overload puts
            // in its placeholders.
            return data.Gravatar(user?.HashedEmail ?? user?.Email.ComputeHash(), user?.DisplayName ?? user?.Name, size, data.Model.Site.GravatarDefault, htmlAttributes);
        }
        /// <summary>
        /// 博客评论者的Gravatar
        /// </summary>
        public static string Gravatar(this DsEngine data, IComments comment, string size)
        {
            // Uses the stored AuthorHashedEmail when present, otherwise the hash of the
            // lower-cased AuthorEmail. No HTML attributes are passed, so only the size and the
            // default gravatar class are applied.
            return data.Gravatar(comment.AuthorHashedEmail ?? comment.AuthorEmail.ToLower().ComputeHash(), comment.Author, size, null);
        }
        /// <summary>
        /// 博客评论者的Gravatar
        /// </summary>
        public static string Gravatar(this DsEngine data, IComments comment, string size, object htmlAttributes)
        {
            return data.Gravatar(comment.AuthorHashedEmail ?? comment.AuthorEmail.ToLower().ComputeHash(), comment.Author, size, htmlAttributes);
        }
        /// <summary>
        /// 返回Gravatar
        /// </summary>
        public static string Gravatar(this DsEngine data, string hashedEmail, string username, string size, object htmlAttributes)
        {
            // The fallback image comes from data.Model.Site.GravatarDefault, so a model is
            // required.
            return data.Gravatar(hashedEmail, username, size, data.Model.Site.GravatarDefault, htmlAttributes);
        }
        /// <summary>
        /// 返回Gravatar
        /// </summary>
        public static string Gravatar(this DsEngine data, string id, string name, string size, string defaultImage, object htmlAttributes)
        {
            // htmlAttributes may be an anonymous object, a dictionary or null. Width and height
            // are then always set to size, overriding any given, while a class from the caller
            // replaces the default gravatar class.
            var attributes = new RouteValueDictionary(htmlAttributes);
            attributes["width"] = size;
            attributes["height"] = size;
            if (!attributes.ContainsKey("class")) attributes.Add("class", "gravatar");
            return data.GravatarImage($"http://www.gravatar.com/avatar/{id ?? "@"}?s={size}&d={defaultImage}", $"{name ?? "Mrs.Gravatar"} (gravatar)", attributes);
        }

        /// <summary>
        /// 返回Gravatar Image
        /// </summary>
        public static string GravatarImage(this DsEngine data, string src, string alt, IDictionary<string, object> htmlAttributes)
        {
            UrlHelper helper = new UrlHelper(data.Html.ViewContext.RequestContext);
            // UrlHelper.Content resolves ~/ app-relative paths and returns absolute URLs as they
            // are.
            string url = helper.Content(src);
            TagBuilder tagBuilder = new TagBuilder("img");
            if (!string.IsNullOrEmpty(url))
            {
                tagBuilder.MergeAttribute("src", url);
            }
            if (!string.IsNullOrEmpty(alt))
            {
                tagBuilder.MergeAttribute("alt", alt);
            }
            // Caller attributes are merged with replace set to true, so they override the src and
            // alt set above.
            tagBuilder.MergeAttributes(htmlAttributes, true);
            // When there is an alt and no title, the alt text is copied into title so that it
            // shows as a tooltip.
            if (tagBuilder.Attributes.ContainsKey("alt") && !tagBuilder.Attributes.ContainsKey("title"))
            {
                tagBuilder.MergeAttribute("title", tagBuilder.Attributes["alt"] ?? "");
            }
            return tagBuilder.ToString(TagRenderMode.SelfClosing);
        }
        /// <summary>
        /// 站点Head输出的局部视图
        /// </summary>
        /// <returns></returns>
        public static string HeadInfoPartial(this DsEngine data)
        {
            // Writes the robots, RSS, Atom, script, index, generator, description, keywords,
            // canonical and icon tags in this fixed order, one per line with CRLF. The keyword and
            // description calls need a model.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("<meta name=\"robots\" content=\"index,follow\" />\r\n");
            sb.AppendFormat("<link rel=\"alternate\" type=\"application/rss+xml\" title=\"{0} RSS Feed\" href=\"{1}\" />\r\n", GetBlogName(data), GetRssUrl(data));
            sb.AppendFormat("<link rel=\"alternate\" type=\"application/atom+xml\" title=\"{0} Atom Feed\" href=\"{1}\" />\r\n", GetBlogName(data), GetAtomUrl(data));

            sb.AppendFormat("<script type=\"text/javascript\" src=\"{0}/jquery-1.3.2.min.js\"></script>\r\n", GetSharedScriptsPath(data));
            // The index link uses GetSiteUrl(true), the blog home URL; the other links build on
            // the bare site URL.
            sb.AppendFormat("<link rel=\"index\" title=\"{0}\" href=\"{1}\" />\r\n", GetBlogName(data), GetSiteUrl(data, true));
            sb.AppendFormat("<meta name=\"generator\" content=\"{0}\" />\r\n", GetVersion(data));
            sb.AppendFormat("<meta name=\"description\" content=\"{0}\" />\r\n", GetMetaDescription(data));
            sb.AppendFormat("<meta name=\"keywords\" content=\"{0}\" />\r\n", GetMetaKeywords(data));
            sb.AppendFormat("<link rel=\"canonical\" href=\"{0}\" />\r\n", GetCanonicalPath(data));
            // The favicon is taken from the current theme's folder, not from the site root.
            sb.AppendFormat("<link rel=\"shortcut icon\" href=\"{0}/favicon.ico\" type=\"image/x-icon\" />\r\n", GetThemeAbsolutePath(data));
            
            return sb.ToString();
        }
        /// <summary>
        /// 用户信息部分：您好，登录用户名...退出 
        /// </summary>
        public static string UserInfoPartial(this DsEngine data)
        {
            // Needs a model, since the branch reads Model.User.CanAccessAdmin, and then GetUser
            // returns Model.User.BaseUser. For that user the output is "您好, " followed by the
            // name, a period and a sign-out link.
            var helper = new UrlHelper(data.Html.ViewContext.RequestContext);
            var user = data.GetUser();
            if (data.Model.User.CanAccessAdmin)
            {
                var sbInner = new StringBuilder();
                // The name (DisplayName, else UserName) is encoded because it comes from user
                // data. The link appended after it has to stay raw markup, and the &raquo; entity
                // is kept because InnerHtml is not encoded.
                sbInner.Append(data.Html.Encode(user.DisplayName ?? user.UserName));
                sbInner.Append(".");
                TagBuilder linkBuilder = new TagBuilder("a");
                linkBuilder.MergeAttribute("href", data.GetSiteUrl(false) + helper.URL_SignOutUrl());
                linkBuilder.MergeAttribute("title", "退出登录");
                linkBuilder.InnerHtml = "退出 &raquo;";
                sbInner.Append(linkBuilder.ToString(TagRenderMode.Normal));
                return string.Format("您好, {0}", sbInner.ToString());
            }
            else
            {
                var sbInner = new StringBuilder();
                sbInner.Append(data.Html.Encode(user.DisplayName ?? user.UserName));
                sbInner.Append(".");

                TagBuilder linkBuilder = new TagBuilder("a");
                linkBuilder.MergeAttribute("href", data.GetSiteUrl(false) + helper.URL_SignOutUrl());
                linkBuilder.MergeAttribute("title", "退出登录");
                linkBuilder.InnerHtml = "退出 &raquo;";
                sbInner.Append(linkBuilder.ToString(TagRenderMode.Normal));

                return string.Format("您好, {0}", sbInner.ToString());
            }
        }
        /// <summary>
        /// 网站管理面板
        /// </summary>
        public static string SiteAdmin(this DsEngine data)
        {
            // Builds list items in order: a home link, an RSS link, then either admin and sign-out
            // links or a single sign-in link. No enclosing list element is written, so the caller
            // supplies it.
            StringBuilder linkBuilder = new StringBuilder();
            linkBuilder.AppendLine("<li>");
            linkBuilder.AppendLine(data.HomeLinkPartial());
            linkBuilder.AppendLine("</li>");
            linkBuilder.AppendLine("<li>");
            var elementBuilder = new TagBuilder("a");
            elementBuilder.MergeAttribute("href", data.GetRssUrl());
            elementBuilder.InnerHtml = "Rss订阅";
            linkBuilder.AppendLine(elementBuilder.ToString(TagRenderMode.Normal));
            linkBuilder.AppendLine("</li>");
            var helper = new UrlHelper(data.Html.ViewContext.RequestContext);
            // The choice depends on SF.UserService.IsSingIn() and not on the model's user, so a
            // signed-in user without admin rights still sees the admin link.
            if (SF.UserService.IsSingIn())
            {
                linkBuilder.AppendLine("<li>");
                elementBuilder = new TagBuilder("a");
                elementBuilder.MergeAttribute("href", data.GetSiteUrl(false) + helper.URL_SiteAdminUrl());
                elementBuilder.InnerHtml = "站点管理";
                linkBuilder.AppendLine(elementBuilder.ToString(TagRenderMode.Normal));
                linkBuilder.AppendLine("</li>");
                linkBuilder.AppendLine("<li>");
                elementBuilder = new TagBuilder("a");
                elementBuilder.MergeAttribute("href", data.GetSiteUrl(false) + helper.URL_SignOutUrl());
                elementBuilder.MergeAttribute("title", "退出登录");
                elementBuilder.InnerHtml = "退出";
                linkBuilder.AppendLine(elementBuilder.ToString(TagRenderMode.Normal));
                linkBuilder.AppendLine("</li>");
            }
            else
            {
                linkBuilder.AppendLine("<li>");
                elementBuilder = new TagBuilder("a");
                elementBuilder.MergeAttribute("href", data.GetSiteUrl(false) + helper.URL_SignInUrl());
                elementBuilder.MergeAttribute("title", "登录");
                elementBuilder.InnerHtml = "登录";
                linkBuilder.AppendLine(elementBuilder.ToString(TagRenderMode.Normal));
                linkBuilder.AppendLine("</li>");
            }
            return linkBuilder.ToString();
        }
        /// <summary>
        /// 获得Admin的Title
        /// </summary>
        public static string GetAdminTitle(this DsEngine data, string title)
        {
            // The title and blog name are format arguments, so braces in them are kept as they are.
            return string.Format("{0} &lsaquo; {1} —— Elvelix 免费开源博客", title, data.GetSite().BlogName);
        }

        /// <summary>
        /// 上一页
        /// </summary>
        public static string OlderPageLinkPartial(this DsEngine data, string linkText, int pageNumber, int pageCount, object htmlAttributes)
        {
            // Older posts are on higher page numbers. A link to pageNumber + 1 appears only while
            // pageNumber < pageCount; e.g. page 3 of 5 links to page 4, and page 5 returns an
            // empty string.
            if (pageNumber < pageCount)
            {
                TagBuilder linkBuilder = new TagBuilder("a");
                // The caller's attributes are merged first. The href below is merged without
                // replace, so an href in htmlAttributes wins over the computed one.
                linkBuilder.MergeAttributes(new RouteValueDictionary(htmlAttributes));
                linkBuilder.InnerHtml = data.Html.Encode(linkText);
                UrlHelper helper = new UrlHelper(data.Html.ViewContext.RequestContext);
                var routerUrl = helper.RouteUrl("PageOfPosts", new { pageNumber = pageNumber + 1 });
                linkBuilder.MergeAttribute("href", string.Format("{0}{1}", data.GetSiteUrl(false), routerUrl));
                return linkBuilder.ToString(TagRenderMode.Normal);
            }
            return "";
        }
        /// <summary>
        /// 下一页
        /// </summary>
        public static string NewlyPageLinkPartial(this DsEngine data, string linkText, int pageNumber, object htmlAttributes)
        {
            // Newer posts are on lower page numbers: page 1 returns an empty string, and page 3
            // links to page 2. As above, an href in htmlAttributes takes precedence.
            if (pageNumber > 1)
            {
                TagBuilder linkBuilder = new TagBuilder("a");
                linkBuilder.MergeAttributes(new RouteValueDictionary(htmlAttributes));
                linkBuilder.InnerHtml = data.Html.Encode(linkText);
                UrlHelper helper = new UrlHelper(data.Html.ViewContext.RequestContext);
                var routerUrl = helper.RouteUrl("PageOfPosts", new { pageNumber = pageNumber - 1 });
                linkBuilder.MergeAttribute("href", string.Format("{0}{1}", data.GetSiteUrl(false), routerUrl));
                return linkBuilder.ToString(TagRenderMode.Normal);
            }
            return "";
        }
        /// <summary>
        /// 附件站点的 Pager
        /// </summary>
        public static string PostOfPagerPartial(this DsEngine data, int showPageNum, string pageParamPrefix, string fragment, IPosts post, int pageNumber, int pageCount)
        {
            var helper = new UrlHelper(data.Html.ViewContext.RequestContext);
            // The pager's base URL is the absolute URL of the post from URL_PostUrl, so every page
            // link stays under that post's address.
            return data.PagerPartial(showPageNum, pageNumber, pageCount, data.GetSiteUrl(false) + helper.URL_PostUrl(post), pageParamPrefix, fragment);
        }
        /// <summary>
        /// 站点的 Pager
        /// </summary>
        public static string PagerPartial(this DsEngine data, int showPageNum, int pageNumber, int pageCount, string linkUrl, string pageParamPrefix, string fragment)
        {
            // Doubled braces keep {0}, {1} and {2} as placeholders for the class, page number and
            // link text, which the next overload fills in. For that reason linkUrl,
            // pageParamPrefix and fragment must not contain braces. E.g. /post/7, prefix c and
            // fragment #comments give <a class='{0}' href='/post/7/cpage-{1}/#comments'>{2}</a>.
            var url = string.Format("<a class='{{0}}' href='{0}/{1}page-{{1}}/{2}'>{{2}}</a>", linkUrl, pageParamPrefix, fragment);
            return data.PagerPartial(showPageNum, pageNumber, pageCount, url);
        }
        /// <summary>
        /// 添加 Pager 的 Html 代码
        /// </summary>
        public static string PagerPartial(this DsEngine data, int showPageNum, int pageNumber, int pageCount, string urlLink)
        {
            // Writes a previous link, a window of pageNumber ± showPageNum with page 1 and
            // pageCount added at the ends, "..." where pages are skipped, and a next link. E.g.
            // showPageNum 2 on page 6 of 10 gives prev(5), 1, ..., 4 5 [6] 7 8, ..., 10, next(7).
            StringBuilder sb = new StringBuilder();
            if (pageNumber > 1)
            {
                sb.AppendLine(string.Format(urlLink, "prev page-numbers", pageNumber - 1, "&laquo; 上一页"));
            }
            int showPageMinNumber = pageNumber - showPageNum;
            int showPageMaxNumber = pageNumber + showPageNum;

            // When the window starts at page 2, page 1 is adjacent and written with no "..."; from
            // page 3 on, "..." marks the hidden pages.
            if (showPageMinNumber > 2)
            {
                sb.AppendLine(string.Format(urlLink, "page-numbers", 1, 1));
                sb.AppendLine("...");
            }
            else if (showPageMinNumber == 2)
            {
                sb.AppendLine(string.Format(urlLink, "page-numbers", 1, 1));
            }
            // Clamped so that windows near the start never show page 0 or negative pages; e.g.
            // page 2 with showPageNum 3 gives -1, which becomes 1.
            if (showPageMinNumber <= 0) showPageMinNumber = 1;
            // The upper bound is clamped to pageCount; with pageCount 0 on page 1 the loop writes
            // nothing, and neither do the other branches.
            for (int i = showPageMinNumber; i <= (showPageMaxNumber > pageCount ? pageCount : showPageMaxNumber); i++)
            {
                if (pageNumber == i)
                {
                    // The current page is a plain span, not a link.
                    sb.AppendLine(string.Format("<span class='page-numbers current'>{0}</span>", i));
                }
                else
                {
                    sb.AppendLine(string.Format(urlLink, "page-numbers", i, i));
                }
            }
            // Mirrors the start: if the window ends at pageCount - 1, only the last page link is
            // added; if it ends further away, "..." comes first.
            if (showPageMaxNumber < pageCount - 1)
            {
                sb.AppendLine("...");
                sb.AppendLine(string.Format(urlLink, "page-numbers", pageCount, pageCount));
            }
            else if (showPageMaxNumber < pageCount)
            {
                sb.AppendLine(string.Format(urlLink, "page-numbers", pageCount, pageCount));
            }
            if (pageNumber < pageCount)
            {
                sb.AppendLine(string.Format(urlLink, "next page-numbers", pageNumber + 1, "下一页 &raquo;"));
            }
            return sb.ToString();
        }
    }
}
