/*
 * Format checks for text input.
 */
using System;
using System.Text.RegularExpressions;

namespace Elvelix
{
    public static class FunctionUtils
    {
        public static class Text
        {
            public static bool IsValidEmail(string email)
            {
                return email != null && Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s.]+$");
            }

            /// <summary>
            /// An absolute http or https address.
            /// </summary>
            public static bool IsValidURL(string url)
            {
                Uri uri;
                return Uri.TryCreate(url, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
            }
        }
    }
}
