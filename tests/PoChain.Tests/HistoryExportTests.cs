/*
 * Drives the history list, the report view's export dialog and the .cin import through the real
 * forms. Each test first reads a freshly numbered logger through WithHistory. Private controls are
 * reached by reflection through Field, buttons are clicked with the message loop pumped after, and
 * results are checked against the history tables through DeviceHistoryBll queries. Message box
 * texts go into the answers list handed to Ui.Run, and tests compare them afterwards. File dialogs
 * are answered by a delayed callback that types the path into the open dialog.
 */
using Meltetix;
using Meltetix.Business;
using Meltetix.Forms.Other;
using Meltetix.Forms.pda;
using Meltetix.WriteLog;
using NPOI.HSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace PoChain.Tests
{
    /// <summary>The history list, the export dialog and the .cin import (issue F).</summary>
    [Collection("logger")]
    public class HistoryExportTests
    {
        /// <summary>
        /// Instance and non-public only, so Field finds the private control fields the designer
        /// generates on each form.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// GetType() is the runtime type, and private fields declared on a base class are not
        /// returned for it; a wrong name gives null and throws here, and a wrong T throws an
        /// InvalidCastException.
        /// </summary>
        private static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, Private).GetValue(owner);

        /// <summary>
        /// Find searches all nested controls, and Single throws unless exactly one control has that
        /// name; DoEvents lets work queued by the click run before the caller asserts.
        /// </summary>
        private static void Click(Control page, string button) { ((Button)page.Controls.Find(button, true).Single()).PerformClick(); Application.DoEvents(); }

        private static DataTable Query(string sql) => new DeviceHistoryBll().Query(sql);

        /// <summary>
        /// Each stored point becomes "channel,time,value" and the points are joined with ';' in
        /// channel and time order, so two records compare equal only when they hold the same points
        /// in the same order.
        /// </summary>
        private static string Points(string id) => string.Join(";", Query($"select channel_no, data_time, data_point from tb_device_history_data_new where info_id='{id}' order by channel_no, data_time").Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray)));

        /// <summary>Reads a new logger through the main window, then shows the history list filtered by its serial.</summary>
        private static void WithHistory(Action<FrmMain, FrmHistoricalData, string, string> then, List<string> answers = null)
        {
            // The format string writes "TS{0}", so passing the eight characters after "TS" gives
            // the logger exactly this serial, and it is unique to this run for the serial filter.
            string sn = "TS" + Guid.NewGuid().ToString("N").Substring(0, 8);
            LoggerFile.Plug(string.Format(LoggerFile.TwoChannels, sn.Substring(2)));
            // Kept so the finally block can restore the logged-in account code.
            string viuser = LoginInfo.User.ViuserID;
            Ui.Run(() =>
            {
                var main = Ui.ShowMain();
                // Read right after the main window opens, when it holds the id of the record just
                // read from the plugged logger.
                string id = FrmMain.currParametersID;
                LoginInfo.User.ViuserID = null;                       // FDA off: no one logged in
                // The finally block disposes the window and restores the account code even when an
                // assertion inside then fails.
                try { then(main, History(main, sn), id, sn); } finally { main.Dispose(); LoginInfo.User.ViuserID = viuser; }
            }, answers);
            // Clears the environment variable once the UI run returns.
            LoggerFile.Unplug();
        }

        /// <summary>Shows the history list filtered by the serial and the logger's start day.</summary>
        private static FrmHistoricalData History(FrmMain main, string sn)
        {
            Field<ToolStripButton>(main, "btn_history").PerformClick();
            // Pumped so the history page is in place before Ui.Page reads it.
            Application.DoEvents();
            var history = (FrmHistoricalData)Ui.Page(main);
            Field<TextBox>(history, "txtSn").Text = sn;
            // Both pickers are set to the logger's start day, a one-day range that holds the new
            // record.
            Field<DateTimePicker>(history, "dtpStart").Value = Field<DateTimePicker>(history, "dtpEnd").Value = new DateTime(2024, 3, 1);
            Click(history, "screening");
            return history;
        }

        /// <summary>
        /// Record ids in grid order, read from the "id" column.
        /// </summary>
        private static List<string> Listed(FrmHistoricalData history) => Field<DataGridView>(history, "dgvTable").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["id"].Value.ToString()).ToList();

        /// <summary>Answers the next file dialog (Mono's FileDialog is a form) with path.</summary>
        private static void AnswerFileDialog(string path) => Ui.After(400, () =>
        {
            // ToList copies the matches first, because confirming a dialog closes it and changes
            // OpenForms while the loop runs; the type is matched by name.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "DialogForm").ToList())
            {
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Private).GetValue(Field<FileDialog>(form, "owner"))).Text = path;
                form.AcceptButton.PerformClick();
            }
        });

        /// <summary>Exports the shown record through the report view's export dialog.</summary>
        private static string ExportAs(FrmMain main, ExportFormat format, string extension)
        {
            // A new temp name per export, so several exports in one test never overwrite each
            // other.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
            // Registered before the click at the end of the method, because the dialog opens
            // modally from that click.
            Ui.When<config_import>(dialog =>
            {
                ((ComboBox)dialog.Controls["cbxFormat"]).SelectedItem = format;
                // Armed before the export click, since the file dialog it answers opens from
                // inside that click.
                AnswerFileDialog(path);
                ((Button)dialog.Controls["export"]).PerformClick();
                dialog.Close();                                   // still open when the export failed
            });
            Field<Button>(Ui.Page(main), "export").PerformClick();
            // The path is returned whether or not a file was written; callers check that it
            // exists.
            return path;
        }

        [Fact]
        public void HistoryListFiltersByDateAndSerialAndOpensARecord()
        {
            WithHistory((main, history, id, sn) =>
            {
                Assert.Equal(new[] { id }, Listed(history));
                // A range that starts after the start day drops the record even though the serial
                // still matches.
                Field<DateTimePicker>(history, "dtpStart").Value = new DateTime(2024, 3, 2);
                Field<DateTimePicker>(history, "dtpEnd").Value = new DateTime(2024, 3, 5);
                Click(history, "screening");
                Assert.Empty(Listed(history));
                // The range now covers the start day again, so only the changed serial can empty
                // the list.
                Field<DateTimePicker>(history, "dtpStart").Value = new DateTime(2024, 2, 1);
                Field<TextBox>(history, "txtSn").Text = sn + "X";
                Click(history, "screening");
                Assert.Empty(Listed(history));
                Field<TextBox>(history, "txtSn").Text = sn;
                Click(history, "screening");
                Assert.Equal(new[] { id }, Listed(history));

                Redis redis = Redis.RedisInstance();                          // dropped from the cache: opening must load it
                redis.DelSummery(id); redis.DelChannelData(id); redis.DelHistoryData(id); redis.DelMarks(id);
                // Cleared so the next assertions prove that opening the record set it.
                FrmMain.currParametersID = string.Empty;
                Click(history, "btnViewDetils1");
                Assert.Equal(id, FrmMain.currParametersID);
                // Two channels of six values each give 12 points.
                Assert.Equal(12, redis.GetHistoryData(id).Count);
                Assert.IsType<Meltetix.Forms.DataView.Base>(Ui.Page(main));
            });
        }

        [Fact]
        public void DeleteRemovesTheRecordAndItsDataButNotWithoutPermissionInFdaMode()
        {
            // Filled in order with the text of each message box that Ui.Run answers.
            var answers = new List<string>();
            WithHistory((main, history, id, sn) =>
            {
                // The FDA switch and the permission list are saved so the finally block restores
                // them before the second delete.
                bool fda = LoginInfo.SystemSettings.FDAModule;
                List<string> permissions = LoginInfo.User.Permissions;
                try
                {
                    LoginInfo.SystemSettings.FDAModule = true;
                    LoginInfo.User.Permissions = new List<string>();            // FDA mode without DELETE_DATA: refused
                    Click(history, "Delete_data");
                }
                finally
                {
                    LoginInfo.SystemSettings.FDAModule = fda;
                    LoginInfo.User.Permissions = permissions;
                }
                // The refused delete left the record in place.
                Assert.Equal(1, Query($"select id from tb_device_history_info_new where id='{id}'").Rows.Count);

                // With the settings restored, the delete asks for confirmation and goes ahead.
                Click(history, "Delete_data");
                Assert.Empty(Listed(history));
                // Each entry carries its key column, so the query below ends with "where id='…'"
                // or "where info_id='…'".
                foreach (string table in new[] { "tb_device_history_info_new where id", "tb_device_channel_info where info_id", "tb_device_history_data_new where info_id", "tb_device_history_marks where info_id" })
                {
                    Assert.Equal(0, Query($"select * from {table}='{id}'").Rows.Count);
                }
            }, answers);
            // Exactly two boxes, in order: the refusal first, then the delete question.
            Assert.Equal(new[] { "NonPermission".UITextLanguage(), "select_del_row_q".UITextLanguage() }, answers);
        }

        [Fact]
        public void ExportedCinImportsBackAsANewRecordOnlyOnce()
        {
            var answers = new List<string>();
            WithHistory((main, history, id, sn) =>
            {
                // Shows the report page whose export button ExportAs clicks.
                Field<ToolStripButton>(main, "btn_chart").PerformClick();
                string path = ExportAs(main, ExportFormat.DLG, ".cin");
                Assert.True(File.Exists(path));
                // Shown again because the report page replaced the history list.
                history = History(main, sn);
                // The record's row and points are captured before it is deleted, for comparison
                // with the imported copy.
                DataRow info = Query($"select * from tb_device_history_info_new where id='{id}'").Rows[0];
                string points = Points(id);
                new DeviceHistoryBll().DeleteHistoryInfoData(id, false, true);    // a record still stored is not imported again

                AnswerFileDialog(path);
                // The imported record gets a new id but keeps the first and last record times and
                // every point.
                Click(history, "btn_Import");
                DataTable imported = Query($"select * from tb_device_history_info_new where device_sn='{sn}'");
                string copy = imported.Rows[0]["id"].ToString();
                Assert.NotEqual(id, copy);
                Assert.Equal(info["first_record_time"], imported.Rows[0]["first_record_time"]);
                Assert.Equal(info["last_record_time"], imported.Rows[0]["last_record_time"]);
                // Checks that the compared string really holds all 12 points, so the equality
                // below cannot pass on two empty results.
                Assert.Equal(12, points.Split(';').Length);
                Assert.Equal(points, Points(copy));
                Assert.Contains(copy, Listed(history));

                answers.Clear();
                AnswerFileDialog(path);
                // Called directly so the out value can be read; with the copy stored, the same
                // file is refused.
                history.ImportFile(null, EventArgs.Empty, out int is_load);
                Assert.Equal(3, is_load);
                Assert.Equal(new[] { "Already_exists_and_cannot_be_imported".UITextLanguage() }, answers);
                // The refused import added no second record for the serial.
                Assert.Equal(1, Query($"select id from tb_device_history_info_new where device_sn='{sn}'").Rows.Count);

                answers.Clear();                                  // the toolbar's Import: the history screen's outcome
                // A file named after the serial that does not hold a record.
                string bad = Path.Combine(Path.GetTempPath(), "bad-" + sn + ".cin");
                File.WriteAllText(bad, "not a record");
                AnswerFileDialog(bad);
                Field<ToolStripButton>(main, "btn_Import").PerformClick();
                Assert.Equal(new[] { "Importfailed".UITextLanguage() }, answers);
                // The toolbar import leaves the history list showing after the failure message.
                Assert.IsType<FrmHistoricalData>(Ui.Page(main));
            }, answers);
        }

        [Fact]
        public void PdfXlsAndXmlExportsHoldTheRecordsData()
        {
            WithHistory((main, history, id, sn) =>
            {
                Field<ToolStripButton>(main, "btn_chart").PerformClick();
                // The three exports run one after another from the same report page.
                string pdf = ExportAs(main, ExportFormat.PDF, ".pdf");
                string xls = ExportAs(main, ExportFormat.XlS, ".xls");
                string xml = ExportAs(main, ExportFormat.xml, ".xml");

                // "-" sends the text to standard output, and -layout keeps table columns on one
                // line so the patterns can match them separated by whitespace.
                var process = Process.Start(new ProcessStartInfo("pdftotext", $"-layout {pdf} -") { RedirectStandardOutput = true, UseShellExecute = false });
                // Output is read to the end before WaitForExit, so the child cannot block on a
                // full pipe while the test waits for it.
                string text = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Matches($@"Serial Number\s+{sn}", text);
                // 9.0 and 4.0 are the largest and smallest of channel 1's readings 5, 6.5, 8.5, 9
                // and 4.
                Assert.Matches(@"(?m)^CH1\s+Temp\s+Internal\s+°C\s+9\.0\s+4\.0", text);
                // Row 2 is the second sample, one 300 s interval after the start: 6.5 on channel 1
                // and 55.5 on channel 2.
                Assert.Matches(@"(?m)^2\s+24/03/01\s+10:05:00\s+6\.5\s+55\.5", text);

                using (var stream = File.OpenRead(xls))
                {
                    var sheet = new HSSFWorkbook(stream).GetSheet("Sheet1");
                    // Missing rows are skipped, and each row's cells are joined with '|';
                    // StringCellValue throws on numeric cells, so this relies on the export
                    // writing every cell as text.
                    List<string> rows = Enumerable.Range(0, sheet.LastRowNum + 1).Select(i => sheet.GetRow(i)).Where(r => r != null)
                        .Select(r => string.Join("|", r.Cells.Select(c => c.StringCellValue))).ToList();
                    Assert.Contains("Serial Number: " + sn, rows);
                    // In the sheet the same maximum and minimum are written as 9 and 4, with the
                    // unit exactly as the logger file gives it.
                    Assert.Contains(rows, r => r.StartsWith("CH1|Temp|Internal|℃|9|4|"));
                    Assert.Contains(rows, r => r.EndsWith("|6.5|55.5"));
                }

                // Single requires that the XML root holds exactly one record element.
                XElement record = XDocument.Load(xml).Root.Elements().Single();
                Assert.Equal(sn, (string)record.Element("device_sn"));
                Assert.Equal("2024-03-01 10:00:00", (string)record.Element("first_record_time"));
                Assert.True(Export.SaveXml(new DeviceHistoryBll().GetHistoryInfo(id), xml));   // a written file reports success
            });
        }
    }
}
