/*
 * Exports one recorded device trip, taken from the first row of a DataTable, in several forms: a
 * zipped folder of JSON text files, text, CSV or Excel files downloaded from the server, and PDF,
 * XCT or locally built Excel reports. The report path reads channel info, history points and marks
 * from the Redis instance, and fills cache misses from the local database or the EqpInfoApi
 * service. It then hands every value to ExportTestHelper setters before calling a create function
 * or building an NPOI workbook. A ToolStripProgressBar passed in by the caller is moved forward in
 * fixed steps as each stage finishes. Private helpers supply the alarm tests, the mode labels, the
 * date and duration text and the sheet rows; every public export reads dt.Rows[0], so the table
 * must hold at least one row.
 */
using Microsoft.Win32;
using MimeKit;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Net;
using Meltetix.WriteLog;
using MeltetixModel;
using Meltetix.Utils;
using System.Linq.Expressions;
using JsonData = System.Collections.Generic.List<Newtonsoft.Json.Linq.JToken>;
using Meltetix.Business;
using Meltetix.API;
using SqlSugar;
using System.IO.Compression;
using Meltetix.Data;
using System.Net.Http;
using PidWebApiAccess;
using Newtonsoft.Json;

namespace Meltetix.WriteLog
{
    /// <summary>
    /// Every member is static, so the class holds no instance state. Exports share state only
    /// through the Redis instance, LoginInfo.SystemSettings and the ExportTestHelper calls.
    /// </summary>
    public class Export
    {
        /// <summary>
        /// Divider text written under each section heading of the locally built Excel sheet.
        /// </summary>
        private const string SeparatorLine = "**********************************************************************************************************";

