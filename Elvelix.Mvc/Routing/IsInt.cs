/*
 * Route constraint that accepts a parameter parsing as an int within an inclusive range; the
 * parameterless constructor allows the whole int range.
 */
using System.Web;
using System.Web.Routing;

namespace Elvelix.Mvc.Routing
{
    public class IsInt : IRouteConstraint
    {
        private readonly int min = int.MinValue;
        private readonly int max = int.MaxValue;

        public IsInt()
        {
        }

        public IsInt(int min, int max)
        {
            this.min = min;
            this.max = max;
        }

        /// <summary>
        /// Matches when the value is a whole number from min to max.
        /// </summary>
        public bool Match(HttpContextBase httpContext, Route route, string parameterName, RouteValueDictionary values, RouteDirection routeDirection)
        {
            int i;
            // With min 1 and max 100, "42" matches, while "0", "abc" or a missing value do not.
            return values[parameterName] != null && int.TryParse(values[parameterName].ToString(), out i) && i >= min && i <= max;
        }
    }
}
