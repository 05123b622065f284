/*
 * Hashes a string with MD5 into a lowercase hex string; a null input returns null.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace ObsaLor.Mvc.Extensions
{
    public static class StringExtensions
    {

        /// <summary>
        /// 计算字符串的Hash值
        /// </summary>
        /// <returns>此字符的Hash值</returns>
        public static string ComputeHash(this string value)
        {
            // The input is lowercased before hashing, so "Abc" and "abc" give the same hash. The
            // 16-byte MD5 digest of the UTF-8 bytes becomes 32 hex characters.
            string str = value != null ? value.ToLower() : null;
            if (value != null)
            {
                UTF8Encoding encoding = new UTF8Encoding();

                byte[] hashBytes = new MD5CryptoServiceProvider().ComputeHash(encoding.GetBytes(str));

                StringBuilder sb = new StringBuilder(hashBytes.Length * 2);
                for (int i = 0; i < hashBytes.Length; i++)
                {
                    sb.Append(hashBytes[i].ToString("X2"));
                }
                str = sb.ToString().ToLower();
            }
            return str;
        }
    }
}
