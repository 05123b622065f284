/*
 * Authenticates users against a user repository and keeps the signed-in user in the ASP.NET
 * session under Constant.CurrentUserSessionKey. Form sign-in compares the encoded password and
 * then saves a new LastLogin. Sign-in from a remembered user compares the already-encoded password
 * and also requires the stored LastLogin to match, so each form sign-in turns older remembered
 * data invalid. IsSingIn and GetCurrentUser only read the session entry.
 */
using System;
using System.Collections.Generic;
using Elvelix.Interface.Model;
using Elvelix.Interface.Repositories;
using Elvelix.Interface.Services;
using System.Web;

namespace Elvelix.Services
{
    public class UserService : IUserService
    {
        #region 属性和构造器

        private IUserRepository user_repository;

        public UserService(IUserRepository userRepository)
        {
            this.user_repository = userRepository;
        }

        #endregion

        #region 接口实现

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="id">用户编号</param>
        public IUsers GetUser(int id)
        {
            return this.user_repository.GetUser(id);
        }

        /// <summary>
        /// 根据用户名获取用户信息
        /// </summary>
        /// <param name="userName">登录用户名</param>
        public IUsers GetUser(string userName)
        {
            return this.user_repository.GetUser(userName);
        }

        /// <summary>
        /// 根据用户名或电子邮箱获取用户信息
        /// </summary>
        /// <param name="userNameOrMail">用户名或电子邮箱</param>
        /// <param name="isMail">如果为True,则根据电子邮箱查找。否则根据用户名查找</param>
        public IUsers GetUserByNameOrMail(string userNameOrMail, bool isMail)
        {
            // isMail alone picks the lookup, with no fallback, so a user name passed with isMail
            // true is searched only as an e-mail address.
            if (isMail)
                return this.user_repository.GetUserByMail(userNameOrMail);
            else
                return this.user_repository.GetUser(userNameOrMail);
        }

        /// <summary>
        /// 保存用户信息
        /// </summary>
        /// <param name="user">用户信息</param>
        /// <param name="isUpdate">是否编辑</param>
        public void SaveUser(IUsers user, bool isUpdate)
        {
            this.user_repository.SaveUser(user, isUpdate);
        }

        /// <summary>
        /// 登录
        /// </summary>
        public IUsers SignIn(string userName, string password, bool remember)
        {
            if (this.IsEffective(userName, password, false))
            {
                IUsers user = this.GetUser(userName);
                // LastLogin is written in UTC and saved before the session entry is added. A
                // remembered copy must carry this saved value for SignInFromRemember to succeed.
                user.LastLogin = DateTime.UtcNow;
                user.Remember = remember;
                this.SaveUser(user, true);
                

                //添加到会话
                HttpContext.Current.Session.Add(Constant.CurrentUserSessionKey, user);

                return user;
            }
            return null;
        }

        /// <summary>
        /// 从cookie自动登录
        /// </summary>
        public IUsers SignInFromRemember(IUserBase rememberUser)
        {
            // The password is already encoded, so it is compared as is without going through
            // PasswordUtil.
            if(IsEffective(rememberUser.UserName, rememberUser.Password, true))
            {
                // Both times are formatted to whole seconds before comparing, so values that
                // differ only by milliseconds still match. A later form sign-in that changed
                // LastLogin makes this fail and return null.
                IUsers user = GetUser(rememberUser.UserName);
                //再次验证最后登录时间
                if(user.LastLogin.ToString("yyyy-MM-dd HH:mm:ss").Equals(rememberUser.LastLogin.ToString("yyyy-MM-dd HH:mm:ss")))
                {
                    //添加到会话
                    HttpContext.Current.Session.Add(Constant.CurrentUserSessionKey, user);

                    return user;
                }
                
            }
            return null;
        }
        

        /// <summary>
        /// 验证登录
        /// </summary>
        public bool IsSingIn()
        {
            // HttpContext.Current is null outside a request, and Session is null when session
            // state is off; either case makes this line throw.
            object currentUser = HttpContext.Current.Session[Constant.CurrentUserSessionKey];

            return currentUser != null;
        }

        /// <summary>
        /// 获取当前登录用户
        /// </summary>
        public IUsers GetCurrentUser()
        {
            var currentUser = HttpContext.Current.Session[Constant.CurrentUserSessionKey];
            // A session object that is not an IUsers also yields null through the as cast.
            if (currentUser != null)
                return currentUser as IUsers;
            return null;
        }

        /// <summary>
        /// 验证用户名和密码对
        /// </summary>
        /// <param name="passwordEncrypted">密码是否已经加密</param>
        public bool IsEffective(string userName, string password, bool passwordEncrypted)
        {
            // An unknown user name returns false. With passwordEncrypted false, the plain password
            // is encoded by PasswordUtil first; string.Equals makes the match exact and
            // case-sensitive.
            IUsers user = this.GetUser(userName);
            if (user != null)
                if (user.Password.Equals(passwordEncrypted ? password : PasswordUtil.Instance.GenerateEncodedPassword(password)))
                    return true;
            return false;
        }

        /// <summary>
        /// 获取管理用户列表
        /// </summary>
        /// <param name="page_number">当前页码</param>
        /// <param name="page_size">每页条数</param>
        public IList<IUsers> GetList(int page_number, int page_size)
        {
            return this.user_repository.GetList(page_number, page_size);
        }

        /// <summary>
        /// 获取管理用户总数
        /// </summary>
        public int GetCount()
        {
            return this.user_repository.GetCount();
        }

        public void Delete(int id)
        {
            // Only the user repository is called here; this service does not call
            // PostService.DeleteByAuthor.
            this.user_repository.Delete(id);
        }

        #endregion
    }
}
