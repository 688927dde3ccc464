using Meltetix;
using Meltetix.Business;
using MeltetixModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace PoChain.Tests
{
    /// <summary>The data layer against the local SQLite database (offline mode).</summary>
    public class DataLayerTests
    {
        [Fact]
        public void DeviceRecordIsStoredAndFoundAgain()
        {
            // Every row written below carries this id, as id or as info_id, and each lookup in the
            // test finds its rows through it.
            string id = Meltetix.Foundation.Common.Guid;
            string sn = "SN" + id.Substring(0, 8);
            var info = new tb_device_history_info_new { id = id, device_sn = sn, Sn_s = sn, model = "M1", first_record_time = "2026-01-01 08:00:00", last_record_time = "2026-01-01 08:10:00", sample_points = "3", is_sign = "0", is_alarm = "1", ViuserID = "" };
            var channels = new List<tb_device_channel_info> { new tb_device_channel_info { id = Meltetix.Foundation.Common.Guid, info_id = id, channel_no = "1", alarmlimit_high = 8.5m, nodatanum = 2, max = "9.1" } };
            // Three points five minutes apart (08:00, 08:05, 08:10, values 5.0, 6.0, 7.0) match
            // first_record_time, last_record_time and sample_points "3" on the info row.
            var data = Enumerable.Range(0, 3).Select(i => new tb_device_history_data_new { id = Meltetix.Foundation.Common.Guid, info_id = id, channel_no = "1", data_time = $"2026-01-01 08:{i * 5:00}:00", data_point = (5 + i).ToString("f1") }).ToList();
            var marks = new List<tb_device_history_marks> { new tb_device_history_marks { id = Meltetix.Foundation.Common.Guid, info_id = id, SubNumber = "2" } };

            var bll = new DeviceHistoryBll();
            Assert.True(bll.InserInfoAndData(info, channels, data, marks));

            DataTable stored = bll.GetHistoryInfo(id);
            Assert.Equal(sn, stored.Rows[0]["device_sn"].ToString());
            DataTable channel = bll.GetHistoryChannel(id);
            Assert.Equal(8.5m, Convert.ToDecimal(channel.Rows[0]["alarmlimit_high"]));
            // The data rows are counted with a raw query filtered by info_id, since only the info
            // and channel tables have getters here.
            Assert.Equal(3, bll.Query($"select * from tb_device_history_data_new where info_id='{id}'").Rows.Count);

            var dic = new Dictionary<string, object> { { "Sn_s", sn }, { "start_time", "2026-01-01 08:00:00" }, { "last_time", "2026-01-01 08:10:00" }, { "yu", "" }, { "model", true } };
            // With the serial and the start and end times equal to the stored row's, the stored id
            // comes back.
            Assert.Equal(id, Online_mode.CheckParametersModel(dic));
            // Moving the end time to 08:15 leaves no stored record that matches, so the result is
            // an empty string.
            dic["last_time"] = "2026-01-01 08:15:00";
            Assert.Equal(string.Empty, Online_mode.CheckParametersModel(dic));
        }

        [Fact]
        public void FailedRecordSaveLeavesNothingBehind()
        {
            string id = Meltetix.Foundation.Common.Guid;
            var info = new tb_device_history_info_new { id = id, device_sn = "X", ViuserID = "" };
            var bll = new DeviceHistoryBll();
            // no data points: the save must fail and roll the info row back
            Assert.False(bll.InserInfoAndData(info, new List<tb_device_channel_info>(), new List<tb_device_history_data_new>(), new List<tb_device_history_marks>()));
            // The info row was passed to the failed save, so finding no row for its id shows the
            // save was rolled back.
            Assert.Equal(0, bll.GetHistoryInfo(id).Rows.Count);
        }

        [Fact]
        public void AuditEntryIsWrittenAndReadBack()
        {
            // A fresh viuser per run means the query below sees only the two entries written here.
            string viuser = "A" + Meltetix.Foundation.Common.Guid.Substring(0, 6);
            Assert.True(LoggerBll.Log("alice", "Lock User", "locked bob", LoggerType.Record, viuser));
            Assert.True(LoggerBll.Log("alice", "Read Data", "read", LoggerType.Success, viuser));

            // The level filter keeps the Record entry and drops the Success one, so the count is 1
            // although two entries were written.
            DataTable dt = new LoggerBll().GetLoggerData(10, 0, out int count, viuser, " and log_level_type in('0')");
            Assert.Equal(1, count);
            Assert.Equal("Lock User", dt.Rows[0]["log_action"].ToString());
            // Details are stored as Base64 of gzip bytes, so they are decoded from Base64,
            // decompressed, and then read as UTF-8.
            byte[] details = new GZipStreamApi().Decompress(Convert.FromBase64String(dt.Rows[0]["log_details"].ToString()));
            Assert.Equal("locked bob", Encoding.UTF8.GetString(details));
        }

        [Fact]
        public void CreatedUserCanLogIn()
        {
            string viuser = "V" + Meltetix.Foundation.Common.Guid.Substring(0, 6);
            var admin = new tb_users { id = Meltetix.Foundation.Common.Guid, username = "admin", fullname = "Admin", password = "Secret1", position = "QA", type = "1", remark = "", ImgSrc = "", ViuserID = viuser };
            var bll = new UserBll();
            // The JSON settings are stored with the user, and Login hands them back through its
            // json output.
            Assert.True(bll.CreateUser(admin, false, "{\"MaxTryToLoginCount\":3,\"InactiveTimeout\":10,\"PasswordExpire\":30}"));

            DataTable user = bll.Login("admin", "Secret1", viuser, out string json, out DataTable _, false);
            Assert.Equal(admin.id, user.Rows[0]["id"].ToString());
            // Spaces are removed first so that the check does not depend on how the returned JSON
            // is formatted.
            Assert.Contains("\"MaxTryToLoginCount\":3", json.Replace(" ", ""));
            // The new user holds exactly as many permissions as GetPermissions(true) lists.
            Assert.Equal(PermissionCount(), bll.GetPermission(admin.id).Rows.Count);

            // A wrong password returns null, yet refused still holds the user's row. An unknown
            // user name throws instead.
            Assert.Null(bll.Login("admin", "wrong", viuser, out json, out DataTable refused, false));
            Assert.Equal(admin.id, refused.Rows[0]["id"].ToString());
            Assert.ThrowsAny<Exception>(() => bll.Login("nobody", "Secret1", viuser, out json, out refused, false));
        }

        private static int PermissionCount()
        {
            return new PermissionBll().GetPermissions(true).Rows.Count;
        }
    }
}
