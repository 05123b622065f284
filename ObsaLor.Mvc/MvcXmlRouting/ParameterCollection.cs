/*
 * Configuration collection of Parameter elements keyed by Name. As in ConstraintCollection,
 * setting through the indexer removes whatever sits at that index, then inserts the new value in
 * its place.
 */
using System.Configuration;

namespace ObsaLor.Mvc.MvcXmlRouting {
    public class ParameterCollection : ConfigurationElementCollection {
        #region ConfigurationElementCollection 成员

        public Parameter this[ int index ] {
            get {
                return BaseGet( index ) as Parameter;
            }
            set {
                if ( BaseGet( index ) != null ) {
                    BaseRemoveAt( index );
                }
                BaseAdd( index, value );
            }
        }
        protected override ConfigurationElement CreateNewElement() {
            return new Parameter();
        }

        protected override object GetElementKey( ConfigurationElement element ) {
            return ( (Parameter)element ).Name;
        }

        #endregion
    }
}
