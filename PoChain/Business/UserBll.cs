/*
 * Manages user accounts, their permission grants, their sign-configuration links and each
 * account's security strategy. Most public methods take a boolean flag that picks one of two
 * paths. When the flag is true, SQL runs against the shared db field, often inside a transaction
 * from NewTransaction that is committed after the statements. When it is false, a BaseInterfaceApi
 * request names the UserApi controller and an action, posts string form fields, and reads the
 * AjaxRspJson reply, usually treating RspCode 1 as success. Login relies on GetUserInfo placing
 * user rows in table 0 and strategy rows in table 2; on the remote path it refills the static
 * BaseInterfaceApi.MyToken collection. CreateUser, UpdateUserStatus and
 * RowsBaseGetSingConfigGetPermissionInfo read a JSON security policy from tb_config, keyed by an
 * account's ViuserID or by "SecurityPolicy".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using Meltetix.Data;
using Meltetix.Foundation;

namespace Meltetix.Business
{
    /// <summary>
    /// 用户管理
    /// </summary>
    public class UserBll // 09月27日
    {
        /// <summary>
        /// Every local-path query in this class goes through this one instance, which is built from
        /// the name given here when a UserBll is created. Transactions come from its
        /// NewTransaction, and statements that should belong to a transaction must pass that
        /// transaction explicitly.
        /// </summary>
        IDatabase db = new Database("DbFileName2");

        #region IP

        /// <summary>
        /// 更换IP
        /// </summary>
        /// <param name="Userid">用户id</param>
        /// <param name="ip">ip</param>
        /// <returns></returns>
        public bool Updateip(string Userid, string ip, bool showOffline = true)
        {
            // With showOffline true, the IP column of the tb_users row whose id equals Userid is
            // overwritten, and the result is whether at least one row matched. With showOffline
            // false, the pair is posted to the Ip_Are_Consistent_Modeily action and the result is
            // whether RspCode came back as 1.
            if (showOffline)
            {
                using (DbTransaction transaction = db.NewTransaction())
                {
                    try
                    {
                        StringBuilder strSql = new StringBuilder();
                        strSql.Append("update tb_users set IP=@IP where id=@Userid");
                        DbParameter[] parameters ={
                                            db.CreateDbParameter("@IP", ip),
                                            db.CreateDbParameter("@Userid", Userid)
                                                  };

                        int ret = db.ExecuteNonQuery(transaction, strSql.ToString(), parameters);

                        // The commit must come before the return so the update is kept. An id with
                        // no row gives ret 0, so the method returns false while the empty commit
                        // still goes through.
                        transaction.Commit();
                        return ret > 0;
                    }
                    catch (Exception ex)
                    {
                        // Rolling back undoes the update when any step inside the try failed. The
                        // rethrow wraps only the message, so callers see a plain Exception and not
                        // the provider's exception type.
                        transaction.Rollback();
                        throw new Exception(ex.Message);
                    }
                }
            }
            else
            {
                // PostResponse runs outside the try block, so anything it throws reaches the
                // caller unchanged. Only reading the reply below is guarded.
                var result_Login = new PidWebApiAccess.BaseInterfaceApi()
                {
                    Controller = "UserApi",
                    AcTion = "Ip_Are_Consistent_Modeily",
                    PostData = new Dictionary<string, string>
                    {
                        { "UserID",  Userid},
                         { "IP",     ip},
                    }
                }.PostResponse<MeltetixModel.AjaxRspJson>();
                try
                {
                    // The expression reduces to RspCode == 1. If result_Login is null, the member
                    // access throws NullReferenceException, which is caught and turned into false.
                    return  (result_Login.RspCode == 1 ? 1 : 0) == 1;
                }
                catch (Exception ex)
                {

                    return false;
                }
            }

        }
        /// <summary>
        /// /更加ip查询账户是否异地登录
        /// </summary>
        /// <param name="Userid"></param>
        /// <returns></returns>
        public MeltetixModel.tb_users GetUserById(string Userid, bool showOffline = true)
        {
            // The result starts as an empty tb_users, which is what callers get when the remote
            // reply can't be read. Locally, ExecuteObject maps the row of tb_users whose id equals
            // Userid. Remotely, the Ip_Are_Consistent action returns the user as JSON in RspData.
            var  userresult = new MeltetixModel.tb_users();
            if (showOffline)
            {
                using (DbTransaction transaction = db.NewTransaction())
                {
                    try
                    {
                        StringBuilder strSql = new StringBuilder();
                        strSql.Append("select * from tb_users where  " + "id=@id");
                        DbParameter[] parameters ={
                                            db.CreateDbParameter("@id", Userid)
                                                  };

                        // The query is passed without the transaction object, so the surrounding
                        // transaction only brackets the read and its commit changes nothing.
                        userresult = db.ExecuteObject<MeltetixModel.tb_users>(strSql.ToString(), parameters);

                        transaction.Commit();

                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw new Exception(ex.Message);
                    }

                }
            }
            else
            {


                // This call uses PostResponseOrThrow, unlike the other remote calls here, and sits
                // outside the try block below. Any exception it raises propagates to the caller
                // instead of yielding an empty user.
                var result_Login = new PidWebApiAccess.BaseInterfaceApi()
                {
                    Controller = "UserApi",
                    AcTion = "Ip_Are_Consistent",
                    PostData = new Dictionary<string, string>
                    {
                        { "UserID",  Userid},
                    }
                }.PostResponseOrThrow<MeltetixModel.AjaxRspJson>();
                try
                {
                    // RspData is turned back into text and deserialized. A null RspData, or JSON
                    // that does not fit tb_users, lands in the catch below.
                    userresult = Newtonsoft.Json.JsonConvert.DeserializeObject<MeltetixModel.tb_users>(result_Login.RspData.ToString());
                }
                catch (Exception ex)
                {

                    // A failed parse returns a new empty tb_users, the same shape as the initial
                    // value, so callers can't tell a parse failure from an empty record by type.
                    return new MeltetixModel.tb_users();
                }
            }
            return userresult;
        } 
        #endregion

        #region 登录
        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="username">账户名</param>
        /// <param name="password">密码</param>
        /// <returns></returns>
        /// 账户名或密码错误存储 
        public DataTable Login(string username, string password, string ViuserID, out string json, out DataTable Unsuccessful, bool isChinese, bool showOffline = true)
        {
            // Returns the user table when the password matches and null when it does not. It
            // throws when no usable user is found. In both non-throwing cases, Unsuccessful
            // receives the same user table, so a caller can still read the row, for example to
            // count failed attempts. The json out value carries the strategy JSON.
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            // Jsons stays empty when the local path finds no strategy rows, or when the remote
            // path returns no user. The empty value is still written to json before returning.
            string Jsons = string.Empty;

            if (showOffline == true)
            {
                // The local path hashes the supplied password here, so the comparison further down
                // checks hashed input against the stored column. The remote path sends the plain
                // password and hashes it only at comparison time.
                password = Encrypt.Md5(password, 32);
                // GetUserInfo runs its local query here. With an empty ViuserID it matches id or
                // username; otherwise it matches username together with ViuserID. Table 0 holds
                // users, table 1 the distinct ViuserID list, and table 2 the strategy rows, added
                // only when table 0 has rows.
                ds = GetUserInfo(username, ViuserID);
                dt = ds.Tables[0];
                // The row count of table 0 is tested first because GetUserInfo adds table 2 only
                // when users were found. With zero users the short-circuit skips ds.Tables[2],
                // which would not exist.
                if (!(dt.Rows.Count == 0 || ds.Tables[2].Rows.Count == 0))
                {
                    // The strategy rows are serialized as a JSON array of row objects, each keyed
                    // by column name.
                    Jsons = Newtonsoft.Json.JsonConvert.SerializeObject(ds.Tables[2]);
                    json = Jsons;
                } 
            }
            else
            { 
                // This login request is sent without the token. The "big" field becomes the text
                // "True", because concatenating a bool uses bool.ToString().
                var result_Login = new PidWebApiAccess.BaseInterfaceApi()
                {
                    Controller = "UserApi",
                    AcTion = "Login",
                    PostData = new Dictionary<string, string>
                    {
                        { "username", username},
                        { "password",  password},
                        { "ViuserID",  ViuserID},
                        {"big",""+true+""}
                    }
                }.PostResponseWithoutToken<MeltetixModel.AjaxRspJson>();
                // Only RspCode 1 is unpacked. Any other code sets dt to null, which leads to the
                // not-found exception below.
                if (result_Login.RspCode == 1)
                {
                    try
                    {
                        var logindata = Newtonsoft.Json.JsonConvert.DeserializeObject<MeltetixModel.MyToken>(result_Login.RspData.ToString());
                        // Clearing first leaves only the Authorization value from this response in
                        // the static MyToken collection. It stays empty when the response carries
                        // no token.
                        PidWebApiAccess.BaseInterfaceApi.MyToken.Clear();
                        if (logindata.token != null) { PidWebApiAccess.BaseInterfaceApi.MyToken.Add("Authorization", logindata.token); }
                        // If _Users is null, this member access throws NullReferenceException. The
                        // catch then sets dt to null, the same result as a missing id.
                        if (logindata._Users.id != null)
                        {
                            // The single returned user becomes a one-row DataTable, so the local
                            // and remote paths share the status and password checks below.
                            dt = PidWebApiAccess.BaseInterfaceApi.ToDataTable<MeltetixModel.Tb_users>(new List<MeltetixModel.Tb_users> { logindata._Users });
                            Jsons = logindata.Strategyjson;

                            json = Jsons;
                        }
                        else
                        { dt = null; }
                    }
                    catch (Exception ex)
                    {
                        dt = null;
                    }
                }
                else { dt = null; }
            }
            // The three conditions are: no table, no row, or a status of "2". All three produce
            // the same exception, with Chinese or English text chosen by isChinese. GetUserInfoAll
            // shows any status other than 1 or 0 as locked.
            if (dt == null || dt.Rows.Count == 0 || dt.Rows[0]["status"].ToString() == "2")
            {
                throw new Exception(
                    isChinese == true ? "[" + username + "]用户不存在或异常, 请与管理员联系！" : "User [" + username + "] does not exist or abnormal, please contact the administrator!");
            }
            else if (dt.Rows[0]["password"].ToString() != (showOffline == true ? password : Encrypt.Md5(password, 32)))//加密密码
            {
                // This is reached when the password column differs from the hashed input. On the
                // remote path the plain password is hashed only here. A null return tells the
                // caller the credentials were wrong, and Unsuccessful still holds the matched row.
                json = Jsons;
                Unsuccessful = dt;
                return null;
            }
            // On success, the same table is both returned and placed in Unsuccessful.
            json = Jsons;
            Unsuccessful = dt;
            return dt;
        }

        #endregion

        #region 用户策略安全属性

        /// <summary>
        /// 更新登录失败允许次数安全属性//2018年7月6日 (已同步)
        /// </summary>
        /// <param name="userid">指定账户用户id</param>
        /// <param name="mat">自定义参数</param>
        /// <returns></returns>
        public int UpdateStrategy(string userid, int mat, bool showOffline = true)
        {
            // Locally, MaxTryToLoginCount is set to mat on every tb_userStrategy row for userid,
            // and 1 is returned whatever the affected row count. Remotely, RspCode itself is
            // returned without being reduced to 0 or 1, and 0 is returned when the reply can't be
            // read.
            if (showOffline)
            {
                using (DbTransaction transaction = db.NewTransaction())
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("update tb_userStrategy set MaxTryToLoginCount=@mat where  UserID=@UserID ");
                    DbParameter[] pparameter ={
                                                db.CreateDbParameter("@UserID",userid),
                                                db.CreateDbParameter("@mat",mat)
                                             };
                    // The affected row count is discarded. With no try block here, an exception
                    // leaves the using block, which disposes the transaction without committing
                    // it.
                    db.ExecuteNonQuery(transaction, strSql.ToString(), pparameter);
                    transaction.Commit();
                }
                return 1;
            }
            else
            {
                var result_Login = new PidWebApiAccess.BaseInterfaceApi()
                {
                    Controller = "UserApi",
                    AcTion = "Strategy_Properties",
                    PostData = new Dictionary<string, string>
                    {
                        { "UserID",  userid},
                        {"Max",mat.ToString()}
                    }
                }.PostResponse<MeltetixModel.AjaxRspJson>();
                try
                {
                    // A null reply throws NullReferenceException at this member access, and the
                    // catch returns 0.
                    return result_Login.RspCode;
                }
                catch (Exception ex)
                {
                    return 0;
                }
            }

        }


        #endregion

        #region 创建账户

        /// <summary>
        /// 创建账户   2018年6月27日   (已同步)
        /// </summary>
        /// <param name="userInfo">账户信息</param>
        /// <param name="isChinese">语言包</param>
        /// <param name="json">临时存储安全策略属性</param>
        /// <param name="offline">true本地创建</param>
        /// <returns></returns>
        public bool CreateUser(MeltetixModel.tb_users userInfo, bool isChinese, string json = "", bool offline = true)
        {
            // Locally, all writes share one transaction that is committed only at the end, so an
            // exception part-way leaves nothing committed. The steps run in a fixed order: insert
            // the user; for type "1", copy every permission and save json under the ViuserID; fill
            // an empty json from tb_config; insert a strategy row from the policy. Remotely, the
            // serialized user is URL-encoded and posted with json and the language flag.
            if (offline)
            {
                using (DbTransaction transaction = db.NewTransaction())
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("INSERT INTO tb_users (");
                    // The line breaks and spaces inside the column list are plain whitespace to
                    // SQL. Columns and VALUES placeholders must stay in the same order.
                    strSql.Append("id,username,fullname,password,position,type,remark,ImgSrc,last_login_time,\r\n\r\n" +
                        "                    last_pwd_update_time,ViuserID) ");
                    strSql.Append("VALUES (");
                    strSql.Append("@id,@username,@fullname,@password,@position,\r\n\r\n" +
                        "                    @type,@remark,@ImgSrc,@last_login_time,@last_pwd_update_time,@ViuserID)");
                    // The password is hashed before storage, so userInfo.password must hold the
                    // plain value. Both timestamps are set to the current local time as text in
                    // year-month-day hour:minute:second form.
                    var parameters = new List<DbParameter>
                {
                    db.CreateDbParameter("@id", userInfo.id),
                    db.CreateDbParameter("@username", userInfo.username),
                    db.CreateDbParameter("@fullname", userInfo.fullname),
                    db.CreateDbParameter("@password", Encrypt.Md5(userInfo.password, 32)),
                   db.CreateDbParameter("@position", userInfo.position),
                   db.CreateDbParameter("@type", userInfo.type),
                   db.CreateDbParameter("@remark", userInfo.remark),
                   db.CreateDbParameter("@ImgSrc", userInfo.ImgSrc),
                  db.CreateDbParameter("@last_login_time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                  db.CreateDbParameter("@last_pwd_update_time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                  db.CreateDbParameter("@ViuserID", userInfo.ViuserID.ToString())

                };
                    int ret = db.ExecuteNonQuery(transaction, strSql.ToString(), parameters.ToArray());
                    // GetUserInfoAll shows type "1" as administrator. Only that type receives
                    // every permission listed in tb_permission and gets its policy JSON saved.
                    if (userInfo.type == "1")
                    {
                        // 新建账户将原有服务器权限传输到账户
                        string st = "select  * from  tb_permission";
                        // The permission list is read without the transaction. Each returned row
                        // produces one grant insert that does run inside the transaction.
                        DataTable dt = db.ExecuteDataTable(st, null);
                        foreach (DataRow r in dt.Rows)
                        {
                            strSql = new StringBuilder();
                            strSql.Append("insert into tb_user_permission (");
                            strSql.Append("id,user_id,permission_id) ");
                            strSql.Append("values (");
                            strSql.Append("@id,@user_id,@permission_id)");
                            parameters = new List<DbParameter>
                            {
                            db.CreateDbParameter("@id",Common.Guid),
                            db.CreateDbParameter("@user_id", userInfo.id),
                            db.CreateDbParameter("@permission_id", r["id"].ToString())
                            };
                            db.ExecuteNonQuery(transaction, strSql.ToString(), parameters.ToArray());
                        }
                        // 加入安全策略属性
                        strSql = new StringBuilder();
                        // The policy JSON is stored with the account's ViuserID as its key.
                        // UpdateUserStatus and RowsBaseGetSingConfigGetPermissionInfo later look
                        // it up by that key.
                        strSql.Append("InSert into tb_config(id,key,value)");
                        strSql.Append("Values(@id,@key,@value)");
                        parameters = new List<DbParameter>
                    {
                        db.CreateDbParameter("@id",Common.Guid),
                            db.CreateDbParameter("@key",userInfo.ViuserID),
                        db.CreateDbParameter("@value", json)
                    };
                        db.ExecuteNonQuery(transaction, strSql.ToString(), parameters.ToArray());
                    }
                    // When no policy JSON was passed in, it is read from tb_config under the same
                    // ViuserID. If no such row exists, Rows[0] throws IndexOutOfRangeException and
                    // the uncommitted transaction is disposed.
                    if (json == string.Empty)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("select * from tb_config where key=@key ");
                        DbParameter[] keyParameters ={
                                            db.CreateDbParameter("@key", userInfo.ViuserID.ToString())
                                                  };
                        json = db.ExecuteDataTable(strSql.ToString(), keyParameters).Rows[0]["value"].ToString();
                    }

                    // 2018年7月6日  加入账户安全策略
                    strSql = new StringBuilder();
                    strSql.Append("insert  into tb_userStrategy(id,UserID,MaxTryToLoginCount,InactiveTimeout,PasswordExpire)");
                    strSql.Append("Values(@id,@UserID,@MaxTryToLoginCount,@InactiveTimeout,@PasswordExpire)");
                    // The policy JSON must deserialize into SecurityPolicy, because its
                    // MaxTryToLoginCount, InactiveTimeout and PasswordExpire values fill the
                    // strategy row.
                    var securitypolicy = Newtonsoft.Json.JsonConvert.DeserializeObject<MeltetixModel.SecurityPolicy>(json);
                    parameters = new List<DbParameter>
                    {
                        db.CreateDbParameter("@id",Common.Guid),
                            db.CreateDbParameter("@UserID",userInfo.id),
                        db.CreateDbParameter("@MaxTryToLoginCount", securitypolicy.MaxTryToLoginCount),
                        db.CreateDbParameter("@InactiveTimeout",securitypolicy.InactiveTimeout),
                        db.CreateDbParameter("@PasswordExpire",securitypolicy.PasswordExpire),
                    };
                    db.ExecuteNonQuery(transaction, strSql.ToString(), parameters.ToArray());
                    transaction.Commit();



                    // The returned value reflects only the first tb_users insert. The permission,
                    // config and strategy inserts affect the result only by throwing.
                    return ret > 0;
                }
            }
            else
            {

                var result_Login = new PidWebApiAccess.BaseInterfaceApi()
                {
                    Controller = "UserApi",
                    AcTion = "CreateUser",
                    PostData = new Dictionary<string, string>
                    {
                        { "UserInfoAssistant",  System.Web.HttpUtility.UrlEncode(Newtonsoft.Json.JsonConvert.SerializeObject(userInfo))},
                         { "Strategyjson",  json},
                        { "languageName",  isChinese.ToString()},
                    }
                }.PostResponse<MeltetixModel.AjaxRspJson>();
                try
                {
                    // A null reply throws at this member access, and the catch returns false.
                    return result_Login.RspCode == 1 ? true : false;
                }
                catch (Exception ex)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 注册码  2018年6月27日  (已同步)
        /// </summary>
        /// <param name="ViuserID"></param>
        /// <returns></returns>
        public bool UserZhuCe(string ViuserID)
        {
            // Writes ViuserID into every tb_device_history_info_new row whose ViuserID equals the
            // empty string. Rows holding NULL don't match "= ''" in SQL and are left unchanged.
            // The method returns true whenever no exception occurs, even if no rows changed.
            using (DbTransaction transaction = db.NewTransaction())
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update tb_device_history_info_new set ViuserID=@ViuserID where  ViuserID='' ");
                DbParameter[] parameters ={
                                                    db.CreateDbParameter("@ViuserID",  ViuserID),
                                                };

                db.ExecuteNonQuery(transaction, strSql.ToString(), parameters);
                transaction.Commit();
            }
            return true;
        }

        #endregion

        #region 密码恢复默认

        /// <summary>
        /// 密码恢复默认   2018年6月27日  (已同步)
        /// </summary>
        /// <param name="userInfo"></param>
        /// <returns></returns>
        public bool UpdateUser(MeltetixModel.tb_users userInfo, bool offline = true)
        {
            // Locally, the single parameter @username is compared with both username and id, so
            // either value identifies the account. The password is hashed again from
            // userInfo.password, so a plain value must be supplied. update_time and
            // last_pwd_update_time come from SQLite's datetime('now', 'localtime'). Remotely, only
            // the URL-encoded serialized user is posted.
            if (offline)
            {
                using (DbTransaction transaction = db.NewTransaction())
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("update tb_users ");
                    strSql.Append("set fullname=@fullname,password=@password,position=@position,remark=@remark,update_time=(datetime('now', 'localtime')),ImgSrc=@ImgSrc,last_pwd_update_time=(datetime('now', 'localtime')) ");
                    strSql.Append("where  username=@username or id=@username ");
                    DbParameter[] parameters ={
                                            db.CreateDbParameter("@username", userInfo.username),
                                            db.CreateDbParameter("@fullname",  userInfo.fullname),
                                            db.CreateDbParameter("@password", Encrypt.Md5(userInfo.password, 32)),
                                            db.CreateDbParameter("@position", userInfo.position),
                                            db.CreateDbParameter("@remark", userInfo.remark),
                                            db.CreateDbParameter("@ImgSrc", userInfo.ImgSrc)
                                     };
                    int ret = db.ExecuteNonQuery(transaction, strSql.ToString(), parameters);
                    transaction.Commit();
                    // The result is true when at least one row matched username or id.
                    return ret > 0;
                }
            }
            else
            {
                var result_Login = new PidWebApiAccess.BaseInterfaceApi()
                {
                    Controller = "UserApi",
                    AcTion = "UpdateUser",
                    PostData = new Dictionary<string, string>
                    {
                        { "UserInfoAssistant",  System.Web.HttpUtility.UrlEncode(Newtonsoft.Json.JsonConvert.SerializeObject(userInfo))},
                    }
                }.PostResponse<MeltetixModel.AjaxRspJson>();

                try
                {
                    // A null reply throws NullReferenceException here, and the catch returns
                    // false.
                    return result_Login.RspCode == 1 ? true : false;
                }
                catch (Exception ex)
                {

                    return false;
                }
            }

        }

        #endregion

        #region 获取账户

        /// <summary>
        /// 获取账户  2018年6月27日  (已同步)
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataSet GetUserInfo(string id, string ViuserID, bool showOffline = true)
        {
            // Local and remote results have different shapes. Local gives users, then distinct
            // ViuserID values, then strategy rows when a user was found. Remote gives a one-row
            // user table followed by a unit table. A remote failure returns a DataSet with no
            // tables at all, so indexing Tables[0] on it throws.
            if (showOffline)
            {

                StringBuilder strSql = new StringBuilder();
                DataSet dsSet = new DataSet();
                // The string comparison sends an empty ViuserID to the id-or-username lookup. Any
                // other value, null included, goes to the username-plus-ViuserID lookup.
                if (ViuserID == string.Empty)
                {
                    strSql.Append("select * from tb_users where id=@id or username=@id ");
                    DbParameter[] parameters ={
                                                   db.CreateDbParameter("@id",id)
                                                  };
                    // Table 0 may hold several rows when one user's id equals another user's
                    // username.
                    dsSet.Tables.Add(db.ExecuteDataTable(strSql.ToString(), parameters));
                }
                else
                {
                    strSql.Append("select * from tb_users where  username=@id  and  ViuserID=@ViuserID ");
                    DbParameter[] parameters ={

                                                    db.CreateDbParameter("@id",id),
                                                    db.CreateDbParameter("@ViuserID",ViuserID)

                                             };
                    dsSet.Tables.Add(db.ExecuteDataTable(strSql.ToString(), parameters));

                }
                strSql = new StringBuilder();
                // WHERE (1=1) matches every user, so table 1 lists each distinct ViuserID under
                // the column name tab, whoever asked.
                strSql.Append("select distinct  ViuserID as tab  from  tb_users WHERE (1=1) ");
                dsSet.Tables.Add(db.ExecuteDataTable(strSql.ToString(), null));


                // 2018年10月17日 安全策略属性查询
                if (dsSet.Tables[0].Rows.Count != 0)
                {
                    strSql = new StringBuilder();
                    strSql.Append("select * from tb_userStrategy where UserID=@UserID ");
                    DbParameter[] strategyParameters ={
                                                   db.CreateDbParameter("@UserID",dsSet.Tables[0].Rows[0]["id"].ToString())
                                                  };
                    dsSet.Tables.Add(db.ExecuteDataTable(strSql.ToString(), strategyParameters));
                }
                return dsSet;
            }
            else
            {
                var result_Login = new PidWebApiAccess.BaseInterfaceApi()
                {
                    Controller = "UserApi",
                    AcTion = "GetUserInfo",
                    PostData = new Dictionary<string, string>
                    {
                        { "UserName",  id},
                         { "ViuserID",  ViuserID},
                       
                    }
                }.PostResponse<MeltetixModel.AjaxRspJson>();
                try
                {
                    // RspData is expected to be JSON whose parameters field holds Base64 text.
                    // That text decodes to gzip bytes, which decompress to UTF-8 JSON describing
                    // the user and its units.
                    var binarydata = Convert.FromBase64String(Newtonsoft.Json.JsonConvert.DeserializeObject<MeltetixModel.StatisticalModel>(result_Login.RspData.ToString()).parameters);
                    GZipStreamApi gZipStreamApi = new GZipStreamApi();
                    byte[] result = gZipStreamApi.Decompress(binarydata);
                    string data = System.Text.Encoding.UTF8.GetString(result);
                    List<MeltetixModel.Tb_users> tb_users = new List<MeltetixModel.Tb_users>();


                    var information = Newtonsoft.Json.JsonConvert.DeserializeObject<MeltetixModel.AddSubordinateUnitModel>(data.ToString());

                    // information.Table is itself serialized JSON and is parsed a second time into
                    // one Tb_users.
                    var tabledata = Newtonsoft.Json.JsonConvert.DeserializeObject<MeltetixModel.Tb_users>(information.Table.ToString());
                    tb_users.Add(tabledata);
                    // The remote DataSet has no strategy table, so only the local shape supports
                    // the Tables[2] access Login makes.
                    return new DataSet()
                    {
                        Tables = { PidWebApiAccess.BaseInterfaceApi.ToDataTable<MeltetixModel.Tb_users>(tb_users), PidWebApiAccess.BaseInterfaceApi.ToDataTable<MeltetixModel.AddSubordinateUnitModelString>(information.TableUnit) }

                    };
                }
                catch (Exception ex)
                {

                    return new DataSet() { };
                }
            }
        }


        /// <summary>
        /// 获取所有账户 2018年6月27日   (已同步)
        /// </summary>
        /// <param name="isChinese">语言包</param>
        /// <param name="ViuserID">表名</param>
        public DataTable GetUserInfoAll(bool isChinese, string ViuserID, bool offline = true)
        {
            // Locally, the CASE expressions turn codes into labels. type '1' shows as
            // administrator and anything else as user. status '1' shows as enabled, '0' as
            // disabled, and any other value as locked. The label language follows isChinese.
            if (offline)
            {
                StringBuilder strSq2 = new StringBuilder();
                strSq2.Append(isChinese == true ? " case type when '1' then '管理员' else '用户' end type , " : " case type when '1' then 'Administrator' else 'User' end type , ");
                strSq2.Append(isChinese == true ? "case status when '1' then '启用' when '0' then '禁用'else\r\n                '锁定' end status " : "case status when '1' then 'Enable' when '0' then 'Disable' else\r\n                'Locked' end status ");
                string strSq1 = @"select id,username,fullname,position,
                " + strSq2.ToString() + " from tb_users WHERE (1=1) ";
                DbParameter[] parameters = null;
                // The filter is appended only for a non-empty ViuserID; otherwise every user is
                // listed. For example, ViuserID "A" makes the query end with WHERE (1=1) AND
                // ViuserID=@ViuserID, relying on the trailing space left after (1=1).
                if (!string.IsNullOrEmpty(ViuserID))
                {
                    strSq2 = new StringBuilder();
                    strSq2.Append("AND ViuserID=@ViuserID");
                    strSq1 += strSq2.ToString();
                    parameters = new DbParameter[] { db.CreateDbParameter("@ViuserID", ViuserID) };
                }
                return db.ExecuteDataTable(strSq1, parameters);
            }
            else
            {
                // Only the language flag is posted, so ViuserID has no effect on the remote path.
                var result_Login = new PidWebApiAccess.BaseInterfaceApi()
                {
                    Controller = "UserApi",
                    AcTion = "UserInfoSet",
                    PostData = new Dictionary<string, string>
                    {
                        { "LanguageName",isChinese.ToString()}

                    }
                }.PostResponse<MeltetixModel.AjaxRspJson>();
                try
                {
                    return PidWebApiAccess.BaseInterfaceApi.ToDataTable<MeltetixModel.AgentOnlineModel>(
                        Newtonsoft.Json.JsonConvert.DeserializeObject<List<MeltetixModel.AgentOnlineModel>>(result_Login.RspData.ToString()));

                }
                catch (Exception ex)
                {
                    // When RspData is missing or doesn't parse as a list of AgentOnlineModel, a
                    // new DataTable with no columns is returned.
                    return new DataTable();
                }
            }

        }

        #endregion

        #region 删除账户

        /// <summary>
        /// 删除账户 2018年6月27日 (已同步)
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DeleteUser(string id)
        {
            // Always runs locally with no transaction. It removes every tb_users row whose id or
            // username equals id. Grants, sign links and strategy rows are left in place;
            // DeletePermissioninfo and DeleteSingConfig(string) remove those by user id.
            DbParameter[] parameters ={
                                        db.CreateDbParameter("@id", id)
                                      };
            return db.ExecuteNonQuery("delete from tb_users where id=@id or username=@id", parameters) > 0;
        }

        #endregion

        #region 更新账户密码


        public bool UpdateUserPassword(string id, string password, string bset64, bool offline = true)
        {
            // Locally, ImgSrc is overwritten with bset64 in the same statement as the password, so
            // both change together. last_pwd_update_time is set to SQLite local time. The row is
            // matched by id or username.
            if (offline)
            {
                using (DbTransaction transaction = db.NewTransaction())
                {
                    StringBuilder strSql = new StringBuilder();
                    password = Encrypt.Md5(password, 32);
                    strSql.Append("update tb_users ");
                    strSql.Append("set last_pwd_update_time=(datetime('now', 'localtime')),ImgSrc=@ImgSrc,password=@password where id=@id or  username=@id");
                    DbParameter[] parameters ={
                                            db.CreateDbParameter("@ImgSrc", bset64),
                                            db.CreateDbParameter("@password",password),
                                            db.CreateDbParameter("@id",id)
                                            };
                    int ret = db.ExecuteNonQuery(transaction, strSql.ToString(), parameters);
                    transaction.Commit();
                    return ret > 0;
                }
            }
            else
            {
                // The plain password is posted and the image text is URL-encoded. Hashing, if any,
                // is left to the remote side.
                var result_Login = new PidWebApiAccess.BaseInterfaceApi()
                {
                    Controller = "UserApi",
                    AcTion = "UpdateUserPassword",
                    PostData = new Dictionary<string, string>
                    {
                        { "UserID", id},
                        {"password",password},
                        {"ImgSrc",System.Web.HttpUtility.UrlEncode(bset64)}

                    }
                }.PostResponse<MeltetixModel.AjaxRspJson>();

                // There is no try block here, so a null reply throws NullReferenceException to the
                // caller.
                return result_Login.RspCode == 1 ? true : false;
            }
        }
        #endregion

        #region 账户状态

        /// <summary>
        /// 用户状态  2018年6月27日 (已同步)
        /// </summary>
        /// <param name="id"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public bool UpdateUserStatus(string id, string status, bool showOffline = true)
        {
            // Locally, the status is written first. When the new status is "1", the user's
            // strategy row is then reset from the stored policy, so re-enabling an account
            // restores its limits. Any exception rolls back both steps and returns false, unlike
            // Updateip, which rethrows.
            if (showOffline == true)
            {
                using (DbTransaction transaction = db.NewTransaction())
                {
                    try
                    {
                        DbParameter[] statusParameters ={
                                                db.CreateDbParameter("@status", status),
                                                db.CreateDbParameter("@id", id)
                                                                };
                        int result = db.ExecuteNonQuery(transaction, "update tb_users set status=@status \r\n\r\n" +
                            "                         where id=@id or username=@id", statusParameters);
                        if (status == "1")
                        {// 启用账户激活账户安全属性
                            StringBuilder strSql = new StringBuilder();
                            // The IN list matches the account's own ViuserID key and the shared
                            // "SecurityPolicy" key. Ordering by key='SecurityPolicy' puts false
                            // (0) before true (1), so the account-specific row comes first when it
                            // exists and the shared row is the fallback.
                            strSql.Append("select  * from  tb_config where key in ((select ViuserID from tb_users where id=@id), 'SecurityPolicy') order by key='SecurityPolicy' ");
                            var dtSecurity = db.ExecuteDataTable(strSql.ToString(), new DbParameter[] { db.CreateDbParameter("@id", id) });
                            // Rows[0] throws when neither key exists. The catch then rolls back
                            // the status change as well.
                            var securitypolicy = Newtonsoft.Json.JsonConvert.DeserializeObject<MeltetixModel.SecurityPolicy>(dtSecurity.Rows[0]["value"].ToString());
                            strSql = new StringBuilder();
                            strSql.Append("Update  tb_userStrategy  set  MaxTryToLoginCount=@MaxTryToLoginCount,");
                            strSql.Append(" InactiveTimeout=@InactiveTimeout,");
                            strSql.Append(" PasswordExpire=@PasswordExpire");
                            strSql.Append(" where UserID=@UserID ");
                            DbParameter[] parameters ={
                                                db.CreateDbParameter("@MaxTryToLoginCount",securitypolicy.MaxTryToLoginCount),
                                                db.CreateDbParameter("@InactiveTimeout", securitypolicy.InactiveTimeout),
                                                 db.CreateDbParameter("@PasswordExpire",securitypolicy.PasswordExpire),
                                                           db.CreateDbParameter("@UserID",id),
                                                                db.CreateDbParameter("@username",id)
                                                                };
                            // When status is "1", result is overwritten, so the return value
                            // reflects the strategy update. A user with no tb_userStrategy row
                            // returns false even though the committed status change went through.
                            result = db.ExecuteNonQuery(transaction, strSql.ToString(), parameters);

                        }
                        transaction.Commit();
                        return result > 0;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        return false;
                    }
                }
            }
            else
            {
                var result_Login = new PidWebApiAccess.BaseInterfaceApi()
                {
                    Controller = "UserApi",
                    AcTion = "UpdateUserStatus",
                    PostData = new Dictionary<string, string>
                    {
                        { "status",  status},
                          { "UserID",  id},
                    }
                }.PostResponse<MeltetixModel.AjaxRspJson>();
                try
                {
                    // A null reply throws NullReferenceException here, and the catch returns
                    // false.
                    return result_Login.RspCode == 1 ? true : false;
                }
                catch (Exception ex)
                {

                    return false;
                }
            }

        }

        #endregion

        #region 账户是否存在

        /// <summary>
        /// 账户是否存在  2018年6月27日  (已同步)
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool ExistsUser(string id, string ViuserID, bool showOffline = true)
        {
            // Locally, two separate counts must both be non-zero: some row whose id or username
            // equals id, and some row with the given ViuserID. They need not be the same row, so a
            // username paired with another account's ViuserID still returns true.
            if (showOffline)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from tb_users where id=@id or username=@id");
                DbParameter[] parameters ={
                                            db.CreateDbParameter("@id", id)
                                          };

                object obj = db.ExecuteScalar(strSql.ToString(), parameters);
                // ExecuteScalar may return null, DBNull or a count. All three empty forms, and a
                // count of "0", mean no match.
                if (obj == null || obj is DBNull || obj.ToString() == "0")
                {
                    return false;
                }

                strSql = new StringBuilder();
                strSql.Append("select count(1) from tb_users where ViuserID=@ViuserID");
                parameters = new DbParameter[] { db.CreateDbParameter("@ViuserID", ViuserID) };
                obj = db.ExecuteScalar(strSql.ToString(), parameters);
                if (obj == null || obj is DBNull || obj.ToString() == "0")
                {
                    return false;
                }
                return true;
            }

            // The remote path runs only when showOffline is false, because the local branch always
            // returns before this point.
            var result_Login = new PidWebApiAccess.BaseInterfaceApi()
            {
                Controller = "UserApi",
                AcTion = "ExistsUser",
                PostData = new Dictionary<string, string>
                {
                    { "UserID",  id},
                    {"ViuserID",ViuserID }
                }
            }.PostResponse<MeltetixModel.AjaxRspJson>();

            try
            {
                // RspData stands for the count. Null, DBNull or the text "0" mean absent, and any
                // other value means present.
                if (result_Login.RspData == null || result_Login.RspData is DBNull || result_Login.RspData.ToString() == "0")
                {
                    return false;
                }
            }
            catch (Exception ex)
            {

                return false;
            }

            return true;
        }

        #endregion

        #region 获取权限信息

        /// <summary>
        ///获取权限信息 2018年6月27日  (已同步)
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public DataTable GetPermission(string UserId, bool showOffline = true)
        {
            // Locally, the left join keeps grants whose permission_id has no tb_permission row;
            // those rows come back with null remark and pname. Results are ordered by
            // tb_permission.id.
            DataTable dt = new DataTable(); ;
            if (showOffline)
            {
                DbParameter[] parameters ={
                                            db.CreateDbParameter("@UserId", UserId)
                                          };
                return db.ExecuteDataTable(@"select  tb_user_permission.user_id,

                                        tb_user_permission.permission_id,

                                        tb_permission.remark, tb_permission.pname

                                        from tb_user_permission left join tb_permission

                                        on tb_user_permission.permission_id = tb_permission.id

                                        where tb_user_permission.user_id = @UserId order by tb_permission.id ", parameters);
            }
            else
            {
                var result_Login = new PidWebApiAccess.BaseInterfaceApi()
                {
                    Controller = "UserApi",
                    AcTion = "GetPermission",
                    PostData = new Dictionary<string, string>
                    {
                        { "UserID",  UserId},
                    }
                }.PostResponse<MeltetixModel.AjaxRspJson>();
                try
                {
                    // A non-success code returns a table with no columns. A reply that fails to
                    // parse returns a table built by ToDataTable from an empty
                    // PermissionsThisModel list.
                    if (result_Login.RspCode != 1)
                    {
                        return new DataTable();
                    }
                    else
                        dt = PidWebApiAccess.BaseInterfaceApi.ToDataTable<MeltetixModel.PermissionsThisModel>(Newtonsoft.Json.JsonConvert.DeserializeObject<List<MeltetixModel.PermissionsThisModel>>(result_Login.RspData.ToString()));
                }
                catch (Exception ex)
                {

                    dt = PidWebApiAccess.BaseInterfaceApi.ToDataTable<MeltetixModel.PermissionsThisModel>(new List<MeltetixModel.PermissionsThisModel>());
                }

            }
          
            return dt;
        }

        #endregion

        #region 新建用户组或新闻查询权限

        /// <summary>
        /// 新建用户组或新闻查询权限   2018年6月27日
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="offline"></param>
        /// <returns></returns>
        public bool AddAllPermissions(string UserID, bool offline = true)
        {
            // Locally, every tb_permission id is granted through AddPermission with its default
            // local path, so each insert commits in its own transaction. Existing grants are not
            // checked first, and the method returns true whatever each insert reports.
            if (offline == true)
            {
                string sql = "select id from  tb_permission";
                DataTable dt = db.ExecuteDataTable(sql, null);
                foreach (DataRow dr in dt.Rows)
                {
                    AddPermission(UserID, dr["id"].ToString());
                }
                return true;
            }
            else
            {
                var result_Login = new PidWebApiAccess.BaseInterfaceApi()
                {
                    Controller = "UserApi",
                    AcTion = "NewGroupsOrNewsQueryPermission",
                    PostData = new Dictionary<string, string>
                    {
                        { "UserID",  UserID},

                    }
                }.PostResponse<MeltetixModel.AjaxRspJson>();
                try
                {
                    // A null reply throws here, and the catch returns false.
                    return result_Login.RspCode == 1 ? true : false;
                }
                catch (Exception ex)
                {

                    return false;
                }
            }
        }

        #endregion

        #region 权限管理

        public bool AddPermission(string userId, string pid, bool offline = true)
        {
            // Each grant gets a new Common.Guid id. The result is true when the insert affected a
            // row.
            if (offline)
            {
                using (DbTransaction transaction = db.NewTransaction())
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("insert into tb_user_permission (");
                    strSql.Append("id,user_id,permission_id) ");
                    strSql.Append("values (");
                    strSql.Append("@id,@user_id,@permission_id)");
                    DbParameter[] parameters ={
                                              db.CreateDbParameter("@id", Common.Guid),
                                                db.CreateDbParameter("@user_id",userId),
                                                db.CreateDbParameter("@permission_id", pid)
                                              };
                    int ret = db.ExecuteNonQuery(transaction, strSql.ToString(), parameters);
                    transaction.Commit();
                    return ret > 0;
                }
            }
            else
            {
                var result_Login = new PidWebApiAccess.BaseInterfaceApi()
                {
                    Controller = "UserApi",
                    AcTion = "AddPermission",
                    PostData = new Dictionary<string, string>
                    {
                          { "UserID",  userId},
                          { "pid",     pid},
                    }
                }.PostResponse<MeltetixModel.AjaxRspJson>();
                try
                {
                    return result_Login.RspCode == 1 ? true : false;
                }
                catch (Exception ex)
                {

                    return false;
                }
            }
        }


        public bool DeletePermission(string userId, string pid, bool offline = true)
        {
            // Removes one grant. The result is false when the user did not hold that permission.
            if (offline)
            {
                using (DbTransaction transaction = db.NewTransaction())
                {
                    DbParameter[] parameters ={
                                                db.CreateDbParameter("@user_id", userId),
                                                db.CreateDbParameter("@permission_id", pid)
                                              };
                    int ret = db.ExecuteNonQuery(transaction,
                        "delete from tb_user_permission where user_id=@user_id and permission_id=@permission_id", parameters);
                    transaction.Commit();
                    return ret > 0;
                }
            }
            else
            {
                var result_Login = new PidWebApiAccess.BaseInterfaceApi()
                {
                    Controller = "UserApi",
                    AcTion = "DeletePermission",
                    PostData = new Dictionary<string, string>
                    {
                          { "UserID",  userId},
                          { "pid",     pid},
                    }
                }.PostResponse<MeltetixModel.AjaxRspJson>();
                // There is no try block here, so a null reply throws NullReferenceException to the
                // caller.
                return result_Login.RspCode == 1 ? true : false;
            }
        }

        public bool DeletePermissioninfo(string userId, bool offline = true)
        {
            // Removes all of the user's grants at once. The result is false when the user had
            // none, even though nothing failed.
            if (offline)
            {
                using (DbTransaction transaction = db.NewTransaction())
                {
                    DbParameter[] parameters ={
                                                db.CreateDbParameter("@user_id", userId)
                                              };
                    int ret = db.ExecuteNonQuery(transaction,
                        "delete from tb_user_permission where user_id=@user_id", parameters);
                    transaction.Commit();
                    return ret > 0;
                }
            }
            else
            {
                var result_Login = new PidWebApiAccess.BaseInterfaceApi()
                {
                    Controller = "UserApi",
                    AcTion = "DeletePermissioninfo",
                    PostData = new Dictionary<string, string>
                    {
                          { "UserID",  userId},
                    }
                }.PostResponse<MeltetixModel.AjaxRspJson>();
                try
                {
                    return result_Login.RspCode == 1 ? true : false;
                }
                catch (Exception ex)
                {

                    return false;
                }
            }
        } 

        #endregion

        #region 签名管理



        /// <summary>
        /// 查询单签配置和权限信息 2018年7月6日   (已同步)
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="ViuserID">账户Id</param>
        /// <param name="showOffline">true本地查询</param>
        /// <returns></returns>
        public DataSet RowsBaseGetSingConfigGetPermissionInfo(string UserID, string ViuserID, bool showOffline = true)
        {
            // Returns three tables named tb_sign_config, tb_user_permission and tb_config. Local
            // and remote paths add them in different orders, so callers must look them up by name,
            // not by index. A remote failure returns a DataSet with no tables.
            DataSet dataSet = new DataSet();
            if (showOffline)
            {
                DbParameter[] parameters ={
                                            db.CreateDbParameter("@UserID", UserID)
                                          };
                // The subquery fills sign_name from tb_sign_config by sign_id. It yields null when
                // the sign config has been removed.
                DataTable dt = db.ExecuteDataTable(@"select 
                user_id,sign_id,(select sign_name 
                from tb_sign_config where id=sign_id)
                sign_name from tb_user_sign_config  where user_id=@UserID ", parameters);
                // The null check ensures there is a table on which TableName can be set.
                if (dt == null)
                {
                    dt = new DataTable();
                }
                dt.TableName = "tb_sign_config";
                dataSet.Tables.Add(dt);//添加签名配置数组信息


                parameters = new DbParameter[] { db.CreateDbParameter("@UserID", UserID) };
                dt = db.ExecuteDataTable(@"select  tb_user_permission.user_id,
                                        tb_user_permission.permission_id,
                                        tb_permission.remark, tb_permission.pname
                                        from tb_user_permission left join tb_permission
                                        on tb_user_permission.permission_id = tb_permission.id
                                        where tb_user_permission.user_id = @UserID order by tb_permission.id ", parameters);
                if (dt == null)
                {
                    dt = new DataTable();
                }
                dt.TableName = "tb_user_permission";
                dataSet.Tables.Add(dt);//添加信息权限信息


                // An empty ViuserID falls back to the shared "SecurityPolicy" key. With no
                // matching row, Rows[0] throws, and the local path has no catch.
                parameters = new DbParameter[] { db.CreateDbParameter("@key", ViuserID == string.Empty ? "SecurityPolicy" : ViuserID) };
                dt = db.ExecuteDataTable("Select * from tb_config where key=@key ", parameters);
                var securitypolicy = Newtonsoft.Json.JsonConvert.DeserializeObject<MeltetixModel.SecurityPolicy>(dt.Rows[0]["value"].ToString());

                // The policy becomes a one-row table whose columns are the SecurityPolicy fields,
                // not the raw JSON.
                dt = PidWebApiAccess.BaseInterfaceApi.ToDataTable<MeltetixModel.SecurityPolicy>(new List<MeltetixModel.SecurityPolicy> { securitypolicy });
                if (dt == null)
                {
                    dt = new DataTable();
                }
                dt.TableName = "tb_config";
                dataSet.Tables.Add(dt);//添加账户策略内容
                return dataSet;
            }
            else
            {
                var result_Login = new PidWebApiAccess.BaseInterfaceApi()
                {
                    Controller = "UserApi",
                    AcTion = "RowsBaseGetSingConfigGetPermission",
                    PostData = new Dictionary<string, string>
                    {
                        { "UserID", UserID},
                        { "ViuserID", ViuserID}
                    }
                }.PostResponse<MeltetixModel.AjaxRspJson>();

                try
                {
                    // RspData must deserialize into a model holding the permission list, the sign
                    // config list and the policy JSON as text.
                    var information = Newtonsoft.Json.JsonConvert.DeserializeObject<MeltetixModel.RowsBaseGetSingConfigGetPermission>(result_Login.RspData.ToString());
                    DataTable dt1 = PidWebApiAccess.BaseInterfaceApi.ToDataTable<MeltetixModel.PermissionsThisModel>(information.PerMission);
                    if (dt1 == null)
                    {
                        dt1 = new DataTable();
                    }
                    dt1.TableName = "tb_user_permission";
                    dataSet.Tables.Add(dt1);//添加信息权限信息

                    dt1 = PidWebApiAccess.BaseInterfaceApi.ToDataTable<MeltetixModel.AaronModel>(information.SingConfig);
                    if (dt1 == null)
                    {
                        dt1 = new DataTable();
                    }
                    dt1.TableName = "tb_sign_config";
                    dataSet.Tables.Add(dt1);//添加签名配置数组信息



                    // StrategyJson is a separate JSON string inside the reply and is parsed a
                    // second time into SecurityPolicy.
                    MeltetixModel.SecurityPolicy securitypolicy = Newtonsoft.Json.JsonConvert.DeserializeObject<MeltetixModel.SecurityPolicy>(information.StrategyJson);

                    dt1 = PidWebApiAccess.BaseInterfaceApi.ToDataTable<MeltetixModel.SecurityPolicy>(new List<MeltetixModel.SecurityPolicy> { securitypolicy });
                    if (dt1 == null)
                    {
                        dt1 = new DataTable();
                    }
                    dt1.TableName = "tb_config";
                    dataSet.Tables.Add(dt1);//添加账户策略内容
                    return dataSet;
                }
                catch (Exception ex)
                {

                    return new DataSet() { };
                }
            }
        }

        /// <summary>
        /// 以证书id查询  2018年6月27日  (已同步)
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public DataTable GetSingConfig(string UserID, bool showOffline = true)
        {
            // Locally, the result is the same sign query used in
            // RowsBaseGetSingConfigGetPermissionInfo, without a table name. Remotely, a parse
            // failure yields a table built from an empty AaronModel list.
            DataTable dt = new DataTable(); ;
            if (showOffline)
            {
                DbParameter[] parameters ={
                                            db.CreateDbParameter("@UserID", UserID)
                                          };
                return db.ExecuteDataTable(@"select 

                    user_id,sign_id,(select sign_name 

                    from tb_sign_config where id=sign_id)

                    sign_name from tb_user_sign_config  where user_id=@UserID ", parameters);
            }
            else
            {

                var result_Login = new PidWebApiAccess.BaseInterfaceApi()
                {
                    Controller = "UserApi",
                    AcTion = "GetSingConfig",
                    PostData = new Dictionary<string, string>
                    {
                          { "UserID",  UserID},
                    }
                }.PostResponse<MeltetixModel.AjaxRspJson>();
                try
                {
                    dt = PidWebApiAccess.BaseInterfaceApi.ToDataTable<MeltetixModel.AaronModel>(
                        Newtonsoft.Json.JsonConvert.DeserializeObject<List<MeltetixModel.AaronModel>>(result_Login.RspData.ToString()));

                }
                catch (Exception ex)
                {
                    dt = PidWebApiAccess.BaseInterfaceApi.ToDataTable<MeltetixModel.AaronModel>(new List<MeltetixModel.AaronModel>());
                }

            }
            return dt;
        }
        /// <summary>
        /// 账户添加 2018年6月27日  （已同步）
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="pid">签证id</param>
        /// <returns></returns>
        public bool AddSingConfig(string userId, string pid, bool offline = true)
        {
            // Locally, one link row is inserted with a new Common.Guid id and no transaction.
            // Remotely, there is no try block, so a null reply throws to the caller.
            if (offline)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into tb_user_sign_config (");
                strSql.Append("id,user_id,sign_id) ");
                strSql.Append("values (");
                strSql.Append("@id,@user_id,@sign_id)");
                DbParameter[] parameters ={
                                            db.CreateDbParameter("@id",Common.Guid),
                                            db.CreateDbParameter("@user_id",userId),
                                            db.CreateDbParameter("@sign_id", pid)
                                          };
                return db.ExecuteNonQuery(strSql.ToString(), parameters) > 0;
            }
            else
            {
                var result_Login = new PidWebApiAccess.BaseInterfaceApi()
                {
                    Controller = "UserApi",
                    AcTion = "AddSingConfig",
                    PostData = new Dictionary<string, string>
                    {
                          { "UserID",  userId},
                          { "pid",     pid},
                    }
                }.PostResponse<MeltetixModel.AjaxRspJson>();
                return result_Login.RspCode == 1 ? true : false;
            }
        }

        /// <summary>
        /// 取消签名配置 2018年6月27日  (已同步)
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="pid"></param>
        /// <returns></returns>
        public bool DelSingConfig(string userId, string pid, bool offline = true)
        {
            // Locally, removes the single link matching both ids and returns false when none
            // existed. Remotely, RspCode 1 means success, with no guard against a null reply.
            if (offline)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from tb_user_sign_config  where  user_id=@userid and sign_id=@sign_id ");
                DbParameter[] parameters ={
                                            db.CreateDbParameter("@userid",userId),
                                            db.CreateDbParameter("@sign_id", pid)
                                          };
                return db.ExecuteNonQuery(strSql.ToString(), parameters) > 0;
            }
            else
            {

                var result_Login = new PidWebApiAccess.BaseInterfaceApi()
                {
                    Controller = "UserApi",
                    AcTion = "DelSingConfig",
                    PostData = new Dictionary<string, string>
                    {
                          { "UserID",  userId},
                          { "pid",     pid},
                    }
                }.PostResponse<MeltetixModel.AjaxRspJson>();
                return result_Login.RspCode == 1 ? true : false;
            }
        }


        /// <summary>
        /// Always runs locally and performs the same delete as DelSingConfig's local path.
        /// </summary>
        public bool DeleteSingConfig(string userId, string pid)
        {
            DbParameter[] parameters ={
                                        db.CreateDbParameter("@user_id", userId),
                                        db.CreateDbParameter("@sign_id", pid)
                                      };
            return db.ExecuteNonQuery("delete from tb_user_sign_config where user_id=@user_id and sign_id=@sign_id", parameters) > 0;
        }

        /// <summary>
        /// Removes every sign link for the user. The result is false when there were none.
        /// </summary>
        public bool DeleteSingConfig(string userId)
        {
            DbParameter[] parameters ={
                                        db.CreateDbParameter("@user_id", userId)
                                      };
            return db.ExecuteNonQuery("delete from tb_user_sign_config where user_id=@user_id ", parameters) > 0;
        }


        #endregion

        #region 方法

        /// <summary>
        /// Null becomes an empty string and anything else uses its ToString. DBNull.Value is not
        /// null, so it goes through ToString, which also yields an empty string.
        /// </summary>
        public string NullValue(object value)
        {
            if (value != null)
            {
                return value.ToString();
            }
            else
            {
                return string.Empty;
            }
        }

        #endregion
    }
}
