/*
 * Shows a record's readings as a table, one row per timestamp and one column per channel, one page
 * at a time. The constructor reads the channels and device info once. Every page change or
 * FilterData call reruns LoadPage, which asks ReadPage for each channel's slice of the current
 * page and merges the slices by timestamp. curPage is zero-based and passes unchanged to the
 * paging queries; start and stop stay null until FilterData is called.
 */
using Meltetix.Business;
using Meltetix.Data;
using MeltetixModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Meltetix.Forms.DataView.UserControlInfo
{
    /// <summary>
    /// 数据表：每个通道按页读取记录点（时间 + 各通道值），可按时间筛选
    /// </summary>
    public class ChartUserControl : UserControl
    {
        private const int PageSize = 100;
        private readonly string infoId;
        /// <summary>
        /// Read once when the control is created; later changes to the setting do not affect this
        /// instance.
        /// </summary>
        private readonly bool offline = LoginInfo.SystemSettings.SysteModel == "离线模式";
        private readonly DataTable channels;
        private readonly bool isHTC;
        private readonly DataGridView dgvData = new DataGridView { Name = "dgvData", Dock = DockStyle.Fill, BackgroundColor = Color.White };
        private readonly Button btnPrevious = new Button { Name = "previous_page", Text = "<", Size = new Size(110, 28) };
        private readonly Button btnNext = new Button { Name = "next_page", Text = ">", Size = new Size(110, 28) };
        private readonly Label lblPage = new Label { Name = "lblPage", Size = new Size(120, 28), TextAlign = ContentAlignment.MiddleCenter };
        private int curPage;
        private int pageCount;
        private DateTime? start;
        private DateTime? stop;

        public ChartUserControl(string infoId)
        {
            this.infoId = infoId;
            DataGridStyle.Instance().Style(dgvData, false);
            DeviceHistoryBll bll = new DeviceHistoryBll();
            channels = bll.GetHistoryChannel(infoId, offline);
            DataTable info = bll.GetHistoryInfo(infoId, offline);
            // This decides the tenfold scaling in Value for every cell; an empty info table means
            // no scaling.
            isHTC = info.Rows.Count > 0 && info.Rows[0]["device_sn"].ToString().Contains("HTC");
            FlowLayoutPanel pnlPage = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 38, Padding = new Padding(5) };
            pnlPage.Controls.AddRange(new Control[] { btnPrevious, lblPage, btnNext });
            Controls.Add(dgvData);
            Controls.Add(pnlPage);
            // The buttons do not check bounds themselves; LoadPage disables them on the first and
            // last page.
            btnPrevious.Click += (s, e) => { curPage--; LoadPage(); };
            btnNext.Click += (s, e) => { curPage++; LoadPage(); };
            FormExpansion.UITextLanguage(this);
            LoadPage();
        }

        /// <summary>
        /// 按时间筛选，从第一页显示
        /// </summary>
        public void FilterData(DateTime start, DateTime stop)
        {
            this.start = start;
            this.stop = stop;
            curPage = 0;
            LoadPage();
        }

        private void LoadPage()
        {
            string format = LoginInfo.SystemSettings.DateFormat + " " + LoginInfo.SystemSettings.TimeFormat;
            DataTable table = new DataTable();
            table.Columns.Add(FormExpansion.UITextLanguage("DateTimeString"));
            // Keyed by the raw data_time string, so points from different channels at the same
            // instant share one row. Rows keep the order in which they were first seen, so times
            // that appear only in later channels are added after the rows of earlier channels.
            Dictionary<string, DataRow> rows = new Dictionary<string, DataRow>();
            int total = 0;
            foreach (DataRow channel in channels.Select(string.Empty, "channel_no"))
            {
                DataColumn column = table.Columns.Add("CH" + channel["channel_no"] + "-" + channel["channel_name"] + "(" + channel["unit_name"] + ")");
                int count;
                foreach (HisModel point in ReadPage(channel["channel_no"].ToString(), out count))
                {
                    DataRow row;
                    if (!rows.TryGetValue(point.data_time, out row))
                    {
                        // The first column shows the time in the user's date and time format; the
                        // dictionary key keeps the unformatted value.
                        row = table.Rows.Add(Convert.ToDateTime(point.data_time).ToString(format));
                        rows.Add(point.data_time, row);
                    }
                    row[column] = Value(point.data_point);
                }
                // Channels can report different totals; the largest one sets the page count so no
                // channel is cut short.
                total = Math.Max(total, count);
            }
            // Ceiling division with a minimum of one page: a total of 250 gives (250+99)/100 = 3
            // pages, and a total of 0 gives 1 page, so the label never shows 0 pages.
            pageCount = Math.Max(1, (total + PageSize - 1) / PageSize);
            // Shown one-based: curPage 0 with 3 pages displays "1 / 3".
            lblPage.Text = (curPage + 1) + " / " + pageCount;
            btnPrevious.Enabled = curPage > 0;
            btnNext.Enabled = curPage + 1 < pageCount;
            dgvData.DataSource = table;
        }

        /// <summary>
        /// 当前页一个通道的点：离线读本地库，在线读服务器
        /// </summary>
        private List<HisModel> ReadPage(string channelNo, out int count)
        {
            if (!offline)
            {
                return Online_mode.PagingStore(infoId, channelNo, PageSize, curPage, out count, start, stop);
            }
            // Offline queries take text bounds in yyyy-MM-dd HH:mm:ss, with an empty string for an
            // unset bound; the online call takes the nullable DateTimes directly.
            string startTime = start == null ? string.Empty : start.Value.ToString("yyyy-MM-dd HH:mm:ss");
            string endTime = stop == null ? string.Empty : stop.Value.ToString("yyyy-MM-dd HH:mm:ss");
            // The offline page arrives as a DataTable and is mapped to HisModel by column name.
            return Online_mode.GetChannelDataPage(infoId, channelNo, PageSize, curPage, out count, startTime, endTime).ToList<HisModel>();
        }

        /// <summary>
        /// 10000 = USB，4821 = 无数据；HTC 设备存的是十倍值
        /// </summary>
        private string Value(string point)
        {
            // Commas become dots so values written with a decimal comma parse under the invariant
            // culture: "23,5" becomes 23.5. Text that is not numeric throws FormatException.
            decimal value = decimal.Parse(point.Replace(',', '.'), CultureInfo.InvariantCulture);
            if (value == 10000)
            {
                return "USB";
            }
            if (value == 4821)
            {
                return "---";
            }
            // For HTC devices the value is divided by ten and rounded to two places away from
            // zero: 235 gives 23.5 and -12 gives -1.2. Other devices get the original string back,
            // comma included.
            return isHTC ? Math.Round(value / 10, 2, MidpointRounding.AwayFromZero).ToString(CultureInfo.InvariantCulture) : point;
        }
    }
}
