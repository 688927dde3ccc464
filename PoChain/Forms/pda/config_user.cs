/*
 * Lists user accounts in a read-only grid and offers add, edit, lock and unlock actions, plus an
 * exit button that calls back to the hosting form. Init loads the rows from UserBll, applies the
 * shared grid style and then runs the cell-click logic for the selected row, so the lock and
 * unlock buttons match that user's type and status. Every change, made through a user_base dialog
 * or a UserBll call, is followed by Init so the grid shows the stored state again. The language
 * flag and the offline flag are read from LoginInfo once, when the control is created, and passed
 * into the UserBll calls.
 */
using CCWin.SkinControl;
using Meltetix.Business;
using Meltetix.WriteLog;
using MeltetixModel;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Meltetix.Forms.pda
{
    public class config_user : UserControl
    {
        /// <summary>
        /// True when the system mode setting equals the offline-mode value. It is passed to both
        /// GetUserInfoAll and UpdateUserStatus.
        /// </summary>
        private readonly bool ShowOffline = (LoginInfo.SystemSettings.SysteModel == "离线模式");

        /// <summary>
        /// Chooses the language argument for GetUserInfoAll, so the type and status cells come back
        /// in the matching language.
        /// </summary>
        private readonly bool isChinese = (LoginInfo.SystemSettings.Language.Trim() == "简体中文");

        private IContainer components;

        private DataGridView udgv;

        private Panel panel1;

        private Panel panel2;

        private SkinButton btn_create_user;

        private SkinButton btn_edit_user;

        private SkinButton btn_sys_user_lock;

        private SkinButton btn_sys_user_unlock;

        private SkinButton btn_exit;

        private DataGridViewTextBoxColumn Column1;

        private DataGridViewTextBoxColumn username;

        private DataGridViewTextBoxColumn fullname;

        private DataGridViewTextBoxColumn position;

        private DataGridViewTextBoxColumn type;

        private DataGridViewTextBoxColumn status;

        private UserBll userbll = new UserBll();

        /// <summary>
        /// Supplied by the host through ShowForm. It must be assigned before the exit button is
        /// clicked, because Btn_exit_Click invokes it directly.
        /// </summary>
        public config_user.MyDelegate Exits;

        public delegate void MyDelegate();

        public config_user()
        {
            this.InitializeComponent();
            // Init runs after InitializeComponent because it needs udgv and the lock buttons to
            // exist.
            this.Init();
            FormExpansion.UITextLanguage(this);
        }

        private void Init()
        {
            try
            {
                // The second argument is the current user's ViuserID, or an empty string if that
                // is null, when the FDA module is on. Otherwise it is an empty string.
                this.udgv.DataSource = this.userbll.GetUserInfoAll(this.isChinese, (LoginInfo.SystemSettings.FDAModule ? (LoginInfo.User.ViuserID ?? string.Empty) : ""), this.ShowOffline);
                DataGridStyle.Instance().Style(this.udgv, false);
                // Simulates a click on the selected row to set the lock and unlock buttons. If the
                // grid has no rows, SelectedRows[0] throws and the catch shows a warning.
                this.Udgv_CellClick(null, new DataGridViewCellEventArgs(0, this.udgv.SelectedRows[0].Index));
            }
            catch (Exception ex)
            {
                Tips.ShowWarning(ex.Message);
            }
        }

        private void Btn_edit_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.udgv.SelectedRows.Count == 0)
                {
                    throw new Exception(FormExpansion.UITextLanguage("select_data"));
                }
                // Cells[1] is the username column, because the hidden id column sits at index 0.
                // The username is what FillUserInfo receives.
                string text = this.udgv.SelectedRows[0].Cells[1].Value.ToString();
                string text2 = this.udgv.SelectedRows[0].Cells["type"].Value.ToString();
                // Rows whose type is Administrator, in either language, are skipped with no
                // message, so they cannot be edited from here.
                if (!(text2 == "管理员" || text2 == "Administrator"))
                {
                    user_base user_base = new user_base(RegisteredChannelListEnum.PDA);
                    user_base.FillUserInfo(text);
                    user_base.isAdd = false;
                    user_base.SaveMode = IsInsert.Update;
                    user_base.ShowDialog();
                    // Reloads the grid after the dialog closes, whatever the dialog's result.
                    this.Init();
                }
            }
            catch (Exception ex)
            {
                Tips.ShowWarning(ex.Message);
            }
        }

        /// <summary>
        /// Opens the same user_base dialog in insert mode and reloads the grid once it closes.
        /// </summary>
        private void Btn_create_Click(object sender, EventArgs e)
        {
            try
            {
                new user_base(RegisteredChannelListEnum.PDA)
                {
                    isAdd = true,
                    SaveMode = IsInsert.Insert
                }.ShowDialog();
                this.Init();
            }
            catch (Exception ex)
            {
                Tips.ShowWarning(ex.Message);
            }
        }

        /// <summary>
        /// Shared by the lock and unlock buttons, so the action depends on the row's status, not on
        /// which button was clicked. For example, a row showing "Locked" sends "1" and is logged as
        /// Unlock User; any other status sends "2" and is logged as Lock User. The row is
        /// identified by the hidden id in Cells[0].
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.udgv.SelectedRows.Count == 0)
                {
                    throw new Exception(FormExpansion.UITextLanguage("select_data"));
                }
                string text = string.Empty;
                if (this.udgv.SelectedRows[0].Cells["status"].Value.ToString() == "锁定" || this.udgv.SelectedRows[0].Cells["status"].Value.ToString() == "Locked")
                {
                    text = "1";
                }
                else
                {
                    text = "2";
                }
                this.userbll.UpdateUserStatus(this.udgv.SelectedRows[0].Cells[0].Value.ToString(), text, this.ShowOffline);
                if (text == "2")
                {
                    Logger.LogStandard(LoginInfo.User.UserName, "Lock User", string.Format(FormExpansion.UITextLanguage("lock_user_suc", this.udgv.SelectedRows[0].Cells["username"].Value.ToString()), this.username), LoggerType.Record, true);
                }
                else
                {
                    Logger.LogStandard(LoginInfo.User.UserName, "Unlock User", string.Format(FormExpansion.UITextLanguage("unlock_user_suc", this.udgv.SelectedRows[0].Cells["username"].Value.ToString()), this.username), LoggerType.Record, true);
                }
                Tips.ShowInfo(FormExpansion.UITextLanguage("messsuccess"));
                this.Init();
                this.Udgv_CellClick(null, new DataGridViewCellEventArgs(0, this.udgv.SelectedRows[0].Index));
            }
            catch (Exception ex)
            {
                Tips.ShowWarning(ex.Message);
            }
        }

        /// <summary>
        /// Double-clicking a row behaves like the edit button, including skipping administrators.
        /// </summary>
        private void Udgv_DoubleClick(object sender, EventArgs e)
        {
            this.Btn_edit_Click(null, null);
        }

        /// <summary>
        /// Header clicks arrive with RowIndex -1 and are ignored. Only rows of type User, in either
        /// language, enable a button: a locked user enables only unlock, any other status enables
        /// only lock. Every other type disables both buttons. Exceptions are swallowed, which
        /// leaves the buttons in their previous state.
        /// </summary>
        private void Udgv_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (!(e.RowIndex < 0))
                {
                    string id = this.udgv.Rows[e.RowIndex].Cells[0].Value.ToString();
                    string userType = this.udgv.Rows[e.RowIndex].Cells["type"].Value.ToString();
                    string userStatus = this.udgv.Rows[e.RowIndex].Cells["status"].Value.ToString();
                    if (userType == "用户" || userType == "User")
                    {
                        if (userStatus == "锁定" || userStatus == "Locked")
                        {
                            this.btn_sys_user_unlock.Enabled = true;
                            this.btn_sys_user_lock.Enabled = false;
                        }
                        else
                        {
                            this.btn_sys_user_lock.Enabled = true;
                            this.btn_sys_user_unlock.Enabled = false;
                        }
                    }
                    else
                    {
                        this.btn_sys_user_lock.Enabled = false;
                        this.btn_sys_user_unlock.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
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

        /// <summary>
        /// Columns are bound by DataPropertyName, and their order matters: id is at index 0 and
        /// username at index 1, which the handlers read by position. Both lock buttons are wired to
        /// Button1_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Meltetix.Forms.pda.config_user));
            this.udgv = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.username = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.position = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_exit = new CCWin.SkinControl.SkinButton();
            this.btn_sys_user_unlock = new CCWin.SkinControl.SkinButton();
            this.btn_sys_user_lock = new CCWin.SkinControl.SkinButton();
            this.btn_edit_user = new CCWin.SkinControl.SkinButton();
            this.btn_create_user = new CCWin.SkinControl.SkinButton();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.udgv)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            this.udgv.AllowUserToAddRows = false;
            this.udgv.AllowUserToDeleteRows = false;
            this.udgv.AllowUserToResizeColumns = false;
            this.udgv.AllowUserToResizeRows = false;
            this.udgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.udgv.BackgroundColor = System.Drawing.Color.White;
            this.udgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.udgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
            {
                this.Column1,
                this.username,
                this.fullname,
                this.position,
                this.type,
                this.status
            });
            this.udgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.udgv.Location = new System.Drawing.Point(0, 0);
            this.udgv.MultiSelect = false;
            this.udgv.Name = "udgv";
            this.udgv.ReadOnly = true;
            this.udgv.RowTemplate.Height = 23;
            this.udgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.udgv.Size = new System.Drawing.Size(778, 350);
            this.udgv.TabIndex = 2;
            this.udgv.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Udgv_CellClick);
            this.udgv.DoubleClick += new System.EventHandler(this.Udgv_DoubleClick);
            this.Column1.DataPropertyName = "id";
            this.Column1.HeaderText = "id";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Visible = false;
            this.username.DataPropertyName = "username";
            this.username.HeaderText = "用户名";
            this.username.Name = "username";
            this.username.ReadOnly = true;
            this.fullname.DataPropertyName = "fullname";
            this.fullname.HeaderText = "真实姓名";
            this.fullname.Name = "fullname";
            this.fullname.ReadOnly = true;
            this.position.DataPropertyName = "position";
            this.position.HeaderText = "职位";
            this.position.Name = "position";
            this.position.ReadOnly = true;
            this.type.DataPropertyName = "type";
            this.type.HeaderText = "用户类型";
            this.type.Name = "type";
            this.type.ReadOnly = true;
            this.status.DataPropertyName = "status";
            this.status.HeaderText = "状态";
            this.status.Name = "status";
            this.status.ReadOnly = true;
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.btn_exit);
            this.panel1.Controls.Add(this.btn_sys_user_unlock);
            this.panel1.Controls.Add(this.btn_sys_user_lock);
            this.panel1.Controls.Add(this.btn_edit_user);
            this.panel1.Controls.Add(this.btn_create_user);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 350);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(778, 52);
            this.panel1.TabIndex = 4;
            this.btn_exit.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btn_exit.BackColor = System.Drawing.Color.Transparent;
            this.btn_exit.BaseColor = System.Drawing.Color.FromArgb(91, 169, 213);
            this.btn_exit.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btn_exit.DownBack = ((System.Drawing.Image)(resources.GetObject("btn_exit.DownBack")));
            this.btn_exit.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.btn_exit.Font = new System.Drawing.Font("Arial", 9f);
            this.btn_exit.ForeColor = System.Drawing.Color.FromArgb(0, 27, 47);
            this.btn_exit.Location = new System.Drawing.Point(674, 6);
            this.btn_exit.MouseBack = ((System.Drawing.Image)(resources.GetObject("btn_exit.MouseBack")));
            this.btn_exit.Name = "btn_exit";
            this.btn_exit.NormlBack = ((System.Drawing.Image)(resources.GetObject("btn_exit.NormlBack")));
            this.btn_exit.Palace = true;
            this.btn_exit.Size = new System.Drawing.Size(96, 37);
            this.btn_exit.TabIndex = 122;
            this.btn_exit.Text = "退出";
            this.btn_exit.UseVisualStyleBackColor = false;
            this.btn_exit.Click += new System.EventHandler(this.Btn_exit_Click);
            this.btn_sys_user_unlock.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btn_sys_user_unlock.BackColor = System.Drawing.Color.Transparent;
            this.btn_sys_user_unlock.BaseColor = System.Drawing.Color.FromArgb(91, 169, 213);
            this.btn_sys_user_unlock.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btn_sys_user_unlock.DownBack = ((System.Drawing.Image)(resources.GetObject("btn_sys_user_unlock.DownBack")));
            this.btn_sys_user_unlock.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.btn_sys_user_unlock.Font = new System.Drawing.Font("Arial", 9f);
            this.btn_sys_user_unlock.ForeColor = System.Drawing.Color.FromArgb(0, 27, 47);
            this.btn_sys_user_unlock.Location = new System.Drawing.Point(572, 6);
            this.btn_sys_user_unlock.MouseBack = ((System.Drawing.Image)(resources.GetObject("btn_sys_user_unlock.MouseBack")));
            this.btn_sys_user_unlock.Name = "btn_sys_user_unlock";
            this.btn_sys_user_unlock.NormlBack = ((System.Drawing.Image)(resources.GetObject("btn_sys_user_unlock.NormlBack")));
            this.btn_sys_user_unlock.Palace = true;
            this.btn_sys_user_unlock.Size = new System.Drawing.Size(96, 37);
            this.btn_sys_user_unlock.TabIndex = 121;
            this.btn_sys_user_unlock.Text = "解锁用户";
            this.btn_sys_user_unlock.UseVisualStyleBackColor = false;
            this.btn_sys_user_unlock.Click += new System.EventHandler(this.Button1_Click);
            this.btn_sys_user_lock.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btn_sys_user_lock.BackColor = System.Drawing.Color.Transparent;
            this.btn_sys_user_lock.BaseColor = System.Drawing.Color.FromArgb(91, 169, 213);
            this.btn_sys_user_lock.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btn_sys_user_lock.DownBack = ((System.Drawing.Image)(resources.GetObject("btn_sys_user_lock.DownBack")));
            this.btn_sys_user_lock.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.btn_sys_user_lock.Font = new System.Drawing.Font("Arial", 9f);
            this.btn_sys_user_lock.ForeColor = System.Drawing.Color.FromArgb(0, 27, 47);
            this.btn_sys_user_lock.Location = new System.Drawing.Point(470, 6);
            this.btn_sys_user_lock.MouseBack = ((System.Drawing.Image)(resources.GetObject("btn_sys_user_lock.MouseBack")));
            this.btn_sys_user_lock.Name = "btn_sys_user_lock";
            this.btn_sys_user_lock.NormlBack = ((System.Drawing.Image)(resources.GetObject("btn_sys_user_lock.NormlBack")));
            this.btn_sys_user_lock.Palace = true;
            this.btn_sys_user_lock.Size = new System.Drawing.Size(96, 37);
            this.btn_sys_user_lock.TabIndex = 120;
            this.btn_sys_user_lock.Text = "锁定用户";
            this.btn_sys_user_lock.UseVisualStyleBackColor = false;
            this.btn_sys_user_lock.Click += new System.EventHandler(this.Button1_Click);
            this.btn_edit_user.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btn_edit_user.BackColor = System.Drawing.Color.Transparent;
            this.btn_edit_user.BaseColor = System.Drawing.Color.FromArgb(91, 169, 213);
            this.btn_edit_user.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btn_edit_user.DownBack = ((System.Drawing.Image)(resources.GetObject("btn_edit_user.DownBack")));
            this.btn_edit_user.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.btn_edit_user.Font = new System.Drawing.Font("Arial", 9f);
            this.btn_edit_user.ForeColor = System.Drawing.Color.FromArgb(0, 27, 47);
            this.btn_edit_user.Location = new System.Drawing.Point(368, 6);
            this.btn_edit_user.MouseBack = ((System.Drawing.Image)(resources.GetObject("btn_edit_user.MouseBack")));
            this.btn_edit_user.Name = "btn_edit_user";
            this.btn_edit_user.NormlBack = ((System.Drawing.Image)(resources.GetObject("btn_edit_user.NormlBack")));
            this.btn_edit_user.Palace = true;
            this.btn_edit_user.Size = new System.Drawing.Size(96, 37);
            this.btn_edit_user.TabIndex = 119;
            this.btn_edit_user.Text = "修改用户";
            this.btn_edit_user.UseVisualStyleBackColor = false;
            this.btn_edit_user.Click += new System.EventHandler(this.Btn_edit_Click);
            this.btn_create_user.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btn_create_user.BackColor = System.Drawing.Color.Transparent;
            this.btn_create_user.BaseColor = System.Drawing.Color.FromArgb(91, 169, 213);
            this.btn_create_user.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btn_create_user.DownBack = ((System.Drawing.Image)(resources.GetObject("btn_create_user.DownBack")));
            this.btn_create_user.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.btn_create_user.Font = new System.Drawing.Font("Arial", 9f);
            this.btn_create_user.ForeColor = System.Drawing.Color.FromArgb(0, 27, 47);
            this.btn_create_user.Location = new System.Drawing.Point(266, 6);
            this.btn_create_user.MouseBack = ((System.Drawing.Image)(resources.GetObject("btn_create_user.MouseBack")));
            this.btn_create_user.Name = "btn_create_user";
            this.btn_create_user.NormlBack = ((System.Drawing.Image)(resources.GetObject("btn_create_user.NormlBack")));
            this.btn_create_user.Palace = true;
            this.btn_create_user.Size = new System.Drawing.Size(96, 37);
            this.btn_create_user.TabIndex = 118;
            this.btn_create_user.Text = "添加用户";
            this.btn_create_user.UseVisualStyleBackColor = false;
            this.btn_create_user.Click += new System.EventHandler(this.Btn_create_Click);
            this.panel2.Controls.Add(this.udgv);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(778, 350);
            this.panel2.TabIndex = 5;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(this.panel2);
            base.Controls.Add(this.panel1);
            base.Name = "config_user";
            base.Size = new System.Drawing.Size(778, 402);
            ((System.ComponentModel.ISupportInitialize)(this.udgv)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
