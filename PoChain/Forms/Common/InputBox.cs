/*
 * Shows FrmInuptBox modally and returns the entered text. It returns an empty string when the
 * dialog is cancelled or closed, so callers cannot tell a cancel from an empty entry.
 */
namespace Meltetix.Forms.Common
{
    /// <summary>
    /// 显示输入框并返回输入内容
    /// </summary>
    public static class InputBox
    {
        public static string Show(string title, string prompt, string defaultValue)
        {
            return Show(title, prompt, defaultValue, false);
        }

        public static string Show(string title, string prompt, string defaultValue, bool password)
        {
            using (FrmInuptBox box = new FrmInuptBox(title, prompt, defaultValue, password))
            {
                box.ShowDialog();
                return box.Statue ? box.Value : string.Empty;
            }
        }
    }
}
