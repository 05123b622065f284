/*
 * One route of the XML map section; MapRouteFromXml turns it into a Route whose URL gets the
 * caller's prefix and whose defaults start with Controller and Action.
 */
using System.Configuration;

namespace ObsaLor.Mvc.MvcXmlRouting {
    /// <summary>
    /// One &lt;route name url controller action&gt; of the map, with its &lt;parameters&gt;.
    /// </summary>
    public class RoutingItem : ConfigurationElement {
        /// <summary>
        /// Used as the route name in RouteCollection.Add, which throws when a route with that name
        /// has already been added.
        /// </summary>
        [ConfigurationProperty( "name", IsRequired = true, IsKey = true )]
        public string Name {
            get { return (string)this["name"]; }
        }
        [ConfigurationProperty( "url", IsRequired = true )]
        public string Url {
            get { return (string)this["url"]; }
        }
        [ConfigurationProperty( "controller", IsRequired = true )]
        public string Controller {
            get { return (string)this["controller"]; }
        }
        [ConfigurationProperty( "action", IsRequired = true )]
        public string Action {
            get { return (string)this["action"]; }
        }
        /// <summary>
        /// Its entries supply extra defaults and optional regex constraints.
        /// </summary>
        [ConfigurationProperty( "parameters", IsRequired = false )]
        public ParameterCollection Parameters {
            get { return this["parameters"] as ParameterCollection; }
        }
    }
}
