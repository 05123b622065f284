namespace Elvelix
{
    public static class Constant
    {
        /// <summary>
        /// Session key under which the signed-in user is kept.
        /// </summary>
        public const string CurrentUserSessionKey = "Elvelix.CurrentUser";
    }
}
