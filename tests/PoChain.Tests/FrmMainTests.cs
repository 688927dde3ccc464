using Meltetix;
using Meltetix.Business;
using Meltetix.Data;
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PoChain.Tests
{
    /// <summary>The main window: the read job at start and the toolbar.</summary>
    [Collection("logger")]
    public class FrmMainTests
    {
        /// <summary>
        /// Private fields are read by name, so renaming a field in FrmMain breaks these tests.
        /// </summary>
        private static T Field<T>(FrmMain main, string name) => (T)typeof(FrmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);

        /// <summary>Starts the main window; returns the id of the record it shows.</summary>
        private static string Start(Action<FrmMain> then = null)
        {
            string id = null;
            Ui.Run(() =>
            {
                var main = Ui.ShowMain();
                // currParametersID is static. It is read while the window is alive, and the window
                // is disposed only after the callback.
                id = FrmMain.currParametersID;
                then?.Invoke(main);
                main.Dispose();
            });
            return id;
        }

        private static DataTable Records(string sn) => new DeviceHistoryBll().Query($"select id from tb_device_history_info_new where device_sn='{sn}'");

        [Fact]
        public void StartReadsTheLoggerStoresItsRecordOnceAndShowsIt()
        {
            // A random serial keeps Records(sn) from matching rows left by other runs.
            string sn = "TS" + Guid.NewGuid().ToString("N").Substring(0, 8);
            LoggerFile.Plug(string.Format(LoggerFile.TwoChannels, sn.Substring(2)));
            string id = Start();
            Assert.Equal(id, Records(sn).Rows[0]["id"].ToString());
            var bll = new DeviceHistoryBll();
            // Twelve rows: six sample times for each of the two channels.
            Assert.Equal(12, bll.Query($"select * from tb_device_history_data_new where info_id='{id}'").Rows.Count);
            DataTable channels = bll.GetHistoryChannel(id);
            Assert.Equal("9", channels.Select("channel_no='1'")[0]["max"].ToString());
            Assert.Equal("1", channels.Select("channel_no='1'")[0]["alarm_flag_high"].ToString());
            Assert.Equal(2, bll.Query($"select * from tb_device_history_marks where info_id='{id}'").Rows.Count);

            Assert.Equal(id, Start());                       // the same logger again: found, not stored twice
            Assert.Equal(1, Records(sn).Rows.Count);

            LoggerFile.Unplug();                             // no logger: the newest stored record is shown
            Assert.Equal(Online_mode.EquipmentFocus(string.Empty, 10, true).ID, Start());

            string refused = "TS" + Guid.NewGuid().ToString("N").Substring(0, 8);   // the database refuses the record: said, nothing shown, buttons usable
            LoggerFile.Plug(string.Format(LoggerFile.TwoChannels, refused.Substring(2)));
            // The trigger aborts every insert into the info table, which makes the record's save
            // fail.
            IDatabase db = new Database("DbFileName2");
            db.ExecuteNonQuery("create trigger refuse_record before insert on tb_device_history_info_new begin select raise(abort, 'disk full'); end");
            int before = Ui.Messages;
            try
            {
                // The buttons are checked inside the callback because the window is disposed once
                // Start returns. An empty id means no record is shown.
                Assert.Equal(string.Empty, Start(main => Assert.True(Field<ToolStripItem>(main, "tlsn_ReadData").Enabled && Field<ToolStripItem>(main, "btn_outline").Enabled)));
            }
            finally
            {
                // The trigger is dropped in finally, so later saves are not refused even if an
                // assertion fails.
                db.ExecuteNonQuery("drop trigger refuse_record");
            }
            // A new message means the failure was reported to the user.
            Assert.True(Ui.Messages > before);
            Assert.Equal(0, Records(refused).Rows.Count);
        }

        [Fact]
        public void ToolbarButtonsReachTheirScreens()
        {
            LoggerFile.Plug(string.Format(LoggerFile.TwoChannels, Guid.NewGuid().ToString("N").Substring(0, 8)));
            Start(main =>
            {
                // DoEvents lets the work queued by the click run before the shown page is checked.
                void Click(string button) { Field<ToolStripButton>(main, button).PerformClick(); Application.DoEvents(); }
                Click("btn_history");
                Assert.IsType<Meltetix.Forms.Other.FrmHistoricalData>(Ui.Page(main));
                Click("btn_outline");
                Assert.IsType<Meltetix.Forms.Summary.usiBase>(Ui.Page(main));
                Click("btn_set_device");
                Assert.IsType<Meltetix.Forms.Setting.Base>(Ui.Page(main));
                Click("btn_setting");
                Assert.NotEqual(Field<ToolStripButton>(main, "btn_set_device").Text, Field<ToolStripButton>(main, "btn_setting").Text);
                Assert.IsType<Meltetix.Forms.PassWord.FrmSysSetting>(Ui.Page(main));
                Click("btn_chart");
                Assert.IsType<Meltetix.Forms.DataView.Base>(Ui.Page(main));
                // About is modal, so its close is scheduled before the click, or the click would
                // never return.
                Ui.After(300, () => Application.OpenForms.OfType<Meltetix.Forms.About.Frm>().Single().Close());
                Click("btn_about");
                Assert.Null(Ui.Page(main));                       // About clears the page
                int before = Ui.Messages;
                var email = LoginInfo.SystemSettings.Email;
                // The e-mail settings are cleared only around this click and restored right after,
                // since LoginInfo is shared by the other tests.
                LoginInfo.SystemSettings.Email = null;
                Click("btn_send_email");
                LoginInfo.SystemSettings.Email = email;
                Assert.Equal(before + 1, Ui.Messages);           // no e-mail settings: says so
                Click("btn_exit");                               // confirm closed: Cancel keeps the window
                Assert.False(main.IsDisposed);
                var tray = Field<ContextMenuStrip>(main, "contextMenuStrip1");
                // ToolStrip.OnItemClicked is protected. It is invoked through reflection to raise
                // the tray item's click the way the menu would.
                void Tray(string item) => typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tray, new object[] { new ToolStripItemClickedEventArgs(tray.Items[item]) });
                Tray("tsmlHidnMainForm");
                Assert.False(main.Visible);
                Tray("tsmlShowMainForm");
                Assert.True(main.Visible);
            });
        }

        [Fact]
        public void SetUpDeviceAsksForTheLoggersPassword()
        {
            // The appended line gives the logger the password 1234.
            LoggerFile.Plug(string.Format(LoggerFile.TwoChannels, Guid.NewGuid().ToString("N").Substring(0, 8)) + "password=1234\n");
            Start(main =>
            {
                // The container is emptied so that Ui.Page returns null unless the set-up screen
                // opens.
                Field<Panel>(main, "pnlContainer").Controls.Clear();
                int before = Ui.Messages;
                // The prompt is modal, so the answer is registered before the button is clicked.
                Ui.When<Meltetix.Forms.Common.FrmInuptBox>(box => { box.textBox1.Text = "9999"; box.AcceptButton.PerformClick(); });
                Field<ToolStripButton>(main, "btn_set_device").PerformClick();
                Assert.Null(Ui.Page(main));                       // wrong password: refused once, no prompt loop
                Assert.Equal(before + 1, Ui.Messages);
                Ui.When<Meltetix.Forms.Common.FrmInuptBox>(box => { box.textBox1.Text = "1234"; box.AcceptButton.PerformClick(); });
                Field<ToolStripButton>(main, "btn_set_device").PerformClick();
                Assert.IsType<Meltetix.Forms.Setting.Base>(Ui.Page(main));
            });
        }
    }
}
