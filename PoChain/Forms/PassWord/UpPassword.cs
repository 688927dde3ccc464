/*
 * Lets the user set a device password by typing it twice. Keystrokes are limited to ASCII letters,
 * digits and backspace, and Enter in the confirmation box saves. On save the two entries must
 * match. The password bytes are then copied into a zero-filled 16-byte buffer and sent through
 * SCSI.Set_password and then SCSI.Set_calend while a waiting dialog is shown. Afterwards the form
 * closes, reports the result, and invokes PasswordChange.
 */
using Meltetix.API;
using Meltetix.Forms.WinForm_Test;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Meltetix.Forms.PassWord
{
    /// <summary>
    /// 设置设备密码
    /// </summary>
    public partial class UpPassword : Form
    {
        /// <summary>
        /// The caller must assign this before saving, because Button1_Click calls it after either
        /// outcome.
        /// </summary>
        public ChangePassword PasswordChange;//点击确定事件
        /// <summary>
        /// Its STRUCT_DEVSTA is passed to both SCSI calls.
        /// </summary>
        public StructModel StructModel = StructModel.Instance();

        public UpPassword()
        {
            InitializeComponent();
            this.UITextLanguage();
            label_newpwd1.Text = LoginInfo.SystemSettings.Language.Trim() == "简体中文" ? "密码:" : "Password:";
            label_newpwd2.Text = LoginInfo.SystemSettings.Language.Trim() == "简体中文" ? "密码确认: " : "Confirm Password:";
            save.Text = LoginInfo.SystemSettings.Language.Trim() == "简体中文" ? "保存" : "Save";
            close.Text = LoginInfo.SystemSettings.Language.Trim() == "简体中文" ? "退出" : "Exit";
            // txtpwd is the confirmation box beside label_newpwd2. This handler is subscribed
            // before the Load-time filter, so it still sees Enter before the filter swallows it.
            txtpwd.SkinTxt.KeyPress += SkinTxt_KeyPress1;
        }
        /// <summary>
        /// 输入密码再按下回车 ==》 输入验证再按下回车
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SkinTxt_KeyPress1(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                // Passes null sender and args; the save handler does not use them.
                Button1_Click(null, null);
            }
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            try
            {
                //初始化密码
                byte[] actsetpassword = Enumerable.Repeat<byte>(0, 16).ToArray();
                // Starts false so it only ends true when both device calls succeed.
                bool calflag = false;
                // Entries are compared after trimming, but the untrimmed txtpwd3 text is what gets
                // written.
                if (txtpwd3.Text.Trim() != txtpwd.Text.Trim())//如果密码与密码确认一致则修改密码
                {
                    MessageBox.Show(LoginInfo.SystemSettings.Language.Trim() == "简体中文" ? "密码不一致" : "Password inconsistent");
                    return;
                }
                new frmWaitingBox((obj, args) =>
                {
                    Action action = () =>
                    {
                        // The designer caps both boxes at 5 characters, so the bytes fit the
                        // 16-byte buffer; unused bytes stay 0, and an empty entry sends all zeros.
                        if (Encoding.Default.GetBytes(txtpwd3.Text).Length > 0)
                        {
                            byte[] pwd = Encoding.Default.GetBytes(txtpwd3.Text);
                            for (int i = 0; i < pwd.Length; i++)
                            {
                                actsetpassword[i] = pwd[i];
                            }
                        }
                        if (SCSI.Set_password(actsetpassword, StructModel.STRUCT_DEVSTA))
                        {
                            calflag = true;
                        }
                        // Set_calend runs even when Set_password failed. For example, Set_password
                        // true and Set_calend false gives false and shows "Failed!".
                        if (!SCSI.Set_calend(StructModel.STRUCT_DEVSTA))
                        {
                            calflag = false;
                        }
                    };
                    // Runs the work on this form's UI thread, where the text boxes can be read.
                    Invoke(action);
                }, 10000, "Plase Wait...", false, false) { StartPosition = FormStartPosition.CenterScreen }.ShowDialog(this);
                // The form closes before the result messages appear.
                this.Close();
                if (!calflag)
                {
                    MessageBox.Show(LoginInfo.SystemSettings.Language.Trim() == "简体中文" ? "失败！" : "Failed!");
                }
                else
                {
                    MessageBox.Show(LoginInfo.SystemSettings.Language.Trim() == "简体中文" ? "成功！" : "Successfully!");
                }
                PasswordChange();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                this.Close();
            }
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 初始化值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void UpPassword_Load(object sender, EventArgs e)
        {
                this.Text = LoginInfo.SystemSettings.Language.Trim() == "简体中文" ? "设置密码" : "Set Password";
                save.Text = LoginInfo.SystemSettings.Language.Trim() == "简体中文" ? "保存" : "Save";
                close.Text = LoginInfo.SystemSettings.Language.Trim() == "简体中文" ? "退出" : "Exit";
                // Both boxes get the filter here, so it is attached once per load.
                txtpwd3.SkinTxt.KeyPress += SkinTxt_KeyPress;
                txtpwd.SkinTxt.KeyPress += SkinTxt_KeyPress;
            
        }
        /// <summary>
        /// 限制输入的格式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SkinTxt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows a–z (97–122), A–Z (65–90), 0–9 (48–57) and backspace (8). Handled = true
            // discards every other character, including Enter.
            if ((e.KeyChar >= 97 && e.KeyChar <= 122) || (e.KeyChar >= 65 && e.KeyChar <= 90) ||
                    (e.KeyChar >= 48 && e.KeyChar <= 57) || (e.KeyChar == 8))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
    }
}
