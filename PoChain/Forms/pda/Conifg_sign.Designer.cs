namespace Meltetix.Forms.pda
{
    partial class Conifg_sign
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ColumnHeader colMeaningId;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Conifg_sign));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lvMeanings = new System.Windows.Forms.ListView();
            this.colMeaningName = new System.Windows.Forms.ColumnHeader();
            this.skinPanel1 = new CCWin.SkinControl.SkinPanel();
            this.btn_exit = new CCWin.SkinControl.SkinButton();
            this.btnRemove = new CCWin.SkinControl.SkinButton();
            this.btnEdit = new CCWin.SkinControl.SkinButton();
            this.btnAdd = new CCWin.SkinControl.SkinButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.udgv = new System.Windows.Forms.DataGridView();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.username = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.position = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colMeaningId = new System.Windows.Forms.ColumnHeader();
            this.panel1.SuspendLayout();
            this.skinPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udgv)).BeginInit();
            this.SuspendLayout();
            // 
            // colMeaningId
            // 
            colMeaningId.Text = "ID";
            colMeaningId.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            colMeaningId.Width = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lvMeanings);
            this.panel1.Controls.Add(this.skinPanel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 256);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(746, 207);
            this.panel1.TabIndex = 7;
            // 
            // lvMeanings
            // 
            this.lvMeanings.Alignment = System.Windows.Forms.ListViewAlignment.Default;
            this.lvMeanings.CheckBoxes = true;
            this.lvMeanings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colMeaningName,
            colMeaningId});
            this.lvMeanings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvMeanings.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvMeanings.FullRowSelect = true;
            this.lvMeanings.GridLines = true;
            this.lvMeanings.HideSelection = false;
            this.lvMeanings.Location = new System.Drawing.Point(0, 0);
            this.lvMeanings.MultiSelect = false;
            this.lvMeanings.Name = "lvMeanings";
            this.lvMeanings.Scrollable = false;
            this.lvMeanings.Size = new System.Drawing.Size(746, 156);
            this.lvMeanings.TabIndex = 3;
            this.lvMeanings.UseCompatibleStateImageBehavior = false;
            this.lvMeanings.View = System.Windows.Forms.View.Details;
            this.lvMeanings.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.LvMeanings_ItemChecked);
            this.lvMeanings.Click += new System.EventHandler(this.LvMeanings_Click);
            // 
            // colMeaningName
            // 
            this.colMeaningName.Text = "可用签注";
            this.colMeaningName.Width = 20416;
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel1.Controls.Add(this.btn_exit);
            this.skinPanel1.Controls.Add(this.btnRemove);
            this.skinPanel1.Controls.Add(this.btnEdit);
            this.skinPanel1.Controls.Add(this.btnAdd);
            this.skinPanel1.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(0, 156);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new System.Drawing.Size(746, 51);
            this.skinPanel1.TabIndex = 4;
            // 
            // btn_exit
            // 
            this.btn_exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_exit.BackColor = System.Drawing.Color.Transparent;
            this.btn_exit.BaseColor = System.Drawing.Color.FromArgb(91, 169, 213);
            this.btn_exit.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btn_exit.DownBack = ((System.Drawing.Image)(resources.GetObject("btn_exit.DownBack")));
            this.btn_exit.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.btn_exit.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_exit.ForeColor = System.Drawing.Color.FromArgb(0, 27, 47);
            this.btn_exit.Location = new System.Drawing.Point(642, 7);
            this.btn_exit.MouseBack = ((System.Drawing.Image)(resources.GetObject("btn_exit.MouseBack")));
            this.btn_exit.Name = "btn_exit";
            this.btn_exit.NormlBack = ((System.Drawing.Image)(resources.GetObject("btn_exit.NormlBack")));
            this.btn_exit.Palace = true;
            this.btn_exit.Size = new System.Drawing.Size(96, 37);
            this.btn_exit.TabIndex = 124;
            this.btn_exit.Text = "退出";
            this.btn_exit.UseVisualStyleBackColor = false;
            this.btn_exit.Click += new System.EventHandler(this.Btn_exit_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.BackColor = System.Drawing.Color.Transparent;
            this.btnRemove.BaseColor = System.Drawing.Color.FromArgb(91, 169, 213);
            this.btnRemove.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnRemove.DownBack = ((System.Drawing.Image)(resources.GetObject("btnRemove.DownBack")));
            this.btnRemove.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.btnRemove.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRemove.ForeColor = System.Drawing.Color.FromArgb(0, 27, 47);
            this.btnRemove.Location = new System.Drawing.Point(538, 8);
            this.btnRemove.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnRemove.MouseBack")));
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnRemove.NormlBack")));
            this.btnRemove.Palace = true;
            this.btnRemove.Size = new System.Drawing.Size(96, 37);
            this.btnRemove.TabIndex = 120;
            this.btnRemove.Text = "删除签注";
            this.btnRemove.UseVisualStyleBackColor = false;
            this.btnRemove.Click += new System.EventHandler(this.BtnRemove_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.BackColor = System.Drawing.Color.Transparent;
            this.btnEdit.BaseColor = System.Drawing.Color.FromArgb(91, 169, 213);
            this.btnEdit.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnEdit.DownBack = ((System.Drawing.Image)(resources.GetObject("btnEdit.DownBack")));
            this.btnEdit.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.btnEdit.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEdit.ForeColor = System.Drawing.Color.FromArgb(0, 27, 47);
            this.btnEdit.Location = new System.Drawing.Point(434, 8);
            this.btnEdit.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnEdit.MouseBack")));
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnEdit.NormlBack")));
            this.btnEdit.Palace = true;
            this.btnEdit.Size = new System.Drawing.Size(96, 37);
            this.btnEdit.TabIndex = 119;
            this.btnEdit.Text = "修改签注";
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.BtnEdit_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.BaseColor = System.Drawing.Color.FromArgb(91, 169, 213);
            this.btnAdd.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnAdd.DownBack = ((System.Drawing.Image)(resources.GetObject("btnAdd.DownBack")));
            this.btnAdd.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.btnAdd.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.ForeColor = System.Drawing.Color.FromArgb(0, 27, 47);
            this.btnAdd.Location = new System.Drawing.Point(328, 7);
            this.btnAdd.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnAdd.MouseBack")));
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnAdd.NormlBack")));
            this.btnAdd.Palace = true;
            this.btnAdd.Size = new System.Drawing.Size(96, 37);
            this.btnAdd.TabIndex = 118;
            this.btnAdd.Text = "新增签注";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.udgv);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(746, 463);
            this.panel2.TabIndex = 9;
            // 
            // udgv
            // 
            this.udgv.AllowUserToAddRows = false;
            this.udgv.AllowUserToDeleteRows = false;
            this.udgv.AllowUserToResizeColumns = false;
            this.udgv.AllowUserToResizeRows = false;
            this.udgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.udgv.BackgroundColor = System.Drawing.Color.White;
            this.udgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.udgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.id,
            this.username,
            this.fullname,
            this.position,
            this.type,
            this.status});
            this.udgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.udgv.Location = new System.Drawing.Point(0, 0);
            this.udgv.MultiSelect = false;
            this.udgv.Name = "udgv";
            this.udgv.ReadOnly = true;
            this.udgv.RowTemplate.Height = 23;
            this.udgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.udgv.Size = new System.Drawing.Size(746, 256);
            this.udgv.TabIndex = 3;
            this.udgv.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Udgv_CellClick);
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
            // Conifg_sign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel2);
            this.Name = "Conifg_sign";
            this.Size = new System.Drawing.Size(746, 463);
            this.panel1.ResumeLayout(false);
            this.skinPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.udgv)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListView lvMeanings;
        private System.Windows.Forms.ColumnHeader colMeaningName;
        private System.Windows.Forms.Panel panel2;
        private CCWin.SkinControl.SkinPanel skinPanel1;
        private CCWin.SkinControl.SkinButton btnRemove;
        private CCWin.SkinControl.SkinButton btnEdit;
        private CCWin.SkinControl.SkinButton btnAdd;
        private System.Windows.Forms.DataGridView udgv;
        private CCWin.SkinControl.SkinButton btn_exit;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn username;
        private System.Windows.Forms.DataGridViewTextBoxColumn fullname;
        private System.Windows.Forms.DataGridViewTextBoxColumn position;
        private System.Windows.Forms.DataGridViewTextBoxColumn type;
        private System.Windows.Forms.DataGridViewTextBoxColumn status;
    }
}
