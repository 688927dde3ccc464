/*
 * Holds the application settings and writes them to SystemSettings.json in the current working
 * directory as Base64-encoded UTF-8 JSON, so reading the file back means decoding the Base64
 * before parsing the JSON. LoggerType gives several alias names to each of three audit categories.
 */
namespace Meltetix
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    /// <summary>
    /// 系统设置，保存在工作目录的 SystemSettings.json（UTF-8 JSON 的 Base64）
    /// </summary>
    public class SystemSettings
    {
        /// <summary>"简体中文" 或 "English"</summary>
        public string Language { get; set; } = "English";
        /// <summary>"在线模式" 或 "离线模式"</summary>
        public string SysteModel { get; set; } = "离线模式";
        public bool FDAModule { get; set; }
        public string DateFormat { get; set; } = Const.Default.dateType;
        public string TimeFormat { get; set; } = Const.Default.timeType;
        public string SEServer_address { get; set; } = string.Empty;
        public string SEServer_addressPort { get; set; } = string.Empty;
        public string LastLogin { get; set; }
        public EmailSettings Email { get; set; }

        public void SaveSystemSettings()
        {
            // The path is relative, so the file lands in whatever directory is current at save
            // time. Each call overwrites the whole file.
            File.WriteAllText("SystemSettings.json", Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this))));
        }
    }

    public class EmailSettings
    {
        public string Host { get; set; }
        /// <summary>
        /// A new instance uses port 25, with Pdf on and Execl off.
        /// </summary>
        public int Port { get; set; } = 25;
        public bool SSL { get; set; }
        public string Sender { get; set; }
        public string Password { get; set; }
        public string Subject { get; set; }
        public bool Pdf { get; set; } = true;
        public bool Execl { get; set; }
        /// <summary>收件人地址（键）</summary>
        public Dictionary<string, string> Receivers { get; set; } = new Dictionary<string, string>();
    }

    /// <summary>审计记录类别：0 系统审计，1 分析审计，2 系统事件（审计追踪只显示这三类）</summary>
    public enum LoggerType
    {
        Standard = 0,
        Data = 1,
        System = 2,
        /// <summary>
        /// Aliases share values: Any, Record, Add and Operate equal Standard (0); StandardOp and
        /// Success equal Data (1); Action and Logon equal System (2). ToString on such a value may
        /// print any of its alias names, so compare by value rather than by name.
        /// </summary>
        Any = Standard,
        Record = Standard,
        Add = Standard,
        Operate = Standard,
        StandardOp = Data,
        Success = Data,
        Action = System,
        Logon = System
    }
}
