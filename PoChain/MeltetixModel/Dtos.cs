/*
 * Plain data shapes exchanged with the data server and passed between screens: a reply envelope
 * with a numeric result code and an untyped payload, a login result that pairs a token with a user
 * and a strategy JSON string, and holders for paging, chart series, exports, email and bundled
 * record and user data. The only logic is SecurityPolicy.Default, which supplies fallback limits.
 * Json.NET maps JSON keys onto these property names, so renaming a property changes its serialized
 * key and can leave an incoming value unread.
 */
namespace MeltetixModel
{
    using System;
    using System.Collections.Generic;

    /// <summary>服务器应答：RspCode 1=成功，0=失败，3=重复</summary>
    public class AjaxRspJson
    {
        public int RspCode { get; set; }
        /// <summary>
        /// RspData is typed as object, so after Json.NET deserialization it holds whatever JSON
        /// token the server sent, and callers must convert it to the shape they expect.
        /// </summary>
        public object RspData { get; set; }
    }

    public class MyToken
    {
        public string token { get; set; }
        public Tb_users _Users { get; set; }
        /// <summary>
        /// The policy arrives as a JSON string rather than a typed object, so it must be parsed
        /// before use.
        /// </summary>
        public string Strategyjson { get; set; }
    }

    /// <summary>压缩传输的包装：parameters = base64(gzip(json))</summary>
    public class StatisticalModel
    {
        /// <summary>
        /// To read it, decode the base64 first, then decompress the gzip bytes, then parse the
        /// JSON, which is the reverse of how it was packed.
        /// </summary>
        public string parameters { get; set; }
    }

    public class AddSubordinateUnitModel
    {
        public object Table { get; set; }
        public List<AddSubordinateUnitModelString> TableUnit { get; set; }
    }

    public class AddSubordinateUnitModelString
    {
        public string tab { get; set; }
    }

    public class AgentOnlineModel
    {
        /// <summary>
        /// Carries the tb_users fields id, username, fullname, position, type and status, without
        /// the password or any timestamps.
        /// </summary>
        public string id { get; set; }
        public string username { get; set; }
        public string fullname { get; set; }
        public string position { get; set; }
        public string type { get; set; }
        public string status { get; set; }
    }

    public class PermissionsThisModel
    {
        public string user_id { get; set; }
        public string permission_id { get; set; }
        public string remark { get; set; }
        public string pname { get; set; }
    }

    public class AaronModel
    {
        public string user_id { get; set; }
        public string sign_id { get; set; }
        public string sign_name { get; set; }
    }

    /// <summary>
    /// Bundles permission rows, signature config rows and a strategy JSON string so that all three
    /// come back in one reply.
    /// </summary>
    public class RowsBaseGetSingConfigGetPermission
    {
        public List<PermissionsThisModel> PerMission { get; set; }
        public List<AaronModel> SingConfig { get; set; }
        public string StrategyJson { get; set; }
    }

    /// <summary>安全策略：登录失败次数、无操作超时（分钟）、密码有效期（天）</summary>
    public class SecurityPolicy
    {
        public int MaxTryToLoginCount { get; set; }
        public int InactiveTimeout { get; set; }
        public int PasswordExpire { get; set; }

        /// <summary>
        /// Returns a new instance on each call, so a caller can change it without affecting others:
        /// 5 failed logins, a 30-minute inactivity timeout and a 90-day password lifetime.
        /// </summary>
        public static SecurityPolicy Default()
        {
            return new SecurityPolicy { MaxTryToLoginCount = 5, InactiveTimeout = 30, PasswordExpire = 90 };
        }
    }

    public class Send_data
    {
        /// <summary>
        /// The alarm limits are strings here, but decimals in tb_device_channel_info and floats on
        /// the device channel, so each transfer needs a conversion.
        /// </summary>
        public string channel_name { get; set; }
        public string channel_no { get; set; }
        public string alarmlimit_high { get; set; }
        public string alarmlimit_low { get; set; }
        public string unit_name { get; set; }
    }

    public class PageModel
    {
        public int TooCount { get; set; }
        public object Data { get; set; }
        /// <summary>
        /// pageSize is 20 unless the sender sets it. None of these values is derived from another,
        /// so whoever fills the model keeps them consistent.
        /// </summary>
        public int pageSize { get; set; } = 20;
        public int CurPage { get; set; }
        public int pageNum { get; set; }
    }

