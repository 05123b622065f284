/*
 * Inverse of the install check: once a database configuration exists, a guarded action is replaced
 * by a redirect to the site root. Guarded actions therefore run only before installation.
 */
using System.Web.Mvc;
using System.Web.Routing;
using ObsaLor.Mvc.Extensions;

namespace ObsaLor.Mvc.Filters {
    public class InstalledCheckFilter : FilterAttribute, IActionFilter {

        public void OnActionExecuted(ActionExecutedContext filterContext) {
        }

        public void OnActionExecuting(ActionExecutingContext filterContext) {
            if (SessionFactory.CreateRepository("SqlServer2005Repository").CheckDbConfigExist()) {
                filterContext.Result = new RedirectResult("/");
            }
        }
    }
}
