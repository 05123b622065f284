using System;
using System.Collections.Generic;

namespace Elvelix.Cache
{
    /// <summary>
    /// Thread-safe key-value cache whose entries expire a fixed span after they were stored.
    /// </summary>
    public class ExpiredDataCache<TKey, TValue> : IDisposable
    {
        private readonly TimeSpan expire;
        private readonly Dictionary<TKey, KeyValuePair<DateTime, TValue>> items = new Dictionary<TKey, KeyValuePair<DateTime, TValue>>();

        public ExpiredDataCache(TimeSpan expire)
        {
            this.expire = expire;
        }

        /// <summary>
        /// Adds the value or replaces the one stored under the key, restarting its lifetime.
        /// </summary>
        public void Set(TKey key, TValue value)
        {
            lock (items)
                items[key] = new KeyValuePair<DateTime, TValue>(DateTime.Now + expire, value);
        }

        /// <summary>
        /// Same as Set: an existing key is replaced.
        /// </summary>
        public void Add(TKey key, TValue value)
        {
            Set(key, value);
        }

        /// <summary>
        /// Returns default(TValue) when the key is missing or its entry has expired.
        /// </summary>
        public TValue Get(TKey key)
        {
            KeyValuePair<DateTime, TValue> item;
            lock (items)
            {
                if (!items.TryGetValue(key, out item))
                    return default(TValue);
                if (item.Key > DateTime.Now)
                    return item.Value;
                items.Remove(key);
                return default(TValue);
            }
        }

        public bool Contains(TKey key)
        {
            lock (items)
            {
                KeyValuePair<DateTime, TValue> item;
                return items.TryGetValue(key, out item) && item.Key > DateTime.Now;
            }
        }

        public void Remove(TKey key)
        {
            lock (items)
                items.Remove(key);
        }

        public void Clear()
        {
            lock (items)
                items.Clear();
        }

        public void Dispose()
        {
            Clear();
        }
    }
}
