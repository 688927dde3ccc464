/*
 * Stores and reads string settings as key/value rows in a SQLite config table. saveConfig writes
 * one pair with a parameterized REPLACE, and getConfig reads the value back for a key, giving
 * empty text when nothing is found.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SQLite;

namespace Meltetix.DAL
{
    /// <summary>
    /// DB Save Config Setting
    /// </summary>
    public class ConfigDal : Base
    {
        /// <summary>
        /// 保存配置
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool saveConfig(string key, string value)
        {
            StringBuilder strSql = new StringBuilder();
            // REPLACE inserts the row. When a unique constraint on key already has a row, SQLite
            // deletes that row first, so saving the same key again overwrites it instead of adding
            // a second row.
            strSql.Append("replace into config (");
            strSql.Append("key,value) ");
            strSql.Append("values (");
            strSql.Append("@key,@value)");
            SQLiteParameter[] parameters ={
                                new SQLiteParameter("@key",DbType.String),
                                new SQLiteParameter("@value",DbType.String)                               
                                };
            parameters[0].Value = key;
            parameters[1].Value = value;
            // True only when the helper reports at least one affected row.
            return SQLiteHelper.ExecuteNonQuery(strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// 获取配置的sql
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string getConfig(string key)
        {
            string result = string.Empty;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select value from config where key=@key");
            SQLiteParameter[] parameters ={
                                new SQLiteParameter("@key",DbType.String)
                                };
            parameters[0].Value = key;
            SQLiteDataReader reader=SQLiteHelper.ExecuteDataReader(strSql.ToString(), parameters);
            // Only the first matching row is read. With no match the result stays empty, and a
            // NULL value also becomes empty because DBNull converts to an empty string.
            if (reader.Read())
            {
                result = reader["value"].ToString();
                
            }
            // The reader is closed only after the value has been copied out, so result no longer
            // depends on it.
            reader.Close();

            return result;
        }
    }
}
