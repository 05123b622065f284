using System;
using System.Linq;
using System.Text;

namespace Elvelix.Mvc.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// The input is lower-cased first, so values that differ only in case give the same hash;
        /// null gives back null.
        /// </summary>
        public static string ComputeHash(this string value)
        {
            string s = value != null ? value.ToLower() : null; //lower case without case encoding.

            if (value != null)
            {
                System.Text.UTF8Encoding encoder = new System.Text.UTF8Encoding();

                // MD5 Hash.
                System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] hash = md5.ComputeHash(encoder.GetBytes(s));

                // Create a new Stringbuilder to collect the bytes and create a string.
                StringBuilder sb = new StringBuilder(hash.Length * 2);

                // Loop through each byte of the hashed data and format each one as a hexadecimal string.
                for (int i = 0; i < hash.Length; i++)
                {
                    // X2 gives two hex digits per byte, so a 16-byte MD5 hash becomes 32
                    // characters, lower-cased below.
                    sb.Append(hash[i].ToString("X2")); //hexadecimal.
                }

                s = sb.ToString().ToLower();
            }

            return s;
        }
    }
}
