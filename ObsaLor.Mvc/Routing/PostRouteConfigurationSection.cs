/*
 * Configuration section of the same shape as MvcRouteConfigurationSection, declared in the Routing
 * namespace. It reuses IgnoreCollection and RoutingCollection for its optional "ignore" and "map"
 * elements.
 */
using System.Configuration;
using ObsaLor.Mvc.MvcXmlRouting;
namespace ObsaLor.Mvc.Routing
{
    public class PostRouteConfigurationSection : ConfigurationSection
    {
        /// <summary>
        /// Configured ignore routings.
        /// </summary>
        [ConfigurationProperty("ignore", IsRequired = false)]
        public IgnoreCollection Ignore
        {
            get { return (IgnoreCollection)base["ignore"]; }
        }

        /// <summary>
        /// Configured map routings.
        /// </summary>
        [ConfigurationProperty("map", IsRequired = false)]
        public RoutingCollection Map
        {
            get { return (RoutingCollection)base["map"]; }
        }
    }
}
