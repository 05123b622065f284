using System;
using System.Linq;

namespace Elvelix
{
    public static class StringHelper
    {
        /// <summary>
        /// Keeps the first length characters and appends ending when text was cut.
        /// </summary>
        public static string CutRight(string text, int length, string ending)
        {
            if (text.Length <= length)
                return text;
            return text.Substring(0, length) + ending;
        }

        /// <summary>
        /// Keeps length characters, half from the start and half from the end, joined by ending.
        /// </summary>
        public static string CutMiddle(string text, int length, string ending)
        {
            if (text.Length <= length)
                return text;
            int head = length / 2;
            return text.Substring(0, head) + ending + text.Substring(text.Length - (length - head));
        }

        /// <summary>
        /// Joins the items with '|', each escaped so it cannot contain the separator; null gives "".
        /// </summary>
        public static string ArrayToString(object[] items)
        {
            return string.Join("|", items.Select(o => Uri.EscapeDataString(Convert.ToString(o) ?? "")));
        }

        /// <summary>
        /// The reverse of ArrayToString.
        /// </summary>
        public static string[] StringToArray(string text)
        {
            return text.Split('|').Select(Uri.UnescapeDataString).ToArray();
        }
    }
}
