/*
 * Translates UI text through a ResourceManager chosen once from LoginInfo.SystemSettings.Language.
 * The control overload walks a control tree and looks up each control or grid column by its Name.
 * The string overload looks up a key and can format the result. For ListView headers, the control
 * overload reuses the string overload.
 */
namespace Meltetix
{
    using Meltetix.Foundation;
    using System;
    using System.Collections.Generic;
    using System.Resources;
    using System.Windows.Forms;

    public static class FormExpansion
    {
        /// <summary>
        /// Set only by the static constructor. It stays null when Language is neither of the two
        /// recognized values.
        /// </summary>
        private static ResourceManager ResourceManager;
        /// <summary>
        /// 根据语言选择
        /// </summary>
        static FormExpansion()
        {
            if (LoginInfo.SystemSettings.Language.Trim() == "简体中文")
            {
                ResourceManager = new ResourceManager("Meltetix.Resourcecn", typeof(Meltetix.Resourcecn).Assembly);
            }
            if (LoginInfo.SystemSettings.Language.Trim() == "English")
            {
                ResourceManager = new ResourceManager("Meltetix.Resourceen", typeof(Meltetix.Resourceen).Assembly);
            }
        }

        /// <summary>
        /// 控件文本语言切换
        /// </summary>
        public static void UITextLanguage(this Control ctrl)
        {
            // Descendants are collected depth-first in pre-order, and the root control is added
            // last.
            List<Control> c_lst = new List<Control>();
            FindControls(ctrl.Controls, c_lst);
            c_lst.Add(ctrl);

            foreach (Control c in c_lst)
            {
                if (c is DataGridView)//表格
                {
                    foreach (DataGridViewColumn dgc in ((DataGridView)c).Columns)
                    {
                        // Grid headers are keyed by column Name. A lookup that Common.Nil rejects
                        // leaves the header unchanged.
                        string _customStr =ResourceManager.GetString(dgc.Name);
                        if (!Common.Nil(_customStr))
                        {
                            dgc.HeaderText = _customStr;
                        }
                    }
                }
                else if (c is ListView)//文件框
                {
                    foreach (ColumnHeader ch in ((ListView)c).Columns)
                    {
                        // Headers are keyed by their current text, so after a translation the
                        // translated text becomes the key on the next call.
                        ch.Text = UITextLanguage(ch.Text);
                    }
                }
                else if (c is DateTimePicker)
                {

                }
                else
                {
                   
                    // Other controls are keyed by Name, and their Text stays as it is when
                    // Common.Nil rejects the lookup.
                    string _customStr = ResourceManager.GetString(c.Name);
                    if (!Common.Nil(_customStr))
                        c.Text = _customStr;
                   
                }

            }
        }

        private static void FindControls(Control.ControlCollection ctrls, List<Control> ControlList)
        {
            foreach (Control c in ctrls)
            {
                ControlList.Add(c);
                if (c.Controls.Count > 0)
                {
                    FindControls(c.Controls, ControlList);
                }
            }
        }

        /// <summary>
        /// 语言选择
        /// </summary>
        /// <param name="text"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static string UITextLanguage(this string text, params string[] format)
        {
            // A missing key returns the key itself. Example: if key "Saved {0}" is absent and
            // format is ["a.txt"], the result is "Saved a.txt". With no format arguments,
            // string.Format does not run, so braces pass through unchanged.
            string customStr = ResourceManager.GetString(text);
            if (customStr == null)
            {
                customStr = text;
            }
            return format.Length == 0 ? customStr : string.Format(customStr, format);
        }
    }

}
