/*
 * Shows a record's summary and its per-channel statistics in two grids: a two-column summary
 * docked left and a channel table that fills the rest. Each source is read first from the Redis
 * cache; when the cache returns no rows, DeviceHistoryBll reads it locally or from the server,
 * depending on the offline setting. Summary values pass through SummaryValue, which turns codes
 * into translated text, and alarm flags go through Alarm.
 */
using Meltetix.Business;
using Meltetix.WriteLog;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Meltetix.Forms.DataView.UserControlInfo
{
    /// <summary>
    /// 数据详情：记录摘要 + 各通道最大/最小/平均/MKT、报警限与报警结果
    /// </summary>
    public class StatisticsControl : UserControl
    {
        /// <summary>
        /// 摘要项：资源键 与 tb_device_history_info_new 的列
        /// </summary>
        private static readonly string[,] SummaryItems =
        {
            { "ltxtDeviceType", "model" }, { "ltxtSerialId", "device_sn" }, { "ltxtTravelId", "stroke_code" },
            { "lblTravelDesc", "stroke_desc" }, { "ltxtHardWareVersion", "fw_ver" }, { "ltxtInterval", "sample_interval" },
            { "ltxtStartDelay", "start_delay" }, { "ltxtStartMode", "start_mode" }, { "ltxtStopModeSet", "ltxtStopModeSet" },
            { "ltxtTimeZone", "time_zone" }, { "ltxtFirstPoint", "first_record_time" }, { "lblLastPoint", "last_record_time" },
            { "ltxtElapsedTime", "ltxtElapsedTime" }, { "ltxtDataSum", "sample_points" }, { "ltxtBatteryStatus", "bat_status" },
            { "ltxtDeviceStatus", "device_status" }, { "is_alarm", "is_alarm" }, { "signature", "is_sign" }
        };

        /// <summary>
        /// Grid is static because field initializers cannot call instance methods.
        /// </summary>
        private readonly DataGridView dgvSummary = Grid("dgvSummary", DockStyle.Left);
        private readonly DataGridView dgvChannel = Grid("dgvChannel", DockStyle.Fill);

        public StatisticsControl(string infoId)
        {
            bool offline = LoginInfo.SystemSettings.SysteModel == "离线模式";
            Redis redis = Redis.RedisInstance();
            DeviceHistoryBll bll = new DeviceHistoryBll();
            DataTable info = redis.GetSummery(infoId);
            // An empty cache result triggers the database query; a cached table is used as it is.
            if (info.Rows.Count == 0)
            {
                info = bll.GetHistoryInfo(infoId, offline);
            }
            DataTable channels = redis.GetChannelData(infoId);
            if (channels.Rows.Count == 0)
            {
                channels = bll.GetHistoryChannel(infoId, offline);
            }
            dgvSummary.Width = 420;
            dgvSummary.ColumnHeadersVisible = false;
            dgvSummary.Columns.Add("item", string.Empty);
            dgvSummary.Columns.Add("value", string.Empty);
            string[] columns = { "channel_no", "channel_name", "unit_name", "ltxtMaxTemp", "ltxtMinTemp", "ltxtAverageTemp", "ltxtMkt", "alarmlimit_high", "alarmlimit_low", "alarm_flag_high", "alarm_flag_low" };
            string[] headers = { "CH", "Name", "Unit", "Max", "Min", "Avg", "MKT", "High limit", "Low limit", "High alarm", "Low alarm" };
            for (int i = 0; i < columns.Length; i++)
            {
                dgvChannel.Columns.Add(columns[i], headers[i]);
            }
            Controls.Add(dgvChannel);
            Controls.Add(dgvSummary);
            FormExpansion.UITextLanguage(this);
            // Only the first info row is used. With no row the summary grid stays empty, but the
            // channel grid is still filled.
            if (info.Rows.Count > 0)
            {
                // Row i shows the translated key SummaryItems[i,0] beside the value of column
                // SummaryItems[i,1], so the array order is the display order.
                for (int i = 0; i < SummaryItems.GetLength(0); i++)
                {
                    dgvSummary.Rows.Add(FormExpansion.UITextLanguage(SummaryItems[i, 0]), SummaryValue(info.Rows[0], SummaryItems[i, 1]));
                }
            }
            foreach (DataRow dr in channels.Select(string.Empty, "channel_no"))
            {
                // MKT is shown only when Export.IsMktValid accepts the unit and value; otherwise
                // the cell shows "N/A".
                dgvChannel.Rows.Add("CH" + dr["channel_no"], dr["channel_name"], dr["unit_name"], dr["max"], dr["min"], dr["avg"], Export.IsMktValid(dr["unit_name"].ToString(), dr["mkt"].ToString(), 0, 0) ? dr["mkt"].ToString() : "N/A",
                    dr["alarmlimit_high"], dr["alarmlimit_low"], Alarm(dr["alarm_flag_high"]), Alarm(dr["alarm_flag_low"]));
            }
        }

        private static DataGridView Grid(string name, DockStyle dock)
        {
            DataGridView grid = new DataGridView { Name = name, Dock = dock, BackgroundColor = Color.White };
            DataGridStyle.Instance().Style(grid, false);
            return grid;
        }

        private static string SummaryValue(DataRow row, string column)
        {
            string value = row[column].ToString();
            DateTime time;
            switch (column)
            {
                case "start_mode":
                    // Codes become resource keys; for example, start_mode 2 looks up
                    // "start_mode_2".
                    return FormExpansion.UITextLanguage("start_mode_" + value);
                case "is_alarm":
                    return Alarm(value);
                case "is_sign":
                    return FormExpansion.UITextLanguage(value == "1" ? "Yes" : "No");
                case "device_status":
                    return FormExpansion.UITextLanguage("devicestatus_" + value);
                case "first_record_time":
                case "last_record_time":
                    // Times are reformatted to the user's date and time format; text that does not
                    // parse is shown unchanged.
                    return DateTime.TryParse(value, out time) ? time.ToString(LoginInfo.SystemSettings.DateFormat + " " + LoginInfo.SystemSettings.TimeFormat) : value;
                default:
                    return value;
            }
        }

        private static string Alarm(object flag)
        {
            // Only "1" counts as an alarm. Anything else, including DBNull (which converts to an
            // empty string), maps to the is_alarm_0 text.
            return FormExpansion.UITextLanguage("is_alarm_" + (Convert.ToString(flag) == "1" ? "1" : "0"));
        }
    }
}
