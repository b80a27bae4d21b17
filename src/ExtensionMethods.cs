/*
 * Parses text to decimal by trying a dot-separated form first, then the raw text.
 */
using System;
namespace pp
{
    static class ExtensionMethods
    {
        /// <summary>
        /// Extension method konwertuje tekst do typu decimal 
        /// </summary>
        public static decimal ToDecimal(this string txt)
        {
            decimal result = default(decimal);

            try
            {
                // Convert uses the current culture, so when the dot form fails the unchanged text
                // is tried again.
                result = Convert.ToDecimal(txt.Replace(",", "."));
            }
            catch (Exception)
            {
                try
                {
                    result = Convert.ToDecimal(txt);
                }
                catch (Exception) { }

            }
            // Zero when both attempts fail, including null input.
            return result;
        }
    }
}
