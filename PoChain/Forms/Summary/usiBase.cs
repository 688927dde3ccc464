/*
 * A UserControl that reads a data logger's setup and logging summary through SCSI calls and shows
 * it in captioned fields, plus an alarm table with one row per channel. The constructor builds the
 * designer layout and then calls DeviceInfo. DeviceInfo opens a modal waiting box that is handed
 * BeginShowDeviceInfo as its callback. That callback queues ShowDeviceInfo on the control's UI
 * thread, which fills the fields. Every read uses StructModel.STRUCT_DEVSTA from the shared
 * StructModel singleton, and the structs that are read are stored back into it. Base_Load then
 * swaps field captions for the chosen language.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Meltetix.Business;
using Meltetix.Controls;
using Meltetix.Forms.WinForm_Test;
using Meltetix.Tools;
using Meltetix.Models;
using Meltetix.Data;
using Meltetix.API;

namespace Meltetix.Forms.Summary
{
    public class usiBase : UserControl
    {
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private GroupBox groupBox1;
        private LabelText ltxtSerialId;
        private LabelText ltxtInterval;
        private LabelText ltxtTravelId;
        private LabelText ltxtStartDelay;
        private LabelText ltxtDeviceType;
        private LabelText ltxtDataSum;
        private LabelText ltxtFirstPoint;
        private LabelText ltxtCapacity;
        private LabelText ltxtStopModeSet;
        private LinkLabel linkLabReport;
        private TableLayoutPanel tlpnlAlarm;
        private Label lbAlarmZone;
        private Label lblLimitH;
        private Label lblLimitL;
        private Label lblAccumulation2;
        private Label lblAlarmDelayL;
        private Label lblUnit;
        private Label lblAccumulation1;
        private Label lblAlarmDelayH;
        private Label lblExt_e;
        private LabelText ltxtDeviceStatus;
        private LabelText ltxtStartModeSet;
        private Panel panel2;
        private GroupBox groupBox2;
        private Label lblLoggingSummary;
        private Panel panel3;
        private Panel panel4;
        private Label lblChannel;
        private LabelText ltxtTimeZone;
        private LabelText labelText6;
        private LabelText ltxtHardWareVersion;
        private LabelText ltxtBatteryStatus;
        private LabelText labelText1;
        private LabelText ltxtElapsedTime;
        private LabelText lblLastPoint;

        private List<Parameters> allParameters = new List<Parameters>();
        List<Parameters> cloneParameters = new List<Parameters>();
        DeviceHistoryBll dhb = new DeviceHistoryBll();
        /// <summary>
        /// Shared singleton: ShowDeviceInfo reads the device status from it and stores each struct
        /// it reads back into it, so other code holding the instance sees the latest values.
        /// </summary>
        public StructModel StructModel = StructModel.Instance();
        public usiBase()
        {
            InitializeComponent();
            try
            {
                // Any exception from the device read is caught and ignored. The fields then keep
                // their designer sample values, and the double-buffering line below is skipped
                // too.
                DeviceInfo();
                // DoubleBuffered is protected on TableLayoutPanel, so reflection is needed to set
                // it from outside; it cuts redraw flicker when rows are added at run time.
                tlpnlAlarm.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tlpnlAlarm, true, null);
            }
            catch (Exception) { }
        }

        public void DeviceInfo()
        {
            // ShowDialog(this) is modal, so the constructor does not return until the waiting box
            // closes.
            frmWaitingBox myBox = new frmWaitingBox(BeginShowDeviceInfo, 10, "Plase Wait...", false, false);
            myBox.StartPosition = FormStartPosition.CenterScreen;
            myBox.ShowDialog(this);
        }

        private void BtnStop_Click(object sender, EventArgs e)
        {
            Meltetix.Tools.Message.ShowConfirm("确定要停止记录么？");
        }

        private void Base_Load(object sender, EventArgs e)
        {
            // Runs first so the explicit caption assignments below override whatever it set. A
            // language value other than the two checked strings leaves its result and the designer
            // captions in place.
            FormExpansion.UITextLanguage(this);
            if (LoginInfo.SystemSettings.Language.Trim() == "简体中文")
            {
                ltxtSerialId.Caption = Resourcecn.ltxtSerialId;
                ltxtInterval.Caption = Resourcecn.ltxtInterval;
                ltxtBatteryStatus.Caption = Resourcecn.ltxtBatteryStatus;
                ltxtStartDelay.Caption = Resourcecn.ltxtStartDelay;
                ltxtTravelId.Caption = Resourcecn.ltxtTravelId;
                labelText1.Caption = Resourcecn.lblTravelDesc;
                ltxtDeviceType.Caption = Resourcecn.ltxtDeviceType;
                ltxtTimeZone.Caption = Resourcecn.ltxtTimeZone;
                ltxtHardWareVersion.Caption = Resourcecn.ltxtHardWareVersion;
                ltxtCapacity.Caption = Resourcecn.ltxtCapacity;
                ltxtFirstPoint.Caption = Resourcecn.ltxtFirstPoint;
                ltxtStopModeSet.Caption = Resourcecn.ltxtStopModeSet;
                ltxtElapsedTime.Caption = Resourcecn.ltxtElapsedTime;
                ltxtDataSum.Caption = Resourcecn.ltxtDataSum;
                lbAlarmZone.Text = Resourcecn.lbAlarmZone;
                lblLoggingSummary.Text = Resourcecn.lblLoggingSummary;
            }
            // This branch sets four captions the Chinese branch does not (device status, last
            // point, report title, start mode); in Chinese those keep their earlier text.
            if (LoginInfo.SystemSettings.Language.Trim() == "English")
            {
                ltxtDeviceStatus.Caption = Resourceen.ltxtDeviceStatus;
                ltxtSerialId.Caption = Resourceen.ltxtSerialId;
                ltxtInterval.Caption = Resourceen.ltxtInterval;
                ltxtBatteryStatus.Caption = Resourceen.ltxtBatteryStatus;
                ltxtStartDelay.Caption = Resourceen.ltxtStartDelay;
                ltxtTravelId.Caption = Resourceen.ltxtTravelId;
                labelText1.Caption = Resourceen.lblTravelDesc;
                ltxtDeviceType.Caption = Resourceen.ltxtDeviceType;
                ltxtTimeZone.Caption = Resourceen.ltxtTimeZone;
                ltxtHardWareVersion.Caption = Resourceen.ltxtHardWareVersion;
                ltxtCapacity.Caption = Resourceen.ltxtCapacity;
                ltxtFirstPoint.Caption = Resourceen.ltxtFirstPoint;
                lblLastPoint.Caption = Resourceen.lblLastPoint;
                ltxtStopModeSet.Caption = Resourceen.ltxtStopModeSet;
                ltxtElapsedTime.Caption = Resourceen.ltxtElapsedTime;
                ltxtDataSum.Caption = Resourceen.ltxtDataSum;
                labelText6.Caption = Resourceen.lblReportTitle;
                lbAlarmZone.Text = Resourceen.lbAlarmZone;
                lblLoggingSummary.Text = Resourceen.lblLoggingSummary;
                ltxtStartModeSet.Caption = Resourceen.ltxtStartModeSet;
            }
        }

        private void Panel2_Paint(object sender, PaintEventArgs e)
        {
            // Draws a 1-pixel dim gray border on all four sides of panel2.
            ControlPaint.DrawBorder(e.Graphics, panel2.ClientRectangle,
                Color.DimGray, 1, ButtonBorderStyle.Solid,// 左边  
                Color.DimGray, 1, ButtonBorderStyle.Solid,// 上边  
                Color.DimGray, 1, ButtonBorderStyle.Solid,// 右边  
                Color.DimGray, 1, ButtonBorderStyle.Solid);// 底边  
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panel4 is docked to the top and holds the two caption grids. panel3 fills the rest with
        /// tlpnlAlarm, whose row 0 is the ten-column header that ShowDeviceInfo appends rows under.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.ltxtDeviceType = new LabelText();
            this.ltxtTimeZone = new LabelText();
            this.ltxtTravelId = new LabelText();
            this.labelText6 = new LabelText();
            this.ltxtHardWareVersion = new LabelText();
            this.ltxtDeviceStatus = new LabelText();
            this.ltxtBatteryStatus = new LabelText();
            this.ltxtSerialId = new LabelText();
            this.labelText1 = new LabelText();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.lblLastPoint = new LabelText();
            this.ltxtElapsedTime = new LabelText();
            this.ltxtCapacity = new LabelText();
            this.ltxtDataSum = new LabelText();
            this.ltxtInterval = new LabelText();
            this.ltxtStopModeSet = new LabelText();
            this.ltxtStartModeSet = new LabelText();
            this.ltxtStartDelay = new LabelText();
            this.ltxtFirstPoint = new LabelText();
            this.groupBox1 = new GroupBox();
            this.linkLabReport = new LinkLabel();
            this.tlpnlAlarm = new TableLayoutPanel();
            this.lblExt_e = new Label();
            this.lblUnit = new Label();
            this.lblAlarmDelayL = new Label();
            this.lblAccumulation2 = new Label();
            this.lblLimitL = new Label();
            this.lblAlarmDelayH = new Label();
            this.lblAccumulation1 = new Label();
            this.lblLimitH = new Label();
            this.lblChannel = new Label();
            this.lbAlarmZone = new Label();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.panel4 = new Panel();
            this.lblLoggingSummary = new Label();
            this.groupBox2 = new GroupBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tlpnlAlarm.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel1.Controls.Add(this.ltxtDeviceType, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.ltxtTimeZone, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ltxtTravelId, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelText6, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.ltxtHardWareVersion, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.ltxtDeviceStatus, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.ltxtBatteryStatus, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.ltxtSerialId, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelText1, 4, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(3, 17);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33334F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33334F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new Size(1348, 85);
            this.tableLayoutPanel1.TabIndex = 83;
            // 
            // ltxtDeviceType
            // 
            this.ltxtDeviceType.Caption = "设备型号";
            this.ltxtDeviceType.Dock = DockStyle.Fill;
            this.ltxtDeviceType.Font = new Font("新宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.ltxtDeviceType.Location = new Point(272, 3);
            this.ltxtDeviceType.Name = "ltxtDeviceType";
            this.ltxtDeviceType.Padding = new Padding(0, 0, 45, 0);
            this.ltxtDeviceType.Size = new Size(263, 36);
            this.ltxtDeviceType.TabIndex = 64;
            this.ltxtDeviceType.Value = "PDF-T";
            // 
            // ltxtTimeZone
            // 
            this.ltxtTimeZone.Caption = "时区";
            this.ltxtTimeZone.Dock = DockStyle.Fill;
            this.ltxtTimeZone.Font = new Font("新宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.ltxtTimeZone.Location = new Point(3, 45);
            this.ltxtTimeZone.Name = "ltxtTimeZone";
            this.ltxtTimeZone.Padding = new Padding(0, 0, 45, 0);
            this.ltxtTimeZone.Size = new Size(263, 37);
            this.ltxtTimeZone.TabIndex = 65;
            this.ltxtTimeZone.Value = "CST";
            // 
            // ltxtTravelId
            // 
            this.ltxtTravelId.Caption = "行程编码";
            this.ltxtTravelId.Dock = DockStyle.Fill;
            this.ltxtTravelId.Font = new Font("新宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.ltxtTravelId.Location = new Point(810, 3);
            this.ltxtTravelId.Name = "ltxtTravelId";
            this.ltxtTravelId.Padding = new Padding(0, 0, 45, 0);
            this.ltxtTravelId.Size = new Size(263, 36);
            this.ltxtTravelId.TabIndex = 58;
            this.ltxtTravelId.Value = "";
            // 
            // labelText6
            // 
            this.labelText6.Caption = "报告标题";
            this.labelText6.Dock = DockStyle.Fill;
            this.labelText6.Font = new Font("新宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.labelText6.Location = new Point(810, 45);
            this.labelText6.Name = "labelText6";
            this.labelText6.Padding = new Padding(0, 0, 45, 0);
            this.labelText6.Size = new Size(263, 37);
            this.labelText6.TabIndex = 58;
            this.labelText6.Value = "";
            // 
            // ltxtHardWareVersion
            // 
            this.ltxtHardWareVersion.Caption = "固件版本号";
            this.ltxtHardWareVersion.Dock = DockStyle.Top;
            this.ltxtHardWareVersion.Font = new Font("新宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.ltxtHardWareVersion.Location = new Point(272, 45);
            this.ltxtHardWareVersion.Name = "ltxtHardWareVersion";
            this.ltxtHardWareVersion.Padding = new Padding(0, 0, 45, 0);
            this.ltxtHardWareVersion.Size = new Size(263, 36);
            this.ltxtHardWareVersion.TabIndex = 66;
            this.ltxtHardWareVersion.Value = "V2.9";
            // 
            // ltxtDeviceStatus
            // 
            this.ltxtDeviceStatus.Caption = "设备状态";
            this.ltxtDeviceStatus.Dock = DockStyle.Fill;
            this.ltxtDeviceStatus.Font = new Font("新宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.ltxtDeviceStatus.Location = new Point(541, 3);
            this.ltxtDeviceStatus.Name = "ltxtDeviceStatus";
            this.ltxtDeviceStatus.Padding = new Padding(0, 0, 45, 0);
            this.ltxtDeviceStatus.Size = new Size(263, 36);
            this.ltxtDeviceStatus.TabIndex = 57;
            this.ltxtDeviceStatus.Value = "启动";
            // 
            // ltxtBatteryStatus
            // 
            this.ltxtBatteryStatus.Caption = "电池状态";
            this.ltxtBatteryStatus.Dock = DockStyle.Top;
            this.ltxtBatteryStatus.Font = new Font("新宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.ltxtBatteryStatus.Location = new Point(541, 45);
            this.ltxtBatteryStatus.Name = "ltxtBatteryStatus";
            this.ltxtBatteryStatus.Padding = new Padding(0, 0, 45, 0);
            this.ltxtBatteryStatus.Size = new Size(263, 36);
            this.ltxtBatteryStatus.TabIndex = 57;
            this.ltxtBatteryStatus.Value = "启动";
            // 
            // ltxtSerialId
            // 
            this.ltxtSerialId.Caption = "序列号";
            this.ltxtSerialId.Dock = DockStyle.Fill;
            this.ltxtSerialId.Font = new Font("新宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.ltxtSerialId.Location = new Point(3, 3);
            this.ltxtSerialId.Name = "ltxtSerialId";
            this.ltxtSerialId.Padding = new Padding(0, 0, 45, 0);
            this.ltxtSerialId.Size = new Size(263, 36);
            this.ltxtSerialId.TabIndex = 44;
            this.ltxtSerialId.Value = "190225PDF0000662";
            // 
            // labelText1
            // 
            this.labelText1.Caption = "行程描述";
            this.labelText1.Dock = DockStyle.Fill;
            this.labelText1.Font = new Font("新宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.labelText1.Location = new Point(1079, 3);
            this.labelText1.Name = "labelText1";
            this.labelText1.Size = new Size(266, 36);
            this.labelText1.TabIndex = 67;
            this.labelText1.Value = "";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel2.Controls.Add(this.lblLastPoint, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.ltxtElapsedTime, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.ltxtCapacity, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.ltxtDataSum, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.ltxtInterval, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.ltxtStopModeSet, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.ltxtStartModeSet, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.ltxtStartDelay, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.ltxtFirstPoint, 1, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(3, 17);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new Size(1348, 85);
            this.tableLayoutPanel2.TabIndex = 84;
            // 
            // lblLastPoint
            // 
            this.lblLastPoint.Caption = "结束时间";
            this.lblLastPoint.Dock = DockStyle.Fill;
            this.lblLastPoint.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblLastPoint.Location = new Point(272, 46);
            this.lblLastPoint.Margin = new Padding(3, 4, 3, 4);
            this.lblLastPoint.Name = "lblLastPoint";
            this.lblLastPoint.Padding = new Padding(0, 0, 45, 0);
            this.lblLastPoint.Size = new Size(263, 35);
            this.lblLastPoint.TabIndex = 61;
            this.lblLastPoint.Value = "";
            // 
            // ltxtElapsedTime
            // 
            this.ltxtElapsedTime.Caption = "开始模式";
            this.ltxtElapsedTime.Dock = DockStyle.Fill;
            this.ltxtElapsedTime.Font = new Font("新宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.ltxtElapsedTime.Location = new Point(541, 3);
            this.ltxtElapsedTime.Name = "ltxtElapsedTime";
            this.ltxtElapsedTime.Padding = new Padding(0, 0, 45, 0);
            this.ltxtElapsedTime.Size = new Size(263, 36);
            this.ltxtElapsedTime.TabIndex = 60;
            this.ltxtElapsedTime.Value = "N/A";
            // 
            // ltxtCapacity
            // 
            this.ltxtCapacity.Caption = "容量";
            this.ltxtCapacity.Dock = DockStyle.Fill;
            this.ltxtCapacity.Font = new Font("新宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.ltxtCapacity.Location = new Point(3, 3);
            this.ltxtCapacity.Name = "ltxtCapacity";
            this.ltxtCapacity.Padding = new Padding(0, 0, 45, 0);
            this.ltxtCapacity.Size = new Size(263, 36);
            this.ltxtCapacity.TabIndex = 16;
            this.ltxtCapacity.Value = "8640";
            // 
            // ltxtDataSum
            // 
            this.ltxtDataSum.Caption = "数据总数";
            this.ltxtDataSum.Dock = DockStyle.Fill;
            this.ltxtDataSum.Font = new Font("新宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.ltxtDataSum.Location = new Point(3, 45);
            this.ltxtDataSum.Name = "ltxtDataSum";
            this.ltxtDataSum.Padding = new Padding(0, 0, 45, 0);
            this.ltxtDataSum.Size = new Size(263, 37);
            this.ltxtDataSum.TabIndex = 0;
            this.ltxtDataSum.Value = "968";
            // 
            // ltxtInterval
            // 
            this.ltxtInterval.Caption = "记录间隔";
            this.ltxtInterval.Dock = DockStyle.Fill;
            this.ltxtInterval.Font = new Font("新宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.ltxtInterval.Location = new Point(541, 45);
            this.ltxtInterval.Name = "ltxtInterval";
            this.ltxtInterval.Padding = new Padding(0, 0, 45, 0);
            this.ltxtInterval.Size = new Size(263, 37);
            this.ltxtInterval.TabIndex = 45;
            this.ltxtInterval.Value = "0:3:0";
            // 
            // ltxtStopModeSet
            // 
            this.ltxtStopModeSet.Caption = "停止模式";
            this.ltxtStopModeSet.Dock = DockStyle.Fill;
            this.ltxtStopModeSet.Font = new Font("新宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.ltxtStopModeSet.Location = new Point(810, 45);
            this.ltxtStopModeSet.Name = "ltxtStopModeSet";
            this.ltxtStopModeSet.Padding = new Padding(0, 0, 45, 0);
            this.ltxtStopModeSet.Size = new Size(263, 37);
            this.ltxtStopModeSet.TabIndex = 17;
            this.ltxtStopModeSet.Value = "N/A";
            // 
            // ltxtStartModeSet
            // 
            this.ltxtStartModeSet.Caption = "开始模式";
            this.ltxtStartModeSet.Dock = DockStyle.Fill;
            this.ltxtStartModeSet.Font = new Font("新宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.ltxtStartModeSet.Location = new Point(810, 3);
            this.ltxtStartModeSet.Name = "ltxtStartModeSet";
            this.ltxtStartModeSet.Padding = new Padding(0, 0, 45, 0);
            this.ltxtStartModeSet.Size = new Size(263, 36);
            this.ltxtStartModeSet.TabIndex = 17;
            this.ltxtStartModeSet.Value = "N/A";
            // 
            // ltxtStartDelay
            // 
            this.ltxtStartDelay.Caption = "启动延时";
            this.ltxtStartDelay.Dock = DockStyle.Fill;
            this.ltxtStartDelay.Font = new Font("新宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.ltxtStartDelay.Location = new Point(1079, 3);
            this.ltxtStartDelay.Name = "ltxtStartDelay";
            this.ltxtStartDelay.Padding = new Padding(0, 0, 45, 0);
            this.ltxtStartDelay.Size = new Size(266, 36);
            this.ltxtStartDelay.TabIndex = 59;
            this.ltxtStartDelay.Value = "0.0";
            // 
            // ltxtFirstPoint
            // 
            this.ltxtFirstPoint.Caption = "开始时间";
            this.ltxtFirstPoint.Dock = DockStyle.Fill;
            this.ltxtFirstPoint.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ltxtFirstPoint.Location = new Point(272, 4);
            this.ltxtFirstPoint.Margin = new Padding(3, 4, 3, 4);
            this.ltxtFirstPoint.Name = "ltxtFirstPoint";
            this.ltxtFirstPoint.Padding = new Padding(0, 0, 45, 0);
            this.ltxtFirstPoint.Size = new Size(263, 34);
            this.ltxtFirstPoint.TabIndex = 3;
            this.ltxtFirstPoint.Value = "";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Location = new Point(6, 155);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(1354, 105);
            this.groupBox1.TabIndex = 90;
            this.groupBox1.TabStop = false;
            // 
            // linkLabReport
            // 
            this.linkLabReport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.linkLabReport.AutoSize = true;
            this.linkLabReport.Location = new Point(12, 485);
            this.linkLabReport.Name = "linkLabReport";
            this.linkLabReport.Size = new Size(0, 12);
            this.linkLabReport.TabIndex = 95;
            this.linkLabReport.Visible = false;
            // 
            // tlpnlAlarm
            // 
            this.tlpnlAlarm.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tlpnlAlarm.AutoScroll = true;
            this.tlpnlAlarm.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            this.tlpnlAlarm.ColumnCount = 10;
            this.tlpnlAlarm.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10.0001F));
            this.tlpnlAlarm.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10.0001F));
            this.tlpnlAlarm.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10.0001F));
            this.tlpnlAlarm.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10.0001F));
            this.tlpnlAlarm.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10.0001F));
            this.tlpnlAlarm.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10.0001F));
            this.tlpnlAlarm.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10.0001F));
            this.tlpnlAlarm.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10.0001F));
            this.tlpnlAlarm.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10.0001F));
            this.tlpnlAlarm.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 9.999102F));
            this.tlpnlAlarm.Controls.Add(this.lblExt_e, 9, 0);
            this.tlpnlAlarm.Controls.Add(this.lblUnit, 8, 0);
            this.tlpnlAlarm.Controls.Add(this.lblAlarmDelayL, 7, 0);
            this.tlpnlAlarm.Controls.Add(this.lblAccumulation2, 6, 0);
            this.tlpnlAlarm.Controls.Add(this.lblLimitL, 5, 0);
            this.tlpnlAlarm.Controls.Add(this.lblAlarmDelayH, 4, 0);
            this.tlpnlAlarm.Controls.Add(this.lblAccumulation1, 3, 0);
            this.tlpnlAlarm.Controls.Add(this.lblLimitH, 2, 0);
            this.tlpnlAlarm.Controls.Add(this.lblChannel, 0, 0);
            this.tlpnlAlarm.Controls.Add(this.lbAlarmZone, 1, 0);
            this.tlpnlAlarm.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tlpnlAlarm.Location = new Point(6, 6);
            this.tlpnlAlarm.Name = "tlpnlAlarm";
            this.tlpnlAlarm.RowCount = 2;
            this.tlpnlAlarm.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.tlpnlAlarm.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tlpnlAlarm.Size = new Size(1354, 214);
            this.tlpnlAlarm.TabIndex = 97;
            // 
            // lblExt_e
            // 
            this.lblExt_e.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblExt_e.AutoSize = true;
            this.lblExt_e.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblExt_e.Location = new Point(1219, 1);
            this.lblExt_e.Name = "lblExt_e";
            this.lblExt_e.Size = new Size(131, 40);
            this.lblExt_e.TabIndex = 58;
            this.lblExt_e.Text = "外置探头";
            this.lblExt_e.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblUnit
            // 
            this.lblUnit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblUnit.AutoSize = true;
            this.lblUnit.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblUnit.Location = new Point(1084, 1);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new Size(128, 40);
            this.lblUnit.TabIndex = 58;
            this.lblUnit.Text = "单位";
            this.lblUnit.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblAlarmDelayL
            // 
            this.lblAlarmDelayL.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblAlarmDelayL.AutoSize = true;
            this.lblAlarmDelayL.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblAlarmDelayL.Location = new Point(949, 1);
            this.lblAlarmDelayL.Name = "lblAlarmDelayL";
            this.lblAlarmDelayL.Size = new Size(128, 40);
            this.lblAlarmDelayL.TabIndex = 58;
            this.lblAlarmDelayL.Text = "报警延迟(分钟)";
            this.lblAlarmDelayL.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblAccumulation2
            // 
            this.lblAccumulation2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblAccumulation2.AutoSize = true;
            this.lblAccumulation2.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblAccumulation2.Location = new Point(814, 1);
            this.lblAccumulation2.Name = "lblAccumulation2";
            this.lblAccumulation2.Size = new Size(128, 40);
            this.lblAccumulation2.TabIndex = 58;
            this.lblAccumulation2.Text = "累积";
            this.lblAccumulation2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblLimitL
            // 
            this.lblLimitL.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblLimitL.AutoSize = true;
            this.lblLimitL.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblLimitL.Location = new Point(679, 1);
            this.lblLimitL.Name = "lblLimitL";
            this.lblLimitL.Size = new Size(128, 40);
            this.lblLimitL.TabIndex = 58;
            this.lblLimitL.Text = "低限";
            this.lblLimitL.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblAlarmDelayH
            // 
            this.lblAlarmDelayH.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblAlarmDelayH.AutoSize = true;
            this.lblAlarmDelayH.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblAlarmDelayH.Location = new Point(544, 1);
            this.lblAlarmDelayH.Name = "lblAlarmDelayH";
            this.lblAlarmDelayH.Size = new Size(128, 40);
            this.lblAlarmDelayH.TabIndex = 58;
            this.lblAlarmDelayH.Text = "报警延迟(分钟)";
            this.lblAlarmDelayH.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblAccumulation1
            // 
            this.lblAccumulation1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblAccumulation1.AutoSize = true;
            this.lblAccumulation1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblAccumulation1.Location = new Point(409, 1);
            this.lblAccumulation1.Name = "lblAccumulation1";
            this.lblAccumulation1.Size = new Size(128, 40);
            this.lblAccumulation1.TabIndex = 58;
            this.lblAccumulation1.Text = "累积";
            this.lblAccumulation1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblLimitH
            // 
            this.lblLimitH.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblLimitH.AutoSize = true;
            this.lblLimitH.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblLimitH.Location = new Point(274, 1);
            this.lblLimitH.Name = "lblLimitH";
            this.lblLimitH.Size = new Size(128, 40);
            this.lblLimitH.TabIndex = 58;
            this.lblLimitH.Text = "高限";
            this.lblLimitH.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblChannel
            // 
            this.lblChannel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblChannel.AutoSize = true;
            this.lblChannel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblChannel.Location = new Point(4, 1);
            this.lblChannel.Name = "lblChannel";
            this.lblChannel.Size = new Size(128, 40);
            this.lblChannel.TabIndex = 59;
            this.lblChannel.Text = "通道";
            this.lblChannel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbAlarmZone
            // 
            this.lbAlarmZone.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lbAlarmZone.AutoSize = true;
            this.lbAlarmZone.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbAlarmZone.Location = new Point(139, 1);
            this.lbAlarmZone.Name = "lbAlarmZone";
            this.lbAlarmZone.Size = new Size(128, 40);
            this.lbAlarmZone.TabIndex = 58;
            this.lbAlarmZone.Text = "名称";
            this.lbAlarmZone.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.White;
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(1369, 506);
            this.panel2.TabIndex = 98;
            this.panel2.Paint += new PaintEventHandler(this.Panel2_Paint);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tlpnlAlarm);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(0, 283);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(1369, 223);
            this.panel3.TabIndex = 98;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lblLoggingSummary);
            this.panel4.Controls.Add(this.groupBox2);
            this.panel4.Controls.Add(this.groupBox1);
            this.panel4.Dock = DockStyle.Top;
            this.panel4.Location = new Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(1369, 283);
            this.panel4.TabIndex = 99;
            // 
            // lblLoggingSummary
            // 
            this.lblLoggingSummary.AutoSize = true;
            this.lblLoggingSummary.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblLoggingSummary.ForeColor = Color.Gray;
            this.lblLoggingSummary.Location = new Point(6, 14);
            this.lblLoggingSummary.Name = "lblLoggingSummary";
            this.lblLoggingSummary.Size = new Size(55, 15);
            this.lblLoggingSummary.TabIndex = 53;
            this.lblLoggingSummary.Text = "记录信息";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox2.BackColor = Color.Transparent;
            this.groupBox2.Controls.Add(this.tableLayoutPanel2);
            this.groupBox2.Location = new Point(6, 31);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(1354, 105);
            this.groupBox2.TabIndex = 91;
            this.groupBox2.TabStop = false;
            // 
            // usiBase
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.linkLabReport);
            this.DoubleBuffered = true;
            this.Name = "usiBase";
            this.Size = new Size(1369, 506);
            this.Load += new EventHandler(this.Base_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tlpnlAlarm.ResumeLayout(false);
            this.tlpnlAlarm.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void BeginShowDeviceInfo(object obj, EventArgs args)
        {
            // BeginInvoke queues ShowDeviceInfo on the thread that owns this control, so the
            // labels are only updated there whichever thread runs this callback.
            Action action = ShowDeviceInfo;
            this.BeginInvoke(action);

        }
        private void ShowDeviceInfo()
        {
            STRUCT_SETFORMAT str_format = new STRUCT_SETFORMAT();
            // Each Get_* call fills its struct by ref for the device described by STRUCT_DEVSTA.
            SCSI.Get_format(ref str_format, StructModel.STRUCT_DEVSTA);
            StructModel.STRUCT_SETFORMAT = str_format;
            STRUCT_SETSUM_M str_sumg_m = new STRUCT_SETSUM_M();
            SCSI.Get_setsum_m(ref str_sumg_m, StructModel.STRUCT_DEVSTA);
            StructModel.STRUCT_SETSUM_M = str_sumg_m;


            // Byte fields are decoded with the system default code page, and their NUL padding is
            // stripped.
            ltxtSerialId.Value = Encoding.Default.GetString(str_format.sn_pu8).Replace("\0", "");
            Console.WriteLine(string.Format("-----------------------------\n-----------------------------{0}", str_sumg_m.Sample_interval_u32));
            // The interval is in seconds: 180 becomes a TimeSpan shown as "00:03:00".
            TimeSpan span = TimeSpan.FromSeconds(str_sumg_m.Sample_interval_u32);
            ltxtInterval.Value = span.ToString();
            // Integer division truncates to whole minutes: a 150-second delay shows as "2M".
            ltxtStartDelay.Value = string.Concat((str_sumg_m.Start_delay_u32 / 60).ToString(), "M");
            ltxtTravelId.Value = Encoding.Default.GetString(str_sumg_m.Trip_no_pu8).Replace("\0", "");
            labelText1.Value = Encoding.Default.GetString(str_sumg_m.Trip_des_pu8).Replace("\0", "");

            // The format block is read a second time and replaces the stored copy; the model
            // number below still comes from the first read.
            STRUCT_SETFORMAT m_STRUCT_SETFORMAT = new STRUCT_SETFORMAT();
            SCSI.Get_format(ref m_STRUCT_SETFORMAT, StructModel.STRUCT_DEVSTA);
            StructModel.STRUCT_SETFORMAT = m_STRUCT_SETFORMAT;
            // This Replace removes only the literal text "\0". The Substring is what cuts at the
            // first NUL, so the model bytes must contain one or IndexOf returns -1 and Substring
            // throws.
            string S_DeviceType = (Encoding.Default.GetString(str_format.model_no_pu8)).Replace("\\0", "");
            ltxtDeviceType.Value = S_DeviceType.Substring(0, S_DeviceType.IndexOf('\0'));
            // A zero or positive hour gets "UTC+" prefixed: 8 and 0 give "UTC+08:00". A negative
            // hour carries its own minus sign, so -5 and 30 give "UTC-5:30".
            ltxtTimeZone.Value = (Convert.ToInt32(str_sumg_m.Time_zoneh_s8.ToString().PadLeft(2,'0')) >= 0 ? "UTC+" : "UTC") + str_sumg_m.Time_zoneh_s8.ToString().PadLeft(2, '0')+":"+ str_sumg_m.Time_zonem_u8.ToString().PadLeft(2, '0');
            ltxtHardWareVersion.Value = str_sumg_m.firmware_ver_u16.ToString();
            labelText6.Value = (Encoding.Default.GetString(str_sumg_m.Title_pu8)).Replace("\0", "");
            ltxtCapacity.Value = str_sumg_m.log_points_max_u32.ToString();

            STRUCT_GETSUM GetSum = new STRUCT_GETSUM();
            SCSI.Get_getsum(ref GetSum, StructModel.STRUCT_DEVSTA);

            // Status and battery texts are looked up by key, such as "batsta_2" for battery code
            // 2.
            ltxtDeviceStatus.Value = FormExpansion.UITextLanguage(string.Format("devicestatus_{0}", Foundation.Common.Text(GetSum.device_sta_pu8, Encoding.UTF8)));
            ltxtBatteryStatus.Value = FormExpansion.UITextLanguage(string.Format("batsta_{0}", GetSum.batsta_u8));
            ltxtDataSum.Value = GetSum.sample_points_u32.ToString();
            // Start, stop, elapsed and stop-mode fields are only meaningful once points exist;
            // with zero points they are cleared.
            if (GetSum.sample_points_u32 != 0)
            {
                // The device stores the year as an offset from 1980. An out-of-range field makes
                // the DateTime constructor throw.
                DateTime start_time = new DateTime(GetSum.start_time_s.Year + 1980, GetSum.start_time_s.Month, GetSum.start_time_s.Day, GetSum.start_time_s.Hour, GetSum.start_time_s.Minute, GetSum.start_time_s.Second);
                DateTime stop_time = new DateTime(GetSum.stop_time_s.Year + 1980, GetSum.stop_time_s.Month, GetSum.stop_time_s.Day, GetSum.stop_time_s.Hour, GetSum.stop_time_s.Minute, GetSum.stop_time_s.Second);
                ltxtFirstPoint.Value = start_time.ToString($"{LoginInfo.SystemSettings.DateFormat} {LoginInfo.SystemSettings.TimeFormat}");
                lblLastPoint.Value = stop_time.ToString($"{LoginInfo.SystemSettings.DateFormat} {LoginInfo.SystemSettings.TimeFormat}");
                // The elapsed time is shown as days, hours, minutes and seconds, for example "1D
                // 2H 3M 4S".
                ltxtElapsedTime.Value = $"{GetSum.elapsed_time_s.Day}D {GetSum.elapsed_time_s.Hour}H {GetSum.elapsed_time_s.Minute}M {GetSum.elapsed_time_s.Second}S";
                // Stop mode 255 is mapped to the same text key as mode 0.
                string stopMode = GetSum.stopmode_u8 == 255 ? "0" : GetSum.stopmode_u8.ToString();
                ltxtStopModeSet.Value = FormExpansion.UITextLanguage($"stop_mode_{stopMode}");
            }
            else
            {
                ltxtFirstPoint.Value = string.Empty;
                lblLastPoint.Value = string.Empty;
                ltxtElapsedTime.Value = string.Empty;
                ltxtStopModeSet.Value = string.Empty;
            }

            // The start mode is shown regardless of the sample count.
            ltxtStartModeSet.Value = FormExpansion.UITextLanguage(string.Format("start_mode_{0}", GetSum.startmode_u8));
            // Data rows start at 1 because row 0 holds the header labels.
            int index = 1;
            // With no channels the table keeps only its header row.
            if (StructModel.STRUCT_DEVSTA.Mdevchnnum_u8 == 0)
                return;
            for (int i = 0; i < StructModel.STRUCT_DEVSTA.Mdevchnnum_u8; i++)
            {
                STRUCT_SETCHN struct_setchn = new STRUCT_SETCHN();
                // Channel numbers passed to the device are 1-based. StructModel.STRUCT_SETCHN ends
                // up holding the last channel read.
                SCSI.Get_setchn((byte)(i + 1), ref struct_setchn, StructModel.STRUCT_DEVSTA);
                StructModel.STRUCT_SETCHN = struct_setchn;
               
                // Each channel gets a fixed 30-pixel row. RowCount is raised at the end of the
                // loop so the next row has room.
                tlpnlAlarm.RowStyles.Add(new RowStyle(SizeType.Absolute, 30));
                tlpnlAlarm.Controls.Add(new Label { Text = (i+1).ToString(), TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill }, 0, index);//序号
                // The name is decoded as UTF-16. Only the literal text "\0" is removed, so any NUL
                // characters in the bytes stay in the label.
                tlpnlAlarm.Controls.Add(new Label { Text = Encoding.Unicode.GetString(struct_setchn.channel_name_wc).Replace("\\0", ""), TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill }, 1, index);
                tlpnlAlarm.Controls.Add(new Label { Text = (struct_setchn.alarmlimit_high_f).ToString(), TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill }, 2, index);
                // Any nonzero alarm-type byte shows the localized "Yes"; zero shows "No".
                tlpnlAlarm.Controls.Add(new Label { Text = Convert.ToBoolean(struct_setchn.alarmtype_high_u8) ? FormExpansion.UITextLanguage("Yes") : FormExpansion.UITextLanguage("No"), TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill }, 3, index);
                // Delays are stored in seconds and shown in whole minutes: 90 shows as 1.
                tlpnlAlarm.Controls.Add(new Label { Text = (Convert.ToInt32(struct_setchn.alarmdelay_high_u32.ToString()) / 60).ToString(), TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill }, 4, index);
                tlpnlAlarm.Controls.Add(new Label { Text = (struct_setchn.alarmlimit_low_f).ToString(), TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill }, 5, index);
                tlpnlAlarm.Controls.Add(new Label { Text = Convert.ToBoolean(struct_setchn.alarmtype_low_u8) ? FormExpansion.UITextLanguage("Yes") : FormExpansion.UITextLanguage("No"), TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill }, 6, index);
                tlpnlAlarm.Controls.Add(new Label { Text = (Convert.ToInt32(struct_setchn.alarmdelay_low_u32) / 60).ToString(), TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill }, 7, index);
                string Unitname = (Encoding.Unicode.GetString(struct_setchn.channel_unitname_wc)).Replace("\\0", "");
                // The unit text is cut at its first NUL, so the unit field must contain one or
                // Substring throws.
                Unitname = Unitname.Substring(0, Unitname.IndexOf('\0'));
                tlpnlAlarm.Controls.Add(new Label { Text = Unitname, TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill }, 8, index);
                // A nonzero sensor-location byte shows "Yes" in the last column.
                tlpnlAlarm.Controls.Add(new Label { Text = Convert.ToBoolean(struct_setchn.sensor_location_u8) ? FormExpansion.UITextLanguage("Yes") : FormExpansion.UITextLanguage("No"), TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill }, 9, index);

                index++;
                tlpnlAlarm.RowCount += 1;
            }
        }
    }
}
