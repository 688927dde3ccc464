/*
 * Two Windows Forms controls. Line paints a two-tone rule across its client area, with the
 * direction chosen by LineType and repainted whenever that property changes. UserList wraps a
 * read-only, single-row-select grid. getAllUsers binds the grid to the list from UserBll, and
 * CellFormatting turns raw type and status values into display text. A double click on a data row
 * copies the selected row into a UserInfo and raises DDoubleClick. The constructor must run
 * InitializeComponent before init, since header renaming looks up columns that the designer code
 * creates.
 */
using System;
using System.Collections.Generic;

namespace Meltetix.Controls
{
    public class Line : System.Windows.Forms.Control
    {
        public enum LineTypeEnum
        {
            Horizontal,
            Vertical,
            LeftTopToRightBottom,
            LeftBottomToRightTop
        }
        /// 线段类型
        Line.LineTypeEnum lineType;
        /// <summary>
        /// Backed by lineType, which defaults to Horizontal (value 0). The setter calls Refresh so
        /// a change is redrawn at once rather than on a later invalidation.
        /// </summary>
        [System.ComponentModel.Category("自定义")]
        [System.ComponentModel.Description("线型")]
        public Line.LineTypeEnum LineType
        {
            get { return lineType; }
            set { lineType = value; Refresh(); }
        }
        private System.ComponentModel.IContainer components = null;

        public Line()
        {
            InitializeComponent();
        }
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            //变换环绕设置
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

