using System.Collections.Generic;

namespace Elvelix.Cache
{
    /// <summary>
    /// Thread-safe key-value cache whose entries never expire.
    /// </summary>
    public class DataCache<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> items = new Dictionary<TKey, TValue>();

        /// <summary>
        /// Returns default(TValue) when the key is missing.
        /// </summary>
        public TValue Get(TKey key)
        {
            TValue value;
            lock (items)
                return items.TryGetValue(key, out value) ? value : default(TValue);
        }

        /// <summary>
        /// An existing key is replaced.
        /// </summary>
        public void Add(TKey key, TValue value)
        {
            lock (items)
                items[key] = value;
        }

        public void Remove(TKey key)
        {
            lock (items)
                items.Remove(key);
        }
    }
}
