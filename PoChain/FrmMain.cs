/*
 * Hosts the main window: a toolbar whose buttons put one page at a time into pnlContainer, a tray
 * icon, and a clock and login label. A device read starts from a USB insert event or the read
 * button and goes through DeviceDataSaved and ShowOrSaveDeviceReport. It then either reuses a
 * stored report or builds info, channel, data and mark records in InsertDeviceInfoAndData_new,
 * saves them to the local database or through GZipStreamApi, and caches them in Redis. The static
 * currParametersID carries the current report ID between these steps and the chart page, which
 * opens only when it is set. FrmMain_Load must run first, because it sets the SEnabled callback
 * and starts the USB watcher, session checks and first read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using CefSharp;

using Meltetix.API;
using Meltetix.Business;
using Meltetix.Controls;
using Meltetix.Foundation;
using Meltetix.Foundation.Ports;
using Meltetix.Forms.Setting;
using Meltetix.Forms.WinForm_Test;
using Meltetix.Forms.Common;
using Meltetix.Forms.Summary;
using Meltetix.Forms.DataView;
using Meltetix.Forms.Other;
using Meltetix.Forms.FDA.AuditTrail;
using Meltetix.Forms.PassWord;
using Meltetix.Tools;
using Meltetix.Utils;
using Meltetix.WriteLog;
using MeltetixModel;

using PidWebApiAccess;

using Newtonsoft.Json;

using Timer = System.Windows.Forms.Timer;

namespace Meltetix
{
    /// <summary>
    /// Form state sits in two groups: the fields at the top, and the USB-tracking fields
    /// (USBEventWatcher, USBID, isF, the timers) near the end. The USB event handlers read and
    /// change the second group.
    /// </summary>
    public class FrmMain : Form
    {
        #region 变量

        /// <summary>
        /// 当前参数报告ID
        /// </summary>
        public static string currParametersID = string.Empty;

        /// <summary>
        /// Signature of the callback that switches the device buttons on or off;
        /// SetDeviceButtonsEnabled is the only method assigned to it here.
        /// </summary>
        public delegate void SEnabledD(bool enabled);

        /// <summary>
        /// Stays null until FrmMain_Load or StartBackgroundChecks assigns SetDeviceButtonsEnabled,
        /// so DeviceDataSaved and CheckDeviceRemoved, which invoke it, must not run before the form
        /// has loaded.
        /// </summary>
        private SEnabledD SEnabled = null;

        /// <summary>
        /// Fixed when the form is built, by comparing the configured system mode text with the
        /// offline-mode value. It selects between the local database path and the online path in
        /// saving, importing, user updates and duplicate checks.
        /// </summary>
        public readonly bool Offline = LoginInfo.SystemSettings.SysteModel == "离线模式";

        /// <summary>
        /// Owns the USB insert/remove watcher; it is started in StartBackgroundChecks and removed
        /// in both exit paths.
        /// </summary>
        private readonly USB usb = new USB();
        /// <summary>
        /// Toolbar item currently drawn as selected; ToolStrip1_ItemClicked swaps the highlight
        /// from this item to the newly clicked one.
        /// </summary>
        private ToolStripItem currItem = null;

        private System.ComponentModel.IContainer components;

        #endregion

        #region 构造函数

        public FrmMain()
        {
            // The designer must build the controls before the lines below hide buttons or attach
            // handlers to notifyIcon1 and contextMenuStrip1.
            InitializeComponent();
            
            #region 双缓冲

            // Double buffering plus AllPaintingInWmPaint makes the form paint in one pass to an
            // off-screen buffer, which cuts flicker when pages swap.
            this.DoubleBuffered = true;
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);

            #endregion

            // Without the FDA module the audit trail button, the user-info button, a separator and
            // the right-hand label are hidden, so none of the permission-checked audit pages can
            // be reached.
            if (!LoginInfo.SystemSettings.FDAModule)
            {
                btn_audit_track.Visible = tsbtn_userinfo.Visible = this.toolStripSeparator4.Visible = this.toolStripButton1.Visible = false;
            }

            Text = "DalvoVik";

            // Mytime2 is only stopped here; Tlsn_ReadData_Click and CheckDeviceRemoved later
            // dispose it.
            Mytime2.Stop();

            // The tray icon is shown only while the window is minimized, so it acts as the way
            // back to a window that has been hidden.
            SizeChanged += (o, e) =>
            {
                try
                {
                    if (WindowState == System.Windows.Forms.FormWindowState.Minimized)
                    {
                        this.notifyIcon1.Visible = true;
                    }
                    else
                    {
                        this.notifyIcon1.Visible = false;
                    }
                }
                catch (Exception ex)
                {
                }
            };

            // Double-clicking the tray icon toggles the window. From Normal it is maximized and
            // hidden. From Minimized it is shown, maximized and brought to the front. A Maximized
            // window is left as it is.
            notifyIcon1.DoubleClick += (go, eform) =>
            {
                try
                {
                    if (this.WindowState == System.Windows.Forms.FormWindowState.Normal)
                    {
                        WindowState = System.Windows.Forms.FormWindowState.Maximized;
                        this.Hide();
                    }
                    else if (WindowState == System.Windows.Forms.FormWindowState.Minimized)
                    {
                        this.Show();
                        WindowState = System.Windows.Forms.FormWindowState.Maximized;
                        this.Activate();
                    }
                }
                catch (Exception ex)
                {
                }
            };

            // The tray menu is matched by item Name, so renaming tsmlShowMainForm,
            // tsmlHidnMainForm or tsmlExit in the designer would silently disable that entry. Exit
            // goes through Close, so the FormClosing confirmation still applies.
            contextMenuStrip1.ItemClicked += (sender, e) =>
            {
                try
                {
                    switch (e.ClickedItem.Name)
                    {
                        case "tsmlShowMainForm":
                            {
                                if (!this.Visible)
                                {
                                    this.Visible = true;
                                    WindowState = System.Windows.Forms.FormWindowState.Maximized;
                                    this.Activate();
                                }
                                break;
                            }
                        case "tsmlHidnMainForm":
                            {
                                if (this.Visible)
                                {
                                    WindowState = System.Windows.Forms.FormWindowState.Minimized;
                                    this.Hide();
                                }
                                break;
                            }
                        case "tsmlExit":
                            {
                                Close();
                                break;
                            }
                    }
                }
                catch (Exception ex)
                {
                }
            };

        }
        /// <summary>
        /// 清除容器和TAB页
        /// </summary>
        private void ClearContainer()
        {
            // Closes every other open form and empties the page host, so no dialog or page from
            // the previous step survives a new device read.
            Action lac = () =>
            {
                var allFor = Application.OpenForms;
                var index = allFor.Count;
                // The loop walks OpenForms from the end because Close removes a form from that
                // collection; counting upward would skip the entry after each closed form. Forms
                // whose Name equals this form's Name are kept.
                while (index-- > 0)
                {
                    if (allFor[index].Name != Name)
                    {
                        allFor[index].Close();
                    }
                }
                pnlContainer.Controls.Clear();
            };
            // USB event handlers call this off the UI thread, so the work is marshalled with a
            // blocking Invoke and finishes before the caller continues.
            if (InvokeRequired)
            {
                Invoke(lac);
            }
            else
            {
                lac();
            }
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        private void Password()
        {
            // Used as the PasswordChange callback of the settings pages: it empties the host and
            // runs the device-setup button again, which asks for the device password anew.
            pnlContainer.Controls.Clear();
            Btn_set_device_Click(null, null);
        }

        private void WirtCurrentData(object obj, EventArgs args)
        {
            // Event-handler-shaped wrapper that loads the report named by currParametersID through
            // WirtData.Wirt in the current mode.
            WirtData.Wirt(currParametersID, this.Offline);
        }

        /// <summary>
        /// 设备数据保存到数据库
        /// </summary>
        private void DeviceDataSaved()
        {
            try
            {
                // Reads the current device state, then takes one of two paths: it either reopens
                // the report the device points to, or shows and saves the data just read from the
                // device.
                ClearContainer();
                var device = SR.DeviceInfo;
                // Activate brings this form to the front, so the wait boxes below open over it.
                Activate();
                var sm =  API.StructModel.Instance();
                STRUCT_DEVSTA devsta = new STRUCT_DEVSTA();
                // The device status is re-read into the shared StructModel singleton, so later
                // calls such as Get_password in the setup button see this state.
                SCSI.Dev_getdevsta(ref devsta);
                sm.STRUCT_DEVSTA = devsta;
                if (sm.STRUCT_DEVSTA.Mdevinitsta_u8 != 0)
                {
                    // A non-zero init flag means there is data to read, so the device info is
                    // loaded from the drive inside a modal wait box before the flag is tested
                    // again below.
                    new frmWaitingBox((obj, args) => // 从U盘读取设备信息
                            device.LoadDeviceInfo(), 100000, "Plase Wait...", false, false)
                    { StartPosition = FormStartPosition.CenterScreen }.ShowDialog(this);
                }
                // SEnabled disables the three device buttons, resets label3 and clears the host.
                // It must run before label3 is set again below, or its reset text would overwrite
                // the device model.
                Invoke(SEnabled, false);
                // An init flag of zero means the device holds no report to read. The report is
                // then looked up through Online_mode.EquipmentFocus, loaded with WirtData.Wirt and
                // shown as a chart. An empty ID stops the read with the buttons still disabled.
                if (sm.STRUCT_DEVSTA.Mdevinitsta_u8 == 0)
                {
                    btn_set_device.Enabled = btn_outline.Enabled = false;
                    tlsn_ReadData.Enabled = false;
                    ClearContainer();
                    label3.Text = FormExpansion.UITextLanguage("Device");
                    currParametersID = Online_mode.EquipmentFocus(string.Empty, 10, this.Offline).ID;
                    if (string.IsNullOrEmpty(currParametersID)) { return; }
                    new frmWaitingBox((obj, args) =>
                       WirtData.Wirt(currParametersID, this.Offline), 10000000, "Plase Wait...", false, false)
                    { StartPosition = FormStartPosition.CenterScreen }.ShowDialog(this);
                    BtnChart_Click(null, null);
                }
                else
                {
                    // label3 shows the model number through the DevicePeoPel text before the
                    // report is checked for duplicates and saved.
                    label3.Text = FormExpansion.UITextLanguage("DevicePeoPel", device.sum_format.Model_no_s);
                    ShowOrSaveDeviceReport(device);
                }
            }
            catch (Exception ex)
            {
                EnableFrmMain(true);
            }
        }
        public void ShowOrSaveDeviceReport(MeltetixDevice device)
        {
            // Data is saved while the window might be in the tray, so a minimized window is
            // restored first, which lets the modal wait boxes appear over a visible owner.
            if (WindowState == FormWindowState.Minimized)
            {
                Visible = true;
                WindowState = FormWindowState.Maximized;
                Activate();
                Thread.Sleep(100);
            }
            Logger.LogStandard(LoginInfo.User.UserName ?? "System", "System Event", FormExpansion.UITextLanguage("alllocSaveData", device.sum_format.Model_no_s), LoggerType.System, true);

           

            // No samples means no report can be built. Setup and summary stay usable, reading is
            // disabled and currParametersID is cleared, so the chart button does nothing until a
            // new report exists.
            if (device.list_data == null || device.list_data.Count == 0 || device.sample_points == 0)
            {
                btn_set_device.Enabled = btn_outline.Enabled = true;
                tlsn_ReadData.Enabled = false;
                currParametersID = string.Empty;
                ClearContainer();
            }
            else
            {
                // The viewing-user ID takes part in the duplicate check only with the FDA module
                // on; otherwise an empty value is passed.
                string Userid = LoginInfo.SystemSettings.FDAModule ? LoginInfo.User.ViuserID ?? string.Empty : string.Empty;
                 // A report with the same serial number, first and last record time, user and mode
                 // counts as already stored, and CheckParametersModel returns its ID.
                 string Dupid = Online_mode.CheckParametersModel(new Dictionary<string, object>
                        {
                            {"Sn_s", device.sum_format.Sn_s},
                            {"start_time", device.start_time},
                            { "last_time", device.last_time},
                            { "yu", Userid },
                            { "model", Offline }
                        }
);

                // For a duplicate, nothing is inserted. The stored report becomes current, is
                // loaded through WirtData.Wirt and opened as a chart, and the method returns
                // before SaveDeviceData.
                if (!string.IsNullOrEmpty(Dupid))
                {
                    btn_set_device.Enabled = tlsn_ReadData.Enabled = btn_outline.Enabled = true;
                    currParametersID = Dupid;
                    new frmWaitingBox((obj, args) => WirtData.Wirt(Dupid, this.Offline), 10000000, "Plase Wait...", false, false)
                    { StartPosition = FormStartPosition.CenterScreen }.ShowDialog(this);
                    BtnChart_Click(null, null);
                    return;
                }
                #region 提示 启动之后设备是否启动停止 
                // A new report is inserted, after which SaveDeviceData moves to the chart on its
                // own.
                this.SaveDeviceData(device);
                #endregion
            }
        }

        /// <summary>
        /// [历史数据][报告处理] 开启任务运行
        /// </summary>
        public void SaveDeviceData(MeltetixDevice device)
        {
            #region 从设备获取值

            // Inserts the device report and then opens the chart page; the main form stays
            // disabled until the insert reports success or failure.
            DeviceHistoryBll deviceHistoryBll = new DeviceHistoryBll();
            // The action only opens the modal wait box. Inside it the insert runs, and Invoke
            // keeps the button and form-enable changes on the form's thread.
            Action InserTasks = () =>
            {
                new frmWaitingBox((objx, argsx) =>
             {
                 try
                 {
                     InsertDeviceInfoAndData_new(device, deviceHistoryBll, 100, this.Offline);
                     Logger.LogStandard(LoginInfo.User.UserName ?? "System", "Save Data", FormExpansion.UITextLanguage("Save_alllocSaveData", device.sum_format.Model_no_s), LoggerType.Data, true);
                     Action lazd = () =>
                     {
                         btn_set_device.Enabled = btn_outline.Enabled = tlsn_ReadData.Enabled = true;
                         EnableFrmMain(true);
                     };
                     // On success all three device buttons are enabled again and the form is
                     // re-enabled; currParametersID keeps the ID set by the insert.
                     Invoke(lazd);
                 }
                 catch (Exception ex)
                 {
                     // On failure the report ID is cleared, so the chart page will not open on a
                     // half-saved report, and the error text is shown.
                     Action S = () =>
                     {
                         currParametersID = string.Empty;
                         btn_set_device.Enabled = btn_outline.Enabled = tlsn_ReadData.Enabled = true;
                         Tips.ShowError(ex.Message);
                         EnableFrmMain(true);
                     };
                     Invoke(S);
                 }
             }, 100000, "Plase Wait...", false, false)
                { StartPosition = FormStartPosition.CenterScreen }.ShowDialog(this);
            };


            // The form is disabled before the task starts, so toolbar clicks cannot start a second
            // read while the insert runs.
            EnableFrmMain(false);
            // RunSynchronously runs the action on the calling thread, so WaitAll returns at once
            // and JumpModeul runs only after the modal wait box has closed.
            Task tk = new Task(InserTasks);
            tk.RunSynchronously();
            Task.WaitAll(tk);
            //自动进入图表
            JumpModeul();

            #endregion
        }
        #region  语言插入
        public void Taglanguage()
        {
            // Only the two exact language names switch the toolbar texts; any other setting leaves
            // the designer texts as they are.
            if (LoginInfo.SystemSettings.Language.Trim() == "简体中文")
            {
                tlsn_ReadData.Text = Resourcecn.tlsn_ReadData;
                btn_outline.Text = Resourcecn.btn_outline;
                btn_set_device.Text = Resourcecn.btn_set_device;
                btn_chart.Text = Resourcecn.btn_chart;
                btn_history.Text = Resourcecn.btn_history;
                btn_Import.Text = Resourcecn.btn_Import;
                btn_send_email.Text = Resourcecn.btn_send_email;
                btn_audit_track.Text = Resourcecn.btn_audit_track;
                btn_setting.Text = Resourcecn.btn_setting;
                tsbtn_userinfo.Text = Resourcecn.tsbtn_userinfo;
                btn_about.Text = Resourcecn.btn_about;
                btn_exit.Text = Resourcecn.btn_exit;
            }
            if (LoginInfo.SystemSettings.Language.Trim() == "English")
            {
                tlsn_ReadData.Text = Resourceen.tlsn_ReadData;
                btn_outline.Text = Resourceen.btn_outline;
                btn_set_device.Text = Resourceen.btn_set_device;
                btn_chart.Text = Resourceen.btn_chart;
                btn_history.Text = Resourceen.btn_history;
                btn_Import.Text = Resourceen.btn_Import;
                btn_send_email.Text = Resourceen.btn_send_email;
                btn_audit_track.Text = Resourceen.btn_audit_track;
                btn_setting.Text = Resourceen.btn_setting;
                tsbtn_userinfo.Text = Resourceen.tsbtn_userinfo;
                btn_about.Text = Resourceen.btn_about;
                btn_exit.Text = Resourceen.btn_exit;
            }
            // Tray menu texts are always looked up by item name, whatever language is set.
            foreach (ToolStripItem items in this.contextMenuStrip1.Items)
            {
                items.Text = FormExpansion.UITextLanguage(items.Name);
            }
        }
        #endregion
        /// <summary>
        /// 导航启用禁用
        /// </summary>
        /// <param name="enabled"></param>
        private void EnableFrmMain(bool enabled)
        {
            // Passed as a callback to pages, so they can disable the whole main window during long
            // work and enable it again afterwards.
            Enabled = enabled;
        }

        public void AcTionUserControl(Meltetix.WriteLog.UserControlControl _UserControlControl, UserControl _UserControl)
        {
            // Every page now in the host is disposed before the new one is added, so only one page
            // is active at a time.
            foreach (UserControl fa in pnlContainer.Controls)
            {
                if (!fa.IsDisposed)
                {
                    fa.Dispose();
                }
            }
            // The control passed in must be the type that matches the enum value. The as-cast
            // otherwise yields null and the Dock assignment throws.
            switch (_UserControlControl)
            {
                case UserControlControl.Configuration_information:
                    {
                        Meltetix.Forms.Setting.Base fa = _UserControl as Meltetix.Forms.Setting.Base;
                        fa.Dock = System.Windows.Forms.DockStyle.Fill;
                        // Settings pages get Password, so a password change on the device reopens
                        // the setup flow.
                        fa.PasswordChange = Password;
                        pnlContainer.Controls.Add(fa);
                        break;
                    }
                case UserControlControl.Data_analysis:
                    {
                        Meltetix.Forms.DataView.Base fa = _UserControl as Meltetix.Forms.DataView.Base;
                        fa.Dock = System.Windows.Forms.DockStyle.Fill;
                        // The chart page gets both enable callbacks and Garbage, so it can lock
                        // the main form while loading and free memory afterwards.
                        fa.EnableMainFormAfterLoad = EnableFrmMain;
                        fa.EnableMainForm = EnableFrmMain;
                        fa.Garbage = Garbage;
                        pnlContainer.Controls.Add(fa);
                        break;
                    }
                case UserControlControl.Equipment_information:
                    {
                        Meltetix.Forms.Summary.usiBase fa = _UserControl as Meltetix.Forms.Summary.usiBase;
                        fa.Dock = System.Windows.Forms.DockStyle.Fill;
                        pnlContainer.Controls.Add(fa);
                        break;
                    }
                case UserControlControl.Historical_Data:
                    {
                        Meltetix.Forms.Other.FrmHistoricalData fa = _UserControl as Meltetix.Forms.Other.FrmHistoricalData;
                        fa.Dock = System.Windows.Forms.DockStyle.Fill;
                        // The history page gets the import, chart, enable and read callbacks, so
                        // it can start these main-window actions itself.
                        fa.ImportFile = Btn_Import_Click;
                        fa.ShowChart = ShowChart;
                        fa.EnableMainForm = EnableFrmMain;
                        fa.ReadDevice = Tlsn_ReadData_Click;
                        pnlContainer.Controls.Add(fa);
                        break;
                    }
                case UserControlControl.Audit_trails:
                    {
                        Meltetix.Forms.FDA.AuditTrail.Manage fa = _UserControl as Meltetix.Forms.FDA.AuditTrail.Manage;
                        fa.Dock = System.Windows.Forms.DockStyle.Fill;
                        pnlContainer.Controls.Add(fa);
                        break;
                    }
            }
        }

        #endregion

        #region 事件
        
        /// <summary>
        /// 插入设备信息
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        private static int InsertDeviceInfoAndData_new(MeltetixDevice device, DeviceHistoryBll bll, int progressBarValue,bool showOffline=true)
        {
            // Builds one history info record from the device, then one record per channel, the
            // data points in two shapes, and the mark records. It saves them locally or through
            // GZipStreamApi, caches them in Redis, sets currParametersID and returns
            // progressBarValue unchanged. Time zones render as UTC plus the zero-padded hour: hour
            // 8, minute 30 gives UTC+08:30. Hour -5, minute 0 gives UTC-5:00, since "-5" already
            // has two characters.
            tb_device_history_info_new tb_Device_History_Info_New = new tb_device_history_info_new
            {
                id = Common.Guid, // 报告ID
                model = device.sum_format.Model_no_s, // 设备型号
                device_sn = device.sum_format.Sn_s, // 设备SN
                record_interval = device.sample_interval.ToString(), // 记录间隔
                start_mode = device.start_mode.ToString(), // 启动模式 C/F
                stop_mode = device.stop_mode.ToString(), // 停止模式
                version_number = device.version_number.ToString(), // 版本号
                start_delay = device.start_delay.ToString(), // 启动延迟
                time_zone = Convert.ToInt32(Convert.ToString(device.time_zoneh).PadLeft(2, '0')) >= 0 ? "UTC+" + Convert.ToString(device.time_zoneh).PadLeft(2, '0') + ":" + Convert.ToString(device.time_zonem).PadLeft(2, '0') : "UTC" + Convert.ToString(device.time_zoneh).PadLeft(2, '0') + ":" + Convert.ToString(device.time_zonem).PadLeft(2, '0') ,// 时区
                stroke_code = device.sum_set.Trip_no_s, // 行程编码
                stroke_desc = device.sum_set.Trip_des_s, // 行程描述
                stroke_title = device.sum_set.Title_s, // 行程标题
            };
            // The status bytes are decoded as UTF-8 and cut at the first NUL, so trailing zero
            // padding from the device is dropped.
            string str = Encoding.UTF8.GetString(device.device_status);
            tb_Device_History_Info_New.device_status = str.Split('\0')[0]; // 设备状态
            tb_Device_History_Info_New.first_record_time = device.start_time.ToString("yyyy-MM-dd HH:mm:ss"); // 第一条记录时间
            tb_Device_History_Info_New.last_record_time = device.last_time.ToString("yyyy-MM-dd HH:mm:ss"); // 最后一条记录时间
            tb_Device_History_Info_New.record_count = device.sample_points.ToString(); // 完整时间信号量
            // elapsed_time of 1 day 2 h 3 min 4 s becomes "1D 2H 3M 4S"; the same string is stored
            // again as ltxtElapsedTime below.
            tb_Device_History_Info_New.duration = $"{device.elapsed_time.Days}D {device.elapsed_time.Hours}H {device.elapsed_time.Minutes}M {device.elapsed_time.Seconds}S"; // 总计时长
            // The data name joins the serial number with the local save time in yyyyMMddHHmmss, so
            // two saves of one device get different names.
            tb_Device_History_Info_New.data_name = device.sum_format.Sn_s + "_" + DateTime.Now.ToString("yyyyMMddHHmmss"); // 数据文件名
            tb_Device_History_Info_New.start_time = device.start_time.ToString("yyyy-MM-dd HH:mm:ss"); // 启动时间
            tb_Device_History_Info_New.Sn_s = device.sum_format.Sn_s; // 设备SN
            // The interval in seconds is added to midnight and formatted, so 90 gives 00:01:30. An
            // interval of 24 hours or more wraps past the day.
            tb_Device_History_Info_New.sample_interval = new DateTime(1, 1, 1, 0, 0, 0).AddSeconds(device.sample_interval).ToString("HH:mm:ss"); // 数据记录间隔
            // The delay is shown in minutes: 120 gives 2M.
            tb_Device_History_Info_New.start_delay = (device.start_delay / 60) + "M"; // 启动延迟
            tb_Device_History_Info_New.Trip_no_s = device.sum_set.Trip_no_s; // 行程编码
            tb_Device_History_Info_New.Trip_des_s = device.sum_set.Trip_des_s; // 行程描述
            tb_Device_History_Info_New.Model_no_s = device.sum_format.Model_no_s; // 设备型号
            // The firmware version gets one decimal place, so 2 gives v2.0.
            tb_Device_History_Info_New.fw_ver = "v" + Convert.ToDouble(device.fw_ver).ToString("0.0"); // 固件版本
            tb_Device_History_Info_New.Title_s = device.sum_set.Title_s; // 行程标题
            tb_Device_History_Info_New.sample_points_max = device.sample_points_max.ToString(); // 最大采样点数
            tb_Device_History_Info_New.status = device.device_status == null ? "N/A" : Common.ToString(device.device_status).Trim('\0'); // 设备状态
            // Battery code 0 maps to LOW and 2 to NO BAT; every other value is shown as OK.
            tb_Device_History_Info_New.bat_status = device.bat_status == 0 ? "LOW" : device.bat_status == 2 ? "NO BAT" : "OK"; // 电池电量
            tb_Device_History_Info_New.sample_points = device.sample_points.ToString(); // 采样点数
            tb_Device_History_Info_New.zonem = Convert.ToInt32(Convert.ToString(device.time_zoneh).PadLeft(2, '0')) >= 0 ? "UTC+" + Convert.ToString(device.time_zoneh).PadLeft(2, '0') + ":" + Convert.ToString(device.time_zonem).PadLeft(2, '0') : "UTC" + Convert.ToString(device.time_zoneh).PadLeft(2, '0') + ":" + Convert.ToString(device.time_zonem).PadLeft(2, '0');  // 偏差时区
            tb_Device_History_Info_New.last_time = device.last_time.ToString("yyyy-MM-dd HH:mm:ss"); // 结束时间
            tb_Device_History_Info_New.ltxtElapsedTime = $"{device.elapsed_time.Days}D {device.elapsed_time.Hours}H {device.elapsed_time.Minutes}M {device.elapsed_time.Seconds}S"; // 时间范围
            tb_Device_History_Info_New.ltxtStopModeSet = FormExpansion.UITextLanguage($"stop_mode_{device.stop_mode}");
            tb_Device_History_Info_New.is_sign = "0";
            // The report counts as in alarm when any channel has its high or its low alarm flag
            // equal to 1.
            int alarm = 0;
            if (device.Channels.Where(ac => ac.alarm_flag_high.ToString() == "1").ToList().Count() > 0)
            {
                alarm = 1;
            }
            if (device.Channels.Where(ac => ac.alarm_flag_low.ToString() == "1").ToList().Count() > 0)
            {
                alarm = 1;
            }
            tb_Device_History_Info_New.is_alarm = alarm.ToString();

            // 设备通道信息表
            List<tb_device_channel_info> channels = new List<tb_device_channel_info>();
            // Each channel record links to the report through info_id and gets its own GUID.
            foreach (var channel in device.Channels)
            {
                tb_device_channel_info tb_Device_Channel_INfo = new tb_device_channel_info
                {
                    id = Common.Guid,
                    info_id = tb_Device_History_Info_New.id,
                    channel_no = channel.chno.ToString(),
                    nodatanum = (int)channel.nodatanum_pu32,
                    alarmdelay_high = channel.alarmdelay_high.ToString(),
                    alarmdelay_low = channel.alarmdelay_low.ToString(),
                    alarmlimit_high = (decimal)channel.alarmlimit_high,
                    alarmlimit_low = (decimal)channel.alarmlimit_low,
                    alarmtype_high = channel.alarmtype_high.ToString(),
                    alarmtype_low = channel.alarmtype_low.ToString(),
                    alarm_count = channel.alarm_count,
                    mkt = Convert.ToDecimal(channel.mkt).ToString("f1"),
                    channel_alias_name= channel.channel_name,
                    channel_name= channel.channel_name,
                };
                // A channel is marked in alarm when its own high or low flag is 1, which gives the
                // same rule as the report-level flag.
                tb_Device_Channel_INfo.channel_no = channel.chno.ToString();
                int chalarm = 0;
                if (channel.alarm_flag_high.ToString() == "1")
                {
                    chalarm = 1;
                }
                if (channel.alarm_flag_low.ToString() == "1")
                {
                    chalarm = 1;
                }
                tb_Device_Channel_INfo.is_alarm = chalarm.ToString();
                // Max, min and average pass through decimal before being stored as text.
                tb_Device_Channel_INfo.max = Convert.ToDecimal(channel.max).ToString();
                tb_Device_Channel_INfo.min = Convert.ToDecimal(channel.min).ToString();
                tb_Device_Channel_INfo.avg = Convert.ToDecimal(channel.avg).ToString();
                tb_Device_Channel_INfo.low_timeofviolations = channel.low_timeofviolations.ToString();
                tb_Device_Channel_INfo.high_timeofviolations = channel.high_timeofviolations.ToString();
                tb_Device_Channel_INfo.low_nosofviolations = channel.low_nosofviolations.ToString();
                tb_Device_Channel_INfo.high_nosofviolations = channel.high_nosofviolations.ToString();
                tb_Device_Channel_INfo.alarm_first_location_high = channel.alarm_first_location_high.ToString();
                tb_Device_Channel_INfo.alarm_first_location_low = channel.alarm_first_location_low.ToString();
                tb_Device_Channel_INfo.alarm_flag_high = channel.alarm_flag_high.ToString();
                tb_Device_Channel_INfo.alarm_flag_low = channel.alarm_flag_low.ToString();
                tb_Device_Channel_INfo.unit_name = channel.unit_name.ToString();
                tb_Device_Channel_INfo.sensor_location_pun = Convert.ToDecimal(channel.sensor_location).ToString();
                channels.Add(tb_Device_Channel_INfo);
            }
            

            // Each data point is built twice: the string-timed list goes to the local database and
            // Redis, and the DateTime-timed list goes to GZipStreamApi in online mode.
            List<tb_device_history_data_new> _Data_New = new List<tb_device_history_data_new>();
            List<tb_device_history_data> tb_device_History_Data1 = new List<tb_device_history_data>();
            // time_data maps a timestamp string to (channel number, value) pairs. Values are
            // stored with one decimal, so 23.456 becomes 23.5.
            foreach (var times in device.time_data.Keys)
            { 
                foreach (Tuple<int, float> data in device.time_data[times])
                {
                    tb_device_history_data_new DATA_New = new tb_device_history_data_new
                    {
                        id = Common.Guid,
                        data_time = times,
                        info_id = tb_Device_History_Info_New.id,
                        channel_no = data.Item1.ToString(),
                        data_point = data.Item2.ToString("f1")
                    };
                    tb_device_history_data data1 = new tb_device_history_data
                    {
                        id = Common.Guid,
                        data_time = Convert.ToDateTime(times),
                        info_id = tb_Device_History_Info_New.id,
                        channel_no = data.Item1.ToString(),
                        data_point = data.Item2.ToString("f1")
                    };
                    tb_device_History_Data1.Add(data1);
                    _Data_New.Add(DATA_New);
                }
            }
            // 设备备注信息
            List<tb_device_history_marks> tb_Device_History_Marks = new List<tb_device_history_marks>();
            // subNumber grows after every mark record added, so each channel line of each mark
            // gets its own running number.
            int subNumber = 1;
            bool is_ok = true;
            // Each mark pairs a 1-based sample index (Key) with a start time (Value). The mark
            // time is Value plus (Key - 1) times the record interval: Key 3 with interval 60 lands
            // 120 s after Value.
            foreach (var item in device.list_mark)
            {
                int st = 1;
                // is_ok is reset for each mark. Once one channel has no point at the mark time,
                // the channels after it are skipped for that mark.
                is_ok = true;
                foreach (var row in channels)
                {
                    tb_device_history_marks tb_device_History_Mark = new tb_device_history_marks
                    {
                        id = Common.Guid,
                        info_id = tb_Device_History_Info_New.id
                    };
                    string vs = subNumber + ". " + Convert.ToDateTime(item.Value).AddSeconds((item.Key - 1) * Convert.ToDouble(tb_Device_History_Info_New.record_interval)).ToString("yyyy-MM-dd HH:mm:ss");

                    // The point is looked up by exact timestamp text and channel number, so it
                    // matches only if the mark time formats the same way as the time_data keys.
                    var dataNew = _Data_New.Where(cd => cd.data_time == Convert.ToDateTime(item.Value).AddSeconds((item.Key - 1) * Convert.ToDouble(tb_Device_History_Info_New.record_interval)).ToString("yyyy-MM-dd HH:mm:ss") && cd.channel_no == row.channel_no).FirstOrDefault();
                    if (dataNew == null)
                    {
                        is_ok = false;
                        vs = string.Empty;
                    }
                    else
                    {
                        // st numbers the channels that had a point, which gives the channel label
                        // shown in the mark text.
                        if (is_ok)
                        {
                            if (vs != string.Empty)
                            {
                                vs = vs + "  通道" + st + "   -   " + dataNew.data_point + row.unit_name;
                                tb_device_History_Mark.ChannelTransport = "通道" + st;
                                tb_device_History_Mark.ArrayOfChannel = dataNew.data_point;
                                tb_device_History_Mark.unit_name= row.unit_name;
                                tb_device_History_Mark.SubNumber = subNumber.ToString();
                                tb_device_History_Mark.Channel_Date = Convert.ToDateTime(item.Value).AddSeconds((item.Key - 1) * Convert.ToDouble(tb_Device_History_Info_New.record_interval)).ToString("yyyy-MM-dd HH:mm:ss");
                                tb_device_History_Mark.Mes = vs;
                                tb_device_History_Mark.DataTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                tb_device_History_Mark.key = item.Key.ToString();
                                tb_Device_History_Marks.Add(tb_device_History_Mark);
                                subNumber++;
                            }
                            st++;
                        }
                    }
                }
            }

            //启用数据审计
            tb_Device_History_Info_New.ViuserID = LoginInfo.SystemSettings.FDAModule ? LoginInfo.User.ViuserID ?? string.Empty : string.Empty;
            //本地数据库
             
                if (showOffline)
                {
                    // Offline mode saves through the local business layer. A false result throws
                    // the localized save error, which SaveDeviceData catches and shows.
                    if (!bll.InserInfoAndData(tb_Device_History_Info_New, channels, _Data_New, tb_Device_History_Marks))
                        throw new Exception(FormExpansion.UITextLanguage("sys_save_err"));
                }
                else
                {
                    // Online mode hands the DateTime-timed data list to GZipStreamApi.
                    GZipStreamApi stream = new GZipStreamApi();
                    stream.Sqlsugarcopy(tb_Device_History_Info_New, channels, tb_device_History_Data1, tb_Device_History_Marks, new tb_device_history_info_new1(), true);
                }
            
            //报告ID
            currParametersID = tb_Device_History_Info_New.id;
            // Each of the four Redis entries is written only when it is empty for this report ID,
            // so existing cached data is never overwritten.
            Redis redis = Redis.RedisInstance();
            if (redis.GetSummery(currParametersID).Rows.Count == 0)
            {
                List<tb_device_history_info_new> infoModels = new List<tb_device_history_info_new>();
                infoModels.Add(tb_Device_History_Info_New);
                redis.SetSummery(BaseInterfaceApi.ToDataTable<tb_device_history_info_new>(infoModels), currParametersID);
            }
            if (redis.GetChannelData(currParametersID).Rows.Count == 0)
            {
                redis.SetChannelData(BaseInterfaceApi.ToDataTable<tb_device_channel_info>(channels), currParametersID);
            }
            if (redis.GetHistoryData(currParametersID).Count == 0)
            {
                redis.SetHistoryData<List<tb_device_history_data_new>>(_Data_New, currParametersID);
            }
            if (redis.GetMarks(currParametersID).Rows.Count == 0)
            {
                redis.SetMarks(BaseInterfaceApi.ToDataTable<tb_device_history_marks>(tb_Device_History_Marks), currParametersID);
            }
            return progressBarValue;
        }

        /// <summary>
        /// 报告处理自动跳转模块
        /// </summary>
        private void JumpModeul()
        {
            // Highlights the chart button and opens the chart page. Any failure is caught here, so
            // the save flow ends quietly even without a report ID.
            try
            {
                ToolStrip1_ItemClicked(null, new ToolStripItemClickedEventArgs(this.btn_chart));
                BtnChart_Click(null, null);
            }
            catch (Exception ex)
            {
            }
        }
        #endregion

        #region 按钮事件
        #region "退出"按钮
        /// <summary>
        /// "退出"按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_exit_Click(object sender, EventArgs e)
        {
            try
            {
                // Exit asks for confirmation first. On OK it clears the user's stored address,
                // logs the logout, stops the USB watcher, closes the embedded browser, frees the
                // device library and ends the process.
                ToolStrip1_ItemClicked(null, new ToolStripItemClickedEventArgs(this.btn_exit));
                if (MessageBox.Show(FormExpansion.UITextLanguage("exit_q"), string.Empty, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    UserBll bll = new UserBll();
                    bll.Updateip(LoginInfo.User.UserId, String.Empty, this.Offline);
                    Logger.LogStandard(Common.Nil(LoginInfo.User.UserName) ? "System" : LoginInfo.User.UserName, "Logout", FormExpansion.UITextLanguage("exit_system"), LoggerType.Action, true);
                    // The USB watcher is removed before the library is freed, so no insert or
                    // remove event can call into the device after it is released.
                    usb.RemoveUSBEventWatcher();
                    if (WebBrowserChromium.ChromiumWeb != null)
                    {
                        WebBrowserChromium.ChromiumWeb.GetBrowser().CloseBrowser(false);
                    }
                    SCSI.Dev_freelib();
                    SuspendLayout(); // Mono: dialogs it owned, finalized at exit, must not lay it out
                    notifyIcon1.Visible = false; // Mono: a tray icon finalized after its X connection is gone crashes the exit
                    // Environment.Exit ends the process with the current exit code.
                    Environment.Exit(Environment.ExitCode);
                    base.Dispose();
                    Close();
                }
            }
            catch (Exception ex)
            {
            }
        }

      

    

    /// <summary>
    /// FrmMain关闭事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        try
        {
            UserBll bll = new UserBll();
            // Only a user close asks for confirmation. Shutdown, MDI and Task Manager closes fall
            // through and let the close go ahead without the logout steps.
            switch (e.CloseReason)
            {
                case CloseReason.UserClosing:
                    if (Tips.ShowConfirm(FormExpansion.UITextLanguage("exit_q")) == DialogResult.OK)
                    {
                        bll.Updateip(LoginInfo.User.UserId, String.Empty, this.Offline);
                        Logger.LogStandard(Common.Nil(LoginInfo.User.UserName) ? "System" : LoginInfo.User.UserName, "Logout", FormExpansion.UITextLanguage("exit_system"), LoggerType.Action, true);
                        usb.RemoveUSBEventWatcher();
                        if (WebBrowserChromium.ChromiumWeb != null)
                        {
                            WebBrowserChromium.ChromiumWeb.GetBrowser().CloseBrowser(false);
                        }
                        SCSI.Dev_freelib();
                        SuspendLayout(); // Mono: dialogs it owned, finalized at exit, must not lay it out
                        notifyIcon1.Visible = false; // Mono: a tray icon finalized after its X connection is gone crashes the exit
                        Environment.Exit(Environment.ExitCode);
                        base.Dispose();
                        Close();
                    }
                    else
                    {
                        // Cancelling the dialog cancels the close and keeps the window open.
                        e.Cancel = true;
                    }
                    break;
                case CloseReason.WindowsShutDown:
                    break;
                case CloseReason.MdiFormClosing:
                    break;
                case CloseReason.TaskManagerClosing:
                    break;
                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            // Any error during shutdown kills the process outright, so a failed cleanup cannot
            // leave the window half-closed.
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
    }

    #endregion

    #region "参数报告" 
    /// <summary>
    /// "参数报告"按钮单击
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BtnSummary_Click(object sender, EventArgs e)
    {
        try
        {
            pnlContainer.Controls.Clear();
            ToolStrip1_ItemClicked(null, new ToolStripItemClickedEventArgs(this.btn_outline));
            // Shows the device summary page, with no permission check and no dependence on a
            // current report.
            AcTionUserControl(Meltetix.WriteLog.UserControlControl.Equipment_information, new Meltetix.Forms.Summary.usiBase());
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// 按钮通知其他线程
    /// </summary>
    public void ShowChart()
    {
        try
        {
            // Passed to the history page so it can open the chart after choosing a report.
            BtnChart_Click(null, null);
        }
        catch (Exception ex)
        {
        }
    }
    #endregion

    #region "启动设备"按钮

    /// <summary>
    /// "启动设备"按钮
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Btn_set_device_Click(object sender, EventArgs e)
    {
        try
        {
            pnlContainer.Controls.Clear();
            ToolStrip1_ItemClicked(null, new ToolStripItemClickedEventArgs(this.btn_set_device));
            // With the FDA module on, setup needs the SETUP_DEVICE permission; without the module
            // anyone can open it.
            if (LoginInfo.SystemSettings.FDAModule && !LoginInfo.IsPermission(Permissions.SETUP_DEVICE))
            {
                Tips.ShowWarning(FormExpansion.UITextLanguage("NonPermission"));
                return;
            }
            ToolStrip1_ItemClicked(null, new ToolStripItemClickedEventArgs(this.btn_set_device));

            // Get_password fills 16 password bytes and sets byte2 to 1 when the device is
            // protected; the device status stored in StructModel is passed along.
            byte[] byte1 = new byte[16];
            byte byte2 = 0;
            var sm = API.StructModel.Instance();
            SCSI.Get_password(ref byte2, byte1, sm.STRUCT_DEVSTA);
            if (byte2 == 1)
            {
                // Literal backslash-zero text is removed, then the text is cut at the first real
                // NUL, so the bytes "12345" followed by zero padding give "12345".
                string str = Encoding.Default.GetString(byte1).Replace("\\0", "");
                str = str.Split('\0')[0];
                // A short wait box is shown and closed before the password prompt; it is kept in
                // Formtoplevel.
                Formtoplevel = new frmWaitingBox((obj, args) => {}, 3, "Plase Wait...", false, false) { StartPosition = FormStartPosition.CenterScreen };
                Formtoplevel.ShowDialog(this);
                passwordInputBox = new FrmInuptBox("", FormExpansion.UITextLanguage("the_password"), string.Empty, true) { Reg = null, RegErrorTitle = null };
                // Entry is capped at 5 characters. Statue is true only when the user confirmed the
                // box, and a cancelled prompt does nothing.
                passwordInputBox.textBox1.MaxLength = 5;
                passwordInputBox.ShowDialog();
                string str1 = passwordInputBox.Value;
                if (passwordInputBox.Statue)
                {
                    if (!string.IsNullOrEmpty(str1))
                    {
                        // Any mismatch or empty entry shows the login error, and the setup page is
                        // not opened.
                        if (str != str1)
                        {
                            MessageBox.Show(FormExpansion.UITextLanguage("login_err_2"));
                            return;
                        }
                        ShowDeviceSetup(str);
                    }
                    else
                    {
                        MessageBox.Show(FormExpansion.UITextLanguage("login_err_2"));
                    }
                }
            }
            else
            {
                // An unprotected device opens setup with an empty password.
                ShowDeviceSetup(string.Empty);
            }
        }
        catch (Exception ex)
        {
        }
    }
    #endregion

    #region "报告曲线"按钮

    /// <summary>
    /// "报告曲线"按钮-to
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BtnChart_Click(object sender, EventArgs e)
    {
        try
        {
            // currParametersID is the static current report ID. With no report the chart button
            // does nothing, and the host is not cleared either.
            if (string.IsNullOrEmpty(currParametersID)) { return; }
            pnlContainer.Controls.Clear();
            ToolStrip1_ItemClicked(null, new ToolStripItemClickedEventArgs(this.btn_chart));
            // The chart page gets the current host size, so it can lay itself out before docking.
            AcTionUserControl(Meltetix.WriteLog.UserControlControl.Data_analysis, new Meltetix.Forms.DataView.Base(this.pnlContainer.Width, this.pnlContainer.Height));
        }
        catch (Exception ex)
        {
            EnableFrmMain(true);
        }
    }
    #endregion

    #region  "历史数据" 按钮

    /// <summary>
    /// "历史数据"按钮
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Btn_history_Click(object sender, EventArgs e)
    {
        try
        {
            pnlContainer.Controls.Clear();
            // The history page opens with no permission check and without touching the toolbar
            // highlight.
            AcTionUserControl(Meltetix.WriteLog.UserControlControl.Historical_Data, new Meltetix.Forms.Other.FrmHistoricalData());
        }
        catch (Exception ex)
        {
        }
    }
    #endregion

    #region 启动事件循环托管至线程池
    /// <summary>
    /// Runs once from FrmMain_Load and starts the timers and watchers that run in the background
    /// for the rest of the session.
    /// </summary>
    private void StartBackgroundChecks()
    {
        //在线交互账号
        ExeclUtils.StartInactivityTimeout();
        ExeclUtils.ClearMemory();
        //在线模式，启动使用线程委派继续检查
        if (!this.Offline)
        {
            //在线模式启动线程回调自检其他
            ExeclUtils.StartSessionCheck();
            //服务器网络自检线程
            ExeclUtils.NetworkLost = new ExeclUtils.Networking(ShowNetworkPage);
        }
        //管理USB插入，拔出的U盘
        usb.AddUSBEventWatcher(UsbDeviceInserted, UsbDeviceRemoved, new TimeSpan(0, 0, 1));
        // SEnabled is set again here, so USB events arriving after this point can always invoke
        // it.
        SEnabled = SetDeviceButtonsEnabled;
        //重置按钮
        if (!ExeclUtils.NetworkFailed)
        {
            // Unless the network check has failed, a first device read starts at once, so a device
            // already plugged in is picked up without any click.
            Tlsn_ReadData_Click(null, null);
        }
    }
    #endregion

    #region "设置" 按钮

    /// <summary>
    /// "设置"按钮
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Btn_setting_Click(object sender, EventArgs e)
    {
        try
        {
            // Settings need EDIT_SYSTEM_SETTINGS_DATA when the FDA module is on.
            if (LoginInfo.SystemSettings.FDAModule && !LoginInfo.IsPermission(Permissions.EDIT_SYSTEM_SETTINGS_DATA))
            {
                Tips.ShowWarning(FormExpansion.UITextLanguage("NonPermission"));
                return;
            }
            pnlContainer.Controls.Clear();
            // A short wait box runs before the toolbar highlight changes and the settings page is
            // shown.
            new frmWaitingBox((obj, args) => { }, 3, "Plase Wait...", false, false) { StartPosition = FormStartPosition.CenterScreen }.ShowDialog(this);
            ToolStrip1_ItemClicked(null, new ToolStripItemClickedEventArgs(this.btn_setting));
            pnlContainer.Controls.Clear();
            // The settings page gets EnableFrmMain, so it can lock the main window while it saves.
            FrmSysSetting usercontrol = new Meltetix.Forms.PassWord.FrmSysSetting() { EnableMainForm = EnableFrmMain, Dock = DockStyle.Fill };
            pnlContainer.Controls.Add(usercontrol);
        }
        catch (Exception ex)
        {
        }
    }
    #endregion

    #region "关于" 按钮

    /// <summary>
    /// "关于"按钮
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Btn_about_Click(object sender, EventArgs e)
    {
        try
        {
            // The About dialog is modal. The finally clears the host even when the dialog throws,
            // so the page underneath is always removed.
            ToolStrip1_ItemClicked(null, new ToolStripItemClickedEventArgs(this.btn_about));
            var about = new Meltetix.Forms.About.Frm();
            about.ShowDialog();
        }
        finally
        {
            pnlContainer.Controls.Clear();
        }

    }
    #endregion

    private void FrmMain_Load(object sender, EventArgs e)
    {
        try
        {
            // SEnabled must be set before anything that can trigger a device read.
            SEnabled = SetDeviceButtonsEnabled;
            label3.Text = FormExpansion.UITextLanguage("Device");
            Taglanguage();
            this.btn_exit.ToolTipText = this.btn_exit.Text;
            label2.Text = DateTime.Now.ToString(LoginInfo.SystemSettings.DateFormat + " " + LoginInfo.SystemSettings.TimeFormat);
            // A one-second timer keeps label2 on the current time in the configured date and time
            // format.
            Timer clockTimer = new Timer { Interval = 1000 };
            clockTimer.Start();
            clockTimer.Tick += (o, ex) =>
            {
                label2.Text = DateTime.Now.ToString(LoginInfo.SystemSettings.DateFormat + " " + LoginInfo.SystemSettings.TimeFormat);
            };

            if (LoginInfo.SystemSettings.Language.Trim() == "简体中文")
            {
                // UserType "1" is labelled as administrator and any other type as user; with no
                // user ID only the caption is shown.
                label1.Text = LoginInfo.User.UserId == null ? "当前登录人:" : LoginInfo.User.UserType == "1" ? "当前登录人: " + LoginInfo.User.UserName + "(管理员)" : "当前登录人: " + LoginInfo.User.UserName + "(用户)";
            }
            else
            {
                label1.Text = LoginInfo.User.UserId == null ? "Current Login:" : LoginInfo.User.UserType == "1" ? "Current Login: " + LoginInfo.User.UserName + "(Administrator)" : "Current Login: " + LoginInfo.User.UserName + "(User)";
            }
            // With the FDA module on, a failed network check stops the load here, before the
            // background checks and the first device read start.
            if (LoginInfo.SystemSettings.FDAModule)
            {
                try
                {
                    if (ExeclUtils.NetworkFailed)
                    {
                        return;
                    }
                    UserBll bll = new UserBll();
                    // The password has expired when its last change plus the expiry days is now or
                    // earlier. A change made 90 days ago with a 90-day limit gives 0 minutes, so
                    // the user is sent to user info.
                    if ((Convert.ToDateTime(bll.GetUserById(LoginInfo.User.UserId,this.Offline).last_pwd_update_time).AddDays(LoginInfo.PasswordExpireDay) - DateTime.Now).TotalMinutes <= 0)
                    {
                        MessageBox.Show(FormExpansion.UITextLanguage("mActivePasswordLowerCase"));
                        // sender is null, so the user-info page opens without the CHANGE_OPTIONS
                        // check. Returning here skips StartBackgroundChecks, so no device read or
                        // USB watching starts.
                        Tsbtn_userinfo_Click_1(null, null);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // If the user lookup fails, the network-failed flag is cleared and loading
                    // goes on to the background checks.
                    ExeclUtils.NetworkFailed = false;
                }
            }
            StartBackgroundChecks();
        }
        catch (Exception ex)
        {
            EnableFrmMain(true);
        }
    }
    #endregion

    #region 用户信息 tsbtn_userinfo 按钮

    /// <summary>
    /// "用户信息"按钮单击
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Tsbtn_userinfo_Click_1(object sender, EventArgs e)
    {
        try
        {
            // The permission check applies only to real clicks. Internal calls with a null sender,
            // such as the expired-password path, always reach the dialog.
            if (sender != null && LoginInfo.SystemSettings.FDAModule && !LoginInfo.IsPermission(Permissions.CHANGE_OPTIONS))
            {
                Tips.ShowWarning(FormExpansion.UITextLanguage("NonPermission"));
                return;
            }
            ToolStrip1_ItemClicked(null, new ToolStripItemClickedEventArgs(tsbtn_userinfo));
            // A wait box runs before the modal user-info dialog opens.
            new frmWaitingBox((obj, args) => { }, 1000, "Plase Wait...", false, false) { StartPosition = FormStartPosition.CenterScreen }.ShowDialog(this);
            new Userinfo() { StartPosition = FormStartPosition.CenterScreen }.ShowDialog();
        }
        catch (Exception ex)
        {

        }
    }

    /// <summary>
    /// "稽核追踪"按钮单击
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Btn_audit_track_Click(object sender, EventArgs e)
    {
        try
        {
            // The audit trail needs VIEW_AUDIT_HISTORY when the FDA module is on.
            if (LoginInfo.SystemSettings.FDAModule && !LoginInfo.IsPermission(Permissions.VIEW_AUDIT_HISTORY))
            {
                Tips.ShowWarning(FormExpansion.UITextLanguage("NonPermission"));
                return;
            }
            pnlContainer.Controls.Clear();
            ToolStrip1_ItemClicked(null, new ToolStripItemClickedEventArgs(btn_audit_track));
            AcTionUserControl(Meltetix.WriteLog.UserControlControl.Audit_trails, new Meltetix.Forms.FDA.AuditTrail.Manage());
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// "导入"按钮单击
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Btn_Import_Click(object sender, EventArgs e, out int is_load)
    {
        // Imports a .cin archive and reports the result in is_load: 1 when imported, 3 when
        // cancelled or already present, 0 on any error.
        string BasePath = AppDomain.CurrentDomain.BaseDirectory;
        // Temporary extraction folder under the application base directory. It is deleted after
        // reading, and again in the catch if extraction or parsing failed.
        string TempZipDecompressHistory = Path.Combine(BasePath, DateTime.Now.ToString(Guid.NewGuid().ToString("N").ToUpper()));
        try
        {
            OpenFileDialog openFile = new OpenFileDialog
            {
                Filter = "File(*.cin)|*.cin"
            };
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                tb_device_history_info_new Info_New = new tb_device_history_info_new();
                tb_device_history_info_new1 Info_New1 = new tb_device_history_info_new1();
                List<tb_device_channel_info> Device_Channel_Info = new List<tb_device_channel_info>();
                List<tb_device_history_data> tb_Device_ = new List<tb_device_history_data>();
                List<tb_device_history_data_new> Data_New = new List<tb_device_history_data_new>();
                List<tb_device_history_marks> tb_Device_History_Marks = new List<tb_device_history_marks>();

                Zip.UnZipFile(openFile.FileName, TempZipDecompressHistory);//解压路径
                // An archive that extracts to no entries throws, which the catch turns into
                // is_load 0.
                string[] paths = Directory.GetFileSystemEntries(TempZipDecompressHistory).Where(s => !string.IsNullOrEmpty(s)).ToArray();
                if (paths.Count() == 0)
                {
                    throw new Exception("导入失败");
                }
                foreach (string path in paths)
                {
                    string fileNames = Path.GetFileName(path);

                    #region 返回数据字典
                    string Nr = File.ReadAllText(path);
                    // Files are matched by a table name inside the file name, so an archive may
                    // hold several data files; their points are appended to one another.
                    if (fileNames.Contains("tb_device_channel_info"))
                    {
                        //通道数据
                        Device_Channel_Info = JsonConvert.DeserializeObject<List<tb_device_channel_info>>(Nr);
                    }
                    // The same JSON is read into both the DateTime-timed and string-timed shapes.
                    // Only the DateTime list is sorted by time.
                    if(fileNames.Contains("tb_device_history_data_new"))
                    {
                        //通道数据
                        List<tb_device_history_data> li= JsonConvert.DeserializeObject<List<tb_device_history_data>>(Nr);
                        List<tb_device_history_data_new> datanew = JsonConvert.DeserializeObject<List<tb_device_history_data_new>>(Nr);
                        List<tb_device_history_data> otyhers= tb_Device_.Concat(li).ToList();
                        List<tb_device_history_data_new> otyherss = Data_New.Concat(datanew).ToList();
                        tb_Device_ = otyhers.OrderBy(it => it.data_time).ToList<tb_device_history_data>();
                        Data_New = otyherss;
                    }
                    if (fileNames.Contains("tb_device_history_info_new"))
                    {
                        //压缩文件
                        Info_New = JsonConvert.DeserializeObject<tb_device_history_info_new>(Nr);
                        Info_New1 = JsonConvert.DeserializeObject<tb_device_history_info_new1>(Nr);
                        // An info file with no id makes the whole import fail.
                        if (string.IsNullOrEmpty(Info_New.id)) { throw new Exception("导入失败"); }
                    }
                    if (fileNames.Contains("tb_device_history_marks"))
                    {
                        //设备备注信息
                        tb_Device_History_Marks = JsonConvert.DeserializeObject<List<tb_device_history_marks>>(Nr);
                    }
                    #endregion
                }
                Directory.Delete(TempZipDecompressHistory, true);
                DeviceHistoryBll bll = new DeviceHistoryBll();
                // All imported rows get fresh GUIDs and are relinked to one new report ID, so
                // importing never reuses the IDs stored in the archive.
                string ID1 = Common.Guid;
                Device_Channel_Info.ForEach(it =>
                {
                    it.id = Common.Guid; it.info_id = ID1;
                });
                tb_Device_.ForEach(item => { item.info_id = ID1; item.id = Common.Guid; });
                tb_Device_History_Marks.ForEach(item => { item.id = Common.Guid; item.info_id = ID1; });
                Data_New.ForEach(item => { item.info_id = ID1; item.id = Common.Guid; });

                // Online import marks the report unsigned, stamps the current viewing user on both
                // info shapes and checks the server for the same serial number and time range
                // first.
                if (!this.Offline)
                {
                    int im = 0;
                    Info_New.is_sign = "0";
                    Info_New.id = ID1;
                    Info_New1.is_sign = "0";
                    Info_New1.id = ID1;
                    Info_New.ViuserID = LoginInfo.User.ViuserID == null ? "" : LoginInfo.User.ViuserID.ToString();
                    Info_New1.ViuserID = LoginInfo.User.ViuserID == null ? "" : LoginInfo.User.ViuserID.ToString();
                    if (bll.IsExist(Info_New.device_sn.ToString(), Convert.ToDateTime(Info_New.first_record_time), Convert.ToDateTime(Info_New.last_record_time), Info_New.ViuserID,false))
                    {
                        Meltetix.Tools.Message.ShowInfo(FormExpansion.UITextLanguage("Already_exists_and_cannot_be_imported"));
                        is_load = 3; return;
                    }
                    // The copy runs in a modal wait box. A result of 0 is treated like an existing
                    // report and gives is_load 3.
                    frmWaitingBox frmWait = new frmWaitingBox((objx, argsx) =>
                    {
                        GZipStreamApi stream = new GZipStreamApi();
                        im = stream.Sqlsugarcopy(Info_New, Device_Channel_Info, tb_Device_, tb_Device_History_Marks, Info_New1,false);

                    }, 1000000, "Plase Wait...", false, false)
                    {

                    };
                    frmWait.ShowDialog(this);
                    if (im == 0)
                    {
                        Meltetix.Tools.Message.ShowInfo(FormExpansion.UITextLanguage("Already_exists_and_cannot_be_imported"));
                        is_load = 3; return;
                    }
                    string Title_File = Info_New.data_name.ToString();
                    is_load = 1;
                    Logger.LogStandard(LoginInfo.User.UserName ?? "System", "Import Data", FormExpansion.UITextLanguage("MesG", Title_File), LoggerType.Data, true);
                }
                else
                {
                    //离线模式
                    Info_New.is_sign = "0";
                    Info_New.id = ID1;
                    Info_New.ViuserID = LoginInfo.User.ViuserID == null ? "" : LoginInfo.User.ViuserID.ToString();
                    // Offline import checks the local database for the same serial number and time
                    // range, then inserts the string-timed data through InserInfoAndData.
                    if (bll.IsExist(Info_New.device_sn.ToString(), Convert.ToDateTime(Info_New.first_record_time), Convert.ToDateTime(Info_New.last_record_time), Info_New.ViuserID, true))
                    {
                        Meltetix.Tools.Message.ShowInfo(FormExpansion.UITextLanguage("Already_exists_and_cannot_be_imported"));
                        is_load = 3; return;
                    }
                    bool saved = false;
                    frmWaitingBox frmWait = new frmWaitingBox((objx, argsx) =>
                    {
                        saved = bll.InserInfoAndData(Info_New, Device_Channel_Info, Data_New, tb_Device_History_Marks);

                    }, 1000000, "Plase Wait...", false, false)
                    {

                    };
                    frmWait.ShowDialog(this);
                    // A failed local insert throws the save error, so the catch sets is_load 0.
                    if (!saved) { throw new Exception(FormExpansion.UITextLanguage("sys_save_err")); }
                    string Title_File = Info_New.data_name.ToString();
                    is_load = 1;
                    Logger.LogStandard(LoginInfo.User.UserName ?? "System", "Import Data", FormExpansion.UITextLanguage("MesG", Title_File), LoggerType.Data, true);
                }
            }
            else
            {
                // Closing the file dialog without a choice counts as not imported.
                is_load = 3;
            }
        }
        catch (Exception ex)
        {
            is_load = 0;
            if (Directory.Exists(TempZipDecompressHistory))
            {
                Directory.Delete(TempZipDecompressHistory, true);
            }
        }
    }

    /// <summary>
    /// "报告发送"按钮
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Btn_send_email_Click(object sender, EventArgs e)
    {
        try
        {
            // Sending needs a configured sender and at least one enabled attachment type.
            if (LoginInfo.SystemSettings.Email == null || Common.Nil(LoginInfo.SystemSettings.Email.Sender))
            {
                Tips.ShowInfo(FormExpansion.UITextLanguage("no_email_setttings"));
                return;
            }
            if (!LoginInfo.SystemSettings.Email.Pdf && !LoginInfo.SystemSettings.Email.Execl)
            {
                Tips.ShowInfo(FormExpansion.UITextLanguage("no_email_setttings"));
                return;
            }
            string fileExcelPath = string.Empty;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "Files (*.*)|*.*";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // PDF is checked first. A .xls file is accepted only if no PDF was taken and Excel
                // sending is on. Other extensions, including .xlsx, are rejected.
                if (LoginInfo.SystemSettings.Email.Pdf && Path.GetExtension(openFileDialog1.FileName).ToLower() == ".pdf")
                {
                    fileExcelPath = openFileDialog1.FileName;
                }
                if (fileExcelPath == string.Empty && LoginInfo.SystemSettings.Email.Execl && Path.GetExtension(openFileDialog1.FileName).ToLower() == ".xls")
                {
                    fileExcelPath = openFileDialog1.FileName;
                }
                if (fileExcelPath == string.Empty)
                {
                    Tips.ShowInfo(FormExpansion.UITextLanguage("Supportpdforexcl_only"));
                    return;
                }
                EmailModel model = FrmainContent.CreateEmailModel();
                // Every non-empty receiver key is used as both the address and its display name.
                var ldType = LoginInfo.SystemSettings.Email.Receivers.Keys.Where(s => !string.IsNullOrEmpty(s)).ToArray();
                foreach (var ldt in ldType)
                {
                    model.mailTos.Add(ldt, ldt);
                }
                // The attachment is renamed to a timestamp with the original extension, while the
                // file itself is read from the chosen path.
                model.AttachFile.Add(WriteLogMes.GetTimeStamp() + Path.GetExtension(openFileDialog1.FileName), fileExcelPath);
                var sent = EmailHelper.SendEmail(model);
                if (sent)
                {
                    MessageBox.Show(FormExpansion.UITextLanguage("SendAsuccess"));
                }
                else
                {
                    MessageBox.Show(FormExpansion.UITextLanguage("SendAsuccessErro"));
                }
            }
        }
        catch (Exception ex)
        {
            Tips.ShowError(ex.Message);
        }
    }
    #endregion

    #region 从设备读数据保存数据库
    /// <summary>
    /// "从设备读数据保存数据库"按钮
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Tlsn_ReadData_Click(object sender, EventArgs e)
    {
        try
        {
            // BeginInvoke queues the read on the UI thread and returns at once, so the USB insert
            // handler and StartBackgroundChecks can start it from any thread.
            BeginInvoke((Action)delegate
            {
                // Both timers and the warning form are disposed before the read starts.
                Mytime2.Dispose();
                Zltimer.Dispose();
                if (frmShowWarning != null)
                {
                    this.frmShowWarning.Dispose();
                }
                ToolStrip1_ItemClicked(null, new ToolStripItemClickedEventArgs(tlsn_ReadData));
                DeviceDataSaved();
                toolStrip1.Focus();
            });
        }
        catch (Exception ex)
        {
        }
    }
    #endregion

    private void ToolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
        Action ladds = () =>
        {
            try
            {
                // When a different item is clicked, the old item takes the new item's current
                // (unselected) colour and the new one turns LightGray. With chart selected,
                // clicking history turns chart white and history gray. Clicking the same item
                // again keeps it gray.
                if (currItem != null && currItem != e.ClickedItem)
                {
                    currItem.BackColor = e.ClickedItem.BackColor;
                    currItem = e.ClickedItem;
                    currItem.BackColor = Color.LightGray;
                }
                else
                {
                    currItem = e.ClickedItem;
                    currItem.BackColor = Color.LightGray;
                }
            }
            catch
            {

            }
        };
        // Handlers on other threads call this, so the colour change is queued to the UI thread.
        if (InvokeRequired)
        {
            BeginInvoke(ladds);
        }
        else
        {

            ladds();
        }
    }

    private void FrmMain_ResizeEnd(object sender, EventArgs e)
    {
        try
        {
            
                // Redraw is switched off while the size is clamped, so the window does not paint
                // between the two changes.
                SendMessage(Handle, WM_SETREDRAW, 0, IntPtr.Zero);
                // The window is kept at least 1200 by 800; a drag to 1000 by 700 snaps back to
                // 1200 by 800.
                if (Width <= 1200)
                {
                    Width = 1200;
                }
                if (Height <= 800)
                {
                    Height = 800;
                }
                // Redraw is switched back on, and both panels are refreshed to repaint the area
                // that was skipped.
                SendMessage(Handle, WM_SETREDRAW, 1, IntPtr.Zero);
                pnlContainer.Refresh();
                panel1.Refresh();
            
           
        }
        catch (Exception ex)
        {
        }
    }

    private void FrmMain_Resize(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Passed to the chart page as its Garbage callback: it forces a collection and repaints both
    /// panels.
    /// </summary>
    private void Garbage()
    {
        GC.Collect();
        pnlContainer.Refresh();
        panel1.Refresh();
    }
    /// <summary>
    /// 以特别小的闪烁重绘窗体
    /// </summary>
    protected override CreateParams CreateParams
    {
        // WS_EX_COMPOSITED makes the window and all its child controls paint bottom-to-top through
        // one off-screen buffer, which lowers flicker on page swaps.
        get
        {
            CreateParams cp = base.CreateParams;
            cp.ExStyle |= 0x2000000; // Turn on WS_EX_COMPOSITED
            return cp;
        }
    }
    private void Panel1_Paint(object sender, PaintEventArgs e)
    {
        // Draws a one-pixel dim gray border on all four sides of panel1.
        ControlPaint.DrawBorder(e.Graphics, panel1.ClientRectangle,
              Color.DimGray, 1, ButtonBorderStyle.Solid,
              Color.DimGray, 1, ButtonBorderStyle.Solid,
              Color.DimGray, 1, ButtonBorderStyle.Solid,
              Color.DimGray, 1, ButtonBorderStyle.Solid);
    }
    /// <summary>
    /// Set as the network-lost callback in online mode. It closes every other form, locks the
    /// toolbar and shows the Network page in the host.
    /// </summary>
    public void ShowNetworkPage()
    {
        try
        {
            // The toolbar stays disabled after this point; nothing in this method enables it
            // again.
            toolStrip1.Enabled = false;
            var allFor = Application.OpenForms;
            var index = allFor.Count;
            while (index-- > 0)
            {
                if (allFor[index].Name != Name)
                {
                    allFor[index].Close();
                }
            }
            pnlContainer.Controls.Clear();
            Network usercontrol = new Meltetix.Forms.PassWord.Network() { Dock = DockStyle.Fill };
            pnlContainer.Controls.Add(usercontrol);
        }
        catch (Exception ex)
        {

        }
    }
    /// <summary>
    /// 开启关闭消息框的Timer
    /// </summary>
    /// <returns></returns>
    private static void StartKiller()
    {
        // One-shot timer: after 5 seconds Timer_Tick runs once, and the timer stops.
        Timer timer = new Timer { Interval = 5000 };
        timer.Tick += Timer_Tick;
        timer.Start();
    }
    #region Aid Set
    /// <summary>
    /// The timer is stopped whether or not a window was found, so the close is tried only once.
    /// </summary>
    private static void Timer_Tick(object sender, EventArgs e)
    {
        KillMessageBox(sender);
        ((Timer)sender).Stop();
    }

    /// <summary>
    /// Looks up a top-level window through FindWindow and, if one is found, posts WM_CLOSE to it
    /// without waiting.
    /// </summary>
    private static void KillMessageBox(object sender)
    {
        var ptr = FindWindow(null, "");
        if (ptr != IntPtr.Zero)
        {
            PostMessage(ptr, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);

            ((Timer)sender).Stop();
        }
    }
    // 取得MessageBox的Handle
    [DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Auto)]
    private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

    /// <summary>
    /// Used with WM_SETREDRAW to pause and resume painting of this form during resizing.
    /// </summary>
    [DllImport("user32", EntryPoint = "SendMessage")]
    private static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, IntPtr lParam);

    // 強制關閉
    [DllImport("user32.dll", EntryPoint = "PostMessage", CharSet = CharSet.Auto)]
    public static extern int PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

    /// <summary>
    /// Standard Win32 message that asks a window to close.
    /// </summary>
    public const int WM_CLOSE = 0x0010;
    /// <summary>
    /// Standard Win32 message; wParam 0 stops a window from redrawing and 1 lets it redraw again.
    /// </summary>
    private const int WM_SETREDRAW = 0x000B;
    #endregion

    /// <summary>
    /// Disposed, when present, before a device read and when the device is removed.
    /// </summary>
    private readonly Send_Email frmShowWarning;

    # region    启动设备
    /// <summary>
    /// 启动设备
    /// </summary>
    private void ShowDeviceSetup(string devicePassword)
    {
        // The device password is stored in the StructModel singleton first, so whichever settings
        // page opens can read it.
        BluetoothSettings usercontrol;
        WifiGsmSettings usercontrol2;
        var sm = Meltetix.API.StructModel.Instance();
        sm.PassWord = devicePassword;
        // The product ID read into StructModel picks the page. 1026 to 1030 open the
        // BluetoothSettings page. 1003, 1004 and 1100 open WifiGsmSettings with the password. Any
        // other ID gets the generic configuration page.
        switch (sm.Devproid_pu32)
        {
            case 1026:
            case 1027:
            case 1028:
            case 1029:
            case 1030:
                usercontrol = new BluetoothSettings() { Dock = DockStyle.Fill, PasswordChange = Password };
                pnlContainer.Controls.Add(usercontrol);
                break;
            case 1003: //WIFI
            case 1004: //GPRS
            case 1100:
                usercontrol2 = new WifiGsmSettings(devicePassword) { Dock = DockStyle.Fill, PasswordChange = Password };
                pnlContainer.Controls.Add(usercontrol2);
                break;
            default:
                // Only this branch goes through AcTionUserControl. The other two branches add
                // their page to the host directly, without disposing what is there.
                AcTionUserControl(Meltetix.WriteLog.UserControlControl.Configuration_information, new Meltetix.Forms.Setting.Base());
                break;
        }
    }
    # endregion
    #region 默认实现
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
        // The tray icon is disposed after the base class, so it is removed even when components is
        // null.
        this.notifyIcon1.Dispose();
    }

    #region  FrmMain组件设计器生成的代码

    /// <summary>
    /// 设计器支持所需的方法 - 不要
    /// 使用代码编辑器修改此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
        this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
        this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.tsmlShowMainForm = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmlHidnMainForm = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmlExit = new System.Windows.Forms.ToolStripMenuItem();
        this.panel1 = new System.Windows.Forms.Panel();
        this.label3 = new System.Windows.Forms.Label();
        this.groupBox2 = new System.Windows.Forms.GroupBox();
        this.label2 = new System.Windows.Forms.Label();
        this.label1 = new System.Windows.Forms.Label();
        this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripButton1 = new System.Windows.Forms.ToolStripLabel();
        this.toolStrip1 = new System.Windows.Forms.ToolStrip();
        this.tlsn_ReadData = new System.Windows.Forms.ToolStripButton();
        this.btn_set_device = new System.Windows.Forms.ToolStripButton();
        this.btn_outline = new System.Windows.Forms.ToolStripButton();
        this.btn_history = new System.Windows.Forms.ToolStripButton();
        this.btn_chart = new System.Windows.Forms.ToolStripButton();
        this.btn_audit_track = new System.Windows.Forms.ToolStripButton();
        this.tsbtn_userinfo = new System.Windows.Forms.ToolStripButton();
        this.btn_Import = new System.Windows.Forms.ToolStripButton();
        this.btn_send_email = new System.Windows.Forms.ToolStripButton();
        this.btn_setting = new System.Windows.Forms.ToolStripButton();
        this.btn_about = new System.Windows.Forms.ToolStripButton();
        this.btn_exit = new System.Windows.Forms.ToolStripButton();
        this.pnlContainer = new Meltetix.Controls.MyPanel();
        this.contextMenuStrip1.SuspendLayout();
        this.panel1.SuspendLayout();
        this.toolStrip1.SuspendLayout();
        this.SuspendLayout();
        //notifyIcon1
        this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
        resources.ApplyResources(this.notifyIcon1, "notifyIcon1");
        //contextMenuStrip1
        this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
        this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmlShowMainForm,
            this.tsmlHidnMainForm,
            this.tsmlExit});
        this.contextMenuStrip1.Name = "contextMenuStrip1";
        resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
        //tsmlShowMainForm
        this.tsmlShowMainForm.Name = "tsmlShowMainForm";
        resources.ApplyResources(this.tsmlShowMainForm, "tsmlShowMainForm");
        //tsmlHidnMainForm
        this.tsmlHidnMainForm.Name = "tsmlHidnMainForm";
        resources.ApplyResources(this.tsmlHidnMainForm, "tsmlHidnMainForm");
        //tsmlExit
        this.tsmlExit.Name = "tsmlExit";
        resources.ApplyResources(this.tsmlExit, "tsmlExit");
        //panel1
        this.panel1.BackColor = System.Drawing.Color.White;
        this.panel1.Controls.Add(this.label3);
        this.panel1.Controls.Add(this.groupBox2);
        this.panel1.Controls.Add(this.label2);
        this.panel1.Controls.Add(this.label1);
        resources.ApplyResources(this.panel1, "panel1");
        this.panel1.Name = "panel1";
        // label3
        resources.ApplyResources(this.label3, "label3");
        this.label3.Name = "label3";
        // groupBox2
        resources.ApplyResources(this.groupBox2, "groupBox2");
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.TabStop = false;
        //label2
        resources.ApplyResources(this.label2, "label2");
        this.label2.Name = "label2";
        //label1
        resources.ApplyResources(this.label1, "label1");
        this.label1.Name = "label1";
        //toolStripSeparator3
        this.toolStripSeparator3.Name = "toolStripSeparator3";
        resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
        //toolStripSeparator4
        this.toolStripSeparator4.Name = "toolStripSeparator4";
        resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
        //toolStripSeparator1
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
        //toolStripButton1
        this.toolStripButton1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
        this.toolStripButton1.Name = "toolStripButton1";
        //toolStrip1
        resources.ApplyResources(this.toolStrip1, "toolStrip1");
        this.toolStrip1.BackColor = System.Drawing.Color.White;
        this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
        this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlsn_ReadData,
            this.btn_set_device,
            this.btn_outline,
            this.toolStripSeparator3,
            this.btn_history,
            this.btn_chart,
            this.btn_audit_track,
            this.tsbtn_userinfo,
            this.btn_Import,
            this.btn_send_email,
            this.toolStripSeparator4,
            this.btn_setting,
            this.toolStripSeparator1,
            this.btn_about,
            this.btn_exit,
            this.toolStripButton1});
        this.toolStrip1.Name = "toolStrip1";
        this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ToolStrip1_ItemClicked);
        //tlsn_ReadData
        this.tlsn_ReadData.Image = global::Meltetix.Properties.Resources.duqushuju;
        resources.ApplyResources(this.tlsn_ReadData, "tlsn_ReadData");
        this.tlsn_ReadData.Margin = new System.Windows.Forms.Padding(0, 1, 0, 60);
        this.tlsn_ReadData.MergeAction = System.Windows.Forms.MergeAction.Remove;
        this.tlsn_ReadData.Name = "tlsn_ReadData";
        this.tlsn_ReadData.Click += new System.EventHandler(this.Tlsn_ReadData_Click);
        //btn_set_device
        this.btn_set_device.Image = global::Meltetix.Properties.Resources.xitongpeiz;
        resources.ApplyResources(this.btn_set_device, "btn_set_device");
        this.btn_set_device.Name = "btn_set_device";
        this.btn_set_device.Click += new System.EventHandler(this.Btn_set_device_Click);
        //btn_outline
        this.btn_outline.Image = global::Meltetix.Properties.Resources.shebeixinx;
        resources.ApplyResources(this.btn_outline, "btn_outline");
        this.btn_outline.Name = "btn_outline";
        this.btn_outline.Click += new System.EventHandler(this.BtnSummary_Click);
        //btn_history
        this.btn_history.Image = global::Meltetix.Properties.Resources.lishihuju;
        resources.ApplyResources(this.btn_history, "btn_history");
        this.btn_history.Margin = new System.Windows.Forms.Padding(0, 1, 0, 10);
        this.btn_history.Name = "btn_history";
        this.btn_history.Click += new System.EventHandler(this.Btn_history_Click);
        //btn_chart
        this.btn_chart.Image = global::Meltetix.Properties.Resources.dsfdsfd;
        resources.ApplyResources(this.btn_chart, "btn_chart");
        this.btn_chart.Name = "btn_chart";
        this.btn_chart.Click += new System.EventHandler(this.BtnChart_Click);
        //btn_audit_track
        this.btn_audit_track.Image = global::Meltetix.Properties.Resources.zuizhui;
        resources.ApplyResources(this.btn_audit_track, "btn_audit_track");
        this.btn_audit_track.Name = "btn_audit_track";
        this.btn_audit_track.Click += new System.EventHandler(this.Btn_audit_track_Click);
        //tsbtn_userinfo
        this.tsbtn_userinfo.Image = global::Meltetix.Properties.Resources.xinx;
        resources.ApplyResources(this.tsbtn_userinfo, "tsbtn_userinfo");
        this.tsbtn_userinfo.Name = "tsbtn_userinfo";
        this.tsbtn_userinfo.Click += new System.EventHandler(this.Tsbtn_userinfo_Click_1);
        //btn_Import
        this.btn_Import.Image = global::Meltetix.Properties.Resources.daori;
        resources.ApplyResources(this.btn_Import, "btn_Import");
        this.btn_Import.Name = "btn_Import";
        this.btn_Import.Click += (s, e) => { Btn_history_Click(s, e); ((Meltetix.Forms.Other.FrmHistoricalData)pnlContainer.Controls[0]).ImportRecord(s, e); };
        //btn_send_email
        this.btn_send_email.Image = global::Meltetix.Properties.Resources.fasoingjianj;
        resources.ApplyResources(this.btn_send_email, "btn_send_email");
        this.btn_send_email.Name = "btn_send_email";
        this.btn_send_email.Click += new System.EventHandler(this.Btn_send_email_Click);
        //btn_setting
        this.btn_setting.Image = global::Meltetix.Properties.Resources.fdsfdsfds;
        resources.ApplyResources(this.btn_setting, "btn_setting");
        this.btn_setting.Name = "btn_setting";
        this.btn_setting.Click += new System.EventHandler(this.Btn_setting_Click);
        //btn_about
        this.btn_about.Image = global::Meltetix.Properties.Resources.xitong;
        resources.ApplyResources(this.btn_about, "btn_about");
        this.btn_about.Name = "btn_about";
        this.btn_about.Click += new System.EventHandler(this.Btn_about_Click);
        //btn_exit
        this.btn_exit.Image = global::Meltetix.Properties.Resources.tuichu;
        resources.ApplyResources(this.btn_exit, "btn_exit");
        this.btn_exit.Name = "btn_exit";
        this.btn_exit.Click += new System.EventHandler(this.Btn_exit_Click);
        //pnlContainer
        resources.ApplyResources(this.pnlContainer, "pnlContainer");
        this.pnlContainer.Name = "pnlContainer";
        //FrmMain
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        this.Controls.Add(this.pnlContainer);
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.toolStrip1);
        this.Cursor = System.Windows.Forms.Cursors.Hand;
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Name = "FrmMain";
        this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
        this.Load += new System.EventHandler(this.FrmMain_Load);
        this.ResizeEnd += new System.EventHandler(this.FrmMain_ResizeEnd);
        this.Resize += new System.EventHandler(this.FrmMain_Resize);
        this.contextMenuStrip1.ResumeLayout(false);
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.toolStrip1.ResumeLayout(false);
        this.toolStrip1.PerformLayout();
        this.ResumeLayout(false);

    }

    /// <summary>
    /// Tray icon with the show/hide/exit menu; visible only while minimized.
    /// </summary>
    private NotifyIcon notifyIcon1;
    private ContextMenuStrip contextMenuStrip1;
    private ToolStripMenuItem tsmlShowMainForm;
    private ToolStripMenuItem tsmlExit;
    private ToolStripMenuItem tsmlHidnMainForm;
    /// <summary>
    /// Host panel for the active page; every toolbar action replaces its contents.
    /// </summary>
    private MyPanel pnlContainer;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.GroupBox groupBox2;
    private Label label3;
    private ToolStripButton tlsn_ReadData;
    private System.Windows.Forms.ToolStripButton btn_set_device;
    private System.Windows.Forms.ToolStripButton btn_outline;
    private ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripButton btn_history;
    private System.Windows.Forms.ToolStripButton btn_chart;
    private System.Windows.Forms.ToolStripButton btn_audit_track;
    private ToolStripButton btn_Import;
    private System.Windows.Forms.ToolStripButton btn_send_email;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripButton tsbtn_userinfo;
    private System.Windows.Forms.ToolStripButton btn_setting;
    private ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton btn_about;
    private System.Windows.Forms.ToolStripButton btn_exit;
    /// <summary>
    /// Right-aligned label on the toolbar, hidden together with the FDA buttons when that module is
    /// off.
    /// </summary>
    private System.Windows.Forms.ToolStripLabel toolStripButton1;
    private System.Windows.Forms.ToolStrip toolStrip1;
    #endregion
    #endregion

    /// <summary>
    /// Disposed alongside Mytime2 when a read starts or the device is removed.
    /// </summary>
    private readonly Timer Zltimer = new Timer();

    /// <summary>
    /// Called on the UI thread after a USB remove event. It treats the device as gone when no
    /// device bits are set, the serial number is empty, or it differs from the loaded device's.
    /// </summary>
    private void CheckDeviceRemoved()
    {
        //检查设备是否正确移除
        STRUCT_DEVSTA ls_DEVSTA;
        ls_DEVSTA = new STRUCT_DEVSTA();
        SCSI.Dev_getdevsta(ref ls_DEVSTA);
        STRUCT_SETFORMAT st_setformat;
        st_setformat = new STRUCT_SETFORMAT();
        SCSI.Get_format(ref st_setformat, ls_DEVSTA);
        MeltetixDevice device = SR.DeviceInfo;
        // The serial number is cut at the first NUL, so zero padding does not break the
        // comparison.
        string s1 = Encoding.Default.GetString(st_setformat.sn_pu8).Replace("\\0", "");
        s1 = s1.Split('\0')[0];
        if (ls_DEVSTA.Mdevbits_u8 == 0 || string.IsNullOrEmpty(s1) || s1 != device.sum_format.Sn_s)
        {
            // Re-arming USBEventWatcher lets the next insert start a read again.
            USBEventWatcher = true;
            Zltimer.Dispose();
            Mytime2.Dispose();
            if (frmShowWarning != null)
            {
                this.frmShowWarning.Dispose();
            }
            if (passwordInputBox != null)
            {
                this.passwordInputBox.Dispose();
            }

            // The report ID is cleared and the device buttons disabled, so no chart or setup can
            // open for a device that is gone.
            currParametersID = string.Empty;
            EnableFrmMain(true);
            Invoke(this.SEnabled, false);

            // The stored device info and the StructModel singleton are reset, so the next insert
            // compares against a blank serial number.
            SR.DeviceInfo = new MeltetixDevice();
                API.StructModel.Instance().InstanceDis();
        }
    }

    /// <summary>
    /// True while inserts are accepted. The insert handler sets it false once a device is taken,
    /// and CheckDeviceRemoved sets it true again.
    /// </summary>
    public bool USBEventWatcher = true;
    /// <summary>
    /// USB controller ID of the device taken at the last accepted insert; remove events are
    /// compared against it.
    /// </summary>
    public string USBID = String.Empty;
    /// <summary>
    /// True until the first insert is accepted, so before that any remove event runs the removal
    /// check.
    /// </summary>
    private bool isF = true;
    /// <summary>
    /// Stopped in the constructor and disposed before each read and on removal.
    /// </summary>
    private readonly Timer Mytime2 = new Timer();

    /// <summary>
    /// Short wait box shown before the device password prompt.
    /// </summary>
    private frmWaitingBox Formtoplevel;

    /// <summary>
    /// Password prompt kept as a field, so CheckDeviceRemoved can dispose it when the device is
    /// pulled out mid-entry.
    /// </summary>
    private FrmInuptBox passwordInputBox;

    /// <summary>
    /// The SEnabled target: it also resets label3 to the plain device text and empties the host, so
    /// calling it wipes the current page.
    /// </summary>
    private void SetDeviceButtonsEnabled(bool enabled)
    {
        btn_outline.Enabled=this.tlsn_ReadData.Enabled = btn_set_device.Enabled = enabled;
        label3.Text = FormExpansion.UITextLanguage("Device");
        ClearContainer();
    }


    /// <summary>
    /// Runs on the watcher's thread. It is ignored while the network check has failed, and it runs
    /// the removal check on the UI thread.
    /// </summary>
    private void UsbDeviceRemoved(object o, EventArrivedEventArgs ee)
    {
        if (!ExeclUtils.NetworkFailed)
        {
            // Once a device has been taken, only removals from that same controller are checked.
            if (isF || USBID == USB.WhoUSBControllerDevice(ee)[0].Antecedent)
            {
                Action j = CheckDeviceRemoved;
                this.Invoke(j);
            }
        }
    }

    private void UsbDeviceInserted(object o, EventArrivedEventArgs ee)
    {
        if (!ExeclUtils.NetworkFailed)
        {
            // Only one device is handled at a time: while USBEventWatcher is false, further
            // inserts are ignored.
            if (USBEventWatcher)
            {
                //检查读取能读到正确SN 格式化和初始化过程中
                //检查设备是否正确插入
                STRUCT_DEVSTA ls_devsta;
                ls_devsta = new STRUCT_DEVSTA();
                SCSI.Dev_getdevsta(ref ls_devsta);
                STRUCT_SETFORMAT st_setformat;
                st_setformat = new STRUCT_SETFORMAT();
                SCSI.Get_format(ref st_setformat, ls_devsta);
                MeltetixDevice device = SR.DeviceInfo;
                string s1 = Encoding.Default.GetString(st_setformat.sn_pu8).Replace("\\0", "");
                s1 = s1.Split('\0')[0];
                // A read starts only when a device is present and its serial number differs from
                // the one already loaded, so reinserting the same device does not read it again.
                if (ls_devsta.Mdevbits_u8 != 0 && s1 != device.sum_format.Sn_s)
                {
                    ClearContainer();
                    // A short pause after clearing the host, before the read is queued.
                    Thread.Sleep(100);
                    // Blocks further inserts and records which controller this device came from,
                    // for the remove handler.
                    USBEventWatcher = false;
                    USBID = USB.WhoUSBControllerDevice(ee)[0].Antecedent;
                    isF = false;
                    // The read is queued to the UI thread through BeginInvoke inside
                    // Tlsn_ReadData_Click.
                    Tlsn_ReadData_Click(null, null);
                }
            }
        }
    }
}
}
