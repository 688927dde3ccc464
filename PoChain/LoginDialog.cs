/*
 * Base form for dialogs that share one layout: helpers add labels, input boxes in a single
 * left-aligned column, and an OK/exit button pair. AddButtons also sets the client size, a fixed
 * dialog border, hides maximize and minimize, and applies the interface language.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Meltetix
{
    /// <summary>
    /// 登录、安全策略对话框的共用布局
    /// </summary>
    public class LoginDialog : Form
    {
        protected void AddLabel(string name, string text, int x, int y)
        {
            Controls.Add(new Label { Name = name, Text = text, AutoSize = true, Location = new Point(x, y) });
        }

        protected T AddBox<T>(T box, string name, int y, int width) where T : Control
        {
            box.Name = name;
            // Every box has left edge 22 and height 21, and only the vertical position and width
            // vary, so the fields line up in one column.
            box.Location = new Point(22, y);
            box.Size = new Size(width, 21);
            Controls.Add(box);
            return box;
        }

        /// <summary>
        /// 确定、退出按钮，对话框样式，界面语言
        /// </summary>
        protected void AddButtons(Button ok, string exitText, int x, int y, Size clientSize)
        {
            // The exit button sits 100 pixels right of ok, which leaves a 10-pixel gap after the
            // 90-pixel-wide ok button.
            Button btn_exit = new Button { Name = "btn_exit", Text = exitText, Location = new Point(x + 100, y), Size = new Size(90, 30) };
            ok.Location = new Point(x, y);
            ok.Size = new Size(90, 30);
            btn_exit.Click += (s, e) => Close();
            Controls.Add(ok);
            Controls.Add(btn_exit);
            // Enter presses ok and Escape presses btn_exit, whose handler closes the form;
            // handling ok's Click is left to the derived dialog.
            AcceptButton = ok;
            CancelButton = btn_exit;
            ClientSize = clientSize;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            this.UITextLanguage();
        }
    }
}
