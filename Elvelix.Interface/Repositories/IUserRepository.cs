/*
 * Declares user data access: lookup by name, id or email, save, paged listing with a total count,
 * and delete.
 */
using System.Collections.Generic;

using Elvelix.Interface.Model;

namespace Elvelix.Interface.Repositories
{
    /// <summary>         
    /// IUserRepository.     
    /// </summary>        
    public interface IUserRepository
    {
        IUsers GetUser(string userName);
        IUsers GetUser(int id);
        /// <summary>
        /// Finds a user by email, while GetUser finds one by name or id.
        /// </summary>
        IUsers GetUserByMail(string email);
        void SaveUser(IUsers user, bool isUpdate);


        IList<IUsers> GetList(int page_number, int page_size);
        int GetCount();

        void Delete(int id);
    }
}
