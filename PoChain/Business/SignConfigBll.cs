/*
 * Manages signature configurations, each a sign_name tied to a ViuserID, and switches each write
 * and the full listing on an offline flag between the local tb_sign_config table and UserApi web
 * actions. Offline work uses parameterized SQL through the shared db field, while online calls
 * post a form dictionary and read RspCode or RspData from the reply. Deleting also removes rows in
 * tb_user_sign_config that point at the deleted config, and GetSignConfig reads only the local
 * table.
 */
using Meltetix.Data;
using Meltetix.Foundation;
using MeltetixModel;
using PidWebApiAccess;
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Meltetix.Business
{
    public class SignConfigBll
    {
        /// <summary>
        /// Every method runs its queries through this one database wrapper, built with the name
        /// DbFileName2.
        /// </summary>
        Meltetix.Data.IDatabase db = new Meltetix.Data.Database("DbFileName2");
        /// <summary>
        /// 添加签名配置
        /// </summary>
        /// <param name="offline">true为本地数据库，false为公共接口</param>
        public bool AddSignConfig(string signName,string ViuserID, bool offline = true)
        {
            if (offline)
            {
                DbParameter[] countParameter = new DbParameter[] {
                 db.CreateDbParameter("@ViuserID", ViuserID),
                 db.CreateDbParameter("@sign_name", signName),
                };
                // The count over ViuserID plus sign_name keeps names unique per user; if one row
                // already holds that pair, ContainsInt is 1 and nothing is inserted.
                int ContainsInt = Convert.ToInt32(db.ExecuteScalar("select count(1) from tb_sign_config where   ViuserID=@ViuserID and  sign_name=@sign_name", countParameter).ToString());
                if (ContainsInt > 0)
                {
                    return false;
                }
                else {
                    StringBuilder sb_SqlText = new StringBuilder();
                    sb_SqlText.Append("insert into tb_sign_config (");
                    sb_SqlText.Append("id,sign_name,ViuserID) ");

                    sb_SqlText.Append("values (");
                    sb_SqlText.Append("@id,@sign_name,@ViuserID)");

                    // A new id comes from Common.Guid on each insert, and success means at least
                    // one row was written.
                    DbParameter[] dbParameter = new DbParameter[] {
                 db.CreateDbParameter("@id", Meltetix.Foundation.Common.Guid),
                 db.CreateDbParameter("@sign_name", signName),
                   db.CreateDbParameter("@ViuserID", ViuserID),
                };
                    return db.ExecuteNonQuery(sb_SqlText.ToString(), dbParameter) > 0;
                }
            }
            else
            {
                var jsonObj = new BaseInterfaceApi()
                {
                    Controller = "UserApi",
                    AcTion = "AddSignConfig",
                    PostData = new Dictionary<string, string>() { { "sign_name", signName } }
                }.PostResponse<AjaxRspJson>();

                // RspCode 3 is turned into false even though it is positive; any other code above
                // zero means success, so 1 gives true, 0 or -1 give false, and a null reply lands
                // in the catch as false.
                try { if (jsonObj.RspCode == 3) { return false; } return jsonObj.RspCode > 0 ? true : false; }
                catch (Exception e)
                {
                    return false;
                }
            }
          
        }
        /// <summary>
        /// 修改签名配置
        /// </summary>
        /// <param name="offline">true为本地数据库，false为公共接口</param>
        public bool UpdateSignConfig(string id, string signName, bool offline = true)
        {
            if (offline)
            {
                StringBuilder sb_SqlText = new StringBuilder();
                sb_SqlText.Append("update tb_sign_config set ");
                sb_SqlText.Append("sign_name=@sign_name ");
                sb_SqlText.Append("where id=@id ");
                DbParameter[] dbParameter = new DbParameter[] {
                 db.CreateDbParameter("@id", id),
                 db.CreateDbParameter("@sign_name", signName),

                };
                // Returns true only when a row with the given id existed, since zero affected rows
                // gives false.
                return db.ExecuteNonQuery(sb_SqlText.ToString(), dbParameter) > 0;

            }
            else
            {
                var jsonObj = new BaseInterfaceApi()
                {
                    Controller = "UserApi",
                    AcTion = "UpdateSignConfig",
                    PostData = new Dictionary<string, string>() { { "signName", signName }, { "id", id } }
                }.PostResponse<AjaxRspJson>();

                try { return jsonObj.RspCode > 0 ? true : false; }
                catch (Exception e)
                {
                    return false;
                }
            }

        }


        /// <summary>
        ///  根据签名配置id获取签名配置
        /// </summary>
        public string GetSignConfig(string id)
        {
            DbParameter[] dbParameter = new DbParameter[] {
                 db.CreateDbParameter("@id", id),
            };
            // The null-conditional turns a null scalar result into a null return rather than an
            // exception.
            return db.ExecuteScalar("select sign_name from tb_sign_config where id=@id", dbParameter)?.ToString();
        }

        /// <summary>
        ///  签名配置全部
        /// </summary>
        public DataTable GetSignConfigAll(string ViuserID,bool offline = true)
        {
            if (offline)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(@"select * from tb_sign_config");
                List<DbParameter> dbParameter = new List<DbParameter>();

                // A null or empty ViuserID skips the filter and returns every configuration;
                // otherwise the always-true 1=1 is followed by the user condition.
                if (!string.IsNullOrEmpty(ViuserID))
                {
                    strSql.Append(" where(1=1) and  ViuserID=@ViuserID ");
                    dbParameter.Add(db.CreateDbParameter("@ViuserID", ViuserID));

                }
          
                return db.ExecuteDataTable(strSql.ToString(), dbParameter.ToArray());
            }
            else
            {
                var jsonObj = new BaseInterfaceApi()
                {
                    Controller = "UserApi",
                    AcTion = "GetSignConfigAll",
                    PostData = new Dictionary<string, string>() { }
                }.PostResponse<AjaxRspJson>();
                try
                {
                    // Null RspData or JSON that does not fit tb_sign_config falls into the catch
                    // and yields a table built from an empty list.
                    return BaseInterfaceApi.ToDataTable(Newtonsoft.Json.JsonConvert.DeserializeObject<List<tb_sign_config>>(jsonObj.RspData.ToString()));
                }
                catch (Exception e)
                {
                    return BaseInterfaceApi.ToDataTable(new List<tb_sign_config>());
                }
            }
           
        }


        /// <summary>
        ///  删除签名配置
        /// </summary>
        public bool DeleteSignConfig(string id, bool offline = true)
        {
            if (offline)
            {
                // The config row goes first, then every user link whose sign_id matches; neither
                // row count is checked, so the offline path reports true even when the id matched
                // nothing.
                db.ExecuteNonQuery(@"delete from tb_sign_config where id=@id", new DbParameter[] { db.CreateDbParameter("@id", id) });
                db.ExecuteNonQuery(@"delete from tb_user_sign_config where sign_id=@id", new DbParameter[] { db.CreateDbParameter("@id", id) });
                return true;
            }
            // Reached only when offline is false, because the offline branch returns above.
            var jsonObj = new BaseInterfaceApi()
            {
                Controller = "UserApi",
                AcTion = "DeleteSignConfig",
                PostData = new Dictionary<string, string>() { { "id", id } }
            }.PostResponse<AjaxRspJson>();
            try { return jsonObj.RspCode > 0 ? true : false; }
            catch (Exception e)
            {
                return false;
            }
        }
    }
}
