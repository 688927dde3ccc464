// Replacement for SqlSugar: only the members the program calls, over System.Data.SqlClient.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace SqlSugar
{
    public enum DbType
    {
        SqlServer
    }

    public enum InitKeyType
    {
        Attribute
    }

    public class ConnectionConfig
    {
        public string ConnectionString { get; set; }
        public DbType DbType { get; set; }
        public bool IsAutoCloseConnection { get; set; }
        public InitKeyType InitKeyType { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class SugarColumn : Attribute
    {
        public bool IsPrimaryKey { get; set; }
    }

    public static class UtilConvert
    {
        public static int ObjToInt(this object thisValue)
        {
            return thisValue != null && thisValue != DBNull.Value && int.TryParse(thisValue.ToString(), out int reval) ? reval : 0;
        }

        public static string ObjToString(this object thisValue)
        {
            return thisValue != null ? thisValue.ToString().Trim() : "";
        }

        public static bool ObjToBool(this object thisValue)
        {
            return thisValue != null && thisValue != DBNull.Value && bool.TryParse(thisValue.ToString(), out bool reval) && reval;
        }

        public static DateTime ObjToDate(this object thisValue)
        {
            return thisValue != null && thisValue != DBNull.Value && DateTime.TryParse(thisValue.ToString(), out DateTime reval) ? reval : DateTime.MinValue;
        }
    }

    public class SqlSugarClient
    {
        public SqlSugarClient(ConnectionConfig config)
        {
            if (config.DbType != DbType.SqlServer)
            {
                throw new NotSupportedException("Only DbType.SqlServer is supported.");
            }
            // Only the connection string is used: IsAutoCloseConnection and InitKeyType are
            // ignored, and outside a transaction each command opens and disposes its own
            // connection.
            Ado = new AdoProvider(config.ConnectionString);
        }

        public AdoProvider Ado { get; }

        public QueryableProvider<T> Queryable<T>() where T : class, new()
        {
            return new QueryableProvider<T>(Ado);
        }

        public InsertableProvider<T> Insertable<T>(T insertObj) where T : class, new()
        {
            return new InsertableProvider<T>(Ado, new List<T> { insertObj });
        }

        public InsertableProvider<T> Insertable<T>(List<T> insertObjs) where T : class, new()
        {
            return new InsertableProvider<T>(Ado, insertObjs);
        }

        public UpdateableProvider<T> Updateable<T>(T updateObj) where T : class, new()
        {
            return new UpdateableProvider<T>(Ado, updateObj);
        }
    }

    public class AdoProvider
    {
        private readonly string connectionString;
        private SqlConnection tranConnection;
        private SqlTransaction transaction;

        public AdoProvider(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public void BeginTran()
        {
            tranConnection = new SqlConnection(connectionString);
            tranConnection.Open();
            transaction = tranConnection.BeginTransaction();
        }

        public void CommitTran()
        {
            transaction.Commit();
            EndTran();
        }

        public void RollbackTran()
        {
            transaction?.Rollback();
            EndTran();
        }

        public int ExecuteCommand(string sql, params SqlParameter[] parameters)
        {
            return Run(sql, parameters, cmd => cmd.ExecuteNonQuery());
        }

        public object GetScalar(string sql, params SqlParameter[] parameters)
        {
            return Run(sql, parameters, cmd => cmd.ExecuteScalar());
        }

        public DataTable GetDataTable(string sql, params SqlParameter[] parameters)
        {
            return Run(sql, parameters, cmd =>
            {
                var table = new DataTable();
                new SqlDataAdapter(cmd).Fill(table);
                return table;
            });
        }

        private void EndTran()
        {
            transaction?.Dispose();
            tranConnection?.Dispose();
            transaction = null;
            tranConnection = null;
        }

        private TResult Run<TResult>(string sql, SqlParameter[] parameters, Func<SqlCommand, TResult> run)
        {
            SqlConnection conn = tranConnection ?? new SqlConnection(connectionString);
            try
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                using (var cmd = new SqlCommand(sql, conn, transaction))
                {
                    cmd.Parameters.AddRange(parameters);
                    return run(cmd);
                }
            }
            finally
            {
                if (tranConnection == null)
                {
                    conn.Dispose();
                }
            }
        }
    }

    internal static class EntityInfo<T> where T : class, new()
    {
        public static readonly PropertyInfo[] Columns = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite).ToArray();
        /// <summary>
        /// The table is always named after the class here, since no SugarTable attribute exists to
        /// rename it as in SqlSugar; Queryable and Insertable can override it with AS, Updateable
        /// cannot.
        /// </summary>
        public static readonly string TableName = typeof(T).Name;
        public static readonly PropertyInfo[] Keys = Columns.Where(p => p.GetCustomAttribute<SugarColumn>()?.IsPrimaryKey == true).ToArray();

        public static SqlParameter Parameter(List<SqlParameter> parameters, object value)
        {
            var p = new SqlParameter("@p" + parameters.Count, value ?? DBNull.Value);
            parameters.Add(p);
            return p;
        }

        public static T FromRow(DataRow row)
        {
            var entity = new T();
            foreach (PropertyInfo p in Columns)
            {
                if (row.Table.Columns.Contains(p.Name) && row[p.Name] != DBNull.Value)
                {
                    Type type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                    object value = row[p.Name];
                    p.SetValue(entity, type.IsInstanceOfType(value) ? value : type == typeof(Guid) ? Guid.Parse(value.ToString()) : Convert.ChangeType(value, type));
                }
            }
            return entity;
        }
    }

    public class QueryableProvider<T> where T : class, new()
    {
        private readonly AdoProvider ado;
        private readonly List<string> conditions = new List<string>();
        private readonly List<SqlParameter> parameters = new List<SqlParameter>();
        private string tableName = EntityInfo<T>.TableName;

        public QueryableProvider(AdoProvider ado)
        {
            this.ado = ado;
        }

        public QueryableProvider<T> AS(string tableName)
        {
            this.tableName = tableName;
            return this;
        }

        public QueryableProvider<T> Where(Expression<Func<T, bool>> expression)
        {
            AddCondition(expression.Body);
            return this;
        }

        public T First()
        {
            DataTable table = ado.GetDataTable("SELECT TOP 1 * FROM [" + tableName + "]" + WhereSql(), parameters.ToArray());
            return table.Rows.Count == 0 ? null : EntityInfo<T>.FromRow(table.Rows[0]);
        }

        public int Count()
        {
            return Convert.ToInt32(ado.GetScalar("SELECT COUNT(1) FROM [" + tableName + "]" + WhereSql(), parameters.ToArray()));
        }

        private string WhereSql()
        {
            return conditions.Count == 0 ? "" : " WHERE " + string.Join(" AND ", conditions);
        }

        // Only the forms the program writes: it.Member == value, joined with &&.
        private void AddCondition(Expression body)
        {
            var binary = body as BinaryExpression;
            if (binary?.NodeType == ExpressionType.AndAlso)
            {
                AddCondition(binary.Left);
                AddCondition(binary.Right);
                return;
            }
            // The member must be on the left of ==; a form such as value == it.Id, or any other
            // operator, throws NotSupportedException here, where SqlSugar translates many more
            // expressions.
            if (binary?.NodeType != ExpressionType.Equal || !(binary.Left is MemberExpression member) || !(member.Expression is ParameterExpression))
            {
                throw new NotSupportedException("Where: " + body);
            }
            object value = Expression.Lambda(binary.Right).Compile().DynamicInvoke();
            conditions.Add("[" + member.Member.Name + "] = " + EntityInfo<T>.Parameter(parameters, value).ParameterName);
        }
    }

    public class InsertableProvider<T> where T : class, new()
    {
        private readonly AdoProvider ado;
        private readonly List<T> items;
        private string tableName = EntityInfo<T>.TableName;

        public InsertableProvider(AdoProvider ado, List<T> items)
        {
            this.ado = ado;
            this.items = items;
        }

        public InsertableProvider<T> AS(string tableName)
        {
            this.tableName = tableName;
            return this;
        }

        public int ExecuteCommand()
        {
            int count = 0;
            // Every public read-write property becomes a column, keys included, since this
            // SugarColumn has no IsIdentity or IsIgnore to leave one out as SqlSugar does.
            string columns = string.Join(",", EntityInfo<T>.Columns.Select(p => "[" + p.Name + "]"));
            foreach (T item in items)
            {
                var parameters = new List<SqlParameter>();
                string values = string.Join(",", EntityInfo<T>.Columns.Select(p => EntityInfo<T>.Parameter(parameters, p.GetValue(item)).ParameterName));
                count += ado.ExecuteCommand("INSERT INTO [" + tableName + "] (" + columns + ") VALUES (" + values + ")", parameters.ToArray());
            }
            return count;
        }
    }

    public class UpdateableProvider<T> where T : class, new()
    {
        private readonly AdoProvider ado;
        private readonly T item;

        public UpdateableProvider(AdoProvider ado, T item)
        {
            this.ado = ado;
            this.item = item;
        }

        public int ExecuteCommand()
        {
            if (EntityInfo<T>.Keys.Length == 0)
            {
                throw new InvalidOperationException(typeof(T).Name + " has no [SugarColumn(IsPrimaryKey = true)] property.");
            }
            var parameters = new List<SqlParameter>();
            string Assign(PropertyInfo p) => "[" + p.Name + "] = " + EntityInfo<T>.Parameter(parameters, p.GetValue(item)).ParameterName;
            string set = string.Join(",", EntityInfo<T>.Columns.Except(EntityInfo<T>.Keys).Select(Assign));
            string where = string.Join(" AND ", EntityInfo<T>.Keys.Select(Assign));
            return ado.ExecuteCommand("UPDATE [" + EntityInfo<T>.TableName + "] SET " + set + " WHERE " + where, parameters.ToArray());
        }
    }
}
