using System.Web;
using System.Web.Routing;
using Elvelix.Interface.Model;

namespace Elvelix.Mvc.Routing
{
    public class IsTagData : IRouteConstraint
    {
        /// <summary>
        /// Matches only when the value is present and TagData can parse a tag name out of it.
        /// </summary>
        public bool Match(HttpContextBase httpContext, Route route, string parameterName, RouteValueDictionary values, RouteDirection routeDirection)
        {
            return values[parameterName] != null && new TagData(values[parameterName].ToString()).TagName != null;
        }
    }
}
