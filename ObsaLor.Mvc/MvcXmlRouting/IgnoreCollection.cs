/*
 * Configuration collection of IgnoreItem elements keyed by their url attribute. It can be read by
 * index only, and the getter returns null if the element at that index is not an IgnoreItem.
 */
using System.Configuration;

namespace ObsaLor.Mvc.MvcXmlRouting {
    public class IgnoreCollection : ConfigurationElementCollection {
        public IgnoreItem this[ int index ] {
            get {
                return BaseGet( index ) as IgnoreItem;
            }
        }
        #region ConfigurationElementCollection 成员

        protected override ConfigurationElement CreateNewElement() {
            return new IgnoreItem();
        }

        protected override object GetElementKey( ConfigurationElement element ) {
            return ( (IgnoreItem)element ).Url;
        }

        #endregion
    }
}
