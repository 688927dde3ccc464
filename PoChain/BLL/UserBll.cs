/*
 * Business-logic layer for user accounts, sitting between callers and UserDal. Two formatters turn
 * stored type and status codes into display labels obtained through Lang._get. Reads and edits
 * pass straight to one shared UserDal, while createUser opens its own SQLite connection and
 * transaction so the insert is committed only when UserDal.Add reports an affected row.
 */
using Meltetix.DAL;
using Meltetix.SecurityPolicy;
using System;
using System.Data;
using System.Data.SQLite;

namespace Meltetix.BLL
{
    class UserBll : Base
    {
        UserDal dal = new UserDal();

        /// <summary>
        /// 格式化用户类型
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public string formatUserType(object type)
        {
            string plabel;
            // Convert.ToString turns null or DBNull into an empty string, which falls to the
            // unknown label; matching is case-sensitive, so "SA" is unknown too.
            switch (Convert.ToString(type))
            {
                case "sa":
                    plabel = Lang._get("超级管理员");
                    break;

                case "admin":

                    plabel = Lang._get("管理员");
                    break;

                case "user":
                    plabel = Lang._get("用户");
                    break;

                default:
                    plabel = Lang._get("未知");
                    break;
            }
            return plabel;
        }

        /// <summary>
        /// 格式化用户状态
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public string formatUserStatus(object status)
        {
            string plabel;

            switch (Convert.ToString(status))
            {
                case "active":
                    plabel = Lang._get("正常");
                    break;

                case "lock":
                    plabel = Lang._get("锁定");
                    break;

                default:
                    plabel = Lang._get("未知");
                    break;
            }
            return plabel;
        }

        public DataTable getAllList()
        {
            // Only the first table is returned, holding the default columns ordered by type then
            // username.
            return dal.getAllList().Tables[0];
        }

        public UserInfo getUserInfo(string username)
        {
            return dal.getUserInfo(username);
        }

        public bool createUser(UserInfo user)
        {
            bool falg;
            // The connection and transaction are created here so Add runs inside them and the
            // commit or rollback decision stays in this method.
            using (SQLiteConnection conn = SQLiteHelper.createConn())
            {
                conn.Open();
                SQLiteTransaction tran = conn.BeginTransaction();
                try
                {
                    if (dal.Add(user, tran))
                    {
                        falg = true;
                        tran.Commit();
                    }
                    else
                    {
                        falg = false;
                        tran.Rollback();
                    }
                }
                catch
                {
                    // Any exception is swallowed after rolling back, so callers see false just as
                    // for a zero-row insert.
                    falg = false;
                    tran.Rollback();
                }
            }
            return falg;
        }

        public Boolean editUser(UserInfo user)
        {
            // Unlike createUser, this runs without an explicit transaction and is true when at
            // least one row matches the username.
            return dal.editUser(user);
        }


    }
}
