/*
 * Stores and retrieves device history recordings: an info row keyed by id, plus its channel, data,
 * mark and sign rows. Most methods take an offline flag. When true, SQL runs on the local database
 * through db. When false, the request is posted to the remote EqpInfoApi controller via
 * BaseInterfaceApi, and RspData is turned into a DataTable or bool; if that conversion throws, the
 * result is an empty table or false. IsExist and GetId identify a recording by device serial,
 * first and last record time to the second, and user id. InserInfoAndData and the local path of
 * DeleteHistoryInfoData each run their writes in one transaction.
 */
using Meltetix.Data;
using Newtonsoft.Json;
using MeltetixModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using SqlSugar;
using PidWebApiAccess;

namespace Meltetix.Business
{
    public class DeviceHistoryBll
    {
        private readonly IDatabase db = new Database("DbFileName2");

        /// <summary>      
        /// 获得全部数据
        /// </summary>
        public DataTable GetHistoryInfo(string dataname, bool testSql, bool offline = true)
        {
            if (offline)
            {
                // A call with a string and one bool binds to the two-parameter overload below,
                // since C# prefers the candidate that needs no default arguments. This overload is
                // reached only with all three arguments or a named testSql, which does not affect
                // the query.
                return db.ExecuteDataTable(@"select * from tb_device_history_info_new where 1=1 and  id=@id ", new DbParameter[] { db.CreateDbParameter("@id", dataname) });
            }
            else
            {
                var api = new BaseInterfaceApi
                {
                    Controller = "EqpInfoApi",
                    AcTion = "MediaWikiTitleErrorText",
                    PostData = new System.Collections.Generic.Dictionary<string, string>
                         { 
                            {   "data_name", dataname}
                           }
                };
                var retJson = api.PostResponse<MeltetixModel.AjaxRspJson>();

                try
                {
                    // RspData must hold a JSON array of history info rows; the remote side
                    // receives the argument as data_name.
                    return BaseInterfaceApi.ToDataTable(JsonConvert.DeserializeObject<List<MeltetixModel.tb_device_history_info_new>>(retJson.RspData.ToString()));
                }
                catch (Exception ex)
                {
                    // A parse failure, including null RspData, builds the result from an empty
                    // list instead of throwing.
                    List<MeltetixModel.tb_device_history_info_new> list = new List<MeltetixModel.tb_device_history_info_new>();
                    return BaseInterfaceApi.ToDataTable(list);
                }
            }

        }

        /// <summary>      
        /// 获得全部数据
        /// </summary>
        public DataTable GetHistoryInfo(string id, bool offline = true)
        {
            if (offline)
            {
                return db.ExecuteDataTable(@"select * from tb_device_history_info_new where 1=1 and id=@id", new DbParameter[] { db.CreateDbParameter("@id", id) });
            }
            else
            {
                var api = new BaseInterfaceApi
                {
                    Controller = "EqpInfoApi",
                    AcTion = "MediaWikiTitle",
                    PostData = new System.Collections.Generic.Dictionary<string, string>
                         { 
                            { "id", id}
                           }
                };
                var retJson = api.PostResponse<MeltetixModel.AjaxRspJson>();
                try
                {
                    // The remote side returns one object here, wrapped in a one-element list so
                    // the same table conversion applies.
                    return BaseInterfaceApi.ToDataTable(new List<MeltetixModel.tb_device_history_info_new>(1) { JsonConvert.DeserializeObject<MeltetixModel.tb_device_history_info_new>(retJson.RspData.ToString()) });
                }
                catch (Exception ex)
                {
                    List<MeltetixModel.tb_device_history_info_new> list = new List<MeltetixModel.tb_device_history_info_new>();
                    return BaseInterfaceApi.ToDataTable(list);
                }
            }

        }


