using System;
using Elvelix.Cache;

namespace ObsaLor.Mvc.CacheServices
{
    /// <summary>
    /// 公共缓存
    /// </summary>
    public class CommonCache
    {
        /// <summary>
        /// 缓存的唯一实例
        /// </summary>
        public static readonly CommonCache Instance = new CommonCache();

        /// <summary>
        /// Runs once, when the singleton is first used, so changes to the CacheExpire setting only
        /// apply after the application restarts.
        /// </summary>
        private CommonCache()
        {
            // CacheExpire is read as minutes; for example a value of 30 gives entries a 30-minute
            // lifetime.
            TimeSpan expire = new TimeSpan(0, SF.SysConfigService.GetSite().CacheExpire, 0);
            Cache = new ExpiredDataCache<string, object>(expire);
        }

        /// <summary>
        /// 带过期时间的数据缓存
        /// </summary>
        public ExpiredDataCache<string, object> Cache { get; set; }

        /// <summary>
        /// 设置缓存项
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="item">缓存的对象</param>
        public void Set(string key, object item)
        {
            Cache.Set(key, item);
        }

        /// <summary>
        /// 获取缓存项，不存在时返回默认值
        /// </summary>
        /// <param name="key">键</param>
        /// <returns>缓存的对象</returns>
        public T Get<T>(string key)
        {
            // A missing key returns default(T), which is null for the list types used here; a
            // stored value of the wrong type throws InvalidCastException on the cast.
            if (Cache.Contains(key))
            {
                return (T)Cache.Get(key);
            }
            return default(T);
        }

        /// <summary>
        /// 移除缓存项
        /// </summary>
        /// <param name="key">键</param>
        public void Remove(string key)
        {
            Cache.Remove(key);
        }

        /// <summary>
        /// 清空缓存
        /// </summary>
        public void Clear()
        {
            Cache.Clear();
        }
    }
}