            // Each case draws a grey line, then a white one shifted one pixel down (or right for
            // Vertical). Horizontal needs a Height of at least 2 and Vertical a Width of at least
            // 2 for the white line to fall inside the control.
            if (lineType == Line.LineTypeEnum.Horizontal)
            {
                e.Graphics.DrawLine(System.Drawing.Pens.Gray, 0, 0, Width, 0);
                e.Graphics.DrawLine(System.Drawing.Pens.White, 0, 1, Width, 1);
            }
            else if (lineType == Line.LineTypeEnum.Vertical)
            {
                e.Graphics.DrawLine(System.Drawing.Pens.Gray, 0, 0, 0, Height);
                e.Graphics.DrawLine(System.Drawing.Pens.White, 1, 0, 1, Height);
            }
            else if (lineType == Line.LineTypeEnum.LeftTopToRightBottom)
            {
                e.Graphics.DrawLine(System.Drawing.Pens.Gray, 0, 0, Width, Height);
                e.Graphics.DrawLine(System.Drawing.Pens.White, 0, 1, Width, Height + 1);
            }
            else
            {
                // Reached for LeftBottomToRightTop and also for any value outside the four named
                // members.
                e.Graphics.DrawLine(System.Drawing.Pens.Gray, 0, Height, Width, 0);
                e.Graphics.DrawLine(System.Drawing.Pens.White, 0, Height + 1, Width, 1);
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
    public class UserList : System.Windows.Forms.UserControl
    {
        private Meltetix.SecurityPolicy.UserInfo user = null;
        public event System.Action<Meltetix.SecurityPolicy.UserInfo> DDoubleClick;

        private System.ComponentModel.IContainer components = null;

        public UserList()
        {
            InitializeComponent();
            // init renames headers on columns that InitializeComponent creates, so swapping these
            // two calls would make the column lookups fail.
            init();
        }

        public void init()
        {
            formatHeaderText();
        }

        /// 格式化表头名
        public void formatHeaderText()
        {
            // Overwrites the header texts set in InitializeComponent; each name indexer throws if
            // no column with that Name exists.
            udgv.Columns["username"].HeaderText = Lang._get("用户名");
            udgv.Columns["fullname"].HeaderText = Lang._get("全名");
            udgv.Columns["position"].HeaderText = Lang._get("职位");
            udgv.Columns["type"].HeaderText = Lang._get("类型");
            udgv.Columns["status"].HeaderText = Lang._get("状态");
        }

        /// 查询所有的用户
        public void getAllUsers()
        {
            Meltetix.BLL.UserBll uBll = new Meltetix.BLL.UserBll();
            udgv.DataSource = uBll.getAllList();
            udgv.Refresh();
            // InitializeComponent defines no id column, so Columns["id"] exists only after binding
            // has generated it from the data source; hiding it must come after the DataSource
            // assignment.
            udgv.Columns["id"].Visible = false;
        }

        private void udgv_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            // Null cells keep their empty display. Setting e.Value here changes only what is
            // shown, not the cell's Value, so selectedUser still reads the raw type.
            if (e.Value == null) return;
            Meltetix.BLL.UserBll uBll = new Meltetix.BLL.UserBll();

            switch (udgv.Columns[e.ColumnIndex].Name)
            {
                case "type":
                    e.Value = uBll.formatUserType(e.Value);
                    break;

                case "status":
                    e.Value = uBll.formatUserStatus(e.Value);
                    break;
            }
        }

        /// 获取用户数据行
        private Meltetix.SecurityPolicy.UserInfo selectedUser()
        {
            Meltetix.SecurityPolicy.UserInfo user = new Meltetix.SecurityPolicy.UserInfo();
            System.Windows.Forms.DataGridViewSelectedRowCollection userRows = udgv.SelectedRows;
            // With no row selected, the caller gets a blank UserInfo rather than null.
            if (userRows.Count == 0) return user;

            // MultiSelect is false and SelectionMode is FullRowSelect, so index 0 is the single
            // selected row.
            user.Id = Convert.ToInt32(userRows[0].Cells["id"].Value);
            user.Username = userRows[0].Cells["username"].Value.ToString();
            user.Fullname = userRows[0].Cells["fullname"].Value.ToString();
            user.Position = userRows[0].Cells["position"].Value.ToString();
            user.Type = userRows[0].Cells["type"].Value.ToString();
            return user;
        }

        /// 获取选定的用户
        public Meltetix.SecurityPolicy.UserInfo getSelectedUser()
        {
            return selectedUser();
        }

        /// 获取用户数量
        public int countUsers()
        {
            // Rebinds the grid first so the count reflects freshly loaded data. AllowUserToAddRows
            // is false, so no blank new-row line is added; three users give 3.
            getAllUsers();
            return udgv.Rows.Count;
        }

        private void udgv_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 means the column header was double-clicked, and without subscribers
            // there is nothing to raise.
            if (this.DDoubleClick == null || e.RowIndex < 0)
            {
                return;
            }
            // The copied row is also kept in the user field before being passed to the handlers.
            user = selectedUser();
            DDoubleClick(user);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.udgv = new System.Windows.Forms.DataGridView();
            this.username = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.position = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.udgv)).BeginInit();
            this.SuspendLayout();
            // 
            // udgv
            // 
            this.udgv.AllowUserToAddRows = false;
            this.udgv.AllowUserToDeleteRows = false;
            this.udgv.AllowUserToResizeColumns = false;
            this.udgv.AllowUserToResizeRows = false;
            this.udgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.udgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.udgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.username,
            this.fullname,
            this.position,
            this.type,
            this.status});
            this.udgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.udgv.Location = new System.Drawing.Point(0, 0);
            this.udgv.MultiSelect = false;
            this.udgv.Name = "udgv";
            this.udgv.ReadOnly = true;
            this.udgv.RowTemplate.Height = 23;
            this.udgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.udgv.Size = new System.Drawing.Size(720, 200);
            this.udgv.TabIndex = 1;
            this.udgv.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.udgv_CellDoubleClick);
            this.udgv.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.udgv_CellFormatting);
            // 
            // username
            // 
            this.username.DataPropertyName = "username";
            this.username.HeaderText = "用户名";
            this.username.Name = "username";
            this.username.ReadOnly = true;
            // 
            // fullname
            // 
            this.fullname.DataPropertyName = "fullname";
            this.fullname.HeaderText = "全名";
            this.fullname.Name = "fullname";
            this.fullname.ReadOnly = true;
            // 
            // position
            // 
            this.position.DataPropertyName = "position";
            this.position.HeaderText = "职位";
            this.position.Name = "position";
            this.position.ReadOnly = true;
            // 
            // type
            // 
            this.type.DataPropertyName = "type";
            this.type.HeaderText = "用户类型";
            this.type.Name = "type";
            this.type.ReadOnly = true;
            // 
            // status
            // 
            this.status.DataPropertyName = "status";
            this.status.HeaderText = "状态";
            this.status.Name = "status";
            this.status.ReadOnly = true;
            // 
            // ListUsers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.udgv);
            this.Name = "ListUsers";
            this.Size = new System.Drawing.Size(720, 200);
            ((System.ComponentModel.ISupportInitialize)(this.udgv)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView udgv;
        private System.Windows.Forms.DataGridViewTextBoxColumn username;
        private System.Windows.Forms.DataGridViewTextBoxColumn fullname;
        private System.Windows.Forms.DataGridViewTextBoxColumn position;
        private System.Windows.Forms.DataGridViewTextBoxColumn type;
        private System.Windows.Forms.DataGridViewTextBoxColumn status;
    }
}
