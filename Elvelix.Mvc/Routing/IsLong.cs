/*
 * Matches when the route parameter's text parses as a 64-bit integer, so "42" matches and "4.2"
 * does not.
 */
using System.Web;
using System.Web.Routing;

namespace Elvelix.Mvc.Routing
{
    public class IsLong : IRouteConstraint
    {

        public bool Match(HttpContextBase httpContext, Route route, string parameterName, RouteValueDictionary values, RouteDirection routeDirection)
        {
            long result = 0;
            return long.TryParse(values[parameterName].ToString(), out result);
        }
    }
}
