/*
 * A configuration section exposing optional ignore and map child collections. Each is read through
 * the base indexer and cast to its collection type, so routes to skip and routes to map can be
 * declared in config.
 */
using System.Configuration;
using Elvelix.Mvc.MvcXmlRouting;


namespace Elvelix.Mvc.Routing
{
    public class PostRouteConfigurationSection:ConfigurationSection
    {
        /// <summary>
        /// Ignore配置集合
        /// </summary>
        [ConfigurationProperty("ignore", IsRequired = false)]
        public IgnoreCollection Ignore
        {
            get { return (IgnoreCollection)base["ignore"]; }
        }

        /// <summary>
        /// Map配置集合
        /// </summary>
        [ConfigurationProperty("map",IsRequired=false)]
        public RoutingCollection Map
        {
            get { return (RoutingCollection)base["map"]; }
        }
    }
}
