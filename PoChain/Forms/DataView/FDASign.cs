/*
 * Gates data signing behind a two-step check. On the first tab the typed password is MD5-hashed
 * and compared with the stored user record, then the chosen .id file is read as CSV and its first
 * data row is DES-decrypted with the user id as key; it must yield the current user id and the MAC
 * address of the first IP-enabled adapter. Only then is the second tab enabled and selected. There
 * the user picks an entry from the sign list loaded at form load; a history record is added and
 * the data record is marked signed, after which the _Sing_Data callback runs, the action is logged
 * and the form closes.
 */
using System;
using System.Data;
using System.IO;
using System.Management;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Meltetix.Business;
using Meltetix.Foundation;

namespace Meltetix.Forms.DataView
{
    public partial class FDASign : Form
    {
        /// <summary>
        /// Callback type for the _Sing_Data field; BtnGreatfileID_Click invokes the field
        /// unconditionally after a successful sign, so the owner must assign it before the form is
        /// used.
        /// </summary>
        public delegate void RefreshSing();

        /// <summary>
        ///     标志加密文件数据
        /// </summary>
        public RefreshSing _Sing_Data;

        /// <summary>
        /// Evaluated once when the form is constructed and passed as the mode flag to every data
        /// call below, so a later mode change is not seen by this instance.
        /// </summary>
        private readonly bool showOffline = LoginInfo.SystemSettings.SysteModel == "离线模式" ? true : false;
        /// <summary>
        /// Holds the last dialog opened by BtnIDfile_Click_1; BtnSafe_Click_1 reads its FileName.
        /// </summary>
        private OpenFileDialog file;

        private DESCryptoServiceProvider DesCSP = new DESCryptoServiceProvider();

        public FDASign()
        {
            InitializeComponent();
        }

        /// <summary>
        ///     读取csv文件的数据表
        /// </summary>
        /// <param name="filePath"> 路径 </param>
        /// <returns> </returns>
        public DataTable OpenIDFile(string filePath)
        {
            // The first line becomes the column names and each later line becomes one row, split
            // on commas with no quote handling. Example: "a,b" then "x,y" gives columns a and b
            // and one row x, y. A line with fewer fields than the header throws; extra fields are
            // dropped. An empty file returns an empty table.
            var dt = new DataTable();
            using var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read); //FileMode 打开已存在文件
            using var sr = new StreamReader(fileStream, Encoding.UTF8);
            var str = "";
            string[] tableRecords = null;
            string[] tableheads = null;
            var tableColCount = 0;
            var columns = true;

            //逐行读取CSV中的数据 
            while ((str = sr.ReadLine()) != null)
            {
                if (columns)
                {
                    tableheads = str.Split(',');
                    columns = false;
                    tableColCount = tableheads.Length;
                    //创建列 
                    for (var i = 0; i < tableColCount; i++)
                    {
                        var tableCol = new DataColumn(tableheads[i]);
                        dt.Columns.Add(tableCol);
                    }
                }
                else
                {
                    tableRecords = str.Split(',');
                    var dataRow = dt.NewRow();

                    for (var j = 0; j < tableColCount; j++)
                    {
                        dataRow[j] = tableRecords[j];
                    }
                    dt.Rows.Add(dataRow);
                }
            }
            // The sort applies only to DefaultView, so dt.Rows keeps file order and Rows[0] is
            // still the first data line.
            if (tableRecords != null && tableRecords.Length != 0)
            {
                dt.DefaultView.Sort = tableheads[0] + " asc";
            }

            sr.Close();
            fileStream.Close();
            return dt;
        }


