/*
 * A small modal dialog with a prompt, one text box and OK/Cancel buttons. OK checks the text
 * against Reg when Reg is set, and only then stores the text in Value, sets Statue and closes with
 * DialogResult.OK. Cancel closes without setting either, so Statue stays false and Value stays
 * null.
 */
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Meltetix.Forms.Common
{
    /// <summary>
    /// 输入框
    /// </summary>
    public class FrmInuptBox : Form
    {
        public TextBox textBox1;

        public string Value { get; private set; }

        public bool Statue { get; private set; }

        /// <summary>
        /// Optional, and must be set before the dialog is shown; null turns validation off.
        /// </summary>
        public Regex Reg { get; set; }

        public string RegErrorTitle { get; set; }

        public FrmInuptBox(string title, string prompt, string defaultValue, bool password)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(320, 110);
            Controls.Add(new Label { Text = prompt, Location = new Point(12, 10), Size = new Size(296, 22) });
            textBox1 = new TextBox { Text = defaultValue, Location = new Point(12, 36), Size = new Size(296, 24) };
            if (password)
            {
                textBox1.PasswordChar = '*';
            }
            // OK has no DialogResult of its own, so the form closes only when BtnOk_Click sets one
            // after validation. Enter runs the same handler through AcceptButton.
            Button btnOk = new Button { Text = FormExpansion.UITextLanguage("determine"), Location = new Point(146, 72), Size = new Size(78, 26) };
            Button btnCancel = new Button { Text = FormExpansion.UITextLanguage("cancel"), Location = new Point(230, 72), Size = new Size(78, 26), DialogResult = DialogResult.Cancel };
            btnOk.Click += BtnOk_Click;
            Controls.AddRange(new Control[] { textBox1, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void BtnOk_Click(object sender, System.EventArgs e)
        {
            if (Reg != null && !Reg.IsMatch(textBox1.Text))
            {
                // On a mismatch the dialog stays open with the text unchanged, so the user can
                // correct it.
                Tips.ShowWarning(RegErrorTitle);
                return;
            }
            Value = textBox1.Text;
            Statue = true;
            DialogResult = DialogResult.OK;
        }
    }
}
