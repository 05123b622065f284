using System;
using System.Web;
using System.Web.Caching;

namespace Elvelix
{
    /// <summary>
    /// Thin wrapper over the ASP.NET runtime cache (HttpRuntime.Cache).
    /// </summary>
    public static class CacheHelper
    {
        /// <summary>
        /// Returns null when the key is not cached.
        /// </summary>
        public static object Get(string key)
        {
            return HttpRuntime.Cache.Get(key);
        }

        /// <summary>
        /// Caches the value for the given number of seconds (absolute expiry).
        /// </summary>
        public static void Insert(string key, object value, int seconds)
        {
            HttpRuntime.Cache.Insert(key, value, null, DateTime.Now.AddSeconds(seconds), System.Web.Caching.Cache.NoSlidingExpiration);
        }

        public static void Insert(string key, object value, CacheDependency dependency)
        {
            HttpRuntime.Cache.Insert(key, value, dependency);
        }

        public static void Remove(string key)
        {
            HttpRuntime.Cache.Remove(key);
        }
    }
}
