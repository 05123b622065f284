using System.Web.Mvc;
using Elvelix.Interface.Model;
using Elvelix.Mvc;
using Elvelix.Mvc.Extensions;
using Elvelix.Mvc.ViewModels;

namespace ObsaLor.Mvc.Filters {
    /// <summary>
    /// 获取当前的网站配置（站点设置）.
    /// </summary>
    public class SiteConfigFilter : FilterAttribute, IActionFilter {

        /// <summary>
        /// Runs after the action, so it fills Site and User on whatever ViewModel the action
        /// produced. Results with any other model are left unchanged.
        /// </summary>
        public void OnActionExecuted(ActionExecutedContext filterContext) {
            var model = filterContext.Controller.ViewData.Model as ViewModel;
            // Before install there is no database to read the site from. Only views need Site and
            // User; on a redirect (sign-out) the remember-me cookie of the request would sign in again.
            if (model != null && filterContext.Result is ViewResultBase && SessionFactory.CreateRepository().CheckDbConfigExist()) {
                model.Site = SF.SysConfigService.GetSite();
                IUserBase user = null;
                if (SF.UserService.IsSingIn()) {
                    //如果已经登入，则加载当前登入用户
                    user = SF.UserService.GetCurrentUser();
                }
                else {
                    // Without a session sign-in, the remember-me cookie is tried. If there is no
                    // cookie, or it is rejected, the anonymous user from cookies is used. Every
                    // branch assigns user.
                    var remember = filterContext.HttpContext.Request.Cookies.GetRemember();
                    if(remember != null) {
                        user = SF.UserService.SignInFromRemember(remember);
                        if (user == null) {
                            user =  filterContext.HttpContext.Request.Cookies.GetAnonymousUser();
                        }
                    }
                    else {
                        user =  filterContext.HttpContext.Request.Cookies.GetAnonymousUser();
                    }
                }
                model.User = new UserViewModel(user);
            }
        }

        public void OnActionExecuting(ActionExecutingContext filterContext) {

        }
    }
}
