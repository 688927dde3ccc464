/*
 * Writes audit log entries and reads them back in pages. Log gzips the details and stores them
 * Base64-encoded. It then inserts a tb_log row locally inside a transaction or, when ShowOffline
 * is false, posts the entry to the remote LoggerApi controller. GetLoggerData counts the matching
 * rows, then fetches one page with limit and offset. Both queries are filtered by user id when one
 * is given and by the caller's where text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Meltetix.Data;
using System.Data.Common;
using Meltetix.Foundation;
using System.Data.SqlClient;
using System.Dynamic;
using MeltetixModel;
using PidWebApiAccess;
using System.Web;

namespace Meltetix.Business
{
    public class LoggerBll
    {
        private readonly IDatabase db = new Database("DbFileName2");

        public static bool Log(string username, string action, string log_details, LoggerType type, string ViuserID, bool ShowOffline = true)
        {
      
            string strconpress = String.Empty;
            // Null or empty details are stored as an empty string. Otherwise their UTF-8 bytes are
            // gzipped and Base64-encoded, readable again with FromBase64String followed by
            // GZipStreamApi.Decompress.
            if (!String.IsNullOrEmpty(log_details))
            {
                GZipStreamApi compress = new GZipStreamApi();
                byte[] rawData = System.Text.Encoding.UTF8.GetBytes(log_details.ToString());
                strconpress = System.Convert.ToBase64String(compress.Compress(rawData));
            }
            log_details = strconpress;

        
            // Only null is rejected; an empty ViuserID passes.
            if (ViuserID == null)
            {
                throw new ArgumentNullException("ViuserID");
            }

            if (ShowOffline)
            {
                // Log is static, so it opens its own Database instead of using the instance field.
                IDatabase db = new Database("DbFileName2");
                using (var trans = db.NewTransaction())
                {
                    try
                    {
                        Enum.GetName(typeof(LoggerType), type);

                        StringBuilder strSql = new StringBuilder();
                        strSql.Append("insert into tb_log (");
                        strSql.Append("id, log_user_name,log_action,log_details,log_level_type,ViuserID,DateTimeString) ");
                        strSql.Append("values (");
                        strSql.Append("@id,@log_user_name,@log_action,@log_details,@log_level_type,@ViuserID,@DateTimeString)");

                        List<DbParameter> cmdParms = new List<DbParameter>() {
            db.CreateDbParameter("@id", Common.Guid),
            db.CreateDbParameter("@log_user_name",username),
            db.CreateDbParameter("@log_action", action),
            db.CreateDbParameter("@log_details", log_details),
            db.CreateDbParameter("@log_level_type", type),
            db.CreateDbParameter("@ViuserID", ViuserID)
            };
                        // DateTimeString stores only the local UTC offset, such as UTC+08:00, not
                        // the time itself.
                        cmdParms.Add(db.CreateDbParameter("@DateTimeString", "UTC" + DateTime.Now.ToString("zzz")));


                        int rst = db.ExecuteNonQuery(trans, strSql.ToString(), cmdParms.ToArray());
                        trans.Commit();
                        return rst > 0;
                    }
                    catch (System.Exception ex)
                    {
                        trans.Rollback();//回滚

                        // Rethrows with only the message, dropping the original exception type and
                        // stack trace.
                        throw new Exception(ex.Message);

                    }
                }
            }
            else
            {
                tb_log logs = new tb_log();

                logs.log_action = action;
                logs.log_details = log_details;

                switch (type)
                {
                    case LoggerType.Data:
                        // The remote level is the enum's integer as a single char, so a value of 2
                        // becomes '2'. char.Parse throws for a value with more than one digit, and
                        // unlisted types leave log_level_type unset.
                        logs.log_level_type = char.Parse(((int)LoggerType.Data).ToString());
                        break;
                    case LoggerType.Standard:
                        logs.log_level_type = char.Parse(((int)LoggerType.Standard).ToString());
                        break;
                    case LoggerType.System:
                        logs.log_level_type = char.Parse(((int)LoggerType.System).ToString());
                        break;
                    default:
                        break;
                }
                logs.log_user_name = username;


                var api = new BaseInterfaceApi
                {
                    Controller = "LoggerApi",
                    AcTion = "Loggerinsert",
                    PostData = new System.Collections.Generic.Dictionary<string, string>
                         {
                            {"log_action", logs.log_action},
                            {"log_details", HttpUtility.UrlEncode(logs.log_details)},
                            {"log_level_type", logs.log_level_type.ToString()},                            
                            {"log_user_name", HttpUtility.UrlEncode(logs.log_user_name)},
                            {"ViuserID", ViuserID}
                        }
                };

                var retJson = api.PostResponse<MeltetixModel.AjaxRspJson>(); ;
                try
                {
                    // Only RspCode 1 is success; a null response throws inside the try and gives
                    // false.
                    return retJson.RspCode == 1 ? true : false;
                }
                catch (Exception ex)
                {
                    return false;
                }
            }


        }

        /// <summary>
        /// 分页获取日志数据
        /// </summary>

        public DataTable GetLoggerData(int size, int index, out int Numbers, string ViuserID, string where = "")
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"select count(1) from tb_log where 1=1 ");
            if (!String.IsNullOrEmpty(ViuserID))
            {
                strSql.Append(" AND  ViuserID=@ViuserID ");
            }
            // where is appended unchanged to both queries and must begin with its own AND, so the
            // count and the page use the same filter.
            strSql.Append(where);
            DbParameter[] param = String.IsNullOrEmpty(ViuserID) ? new DbParameter[0] : new DbParameter[] { db.CreateDbParameter("@ViuserID", ViuserID) };

            Numbers = db.ExecuteScalar<int>(strSql.ToString(), param);

            strSql = new StringBuilder();
            // datetime(log_time) and the limit/offset clause below are SQLite syntax.
            strSql.Append(@"select id , datetime(log_time) 

            as log_time,log_user_name,log_action,log_details,log_level_type,DateTimeString from tb_log where 1=1");
            if (!String.IsNullOrEmpty(ViuserID))
            {
                strSql.Append(" AND  ViuserID=@ViuserID ");
            }
            strSql.Append(where);
            // index is zero-based: size 20 and index 2 give limit 20 offset 40, which is rows 41
            // to 60.
            strSql.Append(string.Format(" limit {0} offset  {1}", size, index * size));
      
            return db.ExecuteDataTable(strSql.ToString(), param);
        }

    }
}
