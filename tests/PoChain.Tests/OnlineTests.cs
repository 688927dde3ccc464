/*
 * Runs the program's online FDA code paths against a separate server process started for each test
 * on a free loopback port. Results are checked through the program's own calls and directly in the
 * server's SQLite database. Online wraps every test: it keeps the configuration system from being
 * replaced and starts the server. It then swaps in online settings and waits up to 30 s for an
 * answer. Afterwards it kills the server and restores the settings, the user, the token and two
 * files. The tests cover login counting, user, right, signature and policy changes with their
 * audit trail, switching an installation between modes in Systemlayout, and the main window's
 * reaction when the server goes away.
 */
using Meltetix;
using Meltetix.Business;
using Meltetix.Data;
using Meltetix.Forms.PassWord;
using MeltetixModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace PoChain.Tests
{
    /// <summary>Online mode: the program's HTTP client against the replacement data server (stubs/Server) on a free port (issue J).</summary>
    public class OnlineTests
    {
        private const string Policy = "{\"MaxTryToLoginCount\":5,\"InactiveTimeout\":30,\"PasswordExpire\":90}";
        /// <summary>
        /// Five levels up from the test output to the server's build folder, which also holds the
        /// Server.db that ServerDb opens.
        /// </summary>
        private static readonly string ServerDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/Server/bin/Debug/net48"));

        /// <summary>Starts the server, points the program at it in FDA online mode and runs the job; then kills the server and restores settings, files and user.</summary>
        private static void Online(Action<Process, string> job)
        {
            // Mono's System.Web replaces the configuration system at its first URL encoding outside the default AppDomain (xunit's): encode once, keep the test's App.config
            FieldInfo config = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            // The configuration system is saved before the first encode and put back after it; the
            // encoded result itself is thrown away.
            object system = config.GetValue(null);
            Type.GetType("System.Web.HttpUtility, System.Web, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a").GetMethod("UrlEncode", new[] { typeof(string) }).Invoke(null, new object[] { "{}" });
            config.SetValue(null, system);
            // Binding to port 0 lets the system choose a free port, and stopping the listener
            // frees it for the server to bind.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string port = ((IPEndPoint)probe.LocalEndpoint).Port.ToString();
            probe.Stop();
            Process server = Process.Start(new ProcessStartInfo("mono", "Server.exe " + port) { WorkingDirectory = ServerDir, UseShellExecute = false, RedirectStandardOutput = true });
            // Reading the server's output asynchronously keeps its pipe drained, so the server
            // cannot block on a full buffer.
            server.BeginOutputReadLine();
            // The settings object is kept and the user is saved as JSON, so the finally block can
            // copy the old values back into the same LoginInfo.User instance other code holds.
            SystemSettings settings = LoginInfo.SystemSettings;
            string user = JsonConvert.SerializeObject(LoginInfo.User);
            // Both files are read from the working directory, because switching modes rewrites
            // them.
            Dictionary<string, string> files = new[] { "SystemSettings.json", "SweetXML.xml" }.ToDictionary(f => f, File.ReadAllText);
            try
            {
                LoginInfo.SystemSettings = new SystemSettings { FDAModule = true, SysteModel = "在线模式", SEServer_address = "127.0.0.1", SEServer_addressPort = port };
                Stopwatch watch = Stopwatch.StartNew();
                // Polls every 200 ms until the server answers or 30 s pass; the job runs either
                // way.
                while (Online_mode.Test("127.0.0.1", port) == string.Empty && watch.ElapsedMilliseconds < 30000)
                {
                    Thread.Sleep(200);
                }
                job(server, port);
            }
            finally
            {
                // Some tests kill the server themselves, so it is killed here only while it still
                // runs.
                if (!server.HasExited)
                {
                    server.Kill();
                }
                LoginInfo.SystemSettings = settings;
                // Replace makes lists such as Permissions take the saved content instead of having
                // it added to what the test left.
                JsonConvert.PopulateObject(user, LoginInfo.User, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
                // Cleared so no token from this server carries into later tests.
                PidWebApiAccess.BaseInterfaceApi.MyToken.Clear();
                foreach (var file in files)
                {
                    File.WriteAllText(file.Key, file.Value);
                }
            }
        }

        /// <summary>A query on the server's own database.</summary>
        private static DataTable ServerDb(string sql)
        {
            // Opens the server's database file directly; Fill opens and closes the connection
            // itself.
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + Path.Combine(ServerDir, "Server.db")))
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(new SQLiteCommand(sql, conn)))
            {
                DataTable dt = new DataTable();
                adapter.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// The first strategy row's remaining tries; with no row for the user, Rows[0] throws.
        /// </summary>
        private static string Tries(string userId) => ServerDb($"select MaxTryToLoginCount from tb_userStrategy where UserID='{userId}'").Rows[0][0].ToString();

        /// <summary>A new administrator on the server (online CreateUser, as the registration screen sends it).</summary>
        private static string Admin(string code)
        {
            string id = Meltetix.Foundation.Common.Guid;
            // Type "1" with this Policy makes an administrator with five tries under the given
            // account code.
            Assert.True(new UserBll().CreateUser(new tb_users { id = id, username = "admin", fullname = "Admin", password = "Secret1", position = "QA", type = "1", remark = "", ImgSrc = "", ViuserID = code }, false, Policy, false));
            return id;
        }

        /// <summary>Like Ui.Run, but answers every message box with its OK button (Systemlayout's upload question) and returns their texts.</summary>
        private static List<string> Answering(Action action)
        {
            List<string> texts = new List<string>();
            Ui.Run(action, texts);
            return texts;
        }

        /// <summary>Clicks the dialog's save button (its restart cannot start the test runner again: Application.Restart refuses in xunit's AppDomain, and the handler swallows that).</summary>
        private static void Save(Systemlayout layout) => ((Button)layout.Controls.Find("save15", true)[0]).PerformClick();

        /// <summary>
        /// Value of the first element with that name anywhere in the file; First throws if there is
        /// none.
        /// </summary>
        private static string SweetXml(string name) => XDocument.Load("SweetXML.xml").Descendants(name).First().Value;

        [Fact]
        public void AdministratorWorksOnlineAndTheAuditTrailShowsIt()
        {
            Online((server, port) =>
            {
                // A new account code for each run, so server rows can be filtered by it.
                string code = "J" + Meltetix.Foundation.Common.Guid.Substring(0, 8);
                string adminId = Admin(code);
                Ui.Run(() =>
                {
                    var login = new FrmLogin();
                    login.Show();
                    login.Controls.Find("txt_username", true)[0].Text = "admin";
                    login.Controls.Find("txt_ViuserID", true)[0].Text = code;
                    // A wrong password first, then the right one, with IsLogin and the server's
                    // try count checked after each.
                    foreach (string password in new[] { "wrong1", "Secret1" })
                    {
                        login.Controls.Find("txt_password", true)[0].Text = password;
                        ((Button)login.Controls.Find("login", true)[0]).PerformClick();
                        Assert.Equal(password == "Secret1", login.IsLogin);
                        Assert.Equal(password == "Secret1" ? "5" : "4", Tries(adminId));   // a wrong password costs one try, on the server
                    }
                });
                Assert.Equal(adminId, LoginInfo.User.UserId);
                // The administrator logged in with seven rights.
                Assert.Equal(7, LoginInfo.User.Permissions.Count);

                UserBll users = new UserBll();
                string bobId = Meltetix.Foundation.Common.Guid;
                // Type "2" with an empty policy string.
                Assert.True(users.CreateUser(new tb_users { id = bobId, username = "bob", fullname = "Bob", password = "Secret2", position = "Op", type = "2", remark = "", ImgSrc = "", ViuserID = code }, false, "", false));
                // Each change below is followed by its own audit log entry, which the trail query
                // reads back.
                Logger.LogStandard("admin", "Add User", "bob", LoggerType.Add);
                Assert.True(users.AddPermission(bobId, "2", false));
                Logger.LogStandard("admin", "Change Rights", "bob + SIGN_DATA", LoggerType.Operate);
                SignConfigBll signs = new SignConfigBll();
                Assert.True(signs.AddSignConfig("Approved & signed", code, false));
                Assert.False(signs.AddSignConfig("Approved & signed", code, false));   // a meaning exists once per account
                Logger.LogStandard("admin", "Add Signature", "Approved & signed", LoggerType.Operate);
                Assert.True(new ConfigBll().SaveConfig(code, "{\"MaxTryToLoginCount\":3,\"InactiveTimeout\":10,\"PasswordExpire\":30}", false));
                Logger.LogStandard("admin", "Change Security Policy", "3 tries", LoggerType.Operate);

                Assert.Equal("SIGN_DATA", ServerDb($"select p.pname from tb_user_permission up join tb_permission p on p.id=up.permission_id join tb_users u on u.id=up.user_id where u.username='bob' and u.ViuserID='{code}'").Rows[0][0]);
                Assert.Single(ServerDb($"select id from tb_sign_config where sign_name='Approved & signed' and ViuserID='{code}'").Rows);
                Assert.Equal("3", Tries(bobId));                                         // the policy reaches the account's users

                // The window runs one day either side of now, and the query asks for admin's
                // entries, first page of up to 20.
                DataTable trail = Online_mode.GetAuditTrailPage(new Dictionary<string, object>
                {
                    { "Startlog_time", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss") }, { "EndLog_time", DateTime.Now.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss") },
                    { "in_", "0" }, { "in1_", "2" }, { "in2_", "1" }, { "log_action", "" }, { "log_user_name", "admin" }, { "pageSize", 20 }, { "CurPage", 0 }, { "languageName", false }
                }, out int count);
                // Sorted so row order does not matter: the four logged changes and the one
                // successful login.
                Assert.Equal(new[] { "Add Signature", "Add User", "Change Rights", "Change Security Policy", "Login" }, trail.Rows.Cast<DataRow>().Select(r => r["log_action"].ToString()).OrderBy(a => a));
                Assert.Equal(5, count);
                Assert.Equal("bob + SIGN_DATA", trail.Select("log_action='Change Rights'")[0]["log_details"]);
                Assert.Equal(new[] { "SIGN_DATA" }, users.RowsBaseGetSingConfigGetPermissionInfo(bobId, code, false).Tables["tb_user_permission"].Rows.Cast<DataRow>().Select(r => r["pname"].ToString()));   // another user's rights

                server.Kill();                                                           // the server is gone: nothing is reported as done
                // Waits until the process is gone, so the calls below cannot reach it.
                server.WaitForExit();
                // Both calls report failure while no server answers.
                Assert.False(users.UpdateUserPassword(bobId, "Secret3", string.Empty, false));
                Assert.False(Online_mode.AddtbDeviceHistorySign("admin", Meltetix.Foundation.Common.Guid, "TT-100", "note", false));
            });
        }

        [Fact]
        public void SystemlayoutSwitchesAnOfflineInstallationToOnlineAndBack()
        {
            Online((server, port) =>
            {
                // The installation starts in the mode the layout switches away from.
                LoginInfo.SystemSettings.SysteModel = "离线模式";
                string code = "J" + Meltetix.Foundation.Common.Guid.Substring(0, 8);
                IDatabase local = new Database("DbFileName2");
                local.ExecuteNonQuery("update tb_users set remark='1' where type='1'");   // the installation's administrator is the new one
                // The owner is created with true as the last argument, unlike the server-side
                // creations above.
                Assert.True(new UserBll().CreateUser(new tb_users { id = Meltetix.Foundation.Common.Guid, username = "owner", fullname = "Owner", password = "Secret1", position = "QA", type = "1", remark = "", ImgSrc = "", ViuserID = code }, false, Policy, true));
                List<string> boxes = Answering(() =>
                {
                    var layout = new Systemlayout();
                    // Shown first, because a control on a form that is not shown reports Visible
                    // as false.
                    layout.Show();
                    ((RadioButton)layout.Controls.Find("fileOnline", true)[0]).PerformClick();
                    Control address = layout.Controls.Find("SEServer_address", true)[0], portBox = layout.Controls.Find("SEServer_addressPort", true)[0], test = layout.Controls.Find("Testacular", true)[0];
                    foreach (Control c in new[] { address, portBox, test })
                    {
                        // Each control is visible and enabled, and its bounds, moved through the
                        // screen into the layout's client coordinates, lie inside the client area.
                        Assert.True(c.Visible && c.Enabled && layout.ClientRectangle.Contains(layout.RectangleToClient(c.Parent.RectangleToScreen(c.Bounds))));
                    }
                    address.Text = portBox.Text = string.Empty;
                    // The first box answered is the "legitimacy" text.
                    Save(layout);                                                        // an empty address is refused, and so said
                    address.Text = "127.0.0.1";
                    portBox.Text = port;
                    ((Button)test).PerformClick();
                    // Saved with a working address; Answering confirms the upload question that
                    // follows.
                    Save(layout);
                    layout.Close();
                });
                // Only the first two boxes are compared, because more boxes follow the save.
                Assert.Equal(new[] { FormExpansion.UITextLanguage("legitimacy"), FormExpansion.UITextLanguage("connection") }, boxes.Take(2));   // the test button reached the server
                Assert.Equal("在线模式", LoginInfo.SystemSettings.SysteModel);
                // SweetXML.xml records the mode and the server port.
                Assert.Equal("True", SweetXml("IsAgentOnline"));
                Assert.Equal(port, SweetXml("Ports"));
                Assert.Single(ServerDb($"select id from tb_users where username='owner' and type='1' and ViuserID='{code}'").Rows);   // administrator uploaded
                // The local administrator row keeps its remark after the upload.
                Assert.Equal("1", local.ExecuteDataTable($"select remark from tb_users where ViuserID='{code}'").Rows[0][0].ToString());

                // Switching back offline needs only the radio button and a save.
                Answering(() =>
                {
                    var layout = new Systemlayout();
                    layout.Show();
                    ((RadioButton)layout.Controls.Find("Offline", true)[0]).PerformClick();
                    Save(layout);
                    layout.Close();
                });
                Assert.Equal("离线模式", LoginInfo.SystemSettings.SysteModel);
                Assert.Equal("False", SweetXml("IsAgentOnline"));
            });
        }

        [Fact]
        public void SystemlayoutStaysOfflineWhenTheServerDoesNotAnswer()
        {
            Online((server, port) =>
            {
                LoginInfo.SystemSettings.SysteModel = "离线模式";
                new Database("DbFileName2").ExecuteNonQuery("update tb_users set remark='1' where type='1'");
                Assert.True(new UserBll().CreateUser(new tb_users { id = Meltetix.Foundation.Common.Guid, username = "owner", fullname = "Owner", password = "Secret1", position = "QA", type = "1", remark = "", ImgSrc = "", ViuserID = "J" + Meltetix.Foundation.Common.Guid.Substring(0, 8) }, false, Policy, true));   // an administrator to upload
                // Killed before the layout opens, so the account check during the save cannot
                // succeed.
                server.Kill();
                server.WaitForExit();
                List<string> boxes = Answering(() =>
                {
                    var layout = new Systemlayout();
                    layout.Show();
                    ((RadioButton)layout.Controls.Find("fileOnline", true)[0]).PerformClick();
                    layout.Controls.Find("SEServer_address", true)[0].Text = "127.0.0.1";
                    layout.Controls.Find("SEServer_addressPort", true)[0].Text = port;
                    Save(layout);
                    layout.Close();
                });
                // Exactly one box, and the mode and SweetXML flag stay offline.
                Assert.Equal(new[] { "Connection to server failed" }, boxes);   // the administrator's account code could not be checked
                Assert.Equal("离线模式", LoginInfo.SystemSettings.SysteModel);
                Assert.Equal("False", SweetXml("IsAgentOnline"));
            });
        }

        [Fact]
        public void StoppingTheServerFailsTheStatusPollAndBringsUpTheNetworkPage()
        {
            Online((server, port) =>
            {
                // A new server-side administrator becomes the current user for the main window's
                // start.
                LoginInfo.User.UserId = Admin("J" + Meltetix.Foundation.Common.Guid.Substring(0, 8));
                FieldInfo agent = typeof(ExeclUtils).GetField("Offline");   // read once per process; this one may have started offline
                object before = agent.GetValue(null);
                // Set to false so the main window starts online; the finally block puts the old
                // value back.
                agent.SetValue(null, false);
                try
                {
                    Ui.Run(() =>
                    {
                        var main = new FrmMain();
                        main.Show();                                                     // an online FDA start runs the 20 s status poll
                        server.Kill();
                        server.WaitForExit();
                        // The panel whose first control is the page the main window shows.
                        Panel page = (Panel)typeof(FrmMain).GetField("pnlContainer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
                        Stopwatch watch = Stopwatch.StartNew();
                        // Pumps messages for up to 40 s, two poll periods, until the network page
                        // is shown.
                        while (!(page.Controls.Count > 0 && page.Controls[0] is Network) && watch.ElapsedMilliseconds < 40000)
                        {
                            Application.DoEvents();
                            Thread.Sleep(20);
                        }
                        Assert.IsType<Network>(page.Controls[0]);
                        main.Dispose();
                    });
                }
                finally
                {
                    agent.SetValue(null, before);
                    // Reset so later tests do not start with the failure flag set.
                    ExeclUtils.NetworkFailed = false;
                }
            });
        }
    }
}
