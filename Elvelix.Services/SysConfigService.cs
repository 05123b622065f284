/*
 * Loads the site configuration record through a CacheHelper entry keyed "Site.cache", going to the
 * repository only on a miss, and clears that entry whenever a setting is written. All instances
 * use the same key, so one UpdateConfig makes every SysConfigService reload on its next GetSite.
 */
using System.Collections.Generic;
using Elvelix.Interface.Repositories;
using Elvelix.Interface.Model;
using Elvelix.Interface.Services;

namespace Elvelix.Services
{
    public class SysConfigService:ISysConfigService
    {
        #region 属性和构造器

        private ISysConfigRepository config_repository;

        public SysConfigService(ISysConfigRepository configRepository)
        {
            config_repository = configRepository;
        }

        #endregion

        #region 接口实现

        /// <summary>
        /// 获取站点信息
        /// </summary>
        public Elvelix.Interface.Model.Site GetSite()
        {
            // On a miss, the repository record is cached with a lifetime argument of 3600. A
            // cached object that is not a Site comes back as null through the as cast.
            object result = CacheHelper.Get("Site.cache");
            if (result == null)
            {
                var site = config_repository.GetSite();
                CacheHelper.Insert("Site.cache", site, 3600);
                return site;
            }
            return result as Site;
        }

		/// <summary>
		/// 重置站点缓存
		/// </summary>
		public void ResetSiteCache() 
        {
            CacheHelper.Remove("Site.cache"); 
        }

        /// <summary>
        /// 更新配置
        /// </summary>
        /// <param name="configKey">配置键</param>
        /// <param name="configValue">配置值</param>
        public void UpdateConfig(string configKey, string configValue)
        {
            // The entry is removed only after the repository write, so a GetSite in between still
            // returns the old record.
            this.config_repository.UpdateConfig(0, configKey, configValue);
            this.ResetSiteCache();
        }

        /// <summary>
        /// 获取显示文章条数
        /// </summary>
        public int GetPostPageSize()
        {
            return this.GetSite().ShowPosts;
        }

        /// <summary>
        /// 获取每页显示评论条数
        /// </summary>
        public int GetCommentPageSize()
        {
            return this.GetSite().CommentShowPerPage;
        }

        #endregion
    }
}
