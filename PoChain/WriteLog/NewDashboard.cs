/*
 * Support code for a WinForms dashboard that shows device history in a CefSharp browser. A
 * context-menu handler removes the browser's right-click menu. A process-wide singleton caches
 * per-device tables and lists by ID, and WirtData.Wirt fills that cache from DeviceHistoryBll and
 * Export for one device; readers call the Get* methods, which return empty objects for unknown
 * IDs. Attribute-driven validation checks user input. Report sending starts at
 * send_emailInfo.NewMethod: a worker thread awaits FrmainContent.SendEmailAsync, which exports
 * files into a folder, attaches that folder's files and mails them, then reports back through the
 * getMethod callback. Win32 and WidsAPI wrap user32 calls to find and close windows.
 */
using CefSharp;
using CefSharp.WinForms;
using Meltetix.WriteLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Meltetix.WriteLog
{
    /// <summary>
    /// 浏览器IE上下文菜单类
    /// </summary>
    public class MenuHandler : IContextMenuHandler
    {
        /// <summary>
        /// Clearing the model leaves the menu with no items, so right-clicking in the browser shows
        /// no context menu.
        /// </summary>
        void IContextMenuHandler.OnBeforeContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model)
        {
            model.Clear();
        }
        /// <summary>
        /// Returning false reports that no command was handled here; with an empty menu no command
        /// is expected.
        /// </summary>
        bool IContextMenuHandler.OnContextMenuCommand(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, CefMenuCommand commandId, CefEventFlags eventFlags)
        {
            return false;
        }
        void IContextMenuHandler.OnContextMenuDismissed(IWebBrowser browserControl, IBrowser browser, IFrame frame)
        {
        }
        /// <summary>
        /// Returning false leaves display to CEF's default handling, which then works on the model
        /// emptied above.
        /// </summary>
        bool IContextMenuHandler.RunContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model, IRunContextMenuCallback callback)
        {
            return false;
        }
    }

    /// <summary>
    /// 应用Chromium
    /// </summary>
    public class WebBrowserChromium
    {
        /// <summary>
        /// 浏览器实例
        /// </summary>
        public static ChromiumWebBrowser ChromiumWeb { get; set; }
    }

    /// <summary>
    /// 队列服务
    /// </summary>
    public sealed class Redis
    {
        /// <summary>
        /// Double-checked lock: the unlocked null test skips the lock once the instance exists, and
        /// the ?? inside the lock stops two threads that both saw null from each creating an
        /// instance. Only creation is locked; the dictionaries below are read and written without
        /// any lock.
        /// </summary>
        public static Redis RedisInstance()
        {
            if (instance == null)
            {
                lock (Padlock)
                {
                    instance = instance ?? new Redis();
                    return instance;
                }
            }
            else
                return instance;
        }

        #region DataTable
        /// <summary>
        /// 温度走势数据队列
        /// </summary>
        public Dictionary<string, object> SummeryData = new Dictionary<string, object>();
        /// <summary>
        /// 通道数据队列
        /// </summary>
        public Dictionary<string, object> ChannelData = new Dictionary<string, object>();
        /// <summary>
        /// 曲线数据队列(DT)
        /// </summary>
        public Dictionary<string, object> HistoryData = new Dictionary<string, object>();
        /// <summary>
        /// Marks队列
        /// </summary>
        public Dictionary<string, object> MarksData = new Dictionary<string, object>();
        /// <summary>
        /// 曲线图信息队列
        /// </summary>
        private Dictionary<string, object> LineChart = new Dictionary<string, object>();
        /// <summary>
        /// 数据队列
        /// </summary>
        private Dictionary<string, object> DicHistoryData = new Dictionary<string, object>();
        /// <summary>
        /// 统计数据队列
        /// </summary>
        public Dictionary<string, object> Statisitcs = new Dictionary<string, object>();
        #endregion

        #region 温度走势
        /// <summary>
        /// 设置温度走势数据队列
        /// </summary>
        public void SetSummery(System.Data.DataTable dt, string ID)
        {
            // First write wins: a second SetSummery for an ID already present is ignored, so
            // replacing data takes DelSummery first. Every Set* method in this class keeps this
            // rule.
            if (!SummeryData.ContainsKey(ID))
            {
                SummeryData.Add(ID, dt);
            }
        }

        /// <summary>
        /// 删除温度走势数据队列
        /// </summary>
        public void DelSummery(string ID)
        {
            if (SummeryData.ContainsKey(ID))
                SummeryData.Remove(ID);
        }

        /// <summary>
        /// 获取温度走势数据队列
        /// </summary>
        public System.Data.DataTable GetSummery(string DeviceID)
        {
            // A missing ID yields a fresh empty table rather than null, so callers such as
            // WirtData.Wirt can test Rows.Count directly.
            if (!SummeryData.ContainsKey(DeviceID))
            {
                return new System.Data.DataTable();
            }

            // The as cast gives null if the stored object is not a DataTable; entries added
            // through SetSummery are DataTables.
            return SummeryData[DeviceID] as System.Data.DataTable;
        }
        #endregion

        #region 通道数据
        /// <summary>
        /// 设置通道数据队列
        /// </summary>
        public void SetChannelData(System.Data.DataTable dt, string ID)
        {
            // An empty table stored here still occupies the key, so a later SetChannelData with
            // real rows is dropped until DelChannelData runs.
            if (ChannelData.ContainsKey(ID))
            {
                return;
            }
            ChannelData.Add(ID, dt);
        }

        /// <summary>
        /// 获取通道数据队列
        /// </summary>
        public System.Data.DataTable GetChannelData(string DeviceID)
        {
            if (!ChannelData.ContainsKey(DeviceID))
            {
                return new System.Data.DataTable();
            }

            return ChannelData[DeviceID] as System.Data.DataTable;
        }

        /// <summary>
        /// 删除通道数据队列
        /// </summary>
        public void DelChannelData(string ID)
        {
            if (ChannelData.ContainsKey(ID))
                ChannelData.Remove(ID);
        }
        #endregion

        #region HistoryData

        /// <summary>
        /// 设置曲线数据队列
        /// </summary>
        public void SetHistoryData<T>(T list, string ID)
        {
            // Any T is accepted, but GetHistoryData only recognises a List of
            // tb_device_history_data_new; any other type stored here makes GetHistoryData return
            // null for that ID.
            if (DicHistoryData.ContainsKey(ID))
            {
                return;
            }
            DicHistoryData.Add(ID, list);
        }

        /// <summary>
        /// 获取曲线数据队列
        /// </summary>
        public List<MeltetixModel.tb_device_history_data_new> GetHistoryData(string DeviceID)
        {
            // An absent ID gives an empty list, and a stored empty list looks the same, so a Count
            // of 0 does not tell the two apart.
            if (!DicHistoryData.ContainsKey(DeviceID))
            {
                return new List<MeltetixModel.tb_device_history_data_new>();
            }

            return DicHistoryData[DeviceID] as List<MeltetixModel.tb_device_history_data_new>;
        }

        /// <summary>
        /// 删除曲线数据队列
        /// </summary>
        public void DelHistoryData(string ID)
        {
            if (DicHistoryData.ContainsKey(ID))
            {
                DicHistoryData.Remove(ID);
            }
        }
        #endregion

        #region Marks
        /// <summary>
        /// 设置Marks数据队列
        /// </summary>
        public void SetMarks(System.Data.DataTable dt, string ID)
        {
            // Ignored when the ID already holds marks.
            if (!MarksData.ContainsKey(ID))
            {
                MarksData.Add(ID, dt);
            }
        }

        /// <summary>
        /// 删除Marks数据队列
        /// </summary>
        public void DelMarks(string ID)
        {
            if (MarksData.ContainsKey(ID))
                MarksData.Remove(ID);
        }

        /// <summary>
        /// 获取Marks数据队列
        /// </summary>
        public System.Data.DataTable GetMarks(string DeviceID)
        {
            if (!MarksData.ContainsKey(DeviceID))
            {
                return new System.Data.DataTable();
            }

            return MarksData[DeviceID] as System.Data.DataTable;
        }
        #endregion

        #region 曲线图
        /// <summary>
        /// 设置曲线图信息队列
        /// </summary>
        public void Setlinechart(string ID,string linechartString)
        {
            // LineChart holds strings keyed by ID and follows the same once-only rule.
            if (!LineChart.ContainsKey(ID))
            {
                LineChart.Add(ID, linechartString);
            }
        }

        /// <summary>
        /// 获取曲线图信息队列
        /// </summary>
        public object Getlinechart(string ID)
        {
            // Returns null for a missing ID and string.Empty if the lookup throws, for example for
            // a null ID, since Dictionary.ContainsKey throws ArgumentNullException on a null key.
            try
            {
                if (!LineChart.ContainsKey(ID))
                {
                    return null;
                }

                return LineChart[ID];
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 删除曲线图信息队列
        /// </summary>
        public void Dellinechart(string ID)
        {
            if (LineChart.ContainsKey(ID))
                LineChart.Remove(ID);
        }
        #endregion

        #region MKT
        /// <summary>
        /// 设置统计数据队列
        /// </summary>
        public void SetStatisitcs(System.Data.DataTable dt, string ID)
        {
            // Statistics tables follow the same once-only rule.
            if (!Statisitcs.ContainsKey(ID))
            {
                Statisitcs.Add(ID, dt);
            }
        }

        /// <summary>
        /// 删除统计数据队列
        /// </summary>
        public void DelStatisitcs(string ID)
        {
            if (Statisitcs.ContainsKey(ID))
                Statisitcs.Remove(ID);
        }

        /// <summary>
        /// 获取统计数据队列
        /// </summary>
        public System.Data.DataTable GetStatisitcs(string DeviceID)
        {
            if (!Statisitcs.ContainsKey(DeviceID))
            {
                return new System.Data.DataTable();
            }

            return Statisitcs[DeviceID] as System.Data.DataTable;
        }
        #endregion
        /// <summary>
        /// The single shared instance, created lazily by RedisInstance.
        /// </summary>
        private static Redis instance = null;
        /// <summary>
        /// Lock object that guards only instance creation.
        /// </summary>
        private static readonly object Padlock = new object();
    }

    /// <summary>
    /// ASCII码
    /// </summary>
    public class ASCII
    {
        /// <summary>
        /// ASCII 码
        /// </summary>
        public static byte[] ASCIIGet(int Lenght, string Mes)
        {
            // The runtime zero-fills the buffer, so a shorter message leaves trailing zero bytes.
            // Example: Lenght 6 with "AB" gives 65, 66, 0, 0, 0, 0.
            byte[] data = new byte[Lenght];
            byte[] buf = System.Text.Encoding.ASCII.GetBytes(Mes);
            // If the encoded message is longer than Lenght, Array.Copy throws ArgumentException;
            // Encoding.ASCII writes characters outside ASCII as '?'.
            Array.Copy(buf, data, buf.Length);

            return data;
        }
    }

    /// <summary>
    /// 用户信息类验证
    /// </summary>
    public class UserInfo
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        [StringLength("用户id", 5, "", true, "")]
        public string id { get; set; }
        /// <summary>
        /// 用户名
        /// </summary>
        [StringLength("用户名", 5, "请输入用户名", false, "username_length", "只能是字母或数字")]
        public string username { get; set; }
        /// <summary>
        /// 用户全名
        /// </summary>
        public string fullname { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        [StringLength("密码", 6, "请输入密码", false, "userPssword_length")]
        public string password { get; set; }
        /// <summary>
        /// 职务
        /// </summary>
        public string position { get; set; }
        /// <summary>
        /// 用户类型
        /// </summary>
        [StringLength("类型", 1, "用户类型不能为空",false, "")]
        public string type { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string remark { get; set; }

        
    }

    /// <summary>
    /// 特性验证长度的特性
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, Inherited = true)]
    public class StringLengthAttribute : Attribute
    {
        /// <summary>
        /// 解释
        /// </summary>
        public string _explain { get; set; }
        /// <summary>
        /// 硬判断
        /// </summary>
        public string _HardAbout { get; set; }
        /// <summary>
        /// 最大长度
        /// </summary>
        public int _maxlenght { get; set; }
        /// <summary>
        /// 显示的比文字
        /// </summary>
        public string _Mes { get; set; }
        /// <summary>
        /// 是否跳过验证
        /// </summary>
        public bool _IsNull { get; set; }
        /// <summary>
        /// 文字信息
        /// </summary>
        public string _MesInfo { get; set; }

        /// <summary>
        /// 验证长度的两种特性
        /// </summary>
        /// <param name="explain">解释</param>
        /// <param name="maxlenght">最大长度</param>
        /// <param name="Mes">弹出的错误信息</param>
        /// <param name="IsNull">是否跳过验证</param>
        /// <param name="MesInfo">文字信息</param>
        /// <param name="HardAbout">判断条件</param>
        public StringLengthAttribute(string explain, int maxlenght, string Mes,bool IsNull, string MesInfo, string HardAbout = null)
        {
            // Arguments map by position: in UserInfo's username attribute the sixth argument lands
            // in HardAbout, which turns on the letter-and-digit check in StringLengthValidator,
            // while password passes no sixth argument and gets none.
            this._explain = explain;
            this._maxlenght = maxlenght;
            this._HardAbout = HardAbout;
            this._Mes = Mes;
            _IsNull = IsNull;
            _MesInfo = MesInfo;
        }
    }

    /// <summary>
    /// 字符帮助类
    /// </summary>
    public static class StringLengthValidator
    {
        /// <summary>
        /// 传入的属性都来自与用户信息类型
        /// </summary>
        public static string Validate<T>(T t) where T : class, new()
        {
            // Returns the first failing rule's message, string.Empty when every property passes,
            // or the exception message if reflection or text lookup throws. Properties are checked
            // in the order GetProperties returns them.
            try
            {
                foreach (var PerT in typeof(T).GetProperties())
                {
                    //获取并验证自定义的特性
                    var arrt = PerT.GetCustomAttributes(typeof(StringLengthAttribute), true);
                    // Only the first StringLengthAttribute on a property is used; properties
                    // without one are not checked.
                    if (arrt.Length > 0)
                    {
                        var T_arrt = arrt[0] as StringLengthAttribute;

                        #region 解决特性为可选值
                        // _IsNull set to true skips every check for that property, which is how
                        // UserInfo.id is exempt.
                        if (!T_arrt._IsNull)
                        {
                            #region 是否为空
                            // A null value fails before any other test, with _explain followed by
                            // "不能为空".
                            if (PerT.GetValue(t, null) == null)
                            {
                                return T_arrt._explain + "不能为空";
                            }
                            #endregion

                            #region 条件判断
                            // The character test runs only when _HardAbout is set; any character
                            // outside ASCII a–z, A–Z and 0–9 fails, including spaces and non-Latin
                            // letters. An empty string passes this loop and is left to the length
                            // test.
                            if (!string.IsNullOrEmpty(T_arrt._HardAbout))
                            {
                                var Value = PerT.GetValue(t, null).ToString();
                                for (int i = 0; i < Value.Length; i++)
                                {
                                    char c = Value[i];
                                    //大小写字母 && 数字
                                    var isAlphanumeric = (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9');
                                    //非字母数字
                                    if (isAlphanumeric == false)
                                    {
                                        return T_arrt._explain + T_arrt._HardAbout;
                                    }
                                }
                            }
                            #endregion

                            // _maxlenght works here as a minimum: a shorter value fails. Example:
                            // username "abc" against 5 gives 3 < 5 and returns the UITextLanguage
                            // text for "username_length" with "5"; "abcde" passes.
                            if (PerT.GetValue(t, null).ToString().Length < T_arrt._maxlenght)
                            {
                                return FormExpansion.UITextLanguage(T_arrt._MesInfo, T_arrt._maxlenght.ToString());
                            }
                        }
                        #endregion
                    }
                }

                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

        }
    }

    /// <summary>
    /// 从Win32上得到的Windows基础API
    /// 主要实现了倒计时窗口关闭函数
    /// </summary>
    public class WidsAPI
    {
        /// <summary>
        /// 根据窗口标题寻找倒计时窗口并且关闭
        /// </summary>
        /// <param name="mes">窗口标题</param>
        public static void FindWindowGPostMessage(string mes)
        {
            // FindWindow with a null class name matches a top-level window whose title equals mes.
            IntPtr FrmTimer = Win32.FindWindow(null, mes);
            if (FrmTimer != IntPtr.Zero)
            {
                // PostMessage queues WM_CLOSE and returns at once, so the window may still be open
                // when this method returns; if no window matched, nothing happens.
                Win32.PostMessage(FrmTimer, Win32.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
            }
        }
    }

    /// <summary>
    /// 日志信息
    /// </summary>
    public class tb_logModel
    {
        /// <summary>
        /// 日志ID
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 图标
        /// </summary>
        public System.Drawing.Image Image { get; set; }
        /// <summary>
        /// 日志时间
        /// </summary>
        public string log_time { get; set; }
        /// <summary>
        /// 用户名
        /// </summary>
        public string log_user_name { get; set; }
        /// <summary>
        /// 操作
        /// </summary>
        public string log_action { get; set; }
        /// <summary>
        /// 详情
        /// </summary>
        public string log_details { get; set; }
        /// <summary>
        /// 日志级别
        /// </summary>
        public string log_level_type { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        public int xh { get; set; }
        /// <summary>
        /// 时间文字
        /// </summary>
        public string DateTimeString { get; set; }
    }

    /// <summary>
    /// 自定义导出数据
    /// </summary>
    public class ExportUser_defined
    {
        /// <summary>
        /// Every collection and the info object start non-null, so callers can add items without
        /// null checks.
        /// </summary>
        public ExportUser_defined()
        {
            _tb_device_channel_info = new List<MeltetixModel.tb_device_channel_info>();
            _tb_device_history_data_new = new List<MeltetixModel.tb_device_history_data_new>();
            _tb_device_history_info_new = new MeltetixModel.tb_device_history_info_new();
            _tb_device_history_marks = new List<MeltetixModel.tb_device_history_marks>();
        }

        /// <summary>
        /// 历史信息
        /// </summary>
        public MeltetixModel.tb_device_history_info_new _tb_device_history_info_new { get; set; }
        /// <summary>
        /// 曲线数据
        /// </summary>
        public List<MeltetixModel.tb_device_history_data_new> _tb_device_history_data_new { get; set; }
        /// <summary>
        /// 通道数据
        /// </summary>
        public List<MeltetixModel.tb_device_channel_info> _tb_device_channel_info { get; set; }
        /// <summary>
        /// Marks数据
        /// </summary>
        public List<MeltetixModel.tb_device_history_marks> _tb_device_history_marks { get; set; }
    }

    /// <summary>
    /// 邮件发送
    /// </summary>
    public class send_emailInfo
    {
        /// <summary>
        /// Same WM_CLOSE value that Win32 declares, kept here for the private imports below.
        /// </summary>
        public const int WM_CLOSE = 0x0010;

        /// <summary>
        /// 发送完成后的回调
        /// </summary>
        public delegate void GetMethod(string path);

        /// <summary>
        /// Callback run after each send attempt; it must be assigned before NewMethod is called,
        /// because Invoke on a null delegate throws NullReferenceException.
        /// </summary>
        public static GetMethod getMethod;

        /// <summary>
        /// Private FindWindow import used by KillMessageBox.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Auto)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", EntryPoint = "PostMessage", CharSet = CharSet.Auto)]
        public static extern int PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// 启动消息框关闭计时器
        /// </summary>
        public static void StartKiller()
        {
            // A WinForms Timer raises Tick through the message loop of the thread that created it;
            // the first tick is due after 10000 ms.
            Timer timer = new Timer() { Interval = 10000 };
            timer.Tick += new EventHandler(Timer_Tick);
            timer.Start();
        }

        /// <summary>
        /// Runs once: after the first tick KillMessageBox is called and the timer is disposed, so
        /// no second tick follows.
        /// </summary>
        public static void Timer_Tick(object sender, EventArgs e)
        {
            KillMessageBox(sender);
            ((Timer)sender).Dispose();
        }

        /// <summary>
        /// 关闭消息框
        /// </summary>
        public static void KillMessageBox(object sender)
        {
            // Looks up a top-level window by title and posts WM_CLOSE to it; the timer is stopped
            // only when a window was found.
            IntPtr ptr = FindWindow(null, "");
            if (ptr != IntPtr.Zero)
            {
                PostMessage(ptr, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                ((Timer)sender).Stop();
            }
        }

        /// <summary>
        /// Runs the whole send on a thread pool thread so the caller is not blocked; the order is
        /// start the close timer, export and send, show the result box, then call getMethod.
        /// </summary>
        private static void Send_eMailnfo(MeltetixModel.EmailModel emailModel, Dictionary<string, string> keyValuePairs, System.Data.DataTable dataTable, string mapt, string path)
        {
            Task.Run(() =>
            {
                try
                {
                    StartKiller();
                    // Result blocks this worker thread until SendEmailAsync finishes; 1 means the
                    // mail was sent, and any other value is treated as failure.
                    if (FrmainContent.SendEmailAsync(emailModel, keyValuePairs, dataTable, mapt, path).Result == 1)
                    {
                        // MessageBox.Show blocks until dismissed, and the callback runs only when
                        // it returns OK, the result of its single OK button.
                        if (MessageBox.Show(FormExpansion.UITextLanguage("SendAsuccess"), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk) == DialogResult.OK)
                        {
                            getMethod.Invoke(path);
                        }
                    }
                    else if (MessageBox.Show(FormExpansion.UITextLanguage("SendAsuccessErro"), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk) == DialogResult.OK)
                    {
                        getMethod.Invoke(path);
                    }
                }
                catch (Exception)
                {
                    // Any exception, including one raised by SendEmailAsync and surfaced through
                    // Result, reports back with an empty string in place of path.
                    getMethod.Invoke(string.Empty);
                }
            });
        }

        /// <summary>
        /// Public entry point; it only reorders the arguments for Send_eMailnfo.
        /// </summary>
        public static void NewMethod(MeltetixModel.EmailModel emailModel, System.Data.DataTable dataTable, string mapt, string path, Dictionary<string, string> keyValuePairs)
        {
            Send_eMailnfo(emailModel, keyValuePairs, dataTable, mapt, path);
        }
    }

    /// <summary>
    /// 报告导出与邮件内容
    /// </summary>
    public class FrmainContent
    {
        /// <summary>
        /// GZip解压
        /// </summary>
        public static byte[] Decompress(byte[] zippedData)
        {
            // Wraps the input bytes in a memory stream and decompresses them as GZip; data that is
            // not valid GZip makes Read throw InvalidDataException.
            System.IO.Compression.GZipStream zipStream = new System.IO.Compression.GZipStream(new MemoryStream(zippedData), System.IO.Compression.CompressionMode.Decompress);
            MemoryStream outStream = new MemoryStream();
            byte[] buffer = new byte[1024];
            // Reads 1024-byte chunks until Read returns 0 and appends each one, so the output size
            // is not limited by the buffer size.
            while (true)
            {
                int read = zipStream.Read(buffer, 0, buffer.Length);
                if (read <= 0)
                {
                    break;
                }
                outStream.Write(buffer, 0, read);
            }
            zipStream.Close();
            // ToArray copies only the bytes written.
            return outStream.ToArray();
        }

        /// <summary>
        /// 获取要导出的文件
        /// </summary>
        public static Dictionary<string, string> GetReportFiles(string path, string loadPath, System.Data.DataTable dt, bool forEmail = false)
        {
            // Keys are extensions and values are full paths, so each format appears at most once.
            Dictionary<string, string> files = new Dictionary<string, string>();
            string file = string.Empty;
            if (!forEmail)
            {
                // For plain export: 0 gives PDF, 1 gives XLS, 2 gives both, and any other value
                // returns an empty dictionary. Example: path "out", loadPath "report" and type 2
                // give .xls to out\report.xls and .pdf to out\report.pdf.
                switch (Meltetix.Utils.SR.DeviceInfo._file_type_pu8)
                {
                    case 0:
                        file = Path.Combine(path, loadPath + ".pdf");
                        files.Add(".pdf", file);
                        break;
                    case 1:
                        file = Path.Combine(path, loadPath + ".xls");
                        files.Add(".xls", file);
                        break;
                    case 2:
                        file = Path.Combine(path, loadPath + ".xls");
                        files.Add(".xls", file);
                        file = Path.Combine(path, loadPath + ".pdf");
                        files.Add(".pdf", file);
                        break;
                }
                return files;
            }

            // For email, the formats come from the email settings; without those settings nothing
            // is listed.
            if (LoginInfo.SystemSettings.Email == null)
            {
                return new Dictionary<string, string>();
            }
            if (LoginInfo.SystemSettings.Email.Execl)
            {
                file = Path.Combine(path, loadPath + ".xls");
                files.Add(".xls", file);
            }
            if (LoginInfo.SystemSettings.Email.Pdf)
            {
                file = Path.Combine(path, loadPath + ".pdf");
                files.Add(".pdf", file);
            }
            return files;
        }

        /// <summary>
        /// 文件夹不存在则创建
        /// </summary>
        public static void EnsureDirectory(string path)
        {
            // DirectoryInfo.Create also creates any missing parent folders.
            if (!Directory.Exists(path))
            {
                DirectoryInfo dir = new DirectoryInfo(path);
                dir.Create();
            }
        }

        /// <summary>
        /// 根据系统设置生成邮件信息
        /// </summary>
        public static MeltetixModel.EmailModel CreateEmailModel()
        {
            // Reads LoginInfo.SystemSettings.Email directly, so it throws NullReferenceException
            // when email settings are absent; mailContent starts empty and is filled in by
            // SendEmailAsync.
            return new MeltetixModel.EmailModel()
            {
                smtpServer = LoginInfo.SystemSettings.Email.Host,
                mailContent = string.Empty,
                mailFrom = LoginInfo.SystemSettings.Email.Sender,
                mailSubject = LoginInfo.SystemSettings.Email.Subject,
                userPassword = LoginInfo.SystemSettings.Email.Password,
                Port = LoginInfo.SystemSettings.Email.Port,
                ssl = LoginInfo.SystemSettings.Email.SSL
            };
        }

        /// <summary>
        /// 导出报告并发送邮件
        /// </summary>
        /// <returns>1 成功, 0 失败</returns>
        public static async Task<int> SendEmailAsync(MeltetixModel.EmailModel _Email, Dictionary<string, string> keyValuePairs, System.Data.DataTable dataTable, string mapt, string path)
        {
            // Export and send run on a separate task; the returned Task gives 1 for success and 0
            // for failure.
            return await Task.Factory.StartNew<int>(() =>
            {
                // EnsureDirectory runs outside the try, so a failure to create the folder faults
                // the task instead of returning 0.
                EnsureDirectory(path);
                try
                {
                    foreach (var item in keyValuePairs)
                    {
                        switch (item.Key)
                        {
                            case ".xls":
                                // SaveExecl counts as successful only when it returns "ok";
                                // otherwise ExportOrderToPDF with mode 2 writes to the same .xls
                                // path. A new ToolStripProgressBar is passed each time as the
                                // progress target.
                                if (Export.SaveExecl(dataTable, item.Value, true) != "ok")
                                {
                                    Export.ExportOrderToPDF(dataTable, item.Value, 2, new ToolStripProgressBar(), null);
                                }
                                break;
                            case ".pdf":
                                Export.ExportOrderToPDF(dataTable, item.Value, 1, new ToolStripProgressBar(), null);
                                break;
                        }
                    }
                }
                catch (Exception)
                {
                    // Any export exception ends the run here, and no mail is sent.
                    return 0;
                }

                // Configured receivers are merged into mailTos, each used as both key and value;
                // addresses already present are left as they are.
                foreach (string receiver in LoginInfo.SystemSettings.Email.Receivers.Keys)
                {
                    if (!_Email.mailTos.Keys.Contains(receiver))
                    {
                        _Email.mailTos.Add(receiver, receiver);
                    }
                }

                DirectoryInfo dir = new DirectoryInfo(path);
                // Attachments are rebuilt from every file now in the folder, not just those
                // exported above, so other files already in path are sent too.
                _Email.AttachFile.Clear();
                foreach (FileInfo fileInfo in dir.GetFiles())
                {
                    _Email.AttachFile.Add(fileInfo.Name, Path.Combine(path, fileInfo.Name));
                }

                // The body text follows the configured language, compared after trimming; any
                // other language gets the English text.
                _Email.mailContent = LoginInfo.SystemSettings.Language.Trim() == "简体中文" ? "数据分析报告" : "Data analysis report";

                if (EmailHelper.SendEmail(_Email))
                {
                    return 1;
                }
                return 0;
            });
        }
    }

    /// <summary>
    /// Win32DDLAPI
    /// </summary>
    public class Win32
    {
        #region 1.AnimateWindow动画

        #region "HORIZONTAL | POSITIVE(left to right)  "
        /// <summary>
        /// Flag bits for AnimateWindow's dwFlags; they are combined with bitwise OR, for example
        /// AW_SLIDE | AW_HOR_POSITIVE.
        /// </summary>
        public const Int32 AW_HOR_POSITIVE = 0x00000001;
        #endregion

        #region HORIZONTAL | NEGATIVE(right to left) 
        public const Int32 AW_HOR_NEGATIVE = 0x00000002;
        #endregion

        #region VERTICAL | POSITIVE(top to bottom) 
        public const Int32 AW_VER_POSITIVE = 0x00000004;
        #endregion

        #region VERTICAL | NEGATIVE(bottom to top) 
        public const Int32 AW_VER_NEGATIVE = 0x00000008;
        #endregion

        #region 
        public const Int32 AW_CENTER = 0x00000010;
        #endregion

        #region 
        public const Int32 AW_HIDE = 0x00010000;
        #endregion

        #region 
        public const Int32 AW_ACTIVATE = 0x00020000;
        #endregion

        #region 
        public const Int32 AW_SLIDE = 0x00040000;
        #endregion

        #region 
        public const Int32 AW_BLEND = 0x00080000;
        #endregion

        /// <summary>
        /// Animates windows when showing and hiding.
        /// <para> </para>
        /// <para> </para>
        /// The role of the AnimateWindow function is to enable you 
        /// to produce special effects when showing or hiding windows. 
        /// <para> </para>
        /// <para> </para>
        /// There are four types of animation: 
        /// <para> </para>
        /// <para> </para>
        /// roll, slide, collapse or expand, and alpha-blended fade. 
        /// <para> </para>
        /// <para> </para>
        /// Animation works only with top-level windows, for example, 
        /// <para> </para>
        /// <para> </para>
        /// if the hWnd parameter 
        /// <para> </para>
        /// <para> </para>
        /// identifies a child window the function fails.
        /// </summary>
        /// <param name="hwnd">Handle to the window to animate.</param>
        /// <param name="dwTime">Specifies how long it takes to play the animation, in milliseconds.</param>
        /// <param name="dwFlags">Type of animation.</param>
        [System.Runtime.InteropServices.DllImport("user32.dll",
        CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern bool AnimateWindow(
        IntPtr hwnd,
        int dwTime,
        int dwFlags
        );
        #endregion 1.AnimateWindow动画

        #region 2.widns关闭程序
        /// <summary>
        /// Shared user32 imports used by WidsAPI to find a window by title and post messages to it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll",
        CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [System.Runtime.InteropServices.DllImport("user32.dll",
         CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int PostMessage(IntPtr hWnd, Int32 msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Message id posted to ask a window to close.
        /// </summary>
        public const int WM_CLOSE = 0x0010;

        /// <summary>
        /// 重启程序
        /// </summary>
        public static void Restart()
        {
            // The new instance is started before this process is killed, so both run briefly; Kill
            // ends the process at once without closing forms or running shutdown handlers.
            System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath);
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
        #endregion 2.widns关闭程序

        #region 3.打开exe通用
        /// <summary>
        /// 启动进程
        /// </summary>
        /// <param name="obj">程序路径</param>
        private static void run(object obj)
        {
            // Starts whatever path obj's ToString gives, with default ProcessStartInfo settings.
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = obj.ToString();
            process.Start();
        }
        #endregion 3.打开exe通用
    }

    #region 4.数据处理

    /// <summary>
    /// Channelmark服务
    /// </summary>
    public sealed class WirtData
    {        
        /// <summary>
        /// 初始化
        /// </summary>
        public static void Wirt(string ID, bool offline)
        {
            // Fills the cache for one device ID in a fixed order: summary, channels, curve data,
            // then marks. The later steps need the summary row and the channel count, so the
            // method stops early when no summary exists.
            var bll = new Meltetix.Business.DeviceHistoryBll();

            var Instance = Redis.RedisInstance();

            #region 温度走势

            System.Data.DataTable Summery = new System.Data.DataTable();
            System.Data.DataTable CHarData = new System.Data.DataTable();
            if (Instance.GetSummery(ID).Rows.Count == 0)
            {
                // The summary is requested a second time if the first call returns no rows; only a
                // non-empty result is cached.
                Summery = bll.GetHistoryInfo(ID, true, offline);

                if (Summery.Rows.Count == 0)
                {
                    Summery = bll.GetHistoryInfo(ID, true, offline);
                }
                if (Summery.Rows.Count > 0)
                    Instance.SetSummery(Summery, ID);
            }

            Summery = Instance.GetSummery(ID);

            // With no summary, the channel, curve and marks caches are left as they are.
            if (Summery.Rows.Count == 0)
                return;

            #endregion

            #region 通道数据

            // Channel rows are cached even when empty; that empty table keeps its key, so later
            // Wirt calls fetch again but SetChannelData drops the result until DelChannelData is
            // called.
            if (Instance.GetChannelData(ID).Rows.Count == 0)
            {
                CHarData = PidWebApiAccess.BaseInterfaceApi.ToDataTable(Export.GetHistoryChannels(ID, offline));

                Instance.SetChannelData(CHarData, ID);
            }

            CHarData = Instance.GetChannelData(ID);


            #endregion

            #region 曲线数据

            //采集点数

            var Count = SqlSugar.UtilConvert.ObjToInt(Summery.Rows[0]["sample_points"]) * CHarData.Rows.Count / 200000;//整页数
            // Total points are sample_points times the channel count, split into pages of 200000
            // and rounded up. Example: 150000 points and 3 channels give 450000, so Count is 2,
            // Count1 is 50000 and pageCount is 3.
            var Count1 = (SqlSugar.UtilConvert.ObjToInt(Summery.Rows[0]["sample_points"]) * CHarData.Rows.Count) % 200000;//全部的余数

            var pageCount = Count + (Count1 > 0 ? 1 : 0);




            List<MeltetixModel.tb_device_history_data_new> ite = new List<MeltetixModel.tb_device_history_data_new>();

            // Curve data is loaded only when the cache returns an empty list for ID.
            if (Instance.GetHistoryData(ID).Count == 0)
            {
                for (int k = 0; k < pageCount; k++)
                {
                    // Pages are fetched by index k with page size 200000 and appended in fetch
                    // order; zero pages leave ite empty, and that empty list is still stored.
                    var currentHistoryDataList = Export.GetHistoryDataPage(ID, offline, k, 200000);
                    ite = ite.Concat(currentHistoryDataList).ToList();
                }

                //保证曲线数据是按时间排序好格式的
                var orderHistBaseDataList = ite.OrderBy(It => Convert.ToDateTime(It.data_time)).ToList();

                // Stored once for the ID; replacing it needs DelHistoryData first.
                Instance.SetHistoryData<List<MeltetixModel.tb_device_history_data_new>>(orderHistBaseDataList, ID);
            }

            #endregion

            #region Marks

            // Marks follow the channel pattern: fetched when the cached table has no rows, and
            // stored even when empty.
            if (Instance.GetMarks(ID).Rows.Count == 0)
            {
                var historyMarks = Export.GetHistoryMarks(ID, offline);

                var historyMarksTable = PidWebApiAccess.BaseInterfaceApi.ToDataTable(historyMarks);

                Instance.SetMarks(historyMarksTable, ID);
            }


            #endregion
        }

    }

    #endregion 4.数据处理

}
