/*
 * Serves requests for this page through ASP.NET MVC by pointing the request path at the
 * application root, running an MvcHttpHandler on it, then putting the path back, and redirects
 * elsewhere if that fails.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Mvc;

namespace Elvelix.Web
{
    public class _Default : System.Web.UI.Page
    {
        public void Page_Load(object sender, EventArgs e)
        {
            try
            {
                var originalRequestUrl = Request.Path;
                System.Web.HttpContext.Current.RewritePath(Request.ApplicationPath, false);
                IHttpHandler httpHandler = new MvcHttpHandler();
                httpHandler.ProcessRequest(System.Web.HttpContext.Current);
                // Puts back the path saved before the handler ran, so code after this page sees
                // the URL that was requested.
                System.Web.HttpContext.Current.RewritePath(originalRequestUrl, false);
            }
            catch
            {
                // Catches any exception from the rewrite or the handler; the pagePrefix app
                // setting picks the target, and /index.aspx is used when it is missing.
                Response.Redirect(ConfigurationSettings.AppSettings["pagePrefix"] ?? "/index.aspx");
            }
        }
    }
}
