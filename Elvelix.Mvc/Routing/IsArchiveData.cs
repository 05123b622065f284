/*
 * A route constraint that accepts a parameter only when it is present and ArchiveData parsed from
 * its string gives a year above zero.
 */
using System.Web;
using System.Web.Routing;
using Elvelix.Interface.Model;

namespace Elvelix.Mvc.Routing
{
    public class IsArchiveData : IRouteConstraint
    {
        public bool Match(System.Web.HttpContextBase httpContext, Route route, string parameterName, RouteValueDictionary values, RouteDirection routeDirection)
        {
            return values[parameterName]!=null && new ArchiveData(values[parameterName].ToString()).Year > 0;
        }
    }
}
