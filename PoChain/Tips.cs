/*
 * Thin wrappers over MessageBox.Show with an empty caption. The three Show methods display only an
 * OK button and differ only in name. The question and warning-question methods return Yes or No,
 * and ShowConfirm returns OK or Cancel.
 */
namespace Meltetix
{
    using System.Windows.Forms;

    internal class Tips
    {
        public static void ShowError(string message)
        {
            MessageBox.Show(message, "", MessageBoxButtons.OK);
        }

        public static void ShowInfo(string message)
        {
            MessageBox.Show(message, "", MessageBoxButtons.OK);
        }

        public static void ShowWarning(string message)
        {
            MessageBox.Show(message, "", MessageBoxButtons.OK);
        }

        public static DialogResult ShowWarningQuestion(string message)
        {
            return MessageBox.Show(message, "", MessageBoxButtons.YesNo);
        }

        public static DialogResult ShowQuestion(string message)
        {
            return MessageBox.Show(message, "", MessageBoxButtons.YesNo);
        }

        public static DialogResult ShowConfirm(string message)
        {
            return MessageBox.Show(message, "", MessageBoxButtons.OKCancel);
        }
    }
}
