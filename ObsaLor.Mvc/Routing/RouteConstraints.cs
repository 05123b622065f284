/*
 * Route constraints for URL matching. IsLong accepts a route value only if its text parses as a
 * 64-bit integer. IsArchiveData rejects a missing value and accepts only one whose ArchiveData,
 * built from the value's text, has a positive Year.
 */
using System.Web;
using System.Web.Routing;
using ObsaLor.Interface.Model;

namespace ObsaLor.Mvc.Routing
{
    public class IsLong : IRouteConstraint
    {
        public bool Match(HttpContextBase httpContext, Route route, string parameterName, RouteValueDictionary values, RouteDirection routeDirection)
        {
            long id;
            return long.TryParse(values[parameterName].ToString(), out id);
        }
    }

    public class IsArchiveData : IRouteConstraint
    {
        public bool Match(HttpContextBase httpContext, Route route, string parameterName, RouteValueDictionary values, RouteDirection routeDirection)
        {
            return values[parameterName] == null ? false : new ArchiveData(values[parameterName].ToString()).Year > 0;
        }
    }
}
