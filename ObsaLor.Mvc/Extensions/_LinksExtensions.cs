/*
 * Extension methods on the links section of DsEngine. One returns all links from the cache; the
 * other renders a LinkInfo's links as a sequence of li elements, each wrapping an anchor.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using ObsaLor.Interface.Model;

namespace ObsaLor.Mvc.Extensions
{
    public static class _LinksExtensions
    {
        /// <summary>
        /// 获取所有链接
        /// </summary>
        public static IList<LinkInfo> GetAllLinks(this DsEngine._Links data)
        {
            return CacheServices.CommonCacheProcess.GetAllLinks();
        }

        /// <summary>
        /// LinksAll Html（Li）
        /// </summary>
        public static string LinkPartial(this DsEngine._Links data, LinkInfo links)
        {
            return data.LinkPartial(links, new { });
        }

        /// <summary>
        /// LinksAll Html（Li）
        /// </summary>
        public static string LinkPartial(this DsEngine._Links data, LinkInfo links, object htmlAttributes)
        {
            var sb = new StringBuilder();

            TagBuilder link;
            foreach (var item in links.Links)
            {
                sb.AppendLine("<li>");

                link = new TagBuilder("a");
                // Caller attributes go on every anchor, not on the li. They are merged before href
                // and target, so a caller-supplied href or target is kept.
                link.MergeAttributes(new RouteValueDictionary(htmlAttributes));
                link.MergeAttribute("href", item.Linkurl);
                link.MergeAttribute("target", item.LinkTarget);
                // The link name is inserted as is, without HTML encoding.
                link.InnerHtml = item.Linkname;
                sb.AppendLine(link.ToString(TagRenderMode.Normal));

                sb.AppendLine("</li>");
            }

            return sb.ToString();
        }
    }
}
