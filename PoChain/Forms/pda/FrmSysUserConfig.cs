/*
 * Hosts a four-tab user-management dialog and fills each tab with a newly built user control when
 * that tab is chosen. When the form is first shown, only the account tab gets its control. After
 * that, the tab control's Selecting handler clears the other three pages and builds a fresh
 * control for the chosen one, so at most one page holds content at a time. ShowForm docks each
 * control to fill its page and passes CloseForm as the control's Exits callback, so the embedded
 * control can close the whole dialog. Errors raised while building or placing a control go to
 * Tips.ShowError and do not propagate.
 */
using MeltetixModel;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Meltetix.Forms.pda
{
    public class FrmSysUserConfig : Form
    {
        private IContainer components;

        private Panel panel1;

        /// <summary>
        /// The tab control whose Selecting event drives every content swap after the first display.
        /// </summary>
        private TabControl tbpUserPermission;

        private TabPage tabPageSysUser;

        private TabPage tabPageSysSecurityPolicy;

        private TabPage tbcUserPermission;

        private TabPage tbcSysUserSign;

        public FrmSysUserConfig()
        {
            this.InitializeComponent();
            // Keeps this dialog out of the taskbar.
            base.ShowInTaskbar = false;
            FormExpansion.UITextLanguage(this);
            // The title is set after InitializeComponent and the language pass, so this value is
            // the one that stays. Any language value other than the Simplified Chinese setting,
            // after trimming, gets the English title.
            this.Text = (LoginInfo.SystemSettings.Language.Trim() == "简体中文") ? "用户管理" : "User Management";
        }

        /// <summary>
        /// Selecting does not fire for the tab that is already selected when the form opens, so
        /// this handler fills the account tab; without it that page would start empty.
        /// </summary>
        private void Pda_Conifg_Shown(object sender, EventArgs e)
        {
            try
            {
                this.ShowForm(new config_user(), this.tabPageSysUser);
            }
            catch (Exception ex)
            {
                Tips.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Picks the branch by page Name and casts the control with "as". If the control's type
        /// does not match the page, the cast gives null, setting Dock throws, and the catch reports
        /// the error. A page with any other name still gets the control docked, but Exits is not
        /// hooked up.
        /// </summary>
        private void ShowForm(UserControl form, TabPage page)
        {
            try
            {
                if (page.Name == "tabPageSysUser")
                {
                    config_user config_user = form as config_user;
                    // The page is cleared first so that the new control is the only one on it.
                    page.Controls.Clear();
                    config_user.Dock = DockStyle.Fill;
                    // The embedded control's exit action closes this whole dialog, not just the
                    // tab.
                    config_user.Exits = this.CloseForm;
                    page.Controls.Add(config_user);
                }
                else
                {
                    if (page.Name == "tabPageSysSecurityPolicy")
                    {
                        SecurityPolicy securityPolicy = form as SecurityPolicy;
                        page.Controls.Clear();
                        securityPolicy.Dock = DockStyle.Fill;
                        securityPolicy.Exits = this.CloseForm;
                        page.Controls.Add(securityPolicy);
                    }
                    else
                    {
                        if (page.Name == "tbcSysUserSign")
                        {
                            Conifg_sign conifg_sign = form as Conifg_sign;
                            page.Controls.Clear();
                            conifg_sign.Dock = DockStyle.Fill;
                            conifg_sign.Exits = this.CloseForm;
                            page.Controls.Add(conifg_sign);
                        }
                        else
                        {
                            if (page.Name == "tbcUserPermission")
                            {
                                conifg_userpermission conifg_userpermission = form as conifg_userpermission;
                                page.Controls.Clear();
                                conifg_userpermission.Dock = DockStyle.Fill;
                                conifg_userpermission.Exits = this.CloseForm;
                                page.Controls.Add(conifg_userpermission);
                            }
                            else
                            {
                                page.Controls.Clear();
                                form.Dock = DockStyle.Fill;
                                page.Controls.Add(form);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tips.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Passed into each hosted control as its Exits delegate.
        /// </summary>
        private void CloseForm()
        {
            this.Close();
        }

        /// <summary>
        /// Matches on the page Name strings set in InitializeComponent, so renaming a page makes
        /// its branch silently stop matching. Each branch empties the other three pages and builds
        /// a new control for the target page, which ShowForm clears itself. Returning to a tab
        /// therefore rebuilds its control and reloads its data.
        /// </summary>
        private void TbpUserPermission_Selecting(object sender, TabControlCancelEventArgs e)
        {
            string text = e.TabPage.Name;
            if (!(text == "tabPageSysUser"))
            {
                if (!(text == "tabPageSysSecurityPolicy"))
                {
                    if (!(text == "tbcUserPermission"))
                    {
                        if (text == "tbcSysUserSign")
                        {
                            this.tabPageSysUser.Controls.Clear();
                            this.tabPageSysSecurityPolicy.Controls.Clear();
                            this.tbcUserPermission.Controls.Clear();
                            this.ShowForm(new Conifg_sign(), this.tbcSysUserSign);
                        }
                    }
                    else
                    {
                        this.tabPageSysUser.Controls.Clear();
                        this.tabPageSysSecurityPolicy.Controls.Clear();
                        this.tbcSysUserSign.Controls.Clear();
                        this.ShowForm(new conifg_userpermission(), this.tbcUserPermission);
                    }
                }
                else
                {
                    this.tabPageSysUser.Controls.Clear();
                    this.tbcUserPermission.Controls.Clear();
                    this.tbcSysUserSign.Controls.Clear();
                    this.ShowForm(new SecurityPolicy(), this.tabPageSysSecurityPolicy);
                }
            }
            else
            {
                this.tabPageSysSecurityPolicy.Controls.Clear();
                this.tbcUserPermission.Controls.Clear();
                this.tbcSysUserSign.Controls.Clear();
                this.ShowForm(new config_user(), this.tabPageSysUser);
            }
        }

        /// <summary>
        /// Disposes the component container only on an explicit dispose, then defers to the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the panel, the tab control and its four pages. Page TabIndex values 0 to 3 follow
        /// the order in which the pages are added. This method also wires Selecting and Shown,
        /// which the tab logic above depends on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FrmSysUserConfig));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbpUserPermission = new System.Windows.Forms.TabControl();
            this.tabPageSysUser = new System.Windows.Forms.TabPage();
            this.tabPageSysSecurityPolicy = new System.Windows.Forms.TabPage();
            this.tbcUserPermission = new System.Windows.Forms.TabPage();
            this.tbcSysUserSign = new System.Windows.Forms.TabPage();
            this.panel1.SuspendLayout();
            this.tbpUserPermission.SuspendLayout();
            this.SuspendLayout();
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.tbpUserPermission);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(815, 518);
            this.panel1.TabIndex = 0;
            this.tbpUserPermission.Controls.Add(this.tabPageSysUser);
            this.tbpUserPermission.Controls.Add(this.tabPageSysSecurityPolicy);
            this.tbpUserPermission.Controls.Add(this.tbcUserPermission);
            this.tbpUserPermission.Controls.Add(this.tbcSysUserSign);
            this.tbpUserPermission.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbpUserPermission.Font = new System.Drawing.Font("Arial", 9f);
            this.tbpUserPermission.ItemSize = new System.Drawing.Size(120, 35);
            this.tbpUserPermission.Location = new System.Drawing.Point(0, 0);
            this.tbpUserPermission.Name = "tbpUserPermission";
            this.tbpUserPermission.SelectedIndex = 0;
            this.tbpUserPermission.Size = new System.Drawing.Size(815, 518);
            this.tbpUserPermission.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tbpUserPermission.TabIndex = 0;
            this.tbpUserPermission.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.TbpUserPermission_Selecting);
            this.tabPageSysUser.BackColor = System.Drawing.Color.White;
            this.tabPageSysUser.Location = new System.Drawing.Point(4, 39);
            this.tabPageSysUser.Name = "tabPageSysUser";
            this.tabPageSysUser.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSysUser.Size = new System.Drawing.Size(807, 475);
            this.tabPageSysUser.TabIndex = 0;
            this.tabPageSysUser.Text = "用户账号";
            this.tabPageSysSecurityPolicy.BackColor = System.Drawing.Color.White;
            this.tabPageSysSecurityPolicy.Location = new System.Drawing.Point(4, 39);
            this.tabPageSysSecurityPolicy.Name = "tabPageSysSecurityPolicy";
            this.tabPageSysSecurityPolicy.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSysSecurityPolicy.Size = new System.Drawing.Size(807, 475);
            this.tabPageSysSecurityPolicy.TabIndex = 1;
            this.tabPageSysSecurityPolicy.Text = "安全策略";
            this.tbcUserPermission.BackColor = System.Drawing.Color.White;
            this.tbcUserPermission.Location = new System.Drawing.Point(4, 39);
            this.tbcUserPermission.Name = "tbcUserPermission";
            this.tbcUserPermission.Size = new System.Drawing.Size(807, 475);
            this.tbcUserPermission.TabIndex = 2;
            this.tbcUserPermission.Text = "用户权限";
            this.tbcSysUserSign.BackColor = System.Drawing.Color.White;
            this.tbcSysUserSign.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.tbcSysUserSign.Location = new System.Drawing.Point(4, 39);
            this.tbcSysUserSign.Name = "tbcSysUserSign";
            this.tbcSysUserSign.Size = new System.Drawing.Size(807, 475);
            this.tbcSysUserSign.TabIndex = 3;
            this.tbcSysUserSign.Text = "签注管理";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            base.ClientSize = new System.Drawing.Size(815, 518);
            base.Controls.Add(this.panel1);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmSysUserConfig";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "用户管理";
            base.Shown += new System.EventHandler(this.Pda_Conifg_Shown);
            this.panel1.ResumeLayout(false);
            this.tbpUserPermission.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
