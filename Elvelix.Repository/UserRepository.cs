/*
 * Reads and writes user records through the session from SessionRepository, turning Users entities
 * into IUsers objects on the way out and IUsers back into entities on the way in. Lookups by ID,
 * user name or email each ask for a single row. Listing is paged, with the newest registrations
 * first. SaveUser handles both insert and update, chosen by the caller's flag.
 */
using MySoft.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using Elvelix.Interface.Model;
using Elvelix.Interface.Repositories;
using Elvelix.Repository.Model;

namespace Elvelix.Repository
{
    /// <summary>
    /// 用户对象数据处理接口实现
    /// </summary>
    public class UserRepository : IUserRepository
    {
        private SessionRepository repository;

        public UserRepository(SessionRepository repository)
        {
            this.repository = repository;
        }

        public IUsers GetUser(int id)
        {
            return repository
                .GetSession()
                .From<Users>()
                .Where(Users._.ID == id)
                .ToSingle()
                .ToIEntity<UsersModel, IUsers>();
        }

        public IUsers GetUser(string userName)
        {
            return repository
                .GetSession()
                .From<Users>()
                .Where(Users._.UserName == userName)
                .ToSingle()
                .ToIEntity<UsersModel, IUsers>();
        }

        public IUsers GetUserByMail(string email)
        {
            return repository
               .GetSession()
               .From<Users>()
               .Where(Users._.Email == email)
               .ToSingle()
               .ToIEntity<UsersModel, IUsers>();
        }


        public void SaveUser(IUsers user, bool isUpdate)
        {
            Users userEntity = user.ToEntity<Users>();

            // Attach is called only when isUpdate is true, and it is the only step that differs
            // between the insert and update paths before Save.
            if (isUpdate)
            {
                userEntity.Attach();
            }

            repository.GetSession().Save<Users>(userEntity);
        }

        public IList<IUsers> GetList(int page_number, int page_size)
        {
            return repository
                .GetSession()
                .From<Users>()
                .OrderBy(Users._.RegisterTimeGMT.Desc)
                .GetPage(page_size)
                .ToList(page_number)
                .ConvertTo<UsersModel, IUsers>();
        }

        public int GetCount()
        {
            return repository.GetSession().From<Users>().Count();
        }


        public void Delete(int id)
        {
            // Deletes every row whose ID equals id; an ID that does not exist matches nothing.
            repository.GetSession().Delete<Users>(Users._.ID == id);
        }
    }
}
