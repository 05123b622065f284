/*
 * Loads configuration rows through the session from SessionRepository and builds a Site from them
 * by reflection, while UpdateConfig rewrites one stored value chosen by key and blog ID. GetSite
 * calls GetList, then ConvertToSite copies each row whose key equals a Site property name into
 * that property.
 */
using MySoft.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using Elvelix.Interface.Model;
using Elvelix.Interface.Repositories;
using Elvelix.Repository.Model;
using System.Reflection;

namespace Elvelix.Repository
{
    /// <summary>
    /// 系统配置接口实现
    /// </summary>
    public class SysConfigReposiory : ISysConfigRepository
    {
        private SessionRepository repository;

        public SysConfigReposiory(SessionRepository repository)
        {
            this.repository = repository;
        }

        /// <summary>
        /// 获取配置列表
        /// </summary>
        public IList<ISysConfig> GetList()
        {
            return repository.GetSession().From<SysConfig>().ToList().ConvertTo<SysConfigModel, ISysConfig>();
        }

        public Site GetSite()
        {
            // Rows for every blog are read, so when a key repeats, the row later in the list wins.
            IList<ISysConfig> configList = this.GetList();
            return ConvertToSite(configList);
        }

        public void UpdateConfig(int blogId, string configKey, string configValue)
        {
            repository
                .GetSession()
                .Update<SysConfig>(SysConfig._.ConfigValue, configValue, SysConfig._.ConfigKey == configKey && SysConfig._.BlogID == blogId);
        }

        private Site ConvertToSite(IList<ISysConfig> configList)
        {
            Site site = new Site();

            Type siteType = typeof(Site);
            PropertyInfo property;

            foreach(ISysConfig config in configList)
            {
                property = siteType.GetProperty(config.ConfigKey);
                // Keys with no public Site property of exactly that name are skipped. A matching
                // value is converted to the property's type, so "10" becomes 10 for an int
                // property, and a value that cannot be parsed throws.
                if(property != null)
                {
                    // 获取字段类型
                    Type valueType = property.PropertyType;
                    // 字段类型转换
                    property.SetValue(site, Convert.ChangeType(config.ConfigValue, valueType), null);
                }
            }
            return site;
        }
    }
}
