using System.Configuration;
using System.Xml;

namespace ObsaLor.Task
{
    /// <summary>
    /// Section handler for configuration classes: creates the registered subclass and lets it
    /// read the section through its public LoadValuesFromConfigurationXml(XmlNode).
    /// </summary>
    public abstract class ConfigurationBase : IConfigurationSectionHandler
    {
        public object Create(object parent, object configContext, XmlNode section)
        {
            ConfigurationBase config = (ConfigurationBase)System.Activator.CreateInstance(GetType());
            GetType().GetMethod("LoadValuesFromConfigurationXml").Invoke(config, new object[] { section });
            return config;
        }
    }
}
