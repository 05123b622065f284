using System.Configuration;

namespace ObsaLor.Mvc.MvcXmlRouting {
    /// <summary>
    /// &lt;add name value constraint/&gt;: the default value of a URL parameter and its regex.
    /// </summary>
    public class Parameter : ConfigurationElement {
        [ConfigurationProperty( "name", IsRequired = true, IsKey = true )]
        public string Name {
            get { return (string)this["name"]; }
        }
        [ConfigurationProperty( "value", IsRequired = false )]
        public string Value {
            get { return (string)this["value"]; }
        }
        [ConfigurationProperty( "constraint", IsRequired = false )]
        public string Constraint {
            get { return (string)this["constraint"]; }
        }
    }
}
