/*
 * Tests the FDA e-signature of a record through FDASign and the audit trail's category filter in
 * Manage. AsUser creates a user in a new domain with one sign meaning, puts him into the shared
 * LoginInfo.User with only SIGN_DATA and FDA on, runs the body and restores the old user. Record
 * stores a three-point record and makes it current; Verify fills FDASign's private fields by
 * reflection and presses its check button. Ui.When registers steps to run on the FDASign dialog
 * once it opens, so they must be set up before the click or ShowDialog that opens it.
 */
using Meltetix;
using Meltetix.Business;
using Meltetix.Forms.DataView;
using Meltetix.Forms.DataView.UserControlInfo;
using Meltetix.Forms.FDA.AuditTrail;
using Meltetix.Forms.pda;
using Meltetix.WriteLog;
using MeltetixModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace PoChain.Tests
{
    /// <summary>FDA mode: the e-signature of a record (FDASign) and the audit trail's filter (Manage).</summary>
    public class SignatureTests
    {
        /// <summary>
        /// The field is looked up by name, public or not; a missing name makes GetField return null
        /// and the call throw.
        /// </summary>
        private static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);

        /// <summary>An .id file as a user makes it: header, then the PC's MAC and the user id, each DesFDA.DesEncrypt'ed with the id.</summary>
        private static string IdFile(string userId)
        {
            // The MAC of the first IP-enabled adapter that has one, or an empty string if none
            // does, is what the file carries.
            string mac = new ManagementClass("Win32_NetworkAdapterConfiguration").GetInstances().Where(mo => (bool)mo["IPEnabled"] && mo["MACAddress"] != null).Select(mo => mo["MACAddress"].ToString()).FirstOrDefault() ?? "";
            string path = Path.Combine(Path.GetTempPath(), userId + ".id");
            // The file is written to the temp folder as the user id plus ".id"; a file made for
            // another id holds that id's values instead.
            File.WriteAllText(path, "mac,user\n" + DesFDA.DesEncrypt(mac, userId) + "," + DesFDA.DesEncrypt(userId, userId) + "\n");
            return path;
        }

        /// <summary>Creates a user (password Secret1) with one sign meaning and runs body logged in as him with SIGN_DATA, FDA on.</summary>
        private static void AsUser(string meaning, Action<tb_users> body)
        {
            // Username and domain take random Guid characters, so each call makes a user in a
            // domain of his own.
            var user = new tb_users { id = Meltetix.Foundation.Common.Guid, username = "s" + Guid.NewGuid().ToString("N").Substring(0, 8), fullname = "Signer", password = "Secret1", position = "QA", type = "1", remark = "", ImgSrc = "", ViuserID = "S" + Guid.NewGuid().ToString("N").Substring(0, 6) };
            Assert.True(new UserBll().CreateUser(user, false, "{\"MaxTryToLoginCount\":3,\"InactiveTimeout\":10,\"PasswordExpire\":30}"));
            var signs = new SignConfigBll();
            Assert.True(signs.AddSignConfig(meaning, user.ViuserID));
            // The new domain has only this meaning, so Rows[0] is it, and it is assigned to the
            // user.
            Assert.True(new UserBll().AddSingConfig(user.id, signs.GetSignConfigAll(user.ViuserID).Rows[0]["id"].ToString()));
            var login = LoginInfo.User;
            // login is the shared object and is changed in place; only its four fields are copied
            // here and put back in the finally.
            var saved = new LoginUserInfo { UserId = login.UserId, UserName = login.UserName, ViuserID = login.ViuserID, Permissions = login.Permissions };
            bool fda = LoginInfo.SystemSettings.FDAModule;
            try
            {
                LoginInfo.SystemSettings.FDAModule = true;
                login.UserId = user.id; login.UserName = user.username; login.ViuserID = user.ViuserID;
                // The user holds exactly SIGN_DATA, the one permission signing is tested with.
                login.Permissions = new List<string> { "SIGN_DATA" };
                body(user);
            }
            finally
            {
                LoginInfo.SystemSettings.FDAModule = fda;
                login.UserId = saved.UserId; login.UserName = saved.UserName; login.ViuserID = saved.ViuserID; login.Permissions = saved.Permissions;
            }
        }

        /// <summary>Stores a record and makes it the current one, as the start does.</summary>
        private static string Record()
        {
            string id = Meltetix.Foundation.Common.Guid;
            var info = new tb_device_history_info_new { id = id, data_name = "Run " + id.Substring(0, 6), device_sn = "SG" + id.Substring(0, 8), Sn_s = "SG" + id.Substring(0, 8), model = "TL-20", first_record_time = "2026-01-01 08:00:00", last_record_time = "2026-01-01 08:10:00", sample_points = "3", is_sign = "0", is_alarm = "0", ViuserID = "" };
            var channels = new List<tb_device_channel_info> { new tb_device_channel_info { id = Meltetix.Foundation.Common.Guid, info_id = id, channel_no = "1", channel_name = "Temp", unit_name = "℃", alarmlimit_high = 8, alarmlimit_low = 2, max = "7", min = "5" } };
            // Three points of 5.0, 6.0 and 7.0 at 0, 5 and 10 minutes match sample_points "3" and
            // the first and last record times.
            var data = Enumerable.Range(0, 3).Select(i => new tb_device_history_data_new { id = Meltetix.Foundation.Common.Guid, info_id = id, channel_no = "1", data_time = $"2026-01-01 08:{i * 5:00}:00", data_point = (5 + i).ToString("f1") }).ToList();
            Assert.True(new DeviceHistoryBll().InserInfoAndData(info, channels, data, new List<tb_device_history_marks>()));
            WirtData.Wirt(id, true);
            // The report view and FDASign find the record through this static id.
            FrmMain.currParametersID = id;
            return id;
        }

        /// <summary>Fills FDASign's identity page (password, chosen .id file) and presses its check button.</summary>
        private static void Verify(FDASign sign, string password, string idFile)
        {
            Field<Control>(sign, "txtpwd").Text = password;
            // The private dialog field is replaced with one whose FileName is the .id file, so no
            // file dialog is shown.
            sign.GetType().GetField("file", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(sign, new OpenFileDialog { FileName = idFile });
            Field<Control>(sign, "skinTextBox2").Text = Path.GetFileName(idFile);
            Field<Button>(sign, "btnSafe").PerformClick();
        }

        /// <summary>
        /// The id is put straight into the SQL text.
        /// </summary>
        private static DataTable Signs(string id) => new DeviceHistoryBll().Query($"select * from tb_device_history_sign where deviceid='{id}'");

        // a click in the meanings list that toggles no box, then another user: his meanings stay
        [Fact]
        public void SignMeaningScreenChangesOnlyTheUserWhoseBoxIsToggled()
        {
            AsUser("Reviewed " + Guid.NewGuid().ToString("N").Substring(0, 6), user =>
            {
                var users = new UserBll();
                // A second user in the same domain, given the same meaning below, whose meanings
                // must not change.
                var other = new tb_users { id = Meltetix.Foundation.Common.Guid, username = "o" + Guid.NewGuid().ToString("N").Substring(0, 8), fullname = "Other", password = "Secret1", position = "QA", type = "2", remark = "", ImgSrc = "", ViuserID = user.ViuserID };
                Assert.True(users.CreateUser(other, false));
                Assert.True(users.AddSingConfig(other.id, new SignConfigBll().GetSignConfigAll(user.ViuserID).Rows[0]["id"].ToString()));
                Ui.Run(() =>
                {
                    var screen = new Conifg_sign();
                    using (var form = new Form())
                    {
                        form.Controls.Add(screen);
                        form.Show();
                        DataGridView grid = Field<DataGridView>(screen, "udgv");
                        // Pick selects column 1 of the row whose id matches and raises the
                        // protected OnCellClick, as a mouse click would.
                        void Pick(string id)
                        {
                            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["id"].Value.ToString() == id).Cells[1];
                            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, grid.CurrentCell.RowIndex) });
                        }
                        Pick(user.id);
                        // Click is raised on the meanings list with no item toggled, before the
                        // other user is picked.
                        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<ListView>(screen, "lvMeanings"), new object[] { EventArgs.Empty });
                        Pick(other.id);
                    }
                });
                // The other user must still have his one meaning.
                Assert.Equal(1, users.GetSingConfig(other.id).Rows.Count);
            });
        }

        // the identity check passes with his password and .id file; the sign row carries the record name and the meaning
        [Fact]
        public void UserSignsARecordFromTheReportViewAndItsSignaturesTabListsIt()
        {
            string meaning = "Approved " + Guid.NewGuid().ToString("N").Substring(0, 6);
            AsUser(meaning, user => Ui.Run(() =>
            {
                string id = Record();
                var form = new Form { Width = 1000, Height = 600 };
                // The report view is built with its width and height, and the form is shown so its
                // buttons can be clicked.
                var view = new Meltetix.Forms.DataView.Base(980, 560);
                form.Controls.Add(view);
                form.Show();
                Application.DoEvents();
                bool verified = false;
                string shown = null;
                // The steps run when the signature button opens FDASign; the finally closes the
                // dialog so PerformClick returns even if a step throws.
                Ui.When<FDASign>(sign =>
                {
                    try
                    {
                        Verify(sign, "Secret1", IdFile(user.id));
                        // The second tab opens only after a passed identity check, and the meaning
                        // list shows the user's one meaning.
                        verified = Field<TabControl>(sign, "tabControl1").TabPages[1].Enabled;
                        shown = Field<Control>(sign, "comboxSignlist").Text;
                        Field<Button>(sign, "btnGreatfileID11").PerformClick();
                    }
                    finally { sign.Close(); }
                });
                Field<Button>(view, "signature").PerformClick();
                Assert.True(verified);
                Assert.Equal(meaning, shown);
                // Signing sets the record's is_sign to "1".
                Assert.Equal("1", Online_mode.GetHistoryInfo(id, true).Rows[0]["is_sign"].ToString());
                DataTable signs = Signs(id);
                Assert.Equal(user.username, signs.Rows[0]["username"].ToString());
                // detailed holds Base64 of gzip-compressed UTF-8 text that names the meaning and
                // the record.
                string detailed = Encoding.UTF8.GetString(new GZipStreamApi().Decompress(Convert.FromBase64String(signs.Rows[0]["detailed"].ToString())));
                Assert.Contains(meaning, detailed);
                Assert.Contains("Run " + id.Substring(0, 6), detailed);

                var tabs = Field<TabControl>(view, "tabcDataView");
                // Selecting the tab and pumping messages lets it load its signature control, whose
                // one grid is expected to show the same text.
                tabs.SelectedTab = Field<TabPage>(view, "tpageSignData");
                Application.DoEvents();
                var grid = Field<TabPage>(view, "tpageSignData").Controls.OfType<SignatureInfoControl>().Single().Controls.OfType<DataGridView>().Single();
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal(detailed, grid.Rows[0].Cells["detailed"].Value);
                form.Dispose();
            }));
        }

        // each refusal shows messVerification and keeps the sign page shut
        [Fact]
        public void WrongPasswordOrAnotherUsersIdFileIsRefused()
        {
            AsUser("Reviewed", user => Ui.Run(() =>
            {
                string id = Record();
                // One case has a wrong password with the user's own file, the other the right
                // password with a file made for a random Guid.
                foreach (var (password, idFile) in new[] { ("Wrong1", IdFile(user.id)), ("Secret1", IdFile(Meltetix.Foundation.Common.Guid)) })
                {
                    int before = Ui.Messages;
                    // verified starts true, so the test also fails if the dialog steps never ran.
                    bool verified = true;
                    Ui.When<FDASign>(sign =>
                    {
                        try
                        {
                            Verify(sign, password, idFile);
                            verified = Field<TabControl>(sign, "tabControl1").TabPages[1].Enabled;
                        }
                        finally { sign.Close(); }
                    });
                    // Here FDASign is opened directly, without the report view.
                    new FDASign().ShowDialog();
                    Assert.False(verified);
                    // Each refusal shows exactly one message.
                    Assert.Equal(before + 1, Ui.Messages);
                }
                // After both refusals no sign row exists and is_sign stays "0".
                Assert.Equal(0, Signs(id).Rows.Count);
                Assert.Equal("0", Online_mode.GetHistoryInfo(id, true).Rows[0]["is_sign"].ToString());
            }));
        }

        // categories 0/1/2 = Record/StandardOp/System; in Chinese an action missing from tb_Action_Logo ("Export Image") stays as logged
        [Fact]
        public void AuditTrailRefreshesWhenACategoryIsUncheckedAndKeepsActionsItCannotTranslate()
        {
            AsUser("Checked", user =>
            {
                string language = LoginInfo.SystemSettings.Language;
                try
                {
                    // Simplified Chinese makes Manage show the translated action names; the
                    // finally puts the old language back.
                    LoginInfo.SystemSettings.Language = "简体中文";
                    // One entry per category: Record, StandardOp and System.
                    Logger.LogStandard(user.username, "Lock User", "locked", LoggerType.Record);
                    Logger.LogStandard(user.username, "Sign Data", "signed", LoggerType.StandardOp);
                    Logger.LogStandard(user.username, "Export Image", "saved", LoggerType.System);
                    Ui.Run(() =>
                    {
                        var form = new Form { Width = 1000, Height = 600 };
                        var audit = new Manage { Dock = DockStyle.Fill };
                        form.Controls.Add(audit);
                        form.Show();
                        // Messages are pumped first so a refresh runs, then the Operation column
                        // is returned sorted, so order doesn't matter.
                        string[] Actions() { Application.DoEvents(); return audit.dgvTable.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Operation"].Value.ToString()).OrderBy(a => a).ToArray(); }
                        Field<Button>(audit, "QueryOptions").PerformClick();
                        Assert.Equal(new[] { "Export Image", "签名数据", "锁定用户" }.OrderBy(a => a), Actions());
                        // Unchecking this box alone refreshes the list, with no new query; the
                        // StandardOp entry is expected to go.
                        Field<CheckBox>(audit, "chkAnalysisAudit").Checked = false;
                        Assert.Equal(new[] { "Export Image", "锁定用户" }.OrderBy(a => a), Actions());
                        // Unchecking this box is expected to remove the Record entry, leaving only
                        // the untranslated System entry.
                        Field<CheckBox>(audit, "chkSystemAudit").Checked = false;
                        Assert.Equal(new[] { "Export Image" }, Actions());
                        form.Dispose();
                    });
                }
                finally
                {
                    LoginInfo.SystemSettings.Language = language;
                }
            });
        }
    }
}
