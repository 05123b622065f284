/*
 * Handles administrator sign-in and sign-out. The posted form adds a model error for each blank
 * field and calls the user service only when both fields are filled. On success it may set a
 * remember-me cookie before redirecting to the admin site. On failure it redisplays the form.
 * Sign-out removes the current user from the session and clears the cookie.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Elvelix.Mvc.ViewModels;
using Elvelix.Interface.Services;
using Elvelix.Interface.Model;
using Elvelix.Mvc.Extensions;

namespace Elvelix.Mvc.Controllers
{
    using Elvelix.IOC;
    using Elvelix.Mvc.CacheServices;
    public class UserController : DsController
    {
        public UserController(ITermService termService, ISysConfigService configService, IPostService postService, IUserService userService, ICommentService commentService) : base(termService, configService, postService, userService, commentService)
        {
        }

        public ViewModel SignIn()
        {
            return new ViewModel();
        }

        [HttpPost]
        public ActionResult SignIn(FormCollection forms)
        {
            var username = forms["username"];
            var password = forms["password"];
            var rememberme = forms["rememberme"];
            if (string.IsNullOrEmpty(username))
            {
                ModelState.AddModelError("username", "用户名不能为空");
            }
            if (string.IsNullOrEmpty(password))
            {
                ModelState.AddModelError("password", "密码不能为空");
            }
            if(!string.IsNullOrEmpty(username)&&!string.IsNullOrEmpty(password)){
                // Any non-empty remember value other than "0" asks to be remembered, so "on" gives
                // true and "0" gives false.
                var SignInUser = userService.SignIn(username, password,!string.IsNullOrEmpty(rememberme)&&rememberme!="0");
                if(SignInUser!=null){
                    // The cookie follows the Remember flag of the returned user, not the raw form
                    // value.
                    if(SignInUser.Remember){
                        HttpContext.Response.Cookies.RememberMe(SignInUser);
                    }
                    return Redirect(Url.URL_SiteAdminUrl());
                }else{
                     ModelState.AddModelError("error", "用户名或密码错误");
                }
            }

            // Both entered values go back into ViewData so the redisplayed form can refill them.
            ViewData["username"] = username;
            ViewData["password"] = password;
            return View(); 
        }

        public ActionResult SignOut()
        {
            // The session entry and the remember-me cookie are both cleared before the redirect to
            // the sign-in form.
            HttpContext.Session.Remove(Constant.CurrentUserSessionKey);
            HttpContext.Response.Cookies.ClearRememberMe();
            return RedirectToAction("SignIn");
        }


    }
}
