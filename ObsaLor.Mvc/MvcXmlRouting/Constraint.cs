using System.Configuration;

namespace ObsaLor.Mvc.MvcXmlRouting {
    /// <summary>
    /// &lt;add name value/&gt;: the regex a parameter of an ignored URL must match.
    /// </summary>
    public class Constraint : ConfigurationElement {
        [ConfigurationProperty( "name", IsRequired = true, IsKey = true )]
        public string Name {
            get { return (string)this["name"]; }
        }
        [ConfigurationProperty( "value", IsRequired = true )]
        public string Value {
            get { return (string)this["value"]; }
        }
    }
}
