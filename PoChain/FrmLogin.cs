/*
 * Login dialog: the user enters name, password and domain, and UserBll.Login checks them, with the
 * offline flag passed along. A failed login decrements the user's remaining try count and locks
 * the account when it reaches zero; a successful one fills LoginInfo.User and the login policy,
 * resets the count, records the IP and a log entry, remembers the user name and closes with
 * IsLogin set. In offline mode with no administrator yet, the dialog first asks to register one.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Meltetix.Business;
using Meltetix.Data;
using Meltetix.Forms.pda;
using Meltetix.WriteLog;
using Newtonsoft.Json.Linq;

namespace Meltetix
{
    /// <summary>
    /// FDA 模式登录
    /// </summary>
    public class FrmLogin : LoginDialog
    {
        private readonly UserBll userBll = new UserBll();
        /// <summary>
        /// Both flags compare stored settings with fixed labels and are read once per dialog.
        /// </summary>
        private readonly bool offline = LoginInfo.SystemSettings.SysteModel == "离线模式";
        private readonly bool isChinese = LoginInfo.SystemSettings.Language.Trim() == "简体中文";
        private TextBox txt_username;
        private TextBox txt_password;
        private TextBox txt_ViuserID;
        private Button login;

        /// <summary>
        /// 登录成功
        /// </summary>
        public bool IsLogin { get; private set; }

        public FrmLogin()
        {
            AddLabel("lblUsername", "用户名:", 20, 20);
            txt_username = AddBox(new TextBox(), "txt_username", 40, 272);
            AddLabel("lblPassword_user", "登录密码:", 20, 75);
            txt_password = AddBox(new TextBox { UseSystemPasswordChar = true }, "txt_password", 95, 272);
            AddLabel("sddSubordinateUnitinfo", "域名:", 20, 130);
            txt_ViuserID = AddBox(new TextBox(), "txt_ViuserID", 150, 272);
            login = new Button { Name = "login", Text = "登录" };
            login.Click += Login_Click;
            StartPosition = FormStartPosition.CenterScreen;
            Name = "FrmLogin";
            AddButtons(login, "退出", 104, 195, new Size(314, 245));
            Text = "DalvoVik - " + FormExpansion.UITextLanguage("login");
            txt_username.Text = LoginInfo.SystemSettings.LastLogin ?? string.Empty;
            // With a remembered user name the cursor starts in the password box.
            ActiveControl = txt_username.Text.Length == 0 ? txt_username : txt_password;
            Shown += FrmLogin_Shown;
        }

        /// <summary>
        /// 离线且还没有管理员时先注册管理员
        /// </summary>
        private void FrmLogin_Shown(object sender, EventArgs e)
        {
            if (!offline || HasAdministrator())
            {
                return;
            }
            // The registration dialog is opened with SaveMode IsInsert.Create and disposed once it
            // closes.
            using (user_base register = new user_base(RegisteredChannelListEnum.Registered) { SaveMode = IsInsert.Create })
            {
                register.StartPosition = FormStartPosition.CenterScreen;
                register.ShowDialog(this);
            }
            if (!HasAdministrator())
            {
                // If registration was cancelled or failed, the login dialog closes and IsLogin
                // stays false.
                Close();
            }
        }

        private static bool HasAdministrator()
        {
            // An administrator is any tb_users row with type '1' in the database named
            // DbFileName2.
            return new Database("DbFileName2").ExecuteDataTable("select id from tb_users where type='1'").Rows.Count > 0;
        }

        private void Login_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable user = userBll.Login(txt_username.Text.Trim(), txt_password.Text, txt_ViuserID.Text.Trim(), out string json, out DataTable unsuccessful, isChinese, offline);
                if (user == null)
                {
                    // A null result means failure; the id comes from the first row of the
                    // unsuccessful table.
                    LoginFailed(unsuccessful.Rows[0]["id"].ToString(), json);
                    return;
                }
                LoginSucceeded(user.Rows[0]);
            }
            catch (Exception ex)
            {
                // Any error, including an empty unsuccessful table, is only shown; the dialog
                // stays open.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 密码错误：tb_userStrategy.MaxTryToLoginCount 为剩余次数，减一，用完锁定账户
        /// </summary>
        private void LoginFailed(string userId, string json)
        {
            JToken strategy = string.IsNullOrEmpty(json) ? null : JToken.Parse(json);
            if (strategy is JArray rows)
            {
                // The strategy JSON may be a single object or an array; only the first element is
                // used.
                strategy = rows.FirstOrDefault();
            }
            txt_password.Clear();
            txt_password.Focus();
            if (strategy == null)
            {
                MessageBox.Show(FormExpansion.UITextLanguage("login_err_2"));
                return;
            }
            // Example: a stored count of 3 becomes 2 and the user sees the retry message; a count
            // of 1 becomes 0 and the account is set to status "2" with the lock message.
            int left = strategy.Value<int>("MaxTryToLoginCount") - 1;
            userBll.UpdateStrategy(userId, left, offline);
            if (left > 0)
            {
                MessageBox.Show(FormExpansion.UITextLanguage("login_err_2"));
                return;
            }
            userBll.UpdateUserStatus(userId, "2", offline);
            MessageBox.Show(FormExpansion.UITextLanguage("login_err_3"));
        }

        private void LoginSucceeded(DataRow row)
        {
            LoginUserInfo user = LoginInfo.User;
            user.UserId = row["id"].ToString();
            user.ViuserID = row["ViuserID"].ToString();
            user.UserName = row["username"].ToString();
            user.FullName = row["fullname"].ToString();
            user.UserType = row["type"].ToString();
            DataSet info = userBll.RowsBaseGetSingConfigGetPermissionInfo(user.UserId, user.ViuserID, offline);
            user.Permissions = info.Tables["tb_user_permission"].Rows.Cast<DataRow>().Select(r => r["pname"].ToString()).ToList();
            user.Signs = info.Tables["tb_sign_config"].Rows.Cast<DataRow>().Select(r => r["sign_name"].ToString()).ToList();
            // Only the first tb_config row is used for the try limit, inactive timeout and
            // password expiry.
            DataRow policy = info.Tables["tb_config"].Rows[0];
            LoginInfo.LoginCount = Convert.ToInt32(policy["MaxTryToLoginCount"]);
            LoginInfo.NotActiveTime = Convert.ToInt32(policy["InactiveTimeout"]);
            LoginInfo.PasswordExpireDay = Convert.ToInt32(policy["PasswordExpire"]);
            //登录成功，失败次数重新计
            userBll.UpdateStrategy(user.UserId, LoginInfo.LoginCount, offline);
            userBll.Updateip(user.UserId, WriteLogMes.GetLocalIP(), offline);
            Logger.LogStandard(user.UserName, "Login", FormExpansion.UITextLanguage("login_suc"), LoggerType.Logon);
            LoginInfo.SystemSettings.LastLogin = user.UserName;
            LoginInfo.SystemSettings.SaveSystemSettings();
            // IsLogin is set just before closing, so callers can read it after the dialog returns.
            IsLogin = true;
            Close();
        }
    }
}