        public DataTable GetHistoryChannel(string info_id, bool showOffline = true)
        {
            if (showOffline)
            {
                // Channel rows link to their recording through info_id; the remote request sends
                // the same value under the name ids.
                return db.ExecuteDataTable(@"select * from tb_device_channel_info where 1=1 
                       and info_id = @info_id", new DbParameter[] { db.CreateDbParameter("@info_id", info_id) });
            }
            else
            {
                var api = new BaseInterfaceApi
                {
                    Controller = "EqpInfoApi",
                    AcTion = "GetHistoryChannel",
                    PostData = new System.Collections.Generic.Dictionary<string, string>
                         {
                              { "ids", info_id}
                        }
                };
                var retJson = api.PostResponse<MeltetixModel.AjaxRspJson>();

                try
                {
                    return BaseInterfaceApi.ToDataTable(
                          JsonConvert.DeserializeObject<List<MeltetixModel.tb_device_channel_info>>(retJson.RspData.ToString()));
                }
                catch (Exception ex)
                {
                    List<MeltetixModel.tb_device_channel_info> list = new List<MeltetixModel.tb_device_channel_info>();
                    return BaseInterfaceApi.ToDataTable(list);
                }
            }

        }

        public bool DeleteHistoryInfoData(string id, bool isChinese, bool offline = true)
        {

            if (offline)
            {
                // All five deletes share one transaction, and Commit is reached only if every
                // delete succeeds.
                using (var trans = db.NewTransaction())//开启事务
                {
                    db.ExecuteNonQuery(trans, "delete from tb_device_history_info_new where id=@id", new DbParameter[] { db.CreateDbParameter("@id", id) });
                    db.ExecuteNonQuery(trans, "delete from tb_device_channel_info where info_id=@id", new DbParameter[] { db.CreateDbParameter("@id", id) });
                    db.ExecuteNonQuery(trans, "delete from tb_device_history_data_new where info_id=@id", new DbParameter[] { db.CreateDbParameter("@id", id) });
                    db.ExecuteNonQuery(trans, "delete from tb_device_history_marks where info_id=@id", new DbParameter[] { db.CreateDbParameter("@id", id) });
                    // Sign rows are matched on deviceid, not info_id, but still with the recording
                    // id.
                    db.ExecuteNonQuery(trans, "delete from tb_device_history_sign where deviceid=@id", new DbParameter[] { db.CreateDbParameter("@id", id) });
                    trans.Commit();
                    return true;
                }
            }
            else
            {
                var api = new BaseInterfaceApi
                {
                    Controller = "EqpInfoApi",
                    AcTion = "DeleteHistoryInfoData",
                    PostData = new System.Collections.Generic.Dictionary<string, string>
                         {
                            {"Model", id},
                            {"languageName", isChinese.ToString()}
                            }
                };
                var retJson = api.PostResponse<MeltetixModel.AjaxRspJson>();

                try
                {
                    // Only RspCode 1 counts as success here, whereas SaveConfig accepts any
                    // positive code. isChinese is sent as the text True or False.
                    return retJson.RspCode == 1 ? true : false;
                }
                catch (Exception ex)
                {
                    return false;
                }
            }

        }


        /// <summary>
        /// 是否已存在
        /// </summary>
        /// <param name="device_sn"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="ViuserID"></param>
        /// <returns></returns>
        public bool IsExist(string device_sn, DateTime start, DateTime end, string ViuserID, bool showOffline = true)
        {
            if (showOffline)
            {
                DbParameter[] param = new DbParameter[]{
                    db.CreateDbParameter("@device_sn", device_sn),
                    db.CreateDbParameter("@first_record_time", start.ToString("yyyy-MM-dd HH:mm:ss")),
                    db.CreateDbParameter("@last_record_time", end.ToString("yyyy-MM-dd HH:mm:ss")),
                    db.CreateDbParameter("@ViuserID", ViuserID) };
                // Any count above zero means the recording exists, so duplicate rows also give
                // true.
                return db.ExecuteScalar<int>(@"select count(1) from tb_device_history_info_new 
                where device_sn=@device_sn and  first_record_time=@first_record_time 
                and last_record_time=@last_record_time and  ViuserID=@ViuserID ", param) > 0;
            }
            else
            {

                var api = new BaseInterfaceApi
                {
                    Controller = "EqpInfoApi",
                    AcTion = "EqpInfofaceDevIce",
                    PostData = new System.Collections.Generic.Dictionary<string, string>
                         {
                            { "Model", device_sn},
                            { "start_time",start.ToString("yyyy-MM-dd HH:mm:ss")},
                            { "last_time",end.ToString("yyyy-MM-dd HH:mm:ss")},
                            { "ViuserID",ViuserID }
                            }
                };

                var retJson = api.PostResponse<MeltetixModel.AjaxRspJson>();

                try
                {
                    // Convert.ToInt32 turns null RspData into 0 and so false. Non-numeric text
                    // throws and is caught as false.
                    return Convert.ToInt32(retJson.RspData) > 0 ? true : false;
                }
                catch (Exception ex)
                {
                    return false;
                }
            }

        }

        /// <summary>
        /// 获取guid
        /// </summary>
        /// <param name="device_sn"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="ViuserID"></param>
        /// <returns></returns>
        public string GetId(string device_sn, DateTime start, DateTime end, string ViuserID, bool offline = true)
        {
            if (offline)
            {
                // Without a user id, the lookup ignores ViuserID and returns the id of any
                // recording with the same serial and times.
                if (string.IsNullOrEmpty(ViuserID))
                {
                    DbParameter[] param = new DbParameter[]{
                        db.CreateDbParameter("@device_sn", device_sn),
                        db.CreateDbParameter("@first_record_time", start.ToString("yyyy-MM-dd HH:mm:ss")),
                        db.CreateDbParameter("@last_record_time", end.ToString("yyyy-MM-dd HH:mm:ss")) };
                    return db.ExecuteScalar<string>(@"select id from tb_device_history_info_new
                    where device_sn=@device_sn and first_record_time=@first_record_time and last_record_time=@last_record_time", param);

                }
                else
                {
                    DbParameter[] param = new DbParameter[]{
                        db.CreateDbParameter("@device_sn", device_sn),
                        db.CreateDbParameter("@first_record_time", start.ToString("yyyy-MM-dd HH:mm:ss")),
                        db.CreateDbParameter("@last_record_time", end.ToString("yyyy-MM-dd HH:mm:ss")),
                        db.CreateDbParameter("@ViuserID", ViuserID) };
                    return db.ExecuteScalar<string>(@"select id from tb_device_history_info_new
                where device_sn=@device_sn and first_record_time=@first_record_time and last_record_time=@last_record_time and  ViuserID=@ViuserID", param);


                }
            }
            else
            {

                var api = new BaseInterfaceApi
                {
                    Controller = "EqpInfoApi",
                    AcTion = "ValidityStates",
                    PostData = new System.Collections.Generic.Dictionary<string, string>
                         {
                            { "Model", device_sn},
                            { "start_time",start.ToString("yyyy-MM-dd HH:mm:ss")},
                            { "last_time",end.ToString("yyyy-MM-dd HH:mm:ss")},
                            { "ViuserID",ViuserID }
                            }
                };

                // The remote path returns the raw response string with no JSON parsing, unlike the
                // other remote calls in this class.
                return api.PostResponse();

            }

        }
        public bool InserInfoAndData(tb_device_history_info_new info, List<tb_device_channel_info> channels, List<tb_device_history_data_new> datas, List<tb_device_history_marks> _listMart)
        {

            // Every insert runs in this transaction. Any exception, including the explicit ones
            // for a zero insert count, rolls back and returns false instead of propagating.
            DbTransaction ts = db.NewTransaction();
            try
            {
                if (DatabaseExpansion.Insert<tb_device_history_info_new>(db, ts, info) <= 0)
                    throw new Exception("Insert tb_device_history_info_new error");

                // A zero result from the data or channel insert aborts the whole save.
                if (DatabaseExpansion.Insert<tb_device_history_data_new>(db, ts, datas) <= 0)
                    throw new Exception("Insert tb_device_history_data_new error");

                if (DatabaseExpansion.Insert<tb_device_channel_info>(db, ts, channels) <= 0)
                    throw new Exception("Insert tb_device_channel_info error");

                // Marks are optional: an empty list skips their insert, while a null list throws
                // at Count and also ends in rollback.
                if (_listMart.Count > 0)
                {
                    if (DatabaseExpansion.Insert<tb_device_history_marks>(db, ts, _listMart) <= 0)
                    {
                        throw new Exception("Insert tb_device_history_marks error");
                    }
                }
                ts.Commit();
                return true;
  
            }
            catch (Exception ex)
            {
                ts.Rollback();

                return false;
            }


        }

        public DataTable Query(String sql)
        {
            // Runs the given SQL text unchanged on the local database.
            return db.ExecuteDataTable(sql);
        }

        public bool GetUpdate(String sql)
        {
            // Returns true whenever ExecuteNonQuery does not throw, whatever the number of rows
            // affected.
            db.ExecuteNonQuery(sql);
            return true;
        }
    }
}
