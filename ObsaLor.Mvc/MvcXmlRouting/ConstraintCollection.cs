/*
 * Configuration collection of Constraint elements keyed by Name. The indexer setter replaces the
 * entry at a position. It removes any element already there first, then inserts the new value at
 * that same index.
 */
using System.Configuration;

namespace ObsaLor.Mvc.MvcXmlRouting {
    public class ConstraintCollection : ConfigurationElementCollection {

        public Constraint this[ int index ] {
            get {
                return BaseGet( index ) as Constraint;
            }
            set {
                if ( base.BaseGet( index ) != null ) {
                    base.BaseRemoveAt( index );
                }
                base.BaseAdd( index, value );
            }
        }
        #region ConfigurationElementCollection 成员

        protected override ConfigurationElement CreateNewElement() {
            return new Constraint();
        }

        protected override object GetElementKey( ConfigurationElement element ) {
            return ( (Constraint)element ).Name;
        }

        #endregion
    }
}
