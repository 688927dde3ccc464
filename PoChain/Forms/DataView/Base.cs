/*
 * A tabbed data-view control that shows one device record, identified by FrmMain.currParametersID,
 * as a records table, a browser-hosted chart, statistics, signature info and an import log. Each
 * tab page's content is built the first time the tab is selected, and a page counts as built once
 * it holds any control. The chart tab hosts a Chromium browser kept in the static
 * WebBrowserChromium.ChromiumWeb, which loads a local HTML page and gets a "boud" object through
 * which the page script can hide or show the chart. The bottom buttons export a file, sign the
 * data, save the chart as PNG, refresh the chart, and filter by date range. Filtering either
 * filters the records table or builds a chart model from Redis data and sends it to the page as
 * JSON. The host must assign EnableMainFormAfterLoad and Garbage before the chart loads, because
 * the load callback calls them without null checks.
 */
using CCWin.SkinClass;
using CCWin.SkinControl;
using CefSharp;
using CefSharp.WinForms;
using Newtonsoft.Json;
using Meltetix.Business;
using Meltetix.Data;
using Meltetix.Forms.DataView.UserControlInfo;
using Meltetix.Forms.PassWord;
using Meltetix.Forms.pda;
using Meltetix.Forms.WinForm_Test;
using Meltetix.WriteLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Meltetix.Forms.DataView
{
    public partial class Base : System.Windows.Forms.UserControl
    {
        private frmWaitingBox frmWaiting;

        /// <summary>
        /// [DllImport("psapi.dll")]强制释放内存
        /// </summary>
        /// <param name="hwProc"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImportAttribute("psapi.dll")]
        private static extern int EmptyWorkingSet(IntPtr hwProc);
        IDatabase db = new Database("DbFileName2");

        DeviceHistoryBll dhb = new DeviceHistoryBll();

        DeviceHistoryBll bll = new DeviceHistoryBll();

        /// <summary>
        /// Called only through Export_EnableMainForm when the export dialog raises its event; that
        /// wrapper swallows any exception, including the one from an unassigned delegate.
        /// </summary>
        public EnableMainFormHandler EnableMainForm;

        /// <summary>
        /// Invoked on the UI thread after each chart frame finishes loading, with no null check.
        /// </summary>
        public GarbageHandler Garbage;

        /// <summary>
        /// Invoked with true twice for each frame-load end: once on the browser thread in the
        /// finally block, and once inside the action posted to the UI thread.
        /// </summary>
        public EnableHandler EnableMainFormAfterLoad;

        /// <summary>
        /// Stays null until the signature tab is first selected; Sing_Data does nothing until then.
        /// </summary>
        private UserControlInfo.SignatureInfoControl Signature;
        /// <summary>
        /// Field initializer, so the mode is read once, when the control is constructed.
        /// </summary>
        bool offline = LoginInfo.SystemSettings.SysteModel == "离线模式";

        /// <summary>
        /// The constructor takes its size from the caller rather than the designer, and turns on
        /// double-buffered user painting to reduce flicker while tabs and the browser redraw.
        /// </summary>
        public Base(int Width, int Height)
        {
            InitializeComponent();
            this.Width = Width;
            this.Height = Height;
            SetStyle(ControlStyles.UserPaint |
             ControlStyles.ResizeRedraw |
             ControlStyles.SupportsTransparentBackColor |
             ControlStyles.AllPaintingInWmPaint |
             ControlStyles.OptimizedDoubleBuffer, true);
        }

        private void Base_Load(object sender, EventArgs e)
        {
            FormExpansion.UITextLanguage(this);
            timer1.Start();
            pictureBox1.BackColor = Color.Transparent;
            // Clearing Parent removes the log page from tabcDataView, so its tab is not shown.
            tabpLog.Parent = null;
            // This is a static setting, so it turns off cross-thread checks for every control in
            // the process, not just this one.
            Control.CheckForIllegalCrossThreadCalls = false;
            if (LoginInfo.User.UserId == null)
            {
                signature.Enabled = false;
            }
            // The records list is the first page, and the Selected event does not fire for the
            // page shown at start, so it is filled here; later selections then see a non-empty
            // page and skip rebuilding it.
            AddToTabPage(new UserControlInfo.ChartUserControl(FrmMain.currParametersID), DataViewTab.tabpRecordsList);

        }

        /// <summary>
        /// CefSharp raises FrameLoadEnd on its own thread, and once per frame, so this can run more
        /// than once per page load; the UI work is therefore posted with BeginInvoke.
        /// </summary>
        private void Wb_FrameLoadEnd(object sender, CefSharp.FrameLoadEndEventArgs e)
        {
            try
            {
                Action action = new Action(() =>
                {
                    EnableMainFormAfterLoad.Invoke(true);
                    if (frmWaiting != null)
                    {
                        frmWaiting.Dispose();
                    }
                    Garbage.Invoke();
                    // Logs the record name from the first summary row; nothing is logged when the
                    // summary table is empty.
                    var dt = Redis.RedisInstance().GetSummery(FrmMain.currParametersID);
                    if (dt.Rows.Count > 0)
                    {
                        Logger.LogStandard(LoginInfo.User.UserName ?? "System", "Read Data", FormExpansion.UITextLanguage("Record_read_successfully", dt.Rows[0]["data_name"].ToString()), LoggerType.Success, true);
                    }
                });
                this.BeginInvoke(action);
            }
            finally
            {
                // Runs as soon as the action is posted, before the action itself runs, so the main
                // form is re-enabled even if posting throws.
                EnableMainFormAfterLoad.Invoke(true);
            }
        }

        /// <summary>
        /// 启用和禁用右部菜单
        /// </summary>
        /// <param name="hidden"></param>
        private void SetChartHidden(bool hidden)
        {
            // Hiding also detaches the tab-selection handler, so switching tabs builds no pages
            // while the chart is hidden; showing reattaches it. Also handed to the page script
            // through JsEvent, whose calls arrive off the UI thread, hence BeginInvoke.
            Action action = new Action(() =>
            {
                if (hidden)
                {
                    panel6.Visible = false;
                    tabcDataView.Selected -= TabcDataView_Selected;
                }
                else
                {
                    panel6.Visible = true;
                    tabcDataView.Selected += TabcDataView_Selected;
                }
            });
            this.BeginInvoke(action);
        }

        /// <summary>
        /// Click handler of the image-export button: hides the chart, then asks the page script to
        /// save the chart image to the chosen path; the catch shows the chart again if anything
        /// throws.
        /// </summary>
        private void Button1_Click_1(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "png文件|*.png";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {

                    SetChartHidden(true);
                    // Backslashes become slashes and single quotes are escaped so the path fits
                    // inside a single-quoted JS string, e.g. C:\a\b'c.png becomes 'C:/a/b\'c.png'.
                    WebBrowserChromium.ChromiumWeb.ExecuteScriptAsync("SaveImageBase64('" + saveFileDialog.FileName.Replace('\\', '/').Replace("'", "\\'") + "')");
                }
            }
            catch (Exception ex)
            {
                SetChartHidden(false);
                MessageBox.Show(ex.Message);
            }
        }

        private void Export_EnableMainForm(bool enabled)
        {
            try
            {
                EnableMainForm(enabled);
            }
            catch (Exception ex)
            {
            }
        }

        private void BtnExport_Click(object sender, EventArgs e)
        {
            // The export dialog gets the record's summary table and an empty dictionary.
            config_import config_Import = new pda.config_import(Redis.RedisInstance().GetSummery(FrmMain.currParametersID), new Dictionary<string, string>());
            config_Import.EnableMainForm += Export_EnableMainForm;
            config_Import.ShowDialog();
        }

        /// <summary>
        /// 数字签名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSignData_Click(object sender, EventArgs e)
        {
            // The permission check applies only when the FDA module is on; with it off, any user
            // can open the signing dialog.
            if (LoginInfo.SystemSettings.FDAModule && !LoginInfo.IsPermission(Permissions.SIGN_DATA))
            {
                Tips.ShowWarning(FormExpansion.UITextLanguage("NonPermission"));
                return;
            }
            using (FDASign sign = new FDASign())
            {
                // Lets the signing dialog refresh the signature tab after a signature is saved.
                sign._Sing_Data = new FDASign.RefreshSing(Sing_Data);
                sign.StartPosition = FormStartPosition.CenterScreen;
                sign.ShowDialog();
            }
        }
        public void Sing_Data()
        {

            if (Signature != null)
            {
                Signature.SingRefresh();
            }
        }

        /// <summary>
        /// Also hides Data and the loading picture, so callers that need Data re-show it
        /// afterwards.
        /// </summary>
        private void HideChartButtons()
        {
            this.Data.Visible = pictureBox1.Visible = EchartsRefresh.Visible = Export_img.Visible = false;
        }


        /// <summary>
        /// 文件不一致修改
        /// </summary>
        /// <param name="control"></param>
        /// <param name="tab"></param>
        private void AddToTabPage(UserControl control, DataViewTab tab)
        {
            // Dock is set before the switch, so an unlisted tab value leaves the control docked
            // but never added.
            control.Dock = DockStyle.Fill;
            switch (tab)
            {
                case DataViewTab.tabpParameterList:
                    tabpParameterList.Controls.Add(control);
                    break;
                case DataViewTab.tabpRecordsList:
                    tabpRecordsList.Controls.Add(control);
                    break;
                case DataViewTab.tpageSignData:
                    tpageSignData.Controls.Add(control);
                    break;
                case DataViewTab.tabpLog:
                    tabpLog.Controls.Add(control);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// tab切换时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabcDataView_Selected(object sender, TabControlEventArgs e)
        {
            try
            {
                switch (e.TabPage.Name)
                {
                    case "tabpChart":
                        // The chart counts as loaded once panel6 holds the browser added by
                        // LoadChart.
                        if (panel6.Controls.Count == 0)
                        {
                            LoadChart();
                        }
                        this.Data.Visible = Export_img.Visible = EchartsRefresh.Visible = true;
                        break;
                    case "tabpRecordsList":
                        if (tabpRecordsList.Controls.Count == 0)
                        {
                            AddToTabPage(new UserControlInfo.ChartUserControl(FrmMain.currParametersID), DataViewTab.tabpRecordsList);
                            Export_img.Visible = EchartsRefresh.Visible = false;
                        }
                        else
                        {
                            HideChartButtons();
                            this.Data.Visible = true;
                        }
                        break;
                    case "tabpParameterList":
                        if (tabpParameterList.Controls.Count == 0)
                        {
                            // Repaints first, so the tab switch is drawn before the statistics
                            // control is constructed.
                            this.Refresh();
                            var _cue = new StatisticsControl(FrmMain.currParametersID);
                            this.Data.Visible = Export_img.Visible = EchartsRefresh.Visible = false;
                            AddToTabPage(_cue, DataViewTab.tabpParameterList);
                            _cue.Visible = true;
                        }
                        else
                        {
                            HideChartButtons();
                        }
                        break;
                    case "tpageSignData":
                        if (tpageSignData.Controls.Count == 0)
                        {
                            // The reference is kept so Sing_Data can refresh this control after
                            // signing.
                            var _cus = Signature = new SignatureInfoControl();
                            AddToTabPage(_cus, DataViewTab.tpageSignData);
                            this.Data.Visible = Export_img.Visible = EchartsRefresh.Visible = false;
                        }
                        else
                        {
                            HideChartButtons();
                        }
                        break;
                    case "tabpLog":
                        if (tabpLog.Controls.Count == 0)
                        {
                            var _cus = new ImportlogsControl();
                            AddToTabPage(_cus, DataViewTab.tabpLog);
                            this.Data.Visible = Export_img.Visible = EchartsRefresh.Visible = false;
                        }
                        else
                        {
                            HideChartButtons();
                        }
                        break;
                    default:
                        {
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 强制回收
        /// 2020年3月30日 加入这段代码 主要是强制垃圾回收
        /// </summary>
        public static void ClearMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            foreach (Process current in from a in Process.GetProcesses()
                                        where a.ProcessName != "System" && a.ProcessName != "Idle"
                                        select a into b
                                        select b)
            {
                try
                {
                    EmptyWorkingSet(current.Handle);
                }
                catch
                {
                }
            }
        }

        private void EchartsRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                string InstallSettings = string.Empty; ;
                // Calls the page's echartsRefresh with an empty string argument.
                WebBrowserChromium.ChromiumWeb.ExecuteScriptAsync("echartsRefresh('" + InstallSettings + "')");
            }
            catch (Exception ex)
            {
            }
        }

        private void Data_Click(object sender, System.EventArgs e)
        {
            try
            {
                DataScreening DataScreen = new DataScreening();
                DataScreen.StartPosition = FormStartPosition.CenterScreen;
                // this.Controls[0] is tabcDataView, since the designer adds it first;
                // Controls.Owner is that control itself, so the cast yields the tab control.
                if ((this.Controls[0].Controls.Owner as TabControl).SelectedTab.Name== "tabpRecordsList")
                {
                    // On the records tab the chosen range filters the table; on any other tab it
                    // rebuilds the chart.
                    DataScreen.SaveClke += FilterDataTable;
                }
                else
                {
                    DataScreen.SaveClke += Form_SaveClke;
                }
                DataScreen.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Assumes the records page's first control is the ChartUserControl added by AddToTabPage.
        /// </summary>
        private void FilterDataTable(DateTime start, DateTime stop)
        {

          ((tabpRecordsList.Controls[0] as ChartUserControl)).FilterData(start, stop);
        }
        /// <summary>
        /// Collects the device id, the range formatted as yyyy-MM-dd HH:mm:ss, setting flags and
        /// four Redis tables, builds the chart model while a waiting box is shown, then sends it to
        /// the page. An empty Title means no model was built, so a message is shown instead.
        /// </summary>
        private void Form_SaveClke(DateTime Star, DateTime Stop)
        {
            try
            {
                Redis _Redis = Redis.RedisInstance();

                Dictionary<string, object> Dic = new Dictionary<string, object>();
                Dic.Add("DeviceID", FrmMain.currParametersID);
                Dic.Add("StarDateTime", Star.ToString("yyyy-MM-dd HH:mm:ss"));
                Dic.Add("StopDateTime", Stop.ToString("yyyy-MM-dd HH:mm:ss"));
                // True when the mode setting equals the same literal used for the offline field.
                Dic.Add("SendAgentOnline", LoginInfo.SystemSettings.SysteModel == "离线模式");
                Dic.Add("languageName", LoginInfo.SystemSettings.Language.Trim() == "简体中文");
                Dic.Add("Paging", true);
                Dic.Add("dt1", _Redis.GetSummery(FrmMain.currParametersID));
                Dic.Add("dt2", _Redis.GetChannelData(FrmMain.currParametersID));
                Dic.Add("dt3", _Redis.GetHistoryData(FrmMain.currParametersID));
                Dic.Add("dt4", _Redis.GetMarks(FrmMain.currParametersID));
                var DateFormat = LoginInfo.SystemSettings.DateFormat + " " + LoginInfo.SystemSettings.TimeFormat;
                string fs = string.Empty;

                var _Configuration = new MeltetixModel.CGraphCreateModelCopy();
                frmWaitingBox _frmWaitingBox = new frmWaitingBox(LoadChartData, 100000, "Plase Wait...", false, false) { StartPosition = FormStartPosition.CenterScreen };
                // ShowDialog blocks until the waiting box closes, so _Configuration holds the
                // model that LoadChartData assigned before the lines below read it.
                _frmWaitingBox.ShowDialog(this);
                // The local function can be called before its declaration and writes the captured
                // _Configuration.
                void LoadChartData(object obj, EventArgs args)
                {
                    _Configuration = Online_mode.BuildChartModel(Dic, DateFormat);
                }
                _Configuration.LanguageCmd_Report = LoginInfo.SystemSettings.Language.Trim() == "简体中文";
                if (string.IsNullOrEmpty(_Configuration.Title))
                {
                    MessageBox.Show(FormExpansion.UITextLanguage("js"));
                    return;
                }
                // The JSON goes into the script unquoted, so searchUpdate receives an object
                // literal rather than a string.
                var _op = JsonConvert.SerializeObject(_Configuration);
                WebBrowserChromium.ChromiumWeb.ExecuteScriptAsync("searchUpdate(" + _op + ")");
            }
            catch (Exception DataRecordsExport)
            {
                MessageBox.Show(FormExpansion.UITextLanguage("js"));
            }
        }

        private void Timer1_Tick(object sender, EventArgs e)
        {
            if (EchartsRefresh.Visible)
            {

            }
        }

        /// <summary>
        /// Only one chart browser exists at a time, since it lives in a static field, so any
        /// earlier one is closed first. The panel stays hidden while the browser is swapped.
        /// </summary>
        private void LoadChart()
        {
            panel6.Visible = false;
            // Path.Combine with a single argument returns it unchanged, so the path is the base
            // directory plus the literal suffix.
            string htmlAppPath = (Path.Combine(AppDomain.CurrentDomain.BaseDirectory + "\\Htmls\\HTMLPage1.html"));
            if (WebBrowserChromium.ChromiumWeb != null)
            {
                WebBrowserChromium.ChromiumWeb.GetBrowser().CloseBrowser(false);
            }
            WebBrowserChromium.ChromiumWeb = new ChromiumWebBrowser(htmlAppPath);
            WebBrowserChromium.ChromiumWeb.Dock = DockStyle.Fill;
            WebBrowserChromium.ChromiumWeb.MenuHandler = new MenuHandler();
            JsEvent _jsEvent = new JsEvent();
            _jsEvent.SetChartHidden = SetChartHidden;
            // Registered before the browser joins panel6 and is created, as legacy binding
            // requires. Names keep their C# casing, so the script calls boud.SetChartHidden.
            WebBrowserChromium.ChromiumWeb.RegisterJsObject("boud", _jsEvent, new BindingOptions { CamelCaseJavascriptNames = false });
            WebBrowserChromium.ChromiumWeb.FrameLoadEnd += Wb_FrameLoadEnd;
            WebBrowserChromium.ChromiumWeb.Dock = DockStyle.Fill;
            panel6.Controls.Add(WebBrowserChromium.ChromiumWeb);
            panel6.Visible = true;
        }
    }
}
