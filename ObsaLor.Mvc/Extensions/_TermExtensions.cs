/*
 * Extension methods on the term section of DsEngine that fetch categories, tags and tag clouds and
 * render them as anchors or li elements. Site-wide lists come from
 * CacheServices.CommonCacheProcess, and per-post category and tag lists from SF.TermService by
 * post ID. Link helpers come in pairs for the two term shapes, IView_TermClassifyWithRelationship
 * and IView_TermClassifyStat. Each encodes the term name and builds the href from the engine's
 * site URL plus a UrlHelper path. The list renderers call these link helpers once per item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using ObsaLor.Interface.Model;

namespace ObsaLor.Mvc.Extensions
{
    public static class _TermExtensions
    {
        /// <summary>
        /// 根据文章统计分类列表
        /// </summary>
        public static IList<IView_TermClassifyStat> CategoryListByPost(this DsEngine._Term data)
        {
            // Cached category statistics; PostCategoryListPartial renders this same list.
            return CacheServices.CommonCacheProcess.CategoryListByPost();
        }


        /// <summary>
        /// 获取当前文章的栏目列表
        /// </summary>
        public static IList<IView_TermClassifyWithRelationship> GetCategoryListByPost(this DsEngine._Term data, IPosts post)
        {
            // post.ID is read directly, so a null post throws NullReferenceException; the result
            // is not cached here.
            return SF.TermService.GetCategoryListByPost(post.ID);
        }

        /// <summary>
        /// 获取当前文章的标签列表
        /// </summary>
        public static IList<IView_TermClassifyWithRelationship> GetTagListByPost(this DsEngine._Term data, IPosts post)
        {
            return SF.TermService.GetTagListByPost(post.ID);
        }

        /// <summary>
        /// 所有标签云
        /// </summary>
        public static IList<TagCloud> GetTagClouds(this DsEngine._Term data)
        {
            // Tag clouds come from the same cache process; no rendering helper for them is defined
            // in this class.
            return CacheServices.CommonCacheProcess.GetTagClouds();
        }


        /// <summary>
        /// 栏目链接(属性栏目)
        /// </summary>
        public static string PostCategoryLinkPartial(this DsEngine._Term data, IView_TermClassifyWithRelationship info)
        {
            return data.PostCategoryLinkPartial(info, new { });
        }

        /// <summary>
        /// 栏目链接(属性栏目)
        /// </summary>
        public static string PostCategoryLinkPartial(this DsEngine._Term data, IView_TermClassifyWithRelationship info, Object htmlAttributes)
        {
            var url = new UrlHelper(data.Html.ViewContext.RequestContext);

            TagBuilder link = new TagBuilder("a");

            link.InnerHtml = data.Html.Encode(info.TermName);

            link.MergeAttributes(new RouteValueDictionary(htmlAttributes));
            // Attributes.Add runs after the caller attributes are merged, so an htmlAttributes
            // containing href makes Add throw ArgumentException for the duplicate key. The tag
            // helpers below use MergeAttribute and keep the caller href instead.
            link.Attributes.Add("href", data.Engine.GetSiteUrl() + url.URL_CategoryUrl(info));

            return link.ToString(TagRenderMode.Normal);

        }

        /// <summary>
        /// 栏目链接(统计栏目)
        /// </summary>
        public static string PostCategoryLinkPartial(this DsEngine._Term data, IView_TermClassifyStat info)
        {
            return data.PostCategoryLinkPartial(info, new { });
        }

        /// <summary>
        /// 栏目链接(统计栏目)
        /// </summary>
        public static string PostCategoryLinkPartial(this DsEngine._Term data, IView_TermClassifyStat info, Object htmlAttributes)
        {
            var url = new UrlHelper(data.Html.ViewContext.RequestContext);

            TagBuilder link = new TagBuilder("a");

            link.InnerHtml = data.Html.Encode(info.TermName);

            link.MergeAttributes(new RouteValueDictionary(htmlAttributes));
            // Same href rule as the overload above: an href in htmlAttributes makes this Add
            // throw.
            link.Attributes.Add("href", data.Engine.GetSiteUrl() + url.URL_CategoryUrl(info));

            return link.ToString(TagRenderMode.Normal);

        }

        /// <summary>
        /// 栏目列表
        /// </summary>
        public static string PostCategoryListPartial(this DsEngine._Term data)
        {
            // The parameterless overload shows post counts by default.
            return data.PostCategoryListPartial(true, null, new { });
        }
        /// <summary>
        /// 栏目列表
        /// </summary>
        public static string PostCategoryListPartial(this DsEngine._Term data, bool showPostCount)
        {
            return data.PostCategoryListPartial(showPostCount, null, new { });
        }

        /// <summary>
        /// 栏目列表
        /// </summary>
        /// <param name="showPostCount">是否显示文章数</param>
        /// <param name="className">Li ClassName</param>
        public static string PostCategoryListPartial(this DsEngine._Term data, bool showPostCount, string className)
        {
            return data.PostCategoryListPartial(showPostCount, className, new { });
        }

        /// <summary>
        /// 栏目列表
        /// </summary>
        /// <param name="showPostCount">是否显示文章数</param>
        /// <param name="className">Li ClassName</param>
        /// <param name="htmlAttributes">Li htmlAttributes</param>
        public static string PostCategoryListPartial(this DsEngine._Term data, bool showPostCount, string className, object htmlAttributes)
        {
            // Reads the cached category statistics through the engine's Term section rather than
            // through data directly.
            var list = data.Engine.Term.CategoryListByPost();

            StringBuilder sb = new StringBuilder();

            foreach (var item in list)
            {
                TagBuilder li = new TagBuilder("li");
                if (!string.IsNullOrEmpty(className))
                {
                    // As in the post lists, className is added first, so a caller "class"
                    // attribute is dropped when className is non-empty.
                    li.AddCssClass(className);
                }
                li.MergeAttributes(new RouteValueDictionary(htmlAttributes));

                // The anchor itself gets no caller attributes; htmlAttributes apply to the li
                // only.
                string postLink = data.PostCategoryLinkPartial(item);

                if (showPostCount)
                {
                    // The count follows the link in parentheses, and a null ObjectCount shows as
                    // 0. A category with ObjectCount 3 gives <a ...>name</a>(3).
                    li.InnerHtml = string.Format("{0}({1})", postLink, item.ObjectCount ?? 0);
                }
                else
                {
                    li.InnerHtml = postLink;
                }

                sb.AppendLine(li.ToString(TagRenderMode.Normal));
            }

            return sb.ToString();
        }

        /// <summary>
        /// 输出文章的标签
        /// </summary>
        public static string TagOfPostPartial(this DsEngine._Term data, IList<IView_TermClassifyWithRelationship> tags)
        {
            return data.TagOfPostPartial(tags, new { });
        }
        /// <summary>
        /// 输出文章的标签
        /// </summary>
        public static string TagOfPostPartial(this DsEngine._Term data, IList<IView_TermClassifyWithRelationship> tags, Object htmlAttributes)
        {
            StringBuilder sb = new StringBuilder();

            // Each tag becomes one anchor on its own line, and the same htmlAttributes object is
            // applied to every link. An empty list yields an empty string.
            foreach (var tag in tags)
            {
                sb.AppendLine(data.TagLinkPartial(tag, htmlAttributes));
            }

            return sb.ToString();
        }

        /// <summary>
        /// 文章的栏目
        /// </summary>
        public static string CategoryOfPostPartial(this DsEngine._Term data, IList<IView_TermClassifyWithRelationship> categories)
        {
            return data.CategoryOfPostPartial(categories, new { });
        }


        /// <summary>
        /// 文章的栏目
        /// </summary>
        public static string CategoryOfPostPartial(this DsEngine._Term data, IList<IView_TermClassifyWithRelationship> categories, object htmlAttributes)
        {
            StringBuilder sb = new StringBuilder();

            foreach (var category in categories)
            {
                // Categories reuse the relationship overload of PostCategoryLinkPartial, so the
                // href rule noted there applies to htmlAttributes here too.
                sb.AppendLine(data.PostCategoryLinkPartial(category, htmlAttributes));
            }

            return sb.ToString();
        }


        /// <summary>
        /// 标签链接(属性标签)
        /// </summary>
        public static string TagLinkPartial(this DsEngine._Term data, IView_TermClassifyWithRelationship info, object htmlAttributes)
        {
            var url = new UrlHelper(data.Html.ViewContext.RequestContext);

            TagBuilder link = new TagBuilder("a");

            link.InnerHtml = data.Html.Encode(info.TermName);

            link.MergeAttributes(new RouteValueDictionary(htmlAttributes));
            // MergeAttribute after the caller attributes keeps any caller href; otherwise the href
            // is the site URL plus URL_TagUrl(info).
            link.MergeAttribute("href", data.Engine.GetSiteUrl() + url.URL_TagUrl(info));

            return link.ToString(TagRenderMode.Normal);

        }

        /// <summary>
        /// 标签链接(统计标签)
        /// </summary>
        public static string TagLinkPartial(this DsEngine._Term data, IView_TermClassifyStat info, object htmlAttributes)
        {
            var url = new UrlHelper(data.Html.ViewContext.RequestContext);

            TagBuilder link = new TagBuilder("a");

            link.InnerHtml = data.Html.Encode(info.TermName);

            link.MergeAttributes(new RouteValueDictionary(htmlAttributes));
            // Same as the relationship overload, except that the URL is built from the statistics
            // form of the term.
            link.MergeAttribute("href", data.Engine.GetSiteUrl() + url.URL_TagUrl(info));

            return link.ToString(TagRenderMode.Normal);

        }

    }
}
