/*
 * Row shapes for the local and server-side tables: record summaries, per-channel settings and
 * statistics, data points, marks, signatures, users, permissions, signature configs, per-user
 * strategy and log rows. Several tables come in pairs that differ only in whether times are
 * strings or DateTime values, so moving rows between the two needs conversion. Only Tb_device_data
 * and Tb_device_data_Type carry SqlSugar primary-key attributes. SqlServer reads the connection
 * string from application settings when the type is first used.
 */
namespace MeltetixModel
{
    using System;

    /// <summary>记录概要（本地库，字段均为字符串）</summary>
    public class tb_device_history_info_new
    {
        public string id { get; set; }
        public string data_name { get; set; }
        public string model { get; set; }
        public string device_sn { get; set; }
        /// <summary>
        /// Sn_s, Model_no_s, Trip_no_s, Trip_des_s and Title_s share their names with sum_format
        /// and sum_set fields filled by MeltetixDevice.LoadDeviceInfo, so values read from a device
        /// can be matched by name.
        /// </summary>
        public string Sn_s { get; set; }
        public string Model_no_s { get; set; }
        /// <summary>
        /// Intervals, counts, flags and times are all strings in this class, so numeric or date
        /// comparisons need parsing first.
        /// </summary>
        public string record_interval { get; set; }
        public string sample_interval { get; set; }
        public string start_mode { get; set; }
        public string stop_mode { get; set; }
        public string version_number { get; set; }
        public string start_delay { get; set; }
        public string time_zone { get; set; }
        public string zonem { get; set; }
        public string stroke_code { get; set; }
        public string stroke_desc { get; set; }
        public string stroke_title { get; set; }
        public string Trip_no_s { get; set; }
        public string Trip_des_s { get; set; }
        public string Title_s { get; set; }
        public string device_status { get; set; }
        public string status { get; set; }
        public string bat_status { get; set; }
        /// <summary>
        /// These two are strings here but DateTime values in tb_device_history_info_new1. Every
        /// other field matches in both name and type, including start_time and last_time, which are
        /// strings in both classes.
        /// </summary>
        public string first_record_time { get; set; }
        public string last_record_time { get; set; }
        public string start_time { get; set; }
        public string last_time { get; set; }
        public string record_count { get; set; }
        public string sample_points { get; set; }
        public string sample_points_max { get; set; }
        public string duration { get; set; }
        public string ltxtElapsedTime { get; set; }
        public string ltxtStopModeSet { get; set; }
        public string fw_ver { get; set; }
        public string is_sign { get; set; }
        public string is_alarm { get; set; }
        public string ViuserID { get; set; }
    }

    /// <summary>记录概要（SQL Server，时间为 DateTime）</summary>
    public class tb_device_history_info_new1
    {
        public string id { get; set; }
        public string data_name { get; set; }
        public string model { get; set; }
        public string device_sn { get; set; }
        public string Sn_s { get; set; }
        public string Model_no_s { get; set; }
        public string record_interval { get; set; }
        public string sample_interval { get; set; }
        public string start_mode { get; set; }
        public string stop_mode { get; set; }
        public string version_number { get; set; }
        public string start_delay { get; set; }
        public string time_zone { get; set; }
        public string zonem { get; set; }
        public string stroke_code { get; set; }
        public string stroke_desc { get; set; }
        public string stroke_title { get; set; }
        public string Trip_no_s { get; set; }
        public string Trip_des_s { get; set; }
        public string Title_s { get; set; }
        public string device_status { get; set; }
        public string status { get; set; }
        public string bat_status { get; set; }
        /// <summary>
        /// As a non-nullable DateTime, a value the source never supplied stays DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime first_record_time { get; set; }
        public DateTime last_record_time { get; set; }
        public string start_time { get; set; }
        public string last_time { get; set; }
        public string record_count { get; set; }
        public string sample_points { get; set; }
        public string sample_points_max { get; set; }
        public string duration { get; set; }
        public string ltxtElapsedTime { get; set; }
        public string ltxtStopModeSet { get; set; }
        public string fw_ver { get; set; }
        public string is_sign { get; set; }
        public string is_alarm { get; set; }
        public string ViuserID { get; set; }
    }

