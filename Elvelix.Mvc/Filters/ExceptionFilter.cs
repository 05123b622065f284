using System;
using System.Web.Mvc;
using System.Web;

namespace Elvelix.Mvc.Filters
{
    public class ExceptionFilter : FilterAttribute, IExceptionFilter
    {
        public void OnException(ExceptionContext filterContext)
        {
            Exception ex = filterContext.Exception;

            ViewDataDictionary viewData = filterContext.Controller.ViewData;
            // The message and stack trace are put in ViewData for the Error view to show only
            // where custom errors are off: by default (RemoteOnly) for a request from this machine.
            if (!filterContext.HttpContext.IsCustomErrorEnabled)
            {
                viewData["Message"] = ex.Message;
                viewData["StackTrace"] = ex.StackTrace;
            }

            HttpException httpEx = ex as HttpException;
            if (httpEx != null)
            {
                // The page title depends on the HTTP code; any other exception gets a general
                // title.
                switch (httpEx.GetHttpCode())
                {
                    case 404:
                        viewData["Title"] = "文件找不到";
                        break;
                    case 500:
                        viewData["Title"] = "服务器内部错误";
                        break;
                    default:
                        viewData["Title"] = "系统错误";
                        break;
                }
            }
            else
            {
                viewData["Title"] = "抱歉，访问时发生了错误！";
            }

            filterContext.Result = new ViewResult { ViewName = "Error", ViewData = filterContext.Controller.ViewData };
            // The exception is marked handled so ASP.NET does not show its own error page on top
            // of the view.
            filterContext.ExceptionHandled = true;
        }
    }
}
