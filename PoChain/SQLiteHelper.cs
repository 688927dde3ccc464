/*
 * Runs SQL against a SQLite database file whose path and optional password come from the
 * application's config settings. Each untransacted call creates a fresh connection through
 * createConn, attaches the caller's parameters, opens the connection, executes, and closes it
 * again. The transacted overloads instead reuse the connection that owns the caller's transaction
 * and leave it open so the caller can commit or roll back. Most methods catch and log errors
 * through Record.Error and return a sentinel value, while ExecuteDataReader and the transacted
 * ExecuteDataSet let exceptions reach the caller.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Configuration;
using System.Data.SQLite;
using System.Data.Common;
using System.IO;

namespace Meltetix
{
    /// <summary>
    /// sqlLite数据库操作类
    /// </summary>
    public static class SQLiteHelper
    {
        /// <summary>
        /// sqlLite数据库连接字符串
        /// </summary>
        public static string connString = "data source=" + Path.Combine(Application.StartupPath, ConfigurationManager.AppSettings["DbFileName"].ToString());

        /// <summary>
        /// Holds the connection most recently built by createConn; ExecuteDataReader works through
        /// this shared field, while the other untransacted methods use the value createConn returns
        /// as a local.
        /// </summary>
        public static SQLiteConnection conn;

        /// <summary>
        /// Builds a new, unopened connection from connString on every call and also stores it in
        /// conn; opening and closing are left to the caller.
        /// </summary>
        public static SQLiteConnection createConn()
        {
            // connString is public and writable, so this guards against it having been set to null
            // or empty before a connection is made.
            if (string.IsNullOrEmpty(connString))
            {
                throw new ArgumentNullException("connString");
            }
            conn = new SQLiteConnection(connString);
            // A password is applied only when the DbPassword setting is non-empty and does not
            // parse as a boolean, so values such as "true" or "false" leave the database
            // unencrypted.
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["DbPassword"]) && !bool.TryParse(ConfigurationManager.AppSettings["DbPassword"], out _))
            {
                //添加Sqlite开启密码功能
                string pwd = ConfigurationManager.AppSettings["DbPassword"] == null ? "" : ConfigurationManager.AppSettings["DbPassword"].ToString();
                // The password is set before the connection is opened, so the key is in place when
                // the file is first read.
                conn.SetPassword(pwd);
            }
            return conn;
        }
        /// <summary>
        /// 执行增加,删除,修改的SQL语句
        /// </summary>
        /// <param name="cmdText">带参数的sql语句</param>
        /// <param name="commandType">CommandType枚举对象</param>
        /// <param name="paras">DbParameter参数数组</param>
        /// <returns></returns>
        public static int ExecuteNonQuery(string cmdText, CommandType commandType, params DbParameter[] paras)
        {
            // Stays 0 when execution fails, so a failed statement returns the same count as one
            // that matched no rows.
            int LineCount = 0;
            SQLiteConnection conn = createConn();
            SQLiteCommand cmd = new SQLiteCommand(cmdText, conn);
            // Only Text and StoredProcedure are assigned explicitly; any other CommandType value
            // leaves the command's default type.
            if (commandType == CommandType.Text)
            {
                cmd.CommandType = commandType;
            }

            else if (commandType == CommandType.StoredProcedure)
            {
                cmd.CommandType = CommandType.StoredProcedure;
            }
            cmd.Parameters.Clear();
            if (paras != null && paras.Length > 0)
            {
                // Each DbParameter is cast to SQLiteParameter, so passing another provider's
                // parameter throws InvalidCastException before the try block is reached.
                foreach (SQLiteParameter p in paras)
                {
                    cmd.Parameters.Add(p);
                }
            }
            try
            {
                // The connection is fresh from createConn, so in practice it is opened here just
                // before execution.
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                LineCount = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                conn.Close();
                LineCount = 0;
                // The full exception text, including the stack trace, is logged and the error is
                // not rethrown to the caller.
                Record.Error(ex.ToString());
            }
            finally
            {
                // Closing in finally also releases the connection on the success path.
                conn.Close();
            }

            return LineCount;
        }

        /// <summary>
        /// 执行 没有参数的带参数的增加,删除,修改的SQL语句
        /// </summary>
        /// <param name="cmdText">带参数的sql语句</param>
        /// <param name="paras">DbParameter参数数组</param>
        /// <returns></returns>
        public static int ExecuteNonQuery(string cmdText, params DbParameter[] paras)
        {
            // Convenience overload that runs cmdText as plain SQL text.
            return ExecuteNonQuery(cmdText, CommandType.Text, paras);
        }

        /// <summary>
        /// 带事务的执行增加,删除,修改的SQL语句
        /// </summary>
        /// <param name="trans">SQLiteTransaction对象</param>
        /// <param name="cmdText">带参数的sql语句</param>
        /// <param name="commandType">CommandType类型的枚举对象</param>
        /// <param name="paras">DbParameter数组</param>
        /// <returns></returns>
        public static int ExecuteNonQuery(DbTransaction trans, string cmdText, CommandType commandType, params DbParameter[] paras)
        {
            // trans must be non-null because its Connection is read immediately; the command runs
            // on the same connection as the caller's transaction.
            SQLiteConnection conn = (SQLiteConnection)trans.Connection;
            SQLiteCommand cmd = new SQLiteCommand(cmdText, conn);
            if (commandType == CommandType.Text)
            {
                cmd.CommandType = commandType;
            }

            else if (commandType == CommandType.StoredProcedure)
            {
                cmd.CommandType = CommandType.StoredProcedure;
            }
            cmd.Parameters.Clear();
            if (paras != null && paras.Length > 0)
            {
                foreach (SQLiteParameter p in paras)
                {
                    cmd.Parameters.Add(p);
                }
            }
            if (trans != null)
            {
                // Binding the transaction makes the statement part of the caller's uncommitted
                // work; the cast requires a SQLiteTransaction.
                cmd.Transaction = (SQLiteTransaction)trans;
            }
            int LineCount;
            try
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                LineCount = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Failure returns -1 here, unlike the 0 returned by the untransacted overload, and
                // only the exception message is logged.
                LineCount = -1;
                Record.Error(ex.Message.ToString());
            }
            finally
            {
                // The connection is left open when a transaction is supplied, so the caller can
                // still commit or roll back on it.
                if (trans == null)
                {
                    conn.Close();
                }
            }
            return LineCount;
        }

        /// <summary>
        /// 不带参数带不带参数的带事务的执行空值增加,删除,修改的SQL语句
        /// </summary>
        /// <param name="trans">SQLiteTransaction对象</param>
        /// <param name="cmdText">不带参数的sql语句</param>
        /// <param name="paras">DbParameter数组</param>
        /// <returns></returns>
        public static int ExecuteNonQuery(DbTransaction trans, string cmdText, params DbParameter[] paras)
        {
            // Text-command shorthand for the transacted overload.
            return ExecuteNonQuery(trans, cmdText, CommandType.Text, paras);
        }

        /// <summary>
        /// 执行一个DataReader对象
        /// </summary>
        /// <param name="cmdText">带参数的sql语句</param>
        /// <param name="commandType">CommandType枚举对象</param>
        /// <param name="paras">DbParameter参数数组</param>
        /// <returns></returns>
        public static SQLiteDataReader ExecuteDataReader(string cmdText, CommandType commandType, params DbParameter[] paras)
        {
            // The returned connection is not captured; the command below is built on the static
            // conn field that createConn just set.
            createConn();
            SQLiteCommand cmd = new SQLiteCommand(cmdText, conn);
            if (commandType == CommandType.Text)
            {
                cmd.CommandType = commandType;
            }

            else if (commandType == CommandType.StoredProcedure)
            {
                cmd.CommandType = CommandType.StoredProcedure;
            }
            cmd.Parameters.Clear();
            if (paras != null && paras.Length > 0)
            {
                foreach (SQLiteParameter p in paras)
                {
                    cmd.Parameters.Add(p);
                }
            }
            SQLiteDataReader reader;
            try
            {

                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                // With CloseConnection, disposing or closing the returned reader also closes the
                // connection, so the caller must do so to release the database.
                reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                // On failure the connection is closed and the original exception is rethrown
                // rather than logged.
                conn.Close();
                throw;
            }
            return reader;
        }

        /// <summary>
        /// 执行不带参数一个DataReader对象
        /// </summary>
        /// <param name="cmdText">带参数的sql语句</param>
        /// <param name="paras">DbParameter参数数组</param>
        /// <returns></returns>
        public static SQLiteDataReader ExecuteDataReader(string cmdText, params DbParameter[] paras)
        {
           // Text-command shorthand returning a live reader the caller must close.
           return ExecuteDataReader(cmdText, CommandType.Text, paras);
        }
     
        /// <summary>
        /// 执行一个DataSet对象
        /// </summary>
        /// <param name="cmdText">带参数的sql语句</param>
        /// <param name="commandType">CommandType枚举对象</param>
        /// <param name="paras">DbParameter参数数组</param>
        /// <returns></returns>
        public static DataSet ExecuteDataSet(string cmdText, CommandType commandType, params DbParameter[] paras)
        {
            SQLiteConnection conn = createConn();
            SQLiteCommand cmd = new SQLiteCommand(cmdText, conn);
            if (commandType == CommandType.Text)
            {
                cmd.CommandType = commandType;
            }

            else if (commandType == CommandType.StoredProcedure)
            {
                cmd.CommandType = CommandType.StoredProcedure;
            }
            cmd.Parameters.Clear();
            if (paras != null && paras.Length > 0)
            {
                foreach (SQLiteParameter p in paras)
                {
                    cmd.Parameters.Add(p);
                }
            }
            DataSet ds;
            try
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                // Fill copies every result set into its own DataTable, so the data stays usable
                // after the connection closes in finally.
                SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);
                DataSet set = new DataSet();
                sda.Fill(set);
                ds = set;
            }
            catch (Exception ex)
            {
                // Returns null on failure, so callers need a null check before reading tables.
                ds = null;
                Record.Error(ex.Message.ToString());
            }
            finally
            {
                conn.Close();
            }
            return ds;
        }

        /// <summary>
        /// 执行不带参数一个DataSet对象
        /// </summary>
        /// <param name="cmdText">不带参数的sql语句</param>
        /// <param name="paras">DbParameter参数数组</param>
        /// <returns></returns>
        public static DataSet ExecuteDataSet(string cmdText, params DbParameter[] paras)
        {
            // Text-command shorthand returning a disconnected DataSet or null.
            return ExecuteDataSet(cmdText, CommandType.Text, paras);
        }

        /// <summary>
        /// 执行带参数的事物的一个DataSet对象
        /// </summary>
        /// <param name="trans">SQLiteTransaction对象</param>
        /// <param name="cmdText">带参数的sql语句</param>
        /// <param name="commandType">CommandType类型的枚举对象</param>
        /// <param name="paras">DbParameter数组</param>
        /// <returns></returns>
        public static DataSet ExecuteDataSet(DbTransaction trans, string cmdText, CommandType commandType, params DbParameter[] paras)
        {
            DataSet ds;
            // As in the transacted ExecuteNonQuery, trans must be non-null and supplies the
            // connection.
            SQLiteConnection conn = (SQLiteConnection)trans.Connection;
            SQLiteCommand cmd = new SQLiteCommand(cmdText, conn);
            if (commandType == CommandType.Text)
            {
                cmd.CommandType = commandType;
            }

            else if (commandType == CommandType.StoredProcedure)
            {
                cmd.CommandType = CommandType.StoredProcedure;
            }
            cmd.Parameters.Clear();
            if (paras != null && paras.Length > 0)
            {
                foreach (SQLiteParameter p in paras)
                {
                    cmd.Parameters.Add(p);
                }
            }
            if (trans != null)
            {
                cmd.Transaction = (SQLiteTransaction)trans;
            }
            // No catch block here, so errors propagate to the caller, who can roll back the
            // transaction.
            try
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);
                DataSet set = new DataSet();
                sda.Fill(set);
                ds = set;
            }
            finally
            {
                // The transaction's connection stays open for further commands.
                if (trans == null)
                {
                    conn.Close();
                }
            }
            return ds;
        }

        /// <summary>
        /// 执行查询,返回首行首列的值
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="commandType">CommandType枚举对象</param>
        /// <param name="paras">DbParameter参数数组</param>
        /// <returns></returns>
        public static object ExecuteQueryScalar(string cmdText, CommandType commandType, params DbParameter[] paras)
        {
            object returnValue;

            SQLiteConnection conn = createConn();
            SQLiteCommand cmd = new SQLiteCommand(cmdText, conn);
            if (commandType == CommandType.Text)
            {
                cmd.CommandType = commandType;
            }

            else if (commandType == CommandType.StoredProcedure)
            {
                cmd.CommandType = CommandType.StoredProcedure;
            }
            cmd.Parameters.Clear();
            if (paras != null && paras.Length > 0)
            {
                foreach (SQLiteParameter p in paras)
                {
                    cmd.Parameters.Add(p);
                }
            }
            try
            {
                // Open is called without a state check because createConn always returns a new,
                // unopened connection.
                conn.Open();
                // ExecuteScalar yields the first column of the first row, or null when the query
                // returns no rows.
                returnValue = cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
                // Failure returns boxed int 0, which callers cannot tell apart from a query that
                // genuinely returned 0.
                returnValue = 0;
                Record.Error(ex.Message.ToString());
            }
            finally
            {
                // Closes the connection on success; the catch block may already have closed it on
                // failure.
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
            return returnValue;
        }
    }
}
