/*
 * Base model for views, carrying the site, a user view model and a keyed bag of extra objects.
 * AddItem overwrites an existing key. GetItem returns default(T) for a missing key, and its cast
 * throws when the stored object is not a T.
 */
using System.Collections.Generic;
using Elvelix.Interface.Model;

namespace Elvelix.Mvc.ViewModels
{
    public class ViewModel
    {
        private readonly Dictionary<string, object> objectItems = new Dictionary<string, object>();
        
        public Site Site { get; set; }
        public UserViewModel User { get; set; }

        public ViewModel(){}

        public void AddItem<T>(T obj, string key)
        {
            objectItems[key] = obj;
        }

        public T GetItem<T>(string key)
        {
            if (objectItems.ContainsKey(key))
                return (T)objectItems[key];
            else
                return default(T);
        }

        public void RemoveItem(string key)
        {
            objectItems.Remove(key);
        }
    }
}
