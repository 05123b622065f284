/*
 * Extends the Web Forms view engine so views are looked up under admin, per-controller, shared and
 * theme folders. The constructor sets search patterns in which {0} receives a whole relative path.
 * The overrides build that path from route data or the current theme name. If the base lookup
 * returns no view, they fall back to the next candidate path. The theme name comes from the
 * delegate passed in and is fetched on every partial lookup, so a theme change applies without
 * rebuilding the engine.
 */
using System;
using System.Web.Mvc;


namespace Elvelix.Mvc
{
    public class ElvelixViewEngine : WebFormViewEngine
    {
        /// <summary>
        /// Invoked each time a theme path is built; the string it returns becomes the folder name
        /// under Views/Themes.
        /// </summary>
        private Func<string> themeCall;
        public ElvelixViewEngine(Func<string> fnThemeCall)
        {
            this.themeCall = fnThemeCall;
            // Each pattern uses only {0}, which receives the full relative path built below. For
            // example, "Views/Views/Home/Index" makes "~/Views/Views/Home/Index.aspx" the first
            // candidate.
            base.ViewLocationFormats = new[]
            {
                "~/{0}.aspx",
                "~/{0}.ascx",
                "~/Views/{0}.aspx",
                "~/Views/{0}.ascx",
                "~/Views/Shared/{0}.aspx",
                "~/Views/Shared/{0}.ascx"
            };
            this.MasterLocationFormats = new[]
            {
                "~/{0}.master",
                "~/Views/{0}.master",
                "~/Views/Shared/{0}.master"
            };
            // Partials reuse the same patterns, because their names are also full relative paths.
            this.PartialViewLocationFormats = ViewLocationFormats;
        }

        public override ViewEngineResult FindView(ControllerContext controllerContext, string viewName, string masterName, bool useCache)
        {
            ViewEngineResult result = null;

            string formatedViewName = FormateViewName(controllerContext, viewName);
            result = base.FindView(controllerContext, formatedViewName, masterName, useCache);
            // A result with a null View means no location matched, so the shared folder is tried
            // next.
            if (result == null || result.View == null)
            {
                formatedViewName = FormateSharedViewName(controllerContext, viewName);
                result = base.FindView(controllerContext, formatedViewName, masterName, useCache);
            }
            return result;
        }

        public override ViewEngineResult FindPartialView(ControllerContext controllerContext, string partialViewName, bool useCache)
        {
            ViewEngineResult result = null;
            // Partials are searched in the theme folder first, then the theme's Partials
            // subfolder, then the admin partials or shared folder. The first hit wins.
            string formatedViewName = FormateThemeViewName(controllerContext, partialViewName);
            result = base.FindPartialView(controllerContext, formatedViewName, useCache);
            if (result == null || result.View == null)
            {
                formatedViewName = FormateThemePartialsViewName(controllerContext, partialViewName);
                result = base.FindPartialView(controllerContext, formatedViewName, useCache);
                if (result == null || result.View == null)
                {
                    formatedViewName = FormatePartialsViewName(controllerContext, partialViewName);
                    result = base.FindPartialView(controllerContext, formatedViewName, useCache);
                }
            }
            return result;
        }

        private string FormateViewName(ControllerContext controllerContext, string viewName)
        {
            string controllerName = controllerContext.RouteData.GetRequiredString("controller");
            // ToLower makes "Admin" and "admin" both map to Views/Admin/{view}. Any other
            // controller gets Views/Views/{controller}/{view}; for example, Post and List give
            // Views/Views/Post/List.
            if (controllerName.ToLower().Equals("admin"))
            {
                return string.Format("Views/Admin/{0}", viewName);
            }
            else
            {
                return string.Format("Views/Views/{0}/{1}", controllerName, viewName);
            }
        }

        private string FormateSharedViewName(ControllerContext controllerContext, string viewName)
        {
            string controllerName = controllerContext.RouteData.GetRequiredString("controller");
            return string.Format("Views/Views/Shared/{0}", viewName);
        }

        private string FormatePartialsViewName(ControllerContext controllerContext, string viewName)
        {
            string controllerName = controllerContext.RouteData.GetRequiredString("controller");
            // Admin partials have their own folder. For any other controller this returns the same
            // shared path as FormateSharedViewName.
            if (controllerName.ToLower().Equals("admin"))
            {
                return string.Format("Views/Admin/Partials/{0}", viewName);
            }
            else
            {
                return string.Format("Views/Views/Shared/{0}", viewName);
            }
        }
        private string FormateThemeViewName(ControllerContext controllerContext, string viewName)
        {
            // For example, theme "Default" and partial "Header" give Views/Themes/Default/Header.
            return string.Format("Views/Themes/{0}/{1}", this.themeCall(), viewName);
        }
        private string FormateThemePartialsViewName(ControllerContext controllerContext, string viewName)
        {
            return string.Format("Views/Themes/{0}/Partials/{1}", this.themeCall(), viewName);
        }
    }
}
