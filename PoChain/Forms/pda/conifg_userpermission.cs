/*
 * Shows users in a grid and permissions as a checkbox tree beside it, and edits the selected
 * user's permissions when boxes are checked or cleared. The constructor builds the layout, styles
 * the grid and calls Init, which fills the grid, builds the tree, selects the first row and loads
 * that user's checks. Clicking a row reloads the tree's check states through UserBll. Checking or
 * clearing a node writes an add or delete, logs it and reloads. The handleChecks flag separates
 * the code's own check changes from the user's, and the exit button calls the host-supplied Exits
 * delegate.
 */
using CCWin.SkinControl;
using Meltetix.Business;
using Meltetix.WriteLog;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Meltetix.Forms.pda
{
    public class conifg_userpermission : UserControl
    {
        private System.ComponentModel.IContainer components;
        private DataGridView udgv;
        private Panel panel2;
        private Panel panel1;
        private TreeView treeView1;
        private Panel panel3;
        private SkinButton btn_exit;
        private DataGridViewTextBoxColumn id;
        private DataGridViewTextBoxColumn username;
        private DataGridViewTextBoxColumn fullname;
        private DataGridViewTextBoxColumn position;
        private DataGridViewTextBoxColumn type;
        private DataGridViewTextBoxColumn status;
        UserBll user = new UserBll();
        Meltetix.Business.PermissionBll perm = new Meltetix.Business.PermissionBll();
        /// <summary>
        /// Cleared while LoadUserPermissions sets Checked itself; otherwise each assignment would
        /// raise AfterCheck and write permissions back for the user.
        /// </summary>
        bool handleChecks = true;
        /// <summary>
        /// Read once at construction and passed to every business-layer call in this control.
        /// </summary>
        readonly bool offline = LoginInfo.SystemSettings.SysteModel == "离线模式" ? true : false;
        /// <summary>
        /// Chooses Chinese or English text for the tree labels and is passed to GetUserInfoAll.
        /// </summary>
        readonly bool isChinese= LoginInfo.SystemSettings.Language.Trim()== "简体中文" ? true : false;
        public delegate void MyDelegate();
        /// <summary>
        /// Invoked by the exit button with no null check, so the host assigns it before the button
        /// can be clicked.
        /// </summary>
        public MyDelegate Exits;
        public conifg_userpermission()
        {
            InitializeComponent();
            DataGridStyle.Instance().Style(udgv,false);
            Init();
        }
        /// <summary>
        /// The tree must be built before Udgv_Click runs, because loading checks walks its nodes.
        /// Column 1 is used because the id column is hidden, and a hidden cell cannot become
        /// current. Udgv_Click is called directly because setting CurrentCell does not raise Click.
        /// </summary>
        public void Init()
        {
            GetAllusers();
            GetPermissions();
            if (udgv.Rows.Count > 0)
            {
                udgv.CurrentCell = udgv.Rows[0].Cells[1];
            }
            Udgv_Click(null, null);
            FormExpansion.UITextLanguage( this);
        }
        /// <summary>
        /// 获取所有的用户信息
        /// </summary>
        public void GetAllusers()
        {
            // The current user's ViuserID is used only when FDAModule is on, with null turned into
            // an empty string; otherwise an empty string is passed.
            string viuserID= LoginInfo.SystemSettings.FDAModule ? LoginInfo.User.ViuserID ?? "" : "";
            udgv.DataSource = user.GetUserInfoAll(isChinese, viuserID, offline);
        }
        /// <summary>
        /// 获取权限列表
        /// </summary>
        public void GetPermissions()
        {
            try
            {
                // The tree holds one root with a null Tag and one child per permission row, tagged
                // with its id. AfterCheck relies on that null Tag to recognise the root.
                // Exceptions are swallowed, leaving whatever was built.
                DataTable data = perm.GetPermissions(offline);
                treeView1.Nodes.Clear();
                TreeNode treeNode = new TreeNode()
                {
                    Text = isChinese ? "权限" : "User Rights",
                };
                treeView1.Nodes.Add(treeNode);
                foreach (DataRow module in data.Rows)
                {
                    TreeNode node = new TreeNode()
                    {
                        Tag = module["id"].ToString(),
                        Text = isChinese ? module["remark"].ToString() : module["panote"].ToString(),
                    };
                    treeNode.Nodes.Add(node);
                }
                treeView1.ExpandAll();
            }
            catch (Exception) { }

        }
        /// <summary>
        /// 点击用户菜单
        /// </summary>
        private void Udgv_Click(object sender, EventArgs e)
        {
            try
            {
                if (udgv.SelectedRows.Count > 0)
                {
                    var id = udgv.SelectedRows[0].Cells["id"].Value.ToString();
                    // Disabled before loading; only LoadUserPermissions turns it back on, and only
                    // for non-administrators.
                    treeView1.Enabled = false;
                    LoadUserPermissions(id);
                }
            }
            catch (Exception ) { }
        }
        private void LoadUserPermissions(string UserID)
        {

            try
            {
                // The root is checked when the user has any permission row. A child is checked
                // when a row's permission_id matches its Tag; for a Tag of "5", the filter is
                // permission_id='5'.
                DataTable dt = user.GetPermission(UserID, offline);
                handleChecks = false;
                foreach (TreeNode item in treeView1.Nodes)
                {
                    if (dt.Rows.Count != 0)
                    {
                        item.Checked = true;
                    }else
                    {
                        item.Checked = false;
                    }
                    foreach (TreeNode item1 in item.Nodes)
                    {
                        if (dt.Rows.Count == 0)
                        {
                            item1.Checked = false;
                        }
                        else if (dt.Select("permission_id='" + item1.Tag.ToString() + "'").Count() > 0)
                        {
                            item1.Checked = true;
                        }else
                        {
                            item1.Checked = false;
                        }
                    }
                }
                // Administrator rows, labelled in either language, keep the tree disabled.
                if (udgv.SelectedRows[0].Cells["type"].Value.ToString()== "管理员"|| udgv.SelectedRows[0].Cells["type"].Value.ToString() == "Administrator")
                {
                    treeView1.Enabled = false;
                }
                else
                {
                    treeView1.Enabled = true;
                }
                // Reached only when nothing above throws; on an exception the flag stays false and
                // later checks are not written.
                handleChecks = true;
            }
            catch (Exception)
            {
            }
        }
      

        private void TreeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (handleChecks)
                {
                    var id = udgv.SelectedRows[0].Cells["id"].Value.ToString();
                    if (e.Node.Checked)
                    {
                        // A null Tag means the root, which grants or revokes all permissions at
                        // once.
                        if (e.Node.Tag == null)
                        {
                            user.AddAllPermissions(id, offline);
                            Logger.LogStandard(LoginInfo.User.UserName, "Change Rights", FormExpansion.UITextLanguage("add_Revokes_the_permissions", udgv.SelectedRows[0].Cells["username"].Value.ToString()),LoggerType.Add,true);
                        }
                        else
                        {
                            user.AddPermission(id, e.Node.Tag.ToString(), offline);
                            Logger.LogStandard(LoginInfo.User.UserName, "Change Rights", FormExpansion.UITextLanguage("AccessRestrictionType", udgv.SelectedRows[0].Cells["username"].Value.ToString(), e.Node.Text),LoggerType.Add,true);
                        }
                    }
                    else {
                        if (e.Node.Tag == null)
                        {
                            user.DeletePermissioninfo(id, offline);
                            Logger.LogStandard(LoginInfo.User.UserName, "Change Rights", FormExpansion.UITextLanguage("Revokes_the_permissions", udgv.SelectedRows[0].Cells["username"].Value.ToString()),LoggerType.Add,true);
                        }
                        else
                        {
                            user.DeletePermission(id,e.Node.Tag.ToString(), offline);
                            Logger.LogStandard(LoginInfo.User.UserName, "Change Rights", FormExpansion.UITextLanguage("TestUserPermissionsRights", udgv.SelectedRows[0].Cells["username"].Value.ToString(), e.Node.Text),LoggerType.Add,true);
                        }


                    }
                    // Reloads so the tree shows stored state. For example, checking the root adds
                    // all permissions, and the reload then checks every child with handleChecks
                    // off, so no further writes occur.
                    LoadUserPermissions(id);

                }
              
                

            }
            catch (Exception) { }

        }

        private void Btn_exit_Click(object sender, EventArgs e)
        {
            Exits();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid fills the left, the tree is docked right at 219 px wide, and the exit button
        /// sits in a 65 px panel at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(conifg_userpermission));
            this.udgv = new DataGridView();
            this.id = new DataGridViewTextBoxColumn();
            this.username = new DataGridViewTextBoxColumn();
            this.fullname = new DataGridViewTextBoxColumn();
            this.position = new DataGridViewTextBoxColumn();
            this.type = new DataGridViewTextBoxColumn();
            this.status = new DataGridViewTextBoxColumn();
            this.panel2 = new Panel();
            this.panel1 = new Panel();
            this.panel3 = new Panel();
            this.btn_exit = new SkinButton();
            this.treeView1 = new TreeView();
            ((System.ComponentModel.ISupportInitialize)(this.udgv)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // udgv
            // 
            this.udgv.AllowUserToAddRows = false;
            this.udgv.AllowUserToDeleteRows = false;
            this.udgv.AllowUserToResizeColumns = false;
            this.udgv.AllowUserToResizeRows = false;
            this.udgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.udgv.BackgroundColor = Color.White;
            this.udgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.udgv.Columns.AddRange(new DataGridViewColumn[] {
            this.id,
            this.username,
            this.fullname,
            this.position,
            this.type,
            this.status});
            this.udgv.Dock = DockStyle.Fill;
            this.udgv.Location = new Point(0, 0);
            this.udgv.MultiSelect = false;
            this.udgv.Name = "udgv";
            this.udgv.ReadOnly = true;
            this.udgv.RowTemplate.Height = 23;
            this.udgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.udgv.Size = new Size(461, 389);
            this.udgv.TabIndex = 2;
            this.udgv.Click += new EventHandler(this.Udgv_Click);
            // 
            // id
            // 
            this.id.DataPropertyName = "id";
            this.id.HeaderText = "id";
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.Visible = false;
            // 
            // username
            // 
            this.username.DataPropertyName = "username";
            this.username.HeaderText = "用户名";
            this.username.Name = "username";
            this.username.ReadOnly = true;
            // 
            // fullname
            // 
            this.fullname.DataPropertyName = "fullname";
            this.fullname.HeaderText = "真实姓名";
            this.fullname.Name = "fullname";
            this.fullname.ReadOnly = true;
            // 
            // position
            // 
            this.position.DataPropertyName = "position";
            this.position.HeaderText = "职位";
            this.position.Name = "position";
            this.position.ReadOnly = true;
            // 
            // type
            // 
            this.type.DataPropertyName = "type";
            this.type.HeaderText = "用户类型";
            this.type.Name = "type";
            this.type.ReadOnly = true;
            // 
            // status
            // 
            this.status.DataPropertyName = "status";
            this.status.HeaderText = "状态";
            this.status.Name = "status";
            this.status.ReadOnly = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(680, 454);
            this.panel2.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.White;
            this.panel1.Controls.Add(this.udgv);
            this.panel1.Controls.Add(this.treeView1);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(680, 454);
            this.panel1.TabIndex = 4;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btn_exit);
            this.panel3.Dock = DockStyle.Bottom;
            this.panel3.Location = new Point(0, 389);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(680, 65);
            this.panel3.TabIndex = 124;
            // 
            // btn_exit
            // 
            this.btn_exit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btn_exit.BackColor = Color.Transparent;
            this.btn_exit.BaseColor = Color.FromArgb(91, 169, 213);
            this.btn_exit.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btn_exit.DownBack = ((Image)(resources.GetObject("btn_exit.DownBack")));
            this.btn_exit.DrawType = DrawStyle.Img;
            this.btn_exit.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_exit.ForeColor = Color.FromArgb(0, 27, 47);
            this.btn_exit.Location = new Point(578, 16);
            this.btn_exit.MouseBack = ((Image)(resources.GetObject("btn_exit.MouseBack")));
            this.btn_exit.Name = "btn_exit";
            this.btn_exit.NormlBack = ((Image)(resources.GetObject("btn_exit.NormlBack")));
            this.btn_exit.Palace = true;
            this.btn_exit.Size = new Size(96, 37);
            this.btn_exit.TabIndex = 125;
            this.btn_exit.Text = "退出";
            this.btn_exit.UseVisualStyleBackColor = false;
            this.btn_exit.Click += new EventHandler(this.Btn_exit_Click);
            // 
            // treeView1
            // 
            this.treeView1.CheckBoxes = true;
            this.treeView1.Dock = DockStyle.Right;
            this.treeView1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.treeView1.Location = new Point(461, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new Size(219, 389);
            this.treeView1.TabIndex = 123;
            this.treeView1.AfterCheck += new TreeViewEventHandler(this.TreeView1_AfterCheck);
            // 
            // conifg_userpermission
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Name = "conifg_userpermission";
            this.Size = new Size(680, 454);
            ((System.ComponentModel.ISupportInitialize)(this.udgv)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
