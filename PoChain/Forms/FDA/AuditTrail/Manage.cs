/*
 * Shows a paged, filterable list of audit log entries in a grid, loading each page from a local
 * logger store in offline mode or from an online service otherwise. Every filter change, page-size
 * change or refresh resets to page 1 and calls InitData, which fetches one page inside a waiting
 * dialog and then fills the grid and page label. The paging buttons and the jump box only change
 * _page.CurPage before calling InitData again. _page (size, current page, total count, page count)
 * and keyValuePairs (English action name to Chinese name) are shared by the filter builder, both
 * fetch paths and the translation step, so InitActions must run before any data is loaded.
 */
using Meltetix.Business;
using Meltetix.Data;
using Meltetix.Foundation;
using Meltetix.WriteLog;
using MeltetixModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Windows.Forms;
using Meltetix.Forms.WinForm_Test;
using PidWebApiAccess;

namespace Meltetix.Forms.FDA.AuditTrail
{
    public partial class Manage : UserControl
    {
        readonly LoggerBll logger = new LoggerBll();
        /// <summary>
        /// Both flags are read once when the control is built; several methods below instead
        /// re-read the language setting on each call.
        /// </summary>
        readonly bool offline = LoginInfo.SystemSettings.SysteModel == "离线模式";
        readonly bool isChinese = LoginInfo.SystemSettings.Language.Trim() == "简体中文";
        /// <summary>
        /// Rows of the page now on screen; rebuilt by every InitData call and bound directly as the
        /// grid's data source.
        /// </summary>
        List<Meltetix.WriteLog.tb_logModel> _list = new List<Meltetix.WriteLog.tb_logModel>();
        public Manage()
        {
            // InitializeComponent has to come first because Init fills the combo boxes and the
            // grid it creates; Init also loads the first page before the UI texts are translated.
            InitializeComponent();
            Init();
            FormExpansion.UITextLanguage(this);
            SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// Holds the paging state; CurPage is 1-based here and is turned 0-based (CurPage - 1) only
        /// when a page is requested.
        /// </summary>
        PageModel _page = new PageModel();
        public void Init()
        {
            InitActions();
            picRefresh_Click(null, null);
        }
        /// <summary>
        /// Maps each action's English name to its Chinese name; used both to turn the Chinese combo
        /// choice back into the stored English key and to translate fetched rows.
        /// </summary>
        Dictionary<string, string> keyValuePairs = new Dictionary<string, string>();

        private void CbxActionsAdd(bool chinese, DataTable dt)
        {
            try
            {
                foreach (DataRow item in dt.Rows)
                {
                    // Dictionary.Add throws on a repeated EnglishName; the empty catch then ends
                    // the loop, so any later rows are neither mapped nor listed.
                    keyValuePairs.Add(item["EnglishName"].ToString().Trim(), item["ChinaName"].ToString().Trim());
                    if (chinese)
                    {
                        cbxActions.Items.Add(item["ChinaName"].ToString());
                    }
                    else
                    {
                        cbxActions.Items.Add(item["EnglishName"].ToString());
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        public void InitActions()
        {
            try
            {
                // The "all" entry sits at index 0 and is chosen below, so by default no action
                // filter is applied.
                cbxActions.Items.Add(isChinese ? "所有操作" : "All Operations");
                CbxActionsAdd(isChinese, Online_mode.GetLogActions(offline));
                cbxActions.SelectedIndex = 0;

                // The user list is narrowed by the current user's ID only when the FDA module is
                // on; otherwise an empty ID is passed.
                string viuserid = LoginInfo.SystemSettings.FDAModule ? LoginInfo.User.ViuserID ?? string.Empty : string.Empty;
                var dvv = new UserBll().GetUserInfoAll(isChinese, viuserid, offline);
                var drv = dvv.NewRow();
                // A blank row at index 0 gives an empty username choice, which both fetch paths
                // treat as "any user".
                dvv.Rows.InsertAt(drv, 0);
                cbxUsername.DataSource = dvv;
                cbxUsername.DisplayMember = "username";
                cbxUsername.ValueMember = "username";

                comboBox1.Text = _page.pageSize.ToString();
                comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
                // The handler is attached only after Text is set, so the initial page-size
                // assignment does not trigger a reload.
                comboBox1.SelectedIndexChanged += ComboBox1_SelectedIndexChanged;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Builds the extra WHERE/ORDER BY text for the offline query from the pickers, the three
        /// check boxes and the two combo boxes; each part begins with " and" so it can follow an
        /// existing condition.
        /// </summary>
        private string SqlwhrerInfo
        {
            get
            {
                DateTime dateTimeFrom = DateTime.Now;
                DateTime dateTimeTo = DateTime.Now;

                DateTime current = Convert.ToDateTime(dateTimePicker1.Value.ToString("yyyy-MM-dd"));
                DateTime end = Convert.ToDateTime(dateTimePicker2.Value.ToString("yyyy-MM-dd"));
                // If the start day is later than the end day the two are swapped, so the range
                // still covers both days from 00:00:00 of the earlier to 23:59:59 of the later.
                if (current > end)
                {
                    dateTimeFrom = end;
                    dateTimeTo = current;
                }
                else
                {
                    dateTimeFrom = current;
                    dateTimeTo = end;
                }

                StringBuilder whereInfo = new StringBuilder();
                whereInfo.Append($" and log_time >= '{dateTimeFrom:yyyy-MM-dd} 00:00:00'\r\n\r\n                        and  log_time <= '{dateTimeTo:yyyy-MM-dd} 23:59:59'");

                string logLevel = "";
                // Builds a list such as ",'2','0'" from the checked boxes; Trim(',') drops the
                // leading comma. With no box checked a fixed level value is used instead of an IN
                // list.
                if (chkSystemEvent.Checked)
                {
                    logLevel += ",'2'";
                }
                if (chkSystemAudit.Checked)
                {
                    logLevel += ",'0'";
                }
                if (chkAnalysisAudit.Checked)
                {
                    logLevel += ",'1'";
                }
                whereInfo.Append(!logLevel.Nil() ? $" and log_level_type in({logLevel.Trim(',')}) " : $"  and  log_level_type='13'");

                if (LoginInfo.SystemSettings.Language.Trim() == "简体中文")
                {
                    if (cbxActions.Text != "所有操作")
                    {
                        // In Chinese the combo shows Chinese names, so the dictionary is searched
                        // by value to get back the English key stored in log_action.
                        var de = keyValuePairs.Where(a => a.Value.ToString() == cbxActions.Text).FirstOrDefault();
                        whereInfo.Append($" and log_action='{de.Key.ToString().Replace("'", "''")}' ");
                    }
                }
                else
                {
                    if (!cbxActions.Text.Contains("All"))
                    {
                        whereInfo.Append($" and log_action='{cbxActions.Text.Trim().Replace("'", "''")}' ");
                    }
                }
                if (!string.IsNullOrWhiteSpace(cbxUsername.Text))
                {
                    whereInfo.Append($" and log_user_name='{cbxUsername.Text.Replace("'", "''")}' ");
                }
                whereInfo.Append("order by log_time asc");
                return whereInfo.ToString();
            }
        }
        /// <summary>
        /// Online counterpart of SqlwhrerInfo: passes the same filters as named parameters, gets
        /// one page plus the total count, and updates the page totals.
        /// </summary>
        DataTable GetOnlineAuditTrail()
        {
            try
            {
                var log_timewhreStart = dateTimePicker1.Value.ToString("yyyy-MM-dd") + " 00:00:00";
                var log_timeWhreEnd = dateTimePicker2.Value.ToString("yyyy-MM-dd") + " 23:59:59";
                // Each level code is sent as its own parameter, empty when its box is unchecked.
                var in_ = chkSystemAudit.Checked ? "0" : string.Empty;
                var in1_ = chkSystemEvent.Checked ? "2" : string.Empty;
                var in2_ = chkAnalysisAudit.Checked ? "1" : string.Empty;
                string log_action = string.Empty;
                string log_user_name = string.Empty;
                Action action = new Action(() =>
                {
                    if (LoginInfo.SystemSettings.Language.Trim() == "简体中文")
                    {
                        if (cbxActions.SelectedItem.ToString() != "所有操作")
                        {
                            var de = keyValuePairs.Where(a => a.Value.ToString() == cbxActions.Text.Trim().ToString()).FirstOrDefault();
                            log_action = de.Key.ToString();
                        }
                    }
                    else
                    {
                        if (!cbxActions.SelectedItem.ToString().Contains("All"))
                        {
                            log_action = cbxActions.Text.ToString().Trim();
                        }
                    }
                    log_user_name = cbxUsername.Text.ToString();
                });
                // The combo boxes are read through Invoke so their values are taken on the
                // control's UI thread.
                this.Invoke(action);
                var dt = Online_mode.GetAuditTrailPage(new Dictionary<string, object>()
                {
                    {"Startlog_time", log_timewhreStart },
                    {"EndLog_time", log_timeWhreEnd},
                    {"in_", in_},
                    {"in1_", in1_},
                    {"in2_", in2_},
                    {"log_action", log_action},
                    {"log_user_name",log_user_name},
                    {"pageSize",_page.pageSize },
                    {"CurPage",_page.CurPage-1 },
                    {"languageName",LoginInfo.SystemSettings.Language.Trim() == "简体中文"}
                }, out int count);
                // Page count rounds up: 45 rows at 20 per page give 45 / 20 = 2 plus 1 for the
                // remainder 5, so 3 pages.
                _page.TooCount = count;
                _page.pageNum = _page.TooCount / _page.pageSize + ((_page.TooCount % _page.pageSize) > 0 ? 1 : 0);
                return dt;
            }
            catch (Exception)
            {
                // Any failure yields an empty table, so the grid is shown empty rather than the
                // error.
                return new List<showOfflineModel>().ToDataTable();
            }

        }

        /// <summary>
        /// Fetches the current page inside a waiting dialog, numbers and decorates its rows, then
        /// binds them and updates the page label through BeginInvoke.
        /// </summary>
        public void InitData()
        {
            try
            {
                DataGridStyle.Instance().Style(dgvTable, false);
                frmWaitingBox waitingBox = new frmWaitingBox(new EventHandler<EventArgs>((obj, args) =>
                {
                    DataTable dt = new DataTable();
                    if (LoginInfo.SystemSettings.SysteModel == "离线模式")
                    {
                        string viuserid = LoginInfo.User.ViuserID == null ? string.Empty : LoginInfo.User.ViuserID.ToString();
                        // Offline path: page size, 0-based page index and the filter text from
                        // SqlwhrerInfo go to the logger; the result is then translated and its
                        // details decompressed.
                        dt = TranslateAndDecompressLogs(logger.GetLoggerData(_page.pageSize, _page.CurPage - 1, out int count, viuserid, (string)Invoke(new Func<string>(() => SqlwhrerInfo))));
                        _page.TooCount = count;
                        _page.pageNum = _page.TooCount / _page.pageSize + ((_page.TooCount % _page.pageSize) > 0 ? 1 : 0);
                    }
                    else
                    {
                        dt = GetOnlineAuditTrail();
                    }
                    _list = dt != null?dt.ToList<Meltetix.WriteLog.tb_logModel>():new List<Meltetix.WriteLog.tb_logModel>();
                    var index = 1;
                    foreach (var item in _list)
                    {
                        // Row numbers carry on across pages: on page 3 with 20 rows per page the
                        // rows are numbered 41 to 60. Both branches give the same value.
                        item.xh = _page.pageSize * (_page.CurPage-1)==0? index : (_page.pageSize * (_page.CurPage - 1)) + index;
                        index++;
                        // Picks the grid icon from the level code; any other code leaves Image
                        // unset.
                        switch (item.log_level_type.Trim())
                        {
                            case "1":
                                item.Image = Meltetix.Properties.Resources.audit_16;
                                break;
                            case "0":
                                item.Image = Meltetix.Properties.Resources.auditsys;
                                break;
                            case "2":
                                item.Image = Meltetix.Properties.Resources.audit;
                                break;
                        }

                        if (!string.IsNullOrEmpty(LoginInfo.SystemSettings.DateFormat))
                        {
                            var time = Convert.ToDateTime(item.log_time);
                            // Only when a date format is configured is log_time reformatted as
                            // date format, a space and time format, with DateTimeString appended.
                            item.log_time = time.ToString(LoginInfo.SystemSettings.DateFormat + " " + LoginInfo.SystemSettings.TimeFormat) + item.DateTimeString;
                        }

                    }
                    Action action = new Action(() =>
                    {
                        try
                        {
                            dgvTable.DataSource = _list;
                            // The label gets total rows, page count and current page, showing page
                            // 0 when the page came back empty.
                            label1.Text = FormExpansion.UITextLanguage("TablecogTableNpages", _page.TooCount.ToString(), _page.pageNum.ToString(), _list.Count == 0 ? "0" : _page.CurPage.ToString());
                            label3.Text = FormExpansion.UITextLanguage("PageMash");
                            label2.Text = FormExpansion.UITextLanguage("ArticleColour");
                        }
                        catch (Exception)
                        {

                        }
                    });
                    this.BeginInvoke(action);
                }), 10000, "Plase Wait...", false, false);
                waitingBox.StartPosition = FormStartPosition.CenterScreen;
                waitingBox.ShowDialog(this);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Reloads from page 1; also bound to the query button and called by every filter change
        /// handler.
        /// </summary>
        private void picRefresh_Click(object sender, EventArgs e)
        {
            _page.CurPage = 1;
            InitData();
            Page();
        }

        /// <summary>
        /// Prepares offline rows for display: in Chinese, action names are replaced by their
        /// Chinese names, and each log_details value is decoded from Base64, decompressed with
        /// Export.Decompress and read as UTF-8 text.
        /// </summary>
        public DataTable TranslateAndDecompressLogs(DataTable dt)
        {
            if (dt == null)
            {
                dt = new DataTable();
                return dt;
            }
            if (LoginInfo.SystemSettings.Language.Trim() == "简体中文")
            {
                foreach (DataRow item in dt.Rows)
                {
                    // If no dictionary entry matches, the original action value is kept.
                    item["log_action"] = keyValuePairs.Where(a => a.Key.ToString().Trim() == item["log_action"].ToString().Trim()).Select(a => a.Value.Trim()).FirstOrDefault() ?? item["log_action"];
                }
            }

            foreach (DataRow item in dt.Rows)
            {
                var bytes = Export.Decompress(Convert.FromBase64String(item["log_details"].ToString()));
                item["log_details"] = Encoding.UTF8.GetString(bytes);
            }
            return dt;
        }

        /// <summary>
        /// First-page button: clears the jump box and reloads page 1.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            textBox1.Text = string.Empty;
            _page.CurPage = 1;
            InitData();
            Page();
        }

        /// <summary>
        /// Previous-page button: does nothing when there are no rows or when already on page 1.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (_page.TooCount == 0)
            {
                return;
            }

            if (_page.CurPage == 1)
            {
                return;
            }
            _page.CurPage -= 1;
            InitData();
            Page();
        }

        /// <summary>
        /// Next-page button: does nothing when there are no rows or when already on the last page.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (_page.TooCount == 0)
            {
                return;
            }
            if (_page.CurPage == _page.pageNum)
            {
                return;
            }
            _page.CurPage += 1;
            InitData();
            Page();
        }
        /// <summary>
        /// Last-page button: jumps to the page count computed by the most recent fetch.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (_page.TooCount == 0)
            {
                return;
            }
            _page.CurPage = _page.pageNum;
            InitData();
            Page();
        }
        void Page()
        {

        }

        /// <summary>
        /// While the box is empty the key check is skipped, so the first character typed is not
        /// filtered; after that only digits, Enter and Backspace (char 8) get through, and Enter
        /// runs the jump.
        /// </summary>
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (textBox1.Text.Trim() == string.Empty)
            {
                return;
            }
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != '\r' && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
            if (e.KeyChar == '\r')
            {
                button5_Click(null, null);
            }
        }

        /// <summary>
        /// Jumps to the typed page. With 3 pages, typing 7 goes to the last page via button4_Click,
        /// and typing 0 is reset to 1 and loads page 1.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            try
            {
                if (_page.TooCount == 0)
                {
                    this.textBox1.Text = "1";
                    return;
                }
                if (textBox1.Text.Length == 0)
                {
                    return;
                }
                if (Convert.ToInt32(textBox1.Text.Trim()) < 1)
                {
                    textBox1.Text = "1";
                }
                if (textBox1.Text.Trim() == string.Empty)
                {
                    return;
                }
                if (Convert.ToInt32(textBox1.Text) > _page.pageNum)
                {
                    button4_Click(null, null);
                    return;
                }
                else
                {
                    _page.CurPage = Convert.ToInt32(textBox1.Text);
                    InitData();
                    Page();
                }
            }
            catch (Exception)
            {
                // A value that cannot be parsed, such as a too-large number, is replaced by a
                // large page number and the jump is retried, which then sends it to the last page.
                textBox1.Text = "10000000";
                button5_Click(null, null);
            }
        }

        private void panel4_Paint(object sender, PaintEventArgs e)
        {
            // DrawBorder takes left, top, right and bottom in that order; the top width of 0
            // leaves the paging bar without a top line.
            ControlPaint.DrawBorder(e.Graphics, panel4.ClientRectangle, Color.DimGray, 1, ButtonBorderStyle.Solid,
                                                Color.DimGray, 0, ButtonBorderStyle.Solid,
                                                Color.DimGray, 1, ButtonBorderStyle.Solid,
                                                Color.DimGray, 1, ButtonBorderStyle.Solid);
        }

        private void ComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cbtemp = sender as ComboBox;
            // The chosen item text is parsed as the new page size, and the view goes back to page
            // 1 because the old page number may no longer exist.
            _page.pageSize = int.Parse(cbtemp.Text);
            button1_Click(null, null);
        }

        /// <summary>
        /// Shared by all three level check boxes, so checking or unchecking any of them reloads
        /// from page 1.
        /// </summary>
        private void chkSystemAudit_CheckedChanged(object sender, EventArgs e)
        {
            picRefresh_Click(null, null);
        }

        /// <summary>
        /// Shared by both date pickers, so changing either end of the range reloads from page 1.
        /// </summary>
        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            picRefresh_Click(null, null);
        }

        private void Manage_SizeChanged(object sender, EventArgs e)
        {
            // Forces both panels to repaint so their hand-drawn borders follow the new size.
            panel4.Refresh();
            panel1.Refresh();
        }

        private void Manage_Load(object sender, EventArgs e)
        {
            _page.CurPage = 1;
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            // Draws onto panel1 using panel3's client rectangle, with a left width of 0 so no left
            // line is drawn.
            ControlPaint.DrawBorder(e.Graphics, panel3.ClientRectangle, Color.DarkGray, 0, ButtonBorderStyle.Solid,
                                               Color.DarkGray, 1, ButtonBorderStyle.Solid,
                                               Color.DarkGray, 1, ButtonBorderStyle.Solid,
                                               Color.DarkGray, 1, ButtonBorderStyle.Solid);
        }
    }
}
