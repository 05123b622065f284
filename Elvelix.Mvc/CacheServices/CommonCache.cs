/*
 * Holds one ExpiredDataCache from string keys to objects, with its expiry fixed at construction
 * from the site's CacheExpire setting; Get casts a stored value back to the caller's type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Elvelix.Cache;
using Elvelix.Interface.Services;

namespace Elvelix.Mvc.CacheServices
{
    public class CommonCache
    {
        ISysConfigService configService;

        public CommonCache(ISysConfigService configService)
        {
            this.configService = configService;
            // CacheExpire counts minutes, so 30 gives a 30-minute expiry; later changes to the
            // setting do not reach this instance.
            TimeSpan expire = new TimeSpan(0, configService.GetSite().CacheExpire, 0);
            this.Cache = new ExpiredDataCache<string, object>(expire);
        }

        public ExpiredDataCache<string, object> Cache { get; set; }

        public void Set(string key, object item)
        {
            this.Cache.Set(key, item);
        }

        public T Get<T>(string key)
        {
            // A missing key gives default(T); a stored value of another type makes the cast throw.
            if (this.Cache.Contains(key))
                return (T)this.Cache.Get(key);
            else
                return default(T);
        }

        public void Remove(string key)
        {
            this.Cache.Remove(key);
        }

        public void Clear()
        {
            this.Cache.Clear();
        }
    }
}
