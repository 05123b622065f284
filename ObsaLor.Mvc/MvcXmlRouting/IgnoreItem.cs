/*
 * Configuration element for one URL to ignore. It has a required url attribute, which is also its
 * key in IgnoreCollection, and an optional nested constraints collection.
 */
using System.Configuration;

namespace ObsaLor.Mvc.MvcXmlRouting {
    public class IgnoreItem : ConfigurationElement {
        [ConfigurationProperty( "url", IsRequired = true, IsKey = true )]
        public string Url {
            get {
                return this["url"].ToString();
            }
        }
        [ConfigurationProperty( "constraints", IsRequired = false )]
        public ConstraintCollection Constraints {
            get {
                return this["constraints"] as ConstraintCollection;
            }
        }
    }
}
