/*
 * ReportTests store a two-channel record through DeviceHistoryBll and WirtData, then check that
 * the record table, the statistics grid and the chart JSON built from it show the stored points.
 * FdaTests create a domain with an administrator and plain users, type into FrmLogin with FDA mode
 * switched on, and check the logged-in user, his permissions and the lockout status kept per user.
 * Every record and domain gets a fresh Guid, so rows left by other tests never match the ids these
 * tests look up. UI steps run on the UI thread through Ui.Run; Fda puts back the FDA flag and last
 * login afterwards.
 */
using Meltetix;
using Meltetix.Business;
using Meltetix.Forms.DataView;
using Meltetix.Forms.DataView.UserControlInfo;
using Meltetix.Forms.pda;
using Meltetix.WriteLog;
using MeltetixModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PoChain.Tests
{
    /// <summary>The report view of a stored record (issue E).</summary>
    public class ReportTests
    {
        /// <summary>
        /// Time(i) adds i minutes to this, so point 19 is at T0 plus 19 minutes and every test
        /// compares against the same formatted text.
        /// </summary>
        private static readonly DateTime T0 = new DateTime(2024, 1, 1, 8, 0, 0);

        /// <summary>Stores a record of 2 channels x 20 points (CH1 20.0..29.5, CH2 40.0..49.5) and loads it like the report view does.</summary>
        private static string StoreRecord(string prefix = "SN")
        {
            string id = Meltetix.Foundation.Common.Guid;
            // The serial is the prefix plus the first 8 Guid characters, so two stored records
            // never share a serial.
            string sn = prefix + id.Substring(0, 8);
            var info = new tb_device_history_info_new { id = id, device_sn = sn, Sn_s = sn, model = "TT-100", stroke_code = "T001", stroke_desc = "Cold chain", first_record_time = Time(0), last_record_time = Time(19), sample_points = "20", is_sign = "0", is_alarm = "1", ViuserID = "" };
            var channels = new List<tb_device_channel_info>();
            var data = new List<tb_device_history_data_new>();
            for (int c = 1; c <= 2; c++)
            {
                // The statistics are stored, not computed: for channel c, max is c*20+9.5, min
                // c*20 and avg c*20+4.75, so CH1 stores "29.5", "20.0" and "24.75". The mkt
                // strings are fixed.
                channels.Add(new tb_device_channel_info { id = Meltetix.Foundation.Common.Guid, info_id = id, channel_no = c.ToString(), channel_name = c == 1 ? "Temp" : "Humi", unit_name = c == 1 ? "℃" : "%RH", alarmlimit_high = 60, alarmlimit_low = 2, alarm_flag_high = "0", alarm_flag_low = "0", max = (c * 20 + 9.5).ToString("f1"), min = (c * 20).ToString("f1"), avg = (c * 20 + 4.75).ToString("f2"), mkt = c == 1 ? "24.9" : "44.9" });
                // Point i of channel c is c*20 + i*0.5 with one decimal: CH1 runs 20.0 to 29.5 and
                // CH2 40.0 to 49.5, 20 points each, matching sample_points and the first and last
                // record times.
                data.AddRange(Enumerable.Range(0, 20).Select(i => new tb_device_history_data_new { id = Meltetix.Foundation.Common.Guid, info_id = id, channel_no = c.ToString(), data_time = Time(i), data_point = (c * 20 + i * 0.5).ToString("f1") }));
            }
            // The record must be inserted before WirtData.Wirt is called with its id; the views
            // below find it only by that id.
            Assert.True(new DeviceHistoryBll().InserInfoAndData(info, channels, data, new List<tb_device_history_marks>()));
            WirtData.Wirt(id, true);
            return id;
        }

        private static string Time(int minutes)
        {
            // This format is the exact text the grid cells and the chart's X axis are compared
            // with.
            return T0.AddMinutes(minutes).ToString("yyyy-MM-dd HH:mm:ss");
        }

        [Fact]
        public void RecordTableShowsThePointsAndTheTimeFilterNarrowsThem()
        {
            string id = StoreRecord();
            Ui.Run(() =>
            {
                var form = new Form();
                var table = new ChartUserControl(id) { Dock = DockStyle.Fill };
                form.Controls.Add(table);
                form.Show();
                // Controls.Find searches all children; [0] throws if the grid is missing.
                DataGridView grid = (DataGridView)table.Controls.Find("dgvData", true)[0];
                Assert.Equal(20, grid.Rows.Count);
                // The last row holds the time, then CH1, then CH2, so point 19 reads 29.5 and
                // 49.5.
                Assert.Equal(new object[] { Time(19), "29.5", "49.5" }, grid.Rows[19].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                // Both ends of the window are kept: minutes 10 to 19 give 10 rows, the first at
                // minute 10.
                table.FilterData(T0.AddMinutes(10), T0.AddMinutes(19));
                Assert.Equal(10, grid.Rows.Count);
                Assert.Equal(Time(10), grid.Rows[0].Cells[0].Value);
                form.Close();
            });
        }

        [Fact]
        public void StatisticsShowTheChannelsStoredMaxMinAvgAndMkt()
        {
            string id = StoreRecord();
            Ui.Run(() =>
            {
                // The control is never placed on a form; its grid is expected to be filled from
                // the constructor alone.
                DataGridView grid = (DataGridView)new StatisticsControl(id).Controls.Find("dgvChannel", true)[0];
                Assert.Equal(2, grid.Rows.Count);
                DataGridViewRow ch1 = grid.Rows[0];
                // Cells are read by column name; the channel is shown as "CH" plus channel_no.
                Assert.Equal(new object[] { "CH1", "29.5", "20.0", "24.75", "24.9" }, new[] { "channel_no", "ltxtMaxTemp", "ltxtMinTemp", "ltxtAverageTemp", "ltxtMkt" }.Select(c => ch1.Cells[c].Value));
            });
        }

        [Fact]
        public void ChartJsonHasEveryTimeAndOneSeriesPerChannelAndZoomsToAWindow()
        {
            string id = StoreRecord();
            // ShowTestArg is given no id, so the record is chosen through the static current id
            // set here.
            FrmMain.currParametersID = id;
            CGraphCreateModelCopy chart = JsonConvert.DeserializeObject<CGraphCreateModelCopy>(new JsEvent().ShowTestArg(""));
            Assert.Equal(20, chart.XAxisData.Length);
            // Each series is named channel, name and unit, one per stored channel, in channel
            // order.
            Assert.Equal(new[] { "CH1-Temp(℃)", "CH2-Humi(%RH)" }, chart.YAxisData.Select(s => s.name));
            Assert.Equal("49.5", chart.YAxisData[1].data[19]);

            // Base's zoom passes the same record with Paging and a time window
            Redis redis = Redis.RedisInstance();
            // The window is minutes 10 to 14, and dt1 to dt4 are the record's summary, channel
            // data, history data and marks read back by id.
            var param = new Dictionary<string, object>
            {
                { "DeviceID", id }, { "StarDateTime", Time(10) }, { "StopDateTime", Time(14) }, { "SendAgentOnline", true }, { "languageName", false }, { "Paging", true },
                { "dt1", redis.GetSummery(id) }, { "dt2", redis.GetChannelData(id) }, { "dt3", redis.GetHistoryData(id) }, { "dt4", redis.GetMarks(id) }
            };
            chart = Online_mode.BuildChartModel(param, "yyyy-MM-dd HH:mm:ss");
            Assert.Equal(Time(10), chart.XAxisData[0]);
            // Minutes 10, 11, 12, 13 and 14 are kept, so the axis and every series have 5 entries.
            Assert.Equal(5, chart.XAxisData.Length);
            Assert.All(chart.YAxisData, s => Assert.Equal(5, s.data.Length));

            FrmMain.currParametersID = StoreRecord("HTC");                 // an HTC logger stores tenfold values, read alike in a comma-decimal culture
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE writes a comma as decimal separator; the finally restores the thread culture
            // so later tests aren't run under it.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                chart = JsonConvert.DeserializeObject<CGraphCreateModelCopy>(new JsEvent().ShowTestArg(""));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            // Point 1 of CH1 was stored as "20.5" before the culture switch; the chart is expected
            // to show it divided by ten and with a point, not a comma.
            Assert.Equal("2.05", chart.YAxisData[0].data[1]);
        }
    }

    /// <summary>FDA mode: login, lockout, permissions and the audit trail (issue H).</summary>
    public class FdaTests
    {
        /// <summary>
        /// Only the administrator is created with this policy; its 3 tries are what the lockout
        /// test counts against.
        /// </summary>
        private const string Policy = "{\"MaxTryToLoginCount\":3,\"InactiveTimeout\":10,\"PasswordExpire\":30}";

        /// <summary>A new domain with its administrator "admin" / "Secret1" and a 3-try policy.</summary>
        private static string Domain(out string adminId)
        {
            // Each test gets its own domain, so the user names admin, bob and carol never collide
            // between tests.
            string domain = "D" + Meltetix.Foundation.Common.Guid.Substring(0, 8);
            adminId = NewUser("admin", "1", domain, Policy);
            return domain;
        }

        private static string NewUser(string name, string type, string domain, string policy = "")
        {
            string id = Meltetix.Foundation.Common.Guid;
            // All users share the password Secret1; plain users are created with an empty policy
            // string.
            Assert.True(new UserBll().CreateUser(new tb_users { id = id, username = name, fullname = name, password = "Secret1", position = "QA", type = type, remark = "", ImgSrc = "", ViuserID = domain }, false, policy));
            return id;
        }

        /// <summary>Runs the steps in FDA mode on the UI thread; restores the settings (LoginSucceeded saves them).</summary>
        private static void Fda(Action steps)
        {
            // LoginInfo.SystemSettings is shared by all tests; the finally restores the flag and
            // the last login and saves them even if a step fails.
            SystemSettings settings = LoginInfo.SystemSettings;
            bool fda = settings.FDAModule;
            string last = settings.LastLogin;
            settings.FDAModule = true;
            try
            {
                Ui.Run(steps);
            }
            finally
            {
                settings.FDAModule = fda;
                settings.LastLogin = last;
                settings.SaveSystemSettings();
            }
        }

        /// <summary>Types into FrmLogin and clicks its login button.</summary>
        private static bool LogIn(string user, string password, string domain)
        {
            var login = new FrmLogin();
            // Button.PerformClick raises Click only when the button can be selected, which needs
            // the form shown.
            login.Show();
            login.Controls.Find("txt_username", true)[0].Text = user;
            login.Controls.Find("txt_password", true)[0].Text = password;
            login.Controls.Find("txt_ViuserID", true)[0].Text = domain;
            ((Button)login.Controls.Find("login", true)[0]).PerformClick();
            // IsLogin is read before Close so the result of this one attempt is returned.
            bool ok = login.IsLogin;
            login.Close();
            return ok;
        }

        private static string Status(string user, string domain)
        {
            // The status is taken from the first row of the user's info; the lockout test reads
            // "1" and "2" from it.
            return new UserBll().GetUserInfo(user, domain).Tables[0].Rows[0]["status"].ToString();
        }

        [Fact]
        public void AdministratorLogsInThroughTheLoginScreen()
        {
            string domain = Domain(out string adminId);
            string userId = NewUser("carol", "0", domain);
            DataTable permissions = new PermissionBll().GetPermissions();
            foreach (Permissions p in new[] { Permissions.SETUP_DEVICE, Permissions.SIGN_DATA })
            {
                // Permissions are looked up by their enum name in the pname column and granted by
                // id; carol gets only these two.
                Assert.True(new UserBll().AddPermission(userId, permissions.Select("pname='" + p + "'")[0]["id"].ToString()));
            }
            Fda(() =>
            {
                Assert.True(LogIn("admin", "Secret1", domain));
                Assert.Equal(adminId, LoginInfo.User.UserId);
                Assert.Equal(domain, LoginInfo.User.ViuserID);
                // The administrator is expected to hold every permission the table lists.
                Assert.Equal(permissions.Rows.Count, LoginInfo.User.Permissions.Count);
                Assert.Equal(3, LoginInfo.LoginCount);
                Assert.True(LogIn("carol", "Secret1", domain));          // a user has only the permissions granted him
                Assert.True(LoginInfo.IsPermission(Permissions.SETUP_DEVICE));
                Assert.True(LoginInfo.IsPermission(Permissions.SIGN_DATA));
                // Permissions never granted to carol are refused after her login.
                Assert.False(LoginInfo.IsPermission(Permissions.VIEW_AUDIT_HISTORY));
                Assert.False(LoginInfo.IsPermission(Permissions.EDIT_SYSTEM_SETTINGS_DATA));
            });
        }

        [Fact]
        public void ThreeWrongPasswordsLockTheUserUntilTheUserScreenUnlocksHim()
        {
            string domain = Domain(out _);
            NewUser("bob", "0", domain);
            Fda(() =>
            {
                Assert.False(LogIn("bob", "wrong", domain));
                Assert.False(LogIn("bob", "wrong", domain));
                // Two failures leave the status at "1"; the third, matching the policy's 3 tries,
                // sets it to "2".
                Assert.Equal("1", Status("bob", domain));
                Assert.False(LogIn("bob", "wrong", domain));
                Assert.Equal("2", Status("bob", domain));
                // While the status is "2" even the right password is refused.
                Assert.False(LogIn("bob", "Secret1", domain));

                Assert.True(LogIn("admin", "Secret1", domain));
                var form = new Form { Width = 800, Height = 450 };
                var users = new config_user { Dock = DockStyle.Fill };
                form.Controls.Add(users);
                form.Show();
                DataGridView grid = (DataGridView)users.Controls.Find("udgv", true)[0];
                DataGridViewRow bob = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["username"].Value.ToString() == "bob");
                grid.CurrentCell = bob.Cells["username"];
                // OnCellClick is protected, so it is invoked by reflection for column 1 of bob's
                // row, as a mouse click would; the unlock button is expected to be enabled only
                // after that.
                typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, bob.Index) });
                Button unlock = (Button)users.Controls.Find("btn_sys_user_unlock", true)[0];
                Assert.True(unlock.Enabled);
                unlock.PerformClick();
                form.Close();
                // The unlock sets the status back to "1", and the right password works again.
                Assert.Equal("1", Status("bob", domain));
                Assert.True(LogIn("bob", "Secret1", domain));
            });
        }
    }
}