    public class HisModel
    {
        /// <summary>
        /// Uses the same two string fields as tb_device_history_data_new.
        /// </summary>
        public string data_time { get; set; }
        public string data_point { get; set; }
    }

    public class OpenAlarmModel
    {
        /// <summary>
        /// Fields share their names and string types with tb_device_history_info_new, except
        /// start_record_time, which that class lacks, so a summary row can be copied into it by
        /// name.
        /// </summary>
        public string id { get; set; }
        public string data_name { get; set; }
        public string stroke_code { get; set; }
        public string record_count { get; set; }
        public string device_sn { get; set; }
        public string model { get; set; }
        public string first_record_time { get; set; }
        public string start_record_time { get; set; }
        public string last_record_time { get; set; }
        public string duration { get; set; }
        public string stroke_desc { get; set; }
        public string is_sign { get; set; }
        public string is_alarm { get; set; }
        public string record_interval { get; set; }
    }

    public class EquipmentFocusModel
    {
        public DateTime Stardate { get; set; }
        public string ID { get; set; }
        public int Cuage { get; set; }
    }

    public class showOfflineModel
    {
        /// <summary>
        /// Mirrors tb_log without ViuserID, but log_level_type is a string here and a char there.
        /// </summary>
        public string id { get; set; }
        public string log_time { get; set; }
        public string log_user_name { get; set; }
        public string log_action { get; set; }
        public string log_details { get; set; }
        public string log_level_type { get; set; }
        public string DateTimeString { get; set; }
    }

    public class HelpFile
    {
        /// <summary>
        /// Groups records with their channels, data, marks and signatures, users with their
        /// permissions and strategy, and signature configs, so a complete set can be serialized as
        /// one object.
        /// </summary>
        public List<HelpData> _Info_new { get; set; }
        public List<UserHelp> tb_Users { get; set; }
        public List<Tb_sign_config1> sign { get; set; }
    }

    public class HelpData
    {
        /// <summary>
        /// The summary uses the class with string times, while data rows use
        /// tb_device_history_data, whose data_time is a DateTime.
        /// </summary>
        public tb_device_history_info_new Summer { get; set; }
        public List<tb_device_channel_info> channel { get; set; }
        public List<tb_device_history_data> data { get; set; }
        public List<tb_device_history_marks> marks { get; set; }
        public List<Tb_device_history_sign> sign { get; set; }
    }

    public class UserHelp
    {
        public Tb_users user { get; set; }
        public List<Tb_user_permission> permiss { get; set; }
        public Tb_userStrategy strategy { get; set; }
    }

    public class CGraphCreateModelCopy
    {
        public string Title { get; set; }
        public string subtext { get; set; }
        public string TripNo { get; set; }
        public string TripDescribe { get; set; }
        public string LegendendData { get; set; }
        public bool LanguageCmd_Report { get; set; }
        public int Police { get; set; }
        public string[] XAxisData { get; set; }
        /// <summary>
        /// YAxisData starts as an empty list, so series can be added without a null check.
        /// XAxisData has no default and stays null until it is set.
        /// </summary>
        public List<Series> YAxisData { get; set; } = new List<Series>();
    }

    public class Series
    {
        public string name { get; set; }
        public string[] data { get; set; }
        public Dictionary<string, decimal> AnonAggregateSym { get; set; }
    }

    public class TxtCsvExcl
    {
        public string TxtCsvExclUrl { get; set; }
    }

    public class EmailModel
    {
        public string smtpServer { get; set; }
        public int Port { get; set; }
        public bool ssl { get; set; }
        public string mailFrom { get; set; }
        public string userPassword { get; set; }
        public string mailSubject { get; set; }
        public string mailContent { get; set; }
        /// <summary>
        /// Both dictionaries start empty, so recipients and attachments can be added directly
        /// without creating them first.
        /// </summary>
        public Dictionary<string, string> mailTos { get; set; } = new Dictionary<string, string>();
        public Dictionary<string, string> AttachFile { get; set; } = new Dictionary<string, string>();
    }
}
