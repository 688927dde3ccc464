/*
 * A small fixed dialog for choosing a start and an end time, which it passes on through the
 * SaveClke event. The start picker opens at midnight today and the stop picker at the current
 * moment, both showing seconds. OK, or Enter, raises the event with both picker values and closes
 * the dialog with an OK result. Cancel, or Escape, closes it without raising the event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Meltetix.Forms.PassWord
{
    /// <summary>
    /// 数据筛选：选择开始/结束时间
    /// </summary>
    public class DataScreening : Form
    {
        private readonly DateTimePicker dtpStart = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss", Value = DateTime.Today, Location = new Point(100, 14), Size = new Size(160, 24) };
        private readonly DateTimePicker dtpStop = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss", Value = DateTime.Now, Location = new Point(290, 14), Size = new Size(160, 24) };

        public event Save SaveClke;

        public DataScreening()
        {
            Text = FormExpansion.UITextLanguage("Data");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(464, 90);
            Button btnOk = new Button { Text = FormExpansion.UITextLanguage("determine"), Location = new Point(288, 54), Size = new Size(78, 26) };
            Button btnCancel = new Button { Text = FormExpansion.UITextLanguage("cancel"), Location = new Point(372, 54), Size = new Size(78, 26), DialogResult = DialogResult.Cancel };
            btnOk.Click += BtnOk_Click;
            Controls.AddRange(new Control[]
            {
                new Label { Text = FormExpansion.UITextLanguage("StartTime"), Location = new Point(12, 17), Size = new Size(86, 22) },
                dtpStart,
                new Label { Text = "~", Location = new Point(268, 17), Size = new Size(18, 22) },
                dtpStop, btnOk, btnCancel
            });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // The event fires before DialogResult is set, so handlers run while the dialog is
            // still open. With no subscriber the dialog still closes with OK.
            SaveClke?.Invoke(dtpStart.Value, dtpStop.Value);
            DialogResult = DialogResult.OK;
        }
    }
}
