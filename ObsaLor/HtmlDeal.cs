/*
 * Regex-based HTML text helpers whose patterns are built once and shared by all calls.
 */
using System.Text.RegularExpressions;

namespace Elvelix
{
    public static class HtmlDeal
    {
        private static readonly Regex Tags = new Regex(@"<[^>]*>");
        /// <summary>
        /// Script and style elements are removed with their content, up to the closing tag or the
        /// end of input; the other listed tags lose only the tag itself.
        /// </summary>
        private static readonly Regex UnsafeElements = new Regex(@"<(script|style)\b[\s\S]*?(</\1\s*>|$)|</?(iframe|frame|frameset|object|embed|applet|form|meta|link|base)\b[^>]*>", RegexOptions.IgnoreCase);
        /// <summary>
        /// Matches on* handlers and any attribute whose value starts with javascript: or vbscript:,
        /// with a quoted or unquoted value.
        /// </summary>
        private static readonly Regex UnsafeAttributes = new Regex(@"[\s/](?:on\w+|\w+(?=\s*=\s*[""']?\s*(?:javascript|vbscript):))\s*=\s*(?:""[^""]*""|'[^']*'|[^\s>]*)", RegexOptions.IgnoreCase);
        private static readonly Regex Links = new Regex(@"https?://|ftp://|www\.|<a\s", RegexOptions.IgnoreCase);

        /// <summary>
        /// Removes every tag, keeping the text between them.
        /// </summary>
        public static string RemoveHtmlCode(string html)
        {
            return Tags.Replace(html, "");
        }

        /// <summary>
        /// Removes script-capable elements, event-handler attributes and script URLs.
        /// </summary>
        public static string RemoveUnsafeCode(string html)
        {
            return UnsafeAttributes.Replace(UnsafeElements.Replace(html, ""), "");
        }

        public static bool HasUrlLink(string text)
        {
            return Links.IsMatch(text);
        }
    }
}
