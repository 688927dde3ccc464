using CCWin.SkinControl;
using CefSharp.WinForms;
using Meltetix.WriteLog;

namespace Meltetix.Forms.DataView
{
    partial class Base
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public delegate void EnableHandler(bool enabled);
        public delegate void EnableMainFormHandler(bool enabled);
        public delegate void GarbageHandler();
        private System.Windows.Forms.TabPage tabpLog;
        private System.Windows.Forms.TabControl tabcDataView;
        private System.Windows.Forms.TabPage tabpRecordsList;
        private System.Windows.Forms.TabPage tabpParameterList;
        private System.Windows.Forms.TabPage tpageSignData;
        private System.Windows.Forms.ToolTip toolTips;
        public System.Windows.Forms.TabPage tabpChart;
        private System.Windows.Forms.Panel panel4;
        public System.Windows.Forms.Panel panel6;
        private CCWin.SkinControl.SkinButton Export_img;
        private CCWin.SkinControl.SkinButton signature;
        private CCWin.SkinControl.SkinButton export;
        private CCWin.SkinControl.SkinButton EchartsRefresh;
        private CCWin.SkinControl.SkinButton Data;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Timer timer1;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Meltetix.Forms.DataView.Base));
            this.tabpLog = new System.Windows.Forms.TabPage();
            this.tabcDataView = new System.Windows.Forms.TabControl();
            this.tabpRecordsList = new System.Windows.Forms.TabPage();
            this.tabpChart = new System.Windows.Forms.TabPage();
            this.panel6 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabpParameterList = new System.Windows.Forms.TabPage();
            this.tpageSignData = new System.Windows.Forms.TabPage();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.panel4 = new System.Windows.Forms.Panel();
            this.Data = new CCWin.SkinControl.SkinButton();
            this.EchartsRefresh = new CCWin.SkinControl.SkinButton();
            this.Export_img = new CCWin.SkinControl.SkinButton();
            this.signature = new CCWin.SkinControl.SkinButton();
            this.export = new CCWin.SkinControl.SkinButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tabcDataView.SuspendLayout();
            this.tabpChart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabpLog
            // 
            this.tabpLog.Location = new System.Drawing.Point(4, 48);
            this.tabpLog.Margin = new System.Windows.Forms.Padding(3, 3, 15, 3);
            this.tabpLog.Name = "tabpLog";
            this.tabpLog.Padding = new System.Windows.Forms.Padding(3);
            this.tabpLog.Size = new System.Drawing.Size(1159, 405);
            this.tabpLog.TabIndex = 4;
            this.tabpLog.Text = "导入日志";
            this.tabpLog.UseVisualStyleBackColor = true;
            // 
            // tabcDataView
            // 
            this.tabcDataView.Controls.Add(this.tabpRecordsList);
            this.tabcDataView.Controls.Add(this.tabpChart);
            this.tabcDataView.Controls.Add(this.tabpParameterList);
            this.tabcDataView.Controls.Add(this.tpageSignData);
            this.tabcDataView.Controls.Add(this.tabpLog);
            this.tabcDataView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabcDataView.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabcDataView.HotTrack = true;
            this.tabcDataView.ImageList = this.imageList1;
            this.tabcDataView.Location = new System.Drawing.Point(0, 0);
            this.tabcDataView.Margin = new System.Windows.Forms.Padding(0);
            this.tabcDataView.Multiline = true;
            this.tabcDataView.Name = "tabcDataView";
            this.tabcDataView.Padding = new System.Drawing.Point(15, 15);
            this.tabcDataView.SelectedIndex = 0;
            this.tabcDataView.Size = new System.Drawing.Size(1167, 457);
            this.tabcDataView.TabIndex = 23;
            this.tabcDataView.Selected += new System.Windows.Forms.TabControlEventHandler(this.TabcDataView_Selected);
            // 
            // tabpRecordsList
            // 
            this.tabpRecordsList.Location = new System.Drawing.Point(4, 48);
            this.tabpRecordsList.Name = "tabpRecordsList";
            this.tabpRecordsList.Padding = new System.Windows.Forms.Padding(5);
            this.tabpRecordsList.Size = new System.Drawing.Size(1159, 405);
            this.tabpRecordsList.TabIndex = 1;
            this.tabpRecordsList.Text = "数据表";
            this.tabpRecordsList.UseVisualStyleBackColor = true;
            // 
            // tabpChart
            // 
            this.tabpChart.AutoScroll = true;
            this.tabpChart.BackColor = System.Drawing.Color.White;
            this.tabpChart.Controls.Add(this.panel6);
            this.tabpChart.Controls.Add(this.pictureBox1);
            this.tabpChart.ImageKey = "(无)";
            this.tabpChart.Location = new System.Drawing.Point(4, 48);
            this.tabpChart.Name = "tabpChart";
            this.tabpChart.Padding = new System.Windows.Forms.Padding(5);
            this.tabpChart.Size = new System.Drawing.Size(1159, 405);
            this.tabpChart.TabIndex = 2;
            this.tabpChart.Text = "曲线图";
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.White;
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(5, 5);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(1149, 395);
            this.panel6.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox1.Image = global::Meltetix.Properties.Resources.loading;
            this.pictureBox1.Location = new System.Drawing.Point(498, 99);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(133, 144);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 125;
            this.pictureBox1.TabStop = false;
            // 
            // tabpParameterList
            // 
            this.tabpParameterList.Location = new System.Drawing.Point(4, 48);
            this.tabpParameterList.Name = "tabpParameterList";
            this.tabpParameterList.Padding = new System.Windows.Forms.Padding(5);
            this.tabpParameterList.Size = new System.Drawing.Size(1159, 405);
            this.tabpParameterList.TabIndex = 0;
            this.tabpParameterList.Text = "数据详情";
            this.tabpParameterList.UseVisualStyleBackColor = true;
            // 
            // tpageSignData
            // 
            this.tpageSignData.Location = new System.Drawing.Point(4, 48);
            this.tpageSignData.Name = "tpageSignData";
            this.tpageSignData.Padding = new System.Windows.Forms.Padding(3);
            this.tpageSignData.Size = new System.Drawing.Size(1159, 405);
            this.tpageSignData.TabIndex = 3;
            this.tpageSignData.Text = "签名信息";
            this.tpageSignData.UseVisualStyleBackColor = true;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "loading终.gif");
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.Data);
            this.panel4.Controls.Add(this.EchartsRefresh);
            this.panel4.Controls.Add(this.Export_img);
            this.panel4.Controls.Add(this.signature);
            this.panel4.Controls.Add(this.export);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 457);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1167, 67);
            this.panel4.TabIndex = 30;
            // 
            // Data
            // 
            this.Data.BackColor = System.Drawing.Color.Transparent;
            this.Data.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(169)))), ((int)(((byte)(213)))));
            this.Data.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.Data.DownBack = ((System.Drawing.Image)(resources.GetObject("Data.DownBack")));
            this.Data.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.Data.Font = new System.Drawing.Font("Arial", 9F);
            this.Data.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(47)))));
            this.Data.Location = new System.Drawing.Point(536, 17);
            this.Data.MouseBack = ((System.Drawing.Image)(resources.GetObject("Data.MouseBack")));
            this.Data.Name = "Data";
            this.Data.NormlBack = ((System.Drawing.Image)(resources.GetObject("Data.NormlBack")));
            this.Data.Palace = true;
            this.Data.Size = new System.Drawing.Size(150, 39);
            this.Data.TabIndex = 123;
            this.Data.Text = "数据筛选";
            this.Data.UseVisualStyleBackColor = false;
            this.Data.Click += new System.EventHandler(this.Data_Click);
            // 
            // EchartsRefresh
            // 
            this.EchartsRefresh.BackColor = System.Drawing.Color.Transparent;
            this.EchartsRefresh.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(169)))), ((int)(((byte)(213)))));
            this.EchartsRefresh.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.EchartsRefresh.DownBack = ((System.Drawing.Image)(resources.GetObject("EchartsRefresh.DownBack")));
            this.EchartsRefresh.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.EchartsRefresh.Font = new System.Drawing.Font("Arial", 9F);
            this.EchartsRefresh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(47)))));
            this.EchartsRefresh.Location = new System.Drawing.Point(704, 17);
            this.EchartsRefresh.MouseBack = ((System.Drawing.Image)(resources.GetObject("EchartsRefresh.MouseBack")));
            this.EchartsRefresh.Name = "EchartsRefresh";
            this.EchartsRefresh.NormlBack = ((System.Drawing.Image)(resources.GetObject("EchartsRefresh.NormlBack")));
            this.EchartsRefresh.Palace = true;
            this.EchartsRefresh.Size = new System.Drawing.Size(150, 39);
            this.EchartsRefresh.TabIndex = 122;
            this.EchartsRefresh.Text = "刷新";
            this.EchartsRefresh.UseVisualStyleBackColor = false;
            this.EchartsRefresh.Visible = false;
            this.EchartsRefresh.Click += new System.EventHandler(this.EchartsRefresh_Click);
            // 
            // Export_img
            // 
            this.Export_img.BackColor = System.Drawing.Color.Transparent;
            this.Export_img.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(169)))), ((int)(((byte)(213)))));
            this.Export_img.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.Export_img.DownBack = ((System.Drawing.Image)(resources.GetObject("Export_img.DownBack")));
            this.Export_img.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.Export_img.Font = new System.Drawing.Font("Arial", 9F);
            this.Export_img.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(47)))));
            this.Export_img.Location = new System.Drawing.Point(360, 17);
            this.Export_img.MouseBack = ((System.Drawing.Image)(resources.GetObject("Export_img.MouseBack")));
            this.Export_img.Name = "Export_img";
            this.Export_img.NormlBack = ((System.Drawing.Image)(resources.GetObject("Export_img.NormlBack")));
            this.Export_img.Palace = true;
            this.Export_img.Size = new System.Drawing.Size(150, 39);
            this.Export_img.TabIndex = 121;
            this.Export_img.Text = "导出图片";
            this.Export_img.UseVisualStyleBackColor = false;
            this.Export_img.Visible = false;
            this.Export_img.Click += new System.EventHandler(this.Button1_Click_1);
            // 
            // signature
            // 
            this.signature.BackColor = System.Drawing.Color.Transparent;
            this.signature.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(169)))), ((int)(((byte)(213)))));
            this.signature.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.signature.DownBack = ((System.Drawing.Image)(resources.GetObject("signature.DownBack")));
            this.signature.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.signature.Font = new System.Drawing.Font("Arial", 9F);
            this.signature.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(47)))));
            this.signature.Location = new System.Drawing.Point(196, 17);
            this.signature.MouseBack = ((System.Drawing.Image)(resources.GetObject("signature.MouseBack")));
            this.signature.Name = "signature";
            this.signature.NormlBack = ((System.Drawing.Image)(resources.GetObject("signature.NormlBack")));
            this.signature.Palace = true;
            this.signature.Size = new System.Drawing.Size(143, 39);
            this.signature.TabIndex = 120;
            this.signature.Text = "数字签名";
            this.signature.UseVisualStyleBackColor = false;
            this.signature.Click += new System.EventHandler(this.BtnSignData_Click);
            // 
            // export
            // 
            this.export.BackColor = System.Drawing.Color.Transparent;
            this.export.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(169)))), ((int)(((byte)(213)))));
            this.export.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.export.DownBack = ((System.Drawing.Image)(resources.GetObject("export.DownBack")));
            this.export.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.export.Font = new System.Drawing.Font("Arial", 9F);
            this.export.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(47)))));
            this.export.Location = new System.Drawing.Point(19, 17);
            this.export.MouseBack = ((System.Drawing.Image)(resources.GetObject("export.MouseBack")));
            this.export.Name = "export";
            this.export.NormlBack = ((System.Drawing.Image)(resources.GetObject("export.NormlBack")));
            this.export.Palace = true;
            this.export.Size = new System.Drawing.Size(149, 39);
            this.export.TabIndex = 119;
            this.export.Text = "导出文件";
            this.export.UseVisualStyleBackColor = false;
            this.export.Click += new System.EventHandler(this.BtnExport_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 5000;
            this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // Base
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabcDataView);
            this.Controls.Add(this.panel4);
            this.Name = "Base";
            this.Size = new System.Drawing.Size(1167, 524);
            this.Load += new System.EventHandler(this.Base_Load);
            this.tabcDataView.ResumeLayout(false);
            this.tabpChart.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
