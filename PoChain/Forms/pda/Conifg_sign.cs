/*
 * Shows every user in the upper grid and every sign entry as a checklist below, where the checked
 * entries are the ones assigned to the selected user. Selecting a user reloads the checks from
 * that user's assignments through UserBll, and checking or unchecking an entry writes one
 * assignment back through the same object. The add, edit and remove buttons change the entry list
 * through SignConfigBll, then rebuild the list and reapply the current user's checks. The
 * checkedByUser flag separates user clicks from check changes made by code, and the offline flag
 * is passed to every data call.
 */
using CCWin;
using Meltetix.Business;
using Meltetix.Forms.Common;
using Meltetix.WriteLog;
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;

namespace Meltetix.Forms.pda
{
    // * 上方表格列出所有用户，下方列表列出所有签注
    // * 选中某个用户后，勾选的签注即为该用户可用的签注
    public partial class Conifg_sign : UserControl
    {
        /// <summary>
        /// Reads the user list and per-user sign assignments, and adds or removes single
        /// assignments.
        /// </summary>
        private readonly UserBll user = new UserBll();

        /// <summary>
        /// Reads, adds, renames and deletes the sign entries themselves.
        /// </summary>
        private readonly SignConfigBll scb = new SignConfigBll();

        /// <summary>
        /// Setting Checked in code raises ItemChecked just as a user click does, so ItemChecked
        /// only writes to the store while this is true; each path that reloads checks clears it
        /// first, or every reload would write the assignments back.
        /// </summary>
        private bool checkedByUser;

        /// <summary>
        /// Read once when the control is constructed, so a later change of mode takes effect only
        /// in a new instance.
        /// </summary>
        private readonly bool offline = LoginInfo.SystemSettings.SysteModel == "离线模式" ? true : false;

        /// <summary>
        /// Selects the log message language in LvMeanings_ItemChecked and is passed to the user
        /// query.
        /// </summary>
        private readonly bool isChinese = LoginInfo.SystemSettings.Language.Trim() == "简体中文" ? true : false;

        public Conifg_sign()
        {
            // Init fills udgv and lvMeanings, so the controls must exist before it runs.
            InitializeComponent();
            this.ForeColor = Color.Black;
            Init();
            DataGridStyle.Instance().Style(udgv, false);
            // * 窗体的显示语言
            FormExpansion.UITextLanguage(this);
        }

