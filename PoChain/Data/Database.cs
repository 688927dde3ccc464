/*
 * Wraps a local SQLite file behind IDatabase. Each query opens its own connection, runs one
 * command and disposes both, so calls never share a connection. CreateDbParameter turns enums and
 * dates into stored forms before binding. Atomic work goes through NewTransaction, whose
 * OwnedTransaction owns its connection; the transactional ExecuteNonQuery and
 * DatabaseExpansion.Insert accept only that type. Reflection maps result rows to objects
 * (ExecuteObject through ToList) and objects to insert statements (Insert).
 */
namespace Meltetix.Data
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Data.Common;
    using System.Data.SQLite;
    using System.IO;
    using System.Linq;
    using System.Reflection;

    public interface IDatabase
    {
        DbParameter CreateDbParameter(string name, object value);
        DataTable ExecuteDataTable(string sql);
        DataTable ExecuteDataTable(string sql, DbParameter[] parameters);
        DataTable ExecuteDataTable(string sql, IList<DbParameter> parameters);
        int ExecuteNonQuery(string sql);
        int ExecuteNonQuery(string sql, DbParameter[] parameters);
        int ExecuteNonQuery(string sql, IList<DbParameter> parameters);
        int ExecuteNonQuery(DbTransaction transaction, string sql, DbParameter[] parameters);
        object ExecuteScalar(string sql, DbParameter[] parameters);
        T ExecuteScalar<T>(string sql, DbParameter[] parameters);
        T ExecuteScalar<T>(string sql, IList<DbParameter> parameters);
        T ExecuteObject<T>(string sql, DbParameter[] parameters) where T : new();
        DbTransaction NewTransaction();
    }

    /// <summary>
    /// 本地 SQLite 数据库；构造参数为 App.config appSettings 中数据库文件名的键。
    /// 文件不存在时按程序目录下的 Schema.sql 建库。
    /// </summary>
    public class Database : IDatabase
    {
        /// <summary>
        /// Static, so every Database instance in the process shares it, and two constructors racing
        /// on a missing file cannot both run the schema.
        /// </summary>
        private static readonly object CreateLock = new object();
        private readonly string connectionString;

        public Database(string key)
        {
            string file = ConfigurationManager.AppSettings[key];
            // A relative setting resolves against the program directory, not the current working
            // directory.
            if (!Path.IsPathRooted(file))
            {
                file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
            }
            // Default Timeout=30 sets the command timeout in seconds.
            connectionString = "Data Source=" + file + ";Default Timeout=30";
            lock (CreateLock)
            {
                // Opening a connection to a missing path creates the file, so the schema script
                // runs only when the file is new. WAL mode is stored in the file, so every later
                // connection inherits it.
                if (!File.Exists(file))
                {
                    string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql"));
                    using (SQLiteConnection conn = Open())
                    using (SQLiteCommand cmd = new SQLiteCommand("PRAGMA journal_mode=WAL;" + schema, conn))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        private SQLiteConnection Open()
        {
            SQLiteConnection conn = new SQLiteConnection(connectionString);
            conn.Open();
            return conn;
        }

        public DbParameter CreateDbParameter(string name, object value)
        {
            // Enums are stored as their int value and DateTimes as "yyyy-MM-dd HH:mm:ss" text;
            // null is bound as DBNull.Value.
            if (value is Enum) { value = Convert.ToInt32(value); }
            if (value is DateTime) { value = ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss"); }
            return new SQLiteParameter(name, value ?? DBNull.Value);
        }

        private static SQLiteCommand Command(SQLiteConnection conn, string sql, IEnumerable<DbParameter> parameters)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            // A null list adds no parameters, which is how the overloads that take only sql run.
            if (parameters != null) { cmd.Parameters.AddRange(parameters.ToArray()); }
            return cmd;
        }

        public DataTable ExecuteDataTable(string sql) { return ExecuteDataTable(sql, (IList<DbParameter>)null); }
        /// <summary>
        /// Arrays implement IList&lt;DbParameter&gt;, so these casts route every overload into the
        /// IList version.
        /// </summary>
        public DataTable ExecuteDataTable(string sql, DbParameter[] parameters) { return ExecuteDataTable(sql, (IList<DbParameter>)parameters); }
        public DataTable ExecuteDataTable(string sql, IList<DbParameter> parameters)
        {
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = Command(conn, sql, parameters))
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
            {
                DataTable dt = new DataTable();
                adapter.Fill(dt);
                return dt;
            }
        }

        public int ExecuteNonQuery(string sql) { return ExecuteNonQuery(sql, (IList<DbParameter>)null); }
        public int ExecuteNonQuery(string sql, DbParameter[] parameters) { return ExecuteNonQuery(sql, (IList<DbParameter>)parameters); }
        public int ExecuteNonQuery(string sql, IList<DbParameter> parameters)
        {
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = Command(conn, sql, parameters))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public int ExecuteNonQuery(DbTransaction transaction, string sql, DbParameter[] parameters)
        {
            // The cast throws InvalidCastException for any transaction not made by NewTransaction.
            // The command runs on the transaction's own open connection, not a new one.
            OwnedTransaction t = (OwnedTransaction)transaction;
            using (SQLiteCommand cmd = Command(t.Inner.Connection, sql, parameters))
            {
                cmd.Transaction = t.Inner;
                return cmd.ExecuteNonQuery();
            }
        }

        public object ExecuteScalar(string sql, DbParameter[] parameters)
        {
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = Command(conn, sql, parameters))
            {
                return cmd.ExecuteScalar();
            }
        }

        public T ExecuteScalar<T>(string sql, DbParameter[] parameters) { return ExecuteScalar<T>(sql, (IList<DbParameter>)parameters); }
        public T ExecuteScalar<T>(string sql, IList<DbParameter> parameters)
        {
            // parameters?.ToArray() keeps a null list null.
            object value = ExecuteScalar(sql, parameters?.ToArray());
            // Null (no row) and DBNull (a NULL cell) both give default(T). Any other value goes
            // through Convert.ChangeType; for example, a count(*) result arrives as a 64-bit
            // integer and becomes int 5 for ExecuteScalar<int>.
            return value == null || value is DBNull ? default(T) : (T)Convert.ChangeType(value, typeof(T));
        }

        /// <summary>第一行按列名（不区分大小写）映射为对象；无行时返回空对象</summary>
        public T ExecuteObject<T>(string sql, DbParameter[] parameters) where T : new()
        {
            // Only the first row is used, but every returned row is still read and mapped.
            return ExecuteDataTable(sql, parameters).ToList<T>().FirstOrDefault() ?? new T();
        }

        /// <summary>新连接上的事务；提交、回滚或释放时关闭连接</summary>
        public DbTransaction NewTransaction()
        {
            // The connection stays open until the caller commits, rolls back or disposes the
            // returned transaction.
            return new OwnedTransaction(Open().BeginTransaction());
        }

        /// <summary>
        /// Adapts a SQLiteTransaction to DbTransaction and owns its connection. Inner is how the
        /// transactional methods in this file reach the live transaction and its connection.
        /// </summary>
        internal sealed class OwnedTransaction : DbTransaction
        {
            internal readonly SQLiteTransaction Inner;
            private readonly SQLiteConnection connection;

            internal OwnedTransaction(SQLiteTransaction inner)
            {
                Inner = inner;
                connection = inner.Connection;
            }

            public override IsolationLevel IsolationLevel => Inner.IsolationLevel;
            protected override DbConnection DbConnection => connection;
            public override void Commit() { Inner.Commit(); connection.Close(); }
            /// <summary>
            /// Rollback is skipped once the connection is closed, for example after Commit, so a
            /// Rollback call after a successful Commit only closes the connection again.
            /// </summary>
            public override void Rollback() { if (connection.State == ConnectionState.Open) { Inner.Rollback(); } connection.Close(); }

            protected override void Dispose(bool disposing)
            {
                // Disposing releases the transaction and the connection, so a using block around
                // NewTransaction frees the connection even when neither Commit nor Rollback ran.
                if (disposing) { Inner.Dispose(); connection.Dispose(); }
                base.Dispose(disposing);
            }
        }
    }

    public static class DatabaseExpansion
    {
        /// <summary>
        /// Wraps the single entity in a list so both overloads share one statement.
        /// </summary>
        public static int Insert<T>(IDatabase db, DbTransaction transaction, T entity)
        {
            return Insert<T>(db, transaction, new List<T> { entity });
        }

        /// <summary>按属性名插入到与类型同名的表，一条预编译语句重复执行；返回插入行数</summary>
        public static int Insert<T>(IDatabase db, DbTransaction transaction, IEnumerable<T> rows)
        {
            PropertyInfo[] props = typeof(T).GetProperties();
            // The table name is the type's simple name and the columns are its public properties,
            // in the order GetProperties returns them. For example, a type Foo with properties A
            // and B gives "insert into Foo (A,B) values (@A,@B)".
            string sql = $"insert into {typeof(T).Name} ({string.Join(",", props.Select(p => p.Name))}) values ({string.Join(",", props.Select(p => "@" + p.Name))})";
            Database.OwnedTransaction t = (Database.OwnedTransaction)transaction;
            int count = 0;
            using (SQLiteCommand cmd = new SQLiteCommand(sql, t.Inner.Connection, t.Inner))
            {
                // Parameters are added in the same order as props, so index i in the loop below
                // always matches props[i].
                foreach (PropertyInfo p in props) { cmd.Parameters.Add(new SQLiteParameter("@" + p.Name)); }
                // The statement is prepared once on the transaction's connection and run again for
                // each row with new values.
                cmd.Prepare();
                foreach (T row in rows)
                {
                    // Values are bound as they are, without the enum and DateTime conversion that
                    // CreateDbParameter applies; null becomes DBNull.Value.
                    for (int i = 0; i < props.Length; i++) { cmd.Parameters[i].Value = props[i].GetValue(row) ?? DBNull.Value; }
                    count += cmd.ExecuteNonQuery();
                }
            }
            // An empty sequence executes nothing and returns 0.
            return count;
        }
    }
}
