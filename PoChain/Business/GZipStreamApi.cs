/*
 * Helpers for GZip compression of byte arrays, reflection-based conversion between DataTables and
 * object lists, in-memory paging of a DataTable, and bulk loading of history data into SQL Server.
 * Sqlsugarcopy ties several of these together. It picks the current numbered
 * tb_device_history_data_new table, rolling over to a new one past 1,000,000 rows. It bulk copies
 * the data list through ToDataTable and BatchInsertBySqlBulkCopy. Then it inserts channels, info,
 * marks and a record linking the recording to its data table in one SqlSugar transaction. Compress
 * output, Base64-encoded, is what LoggerBll.Log stores.
 */
using SqlSugar;
using MeltetixModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;

namespace Meltetix.Business
{
    /// <summary>
    /// GZip压缩解压缩
    /// </summary>
   public class GZipStreamApi
    {

        /// <summary>
        /// 压缩
        /// </summary>
        /// <param name="rawData"></param>
        /// <returns></returns>
        public byte[] Compress(byte[] rawData)
        {
            MemoryStream ms = new MemoryStream();
            // leaveOpen is true so ms stays readable after the GZip stream closes. Close must run
            // before ToArray because it flushes buffered data and writes the GZip footer.
            GZipStream compressedzipStream = new GZipStream(ms, CompressionMode.Compress, true);
            compressedzipStream.Write(rawData, 0, rawData.Length);
            compressedzipStream.Close();
            return ms.ToArray();
        }
        /// <summary>
        /// 解压缩
        /// </summary>
        /// <param name="zippedData"></param>
        /// <returns></returns>
        public byte[] Decompress(byte[] zippedData)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (MemoryStream compressdMemoryStream = new MemoryStream(zippedData))
                {
                    // CopyTo reads to the end of the compressed data; input that is not GZip
                    // throws InvalidDataException.
                    GZipStream compressedzipStream = new GZipStream(compressdMemoryStream, CompressionMode.Decompress);
                    compressedzipStream.CopyTo(ms);
                    compressedzipStream.Close();
                    return ms.ToArray();
                }
            }
        }





        /// <summary>
        /// 利用反射将DataTable转换为实体列表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<T> Tolist<T>(DataTable dt) where T : class, new()
        {


            // Each row becomes a new T by matching public property names exactly to column names.
            // Properties with no matching column, no setter or a DBNull value keep their defaults.
            PropertyInfo[] propertyInfos = typeof(T).GetProperties();
            List<T> ts = new List<T>();
            string tempName = string.Empty;
            foreach (DataRow dr in dt.Rows)
            {
                T t = new T();
                foreach (PropertyInfo pi in propertyInfos)
                {
                    tempName = pi.Name;  // 检查DataTable是否包含此列
                    if (dt.Columns.Contains(tempName))
                    {
                        // 判断此属性是否有Setter
                        if (!pi.CanWrite) continue;
                        object value = dr[tempName];
                        if (value != DBNull.Value)
                        {
                            // String properties take ToString of any column type. Other properties
                            // get the raw value, and SetValue throws when types differ, for
                            // example a long column into an int property.
                            if (pi.PropertyType == typeof(string))
                            {
                                pi.SetValue(t, value.ToString(), null);
                            }
                            else
                            {
                                pi.SetValue(t, value, null);
                            }
                        }
                    }
                }
                ts.Add(t);
            }
            return ts;
        }
        /// <summary>
        /// IEnumerable 转为Datatable
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection"></param>
        /// <returns></returns>
        public DataTable ToDataTable<T>(IEnumerable<T> collection)
        {
            var props = typeof(T).GetProperties();
            var dt = new DataTable();
            // One column per public property, typed by the property type. A Nullable<T> property
            // makes this throw, because DataColumn does not accept nullable types.
            dt.Columns.AddRange(props.Select(p => new DataColumn(p.Name, p.PropertyType)).ToArray());
            if (collection.Count() > 0)
            {
                // Count() and ElementAt(i) index a list directly but re-walk any other sequence,
                // so a lazy source is enumerated once per row.
                for (int i = 0; i < collection.Count(); i++)
                {
                    ArrayList tempList = new ArrayList();
                    foreach (PropertyInfo pi in props)
                    {
                        object obj = pi.GetValue(collection.ElementAt(i), null);
                        tempList.Add(obj);
                    }
                    object[] array = tempList.ToArray();
                    // LoadDataRow with true adds the row and accepts it, leaving each row
                    // Unchanged.
                    dt.LoadDataRow(array, true);
                }
            }
            return dt;
        }

        public void BatchInsertBySqlBulkCopy(DataTable dt, string tableName, string StrConnMsg)
        {

            using (SqlConnection conn = new SqlConnection(StrConnMsg))
            {

                //把数据库连接状态调整为连接状态
                conn.Open();
                //用上面的连接字符串实例化-一个事务处理，便于出错后数据回滚
                //调用SqlConnection连接中的BeginTransaction()方法开始一-个事务处理。
                SqlTransaction tran = conn.BeginTransaction(IsolationLevel.ReadCommitted);
                try
                {

                    // KeepIdentity writes identity values from dt instead of letting the server
                    // generate them. The copy joins tran, so the Rollback below undoes it.
                    using (SqlBulkCopy bulkCopy = new SqlBulkCopy(conn, SqlBulkCopyOptions.KeepIdentity, tran))
                    {

                        // BatchSize equals the row count, sending all rows in one batch; for an
                        // empty table it is 0, which SqlBulkCopy also treats as one batch. The
                        // timeout is in seconds.
                        bulkCopy.BatchSize = dt.Rows.Count;
                        bulkCopy.BulkCopyTimeout = 1000000;
                        bulkCopy.DestinationTableName = tableName;

                        // Columns are mapped by identical name, so every DataTable column must
                        // exist in the destination table.
                        for (int i = 0; i < dt.Columns.Count; i++)
                        {
                            //所需要对应进数据库里面的数据列，DataColumn表里面的数据
                            //意思就是： 表1列名dt.Columns[i].Columns,映射表2的列名Name
                            bulkCopy.ColumnMappings.Add(dt.Columns[i].ColumnName, dt.Columns[i].ColumnName);
                        }

                        bulkCopy.WriteToServer(dt);

                        //以上都完成事务完成，则提交执行
                        tran.Commit();
                        bulkCopy.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Rolls back, then rethrows the original exception unchanged for the caller.
                    tran.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// 分页获得一页数据
        /// </summary>
        /// <param name="dtAll"></param>
        /// <param name="pageNo"></param>
        /// <param name="pageSize"></param>
        /// <param name="getTotalPagxe"></param>
        /// <returns></returns>
        public DataTable GetOnePageTable(DataTable dtAll, int pageNo, int pageSize, int getTotalPagxe)
        {
            //记录总数
            int recordCount = dtAll.Rows.Count;
            //页数 
            int pageCount = getTotalPagxe;
            // The page number is clamped to at most getTotalPagxe and then to at least 1, so a
            // page count of 0 still gives page 1.
            int iPageIndex = pageNo;

            iPageIndex = iPageIndex > pageCount ? pageCount : iPageIndex;
            iPageIndex = iPageIndex <= 0 ? 1 : iPageIndex;//防止页数错误  


            // Clone copies only the schema, so the page starts empty with the same columns.
            DataTable onePageTable = dtAll.Clone();
            // Example: 25 rows, pageSize 10, page 3 gives begin 20 and end 30, cut to 25, copying
            // rows 20 to 24. A page past the last row copies nothing.
            int begin = (iPageIndex - 1) * pageSize;
            int end = iPageIndex * pageSize;
            end = end > recordCount ? recordCount : end;

            for (int i = begin; i <= end - 1; i++)
            {
                DataRow dr = onePageTable.NewRow();
                DataRow tablerow = dtAll.Rows[i];
                foreach (DataColumn dc in dtAll.Columns)
                {
                    dr[dc.ColumnName] = tablerow[dc.ColumnName];
                }
                onePageTable.Rows.Add(dr);
            }
            return onePageTable;
        }

        public int Sqlsugarcopy(tb_device_history_info_new info, List<tb_device_channel_info> channel_list, List<tb_device_history_data> datas, List<tb_device_history_marks> _list_marks, tb_device_history_info_new1 tb_Device_History_Info_New1, bool fromDevice = true)
        {
            SqlSugarClient client = new SqlSugarClient(new ConnectionConfig()
            {
                ConnectionString = SqlServer.Sqlstring,//必填, 数据库连接字符串
                DbType = SqlSugar.DbType.SqlServer,//必填, 数据库类型
                IsAutoCloseConnection = true,//默认false, 时候知道关闭数据库连接, 设置为true无需使用using或者Close操作
                InitKeyType = InitKeyType.Attribute//默认SystemTable
            });
            Tb_device_data table = client.Queryable<Tb_device_data>().First();
            // Count on the first Tb_device_data row selects the data table: 0 means the unnumbered
            // base table, 2 means tb_device_history_data_new2.
            string datatablename = "tb_device_history_data_new" + ((table.Count != 0) ? table.Count.ToString() : string.Empty);


            // Rolls over when stored plus incoming rows exceed 1,000,000. For example, 999,500
            // stored plus 600 new gives 1,000,100, so Count is incremented and a new numbered
            // table is created.
            if (client.Queryable<tb_device_history_data>().AS(datatablename.Trim()).Count() + datas.Count > 1000000)
            {
                table.Count++;
                string sqladd = @"CREATE TABLE dbo.tb_device_history_data_new
                                     (
                                      id nvarchar(50) PRIMARY KEY ,
                                      data_time datetime  not null ,
                                      info_id nvarchar(50) null ,
                                      data_point nvarchar(50) null ,
                                      channel_no nvarchar(50) null 
                                       )";
                // Renames the table in the script to the numbered name; the new table gets the
                // same columns plus an info_id index.
                sqladd = sqladd.Replace("tb_device_history_data_new", "tb_device_history_data_new" + table.Count.ToString());
                datatablename = "tb_device_history_data_new" + table.Count.ToString();


                using (SqlConnection conn = new SqlConnection(SqlServer.Sqlstring))
                {
                    //把数据库连接状态调整为连接状态
                    conn.Open();
                    new SqlCommand(sqladd, conn).ExecuteNonQuery();

                    var sqlindex = "CREATE INDEX  ProjectIdName  ON  tb_device_history_data_new(info_id)";
                    sqlindex = sqlindex.Replace("tb_device_history_data_new", "tb_device_history_data_new" + table.Count);
                    new SqlCommand(sqlindex, conn).ExecuteNonQuery();



                    conn.Close();
                    conn.Dispose();
           
                    // The incremented counter is saved only after the table and index were
                    // created, so a failed CREATE leaves Count unchanged.
                    client.Updateable(table).ExecuteCommand();

                }
            }
            GZipStreamApi api = new GZipStreamApi();
            DataTable dt = api.ToDataTable(datas);
            GZipStreamApi copy = new GZipStreamApi();
            // The bulk copy commits on its own connection and transaction before the SqlSugar
            // transaction begins, so a rollback below leaves the copied data rows in place.
            copy.BatchInsertBySqlBulkCopy(dt, datatablename, SqlServer.Sqlstring);
            try
            {
                client.Ado.BeginTran();
                client.Insertable(channel_list).ExecuteCommand();
                // fromDevice chooses which info object is written to tb_device_history_info_new.
                // The link record below always uses info.id.
                if (fromDevice == false)
                {
                    client.Insertable(tb_Device_History_Info_New1).AS("tb_device_history_info_new").ExecuteCommand();
                }
                else
                {
                    client.Insertable(info).AS("tb_device_history_info_new").ExecuteCommand();
                }
                if (_list_marks.Count != 0)
                {
                    // Marks are copied field by field into tb_device_history_marks1 objects, with
                    // the two date fields converted by Convert.ToDateTime, then inserted into
                    // tb_device_history_marks.
                    List<tb_device_history_marks1> _listmark = new List<tb_device_history_marks1>();
                    foreach (var item in _list_marks)
                    {
                        tb_device_history_marks1 marks = new tb_device_history_marks1();
                        marks.id = item.id;
                        marks.info_id = item.info_id;
                        marks.Mes = item.Mes;
                        marks.SubNumber = item.SubNumber;
                        marks.Channel_Date = Convert.ToDateTime(item.Channel_Date);
                        marks.ChannelTransport = item.ChannelTransport;
                        marks.ArrayOfChannel = item.ArrayOfChannel;
                        marks.DataTime = Convert.ToDateTime(item.DataTime);
                        marks.unit_name = item.unit_name;
                        marks.unit_name = item.unit_name;
                        marks.key = item.key;
                        _listmark.Add(marks);
                    }
                    client.Insertable(_listmark).AS("tb_device_history_marks").ExecuteCommand();
                }
                // Links info.id to the data table name chosen above for this call.
                client.Insertable(new Tb_device_data_Type()
                {
                    ID = Guid.NewGuid(),
                    ProjectId = info.id,
                    ProjectIdTable = datatablename.Trim()
                }).ExecuteCommand();
                client.Ado.CommitTran();
            }
            catch (Exception ex)
            {
                client.Ado.RollbackTran();
                // Rethrows with only the message, replacing the original exception type and stack
                // trace.
                throw new Exception(ex.Message);
            }
            // Returns 1 on every path that does not throw.
            return 1;
        }
    }
}
