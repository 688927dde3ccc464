/*
 * Converts between DataTable rows and typed lists: ToList fills a new T for each row by
 * reflection, and ToDataTable passes the list to PidWebApiAccess.BaseInterfaceApi.
 */
namespace Meltetix.Data
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;

    public static class DataTableExtensions
    {
        /// <summary>每行按列名（不区分大小写）映射为对象，值按属性类型转换</summary>
        public static List<T> ToList<T>(this DataTable dt) where T : new()
        {
            List<T> list = new List<T>();
            foreach (DataRow row in dt.Rows)
            {
                T item = new T();
                foreach (DataColumn column in dt.Columns)
                {
                    // The lookup ignores case and runs again for every cell. Columns with no
                    // writable property of that name, and DBNull cells, are skipped, so that
                    // property keeps its default value.
                    PropertyInfo p = typeof(T).GetProperty(column.ColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    object value = row[column];
                    if (p == null || !p.CanWrite || value is DBNull) { continue; }
                    Type type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                    // Nullable properties convert to their underlying type. A DateTime cell bound
                    // to a string property becomes "yyyy-MM-dd HH:mm:ss" text, the same form
                    // CreateDbParameter stores. Everything else goes through Convert.ChangeType,
                    // which throws when the value cannot convert.
                    p.SetValue(item, type == typeof(string) && value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss") : Convert.ChangeType(value, type));
                }
                list.Add(item);
            }
            return list;
        }

        public static DataTable ToDataTable<T>(this List<T> list)
        {
            return PidWebApiAccess.BaseInterfaceApi.ToDataTable(list);
        }
    }
}
