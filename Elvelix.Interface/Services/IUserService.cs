/*
 * Declares the user service: getting users and the current user, sign-in and remembered sign-in,
 * checking credentials, saving, paged listing with a count, and delete.
 */
using System.Collections.Generic;

using Elvelix.Interface.Model;

namespace Elvelix.Interface.Services
{
    /// <summary>         
    /// IUserService.     
    /// </summary>        
    public interface IUserService
    {
        IUsers GetCurrentUser();

        IUsers GetUser(int id);
        IUsers GetUser(string userName);

        /// <summary>
        /// isMail selects whether the string is treated as an email or as a user name.
        /// </summary>
        IUsers GetUserByNameOrMail(string userNameOrMail, bool isMail);
        /// <summary>
        /// passwordEncrypted tells whether the password is passed already encrypted.
        /// </summary>
        bool IsEffective(string userName, string password, bool passwordEncrypted);
        bool IsSingIn();
        void SaveUser(IUsers user, bool isUpdate);

        IUsers SignIn(string userName, string password, bool remember);
        /// <summary>
        /// Signs in from an IUserBase rather than from a name and password.
        /// </summary>
        IUsers SignInFromRemember(IUserBase rememberUser);


        IList<IUsers> GetList(int page_number, int page_size);

        int GetCount();

        void Delete(int id);
    }
}
