/*
 * A settings page that edits the shared LoginInfo.SystemSettings object on three tabs: display
 * language, date and time formats, outgoing mail parameters, and the FDA module switch. The
 * constructor builds the controls, wires the buttons and fills them through LoadSettings. Saving
 * copies the controls back into the same object and persists it. If the language or the FDA switch
 * changed, it offers a restart and first disables the host form through EnableMainForm. Two
 * buttons open modal dialogs, one for user management and one for the work mode.
 */
using Meltetix.Const;
using Meltetix.Forms.pda;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Meltetix.Forms.PassWord
{
    /// <summary>
    /// 系统设置页：语言、日期时间格式、邮箱参数、FDA模块与工作模式
    /// </summary>
    public class FrmSysSetting : UserControl
    {
        /// <summary>
        /// The host sets this callback. It is invoked with false just before a restart, so the main
        /// window stops taking input.
        /// </summary>
        public delegate void EnableMainFormHandler(bool enabled);

        /// <summary>启用/禁用主窗体</summary>
        public EnableMainFormHandler EnableMainForm;

        /// <summary>
        /// Read once when the page is built, so the texts chosen here follow the saved language,
        /// not one picked in the combo box but not yet saved.
        /// </summary>
        private readonly bool isChinese = LoginInfo.SystemSettings.Language.Trim() == "简体中文";

        private readonly ComboBox cmbLanguage = List("cmbLanguage", Default.availableLanguages.Values.Select(a => a.Trim()).ToArray());
        private readonly ComboBox cmbDateFormat = List("cmbDateFormat", Default.availableDateFormats);
        private readonly ComboBox cmbTimeFormat = List("cmbTimeFormat", Default.availableTimeFormats);
        private readonly TextBox txtHost = new TextBox { Name = "txtHost", Width = 260 };
        private readonly NumericUpDown numPort = new NumericUpDown { Name = "numPort", Minimum = 1, Maximum = 65535, Width = 100 };
        private readonly CheckBox chkSSL = new CheckBox { Name = "chkSSL", Text = "SSL", AutoSize = true };
        private readonly TextBox txtSender = new TextBox { Name = "txtSender", Width = 260 };
        private readonly TextBox txtEmailPassword = new TextBox { Name = "txtEmailPassword", Width = 260, UseSystemPasswordChar = true };
        private readonly TextBox txtSubject = new TextBox { Name = "txtSubject", Width = 260 };
        private readonly CheckBox chkPdf = new CheckBox { Name = "chkPdf", Text = "PDF", AutoSize = true };
        private readonly CheckBox chkExecl = new CheckBox { Name = "chkExecl", Text = "Excel", AutoSize = true };
        private readonly TextBox txtReceivers = new TextBox { Name = "txtReceivers", Width = 260, Height = 90, Multiline = true, ScrollBars = ScrollBars.Vertical };
        private readonly CheckBox chkDeployFDAModule = new CheckBox { Name = "chkDeployFDAModule", Text = "部署FDA模块", AutoSize = true };
        private readonly Button btnConfigFDA_sys = new Button { Name = "btnConfigFDA_sys", Text = "FDA配置", Width = 160, Height = 30 };
        private readonly Button btnWorkMode = new Button { Name = "btnWorkMode", Width = 160, Height = 30 };

        public FrmSysSetting()
        {
            Name = "FrmSysSetting";
            Font = new Font("Arial", 9F);
            BackColor = Color.White;
            TabControl tabControl_sys = new TabControl { Name = "tabControl_sys", Dock = DockStyle.Fill, ItemSize = new Size(120, 30), SizeMode = TabSizeMode.Fixed };
            tabControl_sys.TabPages.Add(Page("tabPage1_sys", "配置",
                Label("lblLanguage", "显示语言"), cmbLanguage,
                Label("lblDateFormat", "日期格式"), cmbDateFormat,
                Label("lblTimeFormat", "时间格式"), cmbTimeFormat));
            tabControl_sys.TabPages.Add(Page("tabPage2_sys", "邮箱",
                Label("lb_SMTP", "邮服务器"), txtHost,
                Label("lb_emailPort", "端口"), numPort,
                new Label(), chkSSL,
                Label("lb_senderEmail", "发件箱帐号"), txtSender,
                Label("lb_emailpassowrd", "发件箱密码"), txtEmailPassword,
                Label("lblEmailSubject", isChinese ? "邮件主题" : "Subject"), txtSubject,
                Label("lb_emailattachment", "附件类型"), Flow(chkPdf, chkExecl),
                Label("lblEmailReceivers", isChinese ? "收件人(每行一个)" : "Receivers (one a line)"), txtReceivers));
            tabControl_sys.TabPages.Add(Page("tabPageFDA_sys", "FDA 21 CFR Part 11",
                new Label(), chkDeployFDAModule,
                Label("frmSysUserConfig", "用户管理"), btnConfigFDA_sys,
                Label("label_workmode", "工作模式"), btnWorkMode));
            Button btn_sys_Save = new Button { Name = "btn_sys_Save", Text = "保存", Width = 100, Height = 32, Location = new Point(10, 8) };
            Panel panelBottom = new Panel { Dock = DockStyle.Bottom, Height = 48 };
            panelBottom.Controls.Add(btn_sys_Save);
            Controls.Add(tabControl_sys);
            Controls.Add(panelBottom);
            FormExpansion.UITextLanguage(this);

            btn_sys_Save.Click += Btn_sys_Save_Click;
            btnConfigFDA_sys.Click += (o, e) =>
            {
                using (FrmSysUserConfig frm = new FrmSysUserConfig())
                {
                    frm.ShowDialog(FindForm());
                }
            };
            btnWorkMode.Click += (o, e) =>
            {
                using (Systemlayout frm = new Systemlayout())
                {
                    frm.ShowDialog(FindForm());
                }
                // The dialog may have changed the saved work mode, so the button caption is read
                // again from the settings after it closes.
                ShowWorkMode();
            };
            LoadSettings();
        }

        /// <summary>
        /// 读取当前设置到控件
        /// </summary>
        private void LoadSettings()
        {
            SystemSettings s = LoginInfo.SystemSettings;
            Select(cmbLanguage, s.Language.Trim());
            Select(cmbDateFormat, s.DateFormat);
            Select(cmbTimeFormat, s.TimeFormat);
            // A missing email section falls back to a fresh EmailSettings, so the assignments
            // below have an object to read from.
            EmailSettings m = s.Email ?? new EmailSettings();
            txtHost.Text = m.Host;
            // NumericUpDown rejects a Value outside Minimum to Maximum, so the stored port is
            // forced into range first. A stored 0 shows as 1 and 70000 shows as 65535.
            numPort.Value = Math.Min(Math.Max(m.Port, 1), 65535);
            chkSSL.Checked = m.SSL;
            txtSender.Text = m.Sender;
            txtEmailPassword.Text = m.Password;
            txtSubject.Text = m.Subject;
            chkPdf.Checked = m.Pdf;
            chkExecl.Checked = m.Execl;
            txtReceivers.Text = string.Join(Environment.NewLine, m.Receivers.Keys);
            chkDeployFDAModule.Checked = s.FDAModule;
            // The two buttons follow the saved FDA flag, not the checkbox. Ticking the box enables
            // nothing until a later load reads the saved flag.
            btnConfigFDA_sys.Enabled = btnWorkMode.Enabled = s.FDAModule;
            ShowWorkMode();
        }

        private void ShowWorkMode()
        {
            // For the English caption, any stored value other than the Chinese offline label
            // counts as online. In Chinese the stored text is shown as it is.
            bool offline = LoginInfo.SystemSettings.SysteModel == "离线模式";
            btnWorkMode.Text = isChinese ? LoginInfo.SystemSettings.SysteModel : (offline ? "Offline" : "Online");
        }

        /// <summary>
        /// 保存设置；语言或FDA模块改变时重启程序
        /// </summary>
        private void Btn_sys_Save_Click(object sender, EventArgs e)
        {
            try
            {
                SystemSettings s = LoginInfo.SystemSettings;
                // This must be computed before the fields below are overwritten, because it
                // compares the old saved language and FDA flag with the controls.
                bool restart = s.Language.Trim() != cmbLanguage.Text || s.FDAModule != chkDeployFDAModule.Checked;
                // The change is logged before anything is written, so a save that throws still
                // leaves a log entry.
                Logger.LogStandard(LoginInfo.User.UserName, "Change System Settings", FormExpansion.UITextLanguage("sys_save"));
                s.Language = cmbLanguage.Text;
                s.DateFormat = cmbDateFormat.Text;
                s.TimeFormat = cmbTimeFormat.Text;
                s.FDAModule = chkDeployFDAModule.Checked;
                // Receivers may be separated by line breaks, commas or semicolons. Pieces are
                // trimmed, blanks are dropped and repeats are removed, so "a, b\r\na;" yields the
                // keys a and b. Distinct is needed because ToDictionary throws on a duplicate key.
                // The password and the subject are kept untrimmed.
                s.Email = new EmailSettings
                {
                    Host = txtHost.Text.Trim(),
                    Port = (int)numPort.Value,
                    SSL = chkSSL.Checked,
                    Sender = txtSender.Text.Trim(),
                    Password = txtEmailPassword.Text,
                    Subject = txtSubject.Text,
                    Pdf = chkPdf.Checked,
                    Execl = chkExecl.Checked,
                    Receivers = txtReceivers.Text.Split(new[] { '\r', '\n', ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(a => a.Trim()).Where(a => a != string.Empty).Distinct().ToDictionary(a => a, a => a)
                };
                // This persists the whole object. The restart question comes only after it
                // succeeds; an exception skips the question and lands in the catch below.
                s.SaveSystemSettings();
                if (!restart)
                {
                    MessageBox.Show(FormExpansion.UITextLanguage("sys_save"), FormExpansion.UITextLanguage("prompt"));
                    return;
                }
                string ask = isChinese ? "设置已保存，需重启程序才能生效。是否立即重启?" : "Settings saved. They take effect after a restart. Restart now?";
                // Cancel leaves the new settings saved but not in effect until the next start.
                if (MessageBox.Show(ask, FormExpansion.UITextLanguage("sys_restart"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // The host form is disabled before Win32.Restart is called.
                    EnableMainForm?.Invoke(false);
                    Win32.Restart();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(FormExpansion.UITextLanguage("sys_save_err12351") + Environment.NewLine + ex.Message, FormExpansion.UITextLanguage("prompt"));
            }
        }

        private static ComboBox List(string name, string[] items)
        {
            ComboBox cmb = new ComboBox { Name = name, DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
            cmb.Items.AddRange(items);
            return cmb;
        }

        private static void Select(ComboBox cmb, string value)
        {
            int i = cmb.Items.IndexOf(value);
            // A saved value that is not in the list falls back to the first item. An unknown
            // language or format is therefore replaced by item 0 on the next save.
            cmb.SelectedIndex = i < 0 ? 0 : i;
        }

        private static Label Label(string name, string text)
        {
            return new Label { Name = name, Text = text, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 8, 12, 8) };
        }

        private static FlowLayoutPanel Flow(params Control[] controls)
        {
            FlowLayoutPanel p = new FlowLayoutPanel { AutoSize = true, Margin = new Padding(0) };
            p.Controls.AddRange(controls);
            return p;
        }

        /// <summary>
        /// 标签页：两列（标题、控件）逐行排列
        /// </summary>
        private static TabPage Page(string name, string text, params Control[] cells)
        {
            // Cells come in label/control pairs, so the count must be even. Each pair fills one
            // auto-sized row, and one extra 100 percent row takes the leftover height, which keeps
            // the rows at the top. Six cells give 6 / 2 + 1 = 4 rows.
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = cells.Length / 2 + 1, Padding = new Padding(20), AutoScroll = true };
            for (int i = 0; i < cells.Length; i += 2)
            {
                table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                table.Controls.Add(cells[i], 0, i / 2);
                table.Controls.Add(cells[i + 1], 1, i / 2);
            }
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            TabPage page = new TabPage { Name = name, Text = text, BackColor = Color.White };
            page.Controls.Add(table);
            return page;
        }
    }
}
