/*
 * Maps a configuration section with two optional child collections, ignore and map. Each property
 * casts the element stored under that name to its collection type.
 */
using System.Configuration;

namespace Elvelix.Mvc.MvcXmlRouting
{
    public class MvcRouteConfigurationSection : ConfigurationSection
    {
        [ConfigurationProperty("ignore", IsRequired = false)]
        public IgnoreCollection Ignore
        {
            get
            {
                return (IgnoreCollection)this["ignore"];
            }
        }

        [ConfigurationProperty("map", IsRequired = false)]
        public RoutingCollection Map
        {
            get
            {
                return (RoutingCollection)this["map"];
            }
        }
    }
}
