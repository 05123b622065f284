/*
 * Two action filters that check whether the database configuration exists before an action runs.
 * InstallCheckFilter redirects to the install URL while the configuration is missing.
 * InstalledCheckFilter redirects to the site root once it exists. Setting Result skips the action.
 */
using System.Web;
using System.Web.Mvc;
using Elvelix.Mvc.Extensions;

namespace Elvelix.Mvc.Filters
{
    public class InstallCheckFilter : FilterAttribute, IActionFilter 
    {
        public void OnActionExecuted(ActionExecutedContext filterContext)
        {
            
        }

        public void OnActionExecuting(ActionExecutingContext filterContext)
        {
            // A new repository is created on every request just to make this check.
            if (!(SessionFactory.CreateRepository()).CheckDbConfigExist())
            {
                UrlHelper helper = new UrlHelper(filterContext.RequestContext);
                filterContext.Result = new RedirectResult(helper.URL_InstallUrl());
            }
        }
    }

    public class InstalledCheckFilter : FilterAttribute, IActionFilter
    {
        public void OnActionExecuted(ActionExecutedContext filterContext)
        {

        }

        public void OnActionExecuting(ActionExecutingContext filterContext)
        {
            if ((SessionFactory.CreateRepository()).CheckDbConfigExist())
            {
                filterContext.Result = new RedirectResult("/");
            }
        }
    }
}
