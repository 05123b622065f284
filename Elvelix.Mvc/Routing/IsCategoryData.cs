/*
 * Matches when the route parameter is present and parses into a CategoryData whose CategoryName is
 * not null.
 */
using System.Web;
using System.Web.Routing;
using Elvelix.Interface.Model;

namespace Elvelix.Mvc.Routing
{
    public class IsCategoryData : IRouteConstraint
    {

        public bool Match(HttpContextBase httpContext, Route route, string parameterName, RouteValueDictionary values, RouteDirection routeDirection)
        {
            return values[parameterName] != null && new CategoryData(values[parameterName].ToString()).CategoryName != null;
        }
    }
}
