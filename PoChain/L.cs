/*
 * Takes the neutral part of the current culture name (zh-CN gives zh), and falls back to en when
 * locales\{code}.mo is missing under the working directory. The loaded flag is set either way.
 */
namespace Meltetix
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Resources;

    internal class L
    {
        private static string defaultLang = "en";
        public static string currentLang = defaultLang;
        public static bool isLanguageLoaded = false;

        public static void loadLanguage()
        {
            string text = CultureInfo.CurrentCulture.Name.Split(new char[] { '-' })[0];
            string str = Environment.CurrentDirectory + @"\locales\{0}.mo";
            if (!File.Exists(string.Format(str, text)))
            {
                text = defaultLang;
                string.Format(str, text);
            }
            isLanguageLoaded = true;
        }
    }
}
