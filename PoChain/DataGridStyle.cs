/*
 * Applies one shared look to list grids: read-only, no added or deleted rows, whole-row selection,
 * hidden row headers, columns that fill the width and tinted alternating rows. Instance() returns
 * a single static object, and Style changes only the grid passed to it and keeps no state.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Meltetix
{
    /// <summary>
    /// 列表表格样式
    /// </summary>
    public class DataGridStyle
    {
        private static readonly DataGridStyle instance = new DataGridStyle();

        public static DataGridStyle Instance()
        {
            return instance;
        }

        public void Style(DataGridView dgv, bool multiSelect)
        {
            dgv.ReadOnly = true;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.MultiSelect = multiSelect;
            dgv.RowHeadersVisible = false;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(240, 245, 250);
        }
    }
}
