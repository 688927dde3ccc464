using System;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Meltetix.Forms.PassWord
{
    /// <summary>
    /// 注册管理员时设置域的初始安全策略
    /// </summary>
    public class ShardStrategy : Form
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
        private Button btn_exit;

        /// <param name="viuserId">新管理员的域名</param>
        public ShardStrategy(string viuserId)
        {
            bool languageName = LoginInfo.SystemSettings.Language.Trim() == "简体中文";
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
            btnSave = new Button { Name = "btnSave", Text = languageName ? "保存" : "Save", Location = new Point(150, 220), Size = new Size(90, 30) };
            btn_exit = new Button { Name = "btn_exit", Text = languageName ? "退出" : "Exit", Location = new Point(250, 220), Size = new Size(90, 30) };
            btnSave.Click += BtnSave_Click;
            btn_exit.Click += (s, e) => Close();
            Controls.Add(btnSave);
            Controls.Add(btn_exit);
            AcceptButton = btnSave;
            CancelButton = btn_exit;
            ClientSize = new Size(360, 270);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            Name = "ShardStrategy";
            this.UITextLanguage();
            Text = (languageName ? "安全策略" : "Security policy") + " - " + viuserId;
        }

        private void AddLabel(string name, string text, int x, int y)
        {
            Controls.Add(new Label { Name = name, Text = text, AutoSize = true, Location = new Point(x, y) });
        }

        private NumericUpDown AddNumber(string name, int value, int max, int y)
        {
            NumericUpDown box = new NumericUpDown { Name = name, Minimum = 1, Maximum = max, Value = Math.Min(value, max), Location = new Point(22, y), Size = new Size(80, 21) };
            Controls.Add(box);
            return box;
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            MeltetixModel.SecurityPolicy policy = new MeltetixModel.SecurityPolicy
            {
                MaxTryToLoginCount = (int)tbDoMaxLoginFailCount.Value,
                InactiveTimeout = (int)tbNotActiveTime.Value,
                PasswordExpire = (int)tbPasswordExpireDay.Value
            };
            StrategyJson?.Invoke(JsonConvert.SerializeObject(policy));
            Close();
        }
    }
}
