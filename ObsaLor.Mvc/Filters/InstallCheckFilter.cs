/*
 * Action filter that checks the SqlServer2005Repository for a database configuration before the
 * action runs. When there is none, it replaces the result with a redirect to the install URL;
 * OnActionExecuted does nothing.
 */
using System.Web.Mvc;
using System.Web.Routing;
using ObsaLor.Mvc.Extensions;
using System.Web;

namespace ObsaLor.Mvc.Filters {
    public class InstallCheckFilter:FilterAttribute,IActionFilter {

        public void OnActionExecuted(ActionExecutedContext filterContext) {
        }

        public void OnActionExecuting(ActionExecutingContext filterContext) {
            if (!SessionFactory.CreateRepository("SqlServer2005Repository").CheckDbConfigExist()) {
                var urlHelper = new UrlHelper(filterContext.RequestContext);
                filterContext.Result = new RedirectResult(urlHelper.URL_InstallUrl());
            }
        }
    }
}
