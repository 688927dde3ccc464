/*
 * A panel shown when the server connection is lost, with one button that switches to offline mode
 * and restarts. The button reuses the Systemlayout form: it shows that form, ticks its control
 * named Offline, and clicks its control named save15 in code. The outcome is whatever that form's
 * save does.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Meltetix.Forms.PassWord
{
    /// <summary>
    /// 与服务器的连接断开：提示并可切换到离线模式后重启
    /// </summary>
    public class Network : UserControl
    {
        private readonly bool isChinese = LoginInfo.SystemSettings.Language.Trim() == "简体中文";

        public Network()
        {
            BackColor = Color.White;
            Font = new Font("Arial", 9F);
            Label lblNetwork = new Label
            {
                Text = isChinese ? "与服务器的连接已断开。" : "The connection to the server is lost.",
                Font = new Font("Arial", 14F),
                AutoSize = true,
                Location = new Point(40, 40)
            };
            Button btnOffline = new Button
            {
                Text = isChinese ? "切换到离线模式并重启" : "Switch to offline mode and restart",
                AutoSize = true,
                Height = 35,
                Location = new Point(44, 90)
            };
            btnOffline.Click += BtnOffline_Click;
            Controls.Add(lblNetwork);
            Controls.Add(btnOffline);
        }

        /// <summary>
        /// 切换到离线模式（同 Systemlayout 的离线保存）并重启
        /// </summary>
        private void BtnOffline_Click(object sender, EventArgs e)
        {
            Systemlayout layout = new Systemlayout();
            // The form is shown before the lookups. Both Find calls search its child controls
            // recursively by name.
            layout.Show();
            ((RadioButton)layout.Controls.Find("Offline", true)[0]).Checked = true;
            ((Button)layout.Controls.Find("save15", true)[0]).PerformClick();
        }
    }
}
