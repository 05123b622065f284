/*
 * Keeps two expiring caches of page view models, one keyed by post ID and one by post short name,
 * both holding the same model objects, behind one shared instance. Both caches take their lifetime
 * from the site's CacheExpire setting in minutes, so a value of 30 gives entries a 30-minute
 * timeout. Set and the Remove overloads keep the two indexes in step: every removal first finds
 * the cached model by ID and then drops it from both caches. SetExpire throws both caches away and
 * rebuilds them with the timeout read again from the settings.
 */
using System;
using System.Collections.Generic;
using ObsaLor.Cache;
using ObsaLor.Mvc.Models;
using ObsaLor.Mvc.ViewModels;

namespace ObsaLor.Mvc.CacheServices
{
    /// <summary>
    /// 页面信息缓存
    /// </summary>
    public class PageViewModelCache
    {
        /// <summary>
        /// 私有构造函数
        /// </summary>
        private PageViewModelCache()
        {
            // Reads the site settings while the static Instance is built, so the settings service
            // must already work before this class is first touched.
            TimeSpan cacheTimeout = new TimeSpan(0, SF.SysConfigService.GetSite().CacheExpire, 0);
            GroupByPostId = new ExpiredDataCache<int, PageViewModel>(cacheTimeout);
            GroupByPostShortName = new ExpiredDataCache<string, PageViewModel>(cacheTimeout);
        }

        /// <summary>
        /// 静态实例
        /// </summary>
        public static readonly PageViewModelCache Instance = new PageViewModelCache();

        /// <summary>
        /// 已postId为key的缓存数据对象
        /// </summary>
        public ExpiredDataCache<int, PageViewModel> GroupByPostId { get; private set; }

        /// <summary>
        /// 已postShortName为key的缓存数据对象
        /// </summary>
        public ExpiredDataCache<string, PageViewModel> GroupByPostShortName { get; private set; }

        /// <summary>
        /// 获取单条缓存数据
        /// </summary>
        /// <param name="postId"></param>
        /// <param name="postShortName"></param>
        /// <returns></returns>
        public PageViewModel Get(int? postId, string postShortName)
        {
            // An ID wins over a short name: with postId 5 and name "about", only the ID cache is
            // asked, and the name is not tried even if that lookup finds nothing.
            if (postId.HasValue)
            {
                return GroupByPostId.Get(postId.Value);
            }

            if (!String.IsNullOrEmpty(postShortName))
            {
                return GroupByPostShortName.Get(postShortName);
            }

            // With neither key given there is nothing to look up, so callers get null just as they
            // would on a miss.
            return null;
        }

        /// <summary>
        /// 设置新的缓存数据，会覆盖原有的
        /// </summary>
        /// <param name="model"></param>
        public void Set(PageViewModel model)
        {
            // Removing first clears any old entry for this post under both keys before the new
            // model is added, so replacing a model does not leave a stale entry in either cache.
            Remove(model);
            Add(model);
        }

        /// <summary>
        /// 移除指定指定缓存数据
        /// </summary>
        /// <param name="model"></param>
        public void Remove(PageViewModel model)
        {
            if (model == null)
                return;

            PageViewModel cacheModel = GroupByPostId.Get(model.Post.ID);
            if (cacheModel != null)
            {
                // The short name comes from the cached model, not from the incoming one, so if a
                // post's short name changed from "a" to "b", the old "a" entry is the one removed.
                GroupByPostShortName.Remove(cacheModel.Post.PostShortName);
                GroupByPostId.Remove(cacheModel.Post.ID);
            }
        }

        /// <summary>
        /// 移除指定PostId的缓存数据
        /// </summary>
        /// <param name="postId"></param>
        public void Remove(int postId)
        {
            // Resolves the ID to the cached model so the shared removal can also clear its
            // short-name entry; if the lookup yields null, nothing is removed.
            Remove(GroupByPostId.Get(postId));
        }

        /// <summary>
        /// 移除指定PostShortName的缓存数据
        /// </summary>
        /// <param name="postShortName"></param>
        public void Remove(string postShortName)
        {
            // Same approach keyed by short name; the entry is then removed under the cached
            // model's ID and short name.
            Remove(GroupByPostShortName.Get(postShortName));
        }

        /// <summary>
        /// 设置所有缓存过期
        /// </summary>
        public void SetExpire()
        {
            //过期时间;
            TimeSpan cacheTimeout = new TimeSpan(0, SF.SysConfigService.GetSite().CacheExpire, 0);

            // Clears the old caches before replacing them, so anything still holding a reference
            // to them sees them empty.
            GroupByPostId.Clear();
            GroupByPostShortName.Clear();

            // New instances pick up the current CacheExpire value, so a changed setting takes
            // effect here without restarting.
            GroupByPostId = new ExpiredDataCache<int, PageViewModel>(cacheTimeout);
            GroupByPostShortName = new ExpiredDataCache<string, PageViewModel>(cacheTimeout);
        }

        /// <summary>
        /// 添加新缓存数据
        /// </summary>
        /// <param name="model"></param>
        private void Add(PageViewModel model)
        {
            if (model == null)
                return;

            // Both indexes get the same object, so a lookup by ID or by short name returns the
            // same model.
            GroupByPostId.Add(model.Post.ID, model);
            GroupByPostShortName.Add(model.Post.PostShortName, model);
        }
    }
}
