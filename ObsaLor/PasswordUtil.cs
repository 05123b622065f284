using System;
using System.Security.Cryptography;
using System.Text;

namespace Elvelix
{
    /// <summary>
    /// Password generation and encoding. The encoding is unsalted, so the same input always gives
    /// the same stored value (sign-in compares encoded strings).
    /// </summary>
    public class PasswordUtil
    {
        public static readonly PasswordUtil Instance = new PasswordUtil();

        private const string Chars = "abcdefghijkmnpqrstuvwxyzABCDEFGHJKLMNPQRSTUVWXYZ23456789";

        /// <summary>
        /// The SHA-256 digest of the UTF-8 text, as 64 upper-case hex digits.
        /// </summary>
        public string GenerateEncodedPassword(string password)
        {
            using (SHA256 sha = SHA256.Create())
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(password))).Replace("-", "");
        }

        /// <summary>
        /// A random 10-character plain-text password.
        /// </summary>
        public string GeneratePassword()
        {
            byte[] bytes = new byte[10];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            StringBuilder sb = new StringBuilder();
            foreach (byte b in bytes)
                sb.Append(Chars[b % Chars.Length]);
            return sb.ToString();
        }
    }
}
