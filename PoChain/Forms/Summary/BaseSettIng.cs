/*
 * Shows a read-only summary of a data logger's device record from SR.DeviceInfo: identity, logging
 * settings and the alarm settings of each channel. The constructor builds the controls, then
 * DeviceInfo fills their values and adds one alarm-table row per channel. When the form loads,
 * Base_Load replaces the captions with resource strings chosen from the trimmed language setting.
 * The print handlers open a PDF through the shell's print verb. The export handler loads history
 * for FrmMain.currParametersID and passes it, with the default export paths, to a config_import
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Meltetix.API;
using Meltetix.Business;
using Meltetix.Controls;
using Meltetix.Forms.pda;
using Meltetix.Models;
using Meltetix.Tools;
using Meltetix.Utils;
using Control = System.Windows.Forms.Control;

namespace Meltetix.Forms.Summary
{
    public class BaseSettIng : Form
    {
        List<Parameters> allParameters = new List<Parameters>();
        List<Parameters> cloneParameters = new List<Parameters>();
        /// <summary>
        /// Holds the history table most recently loaded by btnExport_Click; it is replaced on each
        /// export.
        /// </summary>
        DataTable datagv;
        /// <summary>
        /// Business object that btnExport_Click uses to query device history.
        /// </summary>
        DeviceHistoryBll dhb = new DeviceHistoryBll();
        /// <summary>
        /// InitializeComponent must run before DeviceInfo, because DeviceInfo writes into controls
        /// that only exist after it runs. The window title is Chinese only on an exact match with
        /// the trimmed Simplified Chinese setting; any other language gets "facility".
        /// </summary>
        public BaseSettIng()
        {
            InitializeComponent();
            this.DeviceInfo();
            this.Text = LoginInfo.SystemSettings.Language.Trim() == "简体中文" ? "设备信息" : "facility";
        }
        #region 设备信息显示
        /// <summary>
        /// Reads SR.DeviceInfo once and formats each field into its control. Each call appends the
        /// channel rows to tlpnlAlarm again instead of replacing them, so a second call duplicates
        /// the alarm table.
        /// </summary>
        public void DeviceInfo()
        {
            MeltetixDevice deviceInfo = SR.DeviceInfo;
            this.ltxtSerialId.Value = deviceInfo.sum_format.Sn_s;
            // Adds the sample interval in seconds to midnight of year 1 and shows only the time of
            // day, e.g. 180 becomes "00:03:00". Intervals of a day or more show only the part past
            // whole days, e.g. 90000 becomes "01:00:00".
            this.ltxtInterval.Value = new DateTime(1, 1, 1, 0, 0, 0).AddSeconds(deviceInfo.sample_interval).ToString("HH:mm:ss");
            // The delay is shown as its number followed by "M", e.g. 5 becomes "5M".
            this.ltxtStartDelay.Value = deviceInfo.start_delay.ToString() + "M";
            this.ltxtTravelId.Value = deviceInfo.sum_set.Trip_no_s;
            this.tboxTravelDesc.Text = deviceInfo.sum_set.Trip_des_s;
            this.ltxtDeviceType.Value = deviceInfo.sum_format.Model_no_s;
            // Pads hours and minutes to two digits, e.g. time_zoneh 8 and time_zonem 0 give
            // "UTC+08:00".
            this.ltxtTimeZone.Value = "UTC+" + Convert.ToString(deviceInfo.time_zoneh).PadLeft(2, '0') + ":" + Convert.ToString(deviceInfo.time_zonem).PadLeft(2, '0');
            this.ltxtHardWareVersion.Value = string.Format("v{0}", deviceInfo.fw_ver);
            this.labelText6.Value = deviceInfo.sum_set.Title_s;
            this.ltxtCapacity.Value = deviceInfo.sample_points_max.ToString();
            // A null status shows "N/A". Otherwise the converted text has NUL characters trimmed
            // from both ends.
            this.ltxtDeviceStatus.Value = deviceInfo.device_status == null ? "N/A" : Meltetix.Foundation.Common.ToString(deviceInfo.device_status).Trim('\0');
            // Only a value of 0 counts as low battery; any other value shows "OK".
            this.ltxtBatteryStatus.Value = deviceInfo.bat_status == 0 ? "Low battery" : "OK";
            this.ltxtDataSum.Value = deviceInfo.sample_points.ToString();
            this.ltxtFirstPoint.Value = deviceInfo.start_time.ToString("yyyy-MM-dd HH:mm:ss");
            this.lblLastPoint.Value = deviceInfo.last_time.ToString("yyyy-MM-dd HH:mm:ss");
            // Uses the TimeSpan's parts, so Days is the whole-day count, e.g. 1.02:03:04 gives "1D
            // 2H 3M 4S".
            this.ltxtElapsedTime.Value = string.Format("{0}D {1}H {2}M {3}S", deviceInfo.elapsed_time.Days, deviceInfo.elapsed_time.Hours, deviceInfo.elapsed_time.Minutes, deviceInfo.elapsed_time.Seconds);
            // Builds a lookup key from the numeric mode, e.g. stop_mode 1 gives "stop_mode_1", and
            // shows the localized text for that key.
            this.ltxtStopModeSet.Value = FormExpansion.UITextLanguage(string.Format("stop_mode_{0}", deviceInfo.stop_mode));
            this.ltxtStartModeSet.Value = FormExpansion.UITextLanguage(string.Format("start_mode_{0}", deviceInfo.start_mode));
            // Starts at row 1 because row 0 of tlpnlAlarm holds the header labels placed by the
            // designer.
            int i = 1;
            foreach (var p in deviceInfo.Channels)
            {
                // Each channel gets a fixed 30-pixel row. The nine labels fill columns 0 to 8 in
                // header order: name, high limit, high alarm on/off, high delay, low limit, low
                // alarm on/off, low delay, unit and external probe.
                this.tlpnlAlarm.RowStyles.Add(new RowStyle(SizeType.Absolute, 30));
                this.tlpnlAlarm.Controls.Add(new Label() { Text = p.channel_name, TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill }, 0, i);
                this.tlpnlAlarm.Controls.Add(new Label() { Text = p.channel_set.alarmlimit_high_f.ToString(), TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill }, 1, i);
                // Convert.ToBoolean treats any nonzero flag as true, so 0 shows "No" and any other
                // value shows "Yes".
                this.tlpnlAlarm.Controls.Add(new Label() { Text = Convert.ToBoolean(p.channel_set.alarmtype_high_uc) ? FormExpansion.UITextLanguage("Yes") : FormExpansion.UITextLanguage("No"), TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill }, 2, i);
                this.tlpnlAlarm.Controls.Add(new Label() { Text = p.channel_set.alarmdelay_high_ul.ToString(), TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill }, 3, i);
                this.tlpnlAlarm.Controls.Add(new Label() { Text = p.channel_set.alarmlimit_low_f.ToString(), TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill }, 4, i);
                this.tlpnlAlarm.Controls.Add(new Label() { Text = Convert.ToBoolean(p.channel_set.alarmtype_low_uc) ? FormExpansion.UITextLanguage("Yes") : FormExpansion.UITextLanguage("No"), TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill }, 5, i);
                this.tlpnlAlarm.Controls.Add(new Label() { Text = p.channel_set.alarmdelay_low_ul.ToString(), TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill }, 6, i);
                this.tlpnlAlarm.Controls.Add(new Label() { Text = p.unit_name, TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill }, 7, i);
                this.tlpnlAlarm.Controls.Add(new Label() { Text = Convert.ToBoolean(p.channel_set.sensor_location_uc) ? FormExpansion.UITextLanguage("Yes") : FormExpansion.UITextLanguage("No"), TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill }, 8, i);
                i++;
                // RowCount starts at 2 in the designer, so after N channels it is N+2.
                this.tlpnlAlarm.RowCount++;//个数
            }



        }


        /// <summary>
        /// Sets fixed Chinese captions on the summary fields without checking the language setting
        /// or the resource classes that Base_Load uses.
        /// </summary>
        public void load()
        {
            this.lblDeviceInformation.Text = "设备信息";
            this.ltxtSerialId.Caption = "序列号";
            this.ltxtInterval.Caption = "记录间隔";
            this.ltxtBatteryStatus.Caption = "电池状态";
            this.ltxtStartDelay.Caption = "启动延时";
            this.ltxtTravelId.Caption = "行程编码";
            this.lblTravelDesc.Text = "行程描述";
            this.ltxtDeviceType.Caption = "设备名称";
            this.ltxtTimeZone.Caption = "时区";
            this.ltxtHardWareVersion.Caption = "固件版本号";
            this.ltxtCapacity.Caption = "容量";
            this.ltxtDataSum.Caption = "数据总数";
            this.ltxtStopModeSet.Caption = "停止模式（设置）";
            this.ltxtFirstPoint.Caption = "首记录时间";
            this.lblLastPoint.Caption = "尾记录时间";
            this.ltxtElapsedTime.Caption = "持续时间";

        }
        #endregion

        private void btnStop_Click(object sender, EventArgs e)
        {
            Meltetix.Tools.Message.ShowConfirm("确定要停止记录么？");
        }

        private void timer1_Tick(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Wired to the Load event in InitializeComponent, so it runs after the constructor has
        /// filled the values. It first applies the generic localization to the whole form, then
        /// overrides captions from the resource class that matches the trimmed language. Any other
        /// language keeps only the generic result.
        /// </summary>
        private void Base_Load(object sender, EventArgs e)
        {
            FormExpansion.UITextLanguage(this);
            #region 语言
            if (LoginInfo.SystemSettings.Language.Trim() == "简体中文")
            {
                this.lblDeviceInformation.Text = Resourcecn.lblDeviceInformation;
                this.ltxtSerialId.Caption = Resourcecn.ltxtSerialId;
                this.ltxtInterval.Caption = Resourcecn.ltxtInterval;
                this.ltxtBatteryStatus.Caption = Resourcecn.ltxtBatteryStatus;
                this.ltxtStartDelay.Caption = Resourcecn.ltxtStartDelay;
                this.ltxtTravelId.Caption = Resourcecn.ltxtTravelId;
                this.lblTravelDesc.Text = Resourcecn.lblTravelDesc;
                this.ltxtDeviceType.Caption = Resourcecn.ltxtDeviceType;
                this.ltxtTimeZone.Caption = Resourcecn.ltxtTimeZone;
                this.ltxtHardWareVersion.Caption = Resourcecn.ltxtHardWareVersion;
                this.ltxtCapacity.Caption = Resourcecn.ltxtCapacity;
                this.ltxtFirstPoint.Caption = Resourcecn.ltxtFirstPoint;
                this.lblLastPoint.Caption = Resourcecn.lblLastPoint;
                this.ltxtStopModeSet.Caption = Resourcecn.ltxtStopModeSet;
                this.ltxtElapsedTime.Caption = Resourcecn.ltxtElapsedTime;
                this.ltxtDataSum.Caption = Resourcecn.ltxtDataSum;
                this.btnStop.Text = Resourcecn.btnStop;
                this.btnDownShadowData.Text = Resourcecn.btnDownShadowData;
                this.btnParameter.Text = Resourcecn.btnParameter;
                this.lbAlarmZone.Text = Resourcecn.lbAlarmZone;
                this.lblLoggingSummary.Text = Resourcecn.lblLoggingSummary;
            }
            // The English branch also sets captions for device status, report title and start
            // mode, which the Chinese branch leaves as earlier steps set them.
            if (LoginInfo.SystemSettings.Language.Trim() == "English")
            {
                this.ltxtDeviceStatus.Caption = Resourceen.ltxtDeviceStatus;
                this.lblDeviceInformation.Text = Resourceen.lblDeviceInformation;
                this.ltxtSerialId.Caption = Resourceen.ltxtSerialId;
                this.ltxtInterval.Caption = Resourceen.ltxtInterval;
                this.ltxtBatteryStatus.Caption = Resourceen.ltxtBatteryStatus;
                this.ltxtStartDelay.Caption = Resourceen.ltxtStartDelay;
                this.ltxtTravelId.Caption = Resourceen.ltxtTravelId;
                this.lblTravelDesc.Text = Resourceen.lblTravelDesc;
                this.ltxtDeviceType.Caption = Resourceen.ltxtDeviceType;
                this.ltxtTimeZone.Caption = Resourceen.ltxtTimeZone;
                this.ltxtHardWareVersion.Caption = Resourceen.ltxtHardWareVersion;
                this.ltxtCapacity.Caption = Resourceen.ltxtCapacity;
                this.ltxtFirstPoint.Caption = Resourceen.ltxtFirstPoint;
                this.lblLastPoint.Caption = Resourceen.lblLastPoint;
                this.ltxtStopModeSet.Caption = Resourceen.ltxtStopModeSet;
                this.ltxtElapsedTime.Caption = Resourceen.ltxtElapsedTime;
                this.ltxtDataSum.Caption = Resourceen.ltxtDataSum;
                this.btnStop.Text = Resourceen.btnStop;
                this.btnDownShadowData.Text = Resourceen.btnDownShadowData;
                this.btnParameter.Text = Resourceen.btnParameter;
                this.labelText6.Caption = Resourceen.lblReportTitle;
                this.lbAlarmZone.Text = Resourceen.lbAlarmZone;
                this.lblLoggingSummary.Text = Resourceen.lblLoggingSummary;
                this.ltxtStartModeSet.Caption = Resourceen.ltxtStartModeSet;
            }
            #endregion

        }



        private void btnreport_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Hands printing to whatever application the shell associates with the file, so
        /// UseShellExecute must stay true for the "print" verb to apply. The PrintDocument is
        /// created only to read the default printer's name, which is passed in the arguments with
        /// the file path in quotes.
        /// </summary>
        private void pdfPrint(string filePath)
        {
            System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();

            System.Diagnostics.Process printProcess = new System.Diagnostics.Process();
            System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo();
            info.CreateNoWindow = true;
            info.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            info.UseShellExecute = true;
            info.FileName = filePath;
            info.Verb = "print";
            info.Arguments = "/p /h \"" + filePath + "\" \"" + pd.PrinterSettings.PrinterName + "\"";

            printProcess.StartInfo = info;
            printProcess.Start();
            // Blocks the UI thread until the launched process exits.
            printProcess.WaitForExit();
        }

        /// <summary>
        /// Prints only when the dialog returns OK; cancelling does nothing.
        /// </summary>
        private void btn_print_Click(object sender, EventArgs e)
        {
            var openfile = new OpenFileDialog()
            {
                Filter = "File(*.pdf)|*.pdf"
            };
            if (openfile.ShowDialog() == DialogResult.OK)
            {
                this.pdfPrint(openfile.FileName);
            }
        }




        private void Exportt_Click(object sender, EventArgs e)
        {
        }




        /// <summary>
        /// Behaves the same as btn_print_Click: choose a PDF, then print it through pdfPrint.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            var openfile = new OpenFileDialog()
            {
                Filter = "File(*.pdf)|*.pdf"
            };
            if (openfile.ShowDialog() == DialogResult.OK)
            {
                this.pdfPrint(openfile.FileName);
            }
        }

        /// <summary>
        /// Loads the history table for the parameter set currently selected in FrmMain, keeps it in
        /// datagv, and shows the export dialog modally with the default export paths.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            datagv = dhb.GetHistoryInfo(FrmMain.currParametersID, true);
            Dictionary<string, string> dic = Savexmlfile.GetDefaultExportPaths();
            new config_import(datagv, dic).ShowDialog();
        }





        /// <summary>
        /// Same PDF choose-and-print flow as the other print handlers.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            var openfile = new OpenFileDialog()
            {
                Filter = "File(*.pdf)|*.pdf"
            };
            if (openfile.ShowDialog() == DialogResult.OK)
            {
                this.pdfPrint(openfile.FileName);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer container for components that need disposal; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the container only on an explicit dispose, not during finalization, then lets
        /// the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two group boxes docked at the top, each holding a 5-column, 2-row table of
        /// caption/value controls. Below them is the 9-column alarm table with its header row,
        /// followed by three buttons that start hidden. Layout is suspended while the controls are
        /// added and resumed at the end. The Load handler is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblDeviceInformation = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ltxtSerialId = new Meltetix.Controls.LabelText();
            this.ltxtDeviceType = new Meltetix.Controls.LabelText();
            this.ltxtTimeZone = new Meltetix.Controls.LabelText();
            this.ltxtTravelId = new Meltetix.Controls.LabelText();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tboxTravelDesc = new System.Windows.Forms.TextBox();
            this.lblTravelDesc = new System.Windows.Forms.Label();
            this.labelText6 = new Meltetix.Controls.LabelText();
            this.ltxtHardWareVersion = new Meltetix.Controls.LabelText();
            this.ltxtDeviceStatus = new Meltetix.Controls.LabelText();
            this.ltxtBatteryStatus = new Meltetix.Controls.LabelText();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblLoggingSummary = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.ltxtCapacity = new Meltetix.Controls.LabelText();
            this.ltxtDataSum = new Meltetix.Controls.LabelText();
            this.ltxtFirstPoint = new Meltetix.Controls.LabelText();
            this.lblLastPoint = new Meltetix.Controls.LabelText();
            this.ltxtElapsedTime = new Meltetix.Controls.LabelText();
            this.ltxtInterval = new Meltetix.Controls.LabelText();
            this.ltxtStopModeSet = new Meltetix.Controls.LabelText();
            this.ltxtStartModeSet = new Meltetix.Controls.LabelText();
            this.ltxtStartDelay = new Meltetix.Controls.LabelText();
            this.tlpnlAlarm = new System.Windows.Forms.TableLayoutPanel();
            this.lbAlarmZone = new System.Windows.Forms.Label();
            this.lblLimitH = new System.Windows.Forms.Label();
            this.lblLimitL = new System.Windows.Forms.Label();
            this.lblAccumulation2 = new System.Windows.Forms.Label();
            this.lblAlarmDelayL = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblAccumulation1 = new System.Windows.Forms.Label();
            this.lblAlarmDelayH = new System.Windows.Forms.Label();
            this.lblExt_e = new System.Windows.Forms.Label();
            this.btnParameter = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnDownShadowData = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tlpnlAlarm.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblDeviceInformation);
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1039, 120);
            this.groupBox1.TabIndex = 91;
            this.groupBox1.TabStop = false;
            // 
            // lblDeviceInformation
            // 
            this.lblDeviceInformation.AutoSize = true;
            this.lblDeviceInformation.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDeviceInformation.ForeColor = System.Drawing.Color.DarkGray;
            this.lblDeviceInformation.Location = new System.Drawing.Point(6, 0);
            this.lblDeviceInformation.Name = "lblDeviceInformation";
            this.lblDeviceInformation.Size = new System.Drawing.Size(55, 15);
            this.lblDeviceInformation.TabIndex = 39;
            this.lblDeviceInformation.Text = "设备信息";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.Controls.Add(this.ltxtSerialId, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ltxtDeviceType, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.ltxtTimeZone, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ltxtTravelId, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelText6, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.ltxtHardWareVersion, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.ltxtDeviceStatus, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.ltxtBatteryStatus, 2, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 17);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1033, 100);
            this.tableLayoutPanel1.TabIndex = 83;
            // 
            // ltxtSerialId
            // 
            this.ltxtSerialId.Caption = "序列号";
            this.ltxtSerialId.Location = new System.Drawing.Point(3, 3);
            this.ltxtSerialId.Name = "ltxtSerialId";
            this.ltxtSerialId.Padding = new System.Windows.Forms.Padding(0, 0, 45, 0);
            this.ltxtSerialId.Size = new System.Drawing.Size(181, 36);
            this.ltxtSerialId.TabIndex = 44;
            this.ltxtSerialId.Value = "190225PDF0000662";
            // 
            // ltxtDeviceType
            // 
            this.ltxtDeviceType.Caption = "设备型号";
            this.ltxtDeviceType.Location = new System.Drawing.Point(209, 3);
            this.ltxtDeviceType.Name = "ltxtDeviceType";
            this.ltxtDeviceType.Padding = new System.Windows.Forms.Padding(0, 0, 45, 0);
            this.ltxtDeviceType.Size = new System.Drawing.Size(181, 36);
            this.ltxtDeviceType.TabIndex = 64;
            this.ltxtDeviceType.Value = "PDF-T";
            // 
            // ltxtTimeZone
            // 
            this.ltxtTimeZone.Caption = "时区";
            this.ltxtTimeZone.Location = new System.Drawing.Point(3, 53);
            this.ltxtTimeZone.Name = "ltxtTimeZone";
            this.ltxtTimeZone.Padding = new System.Windows.Forms.Padding(0, 0, 45, 0);
            this.ltxtTimeZone.Size = new System.Drawing.Size(181, 36);
            this.ltxtTimeZone.TabIndex = 65;
            this.ltxtTimeZone.Value = "CST";
            // 
            // ltxtTravelId
            // 
            this.ltxtTravelId.Caption = "行程编码";
            this.ltxtTravelId.Location = new System.Drawing.Point(621, 3);
            this.ltxtTravelId.Name = "ltxtTravelId";
            this.ltxtTravelId.Padding = new System.Windows.Forms.Padding(0, 0, 45, 0);
            this.ltxtTravelId.Size = new System.Drawing.Size(181, 36);
            this.ltxtTravelId.TabIndex = 58;
            this.ltxtTravelId.Value = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tboxTravelDesc);
            this.panel1.Controls.Add(this.lblTravelDesc);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(824, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.tableLayoutPanel1.SetRowSpan(this.panel1, 2);
            this.panel1.Size = new System.Drawing.Size(209, 100);
            this.panel1.TabIndex = 43;
            // 
            // tboxTravelDesc
            // 
            this.tboxTravelDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tboxTravelDesc.Enabled = false;
            this.tboxTravelDesc.Location = new System.Drawing.Point(3, 19);
            this.tboxTravelDesc.Multiline = true;
            this.tboxTravelDesc.Name = "tboxTravelDesc";
            this.tboxTravelDesc.ReadOnly = true;
            this.tboxTravelDesc.Size = new System.Drawing.Size(200, 77);
            this.tboxTravelDesc.TabIndex = 1;
            this.tboxTravelDesc.Text = "PDF Data Logger";
            // 
            // lblTravelDesc
            // 
            this.lblTravelDesc.AutoSize = true;
            this.lblTravelDesc.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTravelDesc.Location = new System.Drawing.Point(4, 4);
            this.lblTravelDesc.Name = "lblTravelDesc";
            this.lblTravelDesc.Size = new System.Drawing.Size(53, 12);
            this.lblTravelDesc.TabIndex = 0;
            this.lblTravelDesc.Text = "行程描述";
            // 
            // labelText6
            // 
            this.labelText6.Caption = "标题";
            this.labelText6.Location = new System.Drawing.Point(621, 53);
            this.labelText6.Name = "labelText6";
            this.labelText6.Padding = new System.Windows.Forms.Padding(0, 0, 45, 0);
            this.labelText6.Size = new System.Drawing.Size(181, 36);
            this.labelText6.TabIndex = 58;
            this.labelText6.Value = "";
            // 
            // ltxtHardWareVersion
            // 
            this.ltxtHardWareVersion.Caption = "固件版本号";
            this.ltxtHardWareVersion.Location = new System.Drawing.Point(209, 53);
            this.ltxtHardWareVersion.Name = "ltxtHardWareVersion";
            this.ltxtHardWareVersion.Padding = new System.Windows.Forms.Padding(0, 0, 45, 0);
            this.ltxtHardWareVersion.Size = new System.Drawing.Size(181, 36);
            this.ltxtHardWareVersion.TabIndex = 66;
            this.ltxtHardWareVersion.Value = "V2.9";
            // 
            // ltxtDeviceStatus
            // 
            this.ltxtDeviceStatus.Caption = "设备状态";
            this.ltxtDeviceStatus.Location = new System.Drawing.Point(415, 3);
            this.ltxtDeviceStatus.Name = "ltxtDeviceStatus";
            this.ltxtDeviceStatus.Padding = new System.Windows.Forms.Padding(0, 0, 45, 0);
            this.ltxtDeviceStatus.Size = new System.Drawing.Size(181, 36);
            this.ltxtDeviceStatus.TabIndex = 57;
            this.ltxtDeviceStatus.Value = "启动";
            // 
            // ltxtBatteryStatus
            // 
            this.ltxtBatteryStatus.Caption = "电池状态";
            this.ltxtBatteryStatus.Location = new System.Drawing.Point(415, 53);
            this.ltxtBatteryStatus.Name = "ltxtBatteryStatus";
            this.ltxtBatteryStatus.Padding = new System.Windows.Forms.Padding(0, 0, 45, 0);
            this.ltxtBatteryStatus.Size = new System.Drawing.Size(181, 36);
            this.ltxtBatteryStatus.TabIndex = 57;
            this.ltxtBatteryStatus.Value = "启动";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblLoggingSummary);
            this.groupBox2.Controls.Add(this.tableLayoutPanel2);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 120);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(1039, 105);
            this.groupBox2.TabIndex = 92;
            this.groupBox2.TabStop = false;
            // 
            // lblLoggingSummary
            // 
            this.lblLoggingSummary.AutoSize = true;
            this.lblLoggingSummary.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoggingSummary.ForeColor = System.Drawing.Color.Gray;
            this.lblLoggingSummary.Location = new System.Drawing.Point(6, -2);
            this.lblLoggingSummary.Name = "lblLoggingSummary";
            this.lblLoggingSummary.Size = new System.Drawing.Size(55, 15);
            this.lblLoggingSummary.TabIndex = 53;
            this.lblLoggingSummary.Text = "记录信息";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel2.Controls.Add(this.ltxtCapacity, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.ltxtDataSum, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.ltxtFirstPoint, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblLastPoint, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.ltxtElapsedTime, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.ltxtInterval, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.ltxtStopModeSet, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.ltxtStartModeSet, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.ltxtStartDelay, 4, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 17);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1033, 85);
            this.tableLayoutPanel2.TabIndex = 84;
            // 
            // ltxtCapacity
            // 
            this.ltxtCapacity.Caption = "容量";
            this.ltxtCapacity.Location = new System.Drawing.Point(3, 3);
            this.ltxtCapacity.Name = "ltxtCapacity";
            this.ltxtCapacity.Padding = new System.Windows.Forms.Padding(0, 0, 45, 0);
            this.ltxtCapacity.Size = new System.Drawing.Size(181, 36);
            this.ltxtCapacity.TabIndex = 16;
            this.ltxtCapacity.Value = "8640";
            // 
            // ltxtDataSum
            // 
            this.ltxtDataSum.Caption = "数据总数";
            this.ltxtDataSum.Location = new System.Drawing.Point(3, 45);
            this.ltxtDataSum.Name = "ltxtDataSum";
            this.ltxtDataSum.Padding = new System.Windows.Forms.Padding(0, 0, 45, 0);
            this.ltxtDataSum.Size = new System.Drawing.Size(181, 37);
            this.ltxtDataSum.TabIndex = 0;
            this.ltxtDataSum.Value = "968";
            // 
            // ltxtFirstPoint
            // 
            this.ltxtFirstPoint.Caption = "开始时间";
            this.ltxtFirstPoint.Location = new System.Drawing.Point(209, 3);
            this.ltxtFirstPoint.Name = "ltxtFirstPoint";
            this.ltxtFirstPoint.Padding = new System.Windows.Forms.Padding(0, 0, 45, 0);
            this.ltxtFirstPoint.Size = new System.Drawing.Size(181, 36);
            this.ltxtFirstPoint.TabIndex = 2;
            this.ltxtFirstPoint.Value = "19-02-25 08:06:25";
            // 
            // lblLastPoint
            // 
            this.lblLastPoint.Caption = "结束时间";
            this.lblLastPoint.Location = new System.Drawing.Point(209, 45);
            this.lblLastPoint.Name = "lblLastPoint";
            this.lblLastPoint.Padding = new System.Windows.Forms.Padding(0, 0, 45, 0);
            this.lblLastPoint.Size = new System.Drawing.Size(181, 37);
            this.lblLastPoint.TabIndex = 3;
            this.lblLastPoint.Value = "";
            // 
            // ltxtElapsedTime
            // 
            this.ltxtElapsedTime.Caption = "持续时间";
            this.ltxtElapsedTime.Location = new System.Drawing.Point(415, 3);
            this.ltxtElapsedTime.Name = "ltxtElapsedTime";
            this.ltxtElapsedTime.Padding = new System.Windows.Forms.Padding(0, 0, 45, 0);
            this.ltxtElapsedTime.Size = new System.Drawing.Size(181, 36);
            this.ltxtElapsedTime.TabIndex = 4;
            this.ltxtElapsedTime.Value = "";
            // 
            // ltxtInterval
            // 
            this.ltxtInterval.Caption = "记录间隔";
            this.ltxtInterval.Location = new System.Drawing.Point(415, 45);
            this.ltxtInterval.Name = "ltxtInterval";
            this.ltxtInterval.Padding = new System.Windows.Forms.Padding(0, 0, 45, 0);
            this.ltxtInterval.Size = new System.Drawing.Size(181, 36);
            this.ltxtInterval.TabIndex = 45;
            this.ltxtInterval.Value = "0:3:0";
            // 
            // ltxtStopModeSet
            // 
            this.ltxtStopModeSet.Caption = "停止模式";
            this.ltxtStopModeSet.Location = new System.Drawing.Point(621, 45);
            this.ltxtStopModeSet.Name = "ltxtStopModeSet";
            this.ltxtStopModeSet.Padding = new System.Windows.Forms.Padding(0, 0, 45, 0);
            this.ltxtStopModeSet.Size = new System.Drawing.Size(181, 35);
            this.ltxtStopModeSet.TabIndex = 17;
            this.ltxtStopModeSet.Value = "N/A";
            // 
            // ltxtStartModeSet
            // 
            this.ltxtStartModeSet.Caption = "开始模式";
            this.ltxtStartModeSet.Location = new System.Drawing.Point(621, 3);
            this.ltxtStartModeSet.Name = "ltxtStartModeSet";
            this.ltxtStartModeSet.Padding = new System.Windows.Forms.Padding(0, 0, 45, 0);
            this.ltxtStartModeSet.Size = new System.Drawing.Size(181, 35);
            this.ltxtStartModeSet.TabIndex = 17;
            this.ltxtStartModeSet.Value = "N/A";
            // 
            // ltxtStartDelay
            // 
            this.ltxtStartDelay.Caption = "启动延时";
            this.ltxtStartDelay.Location = new System.Drawing.Point(827, 3);
            this.ltxtStartDelay.Name = "ltxtStartDelay";
            this.ltxtStartDelay.Padding = new System.Windows.Forms.Padding(0, 0, 45, 0);
            this.ltxtStartDelay.Size = new System.Drawing.Size(181, 36);
            this.ltxtStartDelay.TabIndex = 59;
            this.ltxtStartDelay.Value = "0.0";
            // 
            // tlpnlAlarm
            // 
            this.tlpnlAlarm.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Outset;
            this.tlpnlAlarm.ColumnCount = 9;
            this.tlpnlAlarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpnlAlarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpnlAlarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpnlAlarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpnlAlarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpnlAlarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpnlAlarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpnlAlarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpnlAlarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpnlAlarm.Controls.Add(this.lbAlarmZone, 0, 0);
            this.tlpnlAlarm.Controls.Add(this.lblLimitH, 1, 0);
            this.tlpnlAlarm.Controls.Add(this.lblLimitL, 4, 0);
            this.tlpnlAlarm.Controls.Add(this.lblAccumulation2, 5, 0);
            this.tlpnlAlarm.Controls.Add(this.lblAlarmDelayL, 6, 0);
            this.tlpnlAlarm.Controls.Add(this.lblUnit, 7, 0);
            this.tlpnlAlarm.Controls.Add(this.lblAccumulation1, 2, 0);
            this.tlpnlAlarm.Controls.Add(this.lblAlarmDelayH, 3, 0);
            this.tlpnlAlarm.Controls.Add(this.lblExt_e, 8, 0);
            this.tlpnlAlarm.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpnlAlarm.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tlpnlAlarm.Location = new System.Drawing.Point(0, 225);
            this.tlpnlAlarm.Name = "tlpnlAlarm";
            this.tlpnlAlarm.RowCount = 2;
            this.tlpnlAlarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpnlAlarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpnlAlarm.Size = new System.Drawing.Size(1039, 293);
            this.tlpnlAlarm.TabIndex = 98;
            // 
            // lbAlarmZone
            // 
            this.lbAlarmZone.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbAlarmZone.AutoSize = true;
            this.lbAlarmZone.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAlarmZone.Location = new System.Drawing.Point(5, 2);
            this.lbAlarmZone.Name = "lbAlarmZone";
            this.lbAlarmZone.Size = new System.Drawing.Size(107, 40);
            this.lbAlarmZone.TabIndex = 58;
            this.lbAlarmZone.Text = "报警";
            this.lbAlarmZone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLimitH
            // 
            this.lblLimitH.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLimitH.AutoSize = true;
            this.lblLimitH.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLimitH.Location = new System.Drawing.Point(120, 2);
            this.lblLimitH.Name = "lblLimitH";
            this.lblLimitH.Size = new System.Drawing.Size(107, 40);
            this.lblLimitH.TabIndex = 58;
            this.lblLimitH.Text = "高于";
            this.lblLimitH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLimitL
            // 
            this.lblLimitL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLimitL.AutoSize = true;
            this.lblLimitL.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLimitL.Location = new System.Drawing.Point(465, 2);
            this.lblLimitL.Name = "lblLimitL";
            this.lblLimitL.Size = new System.Drawing.Size(107, 40);
            this.lblLimitL.TabIndex = 58;
            this.lblLimitL.Text = "低于";
            this.lblLimitL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAccumulation2
            // 
            this.lblAccumulation2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAccumulation2.AutoSize = true;
            this.lblAccumulation2.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccumulation2.Location = new System.Drawing.Point(580, 2);
            this.lblAccumulation2.Name = "lblAccumulation2";
            this.lblAccumulation2.Size = new System.Drawing.Size(107, 40);
            this.lblAccumulation2.TabIndex = 58;
            this.lblAccumulation2.Text = "累计";
            this.lblAccumulation2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAlarmDelayL
            // 
            this.lblAlarmDelayL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAlarmDelayL.AutoSize = true;
            this.lblAlarmDelayL.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAlarmDelayL.Location = new System.Drawing.Point(695, 2);
            this.lblAlarmDelayL.Name = "lblAlarmDelayL";
            this.lblAlarmDelayL.Size = new System.Drawing.Size(107, 40);
            this.lblAlarmDelayL.TabIndex = 58;
            this.lblAlarmDelayL.Text = "报警延迟(分钟)";
            this.lblAlarmDelayL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblUnit
            // 
            this.lblUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUnit.AutoSize = true;
            this.lblUnit.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnit.Location = new System.Drawing.Point(810, 2);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(107, 40);
            this.lblUnit.TabIndex = 58;
            this.lblUnit.Text = "单位";
            this.lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAccumulation1
            // 
            this.lblAccumulation1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAccumulation1.AutoSize = true;
            this.lblAccumulation1.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccumulation1.Location = new System.Drawing.Point(235, 2);
            this.lblAccumulation1.Name = "lblAccumulation1";
            this.lblAccumulation1.Size = new System.Drawing.Size(107, 40);
            this.lblAccumulation1.TabIndex = 58;
            this.lblAccumulation1.Text = "累计";
            this.lblAccumulation1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAlarmDelayH
            // 
            this.lblAlarmDelayH.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAlarmDelayH.AutoSize = true;
            this.lblAlarmDelayH.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAlarmDelayH.Location = new System.Drawing.Point(350, 2);
            this.lblAlarmDelayH.Name = "lblAlarmDelayH";
            this.lblAlarmDelayH.Size = new System.Drawing.Size(107, 40);
            this.lblAlarmDelayH.TabIndex = 58;
            this.lblAlarmDelayH.Text = "报警延迟(分钟)";
            this.lblAlarmDelayH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblExt_e
            // 
            this.lblExt_e.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblExt_e.AutoSize = true;
            this.lblExt_e.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExt_e.Location = new System.Drawing.Point(925, 2);
            this.lblExt_e.Name = "lblExt_e";
            this.lblExt_e.Size = new System.Drawing.Size(109, 40);
            this.lblExt_e.TabIndex = 58;
            this.lblExt_e.Text = "外置探头";
            this.lblExt_e.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnParameter
            // 
            this.btnParameter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnParameter.AutoSize = true;
            this.btnParameter.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnParameter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnParameter.Location = new System.Drawing.Point(918, 524);
            this.btnParameter.Name = "btnParameter";
            this.btnParameter.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.btnParameter.Size = new System.Drawing.Size(114, 33);
            this.btnParameter.TabIndex = 100;
            this.btnParameter.Text = "快速格式化";
            this.btnParameter.UseVisualStyleBackColor = true;
            this.btnParameter.Visible = false;
            // 
            // btnStop
            // 
            this.btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStop.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStop.Location = new System.Drawing.Point(645, 523);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(114, 33);
            this.btnStop.TabIndex = 99;
            this.btnStop.Text = "停止记录";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Visible = false;
            // 
            // btnDownShadowData
            // 
            this.btnDownShadowData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownShadowData.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDownShadowData.Location = new System.Drawing.Point(777, 523);
            this.btnDownShadowData.Name = "btnDownShadowData";
            this.btnDownShadowData.Size = new System.Drawing.Size(114, 33);
            this.btnDownShadowData.TabIndex = 101;
            this.btnDownShadowData.Text = "读取影子记录";
            this.btnDownShadowData.UseVisualStyleBackColor = true;
            this.btnDownShadowData.Visible = false;
            // 
            // BaseSettIng
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1039, 568);
            this.Controls.Add(this.btnParameter);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnDownShadowData);
            this.Controls.Add(this.tlpnlAlarm);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseSettIng";
            this.Text = "BaseSettIng";
            this.Load += new System.EventHandler(this.Base_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tlpnlAlarm.ResumeLayout(false);
            this.tlpnlAlarm.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblDeviceInformation;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Meltetix.Controls.LabelText ltxtSerialId;
        private Meltetix.Controls.LabelText ltxtDeviceType;
        private Meltetix.Controls.LabelText ltxtTimeZone;
        private Meltetix.Controls.LabelText ltxtTravelId;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox tboxTravelDesc;
        private System.Windows.Forms.Label lblTravelDesc;
        private Meltetix.Controls.LabelText labelText6;
        private Meltetix.Controls.LabelText ltxtHardWareVersion;
        private Meltetix.Controls.LabelText ltxtDeviceStatus;
        private Meltetix.Controls.LabelText ltxtBatteryStatus;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblLoggingSummary;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Meltetix.Controls.LabelText ltxtCapacity;
        private Meltetix.Controls.LabelText ltxtDataSum;
        private Meltetix.Controls.LabelText ltxtFirstPoint;
        private Meltetix.Controls.LabelText lblLastPoint;
        private Meltetix.Controls.LabelText ltxtElapsedTime;
        private Meltetix.Controls.LabelText ltxtInterval;
        private Meltetix.Controls.LabelText ltxtStopModeSet;
        private Meltetix.Controls.LabelText ltxtStartModeSet;
        private Meltetix.Controls.LabelText ltxtStartDelay;
        /// <summary>
        /// Header labels sit in row 0 from the designer; DeviceInfo appends one row per channel
        /// beneath them at run time.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlpnlAlarm;
        private System.Windows.Forms.Label lbAlarmZone;
        private System.Windows.Forms.Label lblLimitH;
        private System.Windows.Forms.Label lblLimitL;
        private System.Windows.Forms.Label lblAccumulation2;
        private System.Windows.Forms.Label lblAlarmDelayL;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblAccumulation1;
        private System.Windows.Forms.Label lblAlarmDelayH;
        private System.Windows.Forms.Label lblExt_e;
        private System.Windows.Forms.Button btnParameter;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnDownShadowData;
    }
}
