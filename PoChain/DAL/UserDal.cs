/*
 * Data-access methods for the users table, each building SQL text and passing it with SQLite
 * parameters to SQLiteHelper. Add runs on the caller's transaction so UserBll.createUser decides
 * on commit, while the read and update methods run on their own. Rows are mapped by hand into
 * UserInfo objects, and a write counts as successful when more than zero rows are affected.
 */
using Meltetix.SecurityPolicy;
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace Meltetix.DAL
{
    public class UserDal : Base
    {
        /// <summary>
        /// 添加用户
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public bool Add(UserInfo user, SQLiteTransaction tran)
        {
            // Runs on the given transaction, so the row becomes visible only once the caller
            // commits; true means at least one row was inserted.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into users (");
            strSql.Append("username,fullname,password,position,type,status,create_at) ");
            strSql.Append("values (");
            strSql.Append("@username,@fullname,@password,@position,@type,@status,@create_at)");

            SQLiteParameter[] parameters = {
                    new SQLiteParameter("@username", DbType.String),
                    new SQLiteParameter("@fullname", DbType.String),
                    new SQLiteParameter("@password", DbType.String),
                    new SQLiteParameter("@position", DbType.String),
                    new SQLiteParameter("@type", DbType.String),
                    new SQLiteParameter("@status", DbType.String),
                    new SQLiteParameter("@create_at", DbType.DateTime)
            };
            parameters[0].Value = user.Username;
            parameters[1].Value = user.Fullname;
            parameters[2].Value = user.Password;
            parameters[3].Value = user.Position;
            parameters[4].Value = user.Type;
            // New users always start as active, whatever user.Status holds.
            parameters[5].Value = "active";
            // The creation time is sent as local time text in yyyy-MM-dd HH:mm:ss form, which
            // getUserInfo later reads back with DateTime.Parse.
            parameters[6].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            int result = SQLiteHelper.ExecuteNonQuery(tran, strSql.ToString(), parameters);
            return result > 0;
        }

        public DataSet getAllList(string filed = "")
        {
            string f;
            // An empty argument selects the default column list; any other text is placed
            // unchanged between select and FROM, so it must be a valid column list.
            if (filed != "")
            {
                f = filed;
            }
            else
            {
                f = "id, username, fullname, position, type, status";
            }
            StringBuilder strSql = new StringBuilder();
            // Sorting by type first groups accounts by their type codes alphabetically, for
            // example admin, then sa, then user.
            strSql.Append("select " + f + " FROM users ORDER BY type, username");
            DataSet ds = SQLiteHelper.ExecuteDataSet(strSql.ToString());
            return ds;
        }

        public UserInfo getUserInfo(string username)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from users ");
            strSql.Append("where username = @username");
            SQLiteParameter[] parameters =
            {
                new SQLiteParameter("@username",DbType.String)
            };
            parameters[0].Value = username;
            DataSet ds = SQLiteHelper.ExecuteDataSet(strSql.ToString(), CommandType.Text, parameters);
            // When no row matches, a new UserInfo is returned rather than null, with none of the
            // fields below set, so callers must check a field such as Username.
            UserInfo user = new UserInfo();
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                // Convert.ToInt32 throws if id is null, and DateTime.Parse throws if create_at
                // does not parse in the current culture; the password column is never copied into
                // the result.
                user.Id = Convert.ToInt32(row["id"]);
                user.Username = row["username"].ToString();
                user.Fullname = row["fullname"].ToString();
                user.Position = row["position"].ToString();
                user.Type = row["type"].ToString();
                user.Status = row["status"].ToString();
                user.CreatedAt = DateTime.Parse(row["create_at"].ToString());
            }
            return user;
        }

        /// <summary>
        /// 判断用户是否存在
        /// </summary>
        /// <param name="username"></param>
        /// <returns></returns>
        public Boolean existsUser(string username)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from users where username = @username");
            SQLiteParameter[] parameters = {
                            new SQLiteParameter("@username", DbType.String)
                            };
            parameters[0].Value = username;
            
            return false;
        }

        public bool editUser(UserInfo user)
        {
            // Updates name, password, position and type keyed by username, so the username cannot
            // change here and status and create_at stay untouched.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update users set ");
            strSql.Append("fullname=@fullname, ");
            strSql.Append("password=@password, ");
            strSql.Append("position=@position, ");
            strSql.Append("type=@type ");
            strSql.Append("where username = @username");
            SQLiteParameter[] parameters =
            {
                new SQLiteParameter("@fullname",DbType.String),
                new SQLiteParameter("@password",DbType.String),
                new SQLiteParameter("@position",DbType.String),
                new SQLiteParameter("@type",DbType.String),
                new SQLiteParameter("@username",DbType.String)
            };
            parameters[0].Value = user.Fullname;
            parameters[1].Value = user.Password;
            parameters[2].Value = user.Position;
            parameters[3].Value = user.Type;
            parameters[4].Value = user.Username;

            // Runs without a transaction; true when at least one row matched the username, false
            // when none did.
            int result = SQLiteHelper.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
            return result > 0;
        }


    }
}