        /// <summary>
        /// Accepts only temperature channels. Any unit other than ℃ or ℉ returns false, as does an
        /// MKT below -200 for ℃ or below -328 for ℉, which is the same temperature in the two
        /// scales. For example ("℃", "-250") gives false and ("℉", "-300") gives true. A false
        /// result makes the report send 10000 to the MKT setter and print N/A in the sheet.
        /// </summary>
        public static bool  IsMktValid(string unit_name,string mkt ,int sample_points,int nodatanum)
        {

            if (unit_name!="℃"&&unit_name!="℉")
            {
                return false;
            }
            if (unit_name=="℃")
            {
                if (Convert.ToDouble(mkt)<-200)
                {
                    return false;
                }
            }
            if (unit_name == "℉")
            {
                if (Convert.ToDouble(mkt) < -328)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Packages one record into a zip file at fullPath. A working folder named
        /// "&lt;device_sn&gt;-&lt;stroke_code&gt;" under the application base directory is rebuilt
        /// from scratch, filled with JSON text files, and then zipped. An exception after the
        /// folder is created removes the folder and is rethrown to the caller.
        /// </summary>
        public static void SaveDlg(System.Data.DataTable dt, string fullPath, ToolStripProgressBar bar)
        {
          
            // Example: device_sn "A1" and stroke_code "7" give the folder "<base directory>\A1-7".
            // Any folder already there is deleted with all its contents first.
            var Zip_path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, (dt.Rows[0]["device_sn"].ObjToString() + "-" + dt.Rows[0]["stroke_code"].ObjToString()));
            //判断是否已经存在文件夹
            if (Directory.Exists(Zip_path))
            {
                //循序删除所有文件目录及文件
                Directory.Delete(Zip_path, true);
            }
            //创建文件夹
            Directory.CreateDirectory(Zip_path);
            try
            {
                ExportUser_defined exportUser_Defined = new ExportUser_defined();
                List<tb_device_history_info_new> tb_Device_History_Infos = dt.ToList<tb_device_history_info_new>();
                DeviceHistoryBll bll = new DeviceHistoryBll();
                List<tb_device_history_data_new> tb_Device_History_Datas = new List<tb_device_history_data_new>();
                List<tb_device_channel_info> tb_Device_Channel_Infos = new List<tb_device_channel_info>();
                List<tb_device_history_marks> tb_Device_History_Marks = new List<tb_device_history_marks>();
                // The channel, history and mark data below all come from this Redis instance,
                // keyed by the id of the first record row.
                Redis redis = Redis.RedisInstance();
                // Runs WirtData.Wirt with the record id and a flag that is true when the system
                // mode is "离线模式", before any cache read in this method.
                WirtData.Wirt(tb_Device_History_Infos[0].id, LoginInfo.SystemSettings.SysteModel == "离线模式");
                GZipStreamApi gZipStreamApi = new GZipStreamApi();
                var list1 = gZipStreamApi.Tolist<tb_device_history_info_new>(dt);
                // Only the first converted row is serialized. An empty conversion ends the export
                // before any file is written, and the newly created folder stays in place.
                if(list1.Count==0)
                {
                    return;
                }
                
                // Writes a fixed string into a file with a random 32-hex-digit name (Guid format
                // "N"), so each package carries a differently named extra entry.
                Zip.FileStreamWirt(Path.Combine(Zip_path, Guid.NewGuid().ToString("N") + ".txt"), "123213213213213213");
               
                Zip.FileStreamWirt(Path.Combine(Zip_path, "tb_device_history_info_new.txt"), JsonConvert.SerializeObject(list1[0]));
                List<tb_device_channel_info> tb_Device_Channel_Info = new List<tb_device_channel_info>();
                // The channel list read from the cache is serialized as it is, and its count also
                // sets the page sizing below.
                tb_Device_Channel_Info = gZipStreamApi.Tolist<tb_device_channel_info>(redis.GetChannelData(tb_Device_History_Infos[0].id));
                Zip.FileStreamWirt(Path.Combine(Zip_path, "tb_device_channel_info.txt"), JsonConvert.SerializeObject(tb_Device_Channel_Info));
                // History is written in pages of 100000 rows, and the page count is sample_points
                // times the channel count, rounded up. Example: 150000 points on 2 channels give
                // 300000 rows, 3 full pages and remainder 0, so 3 files. 250001 points on 1
                // channel give 2 full pages plus one, so also 3 files.
                int fullPages = dt.Rows[0]["sample_points"].ObjToInt() * tb_Device_Channel_Info.Count / 100000;
                int remainder = dt.Rows[0]["sample_points"].ObjToInt() * tb_Device_Channel_Info.Count % 100000;
                int pageCount = fullPages + ((remainder > 0) ? 1 : 0);
                // The bar runs from 1 to 100 and is set to 40, 80 and 99 as the stages below
                // finish.
                bar.Visible = true;
                bar.Minimum = 1;  // 设置最小值   

                bar.Maximum = 100;  // 设置最大值 

                bar.Value = 1;  // 设置当前值 

                bar.Step = 1;  // 设置没次增长多少 
             // All history rows for the record are loaded at once and then sliced into pages.
             List<tb_device_history_data_new> tb_Device_History_Data = redis.GetHistoryData(tb_Device_History_Infos[0].id);
                List<tb_device_history_data_new> tb_Device_History_Data_list = new List<tb_device_history_data_new>();
                for (int i = 0;i<pageCount;i++)
                {
                    // Page i starts at row i × 100000. The Take count is 100000 unless (i + 1) ×
                    // 100000 exceeds the total, in which case the total row count is passed;
                    // either way Take stops at the end of the list. The files are named
                    // tb_device_history_data_new0.txt, tb_device_history_data_new1.txt and so on.
                    tb_Device_History_Data_list = tb_Device_History_Data.Skip((i) * 100000).Take((i + 1) * 100000 > tb_Device_History_Data.Count ? tb_Device_History_Data.Count : 100000).ToList();
                    Zip.FileStreamWirt(Path.Combine(Zip_path, "tb_device_history_data_new" + Convert.ToString(i) + ".txt"), JsonConvert.SerializeObject(tb_Device_History_Data_list));
                    
                }    
                    bar.Value = 40;
                // The marks file is written only when the record has marks, so a package may have
                // no marks entry.
                tb_Device_History_Marks = (redis.GetMarks(tb_Device_History_Infos[0].id)).ToList<tb_device_history_marks>();
                if (tb_Device_History_Marks.Count != 0)
                {
                    Zip.FileStreamWirt(Path.Combine(Zip_path, "tb_device_history_marks.txt"), JsonConvert.SerializeObject(tb_Device_History_Marks));
                }
                bar.Value = bar.Value + 40;
                // Zips the whole working folder into fullPath.
                Zip.ZipFile(Zip_path, fullPath);
                bar.Value = bar.Value + 19;
            }
            catch (Exception)
            {
                // Removes the partly written folder, then rethrows with `throw;` so the caller
                // sees the original stack trace.
                Directory.Delete(Zip_path, true);
                throw;
            }
        }
                /// <summary>
                /// 导出XML格式
                /// </summary>
                /// <param name="dt"> 导出DataTable</param>
                /// <param name="path">生成文件路径（文件名称.xml）</param>
                /// <returns></returns>
                public static bool SaveXml(DataTable dt, string path)
        {
            try
            {
                // Hands the table to Savexmlfile.WriteToXml.
                Savexmlfile.WriteToXml(dt, path);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is swallowed and reported only as false, so callers get no error
                // detail.
                return  false;
            }

        }
        /// <summary>
        /// 导出文本
        /// </summary>
        /// <param name="dt">导出DataTable</param>
        /// <param name="fullPath">生成文件路径（文件名称.txt）</param>
        /// <param name="offline">是否离线数据</param>
        /// <returns></returns>
        public static string SaveTxT(DataTable dt, string fullPath, bool offline = true)
        {
             // Text from the server is requested in Chinese only when the trimmed language setting
             // is exactly "简体中文".
             var chinese = LoginInfo.SystemSettings.Language.Trim() == "简体中文" ? true : false;
             // Only online mode exports. Offline calls return a placeholder string without writing
             // any file, so callers must check for "ok".
             if (!offline)
            {
                
                // Format code 1 asks for the text export URL; Savecsv makes the same call with
                // code 2.
                var text = Online_mode.GetTextExportUrl(dt.Rows[0]["id"].ToString(), chinese,1);
                if (string.IsNullOrEmpty(text))
                {
                    // A null or empty URL means nothing is downloaded and the result is not "ok".
                    return "xxxxx";
                }
                WebClient webClient = new WebClient();
                // Downloads the server file straight to fullPath and overwrites any file already
                // there. Network failures surface as WebClient exceptions.
                webClient.DownloadFile(text, fullPath);
                return "ok";
            }
            return "xxxx";
        }
        /// <summary>
        /// 导出Excel
        /// </summary>
        /// <param name="dt">导出DataTable</param>
        /// <param name="fullPath">生成文件路径（文件名称.xls）</param>
        /// <param name="offline">是否离线数据</param>
        /// <returns></returns>
        public static  string SaveExecl(DataTable dt, string fullPath, bool offline = true)
        {
            var chinese = LoginInfo.SystemSettings.Language.Trim() == "简体中文" ? true : false;
            // As in SaveTxT, only the online path produces a file, and offline calls return
            // "erro".
            if (!offline)
            {
               var s= Online_mode.GetExcelExportUrl(dt.Rows[0]["id"].ToString(), chinese);
                // A non-empty URL is downloaded to fullPath and gives "ok"; an empty one gives
                // "erro".
                if(s!=string.Empty)
                {
                    WebClient webClient = new WebClient();
                    webClient.DownloadFile(s, fullPath);
                    return "ok";
                }
                else
                {
                    return "erro";
                }
                
            }
            return "erro";
        }
        /// <summary>
        /// 生成PDF/Excel报表
        /// </summary>
        /// <param name="dt">记录信息</param>
        /// <param name="path">生成文件路径，为空时按keyValuePairs导出</param>
        /// <param name="type">1:PDF 2:Excel 3/4:xct</param>
        /// <param name="bar">进度条</param>
        /// <param name="keyValuePairs">扩展名与文件路径</param>
        /// <returns></returns>
        public static bool ExportOrderToPDF(DataTable dt, string path, int type, ToolStripProgressBar bar, Dictionary<string, string> keyValuePairs = null)
        {
            // Builds a report for the record in dt's first row. Data flows from the Redis cache
            // into per-channel and per-record ExportTestHelper setters. After that, a non-empty
            // path picks one output by type, and an empty path makes one file for each
            // keyValuePairs entry. The "离线模式" setting chooses the data source on a cache miss and
            // decides whether the finished report is uploaded.
            bool offline = LoginInfo.SystemSettings.SysteModel == "离线模式";
            List<tb_device_channel_info> channels = new List<tb_device_channel_info>();
            Redis redis = Redis.RedisInstance();
            string infoId = dt.Rows[0]["id"].ToString();
            // WirtData.Wirt runs with the record id and the offline flag before the cache is read.
            WirtData.Wirt(infoId, offline);
            // On a channel cache miss, the channels are fetched through GetHistoryChannels,
            // converted to a DataTable and stored with SetChannelData before being read back
            // below.
            if (redis.GetChannelData(infoId).Rows.Count == 0)
            {
                DataTable channelTable = BaseInterfaceApi.ToDataTable<tb_device_channel_info>(GetHistoryChannels(infoId, offline));
                redis.SetChannelData(channelTable, infoId);
            }
            GZipStreamApi gZipStreamApi = new GZipStreamApi();
            channels = gZipStreamApi.Tolist<tb_device_channel_info>(redis.GetChannelData(infoId));
            // With no channels nothing is exported. This is the only place the method returns
            // false.
            if (channels.Count == 0)
            {
                return false;
            }
            // Progress goes from 1, then +1 through PerformStep, then +20, +10, +9, +20, +20 and a
            // final +19, ending exactly at 100 on both output branches.
            bar.Visible = true;
            bar.Minimum = 1;
            bar.Maximum = 100;
            bar.Value = 1;
            bar.Step = 1;
            List<tb_device_history_data_new> historyData = redis.GetHistoryData(infoId);
            bar.PerformStep();
            // Samples per channel, assuming the rows are split evenly: 2000 history rows on 2
            // channels give 1000. Integer division drops any leftover rows.
            int points = historyData.Count / channels.Count;
            List<tb_device_history_marks> marks = new List<tb_device_history_marks>();
            // The marks cache counts as filled only when its table carries the name
            // "tb_device_history_marks". Otherwise the marks are fetched through GetHistoryMarks
            // and stored first.
            if (redis.GetMarks(infoId).TableName != "tb_device_history_marks")
            {
                DataTable marksTable = BaseInterfaceApi.ToDataTable<tb_device_history_marks>(GetHistoryMarks(infoId, offline));
                redis.SetMarks(marksTable, infoId);
            }
            marks = gZipStreamApi.Tolist<tb_device_history_marks>(redis.GetMarks(infoId));
            bar.Value = bar.Value + 20;
            int count = 0;
            // Scale factor for the limits and statistics sent to ExportTestHelper. It is 10 by
            // default and 100 when the serial number contains "HTC", so a limit of 25.3 is sent as
            // 253 or 2530.
            int mdatamul = 10;
            if (dt.Rows[0]["device_sn"].ToString().Contains("HTC"))
            {
                mdatamul = 100;
            }
            //写入各通道数据
            foreach (tb_device_channel_info item in channels)
            {
                List<tb_device_history_data_new> channelData = historyData.Where(a => a.channel_no == item.channel_no).ToList();
                // A channel with no history rows ends the loop, so the channels after it get no
                // setter calls.
                if (channelData.Count == 0)
                {
                    break;
                }
                // Commas become dots before parsing. Values equal to 10000 or 4821 pass through as
                // integers, and every other value is multiplied by 10 and rounded up. Example:
                // "23.45" becomes 235, and "-1.26" becomes -12, the ceiling of -12.6.
                string[] values = channelData.Select(it => it.data_point.ToString().Replace(",", ".")).ToArray();
                values = Array.ConvertAll(values, s => (decimal.Parse(s) == 10000 || decimal.Parse(s) == 4821)
                    ? Convert.ToInt32(Convert.ToDecimal(s)).ToString()
                    : Math.Ceiling(Convert.ToDouble(s) * 10).ToString());
                int[] data = Array.ConvertAll(values, s => Convert.ToInt32(s));
                count = values.Length;
                // Only channel numbers "1" and "2" have a data call. Other channel numbers still
                // get the setters below.
                switch (item.channel_no)
                {
                    case "1":
                        ExportTestHelper.file_ch1getdata(data, count);
                        break;
                    case "2":
                        ExportTestHelper.file_ch2getdata(data, count);
                        break;
                }
                int chn = Convert.ToInt32(item.channel_no) - 1;
                ExportTestHelper.file_setchn_alarmsta((byte)chn, 0, (byte)Convert.ToInt32(item.alarm_flag_high));
                ExportTestHelper.file_setchn_alarmsta((byte)chn, 1, (byte)Convert.ToInt32(item.alarm_flag_low));
                // Counts the violating rows over all history, using the channel filter inside
                // IsOverHigh and IsBelowLow.
                List<tb_device_history_data_new> highList = historyData.Where(a => IsOverHigh(a, item, mdatamul)).ToList();
                List<tb_device_history_data_new> lowList = historyData.Where(a => IsBelowLow(a, item, mdatamul)).ToList();
                ExportTestHelper.file_setchn_alarm_no((byte)chn, 0, highList.Count);
                ExportTestHelper.file_setchn_alarm_no((byte)chn, 1, lowList.Count);
                ExportTestHelper.file_setchn_alarmdelay((byte)chn, 0, Convert.ToInt32(item.alarmdelay_high));
                ExportTestHelper.file_setchn_alarmdelay((byte)chn, 1, Convert.ToInt32(item.alarmdelay_low));
                // The channel's first value is multiplied by 10 and rounded by Convert.ToInt32, so
                // 21.5 is sent as 215.
                string firstValue = historyData.Where(a => a.channel_no == item.channel_no).FirstOrDefault().data_point;
                ExportTestHelper.file_setchn_firstval((byte)chn, Convert.ToInt32(Convert.ToDouble(firstValue) * 10));
                ExportTestHelper.file_setchn_alarmtype((byte)chn, 0, (byte)Convert.ToInt32(item.alarmtype_high));
                ExportTestHelper.file_setchn_alarmtype((byte)chn, 1, (byte)Convert.ToInt32(item.alarmtype_low));
                // Limits are parsed as decimals after commas become dots, scaled by mdatamul, and
                // truncated toward zero by the int cast. A limit of 8.25 with factor 10 gives 82.
                ExportTestHelper.file_setchn_alarmlimit((byte)chn, 0, (int)(Convert.ToDecimal(item.alarmlimit_high.ToString().Replace(',', '.')) * mdatamul));
                ExportTestHelper.file_setchn_alarmlimit((byte)chn, 1, (int)(Convert.ToDecimal(item.alarmlimit_low.ToString().Replace(',', '.')) * mdatamul));
                // A null sensor location counts as 0. The sheet below labels 0 as Internal and any
                // larger value as External.
                int sensor = item.sensor_location_pun == null ? 0 : Convert.ToInt32(item.sensor_location_pun);
                ExportTestHelper.file_setchn_seniore((byte)chn, (byte)sensor);
                // The first flag is 0 for ℃ or ℉ and 1 for any other unit. The second flag is 1
                // only for ℉.
                ExportTestHelper.file_setchn_unit((byte)chn, (byte)(item.unit_name == "℉" || item.unit_name == "℃" ? 0 : 1), (byte)(item.unit_name == "℉" ? 1 : 0));
                // This call sits inside the loop, so the same factor is sent once per channel.
                ExportTestHelper.file_setdatamul((byte)mdatamul);
                ExportTestHelper.file_setchn_data_max((byte)chn, (int)(Convert.ToDecimal(item.max.ToString().Replace(',', '.')) * mdatamul));
                ExportTestHelper.file_setchn_data_min((byte)chn, (int)(Convert.ToDecimal(item.min.ToString().Replace(',', '.')) * mdatamul));
                ExportTestHelper.file_setchn_data_avg((byte)chn, (int)(Convert.ToDecimal(item.avg.ToString().Replace(',', '.')) * mdatamul));
                // An MKT that fails IsMktValid is sent as 10000 instead of its scaled value.
                if (IsMktValid(item.unit_name, item.mkt, Convert.ToInt32(dt.Rows[0]["sample_points"].ToString()), item.nodatanum))
                {
                    ExportTestHelper.file_setchn_data_mkt((byte)chn, (int)(Convert.ToDecimal(item.mkt.ToString().Replace(',', '.')) * mdatamul));
                }
                else
                {
                    ExportTestHelper.file_setchn_data_mkt((byte)chn, 10000);
                }
                // The no-data count is sent unscaled.
                ExportTestHelper.file_setchn_nodata_no((byte)chn, item.nodatanum);
            }
            // The language flag is 1 for Simplified Chinese and 0 otherwise. The same flag picks
            // the text of the failure message below.
            bool chinese = LoginInfo.SystemSettings.Language.Trim() == "简体中文";
            ExportTestHelper.file_set_language(Convert.ToByte(chinese ? 1 : 0));
            ExportTestHelper.file_setmodel_no(dt.Rows[0]["model"].ToString());
            ExportTestHelper.file_setsn(dt.Rows[0]["device_sn"].ToString());
            ExportTestHelper.file_settitle(dt.Rows[0]["Title_s"].ToString());
            ExportTestHelper.file_settrip_des(dt.Rows[0]["stroke_desc"].ToString());
            ExportTestHelper.file_settrip_no(dt.Rows[0]["stroke_code"].ToString());
            ExportTestHelper.file_setwebsite(" ");
            ExportTestHelper.file_setversion(dt.Rows[0]["fw_ver"].ToString());
            bar.Value = bar.Value + 10;
            // GetStartMode turns the start-mode code into English text, and GetStopMode does the
            // same for the stored stop-mode label.
            ExportTestHelper.file_setstart_mode(GetStartMode(dt.Rows[0]["start_mode"].ToString()));
            ExportTestHelper.file_setstop_mode(GetStopMode(dt.Rows[0]["ltxtStopModeSet"].ToString()));
            // The start time is the earliest data_time across all channels, found by sorting the
            // parsed times.
            DateTime startTime = historyData.OrderBy(a => Convert.ToDateTime(a.data_time)).Select(it => Convert.ToDateTime(it.data_time)).FirstOrDefault();
            // Times are packed as bytes, with the year stored as its offset from 1980, so the year
            // 1980 + n is stored as n.
            STRUCT_TIMESTAMP startStamp = new STRUCT_TIMESTAMP()
            {
                year_u8 = (byte)(startTime.Year - 1980),
                month_u8 = (byte)startTime.Month,
                day_u8 = (byte)startTime.Day,
                hour_u8 = (byte)startTime.Hour,
                min_u8 = (byte)startTime.Minute,
                sec_u8 = (byte)startTime.Second
            };
            // time_zone is read after its first "C" and split on ":". "UTC+08:00" yields "+08" and
            // "00", so hour 8 and minute 0, while "UTC-05:30" yields hour -5 and minute 30. The
            // value must contain "C" followed by hours and minutes separated by ":".
            string[] zone = dt.Rows[0]["time_zone"].ToString().Split('C')[1].Split(':');
            int zoneHour = 0;
            // The leading plus sign is removed before parsing; a minus sign is left for
            // Convert.ToInt32 to read.
            if (zone[0].Contains("+"))
            {
                zoneHour = Convert.ToInt32(zone[0].Remove(0, 1));
            }
            else
            {
                zoneHour = Convert.ToInt32(zone[0]);
            }
            ExportTestHelper.file_settimezone(zoneHour, (byte)Convert.ToInt32(zone[1]));
            ExportTestHelper.file_setsdatetime(startStamp);
            // A timestamp with every field set to zero is sent for the clear time.
            STRUCT_TIMESTAMP clearStamp = new STRUCT_TIMESTAMP() { year_u8 = 0, month_u8 = 0, day_u8 = 0, hour_u8 = 0, min_u8 = 0, sec_u8 = 0 };
            bar.Value = bar.Value + 9;
            ExportTestHelper.file_setcdatetime(clearStamp);
            ExportTestHelper.file_setchns_total((byte)channels.Count);
            // Format 0 (year first) is chosen only for the four listed year-first date settings,
            // and every other setting gives 1 (day first). FormatDateTime and the data table both
            // follow this flag.
            byte timeFormat = 1;
            string dateFormat = LoginInfo.SystemSettings.DateFormat.Trim();
            if (dateFormat == "yyyy-MM-dd" || dateFormat == "yy-MM-dd" || dateFormat == "yyyy/MM/dd" || dateFormat == "yy/MM/dd")
            {
                timeFormat = 0;
            }
            ExportTestHelper.file_settimeformat(timeFormat);
            ExportTestHelper.file_setpdf_datapcon(1);
            ExportTestHelper.file_setpdf_eventpcon(0);
            string deviceStatus = dt.Rows[0]["device_status"].ToString();
            ExportTestHelper.file_setdevsta(deviceStatus);
            // Battery status is 0 when bat_status reads "ok" in any letter case, and 10 otherwise.
            // The sheet prints 10 as LOW.
            int batteryStatus = dt.Rows[0]["bat_status"].ToString().ToLower() == "ok" ? 0 : 10;
            ExportTestHelper.file_setbatsta((byte)batteryStatus);
            // start_delay is stored in minutes with an "M" suffix, so "30M" becomes 30 and is sent
            // as 1800 seconds.
            int startDelay = Convert.ToInt32(dt.Rows[0]["start_delay"].ToString().Replace("M", ""));
            ExportTestHelper.file_setdelay_start(startDelay * 60);
            ExportTestHelper.file_setlog_points_finished(points);
            int interval = Convert.ToInt32(dt.Rows[0]["record_interval"].ToString());
            ExportTestHelper.file_setlog_interval(interval);
            bar.Value = bar.Value + 20;
            // Marks hold one row per channel per marked event, so the row count divided by the
            // channel count gives the number of events: 6 rows on 2 channels give 3. When the
            // largest key lies beyond the sample count, one event is dropped, which leaves 2.
            int markCount = marks.Count / channels.Count;
            //写入标记点
            if (marks.Count != 0)
            {
                if (marks.Max(a => Convert.ToInt32(a.key)) > points)
                {
                    markCount--;
                }
                ExportTestHelper.file_setmark_points_finished(markCount);
                double markValue = 0;
                int subNumber = 0;
                for (int k = 0; k < markCount; k++)
                {
                    // Event k takes its location from the key of row k × channel count, the first
                    // row of that event's group.
                    ExportTestHelper.file_setmark_location(k, int.Parse(marks[k * channels.Count].key));
                    foreach (tb_device_channel_info item in channels)
                    {
                        // subNumber runs across all events and channels without being reset. With
                        // 2 channels, event 0 matches SubNumber "1" and "2" and event 1 matches
                        // "3" and "4", each paired with ChannelTransport "通道" plus the channel
                        // number.
                        subNumber++;
                        foreach (tb_device_history_marks mark in marks.Where(a => a.SubNumber == subNumber.ToString() && a.ChannelTransport == "通道" + item.channel_no).ToList())
                        {
                            // Mark values get the same scaling as data points: times 10, except
                            // 10000 and 4821, which are sent as they are. Convert.ToInt32 then
                            // rounds the result to the nearest integer.
                            markValue = Convert.ToDouble(mark.ArrayOfChannel) * 10;
                            if (Convert.ToDouble(mark.ArrayOfChannel) == 10000 || Convert.ToDouble(mark.ArrayOfChannel) == 4821)
                            {
                                markValue = Convert.ToDouble(mark.ArrayOfChannel);
                            }
                            int value = Convert.ToInt32(markValue);
                            int channelNo = Convert.ToInt32(item.channel_no) - 1;
                            ExportTestHelper.file_setmark_value(k, (byte)channelNo, value);
                        }
                    }
                }
            }
            else
            {
                ExportTestHelper.file_setmark_points_finished(0);
            }
            bar.Value = bar.Value + 20;
            // A non-empty path makes exactly one output, chosen by type: 1 is PDF, 2 is an NPOI
            // Excel workbook, and 3 and 4 are XCT with first argument 1 or 0. Any other type
            // creates nothing and still returns true.
            if (!string.IsNullOrEmpty(path))
            {
                StringBuilder pathBuilder = new StringBuilder();
                pathBuilder.Append(path);
                // result stays 0 for the Excel case and for unknown types, because only the create
                // calls assign it.
                int result = 0;
                switch (type)
                {
                    case 1:
                        result = ExportTestHelper.pdf_file_create(pathBuilder);
                        break;
                    case 2:
                        int rowIndex = 0;
                        string text = null;
                        // Three sheets are created, but only Sheet1 is filled. Row 0 holds the
                        // title, and every later row comes from NextRow, which moves rowIndex
                        // forward before it creates the row.
                        HSSFWorkbook workbook = new HSSFWorkbook();
                        workbook.CreateSheet("Sheet1");
                        workbook.CreateSheet("Sheet2");
                        workbook.CreateSheet("Sheet3");
                        ISheet sheet = workbook.GetSheet("Sheet1");
                        IRow row = sheet.CreateRow(rowIndex);
                        row.CreateCell(0).SetCellValue(dt.Rows[0]["Title_s"].ToString());
                        AddTextRow(sheet, ref rowIndex, SeparatorLine);
                        // A bare NextRow call leaves an empty row between sections.
                        NextRow(sheet, ref rowIndex);
                        //文件信息
                        AddTextRow(sheet, ref rowIndex, "File Information");
                        AddTextRow(sheet, ref rowIndex, SeparatorLine);
                        int zoneMinute = Convert.ToInt32(zone[1]);
                        // The clock label and FormatDateTime both follow timeFormat.
                        string clock = timeFormat == 0 ? "[YY/MM/DD HH:MM:SS]" : "[DD/MM/YY HH:MM:SS]";
                        // The plus sign is added only for non-negative hours, because a negative
                        // hour already prints its own minus. Minutes are not padded, so an 8:00
                        // offset prints as UTC+8:0.
                        text = string.Format((zoneHour >= 0 ? "Time Format: All times shown are based on UTC+{0}:{1}" : "Time Format: All times shown are based on UTC{0}:{1}") + " and 24-Hour clock " + clock, zoneHour, zoneMinute);
                        AddTextRow(sheet, ref rowIndex, text);
                        // The stop time is the start time plus (points − 1) intervals, so 1000
                        // points at 60 s end 59940 s after the start. With one point or fewer it
                        // equals the start time. The File Created Date line shows this stop time.
                        DateTime stopTime = startTime;
                        if (points > 1)
                        {
                            stopTime = stopTime.AddSeconds((points - 1) * interval);
                        }
                        AddTextRow(sheet, ref rowIndex, "File Created Date: " + FormatDateTime(stopTime, timeFormat));
                        NextRow(sheet, ref rowIndex);
                        //设备信息
                        AddTextRow(sheet, ref rowIndex, "Device Information");
                        AddTextRow(sheet, ref rowIndex, SeparatorLine);
                        AddTextRow(sheet, ref rowIndex, string.Format("Model Number: {0}", dt.Rows[0]["model"].ToString()));
                        AddTextRow(sheet, ref rowIndex, string.Format("Serial Number: {0}", dt.Rows[0]["device_sn"].ToString()));
                        AddTextRow(sheet, ref rowIndex, string.Format("Firmware Version: {0}", dt.Rows[0]["fw_ver"].ToString()));
                        AddTextRow(sheet, ref rowIndex, string.Format("Trip Number: {0}", dt.Rows[0]["stroke_code"].ToString()));
                        AddTextRow(sheet, ref rowIndex, string.Format("Trip Description: {0}", dt.Rows[0]["stroke_desc"].ToString()));
                        AddTextRow(sheet, ref rowIndex, string.Format("Device Status: {0}", deviceStatus));
                        AddTextRow(sheet, ref rowIndex, batteryStatus == 10 ? "Battery Status: LOW" : "Battery Status: OK");
                        NextRow(sheet, ref rowIndex);
                        //记录摘要
                        AddTextRow(sheet, ref rowIndex, "Logging Summary");
                        AddTextRow(sheet, ref rowIndex, SeparatorLine);
                        // Sample Points is the per-channel count computed earlier, not the
                        // sample_points column.
                        AddTextRow(sheet, ref rowIndex, string.Format("Sample Points: {0}", points));
                        TimeSpan intervalSpan = TimeSpan.FromSeconds(interval);
                        // The interval prints as hours, minutes and seconds taken from a TimeSpan.
                        // Whole days are not shown, so 90000 s prints as 01h 00m 00s.
                        AddTextRow(sheet, ref rowIndex, string.Format("Sample Interval: {0:00}h {1:00}m {2:00}s", intervalSpan.Hours, intervalSpan.Minutes, intervalSpan.Seconds));
                        int elapsedSeconds = 0;
                        if (points > 1)
                        {
                            // Elapsed time uses the same (points − 1) × interval span as the stop
                            // time.
                            elapsedSeconds = (points - 1) * interval;
                        }
                        AddTextRow(sheet, ref rowIndex, "Elapsed Time: " + FormatDuration(elapsedSeconds));
                        AddTextRow(sheet, ref rowIndex, "Start Time: " + FormatDateTime(startTime, timeFormat));
                        AddTextRow(sheet, ref rowIndex, "Stop Time: " + FormatDateTime(stopTime, timeFormat));
                        // The start-delay layout depends on its size. Under an hour shows minutes
                        // only (1800 s → 30m), under a day shows hours and minutes (5400 s → 01h
                        // 30m), and anything longer adds days.
                        int delaySeconds = startDelay * 60;
                        TimeSpan delaySpan = TimeSpan.FromSeconds(delaySeconds);
                        if (delaySeconds < 3600)
                        {
                            text = string.Format("Start Delay: {0}m", delaySpan.Minutes);
                        }
                        else if (delaySeconds < 86400)
                        {
                            text = string.Format("Start Delay: {0:00}h {1:00}m", delaySpan.Hours, delaySpan.Minutes);
                        }
                        else
                        {
                            text = string.Format("Start Delay: {0:00}d {1:00}h {2:00}m", delaySpan.Days, delaySpan.Hours, delaySpan.Minutes);
                        }
                        AddTextRow(sheet, ref rowIndex, text);
                        AddTextRow(sheet, ref rowIndex, "Start Mode: " + GetStartMode(dt.Rows[0]["start_mode"].ToString()));
                        AddTextRow(sheet, ref rowIndex, "Stop Mode: " + GetStopMode(dt.Rows[0]["ltxtStopModeSet"].ToString()));
                        NextRow(sheet, ref rowIndex);
                        //通道信息
                        AddTextRow(sheet, ref rowIndex, "Logging Channel");
                        AddTextRow(sheet, ref rowIndex, SeparatorLine);
                        AddCellsRow(sheet, ref rowIndex, "Channel", "Name", "Sensor Location", "Unit", "Maximum", "Minimum", "Average", "MKT");
                        foreach (tb_device_channel_info channel in channels)
                        {
                            // Temperature units get the name Temp, and any other unit gets Humi.
                            string name = channel.unit_name == "℉" || channel.unit_name == "℃" ? "Temp" : "Humi";
                            int location = channel.sensor_location_pun == null ? 0 : Convert.ToInt32(channel.sensor_location_pun);
                            bool mktValid = IsMktValid(channel.unit_name, channel.mkt, Convert.ToInt32(dt.Rows[0]["sample_points"].ToString()), channel.nodatanum);
                            string max, min, avg, mkt;
                            // When every sample of the channel is a no-data sample (nodatanum
                            // equals points), the statistics print "---". MKT prints N/A whenever
                            // IsMktValid fails.
                            if (points != channel.nodatanum)
                            {
                                max = channel.max.ToString().Replace(',', '.');
                                min = channel.min.ToString().Replace(',', '.');
                                avg = channel.avg.ToString().Replace(',', '.');
                                mkt = mktValid ? channel.mkt.ToString().Replace(',', '.') : "N/A";
                            }
                            else
                            {
                                max = "---";
                                min = "---";
                                avg = "---";
                                mkt = mktValid ? "---" : "N/A";
                            }
                            AddCellsRow(sheet, ref rowIndex, string.Format("CH{0}", Convert.ToInt32(channel.channel_no)), name, location > 0 ? "External" : "Internal", channel.unit_name, max, min, avg, mkt);
                        }
                        NextRow(sheet, ref rowIndex);
                        //标记事件
                        AddTextRow(sheet, ref rowIndex, "Marked Events");
                        AddTextRow(sheet, ref rowIndex, SeparatorLine);
                        // Each event line holds its number and time, then one entry per matching
                        // mark. A value of 10000 prints CHn-USB, 4821 prints CHn----, and any
                        // other value prints with its unit. The event time is the start plus (key
                        // − 1) intervals, so key 1 is the start time and key 11 at 60 s is 600 s
                        // later.
                        if (marks.Count != 0)
                        {
                            // Like subNumber above, markSubNumber runs across all events and
                            // channels without being reset, so it follows the same SubNumber
                            // order.
                            int markSubNumber = 0;
                            for (int k = 0; k < markCount; k++)
                            {
                                DateTime markTime = startTime;
                                int markKey = int.Parse(marks[k * channels.Count].key);
                                if (markKey > 1)
                                {
                                    markTime = markTime.AddSeconds((markKey - 1) * interval);
                                }
                                text = (k + 1) + ". " + FormatDateTime(markTime, timeFormat);
                                foreach (tb_device_channel_info channel in channels)
                                {
                                    markSubNumber++;
                                    foreach (tb_device_history_marks mark in marks.Where(a => a.SubNumber == markSubNumber.ToString() && a.ChannelTransport == "通道" + channel.channel_no).ToList())
                                    {
                                        if (Convert.ToDouble(mark.ArrayOfChannel) == 10000)
                                        {
                                            text += string.Format(" CH{0}-USB", channel.channel_no);
                                        }
                                        else if (Convert.ToDouble(mark.ArrayOfChannel) == 4821)
                                        {
                                            text += string.Format(" CH{0}----", channel.channel_no);
                                        }
                                        else
                                        {
                                            text += string.Format(" CH{0}-{1}", channel.channel_no, mark.ArrayOfChannel);
                                            text += channel.unit_name;
                                        }
                                    }
                                }
                                AddTextRow(sheet, ref rowIndex, text);
                            }
                        }
                        NextRow(sheet, ref rowIndex);
                        //报警摘要
                        AddTextRow(sheet, ref rowIndex, "Alarm Summary");
                        AddTextRow(sheet, ref rowIndex, SeparatorLine);
                        AddCellsRow(sheet, ref rowIndex, "Channel", "Alarm Limit", "Alarm Type", "Alarm Delay", "Time of Violations", "No. of Violations", "Status");
                        foreach (tb_device_channel_info channel in channels)
                        {
                            // firstPoint is the channel's first value times 10, compared with
                            // limits scaled by mdatamul.
                            int firstPoint = Convert.ToInt32(Convert.ToDouble(historyData.Where(a => a.channel_no == channel.channel_no).FirstOrDefault().data_point) * 10);
                            int highLimit = (int)(Convert.ToDecimal(channel.alarmlimit_high.ToString().Replace(',', '.')) * mdatamul);
                            List<tb_device_history_data_new> highList = historyData.Where(a => IsOverHigh(a, channel, mdatamul)).ToList();
                            int highSeconds = 0;
                            // Time in violation is the number of violating samples times the
                            // interval, minus one interval when the first sample already violates
                            // and is neither 10000 nor 4821. Example: 5 samples over the high
                            // limit at 60 s give 300 s, or 240 s if the first sample is over.
                            if (firstPoint > highLimit && firstPoint != 10000 && firstPoint != 4821)
                            {
                                if (highList.Count != 0)
                                {
                                    highSeconds = (highList.Count - 1) * interval;
                                }
                            }
                            else
                            {
                                highSeconds = highList.Count * interval;
                            }
                            // The high row shows "Cumulation" when alarmtype_high is above 0 and
                            // "Single" otherwise, and "Alarm" when alarm_flag_high is above 0 and
                            // "OK" otherwise. The low row below follows the same rules with its
                            // own fields.
                            AddCellsRow(sheet, ref rowIndex,
                                string.Format("CH{0}", channel.channel_no),
                                string.Format("Over    {0}", channel.alarmlimit_high.ToString().Replace(',', '.')) + channel.unit_name,
                                Convert.ToInt32(channel.alarmtype_high) > 0 ? "Cumulation" : "Single",
                                FormatDuration(Convert.ToInt32(channel.alarmdelay_high)),
                                FormatDuration(highSeconds),
                                highList.Count.ToString(),
                                Convert.ToInt32(channel.alarm_flag_high) > 0 ? "Alarm" : "OK");

                            int lowLimit = (int)(Convert.ToDecimal(channel.alarmlimit_low.ToString().Replace(',', '.')) * mdatamul);
                            List<tb_device_history_data_new> lowList = historyData.Where(a => IsBelowLow(a, channel, mdatamul)).ToList();
                            int lowSeconds = 0;
                            // The low-limit check mirrors the high one: the first sample is
                            // discounted only when it is below the limit and is neither 10000 nor
                            // 4821.
                            if (firstPoint < lowLimit && firstPoint != 10000 && firstPoint != 4821)
                            {
                                if (lowList.Count != 0)
                                {
                                    lowSeconds = (lowList.Count - 1) * interval;
                                }
                            }
                            else
                            {
                                lowSeconds = lowList.Count * interval;
                            }
                            AddCellsRow(sheet, ref rowIndex,
                                string.Format("CH{0}", channel.channel_no),
                                string.Format("Below   {0}", channel.alarmlimit_low.ToString().Replace(',', '.')) + channel.unit_name,
                                Convert.ToInt32(channel.alarmtype_low) > 0 ? "Cumulation" : "Single",
                                FormatDuration(Convert.ToInt32(channel.alarmdelay_low)),
                                FormatDuration(lowSeconds),
                                lowList.Count.ToString(),
                                Convert.ToInt32(channel.alarm_flag_low) > 0 ? "Alarm" : "OK");
                        }
                        NextRow(sheet, ref rowIndex);
                        //数据表
                        AddTextRow(sheet, ref rowIndex, "Data Table");
                        AddTextRow(sheet, ref rowIndex, SeparatorLine);
                        // The table has at most two value columns. The first channel with data
                        // fills firstValues, and the next fills secondValues.
                        string[] firstValues = null;
                        string[] secondValues = null;
                        string firstUnit = null;
                        string secondUnit = null;
                        int channelCount = 0;
                        foreach (tb_device_channel_info channel in channels)
                        {
                            List<tb_device_history_data_new> channelData = historyData.Where(a => a.channel_no == channel.channel_no).ToList();
                            if (channelData.Count == 0)
                            {
                                break;
                            }
                            if (channelCount == 0)
                            {
                                // With factor 100, the stored value is divided by 10 and rounded
                                // to 2 places away from zero, so "123.456" shows as 12.35.
                                // Otherwise the text is used as it is after commas become dots.
                                if (mdatamul == 100)
                                {
                                    firstValues = channelData.Select(it => Convert.ToString(Math.Round(Convert.ToDecimal(Convert.ToDouble(it.data_point.ToString().Replace(",", ".")) / 10), 2, MidpointRounding.AwayFromZero))).ToArray();
                                }
                                else
                                {
                                    firstValues = channelData.Select(it => it.data_point.ToString().Replace(",", ".")).ToArray();
                                }
                                firstUnit = channel.unit_name;
                            }
                            else
                            {
                                secondValues = mdatamul == 100
                                    ? channelData.Select(it => Convert.ToString(Math.Round(Convert.ToDecimal(Convert.ToDouble(it.data_point.ToString().Replace(",", ".")) / 10), 2, MidpointRounding.AwayFromZero))).ToArray()
                                    : channelData.Select(it => it.data_point.ToString().Replace(",", ".")).ToArray();
                                secondUnit = channel.unit_name;
                            }
                            channelCount++;
                        }
                        // A second value column appears whenever more than one channel exists.
                        bool twoChannels = channels.Count > 1;
                        DateTime rowTime = startTime;
                        // Writes one row per sample, with a header row before the first. Row times
                        // start at the start time and move forward one interval per row.
                        for (int n = 0; n < points; n++)
                        {
                            if (n == 0)
                            {
                                if (twoChannels)
                                {
                                    AddCellsRow(sheet, ref rowIndex, "Date", "Time", string.Format("CH1-{0}", firstUnit), string.Format("CH2-{0}", secondUnit));
                                }
                                else
                                {
                                    AddCellsRow(sheet, ref rowIndex, "Date", "Time", string.Format("CH1-{0}", firstUnit));
                                }
                            }
                            string date;
                            // Dates print either year first or day first, each as two digits, with
                            // 2000 subtracted from the year.
                            if (timeFormat == 0)
                            {
                                date = string.Format("{0:00}/{1:00}/{2:00}", rowTime.Year - 2000, rowTime.Month, rowTime.Day);
                            }
                            else
                            {
                                date = string.Format("{0:00}/{1:00}/{2:00}", rowTime.Day, rowTime.Month, rowTime.Year - 2000);
                            }
                            string time = string.Format("{0:00}:{1:00}:{2:00}", rowTime.Hour, rowTime.Minute, rowTime.Second);
                            string firstCell;
                            string secondCell = null;
                            // When the first channel's value is 10000, both cells read USB.
                            // Otherwise a value of 4821 in either channel prints "---", and any
                            // other value prints as its text.
                            if (decimal.Parse(firstValues[n]) == 10000)
                            {
                                firstCell = "USB";
                                secondCell = "USB";
                            }
                            else
                            {
                                firstCell = decimal.Parse(firstValues[n]) == 4821 ? "---" : firstValues[n];
                                if (twoChannels)
                                {
                                    secondCell = decimal.Parse(secondValues[n]) == 4821 ? "---" : secondValues[n];
                                }
                            }
                            if (twoChannels)
                            {
                                AddCellsRow(sheet, ref rowIndex, date, time, firstCell, secondCell);
                            }
                            else
                            {
                                AddCellsRow(sheet, ref rowIndex, date, time, firstCell);
                            }
                            rowTime = rowTime.AddSeconds(interval);
                        }
                        // FileMode.Create replaces any existing file at path.
                        using (FileStream stream = new FileStream(path, FileMode.Create))
                        {
                            workbook.Write(stream);
                        }
                        break;
                    case 3:
                        result = ExportTestHelper.xct_file_create(1, pathBuilder);
                        break;
                    case 4:
                        result = ExportTestHelper.xct_file_create(0, pathBuilder);
                        break;
                }
                // Online exports are uploaded only when result is 0. This includes the Excel case,
                // where result is never assigned.
                if (!offline && result == 0)
                {
                    Online_mode.UploadReportFile(pathBuilder.ToString(), type, dt.Rows[0]["id"].ObjToString());
                }
                // A nonzero create result shows a message box on the calling thread, and the
                // method still returns true.
                if (result != 0)
                {
                    System.Windows.Forms.MessageBox.Show(chinese ? "导出失败" : "Export failed");
                }
                bar.Value = bar.Value + 19;
                return true;
            }
            // With an empty path, a file is created for each keyValuePairs entry. ".xls" keys go
            // to xct_file_create with 2 and ".pdf" keys go to pdf_file_create. Other keys are
            // ignored, and the create results are not checked.
            foreach (KeyValuePair<string, string> pair in keyValuePairs)
            {
                StringBuilder fileBuilder = new StringBuilder();
                fileBuilder.Append(pair.Value);
                switch (pair.Key)
                {
                    case ".xls":
                        ExportTestHelper.xct_file_create(2, fileBuilder);
                        break;
                    case ".pdf":
                        ExportTestHelper.pdf_file_create(fileBuilder);
                        break;
                }
            }
            bar.Value = bar.Value + 19;
            return true;
        }
        /// <summary>
        /// 导出csv
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <param name="fullPath">文件生产路径</param>
        /// <param name="offline">是否离线数据</param>
        /// <returns></returns>
        public static string Savecsv(DataTable dt, string fullPath, bool offline = true)
        {
            // Same flow as SaveTxT, but with export format code 2. Offline calls and an empty URL
            // both return "xxx".
            var chinese =LoginInfo.SystemSettings.Language.Trim() == "简体中文" ? true : false; 
         if(!offline)
            {                
                var text = Online_mode.GetTextExportUrl(dt.Rows[0]["id"].ToString(), chinese, 2);
                if (string.IsNullOrEmpty(text))
                {
                    return "xxx";
                }
                WebClient webClient = new WebClient();
                webClient.DownloadFile(text, fullPath);
                return "ok";
            }                
            return "xxx";
        }
        /// <summary>
        /// 获取多点的下表和记录点
        /// </summary>
        /// <param name="id">记录ID</param>
        /// <param name="offline">是否是离线数据</param>
        /// <returns></returns>
        public static List<tb_device_history_marks> GetHistoryMarks(string id, bool offline)
        {
            // Reads all marks for record id from the local database when offline, and from the
            // EqpInfoApi action "Mexican_Americansearning" otherwise. SqlText doubles any single
            // quotes in id before it is placed inside the quoted literal.
            List<tb_device_history_marks> marks = new List<tb_device_history_marks>();
            if (offline)
            {
                DeviceHistoryBll bll = new DeviceHistoryBll();
                string sql = string.Format(@"select * from  tb_device_history_marks where

                info_id='{0}'", SqlText(id));
                marks = bll.Query(sql).ToList<tb_device_history_marks>();
            }
            else
            {

                AjaxRspJson ajaxRsp_Log = new BaseInterfaceApi()
                {
                    Controller = "EqpInfoApi",
                    AcTion = "Mexican_Americansearning",
                    PostData = new Dictionary<string, string>() { { "id", id } }
                }.PostResponse<AjaxRspJson>();
                try
                {
                    // If RspData is missing or does not deserialize, an empty list is returned.
                    // Errors thrown by PostResponse itself happen outside this try block.
                    marks = JsonConvert.DeserializeObject<List<tb_device_history_marks>>((ajaxRsp_Log.RspData).ToString());
                }
                catch (Exception)
                {
                    return new List<tb_device_history_marks>();
                }
            }
            return marks;
        }
        /// <summary>
        /// 获取data
        /// </summary>
        /// <param name="id">记录ID</param>
        /// <param name="offline">是否是离线数据</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="PageSize">每页条数</param>
        /// <returns></returns>
        public static List<tb_device_history_data_new> GetHistoryDataPage(string id, bool offline, int pageIndex, int PageSize)
        {
            // Fetches one page of history rows. Offline, the query formats data_time as yyyy-MM-dd
            // HH:mm:ss and applies LIMIT PageSize and OFFSET pageIndex × PageSize, so page 2 with
            // size 500 starts at row 1000. Online, the service receives a 1-based page number in
            // lengthRows.
            List<tb_device_history_data_new> tb_device_history_data = new List<tb_device_history_data_new>();
            if (offline)
            {
                DeviceHistoryBll bll = new DeviceHistoryBll();
                string sql = string.Format(@"select  id, strftime('%Y-%m-%d %H:%M:%S',data_time) as
                     data_time,info_id,data_point,channel_no from  tb_device_history_data_new
                     where info_id='{0}'  limit '" + PageSize.ToString() + "' offset '" + (pageIndex * PageSize).ToString() + "'"
                    , SqlText(id));
                tb_device_history_data = bll.Query(sql).ToList<tb_device_history_data_new>();
            }
            else
            {
                try
                {
                    List<tb_device_history_data_new> tb_device_history_data_new = new List<tb_device_history_data_new>();
                  
                        BaseInterfaceApi baseInterfaceApi = new BaseInterfaceApi();
                        baseInterfaceApi.AcTion = "GetHistoryData";
                        baseInterfaceApi.Controller = "EqpInfoApi";
                        baseInterfaceApi.PostData = new Dictionary<string, string>();
                        baseInterfaceApi.PostData.Add("ids", id);
                        baseInterfaceApi.PostData.Add("lengthRows", (pageIndex + 1).ToString());
                        baseInterfaceApi.PostData.Add("PageSize", PageSize.ToString());
                        AjaxRspJson ajaxRsp_Log = baseInterfaceApi.PostResponse<AjaxRspJson>();
                        // RspData holds a StatisticalModel whose parameters field is Base64 text
                        // of gzip-compressed UTF-8 JSON. The text is decoded, decompressed through
                        // Decompress and deserialized into the row list.
                        StatisticalModel statisticalModel = JsonConvert.DeserializeObject<StatisticalModel>((ajaxRsp_Log.RspData).ToString());
                        byte[] basss = Decompress(Convert.FromBase64String(statisticalModel.parameters));
                        return JsonConvert.DeserializeObject<List<tb_device_history_data_new>>(Encoding.UTF8.GetString(basss)); 
                     
                    
                }
                catch (Exception)
                {
                    // Any failure in the online path, including the request itself, returns an
                    // empty list.
                    return new List<tb_device_history_data_new>();
                }
            }
            return tb_device_history_data;
        }
        public static byte[] Compress(byte[] rawData)
        {
            // Gzip-compresses into a MemoryStream. leaveOpen is true so the stream stays usable
            // after Close writes the gzip trailer, and ToArray then returns the complete output.
            MemoryStream returnStream = new MemoryStream();
            GZipStream compressedzipStream = new GZipStream(returnStream, CompressionMode.Compress, true);
            compressedzipStream.Write(rawData, 0, rawData.Length);
            compressedzipStream.Close();
            return returnStream.ToArray();
        }
        public static byte[] Decompress(byte[] zippedData)
        {
            // Input must be gzip data, such as the output of Compress.
            System.IO.Compression.GZipStream compressedzipStream = new System.IO.Compression.GZipStream(new System.IO.MemoryStream(zippedData), System.IO.Compression.CompressionMode.Decompress);
            System.IO.MemoryStream outBuffer = new System.IO.MemoryStream();
            byte[] block = new byte[1024];
            // Reads 1024-byte blocks until Read returns 0 and gathers them in a MemoryStream.
            while (true)
            {
                int bytesRead = compressedzipStream.Read(block, 0, block.Length);
                if (bytesRead <= 0)
                    break;
                else
                    outBuffer.Write(block, 0, bytesRead);
            }
            compressedzipStream.Close();
            return outBuffer.ToArray();
        }
        /// <summary>
        /// 获取通道数据
        /// </summary>
        /// <param name="id">记录ID</param>
        /// <param name="offline">是否是离线数据</param>
        /// <returns></returns>
        public static List<tb_device_channel_info> GetHistoryChannels(string id, bool offline)
        {
            // Same offline and online split as GetHistoryMarks. Online it uses the
            // GetHistoryChannel action with the key "ids", and a response that fails to
            // deserialize yields an empty list.
            DeviceHistoryBll bll = new DeviceHistoryBll();
            List<tb_device_channel_info> tb_device_channel_info = new List<tb_device_channel_info>();
            if (offline)
            {

                string sql = string.Format(@"select * from  tb_device_channel_info

                where info_id='{0}'", SqlText(id));
                tb_device_channel_info = bll.Query(sql).ToList<tb_device_channel_info>();
            }
            else
            {
                AjaxRspJson ajaxRsp_Log = new BaseInterfaceApi()
                {
                    Controller = "EqpInfoApi",
                    AcTion = "GetHistoryChannel",
                    PostData = new Dictionary<string, string>() { { "ids", id } }
                }.PostResponse<AjaxRspJson>();
                try
                {
                    tb_device_channel_info = JsonConvert.DeserializeObject<List<tb_device_channel_info>>((ajaxRsp_Log.RspData).ToString());
                }
                catch (Exception)
                {
                    return new List<tb_device_channel_info>();
                }
            }
            return tb_device_channel_info;
        }
        /// <summary>
        /// 导出本地PDF,线程导出
        /// </summary>
        /// <param name="keyValuePairs">扩展名与文件路径</param>
        /// <param name="datagv">记录信息</param>
        /// <returns></returns>
        public static Task<int> Pdfxls(Dictionary<string, string> keyValuePairs, System.Data.DataTable datagv)
        {
            // Runs the key-value branch of ExportOrderToPDF on a worker thread. The empty path
            // skips the single-file branch, and a new ToolStripProgressBar that is not on any form
            // receives the progress updates. The task result is always 1, and exceptions surface
            // through the task.
            return Task.Run(() =>
            {
                Export.ExportOrderToPDF(datagv, string.Empty, 2, new ToolStripProgressBar(), keyValuePairs);
                return 1;
            });
        }
      
        public static void FileAdd(string Path, string strings)
        {

            // File.AppendText creates the file if it is missing, and the line is appended with a
            // trailing newline.
            var sw = File.AppendText(Path);

            sw.WriteLine(strings);

            sw.Flush();

            sw.Close();

            sw.Dispose();

        }

        public static string Bianma(string s)
        {
           // Returns the text produced by the string's own ToString.
           return  s.ToString();
        }

        private static string SqlText(string value)
        {
            // Turns null into an empty string and doubles each single quote, which is how a quote
            // is written inside an SQL string literal.
            return (value ?? string.Empty).Replace("'", "''");
        }

        private static bool IsOverHigh(tb_device_history_data_new a, tb_device_channel_info item, int mdatamul)
        {
            // Matches rows of the given channel that lie above the high limit, skipping values of
            // 4821 and above. With factor 100 the point is scaled by 10 and the limit by 100; with
            // any other factor the raw values are compared. Example with factor 10: limit 8 and
            // point 8.5 match, while point 4821 does not.
            if (mdatamul == 100)
            {
                return a.channel_no == item.channel_no && Convert.ToDecimal(Convert.ToDouble(a.data_point) * 10) > Convert.ToDecimal(Convert.ToDouble(item.alarmlimit_high) * mdatamul) && Convert.ToDecimal(a.data_point) < 4821;
            }
            return a.channel_no == item.channel_no && Convert.ToDecimal(a.data_point) > Convert.ToDecimal(item.alarmlimit_high) && Convert.ToDecimal(a.data_point) < 4821;
        }

        private static bool IsBelowLow(tb_device_history_data_new a, tb_device_channel_info item, int mdatamul)
        {
            // Same rules with the low limit. Example with factor 10: limit 2 and point 1.5 match.
            // Rows of other channels never match.
            if (mdatamul == 100)
            {
                return a.channel_no == item.channel_no && Convert.ToDecimal(Convert.ToDouble(a.data_point) * 10) < Convert.ToDecimal(Convert.ToDouble(item.alarmlimit_low) * mdatamul) && Convert.ToDecimal(a.data_point) < 4821;
            }
            return a.channel_no == item.channel_no && Convert.ToDecimal(a.data_point) < Convert.ToDecimal(item.alarmlimit_low) && Convert.ToDecimal(a.data_point) < 4821;
        }

        private static string GetStartMode(string startMode)
        {
            // Code "3" gives Start at time and "4" gives App Start. Every other code, including an
            // empty one, reads Press Button.
            switch (startMode)
            {
                case "3":
                    return "Start at time";
                case "4":
                    return "App Start";
                default:
                    return "Press Button";
            }
        }

        private static string GetStopMode(string stopMode)
        {
            // Maps the stored Chinese stop-mode labels to English. A label not in the list is
            // returned unchanged.
            switch (stopMode)
            {
                case "未知":
                    return "Unknown";
                case "按键停止":
                    return "Press Button";
                case "存储满":
                    return "Storage Full";
                case "低电":
                    return "Battery low";
                case "App停止":
                    return "App Stop";
                default:
                    return stopMode;
            }
        }

        private static string FormatDateTime(DateTime time, byte timeFormat)
        {
            // Prints two-digit fields with 2000 subtracted from the year. timeFormat 0 prints
            // yy/MM/dd, any other value dd/MM/yy, both followed by a 24-hour time.
            if (timeFormat == 0)
            {
                return string.Format("{0:00}/{1:00}/{2:00} {3:00}:{4:00}:{5:00}", time.Year - 2000, time.Month, time.Day, time.Hour, time.Minute, time.Second);
            }
            return string.Format("{0:00}/{1:00}/{2:00} {3:00}:{4:00}:{5:00}", time.Day, time.Month, time.Year - 2000, time.Hour, time.Minute, time.Second);
        }

        private static string FormatDuration(int seconds)
        {
            // Always prints days, hours, minutes and seconds, so 90061 s gives 01d 01h 01m 01s.
            TimeSpan span = TimeSpan.FromSeconds(seconds);
            return string.Format("{0:00}d {1:00}h {2:00}m {3:00}s", span.Days, span.Hours, span.Minutes, span.Seconds);
        }

        private static IRow NextRow(ISheet sheet, ref int rowIndex)
        {
            // Moves the shared index forward before creating the row, so rowIndex always names the
            // last row created. Called on its own, it leaves a blank row.
            rowIndex++;
            return sheet.CreateRow(rowIndex);
        }

        private static void AddTextRow(ISheet sheet, ref int rowIndex, string text)
        {
            // Writes the text into column 0 of a new row.
            IRow row = NextRow(sheet, ref rowIndex);
            row.CreateCell(0).SetCellValue(text);
        }

        private static void AddCellsRow(ISheet sheet, ref int rowIndex, params string[] values)
        {
            // Writes each value into consecutive columns of a new row, starting at column 0.
            IRow row = NextRow(sheet, ref rowIndex);
            for (int i = 0; i < values.Length; i++)
            {
                row.CreateCell(i).SetCellValue(values[i]);
            }
        }

    }
}
