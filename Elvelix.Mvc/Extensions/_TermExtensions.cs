/*
 * Renders category and tag links for views. Category statistics and tag clouds come from
 * CommonCacheProcess, while a post's own categories and tags come from ITermService by post ID,
 * and both are resolved from the container on every call. Each link's href joins
 * data.Engine.GetSiteUrl(false) with a category or tag path from UrlHelper. The list helpers build
 * their output by calling the single-link helpers once per item and joining the results.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using Elvelix.Interface.Model;
using System.Web.Mvc;
using Elvelix.Mvc.CacheServices;
using Elvelix.IOC;
using Elvelix.Mvc.Routing;
using DsEngine=Elvelix.Mvc.Extensions.DsEngine;
using Elvelix.Interface.Services;
using ObsaLor.Mvc.CacheServices;

namespace Elvelix.Mvc.Extensions
{
    public static class _TermExtensions
    {
        /// <summary>
        /// Category statistics are served by the cache process, not the term service.
        /// </summary>
        public static IList<IView_TermClassifyStat> CategoryListByPost(this DsEngine._Term data)
        {
            CommonCacheProcess cacheProcess = IOCContainer.Instance.Resolve<CommonCacheProcess>();
            return cacheProcess.CategoryListByPost();
        }
        public static IList<IView_TermClassifyWithRelationship> GetCategoryListByPost(this DsEngine._Term data, IPosts post)
        {
            ITermService service = IOCContainer.Instance.Resolve<ITermService>();
            // Goes to the service on every call, not through the cache, and post must not be null
            // since its ID is read.
            return service.GetCategoryListByPost(post.ID);
        }

        public static IList<IView_TermClassifyWithRelationship> GetTagListByPost(this DsEngine._Term data, IPosts post)
        {
            ITermService service = IOCContainer.Instance.Resolve<ITermService>();
            return service.GetTagListByPost(post.ID);
        }

        public static IList<TagCloud> GetTagClouds(this DsEngine._Term data)
        {
            CommonCacheProcess cacheProcess = IOCContainer.Instance.Resolve<CommonCacheProcess>();
            return cacheProcess.GetTagClouds();
        }

        public static string PostCategoryLinkPartial(this DsEngine._Term data, IView_TermClassifyWithRelationship info)
        {
            return PostCategoryLinkPartial(data, info, new { });
        }

        public static string PostCategoryLinkPartial(this DsEngine._Term data, IView_TermClassifyWithRelationship info, object htmlAttributes)
        {
            // A UrlHelper over the current request context supplies the category path.
            UrlHelper urlHelper = new UrlHelper(data.Html.ViewContext.RequestContext);
            var tagBuilder = new TagBuilder("a");
            tagBuilder.InnerHtml = data.Html.Encode(info.TermName);
            tagBuilder.MergeAttributes(new System.Web.Routing.RouteValueDictionary(htmlAttributes));
            // Attributes.Add throws on a key already present, so htmlAttributes must not contain
            // href here. TagLinkPartial differs: it uses MergeAttribute and keeps a caller's href.
            tagBuilder.Attributes.Add("href", data.Engine.GetSiteUrl(false) + urlHelper.URL_CategoryUrl(info));
            return tagBuilder.ToString(TagRenderMode.Normal);
        }

        public static string PostCategoryLinkPartial(this DsEngine._Term data, IView_TermClassifyStat info)
        {
            return PostCategoryLinkPartial(data, info, new { });
        }

        /// <summary>
        /// Same as the overload above, but for the statistics view type that CategoryListByPost
        /// returns, and the same href restriction applies.
        /// </summary>
        public static string PostCategoryLinkPartial(this DsEngine._Term data, IView_TermClassifyStat info, object htmlAttributes)
        {
            UrlHelper urlHelper = new UrlHelper(data.Html.ViewContext.RequestContext);
            var tagBuilder = new TagBuilder("a");
            tagBuilder.InnerHtml = data.Html.Encode(info.TermName);
            tagBuilder.MergeAttributes(new System.Web.Routing.RouteValueDictionary(htmlAttributes));
            tagBuilder.Attributes.Add("href", data.Engine.GetSiteUrl(false) + urlHelper.URL_CategoryUrl(info));
            return tagBuilder.ToString(TagRenderMode.Normal);
        }

        public static string PostCategoryListPartial(this DsEngine._Term data)
        {
            // Defaults: post counts shown, no extra class, no attributes.
            return PostCategoryListPartial(data, true, null, new { });
        }

        public static string PostCategoryListPartial(this DsEngine._Term data, bool showPostCount)
        {
            return PostCategoryListPartial(data, showPostCount, null, new { });
        }

        public static string PostCategoryListPartial(this DsEngine._Term data, bool showPostCount, string className)
        {
            return PostCategoryListPartial(data, showPostCount, className, new { });
        }

        public static string PostCategoryListPartial(this DsEngine._Term data, bool showPostCount, string className, object htmlAttributes)
        {
            // Goes through the Term group's extension, so the list comes from CommonCacheProcess.
            var list = data.Engine.Term.CategoryListByPost();
            StringBuilder r = new StringBuilder();
            foreach (var item in list)
            {
                var tagBuilder = new TagBuilder("li");
                // The class is added before htmlAttributes are merged, so when className is given,
                // a class key in htmlAttributes is ignored. When className is empty, that key sets
                // the class.
                if (!string.IsNullOrEmpty(className))
                    tagBuilder.AddCssClass(className);
                tagBuilder.MergeAttributes(new System.Web.Routing.RouteValueDictionary(htmlAttributes));
                // The htmlAttributes apply to the li, not the anchor, which gets none.
                var linkPart = data.PostCategoryLinkPartial(item);
                // A missing count renders as 0. For example, with className "cat" and ObjectCount
                // null, an item becomes an li with class cat holding the anchor followed by (0).
                if (showPostCount)
                    tagBuilder.InnerHtml = string.Format("{0}({1})", linkPart, item.ObjectCount ?? 0);
                else
                    tagBuilder.InnerHtml = linkPart;

                r.AppendLine(tagBuilder.ToString(TagRenderMode.Normal));
            }
            return r.ToString();
        }

        public static string TagOfPostPartial(this DsEngine._Term data, IList<IView_TermClassifyWithRelationship> tags)
        {
            return TagOfPostPartial(data, tags, new { });
        }

        public static string TagOfPostPartial(this DsEngine._Term data, IList<IView_TermClassifyWithRelationship> tags, object htmlAttributes)
        {
            StringBuilder r = new StringBuilder();
            // Each tag link goes on its own line, and the same attribute set is reused for every
            // link. An empty list gives an empty string.
            foreach (var tag in tags)
            {
                r.AppendLine(data.TagLinkPartial(tag, htmlAttributes));
            }
            return r.ToString();
        }

        public static string CategoryOfPostPartial(this DsEngine._Term data, IList<IView_TermClassifyWithRelationship> categories)
        {
            return CategoryOfPostPartial(data, categories, new { });
        }

        public static string CategoryOfPostPartial(this DsEngine._Term data, IList<IView_TermClassifyWithRelationship> categories, object htmlAttributes)
        {
            StringBuilder r = new StringBuilder();
            foreach (var category in categories)
            {
                // Routed through PostCategoryLinkPartial, so category paths are used and
                // htmlAttributes must not carry href.
                r.AppendLine(data.PostCategoryLinkPartial(category, htmlAttributes));
            }
            return r.ToString();
        }

        public static string TagLinkPartial(this DsEngine._Term data, IView_TermClassifyWithRelationship info, object htmlAttributes)
        {
            UrlHelper urlHelper = new UrlHelper(data.Html.ViewContext.RequestContext);
            var tagBuilder = new TagBuilder("a");
            tagBuilder.InnerHtml = data.Html.Encode(info.TermName);
            tagBuilder.MergeAttributes(new System.Web.Routing.RouteValueDictionary(htmlAttributes));
            tagBuilder.MergeAttribute("href", data.Engine.GetSiteUrl(false) + urlHelper.URL_TagUrl(info));
            return tagBuilder.ToString(TagRenderMode.Normal);
        }

        /// <summary>
        /// Overload for the statistics view type, used by the tag cloud.
        /// </summary>
        public static string TagLinkPartial(this DsEngine._Term data, IView_TermClassifyStat info, object htmlAttributes)
        {
            UrlHelper urlHelper = new UrlHelper(data.Html.ViewContext.RequestContext);
            var tagBuilder = new TagBuilder("a");
            tagBuilder.InnerHtml = data.Html.Encode(info.TermName);
            tagBuilder.MergeAttributes(new System.Web.Routing.RouteValueDictionary(htmlAttributes));
            tagBuilder.MergeAttribute("href", data.Engine.GetSiteUrl(false) + urlHelper.URL_TagUrl(info));
            return tagBuilder.ToString(TagRenderMode.Normal);
        }


        public static string TagCloudPartial(this DsEngine._Term data)
        {
            StringBuilder r = new StringBuilder();
            var tagClouds = data.GetTagClouds();
            // Each tag's size and post count become an inline style and a title. FontSize 14 and
            // ObjectCount 3 give style font-size:14px and a title of 3 followed by the fixed
            // suffix, and a null count shows 0. Links are appended with no separator between them.
            foreach (var item in tagClouds)
            {
                r.Append(data.TagLinkPartial(item.Tag, new
                {
                    style = "font-size:" + item.FontSize.ToString() + "px",
                    title = (item.Tag.ObjectCount.HasValue ? item.Tag.ObjectCount.ToString() : "0") + "篇文章"
                }));
            }

            return r.ToString();
        }
    }
}
