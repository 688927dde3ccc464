/*
 * Switches the application between online and offline mode, keeping the choice both in
 * LoginInfo.SystemSettings and in SweetXML.xml in the current working directory. The radio-button
 * handlers lock or unlock the server address and port boxes, and refill them from the XML's
 * OnlineIP and Ports elements. Saving online first checks that both boxes are filled. It writes
 * the address, the port and IsAgentOnline=True. When the mode changes to online, it asks
 * Online_mode about the admin account, which can lead to an upload of local user tables. Save
 * paths that run to the end persist the settings and call Win32.Restart, while several early
 * returns inside the online branch stop without restarting.
 */
using Meltetix.Business;
using Meltetix.Data;
using Meltetix.Forms.Common;
using Meltetix.Forms.WinForm_Test;
using Meltetix.WriteLog;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Meltetix.Forms.PassWord
{
    public class Systemlayout : System.Windows.Forms.Form
    {
        private IContainer components;

        private CCWin.SkinControl.SkinPanel skinPanel1;

        private Label address;

        private Label Selection;

        private Label re_enter;

        private CCWin.SkinControl.SkinButton Testacular;

        private CCWin.SkinControl.SkinButton save15;

        private CCWin.SkinControl.SkinButton close;

        private CCWin.SkinControl.SkinTextBox SEServer_addressPort;

        private CCWin.SkinControl.SkinTextBox SEServer_address;

        private RadioButton fileOnline;

        private RadioButton Offline;

        private PictureBox pictureBox1;

        /// <summary>
        /// Computed once per form instance and compared after Trim, so trailing spaces in the
        /// Language setting still select the Chinese texts for the title and the upload prompt.
        /// </summary>
        private bool isChinese = LoginInfo.SystemSettings.Language.Trim() == "简体中文";

        public Systemlayout()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the controls exist to be relabelled; the title set
            // on the next line then replaces whatever text this call gave the form.
            FormExpansion.UITextLanguage(this);
            this.Text = isChinese ? "模式配置" : "Mode Configuration";
            close.Click += (object g, EventArgs e) =>
             {
                 this.Close();
             };
            // Every exception inside this handler is caught and its message shown, including the
            // one from CheckAllFieldsFilled; because that check runs before any setting is
            // touched, an empty box leaves the settings and the XML unchanged.
            save15.Click += (object sender, EventArgs e) =>
             {
                 try
                 {
                     if (fileOnline.Checked)
                     {

                         #region
                         // Captured before SysteModel is overwritten so the check further down can
                         // tell a switch into online mode from a re-save while already online; a
                         // re-save skips the account check and goes straight to save and restart.
                         string previousMode = LoginInfo.SystemSettings.SysteModel;
                         CheckAllFieldsFilled();
                         LoginInfo.SystemSettings.SysteModel = "在线模式";
                         LoginInfo.SystemSettings.SEServer_address = SEServer_address.Text;
                         LoginInfo.SystemSettings.SEServer_addressPort = SEServer_addressPort.Text;
                         // The file must contain OnlineIP, Ports and IsAgentOnline elements, and
                         // only the first match of each is updated; FileMode.Create truncates the
                         // file so Save rewrites the whole document.
                         XDocument xDoc1 = XDocument.Load(Directory.GetCurrentDirectory() + "/SweetXML.xml");
                         xDoc1.Descendants("OnlineIP").FirstOrDefault().Value = SEServer_address.Text;
                         xDoc1.Descendants("Ports").FirstOrDefault().Value = SEServer_addressPort.Text;
                         xDoc1.Descendants("IsAgentOnline").FirstOrDefault().Value = "True";
                         FileStream xmlStream1 = new FileStream(Directory.GetCurrentDirectory() + "/SweetXML.xml", FileMode.Create);
                         xDoc1.Save(xmlStream1);
                         // LastLogin is cleared before SaveSystemSettings so the persisted
                         // settings no longer carry it.
                         LoginInfo.SystemSettings.LastLogin = string.Empty;
                         xmlStream1.Dispose();
                         LoginInfo.SystemSettings.SaveSystemSettings();
                         if (previousMode != "在线模式")
                         {
                             string AdminCode, AdminName;
                             // GetAdminUser returns the admin code and hands the name back through
                             // the out parameter; an empty code skips the whole account check and
                             // falls through to save and restart.
                             AdminCode = Online_mode.GetAdminUser(out AdminName);
                             if (AdminCode != string.Empty)
                             {
                                 // The result decides three ways: 1 asks for a different account
                                 // code, 5 reverts to offline after a failure message, and any
                                 // other value leads to the upload prompt.
                                 int code = Online_mode.IsNotSyncing(AdminCode, AdminName);
                                 if (code == 1)
                                 {
                                     if (code == 1)
                                     {
                                         MessageBox.Show(FormExpansion.UITextLanguage("TGirindTest", AdminCode));

                                         // The entry is trimmed, so a blank or whitespace-only
                                         // answer takes the revert path below.
                                         string newAccountCode = InputBox.Show(FormExpansion.UITextLanguage("FrmSysSetting4123213"), FormExpansion.UITextLanguage("no_speakers_english"), string.Empty, false).Trim();
                                         if (string.IsNullOrWhiteSpace(newAccountCode))
                                         {
                                             // Checking Offline runs its CheckedChanged handler,
                                             // which clears and locks the boxes. The offline
                                             // settings and IsAgentOnline=False are then
                                             // persisted, and the return skips the restart.
                                             Offline.Checked = true;
                                             LoginInfo.SystemSettings.SysteModel = "离线模式";
                                             LoginInfo.SystemSettings.SEServer_address = string.Empty;
                                             LoginInfo.SystemSettings.SEServer_addressPort = string.Empty;
                                             XDocument xDoc = XDocument.Load(Directory.GetCurrentDirectory() + "/SweetXML.xml");
                                             xDoc.Descendants("IsAgentOnline").FirstOrDefault().Value = "False";
                                             FileStream xmlStream = new FileStream(Directory.GetCurrentDirectory() + "/SweetXML.xml", FileMode.Create);
                                             xDoc.Save(xmlStream);
                                             LoginInfo.SystemSettings.LastLogin = string.Empty;
                                             xmlStream.Dispose();
                                             LoginInfo.SystemSettings.SaveSystemSettings();
                                             return;
                                         }
                                         else
                                         {
                                             // If the new code also yields 1, the handler returns
                                             // without restarting, and the online settings saved
                                             // above stay in place. Any other result replaces the
                                             // local account code, and because code no longer
                                             // equals 1, the upload prompt below follows.
                                             code = Online_mode.IsNotSyncing(newAccountCode, AdminName);
                                             if (code == 1)
                                             {
                                                 return;
                                             }
                                             else
                                             {
                                                 Online_mode.ChangeLocalAccountCode(newAccountCode);
                                             }
                                         }
                                     }
                                 }
                                 else if (code == 5)
                                 {
                                     MessageBox.Show("Connection to server failed", "");
                                     Offline.Checked = true;
                                     LoginInfo.SystemSettings.SysteModel = "离线模式";
                                     LoginInfo.SystemSettings.SEServer_address = string.Empty;
                                     LoginInfo.SystemSettings.SEServer_addressPort = string.Empty;
                                     XDocument xDoc = XDocument.Load(Directory.GetCurrentDirectory() + "/SweetXML.xml");
                                     xDoc.Descendants("IsAgentOnline").FirstOrDefault().Value = "False";
                                     FileStream xmlStream = new FileStream(Directory.GetCurrentDirectory() + "/SweetXML.xml", FileMode.Create);
                                     xDoc.Save(xmlStream);
                                     LoginInfo.SystemSettings.LastLogin = string.Empty;
                                     xmlStream.Dispose();
                                     LoginInfo.SystemSettings.SaveSystemSettings();
                                     return;
                                 }
                                 // Reached when the first result was neither 1 nor 5, or after the
                                 // account code was replaced.
                                 if (code != 1)
                                 {
                                     if (MessageBox.Show(isChinese ? "是否上传本地用户信息?" : "Whether or not to upload local user information?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                                     {
                                         // Runs inside frmWaitingBox. Each table from
                                         // GetAdminUserTables(true) is sent in DataSet order, with
                                         // tb_users images re-encoded first. Afterwards, every
                                         // local user with type '1' gets remark '1' in the
                                         // DbFileName2 database.
                                         EventHandler<EventArgs> evenuser = (object objx, EventArgs argsx) =>
                                         {
                                             DataSet dataSetxt = Online_mode.GetAdminUserTables(true);
                                             // Incremented for every table, not only tb_users, so
                                             // the index sent equals the table's 1-based position:
                                             // the third table in the set is saved with 3.
                                             int tableIndex = 1;
                                             foreach (DataTable dataTable in dataSetxt.Tables)
                                             {
                                                 if (dataTable.TableName == "tb_users")
                                                 {
                                                     foreach (DataRow item in dataTable.Rows)
                                                     {
                                                         // Rows with an empty ImgSrc are sent unchanged.
                                                         if (item["ImgSrc"].ToString() != string.Empty)
                                                         {
                                                             item["ImgSrc"] = DecodeStoredImage(item["ImgSrc"].ToString());
                                                         }
                                                     }
                                                 }
                                                 Online_mode.SaveLogin(dataTable, tableIndex);
                                                 tableIndex++;
                                             }
                                             StringBuilder sqldd = new StringBuilder();
                                             Database db = new Database("DbFileName2");
                                             sqldd.Append(" update tb_users SET  remark='1' where type='1' ");
                                             db.ExecuteNonQuery(sqldd.ToString(), null);
                                         };
                                         // ShowDialog blocks until the waiting box closes;
                                         // execution then falls through to the save and restart at
                                         // the end of the online branch.
                                         frmWaitingBox User_warning = new frmWaitingBox(evenuser, 1000000, "Plase Wait...", false, false) { StartPosition = FormStartPosition.CenterScreen, };
                                         User_warning.ShowDialog(this);
                                     }
                                     else
                                     {
                                         // Declining the upload still saves and restarts, just
                                         // without sending any tables.
                                         LoginInfo.SystemSettings.SaveSystemSettings();
                                         Win32.Restart();
                                         return;
                                     }
                                 }
                             }
                         }

                         // Reached when the mode was already online, when the admin code is empty,
                         // or after the upload dialog closes.
                         LoginInfo.SystemSettings.SaveSystemSettings();
                         Win32.Restart();


                         #endregion
                     }
                     else
                     {
                         // Only IsAgentOnline is changed in the XML; OnlineIP and Ports stay, so
                         // choosing online later refills the boxes with the last saved server.
                         LoginInfo.SystemSettings.SysteModel = "离线模式";
                         LoginInfo.SystemSettings.SEServer_address = string.Empty;
                         LoginInfo.SystemSettings.SEServer_addressPort = string.Empty;
                         XDocument xDoc1 = XDocument.Load(Directory.GetCurrentDirectory() + "/SweetXML.xml");
                         xDoc1.Descendants("IsAgentOnline").FirstOrDefault().Value = "False";
                         FileStream xmlStream1 = new FileStream(Directory.GetCurrentDirectory() + "/SweetXML.xml", FileMode.Create);
                         xDoc1.Save(xmlStream1);
                         LoginInfo.SystemSettings.LastLogin = string.Empty;
                         xmlStream1.Dispose();
                         LoginInfo.SystemSettings.SaveSystemSettings();
                         Win32.Restart();
                     }
                 }
                 catch (Exception ex)
                 {
                     MessageBox.Show(ex.Message);
                 }
             };
            // Any exception from the connection test is reported with a localized message instead
            // of the exception text.
            Testacular.Click += (object sender, EventArgs e) =>
             {
                 try
                 {
                     TestConnection();
                 }
                 catch (Exception)
                 {
                     MessageBox.Show(FormExpansion.UITextLanguage("southAmerica"), "");
                 }
             };
        }

        private void Systemlayout_Load(object sender, EventArgs e)
        {
            // Any stored mode other than the trimmed offline value is treated as online, and the
            // boxes are then filled from the XML.
            if (LoginInfo.SystemSettings.SysteModel.Trim() == "离线模式")
            {
                this.Offline.Checked = true;
                this.fileOnline.Checked = false;
            }
            else
            {
                this.Offline.Checked = false;
                // Setting this fires SkinRadioButton1_CheckedChanged, which unlocks the boxes and
                // enables the test button.
                this.fileOnline.Checked = true;
                XDocument xDoc1 = XDocument.Load(Directory.GetCurrentDirectory() + "/SweetXML.xml");
                this.SEServer_address.Text = xDoc1.Descendants("OnlineIP").FirstOrDefault().Value;
                this.SEServer_addressPort.Text = xDoc1.Descendants("Ports").FirstOrDefault().Value;
            }
        }

        /// <summary>
        /// Handler for Offline; it acts only when the button becomes checked, so the uncheck event
        /// fired by the other button's handler does nothing here.
        /// </summary>
        private void SkinRadioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                fileOnline.Checked = false;
                SEServer_address.ReadOnly = true;
                SEServer_addressPort.ReadOnly = true;
                Testacular.Enabled = false;
                // Emptied boxes do not block a later online save, because selecting online reloads
                // them from the XML.
                SEServer_address.Text = string.Empty;
                SEServer_addressPort.Text = string.Empty;
                address.ForeColor = re_enter.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Handler for fileOnline; each selection reloads address and port from the XML, discarding
        /// anything typed while offline.
        /// </summary>
        private void SkinRadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                Offline.Checked = false;
                SEServer_address.ReadOnly = false;
                SEServer_addressPort.ReadOnly = false;
                Testacular.Enabled = true;
                address.ForeColor = re_enter.ForeColor = System.Drawing.Color.Black;
                XDocument xDoc1 = XDocument.Load(Directory.GetCurrentDirectory() + "/SweetXML.xml");
                this.SEServer_address.Text = xDoc1.Descendants("OnlineIP").FirstOrDefault().Value;
                this.SEServer_addressPort.Text = xDoc1.Descendants("Ports").FirstOrDefault().Value;
            }
        }
        //内部判断，是否有空值存在
        private void CheckAllFieldsFilled()
        {
            // Only direct children of skinPanel1 are checked, and both server boxes live there;
            // IsNullOrEmpty lets a whitespace-only entry pass.
            foreach (Control control in skinPanel1.Controls)
            {
                switch (control)
                {
                    case CCWin.SkinControl.SkinTextBox text:
                        if (string.IsNullOrEmpty(text.Text))
                        {
                            throw new Exception($@"{FormExpansion.UITextLanguage("legitimacy")}");
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// 获取链接状态
        /// </summary>
        private void TestConnection()
        {
            // A non-empty string from Online_mode.Test shows the "connection" message; an empty
            // result shows nothing.
            if (Online_mode.Test(SEServer_address.Text, SEServer_addressPort.Text) != string.Empty)
            {
                MessageBox.Show(FormExpansion.UITextLanguage("connection"));
            }
        }

        /// <summary>
        /// The stored value is Base64 of compressed bytes, which decompress to UTF-8 text that is
        /// itself Base64 of a BinaryFormatter stream holding an image. The result is Base64 of that
        /// image saved in its RawFormat. The image is kept in the hidden pictureBox1, and the
        /// previous one is disposed first so only the latest stays alive.
        /// </summary>
        string DecodeStoredImage(string ImgSrc)
        {
            byte[] decompress = FrmainContent.Decompress(Convert.FromBase64String(ImgSrc));
            MemoryStream memoryStreamTwo = new MemoryStream(Convert.FromBase64String(Encoding.UTF8.GetString(decompress)));
            BinaryFormatter binary = new BinaryFormatter();
            // Restricts deserialization to the single type ImageOnlyBinder accepts; any other type
            // makes Deserialize throw, which ends the upload handler.
            binary.Binder = new ImageOnlyBinder();
            Image i = (Image)binary.Deserialize(memoryStreamTwo);
            pictureBox1.Image?.Dispose();
            pictureBox1.Image = i;
            Image img = pictureBox1.Image;
            using (MemoryStream m = new MemoryStream())
            {
                img.Save(m, img.RawFormat);
                return Convert.ToBase64String(m.ToArray());
            }
        }

        private sealed class ImageOnlyBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // The trailing comma in the prefix means the full assembly name must begin with
                // exactly "System.Drawing," as in "System.Drawing, Version=..."; a name such as
                // "System.Drawing.Common, ..." fails the check and the SerializationException
                // carries the type name.
                if (typeName == typeof(Bitmap).FullName && assemblyName != null && assemblyName.StartsWith("System.Drawing,", StringComparison.Ordinal))
                {
                    return typeof(Bitmap);
                }
                throw new SerializationException(typeName);
            }
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: both radio buttons sit in skinPanel1 and wire their CheckedChanged
        /// handlers here, while the button clicks are wired in the constructor. pictureBox1 is
        /// invisible and placed beyond the 343-pixel client width, serving only as the holder used
        /// by DecodeStoredImage.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Systemlayout));
            this.skinPanel1 = new CCWin.SkinControl.SkinPanel();
            this.fileOnline = new System.Windows.Forms.RadioButton();
            this.Offline = new System.Windows.Forms.RadioButton();
            this.save15 = new CCWin.SkinControl.SkinButton();
            this.close = new CCWin.SkinControl.SkinButton();
            this.Selection = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.SEServer_addressPort = new CCWin.SkinControl.SkinTextBox();
            this.SEServer_address = new CCWin.SkinControl.SkinTextBox();
            this.re_enter = new System.Windows.Forms.Label();
            this.Testacular = new CCWin.SkinControl.SkinButton();
            this.address = new System.Windows.Forms.Label();
            this.skinPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.White;
            this.skinPanel1.Controls.Add(this.fileOnline);
            this.skinPanel1.Controls.Add(this.Offline);
            this.skinPanel1.Controls.Add(this.save15);
            this.skinPanel1.Controls.Add(this.close);
            this.skinPanel1.Controls.Add(this.Selection);
            this.skinPanel1.Controls.Add(this.address);
            this.skinPanel1.Controls.Add(this.SEServer_address);
            this.skinPanel1.Controls.Add(this.re_enter);
            this.skinPanel1.Controls.Add(this.SEServer_addressPort);
            this.skinPanel1.Controls.Add(this.Testacular);
            this.skinPanel1.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(0, 0);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new System.Drawing.Size(343, 350);
            this.skinPanel1.TabIndex = 0;
            // 
            // fileOnline
            // 
            this.fileOnline.AutoSize = true;
            this.fileOnline.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fileOnline.Location = new System.Drawing.Point(128, 50);
            this.fileOnline.Name = "fileOnline";
            this.fileOnline.Size = new System.Drawing.Size(49, 19);
            this.fileOnline.TabIndex = 135;
            this.fileOnline.TabStop = true;
            this.fileOnline.Text = "在线";
            this.fileOnline.UseVisualStyleBackColor = true;
            this.fileOnline.CheckedChanged += new System.EventHandler(this.SkinRadioButton1_CheckedChanged);
            // 
            // Offline
            // 
            this.Offline.AutoSize = true;
            this.Offline.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Offline.Location = new System.Drawing.Point(127, 104);
            this.Offline.Name = "Offline";
            this.Offline.Size = new System.Drawing.Size(49, 19);
            this.Offline.TabIndex = 134;
            this.Offline.TabStop = true;
            this.Offline.Text = "离线";
            this.Offline.UseVisualStyleBackColor = true;
            this.Offline.CheckedChanged += new System.EventHandler(this.SkinRadioButton2_CheckedChanged);
            // 
            // save15
            // 
            this.save15.BackColor = System.Drawing.Color.Transparent;
            this.save15.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(169)))), ((int)(((byte)(213)))));
            this.save15.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.save15.DownBack = ((System.Drawing.Image)(resources.GetObject("save15.DownBack")));
            this.save15.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.save15.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.save15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(47)))));
            this.save15.Location = new System.Drawing.Point(12, 300);
            this.save15.MouseBack = ((System.Drawing.Image)(resources.GetObject("save15.MouseBack")));
            this.save15.Name = "save15";
            this.save15.NormlBack = ((System.Drawing.Image)(resources.GetObject("save15.NormlBack")));
            this.save15.Palace = true;
            this.save15.Size = new System.Drawing.Size(88, 35);
            this.save15.TabIndex = 131;
            this.save15.Text = "保存";
            this.save15.UseVisualStyleBackColor = false;
            // 
            // close
            // 
            this.close.BackColor = System.Drawing.Color.Transparent;
            this.close.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(169)))), ((int)(((byte)(213)))));
            this.close.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.close.DownBack = ((System.Drawing.Image)(resources.GetObject("close.DownBack")));
            this.close.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.close.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.close.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(47)))));
            this.close.Location = new System.Drawing.Point(243, 300);
            this.close.MouseBack = ((System.Drawing.Image)(resources.GetObject("close.MouseBack")));
            this.close.Name = "close";
            this.close.NormlBack = ((System.Drawing.Image)(resources.GetObject("close.NormlBack")));
            this.close.Palace = true;
            this.close.Size = new System.Drawing.Size(88, 35);
            this.close.TabIndex = 130;
            this.close.Text = "退出";
            this.close.UseVisualStyleBackColor = false;
            // 
            // Selection
            // 
            this.Selection.AutoSize = true;
            this.Selection.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Selection.Location = new System.Drawing.Point(20, 52);
            this.Selection.Name = "Selection";
            this.Selection.Size = new System.Drawing.Size(55, 15);
            this.Selection.TabIndex = 129;
            this.Selection.Text = "模式选择";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(613, 73);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 17);
            this.pictureBox1.TabIndex = 136;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // SEServer_addressPort
            // 
            this.SEServer_addressPort.BackColor = System.Drawing.Color.Transparent;
            this.SEServer_addressPort.DownBack = null;
            this.SEServer_addressPort.Icon = global::Meltetix.Properties.Resources.duikou;
            this.SEServer_addressPort.IconIsButton = false;
            this.SEServer_addressPort.IconMouseState = CCWin.SkinClass.ControlState.Pressed;
            this.SEServer_addressPort.ImeMode = System.Windows.Forms.ImeMode.On;
            this.SEServer_addressPort.IsPasswordChat = '\0';
            this.SEServer_addressPort.IsSystemPasswordChar = false;
            this.SEServer_addressPort.Lines = new string[0];
            this.SEServer_addressPort.Location = new System.Drawing.Point(20, 212);
            this.SEServer_addressPort.Margin = new System.Windows.Forms.Padding(0);
            this.SEServer_addressPort.MaxLength = 32767;
            this.SEServer_addressPort.MinimumSize = new System.Drawing.Size(28, 28);
            this.SEServer_addressPort.MouseBack = null;
            this.SEServer_addressPort.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.SEServer_addressPort.Multiline = false;
            this.SEServer_addressPort.Name = "SEServer_addressPort";
            this.SEServer_addressPort.NormlBack = null;
            this.SEServer_addressPort.Padding = new System.Windows.Forms.Padding(5, 5, 28, 5);
            this.SEServer_addressPort.ReadOnly = false;
            this.SEServer_addressPort.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.SEServer_addressPort.Size = new System.Drawing.Size(278, 28);
            // 
            // 
            // 
            this.SEServer_addressPort.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SEServer_addressPort.SkinTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SEServer_addressPort.SkinTxt.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SEServer_addressPort.SkinTxt.Location = new System.Drawing.Point(5, 5);
            this.SEServer_addressPort.SkinTxt.Name = "BaseText";
            this.SEServer_addressPort.SkinTxt.Size = new System.Drawing.Size(245, 15);
            this.SEServer_addressPort.SkinTxt.TabIndex = 0;
            this.SEServer_addressPort.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.SEServer_addressPort.SkinTxt.WaterText = "";
            this.SEServer_addressPort.TabIndex = 8;
            this.SEServer_addressPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.SEServer_addressPort.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.SEServer_addressPort.WaterText = "";
            this.SEServer_addressPort.WordWrap = true;
            // 
            // SEServer_address
            // 
            this.SEServer_address.BackColor = System.Drawing.Color.Transparent;
            this.SEServer_address.DownBack = null;
            this.SEServer_address.Icon = global::Meltetix.Properties.Resources.fdsfdsfd;
            this.SEServer_address.IconIsButton = false;
            this.SEServer_address.IconMouseState = CCWin.SkinClass.ControlState.Pressed;
            this.SEServer_address.ImeMode = System.Windows.Forms.ImeMode.On;
            this.SEServer_address.IsPasswordChat = '\0';
            this.SEServer_address.IsSystemPasswordChar = false;
            this.SEServer_address.Lines = new string[0];
            this.SEServer_address.Location = new System.Drawing.Point(20, 158);
            this.SEServer_address.Margin = new System.Windows.Forms.Padding(0);
            this.SEServer_address.MaxLength = 32767;
            this.SEServer_address.MinimumSize = new System.Drawing.Size(28, 28);
            this.SEServer_address.MouseBack = null;
            this.SEServer_address.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.SEServer_address.Multiline = false;
            this.SEServer_address.Name = "SEServer_address";
            this.SEServer_address.NormlBack = null;
            this.SEServer_address.Padding = new System.Windows.Forms.Padding(5, 5, 28, 5);
            this.SEServer_address.ReadOnly = false;
            this.SEServer_address.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.SEServer_address.Size = new System.Drawing.Size(278, 28);
            // 
            // 
            // 
            this.SEServer_address.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SEServer_address.SkinTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SEServer_address.SkinTxt.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SEServer_address.SkinTxt.Location = new System.Drawing.Point(5, 5);
            this.SEServer_address.SkinTxt.Name = "BaseText";
            this.SEServer_address.SkinTxt.Size = new System.Drawing.Size(245, 15);
            this.SEServer_address.SkinTxt.TabIndex = 0;
            this.SEServer_address.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.SEServer_address.SkinTxt.WaterText = "";
            this.SEServer_address.TabIndex = 8;
            this.SEServer_address.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.SEServer_address.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.SEServer_address.WaterText = "";
            this.SEServer_address.WordWrap = true;
            // 
            // re_enter
            // 
            this.re_enter.AutoSize = true;
            this.re_enter.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.re_enter.Location = new System.Drawing.Point(20, 194);
            this.re_enter.Name = "re_enter";
            this.re_enter.Size = new System.Drawing.Size(127, 15);
            this.re_enter.TabIndex = 133;
            this.re_enter.Text = "请输入服务器地址端口";
            // 
            // Testacular
            // 
            this.Testacular.BackColor = System.Drawing.Color.Transparent;
            this.Testacular.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(169)))), ((int)(((byte)(213)))));
            this.Testacular.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.Testacular.DownBack = ((System.Drawing.Image)(resources.GetObject("Testacular.DownBack")));
            this.Testacular.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.Testacular.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Testacular.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(47)))));
            this.Testacular.Location = new System.Drawing.Point(94, 250);
            this.Testacular.MouseBack = ((System.Drawing.Image)(resources.GetObject("Testacular.MouseBack")));
            this.Testacular.Name = "Testacular";
            this.Testacular.NormlBack = ((System.Drawing.Image)(resources.GetObject("Testacular.NormlBack")));
            this.Testacular.Palace = true;
            this.Testacular.Size = new System.Drawing.Size(154, 35);
            this.Testacular.TabIndex = 132;
            this.Testacular.Text = "连接检测";
            this.Testacular.UseVisualStyleBackColor = false;
            // 
            // address
            // 
            this.address.AutoSize = true;
            this.address.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.address.Location = new System.Drawing.Point(20, 140);
            this.address.Name = "address";
            this.address.Size = new System.Drawing.Size(103, 15);
            this.address.TabIndex = 125;
            this.address.Text = "请输入服务器地址";
            // 
            // Systemlayout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(343, 350);
            this.Controls.Add(this.skinPanel1);
            this.Controls.Add(this.pictureBox1);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Systemlayout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "系统配置";
            this.Load += new System.EventHandler(this.Systemlayout_Load);
            this.skinPanel1.ResumeLayout(false);
            this.skinPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
