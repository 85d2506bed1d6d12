using UnityEngine;

namespace MelvoLor.Utility
{
    public static class RemoveQuotes_Utility
    {
        /// <summary>
        /// Removes Every "" From The String
        /// </summary>
        public static string RemoveQuotes(this string Value)
        {
            // Removes every double quote anywhere in the string, not just the surrounding ones. A
            // null Value throws NullReferenceException.
            return Value.Replace("\"" , "");
        }
    }

}
