/*
 * Edits three security-policy numbers: how many failed logins are allowed, the inactivity timeout
 * in minutes and the password expiry in days. On Load it reads the policy as JSON through
 * ConfigBll and fills the text boxes. The key filters and TextChanged limits keep the boxes
 * numeric. Save rejects empty or zero values, then serializes, stores, logs and restarts. Exit
 * hands control back through the Exits delegate.
 */
using CCWin.SkinControl;
using Newtonsoft.Json;
using Meltetix.Business;
using Meltetix.WriteLog;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Meltetix.Forms.pda
{
    public class SecurityPolicy : UserControl
	{
		public delegate void MyDelegate();

		/// <summary>
		/// The host must assign this before Exit is clicked, since Btn_exit_Click invokes it
		/// without a null check.
		/// </summary>
		public SecurityPolicy.MyDelegate Exits;

		private Business.ConfigBll config = new Business.ConfigBll();

		private IContainer components;

		private TextBox tbDoMaxLoginFailCount;

		private Label lbl_count_lock;

		private Label lblUser_inactivity_time_exceeds;

		private TextBox tbNotActiveTime;

		private Label lbl_time_exit;

		private Label lblpassword_time;

		private TextBox tbPasswordExpireDay;

		private Label lblDay;

		private GroupBox groupBox1;

		private GroupBox groupBox2;

		private Label lbl_count_failed_login;

		private SkinButton btnSave;

		private SkinButton btn_exit;

		public SecurityPolicy()
		{
			this.InitializeComponent();
			FormExpansion.UITextLanguage(this);
			this.DoLoadLang();
		}

		private void DoLoadLang()
		{
			// Only a trimmed setting equal to the Chinese-language name gives Chinese captions;
			// any other value gives English.
			this.btnSave.Text = ((LoginInfo.SystemSettings.Language.Trim() == "简体中文") ? "保存" : "Save");
			this.btn_exit.Text = ((LoginInfo.SystemSettings.Language.Trim() == "简体中文") ? "退出" : "Exit");
		}

		private void TbDoMaxLoginFailCount_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Every key is rejected unless it is a digit or backspace, which keeps the box
			// parseable for the limit check below.
			e.Handled = true;
			if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == '\b')
			{
				e.Handled = false;
			}
		}

		private void TbDoMaxLoginFailCount_TextChanged(object sender, EventArgs e)
		{
			int num = 10;
			// Values above 10 are replaced by 9, not 10: typing 11 gives 9, while 10 itself is
			// kept.
			if (this.tbDoMaxLoginFailCount.Text != null && this.tbDoMaxLoginFailCount.Text != "" && int.Parse(this.tbDoMaxLoginFailCount.Text) > num)
			{
				this.tbDoMaxLoginFailCount.Text = (num - 1).ToString();
			}
		}

		private void TbNotActiveTime_KeyPress(object sender, KeyPressEventArgs e)
		{
			e.Handled = true;
			if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == '\b')
			{
				e.Handled = false;
			}
		}

		private void TbNotActiveTime_TextChanged(object sender, EventArgs e)
		{
			// Same limit rule with 100: entering 150 becomes 99, while 100 stays.
			int num = 100;
			if (this.tbNotActiveTime.Text != null && this.tbNotActiveTime.Text != "" && int.Parse(this.tbNotActiveTime.Text) > num)
			{
				this.tbNotActiveTime.Text = (num - 1).ToString();
			}
		}

		private void TbPasswordExpireDay_KeyPress(object sender, KeyPressEventArgs e)
		{
			e.Handled = true;
			if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == '\b')
			{
				e.Handled = false;
			}
		}

		private void TbPasswordExpireDay_TextChanged(object sender, EventArgs e)
		{
			int num = 100;
			if (this.tbPasswordExpireDay.Text != null && this.tbPasswordExpireDay.Text != "" && int.Parse(this.tbPasswordExpireDay.Text) > num)
			{
				this.tbPasswordExpireDay.Text = (num - 1).ToString();
			}
		}

		private void BtnSave_Click(object sender, EventArgs e)
		{
			try
			{
				// Any empty or zero box stops the save with a message; conversion errors fall
				// through to the catch and show their own message.
				if (this.tbDoMaxLoginFailCount.Text.Length == 0 || Convert.ToInt32(this.tbDoMaxLoginFailCount.Text) == 0 || this.tbNotActiveTime.Text.Length == 0 || Convert.ToInt32(this.tbNotActiveTime.Text) == 0 || this.tbPasswordExpireDay.Text.Length == 0 || Convert.ToInt32(this.tbPasswordExpireDay.Text) == 0)
				{
					MessageBox.Show(FormExpansion.UITextLanguage("Official"));
					return;
				}
				MeltetixModel.SecurityPolicy securityPolicy = new MeltetixModel.SecurityPolicy
				{
					MaxTryToLoginCount = Convert.ToInt32(this.tbDoMaxLoginFailCount.Text),
					InactiveTimeout = Convert.ToInt32(this.tbNotActiveTime.Text),
					PasswordExpire = Convert.ToInt32(this.tbPasswordExpireDay.Text)
				};
				// With FDAModule on, the policy is stored per user ID, otherwise under an empty
				// key; Load builds the key the same way, so both read and write the same entry.
				string configUid = LoginInfo.SystemSettings.FDAModule ? (LoginInfo.User.ViuserID ?? string.Empty) : "";
				if (this.config.SaveConfig(configUid, JsonConvert.SerializeObject(securityPolicy), LoginInfo.SystemSettings.SysteModel == "离线模式"))
				{
					MessageBox.Show(FormExpansion.UITextLanguage("sys_save"));
					Logger.LogStandard(LoginInfo.User.UserName, "Change Security Policy", FormExpansion.UITextLanguage("SetSecurityDescriptorDacl"), LoggerType.Standard, true);
					// The restart comes only after a successful save and after the log entry, so
					// the new policy takes effect on the next start.
					Win32.Restart();
				}
				else
				{
					MessageBox.Show(FormExpansion.UITextLanguage("sys_save_err"));
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void SecurityPolicy_Load(object sender, EventArgs e)
		{
			try
			{
				string configUid = LoginInfo.SystemSettings.FDAModule ? (LoginInfo.User.ViuserID ?? string.Empty) : "";
				// A null result from deserialization falls back to the default policy; any
				// exception is swallowed, leaving the designer values 5, 0 and 0.
				MeltetixModel.SecurityPolicy securityPolicy = JsonConvert.DeserializeObject<MeltetixModel.SecurityPolicy>(this.config.GetConfig(configUid, LoginInfo.SystemSettings.SysteModel == "离线模式")) ?? MeltetixModel.SecurityPolicy.Default();
				this.tbDoMaxLoginFailCount.Text = securityPolicy.MaxTryToLoginCount.ToString();
				this.tbNotActiveTime.Text = securityPolicy.InactiveTimeout.ToString();
				this.tbPasswordExpireDay.Text = securityPolicy.PasswordExpire.ToString();
			}
			catch (Exception)
			{
			}
		}

		private void Btn_exit_Click(object sender, EventArgs e)
		{
			this.Exits();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SecurityPolicy));
			this.tbDoMaxLoginFailCount = new TextBox();
			this.lbl_count_lock = new Label();
			this.lblUser_inactivity_time_exceeds = new Label();
			this.tbNotActiveTime = new TextBox();
			this.lbl_time_exit = new Label();
			this.lblpassword_time = new Label();
			this.tbPasswordExpireDay = new TextBox();
			this.lblDay = new Label();
			this.groupBox1 = new GroupBox();
			this.lbl_count_failed_login = new Label();
			this.groupBox2 = new GroupBox();
			this.btn_exit = new SkinButton();
			this.btnSave = new SkinButton();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbDoMaxLoginFailCount
			// 
			this.tbDoMaxLoginFailCount.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.tbDoMaxLoginFailCount.Location = new Point(52, 69);
			this.tbDoMaxLoginFailCount.Name = "tbDoMaxLoginFailCount";
			this.tbDoMaxLoginFailCount.Size = new Size(111, 21);
			this.tbDoMaxLoginFailCount.TabIndex = 1;
			this.tbDoMaxLoginFailCount.Text = "5";
			this.tbDoMaxLoginFailCount.TextAlign = HorizontalAlignment.Center;
			this.tbDoMaxLoginFailCount.TextChanged += new EventHandler(this.TbDoMaxLoginFailCount_TextChanged);
			this.tbDoMaxLoginFailCount.KeyPress += new KeyPressEventHandler(this.TbDoMaxLoginFailCount_KeyPress);
			// 
			// lbl_count_lock
			// 
			this.lbl_count_lock.AutoSize = true;
			this.lbl_count_lock.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lbl_count_lock.Location = new Point(166, 72);
			this.lbl_count_lock.Name = "lbl_count_lock";
			this.lbl_count_lock.Size = new Size(103, 15);
			this.lbl_count_lock.TabIndex = 4;
			this.lbl_count_lock.Text = "次，锁定用户账户";
			// 
			// lblUser_inactivity_time_exceeds
			// 
			this.lblUser_inactivity_time_exceeds.AutoSize = true;
			this.lblUser_inactivity_time_exceeds.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblUser_inactivity_time_exceeds.Location = new Point(50, 102);
			this.lblUser_inactivity_time_exceeds.Name = "lblUser_inactivity_time_exceeds";
			this.lblUser_inactivity_time_exceeds.Size = new Size(115, 15);
			this.lblUser_inactivity_time_exceeds.TabIndex = 5;
			this.lblUser_inactivity_time_exceeds.Text = "用户不活跃时间超过";
			// 
			// tbNotActiveTime
			// 
			this.tbNotActiveTime.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.tbNotActiveTime.Location = new Point(52, 129);
			this.tbNotActiveTime.Name = "tbNotActiveTime";
			this.tbNotActiveTime.Size = new Size(111, 21);
			this.tbNotActiveTime.TabIndex = 6;
			this.tbNotActiveTime.Text = "0";
			this.tbNotActiveTime.TextAlign = HorizontalAlignment.Center;
			this.tbNotActiveTime.TextChanged += new EventHandler(this.TbNotActiveTime_TextChanged);
			this.tbNotActiveTime.KeyPress += new KeyPressEventHandler(this.TbNotActiveTime_KeyPress);
			// 
			// lbl_time_exit
			// 
			this.lbl_time_exit.AutoSize = true;
			this.lbl_time_exit.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lbl_time_exit.Location = new Point(167, 134);
			this.lbl_time_exit.Name = "lbl_time_exit";
			this.lbl_time_exit.Size = new Size(91, 15);
			this.lbl_time_exit.TabIndex = 7;
			this.lbl_time_exit.Text = "分钟，强制退出";
			// 
			// lblpassword_time
			// 
			this.lblpassword_time.AutoSize = true;
			this.lblpassword_time.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblpassword_time.Location = new Point(50, 158);
			this.lblpassword_time.Name = "lblpassword_time";
			this.lblpassword_time.Size = new Size(103, 15);
			this.lblpassword_time.TabIndex = 8;
			this.lblpassword_time.Text = "强制密码过期时间";
			// 
			// tbPasswordExpireDay
			// 
			this.tbPasswordExpireDay.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.tbPasswordExpireDay.Location = new Point(52, 181);
			this.tbPasswordExpireDay.Name = "tbPasswordExpireDay";
			this.tbPasswordExpireDay.Size = new Size(111, 21);
			this.tbPasswordExpireDay.TabIndex = 9;
			this.tbPasswordExpireDay.Text = "0";
			this.tbPasswordExpireDay.TextAlign = HorizontalAlignment.Center;
			this.tbPasswordExpireDay.TextChanged += new EventHandler(this.TbPasswordExpireDay_TextChanged);
			this.tbPasswordExpireDay.KeyPress += new KeyPressEventHandler(this.TbPasswordExpireDay_KeyPress);
			// 
			// lblDay
			// 
			this.lblDay.AutoSize = true;
			this.lblDay.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblDay.Location = new Point(169, 184);
			this.lblDay.Name = "lblDay";
			this.lblDay.Size = new Size(19, 15);
			this.lblDay.TabIndex = 10;
			this.lblDay.Text = "天";
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = Color.White;
			this.groupBox1.Controls.Add(this.lbl_time_exit);
			this.groupBox1.Controls.Add(this.lblDay);
			this.groupBox1.Controls.Add(this.lbl_count_failed_login);
			this.groupBox1.Controls.Add(this.tbPasswordExpireDay);
			this.groupBox1.Controls.Add(this.tbDoMaxLoginFailCount);
			this.groupBox1.Controls.Add(this.lblpassword_time);
			this.groupBox1.Controls.Add(this.lbl_count_lock);
			this.groupBox1.Controls.Add(this.lblUser_inactivity_time_exceeds);
			this.groupBox1.Controls.Add(this.tbNotActiveTime);
			this.groupBox1.Dock = DockStyle.Fill;
			this.groupBox1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.groupBox1.Location = new Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(548, 331);
			this.groupBox1.TabIndex = 11;
			this.groupBox1.TabStop = false;
			// 
			// lbl_count_failed_login
			// 
			this.lbl_count_failed_login.AutoSize = true;
			this.lbl_count_failed_login.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lbl_count_failed_login.Location = new Point(49, 44);
			this.lbl_count_failed_login.Name = "lbl_count_failed_login";
			this.lbl_count_failed_login.Size = new Size(79, 15);
			this.lbl_count_failed_login.TabIndex = 0;
			this.lbl_count_failed_login.Text = "连续失败登录";
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = Color.White;
			this.groupBox2.Controls.Add(this.btn_exit);
			this.groupBox2.Controls.Add(this.btnSave);
			this.groupBox2.Dock = DockStyle.Bottom;
			this.groupBox2.Location = new Point(0, 331);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(548, 63);
			this.groupBox2.TabIndex = 12;
			this.groupBox2.TabStop = false;
			// 
			// btn_exit
			// 
			this.btn_exit.BackColor = Color.Transparent;
			this.btn_exit.BaseColor = Color.FromArgb(91, 169, 213);
			this.btn_exit.ControlState = CCWin.SkinClass.ControlState.Normal;
			this.btn_exit.DownBack = (Image)resources.GetObject("btn_exit.DownBack");
			this.btn_exit.DrawType = DrawStyle.Img;
			this.btn_exit.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btn_exit.ForeColor = Color.FromArgb(0, 27, 47);
			this.btn_exit.Location = new Point(444, 17);
			this.btn_exit.MouseBack = (Image)resources.GetObject("btn_exit.MouseBack");
			this.btn_exit.Name = "btn_exit";
			this.btn_exit.NormlBack = (Image)resources.GetObject("btn_exit.NormlBack");
			this.btn_exit.Palace = true;
			this.btn_exit.Size = new Size(96, 37);
			this.btn_exit.TabIndex = 123;
			this.btn_exit.Text = "退出";
			this.btn_exit.UseVisualStyleBackColor = false;
			this.btn_exit.Click += new EventHandler(this.Btn_exit_Click);
			// 
			// btnSave
			// 
			this.btnSave.BackColor = Color.Transparent;
			this.btnSave.BaseColor = Color.FromArgb(91, 169, 213);
			this.btnSave.ControlState = CCWin.SkinClass.ControlState.Normal;
			this.btnSave.DownBack = (Image)resources.GetObject("btnSave.DownBack");
			this.btnSave.DrawType = DrawStyle.Img;
			this.btnSave.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btnSave.ForeColor = Color.FromArgb(0, 27, 47);
			this.btnSave.Location = new Point(333, 17);
			this.btnSave.MouseBack = (Image)resources.GetObject("btnSave.MouseBack");
			this.btnSave.Name = "btnSave";
			this.btnSave.NormlBack = (Image)resources.GetObject("btnSave.NormlBack");
			this.btnSave.Palace = true;
			this.btnSave.Size = new Size(96, 37);
			this.btnSave.TabIndex = 118;
			this.btnSave.Text = "保存";
			this.btnSave.UseVisualStyleBackColor = false;
			this.btnSave.Click += new EventHandler(this.BtnSave_Click);
			// 
			// SecurityPolicy
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Name = "SecurityPolicy";
			this.Size = new Size(548, 394);
			this.Load += new EventHandler(this.SecurityPolicy_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
