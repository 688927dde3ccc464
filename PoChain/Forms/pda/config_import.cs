/*
 * Export dialog for a summary DataTable: the user picks a format, chooses a path in a save dialog,
 * and the matching Export method writes the file. Offline mode drops the TXT and CSV choices.
 * During an export the EnableMainForm event is raised with false and, in every outcome, with true
 * again afterwards, so a subscriber can lock the main window. Success is judged by whether the
 * file exists after the export, not by a return value.
 */
using Meltetix.WriteLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Meltetix.Forms.pda
{
    /// <summary>
    /// 导出记录：选择格式和文件名后调用 Export
    /// </summary>
    public class config_import : Form
    {
        /// <summary>
        /// Raised with false before exporting and with true in the finally block; subscribers run
        /// on the UI thread.
        /// </summary>
        public event Action<bool> EnableMainForm;

        private readonly DataTable summary;
        private readonly Dictionary<string, string> dic;
        /// <summary>
        /// True when SysteModel equals the offline-mode label; read once when the form is created.
        /// </summary>
        private readonly bool offline = LoginInfo.SystemSettings.SysteModel == "离线模式";
        private readonly ComboBox cbxFormat = new ComboBox { Name = "cbxFormat", DropDownStyle = ComboBoxStyle.DropDownList, FormattingEnabled = true, Location = new Point(12, 14), Size = new Size(200, 24) };
        private readonly ToolStripProgressBar bar = new ToolStripProgressBar { Visible = false };

        public config_import(DataTable summary, Dictionary<string, string> dic)
        {
            this.summary = summary;
            this.dic = dic;
            Text = FormExpansion.UITextLanguage("export");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(390, 80);
            foreach (ExportFormat format in Enum.GetValues(typeof(ExportFormat)))
            {
                // TXT/CSV 由服务器生成，仅在线模式可用
                if (!offline || (format != ExportFormat.TXT && format != ExportFormat.CSV))
                {
                    cbxFormat.Items.Add(format);
                }
            }
            // Shows only the part before '|' of the filter, e.g. XlS appears as "Excel(*.xls)".
            cbxFormat.Format += (s, e) => e.Value = Filter((ExportFormat)e.ListItem).Split('|')[0];
            // Preselects the first listed format in enum declaration order.
            cbxFormat.SelectedIndex = 0;
            Button btnExport = new Button { Name = "export", Text = "Export", Location = new Point(222, 13), Size = new Size(78, 26) };
            Button btnCancel = new Button { Name = "cancel", Text = "Cancel", Location = new Point(304, 13), Size = new Size(78, 26), DialogResult = DialogResult.Cancel };
            btnExport.Click += BtnExport_Click;
            StatusStrip status = new StatusStrip();
            status.Items.Add(bar);
            Controls.AddRange(new Control[] { cbxFormat, btnExport, btnCancel, status });
            CancelButton = btnCancel;
            FormExpansion.UITextLanguage(this);
        }

        private static string Filter(ExportFormat format)
        {
            switch (format)
            {
                case ExportFormat.XlS: return "Excel(*.xls)|*.xls";
                case ExportFormat.CSV: return "CSV(*.csv)|*.csv";
                case ExportFormat.PDF: return "PDF(*.pdf)|*.pdf";
                case ExportFormat.TXT: return "Text(*.txt)|*.txt";
                case ExportFormat.DLG: return "File(*.cin)|*.cin";
                // Also covers ExportFormat.xml and any value not listed.
                default: return "XML(*.xml)|*.xml";
            }
        }

        private void BtnExport_Click(object sender, EventArgs e)
        {
            ExportFormat format = (ExportFormat)cbxFormat.SelectedItem;
            using SaveFileDialog saveFileDialog = new SaveFileDialog { Filter = Filter(format) };
            if (summary.Rows.Count > 0)
            {
                // Suggests the first row's data_name as file name; an empty table leaves the name
                // blank.
                saveFileDialog.FileName = summary.Rows[0]["data_name"].ToString();
            }
            if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            string path = saveFileDialog.FileName;
            bool ok;
            EnableMainForm?.Invoke(false);
            Cursor = Cursors.WaitCursor;
            try
            {
                if (File.Exists(path))
                {
                    // Removing an old file first makes the File.Exists check below a real test of
                    // this export.
                    File.Delete(path);
                }
                switch (format)
                {
                    case ExportFormat.PDF:
                        // PDF and Excel share ExportOrderToPDF; the third argument 1 or 2 picks
                        // the output.
                        Export.ExportOrderToPDF(summary, path, 1, bar, dic);
                        break;
                    case ExportFormat.XlS:
                        Export.ExportOrderToPDF(summary, path, 2, bar, dic);
                        break;
                    case ExportFormat.DLG:
                        Export.SaveDlg(summary, path, bar);
                        break;
                    case ExportFormat.xml:
                        Export.SaveXml(summary, path);
                        break;
                    case ExportFormat.TXT:
                        Export.SaveTxT(summary, path, false);
                        break;
                    case ExportFormat.CSV:
                        Export.Savecsv(summary, path, false);
                        break;
                }
                // Any exception also counts as failure; the message shown does not include its
                // details.
                ok = File.Exists(path);
            }
            catch (Exception)
            {
                ok = false;
            }
            finally
            {
                Cursor = Cursors.Default;
                bar.Visible = false;
                // Runs before any message box, so the main form is usable again when the result is
                // shown.
                EnableMainForm?.Invoke(true);
            }
            if (ok)
            {
                Tips.ShowInfo(FormExpansion.UITextLanguage("EndSave"));
                // Only a successful export closes the dialog; on failure it stays open for another
                // try.
                Close();
            }
            else
            {
                Tips.ShowError(FormExpansion.UITextLanguage("sys_save_err"));
            }
        }
    }
}
