/*
 * A configuration collection of RoutingItem elements, each written as a route element and
 * identified by its Name.
 */
using System.Configuration;


namespace ObsaLor.Mvc.MvcXmlRouting
{
    public class RoutingCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// BaseAdd时使用的路由配置项
        /// </summary>
        public RoutingItem this[int index]
        {
            get { return BaseGet(index) as RoutingItem; }
            set
            {
                // Setting an index replaces the element already there instead of inserting beside
                // it.
                if (BaseGet(index) != null)
                {
                    BaseRemoveAt(index);
                }
                BaseAdd(index, value);
            }
        }
        /// <summary>
        /// 创建新路由元素
        /// </summary>
        /// <returns>RoutingItem新对象</returns>
        protected override ConfigurationElement CreateNewElement()
        {
            return new RoutingItem();
        }
        /// <summary>
        /// 获取元素键
        /// </summary>
        /// <param name="element">作为源的配置元素</param>
        /// <returns>RoutingItem的键</returns>
        protected override object GetElementKey(ConfigurationElement element)
        {
            // The base collection matches and looks up entries by this Name value.
            return ((RoutingItem)element).Name;
        }

        public RoutingCollection()
        {
            // Makes the config entries use route tags instead of the default add tags.
            AddElementName = "route";
        }
    }
}
