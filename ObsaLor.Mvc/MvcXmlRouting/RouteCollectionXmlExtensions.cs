using System.Web.Mvc;
using System.Web.Routing;

namespace ObsaLor.Mvc.MvcXmlRouting {
    public static class RouteCollectionXmlExtensions {
        /// <summary>
        /// Adds the section's ignored URLs, then its routes in file order, each URL behind prefix.
        /// A route's parameters give its defaults (beside controller and action) and their regex
        /// constraints.
        /// </summary>
        public static void MapRouteFromXml( this RouteCollection routes, MvcRouteConfigurationSection section, string prefix ) {
            foreach ( IgnoreItem ignore in section.Ignore ) {
                var constraints = new RouteValueDictionary();
                foreach ( Constraint constraint in ignore.Constraints ) {
                    constraints.Add( constraint.Name, constraint.Value );
                }
                routes.IgnoreRoute( prefix + ignore.Url, constraints );
            }
            foreach ( RoutingItem item in section.Map ) {
                var defaults = new RouteValueDictionary { { "controller", item.Controller }, { "action", item.Action } };
                var constraints = new RouteValueDictionary();
                foreach ( Parameter parameter in item.Parameters ) {
                    defaults[parameter.Name] = parameter.Value;
                    if ( !string.IsNullOrEmpty( parameter.Constraint ) ) {
                        constraints.Add( parameter.Name, parameter.Constraint );
                    }
                }
                routes.Add( item.Name, new Route( prefix + item.Url, defaults, constraints, new MvcRouteHandler() ) );
            }
        }
    }
}
