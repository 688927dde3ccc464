/*
 * A record browser with a filter bar (date range, alarm flag, serial number), a paged grid and
 * pager buttons. The host wires the public delegates: ImportFile runs an import and reports the
 * outcome, ReadDevice reads a device, EnableMainForm locks the main window while a record loads,
 * and ShowChart shows the record afterwards; any delegate left unset is skipped. Every query goes
 * through LoadData, which reads the filters, asks Online_mode for one page and stores the total
 * and the page count in _page, which GoPage checks against. Opening or deleting a record also
 * updates the shared FrmMain.currParametersID.
 */
using Meltetix.Business;
using Meltetix.Forms.WinForm_Test;
using Meltetix.WriteLog;
using MeltetixModel;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Meltetix.Forms.Other
{
    /// <summary>
    /// 历史数据：按日期、报警、序列号分页列出已保存的记录
    /// </summary>
    public class FrmHistoricalData : UserControl
    {
        /// <summary>
        /// is_load reports the import result: 1 reloads the list from the earliest record, 0 shows
        /// an error, and any other value does nothing.
        /// </summary>
        public delegate void ImportData(object sender, EventArgs e, out int is_load);

        public ImportData ImportFile;

        public Action ShowChart;

        public Action<bool> EnableMainForm;

        public EventHandler ReadDevice;

        /// <summary>
        /// Both flags are read once when the control is created.
        /// </summary>
        private readonly bool offline = LoginInfo.SystemSettings.SysteModel == "离线模式";
        private readonly bool chinese = LoginInfo.SystemSettings.Language.Trim() == "简体中文";
        private readonly DeviceHistoryBll bll = new DeviceHistoryBll();
        /// <summary>
        /// CurPage is one-based here; LoadData subtracts one for the query.
        /// </summary>
        private readonly PageModel _page = new PageModel { CurPage = 1 };
        private readonly DateTimePicker dtpStart = new DateTimePicker { Name = "dtpStart", Format = DateTimePickerFormat.Custom, CustomFormat = LoginInfo.SystemSettings.DateFormat, Width = 110 };
        private readonly DateTimePicker dtpEnd = new DateTimePicker { Name = "dtpEnd", Format = DateTimePickerFormat.Custom, CustomFormat = LoginInfo.SystemSettings.DateFormat, Width = 110 };
        private readonly CheckBox is_alarm = new CheckBox { Name = "is_alarm", Text = "Alarm", AutoSize = true, Margin = new Padding(8, 6, 3, 3) };
        private readonly TextBox txtSn = new TextBox { Name = "txtSn", Width = 120 };
        /// <summary>
        /// AutoGenerateColumns is off, so only the columns added through AddColumn appear, each
        /// bound by its DataPropertyName.
        /// </summary>
        private readonly DataGridView dgvTable = new DataGridView { Name = "dgvTable", Dock = DockStyle.Fill, AutoGenerateColumns = false, BackgroundColor = Color.White };
        private readonly Label lblPage = new Label { Name = "lblPage", AutoSize = true, Margin = new Padding(8, 8, 3, 3) };

        public FrmHistoricalData()
        {
            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(4) };
            top.Controls.Add(NewLabel("lblStartTime", chinese ? "开始时间" : "Start time"));
            top.Controls.Add(dtpStart);
            top.Controls.Add(NewLabel("lblTo", "~"));
            top.Controls.Add(dtpEnd);
            top.Controls.Add(is_alarm);
            top.Controls.Add(NewLabel("device_sn", "SN"));
            top.Controls.Add(txtSn);
            top.Controls.Add(NewButton("screening", "Filter", (s, e) => Reload()));
            top.Controls.Add(NewButton("btnViewDetils1", "Open", OpenRecord));
            top.Controls.Add(NewButton("btn_Import", "Import", ImportRecord));
            top.Controls.Add(NewButton("tlsn_ReadData", chinese ? "读取" : "Read", (s, e) => ReadDevice?.Invoke(s, e)));
            top.Controls.Add(NewButton("Delete_data", "Delete", DeleteRecord));

            FlowLayoutPanel bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, Padding = new Padding(4) };
            // Pager buttons never set the page directly; GoPage ignores targets outside 1..pageNum
            // and the current page.
            bottom.Controls.Add(NewButton("btnFirst", "|<", (s, e) => GoPage(1)));
            bottom.Controls.Add(NewButton("btnPrevious", "<", (s, e) => GoPage(_page.CurPage - 1)));
            bottom.Controls.Add(NewButton("btnNext", ">", (s, e) => GoPage(_page.CurPage + 1)));
            bottom.Controls.Add(NewButton("btnLast", ">|", (s, e) => GoPage(_page.pageNum)));
            bottom.Controls.Add(lblPage);

            DataGridStyle.Instance().Style(dgvTable, false);
            // Hidden but required: OpenRecord and DeleteRecord read the record id from this cell.
            AddColumn("id", "id").Visible = false;
            AddColumn("record_data_name", "data_name");
            AddColumn("device_sn", "device_sn");
            AddColumn("ModelNo", "model");
            string timeFormat = LoginInfo.SystemSettings.DateFormat + " " + LoginInfo.SystemSettings.TimeFormat;
            AddColumn("ltxtFirstPoint", "first_record_time").DefaultCellStyle.Format = timeFormat;
            AddColumn("lblLastPoint", "last_record_time").DefaultCellStyle.Format = timeFormat;
            AddColumn("ltxtDataSum", "record_count");
            AddColumn("ltxtInterval", "record_interval");
            AddColumn("is_alarm", "is_alarm");
            AddColumn("signature", "is_sign");
            dgvTable.CellDoubleClick += (s, e) =>
            {
                // RowIndex is -1 when the header is double-clicked, and that must not open a
                // record.
                if (e.RowIndex >= 0)
                {
                    OpenRecord(s, e);
                }
            };

            // The Fill grid is added first, so the docked top and bottom bars are laid out before
            // the grid takes the space that is left.
            Controls.Add(dgvTable);
            Controls.Add(bottom);
            Controls.Add(top);
            Load += FrmHistoricalData_Load;
        }

        private void FrmHistoricalData_Load(object sender, EventArgs e)
        {
            FormExpansion.UITextLanguage(this);
            try
            {
                // The start date is the earliest record's date. A default DateTime (year 1) means
                // there are no records, and then the start falls back to today, as it does on any
                // exception.
                DateTime first = Online_mode.EquipmentFocus(string.Empty, _page.pageSize, offline).Stardate;
                dtpStart.Value = first.Year > 1 ? first.Date : DateTime.Today;
            }
            catch (Exception)
            {
                dtpStart.Value = DateTime.Today;
            }
            dtpEnd.Value = DateTime.Today;
            Reload();
        }

        private Label NewLabel(string name, string text)
        {
            return new Label { Name = name, Text = text, AutoSize = true, Margin = new Padding(3, 8, 3, 3) };
        }

        private Button NewButton(string name, string text, EventHandler click)
        {
            Button button = new Button { Name = name, Text = text, AutoSize = true };
            button.Click += click;
            return button;
        }

        private DataGridViewTextBoxColumn AddColumn(string name, string property)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn { Name = name, DataPropertyName = property, HeaderText = property };
            dgvTable.Columns.Add(column);
            return column;
        }

        /// <summary>
        /// 按条件从第一页重新查询
        /// </summary>
        public void Reload()
        {
            _page.CurPage = 1;
            LoadData();
        }

        private void GoPage(int page)
        {
            if (page < 1 || page > _page.pageNum || page == _page.CurPage)
            {
                return;
            }
            _page.CurPage = page;
            LoadData();
        }

        private void LoadData()
        {
            string viuserid = LoginInfo.SystemSettings.FDAModule ? LoginInfo.User.ViuserID ?? string.Empty : string.Empty;
            // Whole days are covered, from the start date at 00:00:00 to the end date at 23:59:59.
            // The user filter applies only when the FDA module is on, and a null ViuserID becomes
            // an empty string.
            DataTable dt = Online_mode.GetHistoryRecordPage(dtpStart.Value.ToString("yyyy-MM-dd") + " 00:00:00", dtpEnd.Value.ToString("yyyy-MM-dd") + " 23:59:59",
                is_alarm.Checked ? "1" : "0", _page.pageSize, _page.CurPage - 1, out int count, chinese, viuserid, txtSn.Text.Trim(), offline);
            _page.TooCount = count;
            // Ceiling division: a count of 45 at page size 20 gives 2 + 1 = 3 pages. A count of 0
            // gives 0 pages, so the label shows 0/0 (0) and GoPage rejects every target.
            _page.pageNum = count / _page.pageSize + (count % _page.pageSize > 0 ? 1 : 0);
            dgvTable.DataSource = dt;
            lblPage.Text = string.Format("{0}/{1}  ({2})", count == 0 ? 0 : _page.CurPage, _page.pageNum, count);
        }

        /// <summary>
        /// 打开所选记录：载入缓存后显示曲线
        /// </summary>
        private void OpenRecord(object sender, EventArgs e)
        {
            DataGridViewRow row = dgvTable.CurrentRow;
            if (row == null)
            {
                return;
            }
            string id = row.Cells["id"].Value.ToString();
            // Set before loading so that WirtData and SignatureInfoControl work on this record; it
            // stays set after the chart opens.
            FrmMain.currParametersID = id;
            // The main window is disabled while the modal waiting box runs WirtData.Wirt, and the
            // finally block re-enables it even if loading throws. ShowChart runs only after the
            // box closes, and not at all when loading throws.
            EnableMainForm?.Invoke(false);
            try
            {
                new frmWaitingBox((obj, args) => WirtData.Wirt(id, offline), 10000000, "Plase Wait...", false, false)
                { StartPosition = FormStartPosition.CenterScreen }.ShowDialog(this);
            }
            finally
            {
                EnableMainForm?.Invoke(true);
            }
            ShowChart?.Invoke();
        }

        internal void ImportRecord(object sender, EventArgs e)
        {
            if (ImportFile == null)
            {
                return;
            }
            ImportFile(sender, e, out int is_load);
            if (is_load == 1)
            {
                FrmHistoricalData_Load(sender, e); // 日期范围从最早的记录起，导入的旧记录也在列表中
            }
            else if (is_load == 0)
            {
                Tips.ShowError(FormExpansion.UITextLanguage("Importfailed"));
            }
        }

        /// <summary>
        /// 删除所选记录及其数据
        /// </summary>
        private void DeleteRecord(object sender, EventArgs e)
        {
            // The delete permission is checked only when the FDA module is on; without the module
            // any user can delete.
            if (LoginInfo.SystemSettings.FDAModule && !LoginInfo.IsPermission(Permissions.DELETE_DATA))
            {
                Tips.ShowWarning(FormExpansion.UITextLanguage("NonPermission"));
                return;
            }
            DataGridViewRow row = dgvTable.CurrentRow;
            if (row == null)
            {
                Tips.ShowInfo(FormExpansion.UITextLanguage("select_item_delete"));
                return;
            }
            if (Tips.ShowConfirm(FormExpansion.UITextLanguage("select_del_row_q")) != DialogResult.OK)
            {
                return;
            }
            string id = row.Cells["id"].Value.ToString();
            string name = row.Cells["record_data_name"].Value.ToString();
            // When the delete fails, nothing is logged and the list is not refreshed.
            if (!bll.DeleteHistoryInfoData(id, chinese, offline))
            {
                Tips.ShowError(FormExpansion.UITextLanguage("sys_delete_err"));
                return;
            }
            Logger.LogStandard(LoginInfo.User.UserName ?? "System", "Delete Data", FormExpansion.UITextLanguage("Delete_data") + ": " + name, LoggerType.Data, true);
            // Clears the shared id when the open record was deleted, so other views stop referring
            // to it.
            if (FrmMain.currParametersID == id)
            {
                FrmMain.currParametersID = string.Empty;
            }
            LoadData();
            // Deleting the last row of a later page leaves that page empty, so the list steps back
            // one page. For example, with 41 rows at 20 per page, page 3 holds one row; after the
            // delete the count is 40 and pageNum is 2, so GoPage(2) is accepted.
            if (dgvTable.Rows.Count == 0 && _page.CurPage > 1)
            {
                GoPage(_page.CurPage - 1);
            }
        }
    }
}
