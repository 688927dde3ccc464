/*
 * Serves each data operation in one of two ways, chosen by an offline flag on most methods. When
 * offline is true, the method runs SQL with DbParameter values through an IDatabase opened from
 * one fixed key. Otherwise it fills a BaseInterfaceApi with a controller, an action and form
 * fields, posts it, and reads the AjaxRspJson reply, whose RspData holds JSON text that is
 * deserialized into models and, where callers want a table, converted through
 * BaseInterfaceApi.ToDataTable. Local tables become typed lists through ToList, which first runs
 * DtDataType; Re_uploadCount uses that to gather local rows still missing from a SQL Server
 * database. The class keeps no state, so calls can come in any order.
 */
using Newtonsoft.Json;
using Meltetix.Data;
using Meltetix.Foundation;
using MeltetixModel;
using PidWebApiAccess;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web;

namespace Meltetix.Business
{
    /// <summary>
    /// Static and without fields; methods that touch a database or the API build their own object
    /// on every call, so nothing carries over from one call to the next.
    /// </summary>
    public static class Online_mode
    {
        /// <summary>
        /// Posts one form field, keyed strind, to UserApi/Test and returns the raw response text
        /// from BaseInterfaceApiTest. The address is plain text of the form
        /// Url:Port/api/UserApi/Test, so Url must already hold any scheme, because nothing is added
        /// in front of it.
        /// </summary>
        public static string Test(string Url,string Port)
        {
            string Controller = "UserApi";
            string AcTion = "Test";
            var DicStrings = new Dictionary<string, string>
                {
                    { "strind", Meltetix.Foundation.Common.Guid }
                };

            return BaseInterfaceApiTest.PostResponse(DicStrings, $"{Url}:{Port}/api/{Controller}/{AcTion}");
        }

        #region 本地登录验证
        /// <summary>
        /// 说明：
        /// 1、验证连续登录失败
        /// 2、验证无菜单权限
        /// 3、验证登录成功
        ///  
        /// </summary>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param> 
        /// <param name="byUsername">用户名</param>
        public static int CountUserLogs(string startDate, string endDate, string byUsername,bool offline=true)
        {
           
            // Counts one user's log entries between two bounds, both inclusive. Offline, the
            // matching tb_log rows are fetched and counted in memory, and a null result counts as
            // 0. Online, UserApi/SVNErrorMessage is asked for the number, and the reply is parsed
            // as an int.
            if (offline)
            {

                IDatabase DbgetList = new Database("DbFileName2");
                // Every matching row is read in full; only the row count is used afterwards.
                string Sqlgetlist = @"select  *  from   tb_log  where  log_time >=@log_time  and

                                   log_time <= @endDate  and log_user_name = @log_user_name ";

                var Parameter = new[] {
                        DbgetList.CreateDbParameter("@log_time",startDate),
                        DbgetList.CreateDbParameter("@endDate",endDate),
                        DbgetList.CreateDbParameter("@log_user_name",byUsername)
                    };
                var dt = DbgetList.ExecuteDataTable(Sqlgetlist, Parameter.ToList());

                if (dt == null)

                { return 0; }
                else

                { return dt.Rows.Count; }




            }
            else
            {
                // The three values are posted as-is under the same names the method takes, so the
                // server side sees startDate, endDate and byUsername as form keys.
                var model = new PidWebApiAccess.BaseInterfaceApi()
                {
                    Controller = "UserApi",
                    AcTion = "SVNErrorMessage",
                    PostData = new Dictionary<string, string>
                    {
                        { "startDate",  startDate},
                        { "endDate",  endDate},

                        { "byUsername", byUsername }
                    },

                };



                var bol = model.PostResponse<AjaxRspJson>();
                try
                {
                    // RspData must print as a whole number such as "12"; a null reply, a null
                    // RspData or text like "12.0" throws inside the try and gives 0, so 0 means
                    // either no logs or an unreadable reply.
                    return Convert.ToInt32(bol.RspData.ToString());

                }
                catch (Exception)
                {
                    return 0;
                }

            }

        }
        #endregion




        #region

        /// <summary>
        /// GZip-compresses a byte array into a new array. The GZipStream is opened with leaveOpen
        /// set to true, so Close flushes the GZip trailer into ms without disposing ms. ToArray is
        /// called only after Close; reading ms before that point would miss the trailer. A null
        /// rawData throws when its Length is read, and an empty array still yields a valid GZip
        /// stream with no content.
        /// </summary>
        public static byte[] Compress(byte[] rawData)
        {
            MemoryStream ms = new MemoryStream();
            GZipStream compressedzipStream = new GZipStream(ms, CompressionMode.Compress, true);
            compressedzipStream.Write(rawData, 0, rawData.Length);
            compressedzipStream.Close();
            return ms.ToArray();
        }
        /// <summary>
        /// Image.GetThumbnailImage scales to exactly outSize without keeping the aspect ratio, so a
        /// 400x300 source asked for 100x100 comes back squeezed into a square. The abort callback
        /// is null and the callback data is IntPtr.Zero.
        /// </summary>
        public static Image GetOutputSizeImage(Image imgSource, Size outSize)
        {

            return imgSource.GetThumbnailImage(outSize.Width, outSize.Height, null, IntPtr.Zero);
        }

        #endregion


