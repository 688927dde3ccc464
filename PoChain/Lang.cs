/*
 * Holds an NGettext catalog loaded from locales\{code}.mo, where code is the neutral part of the
 * current culture name.
 */
namespace Meltetix
{
    using NGettext;
    using System;
    using System.Globalization;
    using System.IO;

    public static class Lang
    {
        private static ICatalog iCatalog = new Catalog();

        public static void doLoadLangPack()
        {
            try
            {
                string text = CultureInfo.CurrentCulture.Name.Split(new char[] { '-' })[0];
                using (Stream mo = File.OpenRead(string.Format(Environment.CurrentDirectory + @"\locales\{0}.mo", text)))
                    iCatalog = new Catalog(mo, new CultureInfo(text));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A call with no extra arguments binds to this overload and returns the text unchanged;
        /// only calls that pass arguments reach the catalog.
        /// </summary>
        public static string _get(string text)
        {
            return text;
        }

        public static string _get(string text, params object[] args)
        {
            return iCatalog.GetString(text, args);
        }
    }
}
