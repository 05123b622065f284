using System.Web;

namespace Elvelix
{
    public static class HttpDeal
    {
        /// <summary>
        /// The address of the client of the current request.
        /// </summary>
        public static string GetClientIP()
        {
            return HttpContext.Current.Request.UserHostAddress;
        }
    }
}
