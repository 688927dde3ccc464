// Meltetix.Tools.Message: the same message boxes as Meltetix.Tips.
using System.Windows.Forms;

namespace Meltetix.Tools
{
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
