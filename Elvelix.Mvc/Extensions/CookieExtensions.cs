/*
 * Keeps a visitor in a cookie as the URL-encoded text of IUserBase.Serialize() and rebuilds it
 * with UserBase.Deserialize. One cookie name holds the remembered user for 14 days and another
 * holds the anonymous commenter for one year. Set and clear add a cookie to the collection they
 * are given, and the getters read whatever collection they are given.
 */
using System;
using System.Web;
using Elvelix.Interface.Model;

namespace Elvelix.Mvc.Extensions
{
    /// <summary>
    /// The remember-me user and the anonymous commenter, kept in cookies as IUserBase.Serialize().
    /// </summary>
    public static class CookieExtensions
    {
        private const string RememberCookie = "elvelix_remember";
        private const string AnonymousCookie = "elvelix_anonymous";

        public static void RememberMe(this HttpCookieCollection cookies, IUsers user)
        {
            Set(cookies, RememberCookie, user, DateTime.Now.AddDays(14));
        }

        public static void ClearRememberMe(this HttpCookieCollection cookies)
        {
            // Clearing writes an empty cookie that expired a day ago, which the browser discards;
            // Get also treats an empty value as absent.
            cookies.Add(new HttpCookie(RememberCookie, "") { Expires = DateTime.Now.AddDays(-1) });
        }

        public static IUserBase GetRemember(this HttpCookieCollection cookies)
        {
            return Get(cookies, RememberCookie);
        }

        public static void SetAnonymousUser(this HttpCookieCollection cookies, IUserBase user)
        {
            Set(cookies, AnonymousCookie, user, DateTime.Now.AddYears(1));
        }

        public static IUserBase GetAnonymousUser(this HttpCookieCollection cookies)
        {
            return Get(cookies, AnonymousCookie);
        }

        private static void Set(HttpCookieCollection cookies, string name, IUserBase user, DateTime expires)
        {
            // The value is URL-encoded here and URL-decoded in Get, so any change to one side
            // needs the same change to the other.
            cookies.Add(new HttpCookie(name, HttpUtility.UrlEncode(user.Serialize())) { Expires = expires });
        }

        /// <summary>
        /// Null when the cookie is absent or empty.
        /// </summary>
        private static IUserBase Get(HttpCookieCollection cookies, string name)
        {
            HttpCookie cookie = cookies[name];
            if (cookie == null || string.IsNullOrEmpty(cookie.Value))
            {
                return null;
            }
            return new UserBase().Deserialize(HttpUtility.UrlDecode(cookie.Value));
        }
    }
}
