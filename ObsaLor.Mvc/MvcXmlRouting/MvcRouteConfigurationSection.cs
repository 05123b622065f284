/*
 * Configuration section with two child elements, "ignore" and "map", read through the base indexer
 * and cast to IgnoreCollection and RoutingCollection. Neither is required, so a section may hold
 * either, both or none.
 */
using System.Configuration;

namespace ObsaLor.Mvc.MvcXmlRouting
{
    public class MvcRouteConfigurationSection : ConfigurationSection
    {
        /// <summary>
        /// Configured ignore routings.
        /// </summary>
        [ConfigurationProperty("ignore",IsRequired=false)]
        public IgnoreCollection Ignore
        {
            get { return (IgnoreCollection)base["ignore"]; }
        }
        /// <summary>
        /// Configured map routings.
        /// </summary>
        [ConfigurationProperty("map",IsRequired=false)]
        public RoutingCollection Map
        {
            get { return (RoutingCollection)base["map"]; }
        }
    }
}
