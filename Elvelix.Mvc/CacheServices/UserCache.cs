/*
 * Keeps two lookups of users in front of IUserService, one by ID and one by user name. Reads try
 * the matching cache first. On a null result they fetch the user from the service and store it in
 * both maps through Set, so each map stays in step with the other.
 */
using System.Collections.Generic;
using Elvelix.Interface.Model;
using Elvelix.Interface.Services;
using Elvelix.Cache;

namespace Elvelix.Mvc.CacheServices
{
    public class UserCache
    {
        private IUserService userService;

        public UserCache(IUserService userService)
        {
            this.userService = userService;
            GroupById = new DataCache<int, IUsers>();
            GroupByName = new DataCache<string, IUsers>();
        }

        public DataCache<int, IUsers> GroupById { get; set; }
        public DataCache<string, IUsers> GroupByName { get; set; }

        public IUsers GetUser(int id)
        {
            var o = GroupById.Get(id);
            if (o == null)
            {
                o = userService.GetUser(id);
                // A user the service does not find is not stored, so later lookups for it go to
                // the service again.
                if (o != null)
                    Set(o);
            }
            return o;
        }

        public IUsers GetUser(string userName)
        {
            var o = GroupByName.Get(userName);
            if (o == null)
            {
                o = userService.GetUser(userName);
                if (o != null)
                    Set(o);
            }
            return o;
        }

        public void Set(IUsers user)
        {
            Remove(user);
            Add(user);
        }

        public void Remove(IUsers user)
        {
            // Finds the stored copy by ID and removes that copy's name rather than the incoming
            // one, so a renamed user's old name entry is dropped too.
            var o = GroupById.Get(user.ID);
            if (o != null)
            {
                GroupByName.Remove(o.UserName);
                GroupById.Remove(o.ID);
            }
        }

        internal void Add(IUsers user)
        {
            GroupById.Add(user.ID, user);
            GroupByName.Add(user.UserName, user);
        }
    }
}