        /// <summary>
        /// 查询用户可用的签注
        /// </summary>
        private void LoadUserSigns(string USERID)
        {
            try
            {
                // 查询该用户已分配的签注
                DataTable ntdt = user.GetSingConfig(USERID, offline);
                // A null result is treated as no assignments, so every entry ends unchecked.
                if (ntdt == null)
                {
                    ntdt = new DataTable();
                }

                // 先把所有的签注(Items)设置为未选中
                foreach (ListViewItem subitem in lvMeanings.Items)
                {
                    subitem.Checked = false;
                }

                // 再把该人员所拥有的签注，复选框，调整为选中
                foreach (DataRow row in ntdt.Rows)
                {
                    foreach (ListViewItem item in lvMeanings.Items)
                    {
                        // SubItems[1] holds the entry id in the zero-width column; for example an
                        // item ["X","7"] is checked when a row has sign_id 7, and the break stops
                        // at the first item with that id.
                        if (item.SubItems[1].Text == row["sign_id"].ToString())
                        {
                            item.Checked = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void Init()
        {
            try
            {
                // 加载所有用户
                udgv.DataSource = user.GetUserInfoAll(isChinese, (LoginInfo.SystemSettings.FDAModule ? LoginInfo.User.ViuserID ?? string.Empty : ""), offline);
                if (udgv.Rows.Count > 0)
                {
                    // Column 1 is used because column 0 (id) is hidden and cannot be the current
                    // cell; with FullRowSelect this selects the first row for the read below.
                    udgv.CurrentCell = udgv.Rows[0].Cells[1];
                }

                // Entries must exist before LoadUserSigns can check them; with an empty grid the
                // SelectedRows[0] read that follows throws and the catch shows the message.
                LoadAllSigns();
                colMeaningName.Text = FormExpansion.UITextLanguage("Visaclass");

                // 根据数据源的情况，填写签注的勾选状态
                string selectId = udgv.SelectedRows[0].Cells["id"].Value.ToString();
                LoadUserSigns(selectId);
            }
            catch (Exception ex)
            {
                Tips.ShowWarning(ex.Message);
            }
        }

        private void LoadAllSigns()
        {
            try
            {
                // 清空所有签注
                lvMeanings.Items.Clear();

                // 先从数据源读取所有现有的数据
                DataTable mdt = scb.GetSignConfigAll((LoginInfo.SystemSettings.FDAModule ? LoginInfo.User.ViuserID ?? string.Empty : ""), offline);
                if (mdt == null)
                {
                    // The list has already been cleared, so a null table leaves it empty.
                    return;
                }

                // 做成和读取数据相同的列表项
                foreach (DataRow row in mdt.Rows)
                {
                    // Name goes in column 0 and id in column 1; the other methods read the id back
                    // from SubItems[1].
                    lvMeanings.Items.Add(new ListViewItem(new string[] { row["sign_name"].ToString().Trim(), row["id"].ToString().Trim() }));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 用鼠标点击UserList中列举后的任何一个加以操作（DataGrid）
        /// </summary>
        private void Udgv_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (udgv.SelectedRows.Count == 0)
            {
                return;
            }
            string selectId = udgv.SelectedRows[0].Cells["id"].Value.ToString();
            // Cleared so the check changes made by the reload are not written back.
            checkedByUser = false;
            LoadUserSigns(selectId);
        }

        /// <summary>
        /// 新增签注词
        /// </summary>
        private void BtnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                checkedByUser = false;

                string input = InputBox.Show(FormExpansion.UITextLanguage("FrmSysSetting21321321"), FormExpansion.UITextLanguage("VisaVerificaImagem"), string.Empty).Trim();

                if (string.IsNullOrWhiteSpace(input))
                {
                    return;
                }

                // Names longer than 50 characters are dropped without a message.
                if (input.Length > 50)
                {
                    return;
                }

                // On failure a warning names the input and nothing is reloaded.
                if (!scb.AddSignConfig(input, (LoginInfo.SystemSettings.FDAModule ? LoginInfo.User.ViuserID ?? string.Empty : ""), offline))
                {
                    Tips.ShowWarning(FormExpansion.UITextLanguage("Erro_sign", input));
                    return;
                }

                Tips.ShowWarning(FormExpansion.UITextLanguage("add_sign", input));
                Logger.LogStandard(LoginInfo.User.UserName, "Add Signature", FormExpansion.UITextLanguage("add_sign_suc", input));
                // Clearing the list drops all check states, so the current user's checks are
                // reapplied after the rebuild.
                LoadAllSigns();

                // 根据数据源的情况，填写签注的勾选状态
                string selectId = udgv.SelectedRows[0].Cells["id"].Value.ToString();
                LoadUserSigns(selectId);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 修改签注词
        /// </summary>
        private void BtnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (lvMeanings.SelectedItems == null | lvMeanings.SelectedItems.Count == 0)
                {
                    Tips.ShowWarning(FormExpansion.UITextLanguage("select_sign_mdi_war"));
                    return;
                }
                checkedByUser = false;

                string oldvalue = lvMeanings.SelectedItems[0].SubItems[0].Text.Trim();
                string input = InputBox.Show(FormExpansion.UITextLanguage("Tionfaomx"), FormExpansion.UITextLanguage("sign_name_input_q"), oldvalue).Trim();
                if (string.IsNullOrWhiteSpace(input))
                {
                    return;
                }

                // The id comes from the hidden column; the name typed in the box is the new value.
                string id = lvMeanings.SelectedItems[0].SubItems[1].Text;
                // A failed update throws, so the catch below shows the message and the list is not
                // reloaded.
                if (!scb.UpdateSignConfig(id, input, offline))
                {
                    throw new Exception(FormExpansion.UITextLanguage("FailureFunc", oldvalue, input));
                }
                Logger.LogStandard(LoginInfo.User.UserName, "Revise Signature", FormExpansion.UITextLanguage("sign_update_suc", oldvalue, input));
                LoadAllSigns();
                // 根据数据源的情况，填写签注的勾选状态
                string selectId = udgv.SelectedRows[0].Cells["id"].Value.ToString();
                LoadUserSigns(selectId);
            }
            catch (Exception ex)
            {
                Tips.ShowWarning(ex.Message);
            }
        }

        /// <summary>
        /// 删除签注词
        /// </summary>
        private void BtnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                if (lvMeanings.SelectedItems == null | lvMeanings.SelectedItems.Count == 0)
                {
                    Tips.ShowWarning(FormExpansion.UITextLanguage("select_sign_del_war"));
                    return;
                }
                checkedByUser = false;

                string id = lvMeanings.SelectedItems[0].SubItems[1].Text;
                // A false result leaves the list as it was and shows no message.
                if (scb.DeleteSignConfig(id, offline))
                {
                    // The name is read before LoadAllSigns clears the list.
                    Logger.LogStandard(LoginInfo.User.UserName, "Delete Signature", FormExpansion.UITextLanguage("sign_delete_suc", lvMeanings.SelectedItems[0].SubItems[0].Text));
                    LoadAllSigns();
                    // 根据数据源的情况，填写签注的勾选状态
                    string selectId = udgv.SelectedRows[0].Cells["id"].Value.ToString();
                    LoadUserSigns(selectId);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 复选框的选择和返选
        /// </summary>
        private void LvMeanings_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            try
            {
                // Ignores ItemChecked raised by code, which runs while the flag is false.
                if (!checkedByUser)
                {
                    return;
                }

                string selectId = udgv.SelectedRows[0].Cells["id"].Value.ToString();
                string username = udgv.SelectedRows[0].Cells["username"].Value.ToString();

                // A checked item adds an assignment for the selected user and an unchecked one
                // removes it.
                if (e.Item.Checked)
                {
                    user.AddSingConfig(selectId, e.Item.SubItems[1].Text, offline);
                    Logger.LogStandard(LoginInfo.User.UserName, "Change User Signature Available", isChinese ? "新增用户 [" + username + "] 签注 [" + e.Item.SubItems[0].Text.Trim() + "] 成功" : ("User [" + username + "] signature [" + e.Item.SubItems[0].Text.Trim()) + "] added successfully");
                    // Cleared before the reload so its own check changes are ignored; another
                    // click on a selected entry sets it again.
                    checkedByUser = false;
                    LoadUserSigns(selectId);
                }
                else
                {
                    user.DelSingConfig(selectId, e.Item.SubItems[1].Text, offline);
                    Logger.LogStandard(LoginInfo.User.UserName, "Change User Signature Available", isChinese ? "移除用户 [" + username + "] 签注 [" + e.Item.SubItems[0].Text.Trim() + "] 成功" : ("User [" + username + "] signature [" + e.Item.SubItems[0].Text.Trim()) + "] removed successfully");
                    checkedByUser = false;
                    LoadUserSigns(selectId);
                }
            }
            catch (Exception)
            {
            }
        }

        private void LvMeanings_Click(object sender, EventArgs e)
        {
            // Sets the flag only when an entry is selected, so later ItemChecked events are
            // written to the store.
            if (lvMeanings.SelectedItems != null && lvMeanings.SelectedItems.Count != 0)
            {
                checkedByUser = true;
            }
        }

        /// <summary>
        /// The hosting code must assign this before the exit button is clicked, since
        /// Btn_exit_Click calls it without a null check.
        /// </summary>
        public Conifg_sign.MyDelegate Exits;
        private void Btn_exit_Click(object sender, EventArgs e)
        {
            Exits();
        }

        /// <summary>
        /// Parameterless callback type used for Exits.
        /// </summary>
        public delegate void MyDelegate();
    }
}
