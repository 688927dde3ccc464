/*
 * Application-wide static defaults for fonts, date and time patterns and selectable UI languages.
 * Fonts take the WinForms default control font size, and getLanguageCode maps a display name back
 * to its language code.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Meltetix.Const
{
    internal class Default
    {
        public static Font CnFont = new Font("宋体", Control.DefaultFont.Size);
        public static Font EnFont = new Font("Times New Roman", Control.DefaultFont.Size);

        /// <summary>
        /// Computed on each read, so changing dateType or timeType applies at once; the defaults
        /// yield yyyy-MM-dd HH:mm:ss.
        /// </summary>
        public static string dateTimeFormat => dateType + " " + timeType;
        public static string[] availableDateFormats =
{
            "yyyy-MM-dd",
            "dd-MM-yyyy",
            "yy-MM-dd",
            "dd-MM-yy",
            "yyyy/MM/dd",
            "dd/MM/yyyy",
            "yy/MM/dd",
            "dd/MM/yy"};
        public static string DateFormatEn = "dd/MM/yyyy";
        public static string[] availableTimeFormats =
        {
            "HH:mm:ss"
        };
        /// <summary>
        /// Static initializers run in textual order, so these must stay below the arrays they index
        /// or they would read null and throw.
        /// </summary>
        public static string dateType = availableDateFormats[0];
        public static string timeType = availableTimeFormats[0];

        /// <summary>
        /// 语言编码列表，可以将语言显示到语言选择下拉框
        /// </summary>
        public static Dictionary<string, string> availableLanguages = new Dictionary<string, string>
        {
            {"zh", "简体中文 " },
            {"en", "English" }
        };


        /// <summary>
        /// 通过语言名称获取语言代码
        /// </summary>
        /// <param name="languageName"></param>
        /// <returns></returns>
        public static string getLanguageCode(string languageName)
        {
            // First throws when no display name matches exactly, including the trailing space of
            // the Chinese entry, so the empty-string return covers only a null or empty key.
            string languageCode = availableLanguages.Where(a => a.Value == languageName).First().Key;
            if (string.IsNullOrEmpty(languageCode))
                return string.Empty;
            return languageCode;
        }
    }
}
