/*
 * Two action filters compare the current user's rule level with the VisitRule set on the attribute
 * before the action runs. A user whose UserRule number is greater than VisitRule is refused. Page
 * actions then get the ForbidenVisit view, and JSON actions get a JSON error. Only the pre-action
 * step does anything.
 */
using System.Text;
using System.Web.Mvc;
using Elvelix.Interface.Services;
using Elvelix.IOC;
using Elvelix.Mvc.ViewModels;

namespace Elvelix.Mvc.Filters
{
    public class RuleFilterAttribute : FilterAttribute,IActionFilter
    {
        public UserRule VisitRule { get; set; }

        public void OnActionExecuted(ActionExecutedContext filterContext)
        {
        }

        public void OnActionExecuting(ActionExecutingContext filterContext)
        {
            IUserService service = IOCContainer.Instance.Resolve<IUserService>();
            var user = service.GetCurrentUser();
            // When there is no current user, this filter blocks nothing.
            if (user != null)
            {
                // A lower number means more rights. With VisitRule cast to 1, users at 0 or 1 pass
                // and a user at 2 is refused.
                if (user.UserRule > (int)VisitRule)
                {
                    filterContext.Result = new ViewResult { ViewName = "ForbidenVisit"};
                }
            }
        }
    }


    public class JsonRuleFilterAttribute : FilterAttribute, IActionFilter
    {
        public UserRule VisitRule { get; set; }

        public void OnActionExecuted(ActionExecutedContext filterContext)
        {
        }

        public void OnActionExecuting(ActionExecutingContext filterContext)
        {
            IUserService service = IOCContainer.Instance.Resolve<IUserService>();
            var user = service.GetCurrentUser();
            if (user != null)
            {
                // Same comparison as the page filter; only the refusal takes the form of a JSON
                // body.
                if (user.UserRule > (int)VisitRule)
                {
                    JsonResult result = new JsonResult();
                    result.ContentEncoding = Encoding.UTF8;
                    result.Data = new JsonResultViewModel { success = false, error = "抱歉，你没有权限做此项操作！" };
                    filterContext.Result = result;
                }
            }
        }
    }
}
