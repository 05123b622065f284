/*
 * Accepts a route value only when it is present and a PageData built from its string has a
 * non-null PageName; otherwise the route fails.
 */
using System.Web;
using System.Web.Routing;
using Elvelix.Interface.Model;

namespace Elvelix.Mvc.Routing
{
    public class IsPageData : IRouteConstraint
    {
        public bool Match(HttpContextBase httpContext, Route route, string parameterName, RouteValueDictionary values, RouteDirection routeDirection)
        {
            return values[parameterName] != null && new PageData(values[parameterName].ToString()).PageName != null;
        }
    }
}
