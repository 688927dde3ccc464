/*
 * Builds the About dialog in code: the program name, the assembly version and one button. The
 * button is both AcceptButton and CancelButton and has DialogResult.OK, so Enter, Esc and a click
 * all close the dialog the same way.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Meltetix.Forms.About
{
    /// <summary>
    /// 关于：程序名称与版本
    /// </summary>
    public class Frm : Form
    {
        public Frm()
        {
            Text = FormExpansion.UITextLanguage("btn_about");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 150);
            Font = new Font("Arial", 9F);
            Label lblName = new Label { Text = "DalvoVik", Font = new Font("Arial", 16F, FontStyle.Bold), AutoSize = true, Location = new Point(20, 20) };
            Label lblVersion = new Label { Text = "PoChain  V" + Assembly.GetExecutingAssembly().GetName().Version, AutoSize = true, Location = new Point(22, 62) };
            Button determine = new Button { Name = "determine", Text = "确定", DialogResult = DialogResult.OK, Size = new Size(88, 30), Location = new Point(212, 106) };
            Controls.AddRange(new Control[] { lblName, lblVersion, determine });
            AcceptButton = CancelButton = determine;
            FormExpansion.UITextLanguage(this);
        }
    }
}
