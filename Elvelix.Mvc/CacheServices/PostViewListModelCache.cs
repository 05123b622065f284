/*
 * Holds four expiring caches of post view lists. The all-posts, tag and category lists are keyed
 * by integer, and the archive lists are keyed by date. All four take their expiry from the site's
 * CacheExpire setting, read through the config service. The constructor builds the caches with
 * that expiry. SetExpire reads the setting again, empties the existing caches and replaces them
 * with new ones. Callers should read the properties again after SetExpire rather than keep
 * references taken earlier.
 */
using Elvelix.Cache;
using Elvelix.Mvc.ViewModels;
using Elvelix.Mvc.Extensions;
using Elvelix.Interface.Services;

namespace Elvelix.Mvc.CacheServices
{   
    /// <summary>
    /// 文章浏览列表视图缓存;
    /// <para>浏览列表的主要构建信息为文章内容相关信息、各文章类别分类选择个数、文章作者内容;</para>
    /// </summary>
    public class PostViewListModelCache
    {
        /// <summary>
        /// Kept so SetExpire can read the current site settings again after construction.
        /// </summary>
        private ISysConfigService configService;
        public ExpiredDataCache<int,ModelList<PostViewListModel>> PostListCache
        {
            get;
            private set;
        }

        public ExpiredDataCache<int, ModelList<PostViewListModel>> PostListByTagCache
        {
            get;
            private set;
        }

        public ExpiredDataCache<int, ModelList<PostViewListModel>> PostListByCategoryCache
        {
            get;
            private set;
        }

        public ExpiredDataCache<System.DateTime, ModelList<PostViewListModel>> PostListByArchiveCache
        {
            get;
            private set;
        }

        
        public PostViewListModelCache(ISysConfigService configService)
        {
            this.configService = configService;
            // CacheExpire is passed as the minutes argument of TimeSpan(hours, minutes, seconds).
            // A value of 30 gives a 30-minute expiry, and a value of 90 rolls over to 1 hour 30
            // minutes.
            var expire = new System.TimeSpan(0, configService.GetSite().CacheExpire, 0);
            //文章缓存过期时间仅为站点基本缓存时间
            PostListCache = new ExpiredDataCache<int, ModelList<PostViewListModel>>(expire);
            PostListByTagCache = new ExpiredDataCache<int, ModelList<PostViewListModel>>(expire);
            PostListByCategoryCache = new ExpiredDataCache<int, ModelList<PostViewListModel>>(expire);
            PostListByArchiveCache = new ExpiredDataCache<System.DateTime, ModelList<PostViewListModel>>(expire);
        }

        /// <summary>
        /// 根据最新的站点设置重新设置站点文章缓存过期时间并清空所有已有的试图缓存数据
        /// </summary>
        public void SetExpire()
        {
            var expire = new System.TimeSpan(0, configService.GetSite().CacheExpire, 0);
            // The old caches are emptied before being swapped out, because in this code the expiry
            // is only given to a cache through its constructor.
            PostListCache.Clear();
            PostListByTagCache.Clear();
            PostListByCategoryCache.Clear();
            PostListByArchiveCache.Clear();
            PostListCache = new ExpiredDataCache<int, ModelList<PostViewListModel>>(expire);
            PostListByTagCache = new ExpiredDataCache<int, ModelList<PostViewListModel>>(expire);
            PostListByCategoryCache = new ExpiredDataCache<int, ModelList<PostViewListModel>>(expire);
            PostListByArchiveCache = new ExpiredDataCache<System.DateTime, ModelList<PostViewListModel>>(expire);
        }
    }
}
