/*
 * Caches page view models in two ExpiredDataCache indexes, one by post ID and one by post short
 * name, both using the site's CacheExpire in minutes. Set first removes whatever model is cached
 * under the incoming post's ID from both indexes, then adds the new model to both, which keeps the
 * two indexes in step. The ID and short-name Remove overloads look up the cached model and go
 * through the same removal by model.
 */
using System;
using System.Collections.Generic;
using Elvelix.Cache;
using Elvelix.Mvc.ViewModels;
using Elvelix.Interface.Services;
namespace Elvelix.Mvc.CacheServices
{
    public class PageViewModelCache 
    {
        ISysConfigService configService;
        public PageViewModelCache(ISysConfigService configService)
        {
            this.configService = configService;
            TimeSpan expire = new TimeSpan(0, configService.GetSite().CacheExpire, 0);
            GroupByPostId = new ExpiredDataCache<int, PageViewModel>(expire);
            GroupByPostShortName = new ExpiredDataCache<string, PageViewModel>(expire);
        }

        public ExpiredDataCache<int, PageViewModel> GroupByPostId { get; private set; }
        public ExpiredDataCache<string, PageViewModel> GroupByPostShortName { get; private set; }
        /// <summary>
        /// A post ID takes precedence, so the short name is ignored when postId has a value; with
        /// neither, the result is null.
        /// </summary>
        public PageViewModel Get(int? postId, string postShortName)
        {
            if (postId.HasValue)
            {
                return GroupByPostId.Get(postId.Value);
            }
            else if (!string.IsNullOrEmpty(postShortName))
            {
                return GroupByPostShortName.Get(postShortName);
            }
            return null;
        }

        public void Set(PageViewModel model)
        {
            Remove(model);
            Add(model);
        }

        public void Remove(PageViewModel model)
        {
            if (model == null)
                return;
            // Removal uses the cached model's short name, not the incoming one, so an entry filed
            // under an old short name is still dropped.
            var cachedModel = GroupByPostId.Get(model.Post.ID);
            if (cachedModel != null)
            {
                GroupByPostShortName.Remove(cachedModel.Post.PostShortName);
                GroupByPostId.Remove(cachedModel.Post.ID);
            }
        }

        public void Remove(int postId)
        {
            this.Remove(GroupByPostId.Get(postId));
        }

        public void Remove(string postShortName)
        {
            this.Remove(GroupByPostShortName.Get(postShortName));
        }

        /// <summary>
        /// Drops every cached model and rebuilds both indexes with the current CacheExpire; call it
        /// after that setting changes.
        /// </summary>
        public void SetExpire()
        {
            TimeSpan expire = new TimeSpan(0, configService.GetSite().CacheExpire, 0);
            GroupByPostId.Clear();
            GroupByPostShortName.Clear();
            GroupByPostId = new ExpiredDataCache<int, PageViewModel>(expire);
            GroupByPostShortName = new ExpiredDataCache<string, PageViewModel>(expire);
        }

        private void Add(PageViewModel model)
        {
            if (model == null)
                return;
            GroupByPostId.Add(model.Post.ID, model);
            GroupByPostShortName.Add(model.Post.PostShortName, model);
        }
    }
}
