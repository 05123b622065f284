/*
 * Route constraint that matches only authenticated requests, whatever the route values or
 * direction.
 */
using System.Web;
using System.Web.Routing;

namespace Elvelix.Mvc.Routing
{
    public class IsAuthenticated : IRouteConstraint
    {

        public bool Match(HttpContextBase httpContext, Route route, string parameterName, RouteValueDictionary values, RouteDirection routeDirection)
        {
            return httpContext.Request.IsAuthenticated;
        }
    }
}
