/*
 * Handles sign-in and sign-out. The POST sign-in requires both fields, asks the user service to
 * authenticate, and sets a remember-me cookie when the returned user wants one. On success it
 * redirects to the admin area; otherwise it shows the form again with errors. Sign-out removes the
 * session user and clears the cookie, then returns to sign-in.
 */
using System.Web.Mvc;
using ObsaLor.Interface.Model;
using ObsaLor.Mvc.Extensions;

namespace ObsaLor.Mvc.Controllers {
    public class UserController : DsController {
        //
        // GET: /User/

        public ActionResult SignIn() {
            return View();
        }

        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult SignIn(FormCollection forms) {
            var username = forms["username"];
            var password = forms["password"];
            var remember = forms["rememberme"];
            if (string.IsNullOrEmpty(username)) {
                ModelState.AddModelError("username", "用户名不能为空");
            }
            if (string.IsNullOrEmpty(password)) {
                ModelState.AddModelError("password", "密码不能为空");
            }
            if(!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password)) {
                // Any value other than null, empty or "0" turns remember-me on, so "1" and "on"
                // both count.
                var remeberme = string.IsNullOrEmpty(remember) || remember == "0" ? false : true;
                var user = SF.UserService.SignIn(username, password, remeberme);
                if(user != null) {
                    // The cookie depends on the Remember flag of the returned user, not directly
                    // on the form value.
                    if(user.Remember) {
                        Response.Cookies.RememberMe(user);
                    }
                    return Redirect(Url.URL_SiteAdminUrl());
                }
                else {
                    ModelState.AddModelError("error", "用户名或密码错误");
                }
            }
            // The entered values go back into ViewData so the form shown again is filled in.
            ViewData["username"] = username;
            ViewData["password"] = password;
            return View();
        }
        public ActionResult SignOut() {
            Session.Remove(Constant.CurrentUserSessionKey);
            // The cookie must be cleared too, because SiteConfigFilter signs a user in again from
            // a remember-me cookie.
            Response.Cookies.ClearRememberMe();
            return RedirectToAction("SignIn");
        }

    }
}