        #region 插入主表信息和详细数据表
        /// <summary>
        /// Sends rawString to EqpInfoApi/InsertDeviceInfoAndData_new under the form key json and
        /// returns RspData as an int; any failure to read the reply that way returns 0.
        /// </summary>
        public static int InserInfoAndData(string rawString)
        {
            var model = new PidWebApiAccess.BaseInterfaceApi();
            model.Controller = "EqpInfoApi";
            model.AcTion = "InsertDeviceInfoAndData_new";
            model.PostData = new Dictionary<string, string>();

            // The payload is URL-encoded here before it goes into PostData, so text holding '+',
            // '&' or '=' reaches the form intact.
            model.PostData.Add("json", HttpUtility.UrlEncode(rawString));

            var bol = model.PostResponse<AjaxRspJson>();
            try
            {
                return Convert.ToInt32(bol.RspData.ToString());

            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        #endregion

        #region 查询历史记录

        /// <summary>
        /// Loads one history header by id. Offline, the table comes straight from the query and may
        /// hold no rows. Online, EqpInfoApi/MediaWikiTitle returns a single object, which is
        /// wrapped in a one-element list so ToDataTable can turn it into a one-row table.
        /// </summary>
        public static DataTable GetHistoryInfo(string ids, bool offline)
        {

            string Sqlmediawikititle = @"select *   from tb_device_history_info_new  where id=@id ";

            if (offline)
            {
                // Only this branch runs the SQL declared above; the id is bound as a parameter.
                IDatabase dbmediawikititle = new Database("DbFileName2");
                var Parametermedia = new[] {
                        dbmediawikititle.CreateDbParameter("@id",ids)
                    };
                return dbmediawikititle.ExecuteDataTable(Sqlmediawikititle, Parametermedia.ToList());

            }


            else
            {
                var models = new PidWebApiAccess.BaseInterfaceApi()
                {
                    Controller = "EqpInfoApi",
                    AcTion = "MediaWikiTitle",
                    PostData = new Dictionary<string, string>
                    {
                        { "id",  ids}

                    },

                };

                var bols = models.PostResponse<AjaxRspJson>();
                try
                {
                    // RspData must hold one JSON object, not an array; any parse error lands in
                    // the catch below.
                    var title = JsonConvert.DeserializeObject<tb_device_history_info_new>(bols.RspData.ToString());
                    return BaseInterfaceApi.ToDataTable(new List<tb_device_history_info_new> { title });

                }
                catch (Exception ex)
                {
                    // On failure an empty list goes through the same conversion, so callers get a
                    // table instead of null.
                    return BaseInterfaceApi.ToDataTable(new List<tb_device_history_info_new> { });

                }

            }
        }

        #endregion



        #region  连线检查
        /// <param name="ids">连线id</param>
        public static DataTable GetRecordChannels(string ids, bool offline = true)
        {
            // Returns the channel rows of one record. Offline, tb_device_channel_info rows for
            // info_id come back with five columns in channel_no order. Online,
            // EqpInfoApi/IConnectionListener returns a JSON list of Send_data, which is turned
            // into a table, or into an empty one when the reply cannot be parsed.
            DataTable DataTable = new DataTable();
            if (offline)
            {
                IDatabase db = new Database("DbFileName2");
                // Rows are sorted by channel_no as the column stores it; the caller gets them in
                // that order.
                string Sql = @"select  channel_name ,channel_no,

                            alarmlimit_high, alarmlimit_low,unit_name from  tb_device_channel_info

                            where info_id = @info_id ORDER BY channel_no";
                var Parameter = new[] {

                    db.CreateDbParameter("@info_id",ids)

                };


                return db.ExecuteDataTable(Sql, Parameter.ToList());
            }
            else
            {

                var Api = new PidWebApiAccess.BaseInterfaceApi()
                {
                    Controller = "EqpInfoApi",
                    AcTion = "IConnectionListener",
                    PostData = new Dictionary<string, string>
                {
                    { "id",ids}
                },

                };
                var bols = Api.PostResponse<AjaxRspJson>();
                try
                {
                    // The reply is expected to be a JSON array; a single object or invalid text
                    // falls through to the empty table.
                    var title = JsonConvert.DeserializeObject<List<Send_data>>(bols.RspData.ToString());
                    return BaseInterfaceApi.ToDataTable(title);

                }
                catch (Exception ex)
                {
                    return BaseInterfaceApi.ToDataTable(new List<Send_data> { });
                }

            }
        }

        #endregion

        #region 主从
        /// <summary>
        /// 
        /// </summary>
        /// <param name="FromID">id</param>
        /// <param name="channel_no_no">通道</param>
        /// <param name="pageSize">页数</param>
        /// <param name="CurPage">页码</param>
        /// <param name="cout">总数</param>
        /// <param name="startTime">开始值</param>
        /// <param name="endTime">结束</param>
        /// <returns></returns>
        public static DataTable GetChannelDataPage(string FromID, string channel_no_no, int pageSize, int CurPage, out int cout, string startTime = "", string endTime = "")
        {

            // Reads one page of samples for a record's channel and passes the total number of
            // matching rows out through cout. CurPage is zero-based: pageSize 100 and CurPage 2
            // give limit 100 offset 200, which is rows 201 to 300 in ascending data_time order.
            // The range filter is added only when both startTime and endTime differ from
            // string.Empty. The page query and the count query are chosen by the same test and run
            // with the same parameters, so the count always matches the filter used for the page.
            IDatabase DbgetList = new Database("DbFileName2");
            // strftime turns data_time into 'YYYY-MM-DD HH:MM:SS' text. pageSize and the offset
            // are ints written into the SQL text, while info_id and channel_no are bound.
            string Sqlgetlist = $@"select 

                             strftime('%Y-%m-%d %H:%M:%S', data_time) as data_time ,data_point from tb_device_history_data_new

                             where  tb_device_history_data_new.info_id =@info_id  and  

                             tb_device_history_data_new.channel_no=@channel_no  ORDER BY data_time ASC limit 

                             {pageSize} offset {(CurPage * pageSize)} ";
            // When startTime is non-empty, the default query text is written to the console; this
            // happens before the range variant may replace it.
            if (startTime != string.Empty)
            {


                Console.WriteLine($"\n"+Sqlgetlist );


            }
            // Only string.Empty counts as absent. A null startTime and a null endTime both pass
            // this test, so the range query is used and the two bounds are bound as empty strings
            // below.
            if (startTime != string.Empty && endTime != string.Empty)
            {


                Sqlgetlist = $@"select 

                         strftime('%Y-%m-%d %H:%M:%S', data_time) as data_time ,data_point from tb_device_history_data_new

                             where  tb_device_history_data_new.info_id =@info_id  and  

                             tb_device_history_data_new.channel_no=@channel_no and data_time >= @startTime and data_time <=@endTime  ORDER BY data_time ASC limit 

                             {pageSize} offset {(CurPage * pageSize)} ";


            }
            var Parameter = new List<DbParameter> {
                        DbgetList.CreateDbParameter("@info_id",FromID),
                        DbgetList.CreateDbParameter("@channel_no",channel_no_no)
                    };
            if (startTime != string.Empty && endTime != string.Empty)
            {
                // The ?? operator turns a null bound into an empty string, because null passed the
                // empty-string checks above.
                Parameter.Add(DbgetList.CreateDbParameter("@startTime", startTime ?? string.Empty));
                Parameter.Add(DbgetList.CreateDbParameter("@endTime", endTime ?? string.Empty));
            }
            var dt = DbgetList.ExecuteDataTable(Sqlgetlist, Parameter.ToList());

            // The count query is rebuilt without limit or offset, so cout is the total across all
            // pages, not the size of this page.
            Sqlgetlist = @"select count(1) from tb_device_history_data_new  where  tb_device_history_data_new.info_id =@info_id  and

                  tb_device_history_data_new.channel_no = @channel_no ";
            if (startTime != string.Empty && endTime != string.Empty)
            {

                Sqlgetlist = @"select count(1) from tb_device_history_data_new  where  tb_device_history_data_new.info_id =@info_id  

                        and tb_device_history_data_new.channel_no = @channel_no and data_time >= @startTime

                        and data_time <= @endTime";
            }
            // The same parameter list is passed again, so the count uses exactly the values bound
            // for the page query.
            cout = DbgetList.ExecuteScalar<int>(Sqlgetlist, Parameter.ToList());
            return dt;
        }
        #endregion


        #region 断续通道读取图表
        /// <summary>
        /// 
        /// </summary>
        /// <param name="FromID">ID</param>
        /// <param name="channel_no_no">通道</param>
        /// <param name="pageSize">页数</param>
        /// <param name="CurPage">页码</param>
        /// <param name="RowsBase">出去总数</param>
        /// <returns></returns>
        public static List<HisModel> PagingStore(string FromID, string channel_no_no, int pageSize, int CurPage, out int RowsBase, DateTime? start, DateTime? stop)
        {
            // Online only: asks EqpInfoApi/Channel_Request_Failure for one page of a channel's
            // samples. The reply's RspData is a PageModel; its TooCount becomes RowsBase and its
            // Data holds the JSON text of a HisModel list, which is parsed a second time. There is
            // no catch here, so a failed call or a malformed reply throws to the caller, and
            // RowsBase is then never assigned.
            var model = new PidWebApiAccess.BaseInterfaceApi()
            {
                Controller = "EqpInfoApi",
                AcTion = "Channel_Request_Failure",
                PostData = new Dictionary<string, string>
                    {
                        { "FromID" ,FromID},
                         { "channel_no_no" ,channel_no_no},
                          { "pageSize" ,pageSize.ToString()},
                           { "CurPage" ,CurPage.ToString()},

                    }
            };

            // The time range is sent only when both ends have values, as yyyy-MM-dd HH:mm:ss text;
            // if only one end is given, neither is sent.
            if (start != null && stop != null)
            {

                model.PostData.Add("start", start.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                model.PostData.Add("stop", stop.Value.ToString("yyyy-MM-dd HH:mm:ss"));

            }
            var bols = model.PostResponse<AjaxRspJson>();
            // Parsing happens in two steps: first the page envelope, then the Data string inside
            // it.
            var NewPage = JsonConvert.DeserializeObject<PageModel>(bols.RspData.ToString());
            RowsBase = NewPage.TooCount;
            return JsonConvert.DeserializeObject<List<HisModel>>(NewPage.Data.ToString());
        }
        #endregion

        #region 断续测试
        /// <summary>
        /// Returns the settings rows of one channel of one record. A null or empty ids returns an
        /// empty list before any database or network work. Offline, the rows are mapped through
        /// ToList; online, EqpInfoApi/LibSSH2_Ruby_Channel supplies the JSON list.
        /// </summary>
        public static List<tb_device_channel_info> GetChannelInfo(string ids, string channel_no, bool offline = true)
        {
            if (string.IsNullOrEmpty(ids))
            {
                return new List<tb_device_channel_info>();
            }


            if (offline)
            {
                IDatabase Db = new Database("DbFileName2");

                string Sql = @"select * from tb_device_channel_info  where 

                              info_id=@info_id  and  channel_no=@channel_no";
                var Parameter = new[] {

                            Db.CreateDbParameter("@info_id",ids),
                           Db.CreateDbParameter("@channel_no",channel_no),


                        };
                // ToList fills only those properties whose name and type both match a column,
                // after DateTime columns have been turned into strings.
                return ToList<tb_device_channel_info>(Db.ExecuteDataTable(Sql, Parameter.ToList()));
            }
            else
            {
                var Api = new PidWebApiAccess.BaseInterfaceApi()
                {
                    Controller = "EqpInfoApi",
                    AcTion = "LibSSH2_Ruby_Channel",
                    PostData = new Dictionary<string, string>
                {
                    { "channel_no",channel_no},
                    {"id",ids}
                },

                };
                var bols = Api.PostResponse<AjaxRspJson>();
                try
                {

                    // An unparsable reply gives an empty list in the catch below, so callers never
                    // receive null from this branch.
                    return JsonConvert.DeserializeObject<List<tb_device_channel_info>>(bols.RspData.ToString());

                }
                catch (Exception ex)
                {
                    return new List<tb_device_channel_info> { };
                }


            }
        }
        #endregion

        #region DataTable转实体
        /// <summary>
        /// Maps each row to a new TSource by copying column values into properties with the same
        /// name and the same type. Intersect works here because both projections are anonymous
        /// types with the same shape, which compare by value: a string column named channel_no
        /// fills a string channel_no property, but a long column never fills an int property and is
        /// skipped without error. Name matching is case-sensitive. DBNull is written as null.
        /// </summary>
        private static List<TSource> ToList<TSource>(DataTable dataTable) where TSource : new()
        {
            // DtDataType runs first, so a DateTime column can fill only a string property, and a
            // null table comes back as an empty table, which yields an empty list.
            dataTable = DtDataType(dataTable);
            if (dataTable == null)
            {
                return new List<TSource>();
            }

            List<TSource> list = new List<TSource>();

            // Nullable.GetUnderlyingType unwraps int? to int, so nullable properties can match
            // non-nullable column types.
            var properties = typeof(TSource).GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Cast<PropertyInfo>()
                .Select(aProp => new { Name = aProp.Name, Type = Nullable.GetUnderlyingType(aProp.PropertyType) ?? aProp.PropertyType })
                .ToList();

            var headers = dataTable.Columns.Cast<DataColumn>()
                .Select(aHeader => new { Name = aHeader.ColumnName, Type = aHeader.DataType })
                .ToList();

            // Only the pairs present in both lists are copied; properties without a matching
            // column keep the values set by the TSource constructor.
            var commonFields = properties.Intersect(headers).ToList();

            foreach (DataRow row in dataTable.AsEnumerable().ToList())
            {
                TSource item = new TSource();
                foreach (var field in commonFields)
                {
                    PropertyInfo property = item.GetType().GetProperty(field.Name);
                    // DBNull.Value is turned into null, because SetValue cannot take DBNull for a
                    // typed property.
                    object value = row[field.Name] == DBNull.Value ? null : row[field.Name];
                    property.SetValue(item, value, null);
                }
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Returns a copy of the table in which every DateTime column has become a string column.
        /// Clone copies only the schema, and a column's DataType can be changed only while the
        /// column holds no data, so the type is switched before any row is added. The rows are then
        /// added from ItemArray, and the DataTable stores each DateTime value in its string form. A
        /// null input gives a new empty table instead of null.
        /// </summary>
        private static DataTable DtDataType(DataTable dataTable)
        {
            if (dataTable == null)
            {
                return new DataTable();
            }

            DataTable dtClone = dataTable.Clone();
            foreach (DataColumn column in dtClone.Columns)
            {
                if (column.DataType == typeof(DateTime))
                {
                    column.DataType = typeof(string);
                }
            }
            foreach (DataRow row in dataTable.Rows)
            {
                dtClone.Rows.Add(row.ItemArray);
            }
            return dtClone;
        }
        #endregion


        #region 电源断开信息查询
        /// <summary>
        /// Offline, returns every row of tb_Action_Logo with no filter. Online, posts an empty form
        /// to LoggerApi/ConnectionError and converts the JSON list of Tb_Action_Logo; on any
        /// failure it returns a DataTable with no columns and no rows.
        /// </summary>
        public static DataTable GetLogActions(bool offline = true)
        {

            if (offline)
            {

                IDatabase DbgetList = new Database("DbFileName2");

                return DbgetList.ExecuteDataTable(@" select * from  tb_Action_Logo ", null);

            }
            else
            {
                var Api = new PidWebApiAccess.BaseInterfaceApi()
                {
                    Controller = "LoggerApi",
                    AcTion = "ConnectionError",
                    PostData = new Dictionary<string, string>
                {

                },

                };
                var bols = Api.PostResponse<AjaxRspJson>();
                try
                {
                    return BaseInterfaceApi.ToDataTable(JsonConvert.DeserializeObject<List<Tb_Action_Logo>>(bols.RspData.ToString()));

                }
                catch (Exception ex)
                {
                    return new DataTable();

                }
            }

        }
        #endregion

        #region 插入 警报记录
        /// <summary>
        /// 
        /// </summary>
        /// <param name="cls_Date">开始时间</param>
        /// <param name="end_Date">结束时间</param>
        /// <param name="alarmActions">不带签名的警报股数据（1、只签名未报警</param>
        /// <param name="pageSize">页数</param>
        /// <param name="Count">总记录</param>
        /// <param name="chinese">判断是否显示签名信息</param>
        /// <param name="CurPage">页码</param>
        /// <returns></returns>
        public static DataTable GetHistoryRecordPage(string cls_Date, string end_Date, string alarmActions, int pageSize, int CurPage, out int Count, bool chinese, string ViuserID, string device_sn, bool offline = true)
        {


            // Pages history headers. Offline, a WHERE clause is built from an inclusive
            // first_record_time range, an alarm filter, a ViuserID match and an optional device_sn
            // substring. Count is the row count of the full query before paging. The query then
            // runs a second time with ORDER BY and limit/offset added to produce the page. Online,
            // the server pages the data and sends back TooCount, and ViuserID is not part of the
            // request.
            if (offline)
            {
                IDatabase DbgetList = new Database("DbFileName2");

                StringBuilder Sb_where = new StringBuilder();
                List<DbParameter> Parameters = new List<DbParameter>();
                Sb_where.Append(@" and first_record_time >= @cls_Date and  first_record_time <= @end_Date ");
                // Null date bounds are bound as empty strings, because the parameters are created
                // without a null check on the values themselves.
                Parameters.Add(DbgetList.CreateDbParameter("@cls_Date", cls_Date ?? string.Empty));
                Parameters.Add(DbgetList.CreateDbParameter("@end_Date", end_Date ?? string.Empty));
                // chinese selects the label text: the Chinese variant maps is_sign and is_alarm
                // '0' to 否 and any other value to 是, and the English variant maps '1' to Yes and
                // any other value to No.
                string CaseIssing = chinese ?
                    @"  case is_sign when '0' then '否' else '是' end  is_sign , 

                                               case is_alarm when '0' then '否' else '是' end  is_alarm " : @" case is_sign when '1' then 'Yes' else 'No' end  is_sign ,

                                              case is_alarm when '1' then 'Yes' else 'No' end  is_alarm";
                // alarmActions goes into the SQL only when it equals "1", so the one filter this
                // line can add is is_alarm='1'; any other value adds nothing.
                Sb_where.Append(alarmActions == "1" ? " and is_alarm='" + alarmActions + "'" : " ");
                Sb_where.Append(" and  ViuserID=@ViuserID");
                // A null ViuserID is matched as an empty string, so it finds only rows stored with
                // an empty ViuserID.
                Parameters.Add(DbgetList.CreateDbParameter("@ViuserID", ViuserID == null ? string.Empty : ViuserID));
                if (!string.IsNullOrEmpty(device_sn))
                {
                    Sb_where.Append(" and  device_sn LIKE @device_sn");
                    // The value is wrapped in % for a substring match, and any % or _ inside
                    // device_sn also acts as a LIKE wildcard.
                    Parameters.Add(DbgetList.CreateDbParameter("@device_sn", "%" + device_sn + "%"));
                }



                StringBuilder Sb_getlist = new StringBuilder();
                // where (1=1) lets every filter in Sb_where start with " and" whatever precedes
                // it.
                Sb_getlist.Append(
                    @"select id,data_name,stroke_code,record_count,device_sn,model
                           ,first_record_time,  start_time     as start_record_time, last_record_time as 

                           last_record_time,duration ,stroke_desc

                           ," + CaseIssing
                           + @",record_interval
                           from tb_device_history_info_new  where (1=1) " + Sb_where.ToString());

                // Count is taken from the unpaged result before the paging clause is added; a null
                // result counts as 0.
                DataTable list = DbgetList.ExecuteDataTable(Sb_getlist.ToString(), Parameters);
                if (list != null)
                    Count = list.Rows.Count;

                else
                    Count = 0;
                // CurPage is zero-based: pageSize 20 and CurPage 3 append limit 20 offset 60,
                // which is rows 61 to 80 by first_record_time.
                Sb_getlist.Append(" ORDER BY  first_record_time asc limit " + pageSize + "  offset " + (pageSize * CurPage));
                return DbgetList.ExecuteDataTable(Sb_getlist.ToString(), Parameters);
            }
            else
            {
                var model = new PidWebApiAccess.BaseInterfaceApi()
                {
                    Controller = "EqpInfoApi",
                    AcTion = "OnExecutionDataEnd",
                    PostData = new Dictionary<string, string>
                    {
                        { "cls_Date",  cls_Date},
                        {"end_Date", end_Date },
                        {"alarmActions",alarmActions },

                        {"CurPage",CurPage.ToString() },
                        { "pageSize",pageSize.ToString()},
                         { "device_sn",device_sn==null?string.Empty:device_sn.ToString()},
                         { "languageName",chinese.ToString()},

                    }
                };

                var bols = model.PostResponse<AjaxRspJson>();
                try
                {
                    // RspData holds a PageModel envelope; its Data is JSON text of an
                    // OpenAlarmModel list, which is parsed separately.
                    var data = JsonConvert.DeserializeObject<PageModel>(bols.RspData.ToString());
                    var data_ = JsonConvert.DeserializeObject<List<OpenAlarmModel>>(data.Data.ToString());

                    Count = data.TooCount;
                    return BaseInterfaceApi.ToDataTable(data_);
                }
                catch (Exception ex)
                {
                    // On any failure Count is set to 0 and an empty table is returned, so the out
                    // value is always assigned in this branch.
                    Count = 0;
                    return BaseInterfaceApi.ToDataTable(new List<OpenAlarmModel> { });


                }

            }

        }
        #endregion

        #region 关注


        /// <summary>
        /// 
        /// </summary>
        /// <param name="Deviceid">id</param>
        /// <param name="PageSize">页码</param>
        /// <returns></returns>
        public static EquipmentFocusModel EquipmentFocus(string Deviceid, int PageSize, bool offline)
        {
            // Finds where a record falls in first_record_time order. Offline with no Deviceid, it
            // returns the earliest first_record_time as Stardate and the id of the latest record
            // as ID. With a Deviceid, it works out the record's 1-based position, converts it to a
            // page number in Cuage and fills Stardate with the earliest time. An empty table or an
            // unknown id returns the model with no values set.
            EquipmentFocusModel ef = new EquipmentFocusModel();
            if (offline)
            {


                IDatabase db = new Database("DbFileName2");

                StringBuilder SbSql = new StringBuilder();

                #region 如果为空的为1
                if (string.IsNullOrEmpty(Deviceid))
                {
                    SbSql.Append(@" Select first_record_time from tb_device_history_info_new
                    order by first_record_time   limit 0,1");

                    DataTable dt = db.ExecuteDataTable(SbSql.ToString(), null);
                    // With no rows there is no earliest time or latest id to report, so the empty
                    // model goes back.
                    if (dt.Rows.Count == 0)
                    {
                        return ef;

                    }

                    ef.Stardate = SqlSugar.UtilConvert.ObjToDate(dt.Rows[0]["first_record_time"].ToString());
                    SbSql = new StringBuilder();

                    SbSql.Append(@" Select id from tb_device_history_info_new 
                     order by first_record_time desc   limit 0,1");

                    dt = db.ExecuteDataTable(SbSql.ToString(), null);
                    // This query reads the same table that just returned a row, so Rows[0] is
                    // present unless the table changed between the two reads.
                    ef.ID = dt.Rows[0]["id"].ToString();
                    return ef;
                }

                #endregion



                // rowNum is the record's 1-based place in first_record_time order: the rows with
                // an earlier time, plus the rows with the same time and a smaller rowid, plus 1.
                // If A has time 1 and B and C share time 2 with B's rowid lower, C gets 1 + 1 + 1
                // = 3.
                SbSql.Append(@"SELECT  (SELECT COUNT(*)
                                FROM tb_device_history_info_new AS t2
                                WHERE t2.first_record_time < t1.first_record_time 
                               )+ (
                                  SELECT COUNT(*)
                                  FROM tb_device_history_info_new AS t3 
                                  WHERE t3.first_record_time = t1.first_record_time AND t3.rowid < t1.rowid
                               )+ 1 AS rowNum,  id, first_record_time
                            FROM tb_device_history_info_new t1 where id=@id
                            ORDER BY t1.first_record_time 
                            ");

                DataTable dt_ = db.ExecuteDataTable(SbSql.ToString(), new List<DbParameter> { db.CreateDbParameter("@id", Deviceid) });
                if (dt_.Rows.Count == 0)
                {
                    return ef;

                }



                int PageNumber = Convert.ToInt32(dt_.Rows[0]["rowNum"]);
                int Rown = PageNumber - 1;
                // Converts the position to a 1-based page: rowNum 45 with PageSize 20 gives (44 /
                // 20) + 1 = 3. A PageSize of 0 throws DivideByZeroException.
                ef.Cuage = (Rown / PageSize) + 1;
                SbSql = new StringBuilder();
                SbSql.Append(@" Select first_record_time from tb_device_history_info_new

                order by first_record_time   limit 0,1");
                dt_ = db.ExecuteDataTable(SbSql.ToString(), null);
                // Convert.ToDateTime parses the text in the current culture and throws when the
                // text is not a date.
                ef.Stardate = Convert.ToDateTime(dt_.Rows[0]["first_record_time"].ToString());

                return ef;
            }
            else
            {
                var model = new PidWebApiAccess.BaseInterfaceApi();
                model.Controller = "EqpInfoApi";
                model.AcTion = "EquipmentFocus";
                model.PostData = new Dictionary<string, string>();


                model.PostData.Add("Deviceid", Deviceid);
                model.PostData.Add("PageSize", PageSize.ToString());

                var bol = model.PostResponse<AjaxRspJson>();
                // The online branch has no catch, so a failed call or bad JSON throws to the
                // caller.
                return JsonConvert.DeserializeObject<EquipmentFocusModel>(bol.RspData.ToString());
            }


        }


        #endregion

        #region Hadoop 审计追踪
        /// <summary>
        /// Online only: posts ten values from Dic to UserApi/HadoopAuditTrailTable and pages audit
        /// rows as showOfflineModel. Each value is read with the Dictionary indexer, so every
        /// listed key must be present, or a KeyNotFoundException is thrown before any request and
        /// outside the try below.
        /// </summary>
        public static DataTable GetAuditTrailPage(Dictionary<string, object> Dic, out int cout)
        {


            var model = new PidWebApiAccess.BaseInterfaceApi()
            {
                Controller = "UserApi",
                AcTion = "HadoopAuditTrailTable",
                PostData = new Dictionary<string, string>
                    {
                          { "Startlog_time",Dic["Startlog_time"].ObjToString()},
                          { "EndLog_time",Dic["EndLog_time"].ObjToString()},
                          {"in_",Dic["in_"].ObjToString()},
                          { "in1_",Dic["in1_"].ObjToString()},
                          { "in2_",Dic["in2_"].ObjToString()},
                          { "log_action",Dic["log_action"].ObjToString()},
                          { "log_user_name",Dic["log_user_name"].ObjToString()},
                          { "pageSize",Dic["pageSize"].ObjToString()},
                          { "CurPage",Dic["CurPage"].ObjToString()},
                          { "languageName",Dic["languageName"].ObjToString()}

                    }
            };


            var bols = model.PostResponse<AjaxRspJson>();
            try
            {

                // TooCount in the envelope becomes cout, and Data holds the JSON text of the row
                // list.
                var NewPageModel = JsonConvert.DeserializeObject<PageModel>(bols.RspData.ToString());
                cout = NewPageModel.TooCount;

                return BaseInterfaceApi.ToDataTable(JsonConvert.DeserializeObject<List<showOfflineModel>>(NewPageModel.Data.ToString()));
            }
            catch (Exception ex)
            {
                // Any failure sets cout to 0 and returns an empty table.
                cout = 0;
                return BaseInterfaceApi.ToDataTable(new List<showOfflineModel> { });
            }
        }

        #endregion


        #region  修改签名状态
        /// <param name="ids">id</param>
        public static int MarkRecordSigned(string ids, bool offline = true)
        {

            // Marks one record as signed. Offline, it sets is_sign to 1 for the id and returns the
            // number of rows changed, which is 0 for an unknown id. Online, it returns RspCode
            // from EqpInfoApi/Evma_get_subprocess_status.
            if (offline)
            {
                IDatabase Db = new Database("DbFileName2");
                string Sql = @"update tb_device_history_info_new set is_sign=1  where id=@id ";
                var Parameter = new[] {
                        Db.CreateDbParameter("@id",ids)
                    };
                return Db.ExecuteNonQuery(Sql, Parameter.ToList());

            }
            else
            {
                var model = new PidWebApiAccess.BaseInterfaceApi()
                {
                    Controller = "EqpInfoApi",
                    AcTion = "Evma_get_subprocess_status",
                    PostData = new Dictionary<string, string>
                    {
                        { "id",  ids}

                    },

                };

                var bols = model.PostResponse<AjaxRspJson>();
                try
                {
                    return bols.RspCode;
                }
                catch (Exception ex)
                {
                    return 0;

                }
            }
        }
        #endregion

        #region 备份文件查询workdir_mode

        /// <summary>
        /// Gathers the local data that the SQL Server database does not hold yet. It covers three
        /// groups: history records with their channels, samples, marks and an empty sign list; type
        /// 2 users with their permissions and first strategy; and sign configurations. Each local
        /// row is checked against the server with a separate SqlSugar query, and only rows whose
        /// lookup finds nothing are gathered. count is the sum of the three list sizes.
        /// </summary>
        public static HelpFile Re_uploadCount(bool Show, string ViuserID, out int count)
        {
            List<HelpData> Help = new List<HelpData>();
            List<UserHelp> UserHelp = new List<UserHelp>();

            List<Tb_sign_config1> sign = new List<Tb_sign_config1>();
            IDatabase db = new Database("DbFileName2");
            DataSet ds = new DataSet();
            DeviceHistoryBll BLL = new DeviceHistoryBll();

            // IsAutoCloseConnection makes each SqlSugar query open and close its own connection;
            // InitKeyType.Attribute reads key settings from the entity attributes.
            SqlSugarClient Sq = new SqlSugarClient(new ConnectionConfig()

            {

                ConnectionString = SqlServer.Sqlstring,
                DbType = SqlSugar.DbType.SqlServer,
                IsAutoCloseConnection = true,
                InitKeyType = InitKeyType.Attribute
            });

            #region 处理本地Info



            StringBuilder SbSql = new StringBuilder();
            // Rows whose ViuserID is NULL are also excluded, because NULL != '' is not true in
            // SQL.
            SbSql.Append(@"select  *  from  tb_device_history_info_new where ViuserID !=''  ");
            DataTable dtNewInfo = db.ExecuteDataTable(SbSql.ToString(), null);


            foreach (DataRow dr in dtNewInfo.Rows)
            {



                // A record counts as already present when the server has a row with the same
                // ViuserID, device_sn, first_record_time and last_record_time; ids are not
                // compared. The time text is parsed with Convert.ToDateTime, which throws on text
                // that is not a date.
                bool C = Sq.Queryable<tb_device_history_info_new1>()
                   .Where(it => it.ViuserID == dr["ViuserID"].ObjToString()
                   && it.device_sn == dr["device_sn"].ObjToString()

                   && it.first_record_time == Convert.ToDateTime(dr["first_record_time"].ObjToString())

                  && it.last_record_time == Convert.ToDateTime(dr["last_record_time"].ObjToString())
                   ).First() == null ? true : false;



                if (C)
                {
                    // The row is read again by id because ToList needs a DataTable to build a
                    // typed tb_device_history_info_new.
                    var tb_New = ToList<tb_device_history_info_new>(db.ExecuteDataTable("select  *  from  tb_device_history_info_new where id=@id", new List<DbParameter> { db.CreateDbParameter("@id", dr["id"].ToString()) }));

                    HelpData HP_Info = new HelpData();
                    HP_Info.Summer = tb_New.FirstOrDefault();
                    string id = dr["id"].ObjToString();


                    #region  处理本地channel通道

                    SbSql = new StringBuilder();
                    SbSql.Append("select  *  from  tb_device_channel_info  where  info_id=@info_id ");

                    List<tb_device_channel_info> tb_device_channel_info = ToList<tb_device_channel_info>(db.ExecuteDataTable(SbSql.ToString(), new List<DbParameter> { db.CreateDbParameter("@info_id", id) }));
                    HP_Info.channel = tb_device_channel_info;

                    #endregion

                    #region  处理本地Data数据

                    SbSql = new StringBuilder();
                    SbSql.Append("select  *  from  tb_device_history_data_new  where  info_id=@info_id ");

                    List<tb_device_history_data_new> tb_Data = ToList<tb_device_history_data_new>(db.ExecuteDataTable(SbSql.ToString(), new List<DbParameter> { db.CreateDbParameter("@info_id", id) }));
                    // DtDataType has turned data_time into text, so it is parsed back into a
                    // DateTime for tb_device_history_data.
                    HP_Info.data = tb_Data.Select(it => new tb_device_history_data()
                    {
                        channel_no = it.channel_no,
                        data_point = it.data_point,
                        data_time = Convert.ToDateTime(it.data_time),
                        id = it.id,
                        info_id = it.info_id
                    }).ToList();
                    #endregion

                    #region  处理本地Marks标记
                    SbSql = new StringBuilder();
                    SbSql.Append("select  *  from  tb_device_history_marks  where  info_id=@info_id ");
                    List<tb_device_history_marks> tb_device_history_marks = ToList<tb_device_history_marks>(db.ExecuteDataTable(SbSql.ToString(), new List<DbParameter> { db.CreateDbParameter("@info_id", id) }));
                    HP_Info.marks = tb_device_history_marks;
                    // The record is added to the list before its sign list is set; the same object
                    // is changed afterwards, so the list still ends up with the sign list.
                    Help.Add(HP_Info);

                    #region 处理批注表
                    SbSql = new StringBuilder();
                    // The sign list is always empty here; no annotation rows are read.
                    List<Tb_device_history_sign> tb_sign = new List<Tb_device_history_sign>();
                    HP_Info.sign = tb_sign;
                    #endregion
                    #endregion
                }


            }
            #endregion

            #region 处理本地用户


            SbSql = new StringBuilder();
            // Only type '2' users with a non-empty, non-NULL ViuserID are considered.
            SbSql.Append(@"select  * from  tb_users where type='2'  and  ViuserID !=''   ");
            DataTable dtUserInfo = db.ExecuteDataTable(SbSql.ToString(), null);
            foreach (DataRow dr in dtUserInfo.Rows)
            {


                // Users are matched on the server by id alone.
                bool C = Sq.Queryable<Tb_users1>()
                   .Where(it => it.id == dr["id"].ObjToString())
                   .First() == null ? true : false;

                if (C)
                {

                    var tb_user = ToList<Tb_users>(db.ExecuteDataTable("select  *  from  tb_users where id=@id", new List<DbParameter> { db.CreateDbParameter("@id", dr["id"].ToString()) }));

                    UserHelp userHelp = new UserHelp();
                    userHelp.user = tb_user.FirstOrDefault();


                    #region 处理本地权限
                    SbSql = new StringBuilder();
                    SbSql.Append("select  *  from  tb_user_permission where user_id=@user_id  ");
                    // A null user id is bound as an empty string, so the permission query then
                    // finds only rows with an empty user_id.
                    DataTable dt_Permiss = db.ExecuteDataTable(SbSql.ToString(), new List<DbParameter> { db.CreateDbParameter("@user_id", userHelp.user.id ?? string.Empty) });
                    userHelp.permiss = ToList<Tb_user_permission>(dt_Permiss);
                    #endregion

                    #region 策略处理
                    SbSql = new StringBuilder();
                    SbSql.Append("select  *  from  tb_userStrategy where UserID =@UserID  ");
                    var dt_Strategy = db.ExecuteDataTable(SbSql.ToString(), new List<DbParameter> { db.CreateDbParameter("@UserID", userHelp.user.id ?? string.Empty) });

                    // Only the first strategy row is kept; any further rows for the same user are
                    // dropped.
                    userHelp.strategy = ToList<Tb_userStrategy>(dt_Strategy).FirstOrDefault();


                    UserHelp.Add(userHelp);
                    #endregion



                }

            }
            #endregion

            #region 处理本地批注配置

            SbSql = new StringBuilder();
            SbSql.Append(@"select  *  from  tb_sign_config  where ViuserID !=''   ");
            DataTable dtsign_config = db.ExecuteDataTable(SbSql.ToString(), null);

            List<Tb_sign_config12> sign1 = new List<Tb_sign_config12>();

            foreach (DataRow dr in dtsign_config.Rows)
            {

                // Sign configurations are matched on the server by id alone.
                bool C = Sq.Queryable<Tb_sign_config1>()
                    .Where(It => It.id == dr["id"].ObjToString()).First() == null ? true : false;

                if (C)
                {
                    var tb_user = ToList<Tb_sign_config12>(db.ExecuteDataTable("select  *  from  tb_sign_config where id=@id", new List<DbParameter> { db.CreateDbParameter("@id", dr["id"].ToString()) })).FirstOrDefault();
                    sign1.Add(tb_user);
                }

            }
            // Each Tb_sign_config12 is copied into a Tb_sign_config1, and create_time is parsed
            // from text with Convert.ToDateTime.
            sign = sign1.Select(It => new Tb_sign_config1()
            {
                id = It.id,
                creater = It.creater,
                create_time = Convert.ToDateTime(It.create_time),
                remark = It.remark,
                sign_name = It.sign_name,
                ViuserID = It.ViuserID

            }).ToList();


            #endregion

            // Adds the three list sizes: 3 records, 1 user and 2 sign configurations give count 6.
            count = Help.Count + UserHelp.Count + sign.Count;
            return new HelpFile()
            {
                _Info_new = Help.ToList(),
                tb_Users = UserHelp.ToList(),
                sign = sign.ToList()







            };
        }

        #endregion


        #region 注册信息查询

        public static DataSet GetAdminUserTables(bool Show)
        {
            IDatabase db = new Database("DbFileName2");

            // Reads the type '1' users first; only the first row's id and ViuserID drive the three
            // queries below, and a table with no rows throws IndexOutOfRangeException here.
            DataSet ds = new DataSet() { Tables = { ReadTable(Show == true ? "tb_users" : "tb_users", "tb_users", db, "  where type='1' ") } };
            string id = ds.Tables[0].Rows[0]["id"].ToString();
            string ViuserID_ = ds.Tables[0].Rows[0]["ViuserID"].ToString();


            // Each table is named after its source table; DataSet refuses two tables with the same
            // name, so each source is read only once.
            ds.Tables.Add(ReadTable(Show == true ? "tb_user_permission" : "tb_user_permission", "tb_user_permission", db, @"   where user_id=@user_id ", new List<DbParameter> { db.CreateDbParameter("@user_id", id) }));//权限 
            // tb_config is matched on key against the admin's ViuserID, which
            // ChangeLocalAccountCode and Distributionlimiter keep equal.
            ds.Tables.Add(ReadTable(Show == true ? "tb_config" : "tb_config", "tb_config", db, @" where key=@key ", new List<DbParameter> { db.CreateDbParameter("@key", ViuserID_) }));
            ds.Tables.Add(ReadTable(Show == true ? "tb_userStrategy" : "tb_userStrategy", "tb_userStrategy", db, @" where UserID=@UserID ", new List<DbParameter> { db.CreateDbParameter("@UserID", id) }));

            return ds;

        }

        #region  查看当前管理员
        public static string GetAdminUser(out string userName)
        {

            StringBuilder Sb_Sql = new StringBuilder();
            // Finds an admin whose remark is empty or a single space; a NULL remark does not
            // match. ChangeLocalAccountCode sets remark to '1', so after it runs this query no
            // longer finds that admin.
            Sb_Sql.Append("SELECT * FROM  tb_users where type='1' and  (remark=' ' or remark='') ");//查询
            IDatabase db = new Database("DbFileName2");
            DataTable dtuser = db
            .ExecuteDataTable(Sb_Sql.ToString(), null);


            // With no match, both the return value and userName are empty strings; otherwise they
            // come from the first row: ViuserID is returned and username goes out through
            // userName.
            if (dtuser.Rows.Count == 0)
            {
                userName = string.Empty;
                return string.Empty;
            }

            else
            {
                userName = dtuser.Rows[0]["username"].ToString();
                return dtuser.Rows[0]["ViuserID"].ToString();
            }
        }
        #endregion
        /// <summary>
        /// 查询是否同步
        /// </summary>
        /// <returns></returns>

        public static int IsNotSyncing(string ViuserID, string UserID)
        {

            // Asks LoggerApi/IsNotSyncing for an integer in RspData; any failure to read it
            // returns 5.
            var model = new PidWebApiAccess.BaseInterfaceApi()
            {
                Controller = "LoggerApi",
                AcTion = "IsNotSyncing",
                PostData = new Dictionary<string, string>
                {
                    { "ViuserID",ViuserID},
                    { "UserID",UserID}
                },

            };

            var bol = model.PostResponse<AjaxRspJson>();
            try
            {
                return Convert.ToInt32(bol.RspData.ToString());

            }
            catch (Exception ex)
            {
                return 5;
            }
        }



        /// <summary>
        /// 修改用户名union
        /// 
        /// </summary>
        /// <param name="Value">用户名</param>
        /// <returns></returns>
        /// 
        public static int ChangeLocalAccountCode(string Value)
        {
            // Writes Value as the new account code in four places: ViuserID plus remark '1' on
            // type 1 users, key on every tb_config row, and ViuserID on every history record and
            // every log row. The four statements run one at a time without a transaction, so a
            // failure part way leaves the earlier updates applied. A null Value is written as an
            // empty string, and 1 is returned whenever no exception occurs.
            StringBuilder Sb_Sql = new StringBuilder();
            IDatabase db = new Database("DbFileName2");
            var Parameter = new List<DbParameter> { db.CreateDbParameter("@Value", Value ?? string.Empty) };


            //修改本地用户
            Sb_Sql.Append(" update tb_users SET  ViuserID=@Value ,remark='1' where type=1  ");
            db.ExecuteNonQuery(Sb_Sql.ToString(), Parameter);

            //修改本地WORKDIR
            Sb_Sql = new StringBuilder();
            // No WHERE clause: every configuration row gets the new key.
            Sb_Sql.Append(" update tb_config SET  key=@Value  ");
            db.ExecuteNonQuery(Sb_Sql.ToString(), Parameter);

            //修改报警记录
            Sb_Sql = new StringBuilder();
            Sb_Sql.Append(" update tb_device_history_info_new SET  ViuserID=@Value ");
            db.ExecuteNonQuery(Sb_Sql.ToString(), Parameter);
            //修改本地日志
            Sb_Sql = new StringBuilder();
            Sb_Sql.Append(" update tb_log SET  ViuserID=@Value ");
            db.ExecuteNonQuery(Sb_Sql.ToString(), Parameter);

            return 1;
        }



        #region 分批

        /// <summary>
        /// 得到图表中的批次数据
        /// </summary>
        /// <param name="dtAllEas">datatble数据</param>
        /// <param name="PageIndex">页码</param>
        /// <param name="PageSize">页数</param>
        /// <returns></returns>
        public static DataTable GetTableRows(DataTable dtAllEas, int PageIndex, int PageSize)

        {
            // PageIndex is a row offset passed to Skip, not a page number: PageIndex 40 and
            // PageSize 20 return rows 41 to 60. When the slice holds no rows, CopyToDataTable
            // throws InvalidOperationException.
            return dtAllEas.Rows.Cast<DataRow>().Skip(PageIndex).Take(PageSize).ToArray().CopyToDataTable();

        }
        /// <summary>
        /// Uploads a table in compressed form and returns the reply's RspCode. The table is
        /// serialized to JSON, encoded as UTF-8, compressed by GZipStreamApi, Base64-encoded and
        /// URL-encoded, then posted to Settings/MetaData with x sent as Go. There is no catch, so a
        /// failed call throws to the caller.
        /// </summary>
        public static int Save(System.Data.DataTable dt, int x, int totalPage, int pageSize)
        {

            #region 备份数据


            GZipStreamApi GzipGzip = new GZipStreamApi();

            var json_dt = Newtonsoft.Json.JsonConvert.SerializeObject(dt);

            var bBytes = System.Text.Encoding.UTF8.GetBytes(json_dt);

            // Base64 makes the compressed bytes safe to place in a text form field; the later
            // URL-encoding protects the '+', '/' and '=' characters that Base64 uses.
            string rawString = System.Convert.ToBase64String(GzipGzip.Compress(bBytes));

            var model = new PidWebApiAccess.BaseInterfaceApi()
            {
                Controller = "Settings",
                AcTion = "MetaData",
                PostData = new Dictionary<string, string>
                {
                    { "json",  HttpUtility.UrlEncode(rawString)},
                    { "Go",  x.ToString()},

                },

            };

            var bol = model.PostResponse<AjaxRspJson>();
            return bol.RspCode;
            #endregion

        }

        /// <summary>
        /// Posts a table as plain JSON, without compression, to Settings/SaveLogin along with
        /// Index, both URL-encoded, and returns RspCode.
        /// </summary>
        public static int SaveLogin(System.Data.DataTable dt, int Index)
        {

            var json_dt = Newtonsoft.Json.JsonConvert.SerializeObject(dt);
            var model = new PidWebApiAccess.BaseInterfaceApi()
            {
                Controller = "Settings",
                AcTion = "SaveLogin",
                PostData = new Dictionary<string, string>
                {
                    { "json",  HttpUtility.UrlEncode(json_dt)},
                    {  "Index",HttpUtility.UrlEncode(Index.ToString()) }


                },

            };
            var bol = model.PostResponse<AjaxRspJson>();
            try
            {

                return bol.RspCode;
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        #endregion

        #region 查询OFFLINE备份文件CODE
        /// <summary>
        /// 查询备份文件
        /// </summary>
        /// <param name="TableName">保存在DATASET就称呼</param>
        /// <param name="sourceTable">指出的表名</param>
        /// <param name="db">数据库成</param>
        /// <param name="sqlwhere">查询条件</param>
        /// <param name="parameters">条件参数</param>
        /// <returns></returns>
        private static DataTable ReadTable(string TableName, string sourceTable, IDatabase db, string sqlwhere = "", IList<DbParameter> parameters = null)
        {

            // Builds select * from sourceTable followed by sqlwhere exactly as given; the table
            // name and the condition are text, and only the values inside parameters are bound. A
            // null result becomes an empty table, and TableName is set so that the DataSet can
            // find the table by name.
            string Sql = @"select *  from  " + sourceTable + " " + sqlwhere + "  ";
            DataTable dt = db.ExecuteDataTable(Sql, parameters);
            if (dt == null) dt = new DataTable();
            dt.TableName = TableName;
            return dt;
        }
        #endregion

        #region 编辑模式下打开CGRAPH争端
        /// <summary>
        /// Builds the chart model for one record from Dic. dt1 is the header table, dt2 holds the
        /// channel rows with names, units and statistics, and dt3 is the sample list. When Paging
        /// is true, the samples are first narrowed to the StarDateTime–StopDateTime range. The X
        /// axis holds one label per distinct sample time, formatted with DataType, and each channel
        /// with samples becomes a Series with its values and statistics. Devices whose serial
        /// contains HTC have their values divided by 10.
        /// </summary>
        public static CGraphCreateModelCopy BuildChartModel(Dictionary<string, object> Dic, string DataType)
        {

            // An empty header table returns a blank model before any other entry of Dic is read.
            var dt = Dic["dt1"] as DataTable;
            if (dt.Rows.Count == 0)
            {
                return new CGraphCreateModelCopy();
            }





            #region 处理图表的点子

            // dt2 supplies, for each channel, channel_no, channel_name, unit_name, max, min, avg,
            // alarmlimit_high and alarmlimit_low; every one is read below.
            var dtChangle = Dic["dt2"] as DataTable; //显示默认量



            var dt1 = Dic["dt3"] as List<tb_device_history_data_new>;

            var dt3 = Dic["dt4"];//签名数据

            List<tb_device_history_data_new> dtCopy = null;
            // Keeps samples from StarDateTime through StopDateTime, both included, sorted by time;
            // if none fall in the range, a blank model is returned.
            if (SqlSugar.UtilConvert.ObjToBool(Dic["Paging"]))
            {
                dtCopy = dt1.Where(It => Convert.ToDateTime(It.data_time)
                          >= Convert.ToDateTime(Dic["StarDateTime"].ObjToString())
                        && Convert.ToDateTime(It.data_time) <= Convert.ToDateTime(Dic["StopDateTime"].ObjToString()))
                                .OrderBy(It => Convert.ToDateTime(It.data_time)).ToList();
                if (dtCopy.Count == 0)
                {
                    return new CGraphCreateModelCopy();
                }
                dt1 = dtCopy;
            }
            #endregion



            // Title, subtext, trip fields and Police all come from the first header row; Police is
            // is_alarm converted to an int.
            CGraphCreateModelCopy CplusGraph = new CGraphCreateModelCopy()
            {
                Title = dt.Rows[0]["model"].ToString(),
                subtext = dt.Rows[0]["device_sn"].ToString(),
                LanguageCmd_Report = SqlSugar.UtilConvert.ObjToBool(Dic["languageName"]),
                Police = SqlSugar.UtilConvert.ObjToInt(dt.Rows[0]["is_alarm"].ToString()),
                TripNo = dt.Rows[0]["stroke_code"].ToString(),
                TripDescribe = dt.Rows[0]["stroke_desc"].ToString()

            };



            var LegendendData = new List<string>();
            // Each legend entry reads CH, channel number, dash, name and unit in brackets:
            // channel_no 1, channel_name Temp and unit_name C give "CH1-Temp(C)". The entries are
            // joined with commas.
            foreach (DataRow dr in dtChangle.Rows)
            {

                LegendendData.Add("CH" + dr["channel_no"]?.ToString() + "-" + dr["channel_name"].ToString() + "(" +
                       dr["unit_name"].ToString() + ")");
            }
            CplusGraph.LegendendData = (String.Join(",", LegendendData.ToArray()) ?? "");


            GZipStreamApi GzipGzip = new GZipStreamApi();



            // Keeps one sample per distinct data_time, taking the first one after sorting, so the
            // axis has no repeated times.
            List<tb_device_history_data_new> newListss = dt1.OrderBy(a => a.data_time).GroupBy(t => t.data_time).Select(t => t.First()).ToList();

            // The labels are joined with commas and split again, so a DataType format whose output
            // contains a comma would split one label into several.
            string[] Time = Array.ConvertAll(
                 String.Join(",", newListss.Select(it => Convert.ToDateTime(it.data_time).ToString(DataType)).ToList()).Split(','),
                 s => s);



            CplusGraph.XAxisData = Time;










            LegendendData = new List<string>();
            var Li = dt1;
            NumberStyles styles;
            CultureInfo provider;
            // Only a leading sign and a decimal point are allowed, with en-US as the culture, so
            // "-12.5" parses but "1,234" and "1e5" throw FormatException; commas are turned into
            // dots before parsing.
            styles = NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint;
            provider = new CultureInfo("en-us");





            IEnumerable<tb_device_history_data_new> Li_B = null;
            // The HTC check is case-sensitive and looks at the first header row's device_sn.
            bool IsHTC = dt.Rows[0]["device_sn"].ToString().Contains("HTC");





            foreach (DataRow dr in dtChangle.Rows)
            {
                // Samples are matched to a channel by comparing channel_no with the row's
                // channel_no as text; channels without samples get no series.
                Li_B = Li.Where(It => It.channel_no == dr["channel_no"].ToString());
                if (Li_B.Count() > 0)
                {
                    Series CSe = new Series();

                    List<string> LegendendDataB = new List<string>();



                    CSe.name = "CH" + dr["channel_no"]?.ToString() + "-" + dr["channel_name"]?.ToString() + "(" + dr["unit_name"]?.ToString() + ")";


                    // Replacing commas with dots lets values stored with a comma as the decimal
                    // mark parse under en-US: "12,5" becomes "12.5".
                    string Stringdata = String.Join(",", Li_B.Select(it => it.data_point.ToString().Replace(',', '.')));


                    if (IsHTC)
                    {
                        CSe.data = 
                            Array.ConvertAll(Stringdata.Split(','), s =>

                    {
                        // Values equal to 10000 or 4821 become empty strings; any other value is
                        // divided by 10 and rounded to 2 places away from zero, so "253" becomes
                        // "25.3". Because the comparison is numeric, "10000.0" is blanked as well.
                        return                        
                            Decimal.Parse(s, styles, provider) == 10000 ? string.Empty
                       : Decimal.Parse(s, styles, provider) == 4821 ? string.Empty
                       : Convert.ToString(Math.Round(Convert.ToDecimal(Convert.ToDouble(s, provider) / 10), 2, MidpointRounding.AwayFromZero), provider);

                    });
                        // The statistics are taken from dt2 as stored, without the division by 10
                        // applied to the samples; mul is 2 in this branch.
                        Dictionary<string, Decimal> AnonAggregateSym = new Dictionary<string, decimal>()
                       {
                            { "Max",Convert.ToDecimal(dr["max"].ToString().Replace(',', '.'),provider) },
                            {"alarmlimit_high",Convert.ToDecimal(dr["alarmlimit_high"].ToString().Replace(',', '.'),provider) },
                            {"alarmlimit_low",Convert.ToDecimal(dr["alarmlimit_low"].ToString().Replace(',', '.'),provider)},
                             { "Min",Convert.ToDecimal(dr["min"].ToString().Replace(',', '.'),provider)},
                           { "Avg",Convert.ToDecimal(dr["avg"].ToString().Replace(',', '.'),provider)},
                           { "mul",2}};
                        CSe.AnonAggregateSym = AnonAggregateSym;

                    }
                    else
                    {
                        CSe.data = 

                            Array.ConvertAll<string, string>(Stringdata.Split(','),
                            s =>

                            {
                                // Outside the HTC branch, values keep their original text after
                                // the comma replacement, except that 10000 and 4821 become empty.
                                return

                             Decimal.Parse(s, styles, provider) == 10000 ? string.Empty
                            : Decimal.Parse(s, styles, provider) == 4821 ? string.Empty
                            : s;

                            });

                        // Same statistics as the HTC branch, with mul set to 1.
                        Dictionary<string, Decimal> AnonAggregateSym = new Dictionary<string, decimal>()
                       {
                            { "Max",Convert.ToDecimal(dr["max"].ToString().Replace(',', '.'),provider) },
                            {"alarmlimit_high",Convert.ToDecimal(dr["alarmlimit_high"].ToString().Replace(',', '.'),provider) },
                            {"alarmlimit_low",Convert.ToDecimal(dr["alarmlimit_low"].ToString().Replace(',', '.'),provider)},
                             { "Min",Convert.ToDecimal(dr["min"].ToString().Replace(',', '.'),provider)},
                           { "Avg",Convert.ToDecimal(dr["avg"].ToString().Replace(',', '.'),provider)},
                           { "mul",1}};
                        CSe.AnonAggregateSym = AnonAggregateSym;
                    }
                    CplusGraph.YAxisData.Add(CSe);

                }

            }


            return CplusGraph;


        }

        #endregion


        #region 解压 与 参数检查

        /// <summary>
        /// Expands GZip bytes into a new array, holding the whole output in memory. Input that is
        /// not GZip throws InvalidDataException while copying.
        /// </summary>
        public static byte[] Decompress(byte[] zippedData)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (MemoryStream zippedStream = new MemoryStream(zippedData))
                {
                    GZipStream decompressedStream = new GZipStream(zippedStream, CompressionMode.Decompress);
                    decompressedStream.CopyTo(ms);
                    decompressedStream.Close();
                    return ms.ToArray();
                }
            }
        }

        /// <summary>
        /// Uses DeviceHistoryBll to find an existing record that matches Sn_s, start_time,
        /// last_time, yu and model, and returns its id. When IsExist is false, it returns an empty
        /// string. The same five values are read from Dic again for GetId.
        /// </summary>
        public static string CheckParametersModel(Dictionary<string, object> Dic)
        {
            DeviceHistoryBll BLL = new DeviceHistoryBll();
            if (BLL.IsExist(Dic["Sn_s"].ObjToString(), Convert.ToDateTime(Dic["start_time"]), Convert.ToDateTime(Dic["last_time"]), Dic["yu"].ObjToString(), SqlSugar.UtilConvert.ObjToBool(Dic["model"])))
            {
                return BLL.GetId(Dic["Sn_s"].ObjToString(), Convert.ToDateTime(Dic["start_time"]), Convert.ToDateTime(Dic["last_time"]), Dic["yu"].ObjToString(), SqlSugar.UtilConvert.ObjToBool(Dic["model"]));
            }
            return string.Empty;
        }

        #endregion





        #region 批注


        /// <summary>
        /// Stores an annotation. detailed is encoded as UTF-8, compressed by this class's Compress
        /// and Base64-encoded, and a null detailed throws before either branch. Online, deviceid,
        /// devicename and the URL-encoded text are posted, and the result is true only when RspCode
        /// is 1. Offline, one row is inserted inside a transaction with a new id, the local time as
        /// text and a UTC offset label.
        /// </summary>
        public static bool AddtbDeviceHistorySign(string UserName, string deviceid, string devicename, string detailed, bool offline)
        {



            string bases64 = System.Convert.ToBase64String(Compress(Encoding.UTF8.GetBytes(detailed.ToString())));
            if (!offline)
            {
                var model = new PidWebApiAccess.BaseInterfaceApi()
                {
                    Controller = "EqpInfoApi",
                    AcTion = "AddtbDeviceHistorySign",
                    PostData = new Dictionary<string, string>
                    {
                        { "deviceid",  deviceid},
                        { "devicename",  devicename.ToString()},
                        { "detailed",  HttpUtility.UrlEncode(bases64)}
                    },
                };
                var bol = model.PostResponse<AjaxRspJson>();
                return bol.RspCode == 1;
            }

            IDatabase Db = new Database("DbFileName2");

            // The transaction is committed only after the insert succeeds; on any error it is
            // rolled back, and a new Exception that keeps only the message is thrown.
            using (DbTransaction errTrans = Db.NewTransaction())
            {
                try
                {
                    StringBuilder Sb_UeseInsert = new StringBuilder();
                    Sb_UeseInsert.Append(@"insert into tb_device_history_sign(id,deviceid,username,devicename,detailed,createdate,utc)");
                    Sb_UeseInsert.Append("values(@id,@deviceid,@username,@devicename,@detailed,@createdate,@utc)");

                    // utc is "UTC" plus the local offset from the zzz format, so a zone eight
                    // hours ahead of UTC gives "UTC+08:00".
                    List<DbParameter> list = new List<DbParameter>
                    {
                        Db.CreateDbParameter("@id" ,Meltetix.Foundation.Common.Guid),
                        Db.CreateDbParameter("@deviceid" ,deviceid),
                        Db.CreateDbParameter("@username" ,UserName),
                        Db.CreateDbParameter("@devicename" ,devicename),
                        Db.CreateDbParameter("@detailed" ,bases64),
                        Db.CreateDbParameter("@createdate" ,DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                        Db.CreateDbParameter("@utc" ,"UTC" + DateTime.Now.ToString("zzz")),
                    };

                    int num_Log = Db.ExecuteNonQuery(errTrans, Sb_UeseInsert.ToString(), list.ToArray());

                    errTrans.Commit();

                    // True when at least one row was inserted.
                    return num_Log > 0;
                }
                catch (Exception e)
                {
                    errTrans.Rollback();
                    throw new Exception(e.Message);
                }
            }

        }
        #endregion
        #endregion

        #region 导出与切换
        #region 高亮
        /// <summary>
        /// Online only: asks EqpInfoApi/BaseContentForm for statistics on one channel of one device
        /// and turns the StatisticalModel list into a table, or into an empty one when the reply
        /// cannot be parsed. A null Channel_id throws on ToString before the request.
        /// </summary>
        public static DataTable InterruptibleChannel(string DvicesId, string Channel_id, bool chinese)
        {
            var model = new PidWebApiAccess.BaseInterfaceApi();
            model.Controller = "EqpInfoApi";
            model.AcTion = "BaseContentForm";
            model.PostData = new Dictionary<string, string>();


            model.PostData.Add("DvicesId", DvicesId);
            model.PostData.Add("Channel_id", Channel_id.ToString());
            model.PostData.Add("languageName", chinese.ToString());



            var bol = model.PostResponse<AjaxRspJson>();
            try
            {
                return BaseInterfaceApi.ToDataTable(JsonConvert.DeserializeObject<List<StatisticalModel>>(bol.RspData.ToString()));

            }
            catch (Exception ex)
            {
                return BaseInterfaceApi.ToDataTable(new List<StatisticalModel> { });
            }
        }
        #endregion


        #region 高级 导出

        #region 高级导出

        /// <summary>
        /// Asks XlsApi for an Excel export of one record and returns the TxtCsvExclUrl from the
        /// reply. RspCode 0 gives an empty string, and so does a reply that cannot be parsed.
        /// </summary>
        public static string GetExcelExportUrl(string DevicePathID, bool chinese)
        {

            var model = new PidWebApiAccess.BaseInterfaceApi()
            {
                Controller = "XlsApi",
                AcTion = "Excludetrailingpathdelimiter",
                PostData = new Dictionary<string, string>
                {
                    { "DevicePathID",  DevicePathID},
                    { "languageName",  chinese.ToString()},



                },

            };

            var bol = model.PostResponse<AjaxRspJson>();
            if (bol.RspCode == 0)
            {
                return string.Empty;
            }
            try
            {
                return JsonConvert.DeserializeObject<TxtCsvExcl>(bol.RspData.ToString()).TxtCsvExclUrl;

            }
            catch (Exception ex)
            {
                return string.Empty;
            }



        }
        #endregion


        /// <summary>
        /// Same request pattern as the Excel export, with type added; there is no catch, so a
        /// non-zero RspCode with unreadable RspData throws to the caller.
        /// </summary>
        public static string GetTextExportUrl(string DevicePathID, bool chinese, int type)
        {
            var model = new PidWebApiAccess.BaseInterfaceApi()
            {
                Controller = "XlsApi",
                AcTion = "AddFilterNotVoidText",
                PostData = new Dictionary<string, string>
                {
                    { "DevicePathID",  DevicePathID},
                    { "languageName",  chinese.ToString()},
                    {"type",type.ToString()}



                },

            };

            var bol = model.PostResponse<AjaxRspJson>();
            if (bol.RspCode == 0)
            {
                return string.Empty;
            }
            return JsonConvert.DeserializeObject<TxtCsvExcl>(bol.RspData.ToString()).TxtCsvExclUrl;

        }



        #region 高级导出UDZ  异步



        /// <summary>
        /// Asks XlsApi/Pdfudetrailingpathdelimiter for an export URL; RspCode 0 gives an empty
        /// string, and a parse failure throws to the caller.
        /// </summary>
        public static string Pdfudetrailingpathdelimiter(string DevicePathID, bool chinese)
        {

            var model = new PidWebApiAccess.BaseInterfaceApi()
            {
                Controller = "XlsApi",
                AcTion = "Pdfudetrailingpathdelimiter",
                PostData = new Dictionary<string, string>
                {
                    { "DevicePathID",  DevicePathID},
                    { "languageName",  chinese.ToString()},



                },

            };

            var bol = model.PostResponse<AjaxRspJson>();

            if (bol.RspCode == 0)
            {
                return string.Empty;
            }

            return JsonConvert.DeserializeObject<TxtCsvExcl>(bol.RspData.ToString()).TxtCsvExclUrl;



        }



        /// <summary>
        /// Uploads the file at filePath under the form key File, together with type and
        /// DevicePathID, through PostResponseIFormFile, and returns RspCode. A null DevicePathID
        /// throws on ToString before the request.
        /// </summary>
        public static int UploadReportFile(string filePath, int type, string DevicePathID)
        {
            var model = new PidWebApiAccess.BaseInterfaceApi()
            {
                Controller = "XlsApi",
                AcTion = "AddPdfudetrailingpathdelimiter",

                PostData = new Dictionary<string, string>
                {
                  {
                     "type", type.ToString() 
                  },
                  {
                    "DevicePathID",DevicePathID.ToString() }

                },

                IFormFile = new Dictionary<string, string>
                {
                  { "File", filePath},

                },
            };

            var bol = model.PostResponseIFormFile<AjaxRspJson>();








            return bol.RspCode;

        }

        #endregion

        #endregion


        #region 切换


        /// <summary>
        /// Counts users whose ViuserID is neither empty nor NULL by loading the matching rows and
        /// taking their count.
        /// </summary>
        public static int DwCreationDisposition()
        {
            StringBuilder Sb_Sql = new StringBuilder();
            Sb_Sql.Append("select  * from  tb_users where  ViuserID!='' ");
            IDatabase db = new Database("DbFileName2");
            return db.ExecuteDataTable(Sb_Sql.ToString(), null).Rows.Count;





        }

        /// <summary>
        /// Sets one account code across the database: ViuserID on every user of every type, on
        /// every log row and on every history record, and key on every tb_config row. Unlike
        /// ChangeLocalAccountCode, it does not touch remark. The statements run separately without
        /// a transaction, a null ViuserID is written as an empty string, and true is returned
        /// whenever no exception occurs.
        /// </summary>
        public static bool Distributionlimiter(string ViuserID)
        {


            StringBuilder Sb_Sql = new StringBuilder();

            //修改用户名

            Sb_Sql.Append("update  tb_users set ViuserID=@ViuserID ");
            IDatabase db = new Database("DbFileName2");
            var Parameter = new List<DbParameter> { db.CreateDbParameter("@ViuserID", ViuserID ?? string.Empty) };
            db.ExecuteNonQuery(Sb_Sql.ToString(), Parameter);

            //修改本地日志
            Sb_Sql = new StringBuilder();
            Sb_Sql.Append("update  tb_log set ViuserID=@ViuserID ");
            db.ExecuteNonQuery(Sb_Sql.ToString(), Parameter);

            //修改本地报警记录
            Sb_Sql = new StringBuilder();
            Sb_Sql.Append("update  tb_device_history_info_new set ViuserID=@ViuserID ");
            db.ExecuteNonQuery(Sb_Sql.ToString(), Parameter);

            //修改本地配置
            Sb_Sql = new StringBuilder();
            Sb_Sql.Append("update  tb_config set key=@ViuserID ");
            db.ExecuteNonQuery(Sb_Sql.ToString(), Parameter);




            return true;
        }



        /// <summary>
        /// 确认迁移
        /// </summary>
        /// <returns></returns>
        ///

        public static int DistributionlimiterGo()
        {
            // Counts users of type 1 by loading them and returning the number of rows.
            StringBuilder Sb_Sql = new StringBuilder();
            IDatabase db = new Database("DbFileName2");
            Sb_Sql.Append("select * from tb_users  where type = 1 ");//查询 

            return db.ExecuteDataTable(Sb_Sql.ToString(), null).Rows.Count;
        }


        /// <summary>
        /// True when a type 1 user has ViuserID equal to dramin; a null dramin is matched as an
        /// empty string.
        /// </summary>
        public static bool DistributionlimiterGoTest(string dramin)
        {
            StringBuilder Sb_Sql = new StringBuilder();
            IDatabase db = new Database("DbFileName2");

            //判断本地WORKDIR
            Sb_Sql.Append("select * from tb_users  where type = 1  and ViuserID=@ViuserID ");//查询
            if (db.ExecuteDataTable(Sb_Sql.ToString(), new List<DbParameter> { db.CreateDbParameter("@ViuserID", dramin ?? string.Empty) }).Rows.Count != 0)
            {
                return true;

            }
            return false;
        }







        #endregion
        #endregion
    }
}
