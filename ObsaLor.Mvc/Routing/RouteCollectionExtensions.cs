/*
 * Turns a named route and a set of values into a URL starting with "/" and with the application
 * path in front. It returns an empty string when the route cannot produce a path from those
 * values.
 */
using System;
using System.Web.Routing;

namespace ObsaLor.Mvc.Routing {
    public static class RouteCollectionExtensions {
        public static string GetUrl(this RouteCollection routes, RequestContext context, string route, object values) {
            VirtualPathData data = routes[route].GetVirtualPath(context, new RouteValueDictionary(values));
            string text = "";
            if (data != null) {
                text = data.VirtualPath;
                if (!text.StartsWith("/")) {
                    text = "/" + text;
                }
                string applicationPath = context.HttpContext.Request.ApplicationPath;
                // Example: application path "/blog" and virtual path "page/2" give "/page/2", then
                // "/blog/page/2". A site at the root has "/" as its path, so the text is left
                // unchanged.
                if (!text.StartsWith(applicationPath)) {
                    text = applicationPath + text;
                }
            }
            return text;
        }
    }
}
