/*
 * Lists the signature rows stored for the record in FrmMain.currParametersID, read from the
 * database set under DbFileName2 and ordered by creation date. The constructor builds fixed
 * columns and loads once; SingRefresh reloads the rows when the current record changes.
 */
using Meltetix.Business;
using Meltetix.Data;
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Meltetix.Forms.DataView.UserControlInfo
{
    /// <summary>
    /// 签名信息：当前记录的 tb_device_history_sign 行，detailed 为 base64(gzip(UTF-8))
    /// </summary>
    public class SignatureInfoControl : UserControl
    {
        private readonly DataGridView dgvSign = new DataGridView { Name = "dgvSign", Dock = DockStyle.Fill, BackgroundColor = Color.White };

        public SignatureInfoControl()
        {
            DataGridStyle.Instance().Style(dgvSign, false);
            // Rows.Add below fills cells by position, so the query's column order must match this
            // list even though the names differ: devicename fills model and utc fills timezone.
            string[] columns = { "username", "model", "detailed", "createdate", "timezone" };
            string[] headers = { "User name", "Model", "Details", "Creation date", "Time zone" };
            for (int i = 0; i < columns.Length; i++)
            {
                dgvSign.Columns.Add(columns[i], headers[i]);
            }
            // The other columns keep the default weight of 100, so under fill sizing Details gets
            // about three times their width.
            dgvSign.Columns["detailed"].FillWeight = 300;
            Controls.Add(dgvSign);
            FormExpansion.UITextLanguage(this);
            SingRefresh();
        }

        /// <summary>
        /// 重新读取当前记录的签名
        /// </summary>
        public void SingRefresh()
        {
            IDatabase db = new Database("DbFileName2");
            DataTable dt = db.ExecuteDataTable("select username, devicename, detailed, createdate, utc from tb_device_history_sign where deviceid=@deviceid order by createdate",
                new[] { db.CreateDbParameter("@deviceid", FrmMain.currParametersID) });
            GZipStreamApi gzip = new GZipStreamApi();
            dgvSign.Rows.Clear();
            foreach (DataRow dr in dt.Rows)
            {
                // Each value is decoded in three steps: base64 to bytes, gzip decompression, then
                // UTF-8 text. Malformed base64 throws FormatException and stops the refresh.
                string detailed = Encoding.UTF8.GetString(gzip.Decompress(Convert.FromBase64String(dr["detailed"].ToString())));
                dgvSign.Rows.Add(dr["username"], dr["devicename"], detailed, dr["createdate"], dr["utc"]);
            }
        }
    }
}
