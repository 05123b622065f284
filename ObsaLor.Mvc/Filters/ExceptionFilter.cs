/*
 * Turns an unhandled exception from an action into the shared "Error" view. It picks a page title
 * from the HTTP status code and marks the exception handled.
 */
using System;
using System.Web;
using System.Web.Mvc; 

namespace ObsaLor.Mvc.Filters {
    public class ExceptionFilter : FilterAttribute,IExceptionFilter {

        #region IExceptionFilter 成员

        public void OnException(ExceptionContext filterContext) {
            Exception error = filterContext.Exception;

            var ViewData = filterContext.Controller.ViewData;
            // The message and stack trace are shown only where custom errors are off: by default
            // (RemoteOnly) for a request from this machine.
            if (!filterContext.HttpContext.IsCustomErrorEnabled) {
                ViewData["Message"] = error.Message;
                ViewData["StackTrace"] = error.StackTrace;
            }

            // Only an HttpException carries a status code. Codes 404 and 500 get their own titles
            // and any other code gets a general one. Any other exception type gets a generic
            // apology.
            HttpException httpError = error as HttpException;
            if (httpError != null) {
                switch (httpError.GetHttpCode()) {
                    case 404:
                        ViewData["Title"] = "文件找不到";
                        break;
                    case 500:
                        ViewData["Title"] = "服务器内部错误";
                        break;
                    default:
                        ViewData["Title"] = "系统错误";
                        break;
                }
            }
            else {
                ViewData["Title"] = "抱歉，访问时发生了错误！";
            }
            // The view gets the controller's ViewData, so the Title set above reaches the page.
            // Message and StackTrace reach it too when they were set.
            filterContext.Result = new ViewResult
            {
                ViewName = "Error",
                ViewData = filterContext.Controller.ViewData
            };
            // Without this flag, MVC would rethrow the exception after the filters run instead of
            // rendering the Error view.
            filterContext.ExceptionHandled = true;
        }

        #endregion
    }
}