        private void FDASign_Load(object sender, EventArgs e)
        {
            Text = FormExpansion.UITextLanguage("dgvFormSign");
            // The signing tab stays disabled until BtnSafe_Click_1 verifies the user and the ID
            // file.
            tabControl1.TabPages[1].Enabled = false;
            txtusername.Text = LoginInfo.User.UserName;

            var uid = LoginInfo.User.UserId;
            var dt = new UserBll().GetSingConfig(uid, showOffline);
            // With no rows the combo box stays empty, and the empty-text check in
            // BtnGreatfileID_Click then blocks signing.
            if (dt.Rows.Count != 0)
            {
                comboxSignlist.DataSource = dt;
                comboxSignlist.DisplayMember = "sign_name";
                comboxSignlist.ValueMember = "sign_id";
                comboxSignlist.SelectedIndex = 0;
            }

            FormExpansion.UITextLanguage(this);
            // Must follow the general translation pass on the previous line, or that pass would
            // overwrite this text.
            btnGreatfileID11.Text = LoginInfo.SystemSettings.Language.Trim() == "简体中文" ? "签名" : "Sign";
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void BtnSafe_Click_1(object sender, EventArgs e)
        {
            try
            {
                // skinTextBox2 is read-only and filled only after a file is picked, so non-empty
                // text means file is already set.
                if (string.IsNullOrEmpty(skinTextBox2.Text.Trim()))
                {
                    MessageBox.Show(FormExpansion.UITextLanguage("messidfile"), "");
                    return;
                }
                var jms = Encrypt.Md5(txtpwd.Text, 32);
                if (new UserBll().GetUserById(LoginInfo.User.UserId, showOffline).password != jms)
                {
                    MessageBox.Show(FormExpansion.UITextLanguage("messVerification"), "");
                    return;
                }

                var dt = OpenIDFile(file.FileName);
                // Column 1 must decrypt to the user id and column 0 to the MAC. A missing row or a
                // bad cipher text throws and lands in the catch, which shows the same verification
                // message.
                var fileUserId = DesFDA.DesDecrypt(dt.Rows[0][1].ToString(), LoginInfo.User.UserId);
                var fileMac = DesFDA.DesDecrypt(dt.Rows[0][0].ToString(), LoginInfo.User.UserId);
                var Mac = Identifier("Win32_NetworkAdapterConfiguration", "MACAddress", "IPEnabled");

                if (fileUserId == LoginInfo.User.UserId && fileMac == Mac)
                {
                    tabControl1.SelectedTab = tabControl1.TabPages[1];
                    tabControl1.TabPages[1].Enabled = true;
                }
                else
                {
                    MessageBox.Show(FormExpansion.UITextLanguage("messVerification"), "");
                }
            }
            catch (Exception)
            {
                MessageBox.Show(FormExpansion.UITextLanguage("messVerification"), "");
            }
        }

        /// <summary>
        ///     获取指定Win32硬件的属性
        /// </summary>
        /// <param name="wmiClass"> Win32类名 </param>
        /// <param name="wmiProperty"> 类的属性 </param>
        /// <param name="wmiMustBeTrue"> 属性必须为true </param>
        /// <returns> </returns>
        private static string Identifier(string wmiClass, string wmiProperty, string wmiMustBeTrue)
        {
            var result = "";
            var mc = new ManagementClass(wmiClass);
            foreach (var mo in mc.GetInstances())
            {
                // Takes the first adapter whose flag reads "True"; a property read that throws is
                // ignored and the scan goes on. With no match the result stays "".
                if (mo[wmiMustBeTrue].ToString() == "True" && result == "")
                {
                    try
                    {
                        result = mo[wmiProperty].ToString();
                        break;
                    }
                    catch
                    {
                    }
                }
            }
            return result;
        }

        private void BtnIDfile_Click_1(object sender, EventArgs e)
        {
            // A new dialog each click; on cancel the previous file and the displayed name are
            // kept.
            file = new OpenFileDialog {Filter = @"File(*.id)|*.id"};
            if (file.ShowDialog() == DialogResult.OK)
            {
                var strFileName = Path.GetFileName(file.FileName); //获取文件名，不带路径 
                skinTextBox2.Text = strFileName;
            }
        }

        private void Btnexit_Click_1(object sender, EventArgs e)
        {
            Close();
        }

        //执行签名
        private void BtnGreatfileID_Click(object sender, EventArgs e)
        {
            try
            {
                if (comboxSignlist.Text.Trim() == string.Empty)
                {
                    MessageBox.Show(FormExpansion.UITextLanguage("cannot_be_empty"), "");
                    return;
                }
                var deviceHistoryBll = new DeviceHistoryBll();
                var paramterid = FrmMain.currParametersID;
                var title = Online_mode.GetHistoryInfo(paramterid, showOffline);
                var model = title.Rows[0]["model"].ToString();
                // MarkRecordSigned runs only if adding the history record succeeds, and it must
                // affect at least one row for the success branch to run.
                if (Online_mode.AddtbDeviceHistorySign(LoginInfo.User.UserName, paramterid, model,
                        FormExpansion.UITextLanguage(
                            "Signature_data", title.Rows[0]["data_name"].ToString(),
                            comboxSignlist.Text),
                        LoginInfo.SystemSettings.SysteModel == "离线模式")
                    && Online_mode.MarkRecordSigned(paramterid, showOffline) > 0)
                {
                    MessageBox.Show(FormExpansion.UITextLanguage("messSignature"), "");

                    // Runs before logging and closing; if it throws, the catch shows the message
                    // and the form stays open.
                    _Sing_Data();
                    Logger.LogStandard(LoginInfo.User.UserName ?? "System", "Sign Data",
                        FormExpansion.UITextLanguage(
                            "Signature_data", title.Rows[0]["data_name"].ToString(),
                            comboxSignlist.Text), LoggerType.StandardOp, true);
                    Close();
                }
            }
            catch (Exception ef)
            {
                MessageBox.Show(ef.Message, "");
            }
        }

        private void BtnJpPwd_Click(object sender, EventArgs e)
        {
            try
            {
                // Positions the on-screen keyboard just below the password box in screen
                // coordinates and binds it to the inner text box, so keys go into the password
                // field.
                var jp = new CCWin.SkinControl.PassKey(Left + txtpwd.Left - 10, Top + txtpwd.Bottom + 65, txtpwd.SkinTxt);
                jp.Show(this);
            }
            catch (Exception ef)
            {
            }
        }
    }
}
