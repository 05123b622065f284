/*
 * Works like the page sign-in check, but for actions that answer with JSON. When neither the
 * current session nor the cookie remember data signs the user in, it sets a UTF-8 JSON result with
 * success false and an error message instead of redirecting.
 */
using System.Text;
using System.Web.Mvc;
using Elvelix.IOC;
using Elvelix.Interface.Services;
using Elvelix.Interface.Model;
using Elvelix.Mvc.Extensions;
using Elvelix.Mvc.ViewModels;

namespace Elvelix.Mvc.Filters
{
    public class JsonAuthorizationFilterAttribute : FilterAttribute,IAuthorizationFilter
    {
        public void OnAuthorization(AuthorizationContext filterContext)
        {
            IUserService service = IOCContainer.Instance.Resolve<IUserService>();
            if (!service.IsSingIn())
            {
                IUserBase rememberInf = filterContext.HttpContext.Request.Cookies.GetRemember();
                if (rememberInf != null)
                {
                    if (service.SignInFromRemember(rememberInf) != null)
                    {
                        return ;
                    }
                }
                // Setting Result short-circuits the action, so this JSON body is what the caller
                // receives.
                JsonResult result = new JsonResult();
                result.ContentEncoding = Encoding.UTF8;
                result.Data = new JsonResultViewModel { success = false, error = "操作失败，用户登录状态已丢失，请刷新重新登录！" };
                filterContext.Result = result;
            }
        }
    }
}
