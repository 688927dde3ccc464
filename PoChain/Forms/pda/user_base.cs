/*
 * Shows a form that registers an administrator, adds an ordinary user or edits an existing one,
 * depending on the constructor argument, whether the logged-in user has a ViuserID domain, and the
 * SaveMode the caller sets before showing it. FillUserInfo copies an existing row into the
 * controls and locks the identity fields. Btn_saveUser_Click builds a tb_users from the controls,
 * encodes the picture, validates with regular expressions, and then creates or updates the user.
 * Administrator creation goes through a security policy dialog whose callback,
 * RegisterAdministrator, does the actual create and restarts the application. Picture encoding
 * depends on offline mode, and FillUserInfo reverses the offline encoding when it loads a row.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Meltetix;
using Meltetix.Business;
using Meltetix.Data;
using Meltetix.Foundation;
using MeltetixModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using Meltetix.WriteLog;

namespace Meltetix.Forms.pda
{
    public partial class user_base : Form
    {
        /// <summary>
        /// 用户实体
        /// </summary>
        tb_users userInfo = new tb_users();
        /// <summary>
        /// Data access object used for every lookup, existence check, create and update in this
        /// form.
        /// </summary>
        readonly UserBll userbll = new UserBll();
        /// <summary>
        /// Evaluated once when the form is constructed. It decides how the picture is encoded and
        /// decoded, and it is passed to every userbll call.
        /// </summary>
        private readonly bool ShowOffline = LoginInfo.SystemSettings.SysteModel == "离线模式";
        public bool isAdd;
        /// <summary>
        /// The language setting is trimmed before comparison. The result picks dialog text and the
        /// file filter, and it is passed to CreateUser.
        /// </summary>
        private readonly bool isChinese = LoginInfo.SystemSettings.Language.Trim() == "简体中文";

        /// <summary>
        /// 增删改选择菜单
        /// </summary>
        public IsInsert SaveMode;

        /// <summary>
        /// 用户编辑界面
        /// </summary>
        /// <param name="EnumRegis">界面类型</param>
        public user_base(RegisteredChannelListEnum EnumRegis = RegisteredChannelListEnum.Homepage)
        {
            // Must run first, because every following line touches controls it creates.
            InitializeComponent();

            this.UITextLanguage();
            // Stretches loaded pictures so they fill the 149x214 picture box set up in the
            // designer.
            this.pictureBox_HoverTree.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox_HoverTree.BackgroundImageLayout = ImageLayout.Stretch;
            //没有域名时为管理员注册界面
            if (string.IsNullOrEmpty(LoginInfo.User.ViuserID))
            {
                // With no domain, the argument is overridden. Even a Homepage call then gets the
                // administrator registration layout.
                EnumRegis = RegisteredChannelListEnum.Registered;
            }
            // A value that matches neither case keeps the designer defaults: both radio buttons
            // enabled, user checked, and the designer title.
            switch (EnumRegis)
            {
                case RegisteredChannelListEnum.Registered:
                    // Both radio buttons are locked and admin is checked, so ReadUserFromForm
                    // produces type "1".
                    this.SetUserTypeOptions(false, false, true, false);
                    // The title is chosen by comparing the trimmed language setting.
                    this.Text = LoginInfo.SystemSettings.Language.Trim() == "简体中文" ? "管理员注册" : "Register";
                    break;
                case RegisteredChannelListEnum.Homepage:
                    // Both radio buttons are locked and user is checked, so accounts added from
                    // here get type "2".
                    this.SetUserTypeOptions(false, false, false, true);
                    this.Text = LoginInfo.SystemSettings.Language.Trim() == "简体中文" ? "编辑用户" : "Edit User";
                    break;
            }
            // Focus requested before the form is visible may not stick. User_base_Activated
            // repeats this call once the form is active.
            this.txt_username.SkinTxt.Focus();
        }

        /// <summary>
        /// 选择用户属性选项
        /// </summary>
        /// <param name="itemAdmin"></param>
        /// <param name="itemUser"></param>
        /// <param name="itemAdminCheak"></param>
        /// <param name="itemUserCheak"></param>
        private void SetUserTypeOptions(bool itemAdmin, bool itemUser, bool itemAdminCheak, bool itemUserCheak)
        {
            // The first two flags set Enabled and the last two set Checked. Both buttons sit in
            // the same panel, so checking one unchecks the other. If both checked flags are true,
            // rbtn_user, assigned last, wins.
            this.rbtn_admin.Enabled = itemAdmin;
            this.rbtn_user.Enabled = itemUser;
            this.rbtn_admin.Checked = itemAdminCheak;
            this.rbtn_user.Checked = itemUserCheak;
        }

        /// <summary>
        /// 只允许反序列化位图
        /// </summary>
        private sealed class BitmapBinder : SerializationBinder
        {
            /// <summary>
            /// BinaryFormatter calls this for each type named in the stream. Only an exact match on
            /// Bitmap's full type name resolves, and assemblyName is ignored. Any other type throws
            /// SerializationException carrying the type name, which aborts Deserialize in
            /// FillUserInfo.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(Bitmap).FullName)
                {
                    return typeof(Bitmap);
                }
                throw new SerializationException(typeName);
            }
        }

        #region 填充数据
        /// <summary>
        /// 填充用户属性
        /// </summary>
        /// <param name="username"></param>
        public void FillUserInfo(string username)
        {
            DataSet ds = new DataSet();
            // A null domain is sent as an empty string. The caller must pass an existing username,
            // because Rows[0] is read below without checking the row count.
            DataTable dt = userbll.GetUserInfo(username,LoginInfo.User.ViuserID == null ? string.Empty : LoginInfo.User.ViuserID.ToString(), ShowOffline).Tables[0];

            // If the image column is empty, the picture box keeps whatever it already shows.
            if (!string.Empty.Equals(dt.Rows[0]["ImgSrc"].ToString()))
            {
                if (ShowOffline)
                {
                    // Reverses the offline encoding in Btn_saveUser_Click. The steps are: Base64
                    // decode, decompress, read the bytes as UTF-8 text, Base64 decode that text,
                    // then deserialize the bytes into an Image.
                    byte[] bytes = FrmainContent.Decompress(Convert.FromBase64String(dt.Rows[0]["ImgSrc"].ToString().ToString()));
                    var stream = new MemoryStream(Convert.FromBase64String(Encoding.UTF8.GetString(bytes)));
                    var binFormatter = new BinaryFormatter();
                    // The binder limits deserialization to Bitmap, so a stream naming any other
                    // type throws here.
                    binFormatter.Binder = new BitmapBinder();
                    var image = (Image)binFormatter.Deserialize(stream);
                    this.pictureBox_HoverTree.Image = image;
                }
                else
                {
                    try
                    {
                        // PictureBox.Load treats the string as a file path or URL. Any failure is
                        // swallowed, and the box keeps its previous image.
                        this.pictureBox_HoverTree.Load(dt.Rows[0]["ImgSrc"].ToString());
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            this.txt_username.Text = dt.Rows[0]["username"].ToString();
            this.txt_fullname.Text = dt.Rows[0]["fullname"].ToString();
            this.txt_position.Text = dt.Rows[0]["position"].ToString();
            // Only "1" selects admin. Any other value, including an empty one, selects user,
            // mirroring the mapping in ReadUserFromForm.
            if (dt.Rows[0]["type"].ToString() == "1")
            {
                this.rbtn_admin.Checked = true;
            }
            else
            {
                this.rbtn_user.Checked = true;
            }
            //不允许用户修改
            this.txt_username.Enabled = false;
            // Username and user type are locked after loading, so an edit cannot change who the
            // account is or its role.
            this.rbtn_user.Enabled = false;
            this.rbtn_admin.Enabled = false;
        }
        #endregion

        #region 验证
        /// <summary>
        /// 验证输入的数据
        /// </summary>
        /// <param name="isCreate"></param>
        /// <returns></returns>
        public bool CheckUserInfo(bool isCreate)
        {
            // Checks run in a fixed order and stop at the first failure, which shows a tip and
            // returns false.
            try
            {
                // When editing, leaving both password boxes blank skips the password checks below.
                // Typing into either box enforces all of them.
                Boolean passwordEntered = (txt_password.Text != "" || this.txt_confirmPassword.Text != "");
                // When creating, the existence check runs before the empty-name check. It uses the
                // domain text box, so the same username is checked per domain.
                if (isCreate && userbll.ExistsUser(txt_username.Text, skinTextBox1.Text, ShowOffline))
                {
                    Tips.ShowInfo(FormExpansion.UITextLanguage("UserCreate") + "!");
                    txt_username.Focus();
                    return false;
                }

                if (this.txt_username.Text == "")
                {
                    Tips.ShowInfo(FormExpansion.UITextLanguage("UserEmailField"));
                    return false;
                }

                // Only ASCII letters and digits pass. For example, "ab_12" fails here because of
                // the underscore, while "ab12" passes here but fails the length check below.
                if (!CheckUsername(txt_username.Text))
                {
                    Tips.ShowInfo(FormExpansion.UITextLanguage("errorLocation"));
                    return false;
                }

                if (this.txt_username.Text.Length < 5)
                {
                    Tips.ShowInfo(FormExpansion.UITextLanguage("username_length", "5"));
                    return false;
                }


                if (this.txt_fullname.Text == "")
                {
                    Tips.ShowInfo(FormExpansion.UITextLanguage("strDirNameDefault"));
                    this.txt_fullname.Focus();
                    return false;
                }

                // A new user always needs a password. An edit needs one only when either password
                // box has text.
                if (isCreate || passwordEntered)
                {
                    if (this.txt_password.Text == "")
                    {
                        Tips.ShowInfo(FormExpansion.UITextLanguage("report_center"));
                        txt_password.Focus();
                        return false;
                    }

                    // Reuses the username length message key, passing "6" as its argument.
                    if (this.txt_password.Text.Length < 6)
                    {
                        Tips.ShowInfo(FormExpansion.UITextLanguage("username_length", "6"));
                        txt_password.Focus();
                        return false;
                    }

                    if (this.txt_confirmPassword.Text == "")
                    {
                        Tips.ShowInfo(FormExpansion.UITextLanguage("confirm_password"));
                        txt_confirmPassword.Focus();
                        return false;
                    }

                    // Compared exactly, without trimming.
                    if (this.txt_password.Text != this.txt_confirmPassword.Text)
                    {
                        Tips.ShowInfo(FormExpansion.UITextLanguage("preg_match"));
                        txt_confirmPassword.Focus();
                        return false;
                    }
                }

                if (!(this.txt_position.Text.Length > 0))
                {
                    Tips.ShowInfo(FormExpansion.UITextLanguage("position_id"));
                    this.txt_position.Focus();
                    return false;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 用户名是否只含字母和数字
        /// </summary>
        /// <param name="username"></param>
        /// <returns></returns>
        private bool CheckUsername(string username)
        {
            // An empty string returns true because the loop never runs. Emptiness is checked
            // separately in CheckUserInfo.
            for (int i = 0; i < username.Length; i++)
            {
                char character = username[i];
                if (!((character >= 'a' && character <= 'z') || (character >= 'A' && character <= 'Z') || (character >= '0' && character <= '9')))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 限制字数
        /// </summary>
        /// <param name="limitation"></param>
        /// <param name="lenght"></param>
        /// <returns></returns>
        private bool LengthCheck(string limitation, int lenght)
        {
            // Returns true only when the text is longer than the limit. For example, ("abcdef", 5)
            // gives true and ("abc", 5) gives false.
            if (limitation.Length <= lenght)
            {
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Passed to SecurityPolicyDialog as its StrategyJson callback and invoked with the policy
        /// text it produces. It relies on the userInfo field that Btn_saveUser_Click filled before
        /// opening the dialog.
        /// </summary>
        private void RegisterAdministrator(string Json)
        {
            try
            {
                // Choosing Cancel does nothing, and the dialog and this form stay open.
                if (MessageBox.Show(isChinese ? "确定注册管理员?" : "Sure to register administrator? ", "",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                {
                    // Creates the administrator together with the policy JSON received from the
                    // dialog.
                    if (!userbll.CreateUser(userInfo, isChinese, Json, ShowOffline))
                    {
                        Tips.ShowInfo(FormExpansion.UITextLanguage("user_RestoreBackup"));
                    }
                    else
                    {
                        MessageBox.Show(FormExpansion.UITextLanguage("btn_sys_Save"));
                        // Only type "1" users reach this method, so the actor logged here is
                        // always "System".
                        Logger.LogStandard(userInfo.type == "1" ? "System" : LoginInfo.User.UserName, "Add User",
                            userInfo.type == "2" ? string.Format(FormExpansion.UITextLanguage("Ordinary_user_failed", userInfo.username.Trim())) : FormExpansion.UITextLanguage("add_admin", userInfo.username.Trim()),
                            LoggerType.Operate);

                        // In offline mode, the domain text is also passed to UserZhuCe after a
                        // successful create.
                        if (ShowOffline)
                        {
                            userbll.UserZhuCe (skinTextBox1.Text);
                        }

                        // Restarts the application after a successful registration.
                        Win32.Restart();
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are only reported, and the form stays open.
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// 保存用户
        /// </summary>
        private void Btn_saveUser_Click(object sender, EventArgs e)
        {
            // Stored in the field rather than a local, so RegisterAdministrator can read it when
            // the policy dialog calls back.
            userInfo = ReadUserFromForm();
            string Image_data = string.Empty;

            if (this.pictureBox_HoverTree.Image != null)
            {
                // The picture is scaled to 300x300 before encoding, whatever its displayed size.
                Image image = Online_mode.GetOutputSizeImage(this.pictureBox_HoverTree.Image, new Size(300, 300));
                if (!ShowOffline)
                {
                    // Online encoding is the PNG bytes as Base64 text.
                    using (MemoryStream ms = new MemoryStream())
                    {
                        image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                        Image_data = Convert.ToBase64String(ms.ToArray());
                    }
                }
                else
                {
                    // Offline encoding is a BinaryFormatter stream as Base64, whose UTF-8 bytes
                    // are compressed and Base64 encoded again. FillUserInfo undoes these steps in
                    // reverse order.
                    var binFormatter = new BinaryFormatter();
                    MemoryStream stream = new MemoryStream();
                    binFormatter.Serialize(stream, image);
                    Image_data = Convert.ToBase64String(stream.GetBuffer());
                    Image_data = Convert.ToBase64String(Online_mode.Compress(Encoding.UTF8.GetBytes(Image_data.ToString())));
                }
            }
            // Stays an empty string when the picture box has no image.
            this.userInfo.ImgSrc = Image_data;

            //用户名验证 规定4-16位字符、数字、（_）和（-）
            Regex r = new Regex("^[a-zA-Z0-9_-]{4,16}$", RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace);

            //（?=.*([a-zA-Z].*))  匹配字母
            //(?=.*[0-9].*)      匹配数字
            Regex password = new Regex("(?=.*([a-zA-Z].*))(?=.*[0-9].*)[a-zA-Z0-9-*/+.~!@#$%^&*()]{6,20}$", RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace);
            // Tested on the trimmed text, the same value that ReadUserFromForm stores as the
            // username.
            if (!r.Match(this.txt_username.Text.Trim()).Success)
            {
                MessageBox.Show(FormExpansion.UITextLanguage("WFComplexity"));
                return;
            }
            if (string.IsNullOrEmpty(userInfo.fullname))
            {
                Tips.ShowInfo(FormExpansion.UITextLanguage("strDirNameDefault"));
                return;
            }
            // Runs in Update mode too, so saving an edit always requires a valid password in both
            // boxes.
            if (!password.Match(this.txt_password.Text).Success)
            {
                MessageBox.Show(FormExpansion.UITextLanguage("InvalidPasswordException"));
                return;
            }
            if (this.txt_confirmPassword.Text.Trim() == string.Empty)
            {
                Tips.ShowInfo(FormExpansion.UITextLanguage("confirm_password"));
                this.txt_confirmPassword.Focus();
                return;
            }
            // The stored password is untrimmed, while the confirmation is trimmed before
            // comparison.
            if (userInfo.password != this.txt_confirmPassword.Text.Trim())
            {
                Tips.ShowInfo(FormExpansion.UITextLanguage("preg_match"));
                this.txt_confirmPassword.Focus();
                return;
            }
            if (string.IsNullOrEmpty(userInfo.position))
            {
                Tips.ShowInfo(FormExpansion.UITextLanguage("position_id"));
                return;
            }
            // The domain must be 4 to 10 characters from the same set as usernames.
            Regex domainPattern = new Regex("^[a-zA-Z0-9_-]{4,10}$", RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace);
            // In edit or add mode, User_base_Load has already filled and locked this box with the
            // current domain, so that value is what gets tested.
            if (!domainPattern.Match(this.skinTextBox1.Text).Success)
            {
                MessageBox.Show(FormExpansion.UITextLanguage("AddSubordinateUnitInfo"));
                return;
            }

            // This duplicate check runs only when creating and when the user radio button is not
            // checked. Ordinary user creation relies on the result of CreateUser instead.
            if (SaveMode == IsInsert.Create && !this.rbtn_user.Checked && userbll.ExistsUser(userInfo.username.Trim(), this.skinTextBox1.Text, ShowOffline))
            {
                MessageBox.Show(FormExpansion.UITextLanguage("user_RestoreBackup"));
                return;
            };
            if (SaveMode == IsInsert.Create)
            {
                //管理员注册
                if (userInfo.type == "1")
                {
                    // The dialog receives the new user's domain. Creation happens only if the
                    // dialog invokes RegisterAdministrator.
                    Forms.PassWord.SecurityPolicyDialog sha = new Forms.PassWord.SecurityPolicyDialog(userInfo.ViuserID.ToString());

                    sha.StrategyJson = RegisterAdministrator;
                    sha.StartPosition = FormStartPosition.CenterParent;
                    // Blocks until the dialog closes. Execution then falls through to Close below
                    // whether or not registration happened.
                    sha.ShowDialog();
                }
                else
                {
                    // Ordinary users are created with an empty policy JSON. On failure, the method
                    // returns early and the form stays open.
                    if (!userbll.CreateUser(userInfo, isChinese, "", ShowOffline))
                    {
                        Tips.ShowInfo(FormExpansion.UITextLanguage("sys_save_err12351"));
                        return;
                    }
                    else
                    {
                        Tips.ShowInfo(FormExpansion.UITextLanguage("sys_save42112"));
                        Logger.LogStandard(userInfo.type == "1" ? "System" : LoginInfo.User.UserName, "Add User",
                       userInfo.type == "2" ? string.Format(FormExpansion.UITextLanguage("Ordinary_user_failed", userInfo.username.Trim())) : FormExpansion.UITextLanguage("add_admin", userInfo.username.Trim()),
                       LoggerType.Operate);
                    }
                }

            }
            // Update writes the log entry right after calling UpdateUser, without examining any
            // result.
            if (SaveMode == IsInsert.Update)
            {
                userbll.UpdateUser(userInfo, ShowOffline);
                Logger.LogStandard(LoginInfo.User.UserName, "Revise User",
                FormExpansion.UITextLanguage("update_user", userInfo.username.Trim()),
                LoggerType.Operate);
            }
            // Reached by every path that passed validation without returning early, including
            // after the policy dialog closes.
            this.Close();
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        private void Btn_cancel_Click(object sender, EventArgs e)
        {

            // Closes without reading or saving anything.
            this.Close();
        }

        private void BtnJpPwd_Click(object sender, EventArgs e)
        {
            // Opens an on-screen key panel at screen coordinates derived from the form's position
            // and the password box's edges. It is tied to the inner text box, which receives the
            // typed keys.
            CCWin.SkinControl.PassKey pk = new CCWin.SkinControl.PassKey(this.Left +
            this.txt_password.Left - 10,
            this.Top + this.txt_password.Bottom + 65, this.txt_password.SkinTxt);
            pk.Show(this);
        }

        private void SkinButton1_Click(object sender, EventArgs e)
        {
            // Same as BtnJpPwd_Click, but positioned under and typing into the confirmation box.
            CCWin.SkinControl.PassKey pk = new CCWin.SkinControl.PassKey(this.Left +
            this.txt_confirmPassword.Left - 10,
            this.Top + this.txt_confirmPassword.Bottom + 65, this.txt_confirmPassword.SkinTxt);
            pk.Show(this);
        }

        private void User_base_Load(object sender, EventArgs e)
        {
            //如果域名不为空  添加用户屏蔽域名输入
            if (!string.IsNullOrEmpty(LoginInfo.User.ViuserID))
            {
                // When a domain already exists, the domain field is locked and filled with it, so
                // added users land in the logged-in user's domain.
                this.skinTextBox1.Enabled = this.sddSubordinateUnitinfo.Enabled = false;
                this.skinTextBox1.Text = LoginInfo.User.ViuserID;
            }

            // Only Insert mode shows the built-in default picture.
            if (SaveMode == IsInsert.Insert)
            {
                StringBuilder sb = new StringBuilder();

                // Embedded image data in Base64 form, decoded into a bitmap below.
                sb.Append("iVBORw0KGgoAAAANSUhEUgAAAgAAAAIACAYAAAD0eNT6AAAACXBIWXMAAAsSAAALEgHS3X78AAAbSklEQVR4nO3diW4UV9oG4B7HYGwW20IIoSj3fyO5k9EoihCyCbth+H+9nRTTgJdeqrrO8jxSi0URMT6H+t6z1r9+//33/1sAAF050NwA0B8BAAA6JAAAQIcEAADokAAAAB0SAACgQwIAAHRIAACADgkAANAhAQAAOiQAAECHBAAA6JAAAAAdEgAAoEMCAAB0SAAAgA4JAADQIQEAADokAABAhwQAAOiQAAAAHRIAAKBDAgAAdEgAAIAOCQAA0CEBAAA6JAAAQIcEAADokAAAAB0SAACgQwIAAHRIAACADgkAANAhAQAAOiQAAECHBAAA6JAAAAAdEgAAoEMCAAB0SAAAgA4JAADQIQEAADokAABAhwQAAOiQAAAAHRIAAKBDAgAAdEgAAIAOCQAA0CEBAAA6JAAAQIcEAADokAAAAB0SAACgQwIAAHRIAACADh1qdGjHwcHB4v79+4vDw8PFvXv3vv068nv5bOrLly/LT1xdXS2+fv26+Pz58/L3hl8D9REAoFIPHjxYFvejo6NlYc+vp7AaHG76f3z8+HEZCD59+rQMBfk1UDYBACqQkXyK7/Hx8bLoT1XstzV8PY8ePfr2JyQEJAx8+PBh+XMzBVAWAQAKlUL/8OHDxcnJybdp/JokFOTz5MmT5VedMPD+/fvFu3fvlj8H5iUAQEFSMIeiv816fckSYvI5OztbLhcMYcByAcxDAICZpSg+fvy4yaJ/k/w9MzOQzxAG3rx5Y2YA9kgAgBlkTT8F//T0tMrp/TGthoEEgNevXy8DgT0DMC0BAPYoxe78/HxZ/BMC+F7C0LNnz5bFPyHg4uLi2xFEYFwCAOxB1vYz2k/h524JRzlRkE+CQGYF7BWAcQkAMKEU/oz4Szu2V5OEpnwSADIjIAjAOAQAmIDCP758L1+8eCEIwEgEABhR1vifPn1qqn9CQxDI0sCrV6/sEYAtCQAwgqxZZ40/Z9zZj2Fp4PLycrlHwKkB2IwAADtKEcrOdbv655HQlSOEL1++XM4KAOsRAGBLme5P4bfOP7+Er+fPny/3BSQIWBaAuxmywBYy4vz1118V/8KkPdIuw/sHgJuZAYANGPWXL7MB2YiZdyqYDYCbmQGANWWt36i/HsNsgBMZcD0zAHCHYUS5+q576jDsDXj79u3yyKCTAvA/AgDcIlP+KSC9v7CndglvacM///zTkgD8wxIA3GCYQlb825B2tIQD/yMAwDWyizy3zTnb35a0Z9rVKQEQAOAn2eWfNX/alfZNO0PP7AGAf2R0mKJg13gfsi8gbZ6jgjYH0iMzALAyNaz49yXtbamHXun1dG8o/jb79SntLgTQIz2erin+LIQAOqW30y3Fn1VCAL3R0+mS4s91hAB6opfTHcWf2wgB9EIPpyuKP+sQAuiB3k1Xcs5f8Wcd6ScuC6JlAgDdcMkPm0p/EQJolQBAF3L3u9f5so30G+8OoEUCAM3L29/c7c8u0n+8RZDWCAA0bXifP+wq/Sj9CVohANCs7ODOQ9tObsagP9EaPZlmZdrWjn/GlP5kOYlWCAA0Kbu3bfpjCulXTpPQAgGA5mSd1tEtppT+ZT8AtRMAaE4eztZpmVL6l5BJ7TwlaUrOazuuxT6kn7kfgJoJADQjU7Ln5+calL1Jf7MUQK0EAJph6p99sxRAzTwtaUJ2ZZv6Zw7pd04FUCMBgOoZhTE3s0/USI+leqenpx6+zCr9L/0QauKpSdWyAevs7EwjMrv0QxsCqYkAQNVcy0pJ9EdqIgBQLZuvKI3NqNREAKBazvxTIv2SWggAVCmjLCMtSqRvUgsBgCoZZVEy/ZMaCABUxwiL0umj1EAAoDrOW1MD/ZTSCQBUJees7fynBumn7gWgZAIAVbG2Sk30V0omAFCNXLdq9E9N0l9dU02p9Eyq4WFKbYRWSuZpSjVsqqJG+i2lEgCowv3795cfqI2+S6kEAKrw+PFjDUW19F9KJABQBeuo1Ez/pUQCAMXLjWrOU1Oz9F83A1IaAYDiPXz4UCNRPf2Y0ggAFM/0KS3QjymNAEDRsnva9D8tSD92GoCSCAAUzbQpLdGfKYkAQNFMm9IS/ZmSCAAUK9eomjKlJenPrrOmFHoixXJsihbp15RCAKBYx8fHGofm6NeUQgCgWKb/aZF+TSkEAIplqpQW6deUQgCgSB6StEz/pgQCAEUyTUrL9G9KIABQpKOjIw1Ds/RvSiAAUCTX/9Iy/ZsSCAAUyRopLdO/KYEAQHHclEYP9HPmpgdSHBuk6IF+ztwEAIpjfZQe6OfMTQCgOPfu3dMoNE8/Z24CAMWxNkoP9HPmpgdSHGuj9EA/Z24CAAB0SACgODZH0QP9nLkJABTHg5Ee6OfMTQAAgA4JAADQIQEAADokAABAhwQAAOiQAAAAHRIAAKBDAgAAdEgAAIAOCQAA0CEBAAA6JAAAQIcEAIrz5csXjULz9HPmJgBQHA9GeqCfMzcBAAA6JABQnKurK41C8/Rz5iYAUJyvX79qFJqnnzM3AYDifP78WaPQPP2cuQkAFMfmKHqgnzM3AYDiWBulB/o5cxMAKI61UXqgnzM3AYAiffz4UcPQLP2bEggAFMn6KC3TvymBAECRPn36pGFolv5NCQQAimSDFC3TvymBAECRrJHSMv2bEggAFMtDkhbp15RCAKBYpklpkX5NKQQAivXhwweNQ3P0a0ohAFAsU6W0SL+mFAIAxcpNaaZLaUn6sxsAKYUAQNHev3+vgWiG/kxJBACK9u7dOw1EM/RnSiIAULRMmbo2lRakH1vSoiQCAMUzbUoL9GNKIwBQPNOmtEA/pjQCAMXLsSnLANQs/dfxP0ojAFAF06fUTP+lRAIAVXjz5o2Golr6LyUSAKhCdk/bQU2N9F1KJQBQjdevX2ssqqPfUioBgGpkHdU1qtQk/dX6P6USAKiGhym1EVopmQBAVS4uLjQY1dBfKZkAQFVyntosADVIP3V/BSUTAKiOTVXUQD+ldAIA1cmNam5Vo2T6KDUQAKiStVVKpn9SAwGAKhlhUSp9k1oIAFTLKIsS6ZfUQgCgWhllORFASdIfjf6phQBA1V69eqUBKYb+SE0EAKqWc9aXl5cakdmlHzr3T00EAKqX89auW2VO6X/O/VMbAYDq5eH78uVLDcls0v+EUGojANAEm6+Yi82o1EoAoBlGYeyb2SdqJgDQjGzAcgabfUp/s/GPWgkANOWvv/6yFMBepJ+lv0GtBACaYymAqZn6pwUCAM3JlKyHM1NK/zL1T+0EAJqUXdlv377VuIwu/cquf1ogANCsXMt6dXWlgRlN+pPrfmmFAECzsk77559/2g/AKPQnWiMA0LSs0+ahDbtKP7LuT0sEAJqX41qmbdlF+o/jpbRGAKALOa9tUyDbSL9x3p8WCQB0I0e37N5mE+kvjpTSKgGAruRh7mQA60g/UfxpmQBAV7KD+48//hACuFX6R/qJHf+0TACgO0IAt1H86YUAQJeEAK6j+NMTAYBuCQGsUvzpjQBA14QAFoo/nRIA6J4Q0DfFn14JALASAtwT0Je0t+JPrwQA+Mfwshc3BvYh7ezlPvRMAIAf5PIX7w5oW9rXJT/07rD3bwBcJ3e/Z234+fPni4MDObkVwyyPF/uAGQC4UYrEf/7zH5sDG5F2THsq/vA3AQBukfe/Z5OYfQF1S/ulHb3PH/7HEgDcIdPGWS9+9+7d4tmzZ5YEKjK0ndMd8DNPMlhTiogp5HoMSziKP1zPDABsYFgSePLkyeL8/NxsQIEy6r+4uFhu5ARuJgDAFlJcMrLMksCDBw98CwuRUX+m/K31w90EANjSMBtwcnJib8DMrPXD5gQA2FGKzr///e/F6enp4uzszLdzzy4vLxevX792ox9sSACAEQzrzm/evFk8ffp0OSvAtBK8cqOf6X7YjgAAI0oxyk1z2ReQTYL2B4wv6/wJW05jwG4EAJhAilP2BwgC41H4YVwCAExoNQhkj4Clgc1lqj9r/Ao/jEsAgD1I8crn8PBwOSOQIODUwM2ypyLX96bwW+OHaQgAsEcpZjmuluKfEJBZgfv372uCf+SFPSn6GfXb1Q/TEgBgBsMIN58EgMePHy8DQWYIepNQlIKfExTevAj7IwDAzFL0cpwtn+wVePjwYfNhYCj6ecGStX2YhwAABRn2CiQMZGZgCAMtLBMk6AxF30gf5icAQKFSJPPJ0bfsGcjswPHx8TIM1HCsMEEmX/+HDx+WP7emD2URAKACKZ4ZPa/edZ8QkDBwdHS0XC6YMxSkwGda/9OnT8uib1ofyicAQKWG5YJVmSlIKEgguHfv3rdfR35vm30FKezDUbwU94SRz58/L39v+DVQHwEAGpJibPQNrMNNJADQIQEAADokAABAhwQAAOiQAAAAHRIAAKBDAgAAdEgAAIAOCQAA0CEBAAA6JAAAQIcEAADokAAAAB0SAACgQwIAAHRIAACADh1qdLjd/fv3l5/j4+Plf3dxcbH48uWL71rhDg4OFl+/fu392wA3EgDgBw8ePFgW+/yYz48ePXq0ePv27eLNmzeLjx8/+vYVJm32+PHjZTslAFxdXS3b6cOHD9oLVggAdC2jxNWCn5H+OlJc8klBSRBIIGBeaY8U/tXQNrRvPmdnZ8vfS5slFCQQvH//XqvRLQGA7tw1wt/E8Gecn58vQ8Dr169NO+9RCvzp6emy+B8ervc4G9rsyZMny18nEJghoEf/+v333/9Py9OyFIY88B8+fLj8MUVjSgkC7969M7qc0MnJybI9U/jHlPCWEJD2y4/2etAyMwA0KVP5w3TwutP6YxmWB1I8EgKyRJApZ3YztGmK/7qj/U0lHObPzyeG/QPakBYJADRjGBXmx6lH+etIkco0cz4pHikiCQRGlevL9zDtmcK/7yC3WDkBkjZMuw2zA2Z3aIElAKpWWtFfh1Hl7eacvVlXlgoSAoQBamYGgOrUWPRXrY4qh0IybEDrcXZg2KORjZm1tGm+xmGpRxigVgIAVai96N9ktZDEMM3cciBYLfj5car1/H25Lgy4I4IaCAAUK4UhR7ym3PRVmvw9VwPBsCt9OLeeQFBTKMjfJ58U+8x67OMUxpxWw8CwCTRHQ+37oET2AFCUYRd2Cn+p679zG263G8JAgsHin/PscxnuU0ihH4p+2q/lYr+JtFeCQAKBeyIohRkAirB6fSu3G263Gww33A2GILA6W/Df//53pw2HKea//PLL8udDgV+sFH7u/v49e/bMEgFFEQCYzTBdmtF+L1P8+6Aol+vHJYLMCuTiKLMCzMFTl73LaGhY2zdFTK8Sep8+fbq8RnrYK+BYKPskALA3172sBXq3Oivg5VLskwDApLZ5WQv0avXlUpYHmJonMpNIsc9DzDQ/bG51eWB4y6SjhIxNAGBUw/q+3fywu4Tn4X0SCQIXFxeCAKMRABjFMG1pfR+msbpPIEHAMUJ2JQCwE4Uf9iv/1l68eCEIsDMBgK0o/DAvQYBdCQBsROGHsggCbEsAYC0KP5RNEGBTAgC3ynGk3GGu8EMdVoPAy5cvnRrgRgIA1xrO8TvOB3VKEPjtt98cH+RGAgDfGW7u+/ENc0CdhuODl5eXywuF3CzIQADgm1w2klG/m/ugPQn1+Tee2YC//vpLCyMA8PdUYdb53dUPbUu4zxXDmeXL/gAbBfvmid8xG/ygT/m3n42CeQ3xq1ev7A/olADQIev8QORlXfnYH9AnAaAz+ceeKUDT/cAgg4FsFMxsQGYF6IMq0AnT/cBt8ox4/vy5+wM6IgB0IDv7s/vX7n7gLhkk/Prrr8uTAjkxQLsEgIblH3Km+/OOfoB1ZbCQZYEsGWY24OrqyveuQQJAg/KPdxj1A2wrg4fV2QCbBNsiADTGmX5gbBlMDLMB7g5ohyrRCKN+YErD3QFmA9ohADTAqB/YF7MB7VAxKmbUD8zBbEAbBIBKZXNORv12+ANzyeAjM5BOCtRJAKhQRv2u8QVKMJwUyHXC7g2oiwBQEbf5AaXKoGSYDXCLYB1cDVeJbLpJylb8gVINtwjmeUX5BIDCDe/vzh3drvIFSpfnVJ5XeW5RNksABbPRD6iVDYLlM6QsVF7NmWM2ij9Qqzy/8hyzJFAmAaBAmTrLyN+UP1A7SwLlsgRQkOF93Eb9QGuGJYE//vjDxUGFMMQsxLB7VvEHWpXn22+//eY0UyEEgAIkGWedzJQ/0Lo85/K8c4X5/CwBzGg44pcNfwA9ybPv6Oho8erVK0sCMzHknMmQghV/oFfDaSezn/PwXZ/BsA5mvR/onefhfASAPZN4Ab5nRnQe9gDskbf4AVwvISD3n9y7d89bBffEMHRP0rEVf4Db5TmZ5yXTMwMwsWFqy/oWwHqyFJBnpkuDpmUGYEK52U/xB9jc8B4B+6Wm4zs7kXReN/sBbM8JgWkJABOQXAHGYRl1OirUyLJ2lZG/4g8wjjxP81x1THBcqtSI0jntXgWYRp6vQsB4BICRKP4A0xMCxuMY4Ah0SID9yTN3eJEQ2zMDsCPFH2D/8jphs667EQB2oPgDzMfS624EgC0p/gDzEwK2JwBsQfEHKIcQsB0BYEOKP0B5hIDNCQAbUPwByiUEbEYAWJPiD1A+IWB9AsAaFH+AeggB6xEA7qD4A9RHCLibAHALxR+gXnl+P336VAveQAC4QTqO4g9Qt9wY6Fl+PQHgGqaOANphNvd6AsAPFH+A9ggBPxMAVty/f1/xB2hUnu95zvM3AeAf6RQvXrwo4msBYBp5zgsBfxMAFovF4eHhslMcHPh2ALQsz/k87/Pc7133FS+d4fnz54o/QCc89//WfdUzHQTQH8u+nQcAG0IA+tX7xu9uA8D5+bkjIQCdSx1IPehRlwEgDX52dlbAVwLA3FIPehwQdhcAMuXjbmgAVqUu9LYk3FUAGI5/9L7zE4Dv9VgfuvmbKv4A3Ka3OtFNNexxegeAzfS0TNxFAPA6SADWlXqRutG65gPAgwcPbPoDYCOpG6kfLWs6AOSu51z3CACbSv1o+Z0BTQcAdz0DsK3hnQGtarY6uuYXgF21vCmwyQCQDRw2/QEwhlY3kjcXANz0B8DYWjxK3lQAyHpNpv6t+wMwphbrS1OVMm90su4PwBRSX1p6c2AzAeDk5KSLixsAmE/qTOpNC5oIADmnmakZAJha6k0L9wM0EQCs+wOwL8N+gNpVXzWzHtP6dY0AlCV1p/b9AFUHgGzIODs7K+ArAaA3qT81bzyvNgC0fkUjAOWreQm62gCQqZeWX9IAQPlqPhpYZQDI2osjfwCUIPWoxr1o1QWAVnZfAtCOGpcCqgsApv4BKE3qUm1LAVUFAFP/AJSqtqWAagKAqX8ASlfTUkA1AcDUPwClq2kpoIoAYOofgFrUshRQRQB4+vRpAV8FAKynhrpVfADwjn8AalPDBUFFB4CspZj6B6BGqV8l710rOgB4zS8AtSr99Fqx1fXk5MRrfgGoWupY6lmJigwASU02/gHQgtSzEmeziwwAp6enzvwD0ITUs9S10hQXAPKNOjs7K+ArAYBxpK6VNrAtLgC47heAFpVW34oKANksYeMfAC0qrcYVFQCM/gFoWUl1rpgAUPqFCQCwq5IuuCsiAOR4RC1vTwKAXaTelXAssIgAkOMRbvwDoAepdyUcC5y96jr2B0BvSjgWOHsAMPUPQI/mrn+zBoC8LvHRo0dzfgkAMIvUvzlfdz9rAHDfPwA9m7MOzhYAXPoDQO/mrIWzBQBr/wAwXz2cJQAY/QPA3+aqibMEAKN/APifOeri3gOA0T8AfG+O2rj3AGD0DwA/23d93GsAMPoHgOvtu0buNQAY/QPAzfZZJ/cWAIz+AeB2+6yVewsARv8AcLd91cu9BIDcdWz0DwB3S73cxzsC9hIASnjvMQDUYh91c/IAkPcde+MfAKwvdTP1c0qTBwBr/wCwuanr56QB4ODgYHFycjLl/wIAmpT6mTo6lUkDQNYwpvziAaBVqZ9T7gWYtDpb+weA7U1ZRycLAPvYwAAALZtyI/1kAeDx48dT/dEA0I2p6ukkAcDFPwAwjqkuBpokALj4BwDGM0VdHT0AZNeizX8AMJ7U1bFP1Y0eABR/ABjf2PV19ABg+h8Axjd2fR01AGSjgqN/ADC+1NcxN9iPGgAc/QOA6YxZZ0cLADb/AcC0xtwMOFoA8NIfAJjeWPV2tABg8x8ATG+sejtKAMgNRVPcUgQATFNzRwkANv8BwP6MUXdHCQDW/wFgf8aouzsHgHwRzv4DwP6k7u4aAnYOAA8fPtTkALBnu9bfUWYAAID9mnUGIP/zsd9OBADcLfV3lxCwU/W2+x8A5rPLMsDWAWDX5AEA7GaXq4G3DgCKPwDMb9t6vHUAsPsfAOZ3fHy81dewdQAY853EAMB29joDYPc/AJRh2z15W1Vx0/8AUI5t6vLWMwAAQBn2MgOQVxCa/geAcqQub/qK4I0ruct/AKA8m9bnjQOA3f8AUJ5N6/NGASCvH9x0igEAmF7q8yav598oANj8BwDl2qRObxQAtr1tCACY3iZ1eqMAYP0fAMq1SZ1eOwDkD3X8DwDKlTq9bghYu6Kb/geA8q1br9cOADYAAkD51q3XawWAbW4YAgD2b90be9cKADb/AUA91qnbawUA6/8AUI916rYZAABozCgzANb/AaAu6+wDuDMAKP4AUJ+76vedAcD6PwDU5676fWcAsP4PAPW5q34LAADQoJ0CgPV/AKjXbXX81gBg9A8A9bqtjt8aAI6OjjQ7AFTqtjpuCQAAGrX1EoAAAAD12ioAWP8HgPrdVM9vDABG/wBQv5vq+Y0BwAZAAKjfTfXcDAAANGzjGQABAADqt1EAUPwBoB3X1XUBAAAat3YAuHfvnr4AAI24rq5fGwDcAQAA7biurl8bAA4PDzU7ADTiurouAABA49YKADYAAkB7fqzvPwUAo38AaM+P9f2nAOAKYABoz4/13QwAAHTgzhkAAQAA2iMAAECHBAAA6NCtAcARQABo12qd/y4AHBzc+HZgAKByq3XeDAAAdGJ1GeC7APDLL7/oAwDQqNW3An4XAGwABIB23TgDIAAAQLtuDAAAQB++CwAPHjzQ7ADQqNU6bwYAADr0LQC4AwAA2jfU+29V3x0AANC+od4b9gNAhywBAEBHfloCODo60v4A0Lih3hv2A0CHBAAA6JBTAADQkZ9OAdgECADt+2kTIADQDwEAADokAABAh74FAG8CBID2DfXeDAAAdEgAAIAOCQAA0CEBAAA6JAAAQIcEAADokAAAAB0SAACgQwIAAHRIAACADh0Of+XLy0vtDwCd+BYALi4utDkA9GCxWPw/D4ClW95VUJ4AAAAASUVORK5CYII=");
                byte[] bytes = System.Convert.FromBase64String(sb.ToString());
                var ms = new MemoryStream(bytes, true);
                ms.Write(bytes, 0, bytes.Length);
                Image image = new Bitmap(ms);
                // Draws the full source image into a new bitmap the size of the picture box,
                // scaling it to fit.
                Bitmap bit = new Bitmap(this.pictureBox_HoverTree.Width, this.pictureBox_HoverTree.Height);
                Graphics g = Graphics.FromImage(bit);
                g.DrawImage(image, new Rectangle(0, 0, bit.Width, bit.Height), new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
                // The Graphics, the source image and the stream are disposed once drawn. Only the
                // scaled copy is kept.
                g.Dispose();
                image.Dispose();
                ms.Dispose();
                this.pictureBox_HoverTree.Image = bit;
            }
        }

        /// <summary>
        /// 选择图片按钮
        /// </summary>
        private void SkinButton2_Click(object sender, EventArgs e)
        {
            OpenFileDialog kFile = new OpenFileDialog();
            kFile.Filter = this.isChinese ? "图片(*.jpg;*.png)|*.jpg;*.png" : "picture(*.jpg;*.png)|*.jpg;*.png";
            // The dialog result is not checked. After a cancel, FileName is empty and nothing
            // changes.
            kFile.ShowDialog();
            if (kFile.FileName != string.Empty)
            {
                string filename = kFile.FileName;
                // Replaces the shown image. Btn_saveUser_Click later resizes it to 300x300.
                this.pictureBox_HoverTree.Load(filename);
            }
        }

        /// <summary>
        /// 画面板的边框
        /// </summary>
        private void PnlImgTx_Paint(object sender, PaintEventArgs e)
        {
            Pen p = new Pen(System.Drawing.Color.Gainsboro);
            // Draws a 1-pixel border inside the clip rectangle. Subtracting 1 keeps the right and
            // bottom edges inside it.
            e.Graphics.DrawRectangle(p, e.ClipRectangle.X, e.ClipRectangle.Y, (e.ClipRectangle.Width - 1), (e.ClipRectangle.Height - 1));
        }

        private void User_base_LocationChanged(object sender, EventArgs e)
        {
            // Forces a repaint after the form moves, so PnlImgTx_Paint redraws the border.
            this.pictureBox_HoverTree.Refresh();
        }

        /// <summary>
        /// 激活窗体,让用户光标可见
        /// </summary>
        private void User_base_Activated(object sender, EventArgs e)
        {
            // Each time the form is activated, focus returns to the username text.
            txt_username.SkinTxt.Focus();
        }

        private tb_users ReadUserFromForm()
        {
            // Builds a new record on each call with a fresh id from Common.Guid. Text fields are
            // trimmed except the password. Type is "1" when admin is checked, otherwise "2", and
            // status is "1". ImgSrc is left empty for Btn_saveUser_Click to fill.
            return new tb_users
            {
                ViuserID = this.skinTextBox1.Text,
                id = Meltetix.Foundation.Common.Guid,
                username = this.txt_username.Text.Trim(),
                fullname = this.txt_fullname.Text.Trim(),
                password = this.txt_password.Text.ToString(),
                position = this.txt_position.Text.Trim().ToString(),
                type = rbtn_admin.Checked == true ? "1" : "2",
                status = "1",
                ip = string.Empty,
                create_time = null,
                last_login_time = string.Empty,
                last_pwd_update_time = string.Empty,
                update_time = string.Empty,
                remark = string.Empty,
                ImgSrc = string.Empty
            };
        }
    }
}
