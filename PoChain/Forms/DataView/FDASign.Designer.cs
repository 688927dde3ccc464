namespace Meltetix.Forms.DataView
{
    partial class FDASign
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FDASign));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabSign = new System.Windows.Forms.TabPage();
            this.skinTextBox2 = new CCWin.SkinControl.SkinTextBox();
            this.btnJpPwd = new CCWin.SkinControl.SkinButton();
            this.btnexit = new CCWin.SkinControl.SkinButton();
            this.btnSafe = new CCWin.SkinControl.SkinButton();
            this.txtpwd = new CCWin.SkinControl.SkinTextBox();
            this.txtusername = new CCWin.SkinControl.SkinTextBox();
            this.btnIDfile = new CCWin.SkinControl.SkinButton();
            this.label_idfile = new System.Windows.Forms.Label();
            this.label_pwdsign = new System.Windows.Forms.Label();
            this.label1_name = new System.Windows.Forms.Label();
            this.tabSignName = new System.Windows.Forms.TabPage();
            this.comboxSignlist = new CCWin.SkinControl.SkinComboBox();
            this.button_exit = new CCWin.SkinControl.SkinButton();
            this.btnGreatfileID11 = new CCWin.SkinControl.SkinButton();
            this.label_sign = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabSign.SuspendLayout();
            this.tabSignName.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabSign);
            this.tabControl1.Controls.Add(this.tabSignName);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.ItemSize = new System.Drawing.Size(60, 30);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(467, 347);
            this.tabControl1.TabIndex = 0;
            // 
            // tabSign
            // 
            this.tabSign.Controls.Add(this.skinTextBox2);
            this.tabSign.Controls.Add(this.btnJpPwd);
            this.tabSign.Controls.Add(this.btnexit);
            this.tabSign.Controls.Add(this.btnSafe);
            this.tabSign.Controls.Add(this.txtpwd);
            this.tabSign.Controls.Add(this.txtusername);
            this.tabSign.Controls.Add(this.btnIDfile);
            this.tabSign.Controls.Add(this.label_idfile);
            this.tabSign.Controls.Add(this.label_pwdsign);
            this.tabSign.Controls.Add(this.label1_name);
            this.tabSign.Location = new System.Drawing.Point(4, 34);
            this.tabSign.Name = "tabSign";
            this.tabSign.Padding = new System.Windows.Forms.Padding(3);
            this.tabSign.Size = new System.Drawing.Size(459, 309);
            this.tabSign.TabIndex = 0;
            this.tabSign.Text = "签名授权";
            this.tabSign.UseVisualStyleBackColor = true;
            // 
            // skinTextBox2
            // 
            this.skinTextBox2.BackColor = System.Drawing.Color.Transparent;
            this.skinTextBox2.DownBack = null;
            this.skinTextBox2.Icon = null;
            this.skinTextBox2.IconIsButton = false;
            this.skinTextBox2.IconMouseState = CCWin.SkinClass.ControlState.Normal;
            this.skinTextBox2.IsPasswordChat = '\0';
            this.skinTextBox2.IsSystemPasswordChar = false;
            this.skinTextBox2.Lines = new string[0];
            this.skinTextBox2.Location = new System.Drawing.Point(29, 199);
            this.skinTextBox2.Margin = new System.Windows.Forms.Padding(0);
            this.skinTextBox2.MaxLength = 32767;
            this.skinTextBox2.MinimumSize = new System.Drawing.Size(28, 28);
            this.skinTextBox2.MouseBack = null;
            this.skinTextBox2.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.skinTextBox2.Multiline = false;
            this.skinTextBox2.Name = "skinTextBox2";
            this.skinTextBox2.NormlBack = null;
            this.skinTextBox2.Padding = new System.Windows.Forms.Padding(5);
            this.skinTextBox2.ReadOnly = true;
            this.skinTextBox2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.skinTextBox2.Size = new System.Drawing.Size(341, 28);
            // 
            // 
            // 
            this.skinTextBox2.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.skinTextBox2.SkinTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinTextBox2.SkinTxt.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.skinTextBox2.SkinTxt.Location = new System.Drawing.Point(5, 5);
            this.skinTextBox2.SkinTxt.Name = "BaseText";
            this.skinTextBox2.SkinTxt.ReadOnly = true;
            this.skinTextBox2.SkinTxt.Size = new System.Drawing.Size(331, 15);
            this.skinTextBox2.SkinTxt.TabIndex = 0;
            this.skinTextBox2.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.skinTextBox2.SkinTxt.WaterText = "";
            this.skinTextBox2.TabIndex = 127;
            this.skinTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.skinTextBox2.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.skinTextBox2.WaterText = "";
            this.skinTextBox2.WordWrap = true;
            // 
            // btnJpPwd
            // 
            this.btnJpPwd.BackColor = System.Drawing.Color.White;
            this.btnJpPwd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnJpPwd.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(21)))), ((int)(((byte)(26)))));
            this.btnJpPwd.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnJpPwd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnJpPwd.DownBack = ((System.Drawing.Image)(resources.GetObject("btnJpPwd.DownBack")));
            this.btnJpPwd.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.btnJpPwd.Location = new System.Drawing.Point(398, 127);
            this.btnJpPwd.Margin = new System.Windows.Forms.Padding(0);
            this.btnJpPwd.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnJpPwd.MouseBack")));
            this.btnJpPwd.Name = "btnJpPwd";
            this.btnJpPwd.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnJpPwd.NormlBack")));
            this.btnJpPwd.Size = new System.Drawing.Size(15, 16);
            this.btnJpPwd.TabIndex = 123;
            this.btnJpPwd.UseVisualStyleBackColor = false;
            this.btnJpPwd.Click += new System.EventHandler(this.BtnJpPwd_Click);
            // 
            // btnexit
            // 
            this.btnexit.BackColor = System.Drawing.Color.Transparent;
            this.btnexit.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(169)))), ((int)(((byte)(213)))));
            this.btnexit.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnexit.DownBack = ((System.Drawing.Image)(resources.GetObject("btnexit.DownBack")));
            this.btnexit.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.btnexit.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnexit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(47)))));
            this.btnexit.Location = new System.Drawing.Point(257, 253);
            this.btnexit.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnexit.MouseBack")));
            this.btnexit.Name = "btnexit";
            this.btnexit.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnexit.NormlBack")));
            this.btnexit.Palace = true;
            this.btnexit.Size = new System.Drawing.Size(182, 35);
            this.btnexit.TabIndex = 122;
            this.btnexit.Text = "取消";
            this.btnexit.UseVisualStyleBackColor = false;
            this.btnexit.Click += new System.EventHandler(this.Btnexit_Click_1);
            // 
            // btnSafe
            // 
            this.btnSafe.BackColor = System.Drawing.Color.Transparent;
            this.btnSafe.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(169)))), ((int)(((byte)(213)))));
            this.btnSafe.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnSafe.DownBack = ((System.Drawing.Image)(resources.GetObject("btnSafe.DownBack")));
            this.btnSafe.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.btnSafe.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSafe.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(47)))));
            this.btnSafe.Location = new System.Drawing.Point(29, 253);
            this.btnSafe.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnSafe.MouseBack")));
            this.btnSafe.Name = "btnSafe";
            this.btnSafe.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnSafe.NormlBack")));
            this.btnSafe.Palace = true;
            this.btnSafe.Size = new System.Drawing.Size(182, 35);
            this.btnSafe.TabIndex = 121;
            this.btnSafe.Text = "身份验证";
            this.btnSafe.UseVisualStyleBackColor = false;
            this.btnSafe.Click += new System.EventHandler(this.BtnSafe_Click_1);
            // 
            // txtpwd
            // 
            this.txtpwd.BackColor = System.Drawing.Color.Transparent;
            this.txtpwd.DownBack = null;
            this.txtpwd.Icon = null;
            this.txtpwd.IconIsButton = false;
            this.txtpwd.IconMouseState = CCWin.SkinClass.ControlState.Normal;
            this.txtpwd.IsPasswordChat = '*';
            this.txtpwd.IsSystemPasswordChar = false;
            this.txtpwd.Lines = new string[0];
            this.txtpwd.Location = new System.Drawing.Point(29, 121);
            this.txtpwd.Margin = new System.Windows.Forms.Padding(0);
            this.txtpwd.MaxLength = 32767;
            this.txtpwd.MinimumSize = new System.Drawing.Size(28, 28);
            this.txtpwd.MouseBack = null;
            this.txtpwd.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.txtpwd.Multiline = false;
            this.txtpwd.Name = "txtpwd";
            this.txtpwd.NormlBack = null;
            this.txtpwd.Padding = new System.Windows.Forms.Padding(5);
            this.txtpwd.ReadOnly = false;
            this.txtpwd.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtpwd.Size = new System.Drawing.Size(341, 28);
            // 
            // 
            // 
            this.txtpwd.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtpwd.SkinTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtpwd.SkinTxt.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtpwd.SkinTxt.Location = new System.Drawing.Point(5, 5);
            this.txtpwd.SkinTxt.Name = "BaseText";
            this.txtpwd.SkinTxt.PasswordChar = '*';
            this.txtpwd.SkinTxt.Size = new System.Drawing.Size(331, 15);
            this.txtpwd.SkinTxt.TabIndex = 0;
            this.txtpwd.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txtpwd.SkinTxt.WaterText = "";
            this.txtpwd.TabIndex = 120;
            this.txtpwd.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtpwd.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txtpwd.WaterText = "";
            this.txtpwd.WordWrap = true;
            // 
            // txtusername
            // 
            this.txtusername.BackColor = System.Drawing.Color.Transparent;
            this.txtusername.DownBack = null;
            this.txtusername.Icon = null;
            this.txtusername.IconIsButton = false;
            this.txtusername.IconMouseState = CCWin.SkinClass.ControlState.Normal;
            this.txtusername.IsPasswordChat = '\0';
            this.txtusername.IsSystemPasswordChar = false;
            this.txtusername.Lines = new string[0];
            this.txtusername.Location = new System.Drawing.Point(29, 42);
            this.txtusername.Margin = new System.Windows.Forms.Padding(0);
            this.txtusername.MaxLength = 32767;
            this.txtusername.MinimumSize = new System.Drawing.Size(28, 28);
            this.txtusername.MouseBack = null;
            this.txtusername.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.txtusername.Multiline = false;
            this.txtusername.Name = "txtusername";
            this.txtusername.NormlBack = null;
            this.txtusername.Padding = new System.Windows.Forms.Padding(5);
            this.txtusername.ReadOnly = true;
            this.txtusername.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtusername.Size = new System.Drawing.Size(341, 28);
            // 
            // 
            // 
            this.txtusername.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtusername.SkinTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtusername.SkinTxt.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtusername.SkinTxt.Location = new System.Drawing.Point(5, 5);
            this.txtusername.SkinTxt.Name = "BaseText";
            this.txtusername.SkinTxt.ReadOnly = true;
            this.txtusername.SkinTxt.Size = new System.Drawing.Size(331, 15);
            this.txtusername.SkinTxt.TabIndex = 0;
            this.txtusername.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txtusername.SkinTxt.WaterText = "";
            this.txtusername.TabIndex = 119;
            this.txtusername.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtusername.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txtusername.WaterText = "";
            this.txtusername.WordWrap = true;
            // 
            // btnIDfile
            // 
            this.btnIDfile.BackColor = System.Drawing.Color.Transparent;
            this.btnIDfile.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(169)))), ((int)(((byte)(213)))));
            this.btnIDfile.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnIDfile.DownBack = ((System.Drawing.Image)(resources.GetObject("btnIDfile.DownBack")));
            this.btnIDfile.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.btnIDfile.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIDfile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(47)))));
            this.btnIDfile.Location = new System.Drawing.Point(373, 201);
            this.btnIDfile.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnIDfile.MouseBack")));
            this.btnIDfile.Name = "btnIDfile";
            this.btnIDfile.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnIDfile.NormlBack")));
            this.btnIDfile.Palace = true;
            this.btnIDfile.Size = new System.Drawing.Size(66, 25);
            this.btnIDfile.TabIndex = 118;
            this.btnIDfile.Text = "选中";
            this.btnIDfile.UseVisualStyleBackColor = false;
            this.btnIDfile.Click += new System.EventHandler(this.BtnIDfile_Click_1);
            // 
            // label_idfile
            // 
            this.label_idfile.AutoSize = true;
            this.label_idfile.Location = new System.Drawing.Point(27, 167);
            this.label_idfile.Name = "label_idfile";
            this.label_idfile.Size = new System.Drawing.Size(115, 15);
            this.label_idfile.TabIndex = 30;
            this.label_idfile.Text = "唯一标识符ID文件：";
            // 
            // label_pwdsign
            // 
            this.label_pwdsign.AutoSize = true;
            this.label_pwdsign.Location = new System.Drawing.Point(27, 90);
            this.label_pwdsign.Name = "label_pwdsign";
            this.label_pwdsign.Size = new System.Drawing.Size(43, 15);
            this.label_pwdsign.TabIndex = 28;
            this.label_pwdsign.Text = "密码：";
            // 
            // label1_name
            // 
            this.label1_name.AutoSize = true;
            this.label1_name.Location = new System.Drawing.Point(27, 17);
            this.label1_name.Name = "label1_name";
            this.label1_name.Size = new System.Drawing.Size(55, 15);
            this.label1_name.TabIndex = 26;
            this.label1_name.Text = "用户名：";
            // 
            // tabSignName
            // 
            this.tabSignName.Controls.Add(this.comboxSignlist);
            this.tabSignName.Controls.Add(this.button_exit);
            this.tabSignName.Controls.Add(this.btnGreatfileID11);
            this.tabSignName.Controls.Add(this.label_sign);
            this.tabSignName.Location = new System.Drawing.Point(4, 34);
            this.tabSignName.Name = "tabSignName";
            this.tabSignName.Size = new System.Drawing.Size(459, 309);
            this.tabSignName.TabIndex = 1;
            this.tabSignName.Text = "数字签名";
            this.tabSignName.UseVisualStyleBackColor = true;
            // 
            // comboxSignlist
            // 
            this.comboxSignlist.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboxSignlist.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboxSignlist.FormattingEnabled = true;
            this.comboxSignlist.Location = new System.Drawing.Point(40, 105);
            this.comboxSignlist.Name = "comboxSignlist";
            this.comboxSignlist.Size = new System.Drawing.Size(359, 22);
            this.comboxSignlist.TabIndex = 125;
            this.comboxSignlist.WaterText = "";
            // 
            // button_exit
            // 
            this.button_exit.BackColor = System.Drawing.Color.Transparent;
            this.button_exit.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(169)))), ((int)(((byte)(213)))));
            this.button_exit.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.button_exit.DownBack = ((System.Drawing.Image)(resources.GetObject("button_exit.DownBack")));
            this.button_exit.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.button_exit.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_exit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(47)))));
            this.button_exit.Location = new System.Drawing.Point(228, 217);
            this.button_exit.MouseBack = ((System.Drawing.Image)(resources.GetObject("button_exit.MouseBack")));
            this.button_exit.Name = "button_exit";
            this.button_exit.NormlBack = ((System.Drawing.Image)(resources.GetObject("button_exit.NormlBack")));
            this.button_exit.Palace = true;
            this.button_exit.Size = new System.Drawing.Size(182, 38);
            this.button_exit.TabIndex = 124;
            this.button_exit.Text = "取消";
            this.button_exit.UseVisualStyleBackColor = false;
            this.button_exit.Click += new System.EventHandler(this.Button1_Click);
            // 
            // btnGreatfileID11
            // 
            this.btnGreatfileID11.BackColor = System.Drawing.Color.Transparent;
            this.btnGreatfileID11.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(169)))), ((int)(((byte)(213)))));
            this.btnGreatfileID11.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnGreatfileID11.DownBack = ((System.Drawing.Image)(resources.GetObject("btnGreatfileID11.DownBack")));
            this.btnGreatfileID11.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.btnGreatfileID11.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGreatfileID11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(47)))));
            this.btnGreatfileID11.Location = new System.Drawing.Point(25, 217);
            this.btnGreatfileID11.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnGreatfileID11.MouseBack")));
            this.btnGreatfileID11.Name = "btnGreatfileID11";
            this.btnGreatfileID11.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnGreatfileID11.NormlBack")));
            this.btnGreatfileID11.Palace = true;
            this.btnGreatfileID11.Size = new System.Drawing.Size(182, 38);
            this.btnGreatfileID11.TabIndex = 123;
            this.btnGreatfileID11.Text = "确定";
            this.btnGreatfileID11.UseVisualStyleBackColor = false;
            this.btnGreatfileID11.Click += new System.EventHandler(this.BtnGreatfileID_Click);
            // 
            // label_sign
            // 
            this.label_sign.AutoSize = true;
            this.label_sign.Location = new System.Drawing.Point(38, 45);
            this.label_sign.Name = "label_sign";
            this.label_sign.Size = new System.Drawing.Size(67, 15);
            this.label_sign.TabIndex = 4;
            this.label_sign.Text = "可用签注：";
            // 
            // FDASign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(467, 347);
            this.Controls.Add(this.tabControl1);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FDASign";
            this.Text = "数字签名";
            this.Load += new System.EventHandler(this.FDASign_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabSign.ResumeLayout(false);
            this.tabSign.PerformLayout();
            this.tabSignName.ResumeLayout(false);
            this.tabSignName.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabSign;
        private System.Windows.Forms.Label label_idfile;
        private System.Windows.Forms.Label label_pwdsign;
        private System.Windows.Forms.Label label1_name;
        private System.Windows.Forms.TabPage tabSignName;
        private System.Windows.Forms.Label label_sign;
        private CCWin.SkinControl.SkinTextBox txtusername;
        private CCWin.SkinControl.SkinButton btnexit;
        private CCWin.SkinControl.SkinButton btnSafe;
        private CCWin.SkinControl.SkinTextBox txtpwd;
        private CCWin.SkinControl.SkinButton btnJpPwd;
        private CCWin.SkinControl.SkinButton button_exit;
        private CCWin.SkinControl.SkinButton btnGreatfileID11;
        private CCWin.SkinControl.SkinComboBox comboxSignlist;
        private CCWin.SkinControl.SkinTextBox skinTextBox2;
        private CCWin.SkinControl.SkinButton btnIDfile;
    }
}
