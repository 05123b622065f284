/*
 * Writes App_Data/PostRouting.xml for a chosen post URL pattern. CreateRouteConfig scans the
 * pattern for each known placeholder and collects one parameter line per placeholder found.
 * CreatePostRouteConfig then fills the routing template with the pattern, those lines and the
 * page-as-index choice. The four public strings are ready-made patterns.
 */
using System;
using System.Web;
using System.IO;
using System.Text;

namespace Elvelix.Mvc.Routing
{
    public static class RoutingConfiguartionBuilder
    {
        /// <summary>
        /// Each line names a route parameter with an empty default and an anchored regex. A year
        /// takes four digits starting with 1 or 2, such as 2009, and the other date and time parts
        /// take one or two digits.
        /// </summary>
        static string param_postid = "<add name=\"postid\" value=\"\" constraint=\"^(\\d+)$\" />";
        static string param_shortname = "<add name=\"shortname\" value=\"\" constraint=\"^(.*)$\" />";
        static string param_year = "<add name=\"year\" value=\"\" constraint=\"^([1-2]\\d{3})$\" />";
        static string param_month = "<add name=\"month\" value=\"\" constraint=\"^(\\d{1,2})$\" />";
        static string param_day = "<add name=\"day\" value=\"\" constraint=\"^(\\d{1,2})$\" />";
        static string param_hour = "<add name=\"hour\" value=\"\" constraint=\"^(\\d{1,2})$\" />";
        static string param_minute = "<add name=\"minute\" value=\"\" constraint=\"^(\\d{1,2})$\" />";
        static string param_second = "<add name=\"second\" value=\"\" constraint=\"^(\\d{1,2})$\" />";

        public static string defaultUrl = "post/{shortname}";
        public static string dateUrl = "post/{year}/{month}/{day}/{shortname}";
        public static string monthUrl = "post/{year}/{month}/{shortname}";
        public static string postidUrl = "post/{postid}.html";

        public static void CreateRouteConfig(string url,bool pageAsIndex,string pageName)
        {
            StringBuilder sbParams = new StringBuilder();
            // The checks are plain substring tests, so a repeated placeholder still yields one
            // line, and lines follow this fixed order rather than the pattern's order.
            if (url.Contains("{shortname}"))
            {
                sbParams.AppendLine(param_shortname);
            }
            if (url.Contains("{year}"))
            {
                sbParams.AppendLine(param_year);
            }
            if (url.Contains("{month}"))
            {
                sbParams.AppendLine(param_month);
            }
            if (url.Contains("{day}"))
            {
                sbParams.AppendLine(param_day);
            }
            if (url.Contains("{hour}"))
            {
                sbParams.AppendLine(param_hour);
            }
            if (url.Contains("{minute}"))
            {
                sbParams.AppendLine(param_minute);
            }
            if (url.Contains("{second}"))
            {
                sbParams.AppendLine(param_second);
            }
            if (url.Contains("{postid}"))
            {
                sbParams.AppendLine(param_postid);
            }
            CreatePostRouteConfig(url, sbParams.ToString(), pageAsIndex, pageName);
        }

        private static void CreatePostRouteConfig(string url,string paramsList, bool pageAsIndex, string pageName)
        {
            string tmpl = File.ReadAllText(HttpContext.Current.Server.MapPath("/App_Data/Templates/PostRoutingTemplate.xml"));
            // Template slots: {0} is the pattern, {1} the parameter lines, {2} the page name when
            // pageAsIndex is set, else empty, and {3} "blog/" in that case, else empty. MapPath
            // goes through HttpContext.Current, so this must run within a request.
            File.WriteAllText(HttpContext.Current.Server.MapPath("/App_Data/PostRouting.xml"),string.Format(tmpl,url,paramsList,pageAsIndex?pageName:"",pageAsIndex?"blog/":""));
        }

    }
}
