/*
 * Shows the logged-in user's account details and lets them change their password and avatar image.
 * On load, the user's row is fetched through UserBll into a shared DataTable, and the save handler
 * later reads the stored MD5 password hash from it. Saving checks the old password, the
 * confirmation, a letter-and-digit rule and that the new password differs from the old, then
 * base64-encodes the picture box image and passes both to UserBll. The offline flag decides
 * whether a stored image is decoded from base64 or loaded from a path or URL. Closing the form is
 * refused while the user's password is past its expiry period.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CCWin.SkinClass;
using CCWin.SkinControl;
using Meltetix;
using Meltetix.Business;
using Meltetix.Data;
using Meltetix.Foundation;
using Meltetix.Forms.Other;
using Meltetix.Forms.WinForm_Test;
using Meltetix.WriteLog;

namespace Meltetix.Forms.Other
{
    public class Userinfo : Form
    {
        #region 字段
        private IDatabase db = new Database("DbFileName2");
        private UserBll userbll = new UserBll();
        /// <summary>
        /// True when the system mode setting is the offline mode; it picks the image encoding on
        /// load and save and is passed to every UserBll call.
        /// </summary>
        private readonly bool offline = LoginInfo.SystemSettings.SysteModel == "离线模式" ? true : false;
        /// <summary>
        /// 是否是中文
        /// </summary>
        public readonly bool IsChinese = LoginInfo.SystemSettings.Language.Trim() == "简体中文" ? true : false;
        /// <summary>
        /// Row 0 holds the password hash, ImgSrc and create_time; it is filled on load and read
        /// again on save, so if load failed, save's Rows[0] throws and the error message is shown.
        /// </summary>
        private DataTable DataTable = new DataTable();
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public Userinfo()
        {
            InitializeComponent();
            // Stretching fits avatars of any size into the fixed 137x133 box.
            pictureBox_HoverTree.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox_HoverTree.BackgroundImageLayout = ImageLayout.Stretch;
            Text = LoginInfo.SystemSettings.Language.Trim() == "简体中文" ? "用户信息" : "User Information";
            //选择语言
            FormExpansion.UITextLanguage(this);
        }
        #endregion


        private void Userinfo_Load(object sender, EventArgs e)
        {
            try
            {
                txtusername.Text = LoginInfo.User.UserName;
                txtname.Text = LoginInfo.User.FullName;
                DataSet ds = new DataSet();
                // A null ViuserID is sent as an empty string rather than passed as null.
                ds = userbll.GetUserInfo(this.txtusername.Text, LoginInfo.User.ViuserID == null ? string.Empty : LoginInfo.User.ViuserID.ToString(), offline);
                DataTable = ds.Tables[0];
                // Pressing Enter in the confirmation box submits the form, the same as clicking
                // save.
                this.txtpwd.SkinTxt.KeyPress += SkinTxt_KeyPress;

                // An empty ImgSrc leaves the picture box blank.
                if (DataTable.Rows[0]["ImgSrc"].ToString() != string.Empty)
                {
                    if (offline)
                    {
                        // Offline, ImgSrc holds the image bytes as base64, matching what the save
                        // handler writes in offline mode.
                        MemoryStream mStream1 = new MemoryStream(Convert.FromBase64String(DataTable.Rows[0]["ImgSrc"].ToString().ToString()));
                        Image image = Image.FromStream(mStream1);
                        this.pictureBox_HoverTree.Image = image;
                    }
                    else
                    {
                        try
                        {
                            // Online, ImgSrc is handed to PictureBox.Load as a file path or URL; a
                            // failed load leaves the box empty without aborting the rest of Load.
                            pictureBox_HoverTree.Load(DataTable.Rows[0]["ImgSrc"].ToString());
                        }
                        catch (Exception)
                        {

                        }
                    }

                }
                // Parsed and reformatted, for example to 2021-03-05 14:07:09; labtime starts
                // hidden in the designer.
                labtime.Text = Convert.ToDateTime(DataTable.Rows[0]["create_time"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch (Exception ) { }
        }

        private void SkinTxt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Btnsave_Click ignores its arguments, so passing nulls is harmless.
                Btnsave_Click(null, null);
            }
        }

        private void Btnsave_Click(object sender, EventArgs e)
        {
            try
            {
                // Stored value is a 32-character MD5 hash, compared after trimming both sides.
                string pwd = DataTable.Rows[0]["password"].ToString();
                if (Encrypt.Md5(txtpwd1.Text.Trim(), 32) != pwd.Trim()) { MessageBox.Show(FormExpansion.UITextLanguage("messpwd")); return; }
                // txtpwd3 is the new password and txtpwd is its confirmation; both are trimmed
                // before comparison.
                if (txtpwd3.Text.Trim() != txtpwd.Text.Trim()) { MessageBox.Show(FormExpansion.UITextLanguage("messpwderro")); return; }
                // The lookaheads demand at least one ASCII letter and one digit, and the class
                // needs 6 to 20 letters, digits or listed symbols up to a line end; "abc123"
                // passes, while "abcdef" fails for lacking a digit.
                Regex regex = new Regex(@"(?=.*([a-zA-Z].*))(?=.*[0-9].*)[a-zA-Z0-9-*/+.~!@#$%^&*()]{6,20}$",
                                                 RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace);
                if (!regex.Match(txtpwd3.Text).Success) { MessageBox.Show(FormExpansion.UITextLanguage("unregistered")); return; }
                // Rejects a new password whose hash equals the old one, meaning it was not
                // actually changed.
                if (Encrypt.Md5(txtpwd1.Text.Trim(), 32) == Encrypt.Md5(txtpwd3.Text.Trim(), 32)) { MessageBox.Show(FormExpansion.UITextLanguage("Licensing_and_Support")); return; }
                string _stream = string.Empty;
                if (pictureBox_HoverTree.Image != null)
                {
                    Image image = pictureBox_HoverTree.Image;
                    if (offline)
                    {
                        using (MemoryStream mStream = new MemoryStream())
                        {
                            // Offline images are always re-encoded as PNG before base64, whatever
                            // format they were loaded from.
                            image.Save(mStream, ImageFormat.Png);
                            _stream = Convert.ToBase64String(mStream.ToArray());
                        }
                    }
                    else
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            // Online, the image keeps its RawFormat, which is the format of the
                            // file or stream it was loaded from.
                            image.Save(ms, image.RawFormat);
                            _stream = Convert.ToBase64String(ms.ToArray());
                        }
                    }
                }

                // An empty _stream is sent when no image is shown.
                if (userbll.UpdateUserPassword(LoginInfo.User.UserId, txtpwd3.Text, _stream, offline))
                {
                    MessageBox.Show(FormExpansion.UITextLanguage("messsuccess"));
                    Logger.LogStandard(LoginInfo.User.UserName, "Channge Password", FormExpansion.UITextLanguage("Modifysuccess", LoginInfo.User.UserName), LoggerType.Logon, isWriteLogToFile: true);
                    // Settings are saved first, ahead of the Win32.Restart call.
                    LoginInfo.SystemSettings.SaveSystemSettings();  //保存语言配置
                    Win32.Restart();
                }
                else { MessageBox.Show(FormExpansion.UITextLanguage("messpwdfailed")); Logger.LogStandard(LoginInfo.User.UserName, "Channge Password", FormExpansion.UITextLanguage("ModifysuccessErro"), LoggerType.Logon, isWriteLogToFile: true); }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }

        }

        private void Button2_Click(object sender, EventArgs e)
        {
            // The waiting box runs this delegate, which closes the form; closing still passes
            // through Userinfo_FormClosing and can be cancelled there.
            frmWaitingBox box = new frmWaitingBox(delegate (object obj, EventArgs args)
            {
                Close();
                return;
            }, 100, "Plase Wait...", false, false);
            box.StartPosition = FormStartPosition.CenterScreen;
            box.ShowDialog(this);
        }

        #region 密码键盘
        /// <summary>
        /// Places the keypad under the old-password box: with the form at (100,100), x = 100 + 155
        /// - 10 = 245 and y = 100 + 58 + 68 = 226.
        /// </summary>
        private void BtnJpPwd_Click(object sender, EventArgs e)
        {
            //密码键盘 CCWin.SkinControl.PassKey
            PassKey frm = new PassKey(this.Left + txtpwd1.Left - 10, this.Top + txtpwd1.Bottom + 68, txtpwd1.SkinTxt);
            frm.Show(this);
        }
        private void SkinButton1_Click(object sender, EventArgs e)
        {
            //密码键盘 CCWin.SkinControl.PassKey
            PassKey frm = new PassKey(this.Left + txtpwd3.Left - 10, this.Top + txtpwd3.Bottom + 68, txtpwd3.SkinTxt);
            frm.Show(this);
        }

        private void SkinButton2_Click(object sender, EventArgs e)
        {
            //密码键盘 CCWin.SkinControl.PassKey
            PassKey frm = new PassKey(this.Left + txtpwd.Left - 10, this.Top + txtpwd.Bottom + 68, txtpwd.SkinTxt);
            frm.Show(this);
        }
        #endregion
        /// <summary>
        /// 添加头像边框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PnlImgTx_Paint(object sender, PaintEventArgs e)
        {
            // The border is drawn one pixel in from the right and bottom of the clip rectangle so
            // those edges fall inside the drawable area.
            PictureBox panl = (PictureBox)sender;
            Pen Border = new Pen(Color.Gainsboro);
            //矩形
            e.Graphics.DrawRectangle(Border, e.ClipRectangle.X, e.ClipRectangle.Y,
                e.ClipRectangle.Width - 1,
                e.ClipRectangle.Height - 1);
        }

        private void Image_button_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog file = new OpenFileDialog();
                file.Filter = this.IsChinese ? "图片(*.jpg;*.png)|*.jpg;*.png" : "picture(*.jpg;*.png)|*.jpg;*.png";
                // Cancelling leaves FileName empty, so the picture is kept.
                file.ShowDialog();
                if (file.FileName != string.Empty)
                {
                    string img = file.FileName;
                    // The new image only reaches storage when the password is saved, because
                    // Btnsave_Click encodes whatever the picture box shows.
                    pictureBox_HoverTree.Load(img);
                }
            }
            catch (Exception) { throw; }

        }

        private void Userinfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            UserBll bll = new UserBll();
            try
            {
                //判断密码
                if ((Convert.ToDateTime(bll.GetUserById(LoginInfo.User.UserId, offline).last_pwd_update_time).AddDays(LoginInfo.PasswordExpireDay) - DateTime.Now).TotalMinutes <= 0)
                {
                    MessageBox.Show(FormExpansion.UITextLanguage("password_reset_form"));
                    e.Cancel = true;
                }
            }
            catch (Exception) { }
        }

        private void SkinButton3_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// 密码键盘问题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabControl1_Selected(object sender, TabControlEventArgs e)
        {
            if (e.TabPage.Name == "tabpwd")
            {
                // Focuses the inner text box as well as its wrapper, so typed keys and the keypad
                // both go to the old-password field.
                this.txtpwd1.SkinTxt.Focus();
                this.txtpwd1.Focus();
            }
        }

        #region Windows 窗体设计器生成的代码

        private IContainer components;
        private TabControl tabControl1;
        private TabPage tabinfo;
        private Label labtime;
        private Label label_greattime;
        private Label label_fullname;
        private Label label_name;
        private TabPage tabpwd;
        private Label label_newpwd2;
        private Label label_newpwd1;
        private Label label_pwdlast;
        private SkinButton btn_exit;
        private SkinButton Passwordsave;
        /// <summary>
        /// txtpwd is the confirmation box, txtpwd3 is the new password and txtpwd1 is the old
        /// password, matching their labels by vertical position.
        /// </summary>
        private SkinTextBox txtpwd;
        private SkinTextBox txtpwd3;
        private SkinTextBox txtpwd1;
        private SkinButton skinButton2;
        private SkinButton skinButton1;
        private SkinButton btnJpPwd;
        private SkinTextBox txtname;
        private SkinTextBox txtusername;
        private PictureBox pictureBox_HoverTree;
        private SkinButton Image_button;
        private SkinButton closerAdd;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the info tab and the password tab, and wires Load, FormClosing, tab selection,
        /// the button clicks and the avatar paint handler to the methods above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Userinfo));
            this.tabControl1 = new TabControl();
            this.tabinfo = new TabPage();
            this.closerAdd = new SkinButton();
            this.txtname = new SkinTextBox();
            this.txtusername = new SkinTextBox();
            this.labtime = new Label();
            this.label_greattime = new Label();
            this.label_fullname = new Label();
            this.label_name = new Label();
            this.tabpwd = new TabPage();
            this.pictureBox_HoverTree = new PictureBox();
            this.Image_button = new SkinButton();
            this.skinButton2 = new SkinButton();
            this.skinButton1 = new SkinButton();
            this.btnJpPwd = new SkinButton();
            this.txtpwd = new SkinTextBox();
            this.txtpwd3 = new SkinTextBox();
            this.txtpwd1 = new SkinTextBox();
            this.btn_exit = new SkinButton();
            this.Passwordsave = new SkinButton();
            this.label_newpwd2 = new Label();
            this.label_newpwd1 = new Label();
            this.label_pwdlast = new Label();
            this.tabControl1.SuspendLayout();
            this.tabinfo.SuspendLayout();
            this.tabpwd.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox_HoverTree)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabinfo);
            this.tabControl1.Controls.Add(this.tabpwd);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Padding = new Point(10, 8);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(584, 307);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.Selected += new TabControlEventHandler(this.TabControl1_Selected);
            // 
            // tabinfo
            // 
            this.tabinfo.BackColor = Color.White;
            this.tabinfo.Controls.Add(this.closerAdd);
            this.tabinfo.Controls.Add(this.txtname);
            this.tabinfo.Controls.Add(this.txtusername);
            this.tabinfo.Controls.Add(this.labtime);
            this.tabinfo.Controls.Add(this.label_greattime);
            this.tabinfo.Controls.Add(this.label_fullname);
            this.tabinfo.Controls.Add(this.label_name);
            this.tabinfo.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tabinfo.Location = new Point(4, 34);
            this.tabinfo.Name = "tabinfo";
            this.tabinfo.Padding = new Padding(3);
            this.tabinfo.Size = new Size(576, 269);
            this.tabinfo.TabIndex = 0;
            this.tabinfo.Text = "用户信息";
            // 
            // closerAdd
            // 
            this.closerAdd.BackColor = Color.Transparent;
            this.closerAdd.BaseColor = Color.FromArgb(91, 169, 213);
            this.closerAdd.ControlState = ControlState.Normal;
            this.closerAdd.DownBack = ((Image)(resources.GetObject("closerAdd.DownBack")));
            this.closerAdd.DrawType = DrawStyle.Img;
            this.closerAdd.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.closerAdd.ForeColor = Color.FromArgb(0, 27, 47);
            this.closerAdd.Location = new Point(414, 228);
            this.closerAdd.MouseBack = ((Image)(resources.GetObject("closerAdd.MouseBack")));
            this.closerAdd.Name = "closerAdd";
            this.closerAdd.NormlBack = ((Image)(resources.GetObject("closerAdd.NormlBack")));
            this.closerAdd.Palace = true;
            this.closerAdd.Size = new Size(97, 25);
            this.closerAdd.TabIndex = 106;
            this.closerAdd.Text = "退出";
            this.closerAdd.UseVisualStyleBackColor = false;
            this.closerAdd.Click += new EventHandler(this.SkinButton3_Click);
            // 
            // txtname
            // 
            this.txtname.BackColor = Color.Transparent;
            this.txtname.DownBack = null;
            this.txtname.Icon = null;
            this.txtname.IconIsButton = false;
            this.txtname.IconMouseState = ControlState.Normal;
            this.txtname.IsPasswordChat = '\0';
            this.txtname.IsSystemPasswordChar = false;
            this.txtname.Lines = new string[0];
            this.txtname.Location = new Point(37, 138);
            this.txtname.Margin = new Padding(0);
            this.txtname.MaxLength = 32767;
            this.txtname.MinimumSize = new Size(28, 28);
            this.txtname.MouseBack = null;
            this.txtname.MouseState = ControlState.Normal;
            this.txtname.Multiline = false;
            this.txtname.Name = "txtname";
            this.txtname.NormlBack = null;
            this.txtname.Padding = new Padding(5);
            this.txtname.ReadOnly = true;
            this.txtname.ScrollBars = ScrollBars.None;
            this.txtname.Size = new Size(182, 28);
            this.txtname.SkinTxt.BorderStyle = BorderStyle.None;
            this.txtname.SkinTxt.Dock = DockStyle.Fill;
            this.txtname.SkinTxt.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtname.SkinTxt.Location = new Point(5, 5);
            this.txtname.SkinTxt.Name = "BaseText";
            this.txtname.SkinTxt.ReadOnly = true;
            this.txtname.SkinTxt.Size = new Size(172, 15);
            this.txtname.SkinTxt.TabIndex = 0;
            this.txtname.SkinTxt.WaterColor = Color.FromArgb(127, 127, 127);
            this.txtname.SkinTxt.WaterText = "";
            this.txtname.TabIndex = 9;
            this.txtname.TextAlign = HorizontalAlignment.Left;
            this.txtname.WaterColor = Color.FromArgb(127, 127, 127);
            this.txtname.WaterText = "";
            this.txtname.WordWrap = true;
            // 
            // txtusername
            // 
            this.txtusername.BackColor = Color.Transparent;
            this.txtusername.DownBack = null;
            this.txtusername.Icon = null;
            this.txtusername.IconIsButton = false;
            this.txtusername.IconMouseState = ControlState.Normal;
            this.txtusername.IsPasswordChat = '\0';
            this.txtusername.IsSystemPasswordChar = false;
            this.txtusername.Lines = new string[0];
            this.txtusername.Location = new Point(37, 54);
            this.txtusername.Margin = new Padding(0);
            this.txtusername.MaxLength = 32767;
            this.txtusername.MinimumSize = new Size(28, 28);
            this.txtusername.MouseBack = null;
            this.txtusername.MouseState = ControlState.Normal;
            this.txtusername.Multiline = false;
            this.txtusername.Name = "txtusername";
            this.txtusername.NormlBack = null;
            this.txtusername.Padding = new Padding(5);
            this.txtusername.ReadOnly = true;
            this.txtusername.ScrollBars = ScrollBars.None;
            this.txtusername.Size = new Size(182, 28);
            this.txtusername.SkinTxt.BorderStyle = BorderStyle.None;
            this.txtusername.SkinTxt.Dock = DockStyle.Fill;
            this.txtusername.SkinTxt.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtusername.SkinTxt.Location = new Point(5, 5);
            this.txtusername.SkinTxt.Name = "BaseText";
            this.txtusername.SkinTxt.ReadOnly = true;
            this.txtusername.SkinTxt.Size = new Size(172, 15);
            this.txtusername.SkinTxt.TabIndex = 0;
            this.txtusername.SkinTxt.WaterColor = Color.FromArgb(127, 127, 127);
            this.txtusername.SkinTxt.WaterText = "";
            this.txtusername.TabIndex = 8;
            this.txtusername.TextAlign = HorizontalAlignment.Left;
            this.txtusername.WaterColor = Color.FromArgb(127, 127, 127);
            this.txtusername.WaterText = "";
            this.txtusername.WordWrap = true;
            // 
            // labtime
            // 
            this.labtime.AutoSize = true;
            this.labtime.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labtime.Location = new Point(35, 221);
            this.labtime.Name = "labtime";
            this.labtime.Size = new Size(35, 15);
            this.labtime.TabIndex = 5;
            this.labtime.Text = "2019";
            this.labtime.Visible = false;
            // 
            // label_greattime
            // 
            this.label_greattime.AutoSize = true;
            this.label_greattime.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_greattime.Location = new Point(35, 187);
            this.label_greattime.Name = "label_greattime";
            this.label_greattime.Size = new Size(67, 15);
            this.label_greattime.TabIndex = 4;
            this.label_greattime.Text = "加入时间：";
            this.label_greattime.Visible = false;
            // 
            // label_fullname
            // 
            this.label_fullname.AutoSize = true;
            this.label_fullname.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_fullname.Location = new Point(35, 102);
            this.label_fullname.Name = "label_fullname";
            this.label_fullname.Size = new Size(67, 15);
            this.label_fullname.TabIndex = 2;
            this.label_fullname.Text = "用户全名：";
            // 
            // label_name
            // 
            this.label_name.AutoSize = true;
            this.label_name.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_name.Location = new Point(35, 21);
            this.label_name.Name = "label_name";
            this.label_name.Size = new Size(55, 15);
            this.label_name.TabIndex = 0;
            this.label_name.Text = "用户名：";
            // 
            // tabpwd
            // 
            this.tabpwd.Controls.Add(this.pictureBox_HoverTree);
            this.tabpwd.Controls.Add(this.Image_button);
            this.tabpwd.Controls.Add(this.skinButton2);
            this.tabpwd.Controls.Add(this.skinButton1);
            this.tabpwd.Controls.Add(this.btnJpPwd);
            this.tabpwd.Controls.Add(this.txtpwd);
            this.tabpwd.Controls.Add(this.txtpwd3);
            this.tabpwd.Controls.Add(this.txtpwd1);
            this.tabpwd.Controls.Add(this.btn_exit);
            this.tabpwd.Controls.Add(this.Passwordsave);
            this.tabpwd.Controls.Add(this.label_newpwd2);
            this.tabpwd.Controls.Add(this.label_newpwd1);
            this.tabpwd.Controls.Add(this.label_pwdlast);
            this.tabpwd.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tabpwd.Location = new Point(4, 34);
            this.tabpwd.Name = "tabpwd";
            this.tabpwd.Size = new Size(576, 269);
            this.tabpwd.TabIndex = 1;
            this.tabpwd.Text = "修改密码";
            this.tabpwd.UseVisualStyleBackColor = true;
            // 
            // pictureBox_HoverTree
            // 
            this.pictureBox_HoverTree.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox_HoverTree.Location = new Point(409, 30);
            this.pictureBox_HoverTree.Name = "pictureBox_HoverTree";
            this.pictureBox_HoverTree.Size = new Size(137, 133);
            this.pictureBox_HoverTree.TabIndex = 122;
            this.pictureBox_HoverTree.TabStop = false;
            this.pictureBox_HoverTree.Paint += new PaintEventHandler(this.PnlImgTx_Paint);
            // 
            // Image_button
            // 
            this.Image_button.BackColor = Color.Transparent;
            this.Image_button.BaseColor = Color.FromArgb(91, 169, 213);
            this.Image_button.ControlState = ControlState.Normal;
            this.Image_button.DownBack = ((Image)(resources.GetObject("Image_button.DownBack")));
            this.Image_button.DrawType = DrawStyle.Img;
            this.Image_button.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Image_button.ForeColor = Color.FromArgb(0, 27, 47);
            this.Image_button.Location = new Point(409, 181);
            this.Image_button.MouseBack = ((Image)(resources.GetObject("Image_button.MouseBack")));
            this.Image_button.Name = "Image_button";
            this.Image_button.NormlBack = ((Image)(resources.GetObject("Image_button.NormlBack")));
            this.Image_button.Palace = true;
            this.Image_button.Size = new Size(137, 24);
            this.Image_button.TabIndex = 121;
            this.Image_button.Text = "添加头像";
            this.Image_button.UseVisualStyleBackColor = false;
            this.Image_button.Click += new EventHandler(this.Image_button_Click);
            // 
            // skinButton2
            // 
            this.skinButton2.BackColor = Color.White;
            this.skinButton2.BackgroundImageLayout = ImageLayout.None;
            this.skinButton2.BaseColor = Color.FromArgb(24, 21, 26);
            this.skinButton2.ControlState = ControlState.Normal;
            this.skinButton2.Cursor = Cursors.Hand;
            this.skinButton2.DownBack = ((Image)(resources.GetObject("skinButton2.DownBack")));
            this.skinButton2.DrawType = DrawStyle.Img;
            this.skinButton2.Location = new Point(364, 140);
            this.skinButton2.Margin = new Padding(0);
            this.skinButton2.MouseBack = ((Image)(resources.GetObject("skinButton2.MouseBack")));
            this.skinButton2.Name = "skinButton2";
            this.skinButton2.NormlBack = ((Image)(resources.GetObject("skinButton2.NormlBack")));
            this.skinButton2.Size = new Size(15, 16);
            this.skinButton2.TabIndex = 111;
            this.skinButton2.UseVisualStyleBackColor = false;
            this.skinButton2.Click += new EventHandler(this.SkinButton2_Click);
            // 
            // skinButton1
            // 
            this.skinButton1.BackColor = Color.White;
            this.skinButton1.BackgroundImageLayout = ImageLayout.None;
            this.skinButton1.BaseColor = Color.FromArgb(24, 21, 26);
            this.skinButton1.ControlState = ControlState.Normal;
            this.skinButton1.Cursor = Cursors.Hand;
            this.skinButton1.DownBack = ((Image)(resources.GetObject("skinButton1.DownBack")));
            this.skinButton1.DrawType = DrawStyle.Img;
            this.skinButton1.Location = new Point(364, 83);
            this.skinButton1.Margin = new Padding(0);
            this.skinButton1.MouseBack = ((Image)(resources.GetObject("skinButton1.MouseBack")));
            this.skinButton1.Name = "skinButton1";
            this.skinButton1.NormlBack = ((Image)(resources.GetObject("skinButton1.NormlBack")));
            this.skinButton1.Size = new Size(15, 16);
            this.skinButton1.TabIndex = 110;
            this.skinButton1.UseVisualStyleBackColor = false;
            this.skinButton1.Click += new EventHandler(this.SkinButton1_Click);
            // 
            // btnJpPwd
            // 
            this.btnJpPwd.BackColor = Color.White;
            this.btnJpPwd.BackgroundImageLayout = ImageLayout.None;
            this.btnJpPwd.BaseColor = Color.FromArgb(24, 21, 26);
            this.btnJpPwd.ControlState = ControlState.Normal;
            this.btnJpPwd.Cursor = Cursors.Hand;
            this.btnJpPwd.DownBack = ((Image)(resources.GetObject("btnJpPwd.DownBack")));
            this.btnJpPwd.DrawType = DrawStyle.Img;
            this.btnJpPwd.Location = new Point(364, 33);
            this.btnJpPwd.Margin = new Padding(0);
            this.btnJpPwd.MouseBack = ((Image)(resources.GetObject("btnJpPwd.MouseBack")));
            this.btnJpPwd.Name = "btnJpPwd";
            this.btnJpPwd.NormlBack = ((Image)(resources.GetObject("btnJpPwd.NormlBack")));
            this.btnJpPwd.Size = new Size(15, 16);
            this.btnJpPwd.TabIndex = 109;
            this.btnJpPwd.UseVisualStyleBackColor = false;
            this.btnJpPwd.Click += new EventHandler(this.BtnJpPwd_Click);
            // 
            // txtpwd
            // 
            this.txtpwd.BackColor = Color.Transparent;
            this.txtpwd.DownBack = null;
            this.txtpwd.Icon = null;
            this.txtpwd.IconIsButton = false;
            this.txtpwd.IconMouseState = ControlState.Normal;
            this.txtpwd.IsPasswordChat = '*';
            this.txtpwd.IsSystemPasswordChar = false;
            this.txtpwd.Lines = new string[0];
            this.txtpwd.Location = new Point(155, 135);
            this.txtpwd.Margin = new Padding(0);
            this.txtpwd.MaxLength = 32767;
            this.txtpwd.MinimumSize = new Size(28, 28);
            this.txtpwd.MouseBack = null;
            this.txtpwd.MouseState = ControlState.Normal;
            this.txtpwd.Multiline = false;
            this.txtpwd.Name = "txtpwd";
            this.txtpwd.NormlBack = null;
            this.txtpwd.Padding = new Padding(5);
            this.txtpwd.ReadOnly = false;
            this.txtpwd.ScrollBars = ScrollBars.None;
            this.txtpwd.Size = new Size(180, 28);
            this.txtpwd.SkinTxt.BorderStyle = BorderStyle.None;
            this.txtpwd.SkinTxt.Dock = DockStyle.Fill;
            this.txtpwd.SkinTxt.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtpwd.SkinTxt.Location = new Point(5, 5);
            this.txtpwd.SkinTxt.Name = "BaseText";
            this.txtpwd.SkinTxt.PasswordChar = '*';
            this.txtpwd.SkinTxt.Size = new Size(170, 15);
            this.txtpwd.SkinTxt.TabIndex = 0;
            this.txtpwd.SkinTxt.WaterColor = Color.FromArgb(127, 127, 127);
            this.txtpwd.SkinTxt.WaterText = "";
            this.txtpwd.TabIndex = 108;
            this.txtpwd.TextAlign = HorizontalAlignment.Left;
            this.txtpwd.WaterColor = Color.FromArgb(127, 127, 127);
            this.txtpwd.WaterText = "";
            this.txtpwd.WordWrap = true;
            // 
            // txtpwd3
            // 
            this.txtpwd3.BackColor = Color.Transparent;
            this.txtpwd3.DownBack = null;
            this.txtpwd3.Icon = null;
            this.txtpwd3.IconIsButton = false;
            this.txtpwd3.IconMouseState = ControlState.Normal;
            this.txtpwd3.IsPasswordChat = '*';
            this.txtpwd3.IsSystemPasswordChar = false;
            this.txtpwd3.Lines = new string[0];
            this.txtpwd3.Location = new Point(155, 82);
            this.txtpwd3.Margin = new Padding(0);
            this.txtpwd3.MaxLength = 32767;
            this.txtpwd3.MinimumSize = new Size(28, 28);
            this.txtpwd3.MouseBack = null;
            this.txtpwd3.MouseState = ControlState.Normal;
            this.txtpwd3.Multiline = false;
            this.txtpwd3.Name = "txtpwd3";
            this.txtpwd3.NormlBack = null;
            this.txtpwd3.Padding = new Padding(5);
            this.txtpwd3.ReadOnly = false;
            this.txtpwd3.ScrollBars = ScrollBars.None;
            this.txtpwd3.Size = new Size(180, 28);
            this.txtpwd3.SkinTxt.BorderStyle = BorderStyle.None;
            this.txtpwd3.SkinTxt.Dock = DockStyle.Fill;
            this.txtpwd3.SkinTxt.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtpwd3.SkinTxt.Location = new Point(5, 5);
            this.txtpwd3.SkinTxt.Name = "BaseText";
            this.txtpwd3.SkinTxt.PasswordChar = '*';
            this.txtpwd3.SkinTxt.Size = new Size(170, 15);
            this.txtpwd3.SkinTxt.TabIndex = 0;
            this.txtpwd3.SkinTxt.WaterColor = Color.FromArgb(127, 127, 127);
            this.txtpwd3.SkinTxt.WaterText = "";
            this.txtpwd3.TabIndex = 107;
            this.txtpwd3.TextAlign = HorizontalAlignment.Left;
            this.txtpwd3.WaterColor = Color.FromArgb(127, 127, 127);
            this.txtpwd3.WaterText = "";
            this.txtpwd3.WordWrap = true;
            // 
            // txtpwd1
            // 
            this.txtpwd1.BackColor = Color.Transparent;
            this.txtpwd1.DownBack = null;
            this.txtpwd1.Icon = null;
            this.txtpwd1.IconIsButton = false;
            this.txtpwd1.IconMouseState = ControlState.Normal;
            this.txtpwd1.IsPasswordChat = '*';
            this.txtpwd1.IsSystemPasswordChar = false;
            this.txtpwd1.Lines = new string[0];
            this.txtpwd1.Location = new Point(155, 30);
            this.txtpwd1.Margin = new Padding(0);
            this.txtpwd1.MaxLength = 32767;
            this.txtpwd1.MinimumSize = new Size(28, 28);
            this.txtpwd1.MouseBack = null;
            this.txtpwd1.MouseState = ControlState.Normal;
            this.txtpwd1.Multiline = false;
            this.txtpwd1.Name = "txtpwd1";
            this.txtpwd1.NormlBack = null;
            this.txtpwd1.Padding = new Padding(5);
            this.txtpwd1.ReadOnly = false;
            this.txtpwd1.ScrollBars = ScrollBars.None;
            this.txtpwd1.Size = new Size(180, 28);
            this.txtpwd1.SkinTxt.BorderStyle = BorderStyle.None;
            this.txtpwd1.SkinTxt.Dock = DockStyle.Fill;
            this.txtpwd1.SkinTxt.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtpwd1.SkinTxt.Location = new Point(5, 5);
            this.txtpwd1.SkinTxt.Name = "BaseText";
            this.txtpwd1.SkinTxt.PasswordChar = '*';
            this.txtpwd1.SkinTxt.Size = new Size(170, 15);
            this.txtpwd1.SkinTxt.TabIndex = 0;
            this.txtpwd1.SkinTxt.WaterColor = Color.FromArgb(127, 127, 127);
            this.txtpwd1.SkinTxt.WaterText = "";
            this.txtpwd1.TabIndex = 106;
            this.txtpwd1.TextAlign = HorizontalAlignment.Left;
            this.txtpwd1.WaterColor = Color.FromArgb(127, 127, 127);
            this.txtpwd1.WaterText = "";
            this.txtpwd1.WordWrap = true;
            // 
            // btn_exit
            // 
            this.btn_exit.BackColor = Color.Transparent;
            this.btn_exit.BaseColor = Color.FromArgb(91, 169, 213);
            this.btn_exit.ControlState = ControlState.Normal;
            this.btn_exit.DownBack = ((Image)(resources.GetObject("btn_exit.DownBack")));
            this.btn_exit.DrawType = DrawStyle.Img;
            this.btn_exit.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_exit.ForeColor = Color.FromArgb(0, 27, 47);
            this.btn_exit.Location = new Point(282, 224);
            this.btn_exit.MouseBack = ((Image)(resources.GetObject("btn_exit.MouseBack")));
            this.btn_exit.Name = "btn_exit";
            this.btn_exit.NormlBack = ((Image)(resources.GetObject("btn_exit.NormlBack")));
            this.btn_exit.Palace = true;
            this.btn_exit.Size = new Size(97, 37);
            this.btn_exit.TabIndex = 105;
            this.btn_exit.Text = "取消";
            this.btn_exit.UseVisualStyleBackColor = false;
            this.btn_exit.Click += new EventHandler(this.Button2_Click);
            // 
            // Passwordsave
            // 
            this.Passwordsave.BackColor = Color.Transparent;
            this.Passwordsave.BaseColor = Color.FromArgb(91, 169, 213);
            this.Passwordsave.ControlState = ControlState.Normal;
            this.Passwordsave.DownBack = ((Image)(resources.GetObject("Passwordsave.DownBack")));
            this.Passwordsave.DrawType = DrawStyle.Img;
            this.Passwordsave.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Passwordsave.ForeColor = Color.FromArgb(0, 27, 47);
            this.Passwordsave.Location = new Point(15, 224);
            this.Passwordsave.MouseBack = ((Image)(resources.GetObject("Passwordsave.MouseBack")));
            this.Passwordsave.Name = "Passwordsave";
            this.Passwordsave.NormlBack = ((Image)(resources.GetObject("Passwordsave.NormlBack")));
            this.Passwordsave.Palace = true;
            this.Passwordsave.Size = new Size(97, 37);
            this.Passwordsave.TabIndex = 104;
            this.Passwordsave.Text = "保存";
            this.Passwordsave.UseVisualStyleBackColor = false;
            this.Passwordsave.Click += new EventHandler(this.Btnsave_Click);
            // 
            // label_newpwd2
            // 
            this.label_newpwd2.AutoSize = true;
            this.label_newpwd2.Location = new Point(12, 144);
            this.label_newpwd2.Name = "label_newpwd2";
            this.label_newpwd2.Size = new Size(79, 15);
            this.label_newpwd2.TabIndex = 4;
            this.label_newpwd2.Text = "新密码确认：";
            // 
            // label_newpwd1
            // 
            this.label_newpwd1.AutoSize = true;
            this.label_newpwd1.Location = new Point(12, 88);
            this.label_newpwd1.Name = "label_newpwd1";
            this.label_newpwd1.Size = new Size(55, 15);
            this.label_newpwd1.TabIndex = 2;
            this.label_newpwd1.Text = "新密码：";
            // 
            // label_pwdlast
            // 
            this.label_pwdlast.AutoSize = true;
            this.label_pwdlast.Location = new Point(12, 36);
            this.label_pwdlast.Name = "label_pwdlast";
            this.label_pwdlast.Size = new Size(55, 15);
            this.label_pwdlast.TabIndex = 0;
            this.label_pwdlast.Text = "原密码：";
            // 
            // Userinfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(584, 307);
            this.Controls.Add(this.tabControl1);
            this.Cursor = Cursors.Hand;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Userinfo";
            this.Text = "用户信息";
            this.FormClosing += new FormClosingEventHandler(this.Userinfo_FormClosing);
            this.Load += new EventHandler(this.Userinfo_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabinfo.ResumeLayout(false);
            this.tabinfo.PerformLayout();
            this.tabpwd.ResumeLayout(false);
            this.tabpwd.PerformLayout();
            ((ISupportInitialize)(this.pictureBox_HoverTree)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
