/*
 * Fetches the link groups from CommonCacheProcess and renders one group's links as list items,
 * each holding an anchor.
 */
using System.Collections.Generic;
using System.Text;
using System.Web;
using Elvelix.Interface.Model;
using System.Web.Mvc;
using Elvelix.Mvc.CacheServices;
using ObsaLor.Mvc.CacheServices;
using Elvelix.IOC;
using Elvelix.Mvc.Routing;

namespace Elvelix.Mvc.Extensions
{
    public static class _LinksExtensions
    {
        public static IList<LinkInfo> GetAllLinks(this DsEngine._Links data)
        {
            CommonCacheProcess cacheProcess = IOCContainer.Instance.Resolve<CommonCacheProcess>();
            return cacheProcess.GetAllLinks();
        }

        public static string LinkPartial(this DsEngine._Links data, LinkInfo links)
        {
            return LinkPartial(data, links, new { });
        }

        public static string LinkPartial(this DsEngine._Links data, LinkInfo links, object htmlAttributes)
        {
            StringBuilder r = new StringBuilder();
            // Each link becomes an li wrapping an anchor, with lines separated by newlines, and
            // the caller supplies the surrounding list element. The htmlAttributes are copied onto
            // every anchor before href and target, so a caller key of the same name keeps its
            // value. A group with no links yields an empty string.
            foreach (var link in links.Links)
            {
                r.AppendLine("<li>");
                var tagBuilder = new TagBuilder("a");
                tagBuilder.MergeAttributes(new System.Web.Routing.RouteValueDictionary(htmlAttributes));
                tagBuilder.MergeAttribute("href", link.Linkurl);
                tagBuilder.MergeAttribute("target", link.LinkTarget);
                tagBuilder.InnerHtml = link.Linkname;
                r.AppendLine(tagBuilder.ToString(TagRenderMode.Normal));
                r.AppendLine("</li>");
            }
            return r.ToString();
        }
    }
}