    public class tb_device_channel_info
    {
        public string id { get; set; }
        public string info_id { get; set; }
        public string channel_no { get; set; }
        public string channel_name { get; set; }
        public string channel_alias_name { get; set; }
        public string unit_name { get; set; }
        /// <summary>
        /// The limits are decimal here, while the device reads them as float and Send_data carries
        /// them as strings, so each transfer converts them.
        /// </summary>
        public decimal alarmlimit_high { get; set; }
        public decimal alarmlimit_low { get; set; }
        public string alarmdelay_high { get; set; }
        public string alarmdelay_low { get; set; }
        public string alarmtype_high { get; set; }
        public string alarmtype_low { get; set; }
        /// <summary>
        /// alarm_count is a nullable int, so a row without a count holds null rather than 0. On the
        /// device side, MeltetixDevice computes the count as the sum of the high and low violation
        /// counts.
        /// </summary>
        public int? alarm_count { get; set; }
        public string alarm_flag_high { get; set; }
        public string alarm_flag_low { get; set; }
        public string alarm_first_location_high { get; set; }
        public string alarm_first_location_low { get; set; }
        public string high_timeofviolations { get; set; }
        public string low_timeofviolations { get; set; }
        public string high_nosofviolations { get; set; }
        public string low_nosofviolations { get; set; }
        public string is_alarm { get; set; }
        /// <summary>
        /// max, min, avg and mkt are strings here but floats on MeltetixDevice.Channel, and
        /// nodatanum is a non-nullable int.
        /// </summary>
        public string max { get; set; }
        public string min { get; set; }
        public string avg { get; set; }
        public string mkt { get; set; }
        public int nodatanum { get; set; }
        public string sensor_location_pun { get; set; }
    }

    public class tb_device_history_data_new
    {
        public string id { get; set; }
        public string info_id { get; set; }
        public string channel_no { get; set; }
        /// <summary>
        /// This class has the same fields as tb_device_history_data, but data_time is a string
        /// here. The two also declare their fields in a different order, which matters wherever
        /// columns are built from property order, as in ToDataTable.
        /// </summary>
        public string data_time { get; set; }
        public string data_point { get; set; }
    }

    public class tb_device_history_data
    {
        public string id { get; set; }
        public string info_id { get; set; }
        public string channel_no { get; set; }
        public string data_point { get; set; }
        public DateTime data_time { get; set; }
    }

    public class tb_device_history_marks
    {
        public string id { get; set; }
        public string info_id { get; set; }
        public string Mes { get; set; }
        public string SubNumber { get; set; }
        public string Channel_Date { get; set; }
        public string ChannelTransport { get; set; }
        public string ArrayOfChannel { get; set; }
        /// <summary>
        /// Channel_Date and DataTime are strings here and DateTime values in
        /// tb_device_history_marks1. All other fields match.
        /// </summary>
        public string DataTime { get; set; }
        public string unit_name { get; set; }
        public string key { get; set; }
    }

    public class tb_device_history_marks1
    {
        public string id { get; set; }
        public string info_id { get; set; }
        public string Mes { get; set; }
        public string SubNumber { get; set; }
        public DateTime Channel_Date { get; set; }
        public string ChannelTransport { get; set; }
        public string ArrayOfChannel { get; set; }
        public DateTime DataTime { get; set; }
        public string unit_name { get; set; }
        public string key { get; set; }
    }

    public class Tb_device_history_sign
    {
        public string id { get; set; }
        public string deviceid { get; set; }
        public string username { get; set; }
        public string devicename { get; set; }
        public string detailed { get; set; }
        /// <summary>
        /// createdate and utc are held as text and must be parsed before any time arithmetic.
        /// </summary>
        public string createdate { get; set; }
        public string utc { get; set; }
    }

    public class tb_users
    {
        public string id { get; set; }
        public string username { get; set; }
        public string fullname { get; set; }
        public string password { get; set; }
        public string position { get; set; }
        public string type { get; set; }
        public string status { get; set; }
        public string ip { get; set; }
        public string remark { get; set; }
        public string ImgSrc { get; set; }
        public string ViuserID { get; set; }
        public string create_time { get; set; }
        /// <summary>
        /// All timestamps are strings, including last_pwd_update_time, so they must be parsed
        /// before checking a password's age against a limit such as PasswordExpire.
        /// </summary>
        public string last_login_time { get; set; }
        public string last_pwd_update_time { get; set; }
        public string update_time { get; set; }
    }

