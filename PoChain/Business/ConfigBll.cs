/*
 * Reads and writes named configuration values, either in the local database through db or, when
 * offline is false, through the remote Settings controller via BaseInterfaceApi. SaveConfig
 * updates the tb_config row for the key. It then reads the value as a JSON SecurityPolicy and
 * copies its login limits onto the tb_userStrategy row of each tb_users row whose ViuserID equals
 * the key. GetConfig looks a value up locally by id or key. Remotely, it receives a Base64 string
 * that it gunzips with GZipStreamApi and decodes as UTF-8.
 */
using System;
using Meltetix.Data;
using Newtonsoft.Json;
using MeltetixModel;

using System.Data;
using System.Text;
using System.Data.Common;
using PidWebApiAccess;

namespace Meltetix.Business
{
    public class ConfigBll
    {
        /// <summary>
        /// Built from the same connection name, DbFileName2, as the db fields of DeviceHistoryBll
        /// and LoggerBll.
        /// </summary>
        private IDatabase db = new Database("DbFileName2");

        /// <summary>
        /// 
        /// 保存配置文件
        /// </summary>
        /// <param name="key">保存的键</param>
        /// <param name="value">保存的文</param>
        /// <returns></returns>
        public bool SaveConfig(string key, string value, bool offline = true)
        {

            // The local steps run as separate statements with no transaction, so the tb_config
            // update stays in place even if a later step throws.
            if (offline)
            {
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("update tb_config set ");
                    strSql.Append("value=@value ");
                    strSql.Append("where key=@key ");
                    DbParameter[] param = new DbParameter[]{
                db.CreateDbParameter("@key", key),                
                db.CreateDbParameter("@value", value) };                
                    // An unknown key updates zero rows; no row is inserted and the affected count
                    // is not checked.
                    db.ExecuteNonQuery(strSql.ToString(), param);

                    //同步更新登录策略
                    StringBuilder strselect = new StringBuilder();
                    strselect.Append("select * from  tb_users where ViuserID=@ViuserID");
                    // The config key is also used as a user id: only users whose ViuserID equals
                    // the key have their strategy updated.
                    DataTable dtuels = db.ExecuteDataTable(strselect.ToString(), new DbParameter[] { db.CreateDbParameter("@ViuserID", key) });
                    // The value must be JSON for a SecurityPolicy; malformed JSON throws here,
                    // after tb_config has already been written.
                    MeltetixModel.SecurityPolicy s = JsonConvert.DeserializeObject<MeltetixModel.SecurityPolicy>(value);

                    foreach (DataRow row in dtuels.Rows)
                    {
                        StringBuilder strSql1 = new StringBuilder();
                        strSql1.Append("update tb_userStrategy set MaxTryToLoginCount=@MaxTryToLoginCount");
                        strSql1.Append(" , PasswordExpire=@PasswordExpire");
                        strSql1.Append(" , InactiveTimeout=@InactiveTimeout");
                        strSql1.Append(" where UserID=@UserID");
                        // Each policy limit is bound as text, and UserID comes from the id column
                        // of the matched user row.
                        DbParameter[] strategyParam = new DbParameter[]{
                            db.CreateDbParameter("@MaxTryToLoginCount", Convert.ToString(s.MaxTryToLoginCount)),
                            db.CreateDbParameter("@PasswordExpire", Convert.ToString(s.PasswordExpire)),
                            db.CreateDbParameter("@InactiveTimeout", Convert.ToString(s.InactiveTimeout)),
                            db.CreateDbParameter("@UserID", row["id"].ToString()) };
                        db.ExecuteNonQuery(strSql1.ToString(), strategyParam);
                    }


                    // Returns true whenever nothing threw, even when no row changed.
                    return true;
                }
            }
            else
            {
                var api = new BaseInterfaceApi
                {
                    Controller = "Settings",
                    AcTion = "SaveConfig",
                    PostData = new System.Collections.Generic.Dictionary<string, string>
                         {
                            {"key", key},
                            {"value", value}
                           }
                };
                // PostResponse is outside the try, so exceptions raised by the call itself reach
                // the caller.
                var retJson = api.PostResponse<MeltetixModel.AjaxRspJson>();

                try
                {
                    // Any positive RspCode counts as success: 1 gives true, 0 or -1 give false. A
                    // null response throws on access and is caught as false.
                    return retJson.RspCode > 0 ? true : false;
                }
                catch (Exception ex)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 
        /// 通过key值获得配置值
        /// </summary>
        /// <param name="key">Key</param>  
        /// <param name="offline">默认使用本地模式获取，否则通过Http请求</param>    
        /// <returns></returns>
        public string GetConfig(string key, bool offline = true)
        {
            if (offline)
            {
                StringBuilder strSql = new StringBuilder();
                if (string.IsNullOrEmpty(key))
                {
                    // A null or empty key falls back to the SecurityPolicy entry.
                    key = "SecurityPolicy";
                }
                // The same argument is bound to both id and key, so a row matches if either column
                // equals it. The brackets quote the column name key.
                strSql.Append("select value from tb_config where id=@id or [key]=@key");
                DbParameter[] param = new DbParameter[]{
                    db.CreateDbParameter("@id", key),
                    db.CreateDbParameter("@key", key) };
                return db.ExecuteScalar<string>(strSql.ToString(), param);
            }
            else
            {
        

                var api = new BaseInterfaceApi
                {
                    Controller = "Settings",
                    AcTion = "GetConfig",
                    PostData = new System.Collections.Generic.Dictionary<string, string>
                          { 
                            { "key", key}
                           }
                };
                var retJson = api.PostResponse();


                // The remote reply is Base64 of GZip-compressed UTF-8. FromBase64String throws on
                // a reply that is not Base64, and Decompress throws on data that is not GZip.
                byte[] buffer = Convert.FromBase64String(retJson);
                GZipStreamApi bit = new GZipStreamApi();
                byte[] tont = bit.Decompress(buffer);
                return Encoding.UTF8.GetString(tont);
  
            }


        }
    }
}
