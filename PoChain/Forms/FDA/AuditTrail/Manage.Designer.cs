namespace Meltetix.Forms.FDA.AuditTrail
{
    partial class Manage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Manage));
            this.chkSystemEvent = new System.Windows.Forms.CheckBox();
            this.lblUsername = new System.Windows.Forms.Label();
            this.lblActionType = new System.Windows.Forms.Label();
            this.chkAnalysisAudit = new System.Windows.Forms.CheckBox();
            this.chkSystemAudit = new System.Windows.Forms.CheckBox();
            this.lblEndTime = new System.Windows.Forms.Label();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.txtKeyword = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.QueryOptions = new CCWin.SkinControl.SkinButton();
            this.cbxActions = new CCWin.SkinControl.SkinComboBox();
            this.cbxUsername = new CCWin.SkinControl.SkinComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.picRefresh = new System.Windows.Forms.PictureBox();
            this.picSystemEvent = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dgvTable = new System.Windows.Forms.DataGridView();
            this.xh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Typelist = new System.Windows.Forms.DataGridViewImageColumn();
            this.date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.user_regs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Operation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.log_details = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.log_level_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DateTimeString = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel4 = new System.Windows.Forms.Panel();
            this.comboBox1 = new CCWin.SkinControl.SkinComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.Home_page = new CCWin.SkinControl.SkinButton();
            this.label3 = new System.Windows.Forms.Label();
            this.previous_page = new CCWin.SkinControl.SkinButton();
            this.next_page = new CCWin.SkinControl.SkinButton();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.back = new CCWin.SkinControl.SkinButton();
            this.Button5 = new CCWin.SkinControl.SkinButton();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSystemEvent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTable)).BeginInit();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkSystemEvent
            // 
            resources.ApplyResources(this.chkSystemEvent, "chkSystemEvent");
            this.chkSystemEvent.Checked = true;
            this.chkSystemEvent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSystemEvent.Name = "chkSystemEvent";
            this.chkSystemEvent.UseVisualStyleBackColor = true;
            this.chkSystemEvent.CheckedChanged += new System.EventHandler(this.chkSystemAudit_CheckedChanged);
            // 
            // lblUsername
            // 
            resources.ApplyResources(this.lblUsername, "lblUsername");
            this.lblUsername.Name = "lblUsername";
            // 
            // lblActionType
            // 
            resources.ApplyResources(this.lblActionType, "lblActionType");
            this.lblActionType.Name = "lblActionType";
            // 
            // chkAnalysisAudit
            // 
            resources.ApplyResources(this.chkAnalysisAudit, "chkAnalysisAudit");
            this.chkAnalysisAudit.Checked = true;
            this.chkAnalysisAudit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAnalysisAudit.Name = "chkAnalysisAudit";
            this.chkAnalysisAudit.UseVisualStyleBackColor = true;
            this.chkAnalysisAudit.CheckedChanged += new System.EventHandler(this.chkSystemAudit_CheckedChanged);
            // 
            // chkSystemAudit
            // 
            resources.ApplyResources(this.chkSystemAudit, "chkSystemAudit");
            this.chkSystemAudit.Checked = true;
            this.chkSystemAudit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSystemAudit.Name = "chkSystemAudit";
            this.chkSystemAudit.UseVisualStyleBackColor = true;
            this.chkSystemAudit.CheckedChanged += new System.EventHandler(this.chkSystemAudit_CheckedChanged);
            // 
            // lblEndTime
            // 
            resources.ApplyResources(this.lblEndTime, "lblEndTime");
            this.lblEndTime.Name = "lblEndTime";
            // 
            // lblStartTime
            // 
            resources.ApplyResources(this.lblStartTime, "lblStartTime");
            this.lblStartTime.Name = "lblStartTime";
            // 
            // txtKeyword
            // 
            resources.ApplyResources(this.txtKeyword, "txtKeyword");
            this.txtKeyword.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txtKeyword.Name = "txtKeyword";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.dateTimePicker2);
            this.panel1.Controls.Add(this.dateTimePicker1);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.QueryOptions);
            this.panel1.Controls.Add(this.cbxActions);
            this.panel1.Controls.Add(this.cbxUsername);
            this.panel1.Controls.Add(this.lblUsername);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.lblActionType);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.picRefresh);
            this.panel1.Controls.Add(this.picSystemEvent);
            this.panel1.Controls.Add(this.chkSystemEvent);
            this.panel1.Controls.Add(this.pictureBox2);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.chkAnalysisAudit);
            this.panel1.Controls.Add(this.chkSystemAudit);
            this.panel1.Controls.Add(this.lblEndTime);
            this.panel1.Controls.Add(this.lblStartTime);
            this.panel1.Controls.Add(this.txtKeyword);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // dateTimePicker2
            // 
            resources.ApplyResources(this.dateTimePicker2, "dateTimePicker2");
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // dateTimePicker1
            // 
            resources.ApplyResources(this.dateTimePicker1, "dateTimePicker1");
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // QueryOptions
            // 
            this.QueryOptions.BackColor = System.Drawing.Color.Transparent;
            this.QueryOptions.BaseColor = System.Drawing.Color.FromArgb(91, 169, 213);
            this.QueryOptions.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.QueryOptions.DownBack = ((System.Drawing.Image)(resources.GetObject("QueryOptions.DownBack")));
            this.QueryOptions.DrawType = CCWin.SkinControl.DrawStyle.Img;
            resources.ApplyResources(this.QueryOptions, "QueryOptions");
            this.QueryOptions.ForeColor = System.Drawing.Color.FromArgb(0, 27, 47);
            this.QueryOptions.MouseBack = ((System.Drawing.Image)(resources.GetObject("QueryOptions.MouseBack")));
            this.QueryOptions.Name = "QueryOptions";
            this.QueryOptions.NormlBack = ((System.Drawing.Image)(resources.GetObject("QueryOptions.NormlBack")));
            this.QueryOptions.Palace = true;
            this.QueryOptions.UseVisualStyleBackColor = false;
            this.QueryOptions.Click += new System.EventHandler(this.picRefresh_Click);
            // 
            // cbxActions
            // 
            resources.ApplyResources(this.cbxActions, "cbxActions");
            this.cbxActions.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxActions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxActions.FormattingEnabled = true;
            this.cbxActions.Name = "cbxActions";
            this.cbxActions.WaterText = "";
            // 
            // cbxUsername
            // 
            resources.ApplyResources(this.cbxUsername, "cbxUsername");
            this.cbxUsername.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxUsername.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxUsername.FormattingEnabled = true;
            this.cbxUsername.Name = "cbxUsername";
            this.cbxUsername.WaterText = "";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // picRefresh
            // 
            resources.ApplyResources(this.picRefresh, "picRefresh");
            this.picRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picRefresh.Name = "picRefresh";
            this.picRefresh.TabStop = false;
            this.picRefresh.Click += new System.EventHandler(this.picRefresh_Click);
            // 
            // picSystemEvent
            // 
            resources.ApplyResources(this.picSystemEvent, "picSystemEvent");
            this.picSystemEvent.Name = "picSystemEvent";
            this.picSystemEvent.TabStop = false;
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Controls.Add(this.dgvTable);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // dgvTable
            // 
            this.dgvTable.BackgroundColor = System.Drawing.Color.White;
            this.dgvTable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.xh,
            this.Typelist,
            this.date,
            this.id,
            this.user_regs,
            this.Operation,
            this.log_details,
            this.log_level_type,
            this.DateTimeString});
            resources.ApplyResources(this.dgvTable, "dgvTable");
            this.dgvTable.GridColor = System.Drawing.Color.White;
            this.dgvTable.Name = "dgvTable";
            this.dgvTable.ReadOnly = true;
            this.dgvTable.RowTemplate.Height = 23;
            this.dgvTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // xh
            // 
            this.xh.DataPropertyName = "xh";
            this.xh.FillWeight = 20F;
            resources.ApplyResources(this.xh, "xh");
            this.xh.Name = "xh";
            this.xh.ReadOnly = true;
            // 
            // Typelist
            // 
            this.Typelist.DataPropertyName = "Image";
            this.Typelist.FillWeight = 25F;
            resources.ApplyResources(this.Typelist, "Typelist");
            this.Typelist.Name = "Typelist";
            this.Typelist.ReadOnly = true;
            this.Typelist.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // date
            // 
            this.date.DataPropertyName = "log_time";
            resources.ApplyResources(this.date, "date");
            this.date.Name = "date";
            this.date.ReadOnly = true;
            // 
            // id
            // 
            this.id.DataPropertyName = "id";
            resources.ApplyResources(this.id, "id");
            this.id.Name = "id";
            this.id.ReadOnly = true;
            // 
            // user_regs
            // 
            this.user_regs.DataPropertyName = "log_user_name";
            resources.ApplyResources(this.user_regs, "user_regs");
            this.user_regs.Name = "user_regs";
            this.user_regs.ReadOnly = true;
            // 
            // Operation
            // 
            this.Operation.DataPropertyName = "log_action";
            resources.ApplyResources(this.Operation, "Operation");
            this.Operation.Name = "Operation";
            this.Operation.ReadOnly = true;
            // 
            // log_details
            // 
            this.log_details.DataPropertyName = "log_details";
            resources.ApplyResources(this.log_details, "log_details");
            this.log_details.Name = "log_details";
            this.log_details.ReadOnly = true;
            // 
            // log_level_type
            // 
            this.log_level_type.DataPropertyName = "log_level_type";
            resources.ApplyResources(this.log_level_type, "log_level_type");
            this.log_level_type.Name = "log_level_type";
            this.log_level_type.ReadOnly = true;
            // 
            // DateTimeString
            // 
            this.DateTimeString.DataPropertyName = "DateTimeString";
            resources.ApplyResources(this.DateTimeString, "DateTimeString");
            this.DateTimeString.Name = "DateTimeString";
            this.DateTimeString.ReadOnly = true;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.comboBox1);
            this.panel4.Controls.Add(this.label2);
            this.panel4.Controls.Add(this.Home_page);
            this.panel4.Controls.Add(this.label3);
            this.panel4.Controls.Add(this.previous_page);
            this.panel4.Controls.Add(this.next_page);
            this.panel4.Controls.Add(this.textBox1);
            this.panel4.Controls.Add(this.back);
            this.panel4.Controls.Add(this.Button5);
            this.panel4.Controls.Add(this.label1);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.panel4.Paint += new System.Windows.Forms.PaintEventHandler(this.panel4_Paint);
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            resources.GetString("comboBox1.Items"),
            resources.GetString("comboBox1.Items1"),
            resources.GetString("comboBox1.Items2"),
            resources.GetString("comboBox1.Items3"),
            resources.GetString("comboBox1.Items4")});
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.WaterText = "";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // Home_page
            // 
            resources.ApplyResources(this.Home_page, "Home_page");
            this.Home_page.BackColor = System.Drawing.Color.Transparent;
            this.Home_page.BaseColor = System.Drawing.Color.FromArgb(91, 169, 213);
            this.Home_page.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.Home_page.DownBack = ((System.Drawing.Image)(resources.GetObject("Home_page.DownBack")));
            this.Home_page.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.Home_page.ForeColor = System.Drawing.Color.FromArgb(0, 27, 47);
            this.Home_page.MouseBack = ((System.Drawing.Image)(resources.GetObject("Home_page.MouseBack")));
            this.Home_page.Name = "Home_page";
            this.Home_page.NormlBack = ((System.Drawing.Image)(resources.GetObject("Home_page.NormlBack")));
            this.Home_page.Palace = true;
            this.Home_page.UseVisualStyleBackColor = false;
            this.Home_page.Click += new System.EventHandler(this.button1_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // previous_page
            // 
            resources.ApplyResources(this.previous_page, "previous_page");
            this.previous_page.BackColor = System.Drawing.Color.Transparent;
            this.previous_page.BaseColor = System.Drawing.Color.FromArgb(91, 169, 213);
            this.previous_page.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.previous_page.DownBack = ((System.Drawing.Image)(resources.GetObject("previous_page.DownBack")));
            this.previous_page.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.previous_page.ForeColor = System.Drawing.Color.FromArgb(0, 27, 47);
            this.previous_page.MouseBack = ((System.Drawing.Image)(resources.GetObject("previous_page.MouseBack")));
            this.previous_page.Name = "previous_page";
            this.previous_page.NormlBack = ((System.Drawing.Image)(resources.GetObject("previous_page.NormlBack")));
            this.previous_page.Palace = true;
            this.previous_page.UseVisualStyleBackColor = false;
            this.previous_page.Click += new System.EventHandler(this.button2_Click);
            // 
            // next_page
            // 
            resources.ApplyResources(this.next_page, "next_page");
            this.next_page.BackColor = System.Drawing.Color.Transparent;
            this.next_page.BaseColor = System.Drawing.Color.FromArgb(91, 169, 213);
            this.next_page.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.next_page.DownBack = ((System.Drawing.Image)(resources.GetObject("next_page.DownBack")));
            this.next_page.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.next_page.ForeColor = System.Drawing.Color.FromArgb(0, 27, 47);
            this.next_page.MouseBack = ((System.Drawing.Image)(resources.GetObject("next_page.MouseBack")));
            this.next_page.Name = "next_page";
            this.next_page.NormlBack = ((System.Drawing.Image)(resources.GetObject("next_page.NormlBack")));
            this.next_page.Palace = true;
            this.next_page.UseVisualStyleBackColor = false;
            this.next_page.Click += new System.EventHandler(this.button3_Click);
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // back
            // 
            resources.ApplyResources(this.back, "back");
            this.back.BackColor = System.Drawing.Color.Transparent;
            this.back.BaseColor = System.Drawing.Color.FromArgb(91, 169, 213);
            this.back.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.back.DownBack = ((System.Drawing.Image)(resources.GetObject("back.DownBack")));
            this.back.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.back.ForeColor = System.Drawing.Color.FromArgb(0, 27, 47);
            this.back.MouseBack = ((System.Drawing.Image)(resources.GetObject("back.MouseBack")));
            this.back.Name = "back";
            this.back.NormlBack = ((System.Drawing.Image)(resources.GetObject("back.NormlBack")));
            this.back.Palace = true;
            this.back.UseVisualStyleBackColor = false;
            this.back.Click += new System.EventHandler(this.button4_Click);
            // 
            // Button5
            // 
            resources.ApplyResources(this.Button5, "Button5");
            this.Button5.BackColor = System.Drawing.Color.Transparent;
            this.Button5.BaseColor = System.Drawing.Color.FromArgb(91, 169, 213);
            this.Button5.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.Button5.DownBack = ((System.Drawing.Image)(resources.GetObject("Button5.DownBack")));
            this.Button5.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.Button5.ForeColor = System.Drawing.Color.FromArgb(0, 27, 47);
            this.Button5.MouseBack = ((System.Drawing.Image)(resources.GetObject("Button5.MouseBack")));
            this.Button5.Name = "Button5";
            this.Button5.NormlBack = ((System.Drawing.Image)(resources.GetObject("Button5.NormlBack")));
            this.Button5.Palace = true;
            this.Button5.UseVisualStyleBackColor = false;
            this.Button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // Manage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel4);
            this.Name = "Manage";
            this.Load += new System.EventHandler(this.Manage_Load);
            this.SizeChanged += new System.EventHandler(this.Manage_SizeChanged);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSystemEvent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTable)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox picSystemEvent;
        private System.Windows.Forms.CheckBox chkSystemEvent;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.Label lblActionType;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox chkAnalysisAudit;
        private System.Windows.Forms.CheckBox chkSystemAudit;
        private System.Windows.Forms.Label lblEndTime;
        private System.Windows.Forms.Label lblStartTime;
        private System.Windows.Forms.TextBox txtKeyword;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Panel panel4;
        public System.Windows.Forms.DataGridView dgvTable;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private CCWin.SkinControl.SkinComboBox comboBox1;
        private CCWin.SkinControl.SkinButton Home_page;
        private CCWin.SkinControl.SkinButton previous_page;
        private CCWin.SkinControl.SkinButton next_page;
        private CCWin.SkinControl.SkinButton back;
        private CCWin.SkinControl.SkinButton Button5;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.PictureBox picRefresh;
        private CCWin.SkinControl.SkinComboBox cbxUsername;
        private CCWin.SkinControl.SkinComboBox cbxActions;
        private CCWin.SkinControl.SkinButton QueryOptions;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.DataGridViewTextBoxColumn xh;
        private System.Windows.Forms.DataGridViewImageColumn Typelist;
        private System.Windows.Forms.DataGridViewTextBoxColumn date;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn user_regs;
        private System.Windows.Forms.DataGridViewTextBoxColumn Operation;
        private System.Windows.Forms.DataGridViewTextBoxColumn log_details;
        private System.Windows.Forms.DataGridViewTextBoxColumn log_level_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn DateTimeString;
    }
}
