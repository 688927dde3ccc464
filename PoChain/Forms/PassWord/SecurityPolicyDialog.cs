/*
 * A LoginDialog-based dialog that sets the security policy for a newly registered administrator's
 * domain. It covers how many failed logins lock an account, how many idle minutes force a logout,
 * and how many days a password lasts. Each field starts from SecurityPolicy.Default(). Save packs
 * the three values into a SecurityPolicy, serializes it with Json.NET, and passes the text to
 * StrategyJson before closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Meltetix.Forms.PassWord
{
    /// <summary>
    /// 注册管理员时设置域的初始安全策略
    /// </summary>
    public class SecurityPolicyDialog : LoginDialog
    {
        public delegate void StrategyJsonDelegate(string json);

        /// <summary>
        /// 确定后回传安全策略 JSON（MeltetixModel.SecurityPolicy）
        /// </summary>
        public StrategyJsonDelegate StrategyJson;

        private NumericUpDown tbDoMaxLoginFailCount;
        private NumericUpDown tbNotActiveTime;
        private NumericUpDown tbPasswordExpireDay;
        private Button btnSave;

        /// <param name="viuserId">新管理员的域名</param>
        public SecurityPolicyDialog(string viuserId)
        {
            bool isChinese = LoginInfo.SystemSettings.Language.Trim() == "简体中文";
            MeltetixModel.SecurityPolicy policy = MeltetixModel.SecurityPolicy.Default();
            AddLabel("lbl_count_failed_login", "连续失败登录", 20, 20);
            tbDoMaxLoginFailCount = AddNumber("tbDoMaxLoginFailCount", policy.MaxTryToLoginCount, 10, 45);
            AddLabel("lbl_count_lock", "次，锁定用户账户", 110, 47);
            AddLabel("lblUser_inactivity_time_exceeds", "用户不活跃时间超过", 20, 85);
            tbNotActiveTime = AddNumber("tbNotActiveTime", policy.InactiveTimeout, 100, 110);
            AddLabel("lbl_time_exit", "分钟，强制退出", 110, 112);
            AddLabel("lblpassword_time", "强制密码过期时间", 20, 150);
            tbPasswordExpireDay = AddNumber("tbPasswordExpireDay", policy.PasswordExpire, 100, 175);
            AddLabel("lblDay", "天", 110, 177);
            btnSave = new Button { Name = "btnSave", Text = isChinese ? "保存" : "Save" };
            btnSave.Click += BtnSave_Click;
            ShowInTaskbar = false;
            Name = "ShardStrategy";
            AddButtons(btnSave, isChinese ? "退出" : "Exit", 150, 220, new Size(360, 270));
            // The domain name passed in appears in the title bar after the localized caption.
            Text = (isChinese ? "安全策略" : "Security policy") + " - " + viuserId;
        }

        private NumericUpDown AddNumber(string name, int value, int max, int y)
        {
            // Every field accepts 1 up to its own maximum: 10 failures, 100 minutes or 100 days. A
            // default above the maximum is cut down to it, so a default of 365 days would show as
            // 100.
            return AddBox(new NumericUpDown { Minimum = 1, Maximum = max, Value = Math.Min(value, max) }, name, y, 80);
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            MeltetixModel.SecurityPolicy policy = new MeltetixModel.SecurityPolicy
            {
                MaxTryToLoginCount = (int)tbDoMaxLoginFailCount.Value,
                InactiveTimeout = (int)tbNotActiveTime.Value,
                PasswordExpire = (int)tbPasswordExpireDay.Value
            };
            // With no callback attached, the values are dropped and the dialog simply closes.
            StrategyJson?.Invoke(JsonConvert.SerializeObject(policy));
            Close();
        }
    }
}
