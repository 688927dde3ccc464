/*
 * Forwards audit log entries to LoggerBll only in FDA mode. In any other mode, LogStandard records
 * nothing and returns true.
 */
namespace Meltetix
{
    using Meltetix.Business;

    public class Logger
    {
        /// <summary>
        /// 写入log日志
        /// </summary>
        /// <param name="username">用户名</param>
        /// <param name="action">文档名称</param>
        /// <param name="log_details">记录</param>
        /// <param name="item">记录的类型</param>
        /// <returns></returns>
        public static bool LogStandard(string username, string action, string log_details, LoggerType item = LoggerType.Any, bool isWriteLogToFile = true)
        {
            if (LoginInfo.SystemSettings.FDAModule)//FDA模式
            {
                // The log id is ViuserID as text, or empty when it is null. The offline argument
                // is true when SysteModel equals the literal 离线模式.
                string theLogId = !LoginInfo.SystemSettings.FDAModule ? "" : LoginInfo.User.ViuserID == null ? string.Empty : LoginInfo.User.ViuserID.ToString();
                bool offline = LoginInfo.SystemSettings.SysteModel == "离线模式" ? true : false;
                return LoggerBll.Log(username, action, log_details, item, theLogId, offline);
            }
            else
            {
                return true;
            }
        }
    }
}
