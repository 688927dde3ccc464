namespace Meltetix.Forms.PassWord
{
    partial class UpPassword
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpPassword));
            this.skinPanel1 = new CCWin.SkinControl.SkinPanel();
            this.txtpwd = new CCWin.SkinControl.SkinTextBox();
            this.txtpwd3 = new CCWin.SkinControl.SkinTextBox();
            this.label_newpwd2 = new System.Windows.Forms.Label();
            this.label_newpwd1 = new System.Windows.Forms.Label();
            this.close = new CCWin.SkinControl.SkinButton();
            this.save = new CCWin.SkinControl.SkinButton();
            this.skinPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.White;
            this.skinPanel1.Controls.Add(this.txtpwd);
            this.skinPanel1.Controls.Add(this.txtpwd3);
            this.skinPanel1.Controls.Add(this.label_newpwd2);
            this.skinPanel1.Controls.Add(this.label_newpwd1);
            this.skinPanel1.Controls.Add(this.close);
            this.skinPanel1.Controls.Add(this.save);
            this.skinPanel1.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(0, 0);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new System.Drawing.Size(361, 214);
            this.skinPanel1.TabIndex = 9;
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
            this.txtpwd.Location = new System.Drawing.Point(161, 101);
            this.txtpwd.Margin = new System.Windows.Forms.Padding(0);
            this.txtpwd.MaxLength = 5;
            this.txtpwd.MinimumSize = new System.Drawing.Size(28, 28);
            this.txtpwd.MouseBack = null;
            this.txtpwd.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.txtpwd.Multiline = false;
            this.txtpwd.Name = "txtpwd";
            this.txtpwd.NormlBack = null;
            this.txtpwd.Padding = new System.Windows.Forms.Padding(5);
            this.txtpwd.ReadOnly = false;
            this.txtpwd.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtpwd.Size = new System.Drawing.Size(180, 28);
            // 
            // 
            // 
            this.txtpwd.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtpwd.SkinTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtpwd.SkinTxt.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtpwd.SkinTxt.Location = new System.Drawing.Point(5, 5);
            this.txtpwd.SkinTxt.MaxLength = 5;
            this.txtpwd.SkinTxt.Name = "BaseText";
            this.txtpwd.SkinTxt.PasswordChar = '*';
            this.txtpwd.SkinTxt.Size = new System.Drawing.Size(170, 15);
            this.txtpwd.SkinTxt.TabIndex = 0;
            this.txtpwd.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txtpwd.SkinTxt.WaterText = "";
            this.txtpwd.TabIndex = 124;
            this.txtpwd.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtpwd.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txtpwd.WaterText = "";
            this.txtpwd.WordWrap = true;
            // 
            // txtpwd3
            // 
            this.txtpwd3.BackColor = System.Drawing.Color.Transparent;
            this.txtpwd3.DownBack = null;
            this.txtpwd3.Icon = null;
            this.txtpwd3.IconIsButton = false;
            this.txtpwd3.IconMouseState = CCWin.SkinClass.ControlState.Normal;
            this.txtpwd3.IsPasswordChat = '*';
            this.txtpwd3.IsSystemPasswordChar = false;
            this.txtpwd3.Lines = new string[0];
            this.txtpwd3.Location = new System.Drawing.Point(161, 48);
            this.txtpwd3.Margin = new System.Windows.Forms.Padding(0);
            this.txtpwd3.MaxLength = 5;
            this.txtpwd3.MinimumSize = new System.Drawing.Size(28, 28);
            this.txtpwd3.MouseBack = null;
            this.txtpwd3.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.txtpwd3.Multiline = false;
            this.txtpwd3.Name = "txtpwd3";
            this.txtpwd3.NormlBack = null;
            this.txtpwd3.Padding = new System.Windows.Forms.Padding(5);
            this.txtpwd3.ReadOnly = false;
            this.txtpwd3.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtpwd3.Size = new System.Drawing.Size(180, 28);
            // 
            // 
            // 
            this.txtpwd3.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtpwd3.SkinTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtpwd3.SkinTxt.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtpwd3.SkinTxt.Location = new System.Drawing.Point(5, 5);
            this.txtpwd3.SkinTxt.MaxLength = 5;
            this.txtpwd3.SkinTxt.Name = "BaseText";
            this.txtpwd3.SkinTxt.PasswordChar = '*';
            this.txtpwd3.SkinTxt.Size = new System.Drawing.Size(170, 15);
            this.txtpwd3.SkinTxt.TabIndex = 0;
            this.txtpwd3.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txtpwd3.SkinTxt.WaterText = "";
            this.txtpwd3.TabIndex = 123;
            this.txtpwd3.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtpwd3.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txtpwd3.WaterText = "";
            this.txtpwd3.WordWrap = true;
            // 
            // label_newpwd2
            // 
            this.label_newpwd2.AutoSize = true;
            this.label_newpwd2.Font = new System.Drawing.Font("Arial", 9F);
            this.label_newpwd2.Location = new System.Drawing.Point(18, 110);
            this.label_newpwd2.Name = "label_newpwd2";
            this.label_newpwd2.Size = new System.Drawing.Size(79, 15);
            this.label_newpwd2.TabIndex = 122;
            this.label_newpwd2.Text = "新密码确认：";
            // 
            // label_newpwd1
            // 
            this.label_newpwd1.AutoSize = true;
            this.label_newpwd1.Font = new System.Drawing.Font("Arial", 9F);
            this.label_newpwd1.Location = new System.Drawing.Point(18, 54);
            this.label_newpwd1.Name = "label_newpwd1";
            this.label_newpwd1.Size = new System.Drawing.Size(55, 15);
            this.label_newpwd1.TabIndex = 121;
            this.label_newpwd1.Text = "新密码：";
            // 
            // close
            // 
            this.close.BackColor = System.Drawing.Color.Transparent;
            this.close.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(169)))), ((int)(((byte)(213)))));
            this.close.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.close.DownBack = ((System.Drawing.Image)(resources.GetObject("close.DownBack")));
            this.close.DrawType = ((CCWin.SkinControl.DrawStyle)(CCWin.SkinControl.DrawStyle.Img));
            this.close.Font = new System.Drawing.Font("Arial", 9F);
            this.close.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(47)))));
            this.close.Location = new System.Drawing.Point(201, 163);
            this.close.MouseBack = ((System.Drawing.Image)(resources.GetObject("close.MouseBack")));
            this.close.Name = "close";
            this.close.NormlBack = ((System.Drawing.Image)(resources.GetObject("close.NormlBack")));
            this.close.Palace = true;
            this.close.Size = new System.Drawing.Size(61, 39);
            this.close.TabIndex = 120;
            this.close.Text = "退出";
            this.close.UseVisualStyleBackColor = false;
            this.close.Click += new System.EventHandler(this.Button2_Click);
            // 
            // save
            // 
            this.save.BackColor = System.Drawing.Color.Transparent;
            this.save.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(169)))), ((int)(((byte)(213)))));
            this.save.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.save.DownBack = ((System.Drawing.Image)(resources.GetObject("save.DownBack")));
            this.save.DrawType = ((CCWin.SkinControl.DrawStyle)(CCWin.SkinControl.DrawStyle.Img));
            this.save.Font = new System.Drawing.Font("Arial", 9F);
            this.save.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(47)))));
            this.save.Location = new System.Drawing.Point(95, 163);
            this.save.MouseBack = ((System.Drawing.Image)(resources.GetObject("save.MouseBack")));
            this.save.Name = "save";
            this.save.NormlBack = ((System.Drawing.Image)(resources.GetObject("save.NormlBack")));
            this.save.Palace = true;
            this.save.Size = new System.Drawing.Size(61, 39);
            this.save.TabIndex = 119;
            this.save.Text = "保存";
            this.save.UseVisualStyleBackColor = false;
            this.save.Click += new System.EventHandler(this.Button1_Click);
            // 
            // UpPassword
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(361, 214);
            this.Controls.Add(this.skinPanel1);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpPassword";
            this.Text = "修改设备密码";
            this.Load += new System.EventHandler(this.UpPassword_Load);
            this.skinPanel1.ResumeLayout(false);
            this.skinPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        public delegate void ChangePassword();
        private CCWin.SkinControl.SkinPanel skinPanel1;
        private CCWin.SkinControl.SkinButton close;
        private CCWin.SkinControl.SkinButton save;
        private CCWin.SkinControl.SkinTextBox txtpwd;
        private CCWin.SkinControl.SkinTextBox txtpwd3;
        private System.Windows.Forms.Label label_newpwd2;
        private System.Windows.Forms.Label label_newpwd1;
    }
}
