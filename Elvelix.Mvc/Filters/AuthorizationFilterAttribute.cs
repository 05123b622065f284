/*
 * Blocks actions for users who are not signed in. It first tries to sign them in from the remember
 * data in the request cookies, and if that fails it redirects to the sign-in URL.
 */
using System.Web.Mvc;
using Elvelix.IOC;
using Elvelix.Interface.Services;
using Elvelix.Interface.Model;
using Elvelix.Mvc.Extensions;



namespace Elvelix.Mvc.Filters
{
    public class AuthorizationFilterAttribute : FilterAttribute,IAuthorizationFilter
    {
        public void OnAuthorization(AuthorizationContext filterContext)
        {
            IUserService service = IOCContainer.Instance.Resolve<IUserService>();
            if (!service.IsSingIn())
            {
                IUserBase rememberInf = filterContext.HttpContext.Request.Cookies.GetRemember();
                if (rememberInf != null)
                {
                    // A successful remember sign-in leaves Result unset, so the action runs
                    // normally.
                    if (service.SignInFromRemember(rememberInf) != null)
                    {
                        return;
                    }
                }
                UrlHelper helper = new UrlHelper(filterContext.RequestContext);
                filterContext.Result = new RedirectResult(helper.URL_SignInUrl());
            }
        }
    }
}
