/*
 * Thin wrappers that pass info and confirm prompts to Tips and return the confirm dialog's result
 * unchanged.
 */
using System.Windows.Forms;

namespace Meltetix.Tools
{
    /// <summary>
    /// 消息提示框
    /// </summary>
    internal static class Message
    {
        public static void ShowInfo(string message)
        {
            Tips.ShowInfo(message);
        }

        public static DialogResult ShowConfirm(string message)
        {
            return Tips.ShowConfirm(message);
        }
    }
}