    /// <summary>服务器返回的用户</summary>
    public class Tb_users : tb_users
    {
    }

    /// <summary>
    /// Carries only id, unlike Tb_users, which inherits every tb_users field unchanged.
    /// </summary>
    public class Tb_users1
    {
        public string id { get; set; }
    }

    public class tb_permission
    {
        public string id { get; set; }
        public string pname { get; set; }
        public string remark { get; set; }
        public string panote { get; set; }
    }

    public class tb_sign_config
    {
        public string id { get; set; }
        public string sign_name { get; set; }
        /// <summary>
        /// tb_sign_config, Tb_sign_config1 and Tb_sign_config12 have the same six fields. Only
        /// Tb_sign_config1 types create_time as DateTime, and that is the type HelpFile uses.
        /// </summary>
        public string ViuserID { get; set; }
        public string creater { get; set; }
        public string create_time { get; set; }
        public string remark { get; set; }
    }

    public class Tb_sign_config1
    {
        public string id { get; set; }
        public string sign_name { get; set; }
        public string ViuserID { get; set; }
        public string creater { get; set; }
        public DateTime create_time { get; set; }
        public string remark { get; set; }
    }

    /// <summary>
    /// Adds no members, so it serializes exactly like tb_sign_config.
    /// </summary>
    public class Tb_sign_config12 : tb_sign_config
    {
    }

    public class Tb_user_permission
    {
        /// <summary>
        /// Links a user_id to a permission_id. PermissionsThisModel carries the same pair plus
        /// remark and pname.
        /// </summary>
        public string id { get; set; }
        public string user_id { get; set; }
        public string permission_id { get; set; }
    }

    public class Tb_userStrategy
    {
        public string id { get; set; }
        public string UserID { get; set; }
        /// <summary>
        /// These are the same three int limits as SecurityPolicy, so a per-user row maps onto a
        /// policy by copying these values.
        /// </summary>
        public int MaxTryToLoginCount { get; set; }
        public int InactiveTimeout { get; set; }
        public int PasswordExpire { get; set; }
    }

    public class tb_log
    {
        public string id { get; set; }
        public string log_time { get; set; }
        public string log_user_name { get; set; }
        public string log_action { get; set; }
        public string log_details { get; set; }
        /// <summary>
        /// A single char here but a string in showOfflineModel, so copying a log row between the
        /// two needs a conversion.
        /// </summary>
        public char log_level_type { get; set; }
        public string ViuserID { get; set; }
        public string DateTimeString { get; set; }
    }

    public class Tb_Action_Logo
    {
        public string EnglishName { get; set; }
        public string ChinaName { get; set; }
    }

    /// <summary>SQL Server 当前数据表序号</summary>
    public class Tb_device_data
    {
        /// <summary>
        /// Marked as the primary key for SqlSugar, which uses it to locate the row when an entity
        /// is updated or deleted.
        /// </summary>
        [SqlSugar.SugarColumn(IsPrimaryKey = true)]
        public int ID { get; set; }
        public int Count { get; set; }
    }

    public class Tb_device_data_Type
    {
        /// <summary>
        /// The key is a Guid rather than an int, so it is not a database identity column.
        /// </summary>
        [SqlSugar.SugarColumn(IsPrimaryKey = true)]
        public Guid ID { get; set; }
        public string ProjectId { get; set; }
        public string ProjectIdTable { get; set; }
    }

    /// <summary>SQL Server 连接字符串（App.config SqlServer）</summary>
    public static class SqlServer
    {
        /// <summary>
        /// Read from the SqlServer entry of appSettings when the type is first touched. A missing
        /// entry gives null, and the setter lets code replace the value at run time.
        /// </summary>
        public static string Sqlstring { get; set; } = System.Configuration.ConfigurationManager.AppSettings["SqlServer"];
    }
}
