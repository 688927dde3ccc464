using System;
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinControl;
using Meltetix.Forms;

namespace Meltetix.Forms.pda
{
    partial class user_base : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(user_base));
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.rbtn_user = new System.Windows.Forms.RadioButton();
            this.rbtn_admin = new System.Windows.Forms.RadioButton();
            this.lblUserType = new System.Windows.Forms.Label();
            this.lblPosition = new System.Windows.Forms.Label();
            this.lblConfirmPassword = new System.Windows.Forms.Label();
            this.lblPassword_user = new System.Windows.Forms.Label();
            this.lblFullname = new System.Windows.Forms.Label();
            this.lblUsername = new System.Windows.Forms.Label();
            this.skinPanel1 = new CCWin.SkinControl.SkinPanel();
            this.skinTextBox1 = new CCWin.SkinControl.SkinTextBox();
            this.sddSubordinateUnitinfo = new System.Windows.Forms.Label();
            this.skinPanel2 = new CCWin.SkinControl.SkinPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cancel = new CCWin.SkinControl.SkinButton();
            this.save = new CCWin.SkinControl.SkinButton();
            this.pictureBox_HoverTree = new System.Windows.Forms.PictureBox();
            this.Image_button = new CCWin.SkinControl.SkinButton();
            this.txt_position = new CCWin.SkinControl.SkinTextBox();
            this.txt_confirmPassword = new CCWin.SkinControl.SkinTextBox();
            this.skinButton1 = new CCWin.SkinControl.SkinButton();
            this.btnJpPwd = new CCWin.SkinControl.SkinButton();
            this.txt_password = new CCWin.SkinControl.SkinTextBox();
            this.txt_fullname = new CCWin.SkinControl.SkinTextBox();
            this.txt_username = new CCWin.SkinControl.SkinTextBox();
            this.skinPanel1.SuspendLayout();
            this.skinPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_HoverTree)).BeginInit();
            this.SuspendLayout();
            // 
            // rbtn_user
            // 
            this.rbtn_user.AutoSize = true;
            this.rbtn_user.Checked = true;
            this.rbtn_user.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbtn_user.Location = new System.Drawing.Point(315, 294);
            this.rbtn_user.Name = "rbtn_user";
            this.rbtn_user.Size = new System.Drawing.Size(49, 19);
            this.rbtn_user.TabIndex = 13;
            this.rbtn_user.TabStop = true;
            this.rbtn_user.Text = "用户";
            this.rbtn_user.UseVisualStyleBackColor = true;
            // 
            // rbtn_admin
            // 
            this.rbtn_admin.AutoSize = true;
            this.rbtn_admin.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbtn_admin.Location = new System.Drawing.Point(136, 294);
            this.rbtn_admin.Name = "rbtn_admin";
            this.rbtn_admin.Size = new System.Drawing.Size(61, 19);
            this.rbtn_admin.TabIndex = 12;
            this.rbtn_admin.TabStop = true;
            this.rbtn_admin.Text = "管理员";
            this.rbtn_admin.UseVisualStyleBackColor = true;
            // 
            // lblUserType
            // 
            this.lblUserType.AutoSize = true;
            this.lblUserType.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserType.Location = new System.Drawing.Point(23, 294);
            this.lblUserType.Name = "lblUserType";
            this.lblUserType.Size = new System.Drawing.Size(55, 15);
            this.lblUserType.TabIndex = 10;
            this.lblUserType.Text = "用户类型";
            this.lblUserType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPosition
            // 
            this.lblPosition.AutoSize = true;
            this.lblPosition.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPosition.Location = new System.Drawing.Point(24, 239);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new System.Drawing.Size(58, 15);
            this.lblPosition.TabIndex = 8;
            this.lblPosition.Text = "用户职位:";
            this.lblPosition.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblConfirmPassword
            // 
            this.lblConfirmPassword.AutoSize = true;
            this.lblConfirmPassword.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfirmPassword.Location = new System.Drawing.Point(23, 184);
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            this.lblConfirmPassword.Size = new System.Drawing.Size(58, 15);
            this.lblConfirmPassword.TabIndex = 6;
            this.lblConfirmPassword.Text = "密码确认:";
            this.lblConfirmPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPassword_user
            // 
            this.lblPassword_user.AutoSize = true;
            this.lblPassword_user.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblPassword_user.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPassword_user.Location = new System.Drawing.Point(23, 137);
            this.lblPassword_user.Name = "lblPassword_user";
            this.lblPassword_user.Size = new System.Drawing.Size(58, 15);
            this.lblPassword_user.TabIndex = 4;
            this.lblPassword_user.Text = "登录密码:";
            this.lblPassword_user.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFullname
            // 
            this.lblFullname.AutoSize = true;
            this.lblFullname.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFullname.Location = new System.Drawing.Point(23, 87);
            this.lblFullname.Name = "lblFullname";
            this.lblFullname.Size = new System.Drawing.Size(58, 15);
            this.lblFullname.TabIndex = 2;
            this.lblFullname.Text = "真实姓名:";
            this.lblFullname.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUsername.Location = new System.Drawing.Point(23, 32);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(46, 15);
            this.lblUsername.TabIndex = 0;
            this.lblUsername.Text = "用户名:";
            this.lblUsername.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.White;
            this.skinPanel1.Controls.Add(this.skinTextBox1);
            this.skinPanel1.Controls.Add(this.sddSubordinateUnitinfo);
            this.skinPanel1.Controls.Add(this.skinPanel2);
            this.skinPanel1.Controls.Add(this.pictureBox_HoverTree);
            this.skinPanel1.Controls.Add(this.Image_button);
            this.skinPanel1.Controls.Add(this.txt_position);
            this.skinPanel1.Controls.Add(this.txt_confirmPassword);
            this.skinPanel1.Controls.Add(this.skinButton1);
            this.skinPanel1.Controls.Add(this.btnJpPwd);
            this.skinPanel1.Controls.Add(this.txt_password);
            this.skinPanel1.Controls.Add(this.txt_fullname);
            this.skinPanel1.Controls.Add(this.txt_username);
            this.skinPanel1.Controls.Add(this.rbtn_user);
            this.skinPanel1.Controls.Add(this.lblFullname);
            this.skinPanel1.Controls.Add(this.lblPassword_user);
            this.skinPanel1.Controls.Add(this.lblUsername);
            this.skinPanel1.Controls.Add(this.lblConfirmPassword);
            this.skinPanel1.Controls.Add(this.lblPosition);
            this.skinPanel1.Controls.Add(this.lblUserType);
            this.skinPanel1.Controls.Add(this.rbtn_admin);
            this.skinPanel1.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(0, 0);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new System.Drawing.Size(574, 447);
            this.skinPanel1.TabIndex = 14;
            // 
            // skinTextBox1
            // 
            this.skinTextBox1.BackColor = System.Drawing.Color.Transparent;
            this.skinTextBox1.DownBack = null;
            this.skinTextBox1.Icon = null;
            this.skinTextBox1.IconIsButton = false;
            this.skinTextBox1.IconMouseState = CCWin.SkinClass.ControlState.Normal;
            this.skinTextBox1.IsPasswordChat = '\0';
            this.skinTextBox1.IsSystemPasswordChar = false;
            this.skinTextBox1.Lines = new string[0];
            this.skinTextBox1.Location = new System.Drawing.Point(136, 342);
            this.skinTextBox1.Margin = new System.Windows.Forms.Padding(0);
            this.skinTextBox1.MaxLength = 32767;
            this.skinTextBox1.MinimumSize = new System.Drawing.Size(28, 28);
            this.skinTextBox1.MouseBack = null;
            this.skinTextBox1.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.skinTextBox1.Multiline = false;
            this.skinTextBox1.Name = "skinTextBox1";
            this.skinTextBox1.NormlBack = null;
            this.skinTextBox1.Padding = new System.Windows.Forms.Padding(5);
            this.skinTextBox1.ReadOnly = false;
            this.skinTextBox1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.skinTextBox1.Size = new System.Drawing.Size(226, 28);
            // 
            // 
            // 
            this.skinTextBox1.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.skinTextBox1.SkinTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinTextBox1.SkinTxt.Font = new System.Drawing.Font("Arial", 9.75F);
            this.skinTextBox1.SkinTxt.Location = new System.Drawing.Point(5, 5);
            this.skinTextBox1.SkinTxt.Name = "BaseText";
            this.skinTextBox1.SkinTxt.Size = new System.Drawing.Size(216, 15);
            this.skinTextBox1.SkinTxt.TabIndex = 0;
            this.skinTextBox1.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.skinTextBox1.SkinTxt.WaterText = "";
            this.skinTextBox1.TabIndex = 122;
            this.skinTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.skinTextBox1.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.skinTextBox1.WaterText = "";
            this.skinTextBox1.WordWrap = true;
            // 
            // sddSubordinateUnitinfo
            // 
            this.sddSubordinateUnitinfo.AutoSize = true;
            this.sddSubordinateUnitinfo.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sddSubordinateUnitinfo.Location = new System.Drawing.Point(24, 350);
            this.sddSubordinateUnitinfo.Name = "sddSubordinateUnitinfo";
            this.sddSubordinateUnitinfo.Size = new System.Drawing.Size(34, 15);
            this.sddSubordinateUnitinfo.TabIndex = 121;
            this.sddSubordinateUnitinfo.Text = "域名:";
            this.sddSubordinateUnitinfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // skinPanel2
            // 
            this.skinPanel2.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel2.Controls.Add(this.panel1);
            this.skinPanel2.Controls.Add(this.cancel);
            this.skinPanel2.Controls.Add(this.save);
            this.skinPanel2.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.skinPanel2.DownBack = null;
            this.skinPanel2.Location = new System.Drawing.Point(0, 397);
            this.skinPanel2.MouseBack = null;
            this.skinPanel2.Name = "skinPanel2";
            this.skinPanel2.NormlBack = null;
            this.skinPanel2.Size = new System.Drawing.Size(574, 50);
            this.skinPanel2.TabIndex = 14;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Silver;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(574, 1);
            this.panel1.TabIndex = 121;
            // 
            // cancel
            // 
            this.cancel.BackColor = System.Drawing.Color.Transparent;
            this.cancel.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(169)))), ((int)(((byte)(213)))));
            this.cancel.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.cancel.DownBack = ((System.Drawing.Image)(resources.GetObject("cancel.DownBack")));
            this.cancel.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.cancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(47)))));
            this.cancel.Location = new System.Drawing.Point(404, 8);
            this.cancel.MouseBack = ((System.Drawing.Image)(resources.GetObject("cancel.MouseBack")));
            this.cancel.Name = "cancel";
            this.cancel.NormlBack = ((System.Drawing.Image)(resources.GetObject("cancel.NormlBack")));
            this.cancel.Palace = true;
            this.cancel.Size = new System.Drawing.Size(138, 30);
            this.cancel.TabIndex = 119;
            this.cancel.Text = "关闭";
            this.cancel.UseVisualStyleBackColor = false;
            this.cancel.Click += new System.EventHandler(this.Btn_cancel_Click);
            // 
            // save
            // 
            this.save.BackColor = System.Drawing.Color.Transparent;
            this.save.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(169)))), ((int)(((byte)(213)))));
            this.save.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.save.DownBack = ((System.Drawing.Image)(resources.GetObject("save.DownBack")));
            this.save.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.save.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.save.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(47)))));
            this.save.Location = new System.Drawing.Point(26, 8);
            this.save.MouseBack = ((System.Drawing.Image)(resources.GetObject("save.MouseBack")));
            this.save.Name = "save";
            this.save.NormlBack = ((System.Drawing.Image)(resources.GetObject("save.NormlBack")));
            this.save.Palace = true;
            this.save.Size = new System.Drawing.Size(134, 30);
            this.save.TabIndex = 118;
            this.save.Text = "提交";
            this.save.UseVisualStyleBackColor = false;
            this.save.Click += new System.EventHandler(this.Btn_saveUser_Click);
            // 
            // pictureBox_HoverTree
            // 
            this.pictureBox_HoverTree.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox_HoverTree.Location = new System.Drawing.Point(404, 24);
            this.pictureBox_HoverTree.Name = "pictureBox_HoverTree";
            this.pictureBox_HoverTree.Size = new System.Drawing.Size(149, 214);
            this.pictureBox_HoverTree.TabIndex = 120;
            this.pictureBox_HoverTree.TabStop = false;
            this.pictureBox_HoverTree.Paint += new System.Windows.Forms.PaintEventHandler(this.PnlImgTx_Paint);
            // 
            // Image_button
            // 
            this.Image_button.BackColor = System.Drawing.Color.Transparent;
            this.Image_button.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(169)))), ((int)(((byte)(213)))));
            this.Image_button.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.Image_button.DownBack = ((System.Drawing.Image)(resources.GetObject("Image_button.DownBack")));
            this.Image_button.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.Image_button.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Image_button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(47)))));
            this.Image_button.Location = new System.Drawing.Point(404, 279);
            this.Image_button.MouseBack = ((System.Drawing.Image)(resources.GetObject("Image_button.MouseBack")));
            this.Image_button.Name = "Image_button";
            this.Image_button.NormlBack = ((System.Drawing.Image)(resources.GetObject("Image_button.NormlBack")));
            this.Image_button.Palace = true;
            this.Image_button.Size = new System.Drawing.Size(149, 30);
            this.Image_button.TabIndex = 119;
            this.Image_button.Text = "添加图片";
            this.Image_button.UseVisualStyleBackColor = false;
            this.Image_button.Click += new System.EventHandler(this.SkinButton2_Click);
            // 
            // txt_position
            // 
            this.txt_position.BackColor = System.Drawing.Color.Transparent;
            this.txt_position.DownBack = null;
            this.txt_position.Icon = null;
            this.txt_position.IconIsButton = false;
            this.txt_position.IconMouseState = CCWin.SkinClass.ControlState.Normal;
            this.txt_position.IsPasswordChat = '\0';
            this.txt_position.IsSystemPasswordChar = false;
            this.txt_position.Lines = new string[0];
            this.txt_position.Location = new System.Drawing.Point(136, 230);
            this.txt_position.Margin = new System.Windows.Forms.Padding(0);
            this.txt_position.MaxLength = 32767;
            this.txt_position.MinimumSize = new System.Drawing.Size(28, 28);
            this.txt_position.MouseBack = null;
            this.txt_position.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.txt_position.Multiline = false;
            this.txt_position.Name = "txt_position";
            this.txt_position.NormlBack = null;
            this.txt_position.Padding = new System.Windows.Forms.Padding(5);
            this.txt_position.ReadOnly = false;
            this.txt_position.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txt_position.Size = new System.Drawing.Size(226, 28);
            // 
            // 
            // 
            this.txt_position.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_position.SkinTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_position.SkinTxt.Font = new System.Drawing.Font("Arial", 9.75F);
            this.txt_position.SkinTxt.Location = new System.Drawing.Point(5, 5);
            this.txt_position.SkinTxt.Name = "BaseText";
            this.txt_position.SkinTxt.Size = new System.Drawing.Size(216, 15);
            this.txt_position.SkinTxt.TabIndex = 0;
            this.txt_position.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txt_position.SkinTxt.WaterText = "";
            this.txt_position.TabIndex = 47;
            this.txt_position.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txt_position.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txt_position.WaterText = "";
            this.txt_position.WordWrap = true;
            // 
            // txt_confirmPassword
            // 
            this.txt_confirmPassword.BackColor = System.Drawing.Color.Transparent;
            this.txt_confirmPassword.DownBack = null;
            this.txt_confirmPassword.Icon = null;
            this.txt_confirmPassword.IconIsButton = false;
            this.txt_confirmPassword.IconMouseState = CCWin.SkinClass.ControlState.Normal;
            this.txt_confirmPassword.IsPasswordChat = '*';
            this.txt_confirmPassword.IsSystemPasswordChar = false;
            this.txt_confirmPassword.Lines = new string[0];
            this.txt_confirmPassword.Location = new System.Drawing.Point(136, 177);
            this.txt_confirmPassword.Margin = new System.Windows.Forms.Padding(0);
            this.txt_confirmPassword.MaxLength = 32767;
            this.txt_confirmPassword.MinimumSize = new System.Drawing.Size(28, 28);
            this.txt_confirmPassword.MouseBack = null;
            this.txt_confirmPassword.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.txt_confirmPassword.Multiline = false;
            this.txt_confirmPassword.Name = "txt_confirmPassword";
            this.txt_confirmPassword.NormlBack = null;
            this.txt_confirmPassword.Padding = new System.Windows.Forms.Padding(5);
            this.txt_confirmPassword.ReadOnly = false;
            this.txt_confirmPassword.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txt_confirmPassword.Size = new System.Drawing.Size(226, 28);
            // 
            // 
            // 
            this.txt_confirmPassword.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_confirmPassword.SkinTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_confirmPassword.SkinTxt.Font = new System.Drawing.Font("Arial", 9.75F);
            this.txt_confirmPassword.SkinTxt.Location = new System.Drawing.Point(5, 5);
            this.txt_confirmPassword.SkinTxt.Name = "BaseText";
            this.txt_confirmPassword.SkinTxt.PasswordChar = '*';
            this.txt_confirmPassword.SkinTxt.Size = new System.Drawing.Size(216, 15);
            this.txt_confirmPassword.SkinTxt.TabIndex = 0;
            this.txt_confirmPassword.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txt_confirmPassword.SkinTxt.WaterText = "";
            this.txt_confirmPassword.TabIndex = 46;
            this.txt_confirmPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txt_confirmPassword.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txt_confirmPassword.WaterText = "";
            this.txt_confirmPassword.WordWrap = true;
            // 
            // skinButton1
            // 
            this.skinButton1.BackColor = System.Drawing.Color.White;
            this.skinButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.skinButton1.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(21)))), ((int)(((byte)(26)))));
            this.skinButton1.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.skinButton1.DownBack = ((System.Drawing.Image)(resources.GetObject("skinButton1.DownBack")));
            this.skinButton1.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.skinButton1.Location = new System.Drawing.Point(380, 200);
            this.skinButton1.Margin = new System.Windows.Forms.Padding(0);
            this.skinButton1.MouseBack = ((System.Drawing.Image)(resources.GetObject("skinButton1.MouseBack")));
            this.skinButton1.Name = "skinButton1";
            this.skinButton1.NormlBack = ((System.Drawing.Image)(resources.GetObject("skinButton1.NormlBack")));
            this.skinButton1.Size = new System.Drawing.Size(10, 16);
            this.skinButton1.TabIndex = 45;
            this.skinButton1.UseVisualStyleBackColor = false;
            this.skinButton1.Click += new System.EventHandler(this.SkinButton1_Click);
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
            this.btnJpPwd.Location = new System.Drawing.Point(380, 149);
            this.btnJpPwd.Margin = new System.Windows.Forms.Padding(0);
            this.btnJpPwd.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnJpPwd.MouseBack")));
            this.btnJpPwd.Name = "btnJpPwd";
            this.btnJpPwd.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnJpPwd.NormlBack")));
            this.btnJpPwd.Size = new System.Drawing.Size(10, 16);
            this.btnJpPwd.TabIndex = 44;
            this.btnJpPwd.UseVisualStyleBackColor = false;
            this.btnJpPwd.Click += new System.EventHandler(this.BtnJpPwd_Click);
            // 
            // txt_password
            // 
            this.txt_password.BackColor = System.Drawing.Color.Transparent;
            this.txt_password.DownBack = null;
            this.txt_password.Icon = null;
            this.txt_password.IconIsButton = false;
            this.txt_password.IconMouseState = CCWin.SkinClass.ControlState.Normal;
            this.txt_password.IsPasswordChat = '*';
            this.txt_password.IsSystemPasswordChar = false;
            this.txt_password.Lines = new string[0];
            this.txt_password.Location = new System.Drawing.Point(136, 124);
            this.txt_password.Margin = new System.Windows.Forms.Padding(0);
            this.txt_password.MaxLength = 32767;
            this.txt_password.MinimumSize = new System.Drawing.Size(28, 28);
            this.txt_password.MouseBack = null;
            this.txt_password.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.txt_password.Multiline = false;
            this.txt_password.Name = "txt_password";
            this.txt_password.NormlBack = null;
            this.txt_password.Padding = new System.Windows.Forms.Padding(5);
            this.txt_password.ReadOnly = false;
            this.txt_password.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txt_password.Size = new System.Drawing.Size(226, 28);
            // 
            // 
            // 
            this.txt_password.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_password.SkinTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_password.SkinTxt.Font = new System.Drawing.Font("Arial", 9.75F);
            this.txt_password.SkinTxt.Location = new System.Drawing.Point(5, 5);
            this.txt_password.SkinTxt.Name = "BaseText";
            this.txt_password.SkinTxt.PasswordChar = '*';
            this.txt_password.SkinTxt.Size = new System.Drawing.Size(216, 15);
            this.txt_password.SkinTxt.TabIndex = 0;
            this.txt_password.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txt_password.SkinTxt.WaterText = "";
            this.txt_password.TabIndex = 43;
            this.txt_password.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txt_password.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txt_password.WaterText = "";
            this.txt_password.WordWrap = true;
            // 
            // txt_fullname
            // 
            this.txt_fullname.BackColor = System.Drawing.Color.Transparent;
            this.txt_fullname.DownBack = null;
            this.txt_fullname.Icon = null;
            this.txt_fullname.IconIsButton = false;
            this.txt_fullname.IconMouseState = CCWin.SkinClass.ControlState.Normal;
            this.txt_fullname.IsPasswordChat = '\0';
            this.txt_fullname.IsSystemPasswordChar = false;
            this.txt_fullname.Lines = new string[0];
            this.txt_fullname.Location = new System.Drawing.Point(136, 76);
            this.txt_fullname.Margin = new System.Windows.Forms.Padding(0);
            this.txt_fullname.MaxLength = 32767;
            this.txt_fullname.MinimumSize = new System.Drawing.Size(28, 28);
            this.txt_fullname.MouseBack = null;
            this.txt_fullname.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.txt_fullname.Multiline = false;
            this.txt_fullname.Name = "txt_fullname";
            this.txt_fullname.NormlBack = null;
            this.txt_fullname.Padding = new System.Windows.Forms.Padding(5);
            this.txt_fullname.ReadOnly = false;
            this.txt_fullname.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txt_fullname.Size = new System.Drawing.Size(226, 28);
            // 
            // 
            // 
            this.txt_fullname.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_fullname.SkinTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_fullname.SkinTxt.Font = new System.Drawing.Font("Arial", 9.75F);
            this.txt_fullname.SkinTxt.Location = new System.Drawing.Point(5, 5);
            this.txt_fullname.SkinTxt.Name = "BaseText";
            this.txt_fullname.SkinTxt.Size = new System.Drawing.Size(216, 15);
            this.txt_fullname.SkinTxt.TabIndex = 0;
            this.txt_fullname.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txt_fullname.SkinTxt.WaterText = "";
            this.txt_fullname.TabIndex = 16;
            this.txt_fullname.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txt_fullname.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txt_fullname.WaterText = "";
            this.txt_fullname.WordWrap = true;
            // 
            // txt_username
            // 
            this.txt_username.BackColor = System.Drawing.Color.Transparent;
            this.txt_username.DownBack = null;
            this.txt_username.Icon = null;
            this.txt_username.IconIsButton = false;
            this.txt_username.IconMouseState = CCWin.SkinClass.ControlState.Normal;
            this.txt_username.IsPasswordChat = '\0';
            this.txt_username.IsSystemPasswordChar = false;
            this.txt_username.Lines = new string[0];
            this.txt_username.Location = new System.Drawing.Point(136, 25);
            this.txt_username.Margin = new System.Windows.Forms.Padding(0);
            this.txt_username.MaxLength = 32767;
            this.txt_username.MinimumSize = new System.Drawing.Size(28, 28);
            this.txt_username.MouseBack = null;
            this.txt_username.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.txt_username.Multiline = false;
            this.txt_username.Name = "txt_username";
            this.txt_username.NormlBack = null;
            this.txt_username.Padding = new System.Windows.Forms.Padding(5);
            this.txt_username.ReadOnly = false;
            this.txt_username.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txt_username.Size = new System.Drawing.Size(226, 28);
            // 
            // 
            // 
            this.txt_username.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_username.SkinTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_username.SkinTxt.Font = new System.Drawing.Font("Arial", 9.75F);
            this.txt_username.SkinTxt.Location = new System.Drawing.Point(5, 5);
            this.txt_username.SkinTxt.Name = "BaseText";
            this.txt_username.SkinTxt.Size = new System.Drawing.Size(216, 15);
            this.txt_username.SkinTxt.TabIndex = 0;
            this.txt_username.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txt_username.SkinTxt.WaterText = "";
            this.txt_username.TabIndex = 15;
            this.txt_username.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txt_username.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txt_username.WaterText = "";
            this.txt_username.WordWrap = true;
            // 
            // user_base
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(574, 447);
            this.Controls.Add(this.skinPanel1);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "user_base";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "编辑用户";
            this.Activated += new System.EventHandler(this.User_base_Activated);
            this.Load += new System.EventHandler(this.User_base_Load);
            this.LocationChanged += new System.EventHandler(this.User_base_LocationChanged);
            this.skinPanel1.ResumeLayout(false);
            this.skinPanel1.PerformLayout();
            this.skinPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_HoverTree)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ToolTip toolTip;
        public RadioButton rbtn_user;
        public Label lblUserType;
        public Label lblPosition;
        public Label lblConfirmPassword;
        public Label lblPassword_user;
        public Label lblFullname;
        public Label lblUsername;
        public RadioButton rbtn_admin;
        private SkinPanel skinPanel1;
        private SkinPanel skinPanel2;
        private SkinButton cancel;
        private SkinButton save;
        private SkinTextBox txt_username;
        private SkinTextBox txt_fullname;
        private CCWin.SkinControl.SkinButton btnJpPwd;
        private CCWin.SkinControl.SkinTextBox txt_password;
        private CCWin.SkinControl.SkinTextBox txt_position;
        private CCWin.SkinControl.SkinTextBox txt_confirmPassword;
        private CCWin.SkinControl.SkinButton skinButton1;
        private CCWin.SkinControl.SkinButton Image_button;
        private PictureBox pictureBox_HoverTree;
        private Panel panel1;
        private CCWin.SkinControl.SkinTextBox skinTextBox1;
        public Label sddSubordinateUnitinfo;
    }
}
