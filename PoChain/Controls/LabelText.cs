/*
 * Shows a caption label and a value label side by side in one control; Caption and Value read and
 * write the two labels' Text directly.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Meltetix.Controls
{
    /// <summary>
    /// 标题与值并排显示的控件
    /// </summary>
    public class LabelText : UserControl
    {
        private readonly Label lblCaption = new Label { AutoSize = true, Dock = DockStyle.Left, TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(0, 0, 6, 0) };
        private readonly Label lblValue = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };

        public LabelText()
        {
            // The value label is added first so that the Left-docked caption is laid out first and
            // the Fill label takes only the width that is left.
            Controls.Add(lblValue);
            Controls.Add(lblCaption);
        }

        public string Caption
        {
            get { return lblCaption.Text; }
            set { lblCaption.Text = value; }
        }

        public string Value
        {
            get { return lblValue.Text; }
            set { lblValue.Text = value; }
        }
    }
}
