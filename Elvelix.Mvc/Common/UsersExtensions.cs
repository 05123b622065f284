using Elvelix.Interface.Model;

namespace Elvelix.Common.Extensions
{
    /// <summary>
    /// Rights of a user by its UserRule (1 administrator, 2 author).
    /// </summary>
    public static class UsersExtensions
    {
        public static bool IsAdmin(this IUsers user)
        {
            return user.UserRule == (int)UserRule.Administrator;
        }

        public static bool CanReply(this IUsers user)
        {
            // Uses <=, so an administrator (1) may reply too, as would any value below 1.
            return user.UserRule <= (int)UserRule.Author;
        }

        public static bool IsMyPost(this IUsers user, int postAuthorId)
        {
            return user.ID == postAuthorId;
        }
    }
}
