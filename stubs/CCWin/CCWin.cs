// Replacement for CCWin (CSkin) controls: standard WinForms controls with the skin properties the designer code sets.
using System;
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin.SkinClass
{
    public enum ControlState
    {
        Normal,
        Hover,
        Pressed,
        Focused
    }
}

namespace CCWin.SkinControl
{
    public enum DrawStyle
    {
        None,
        Img,
        Draw
    }

    public class SkinButton : Button
    {
        public Color BaseColor { get; set; }
        /// <summary>
        /// These skin properties are only stored: nothing here paints with them, so the button
        /// draws as a standard WinForms Button, whereas CSkin draws its own face from the base
        /// color and the per-state images.
        /// </summary>
        public ControlState ControlState { get; set; }
        public DrawStyle DrawType { get; set; }
        public Image DownBack { get; set; }
        public Image MouseBack { get; set; }
        public Image NormlBack { get; set; }
        public bool Palace { get; set; }
    }

    public class SkinPanel : Panel
    {
        public ControlState ControlState { get; set; }
        public Image DownBack { get; set; }
        public Image MouseBack { get; set; }
        public Image NormlBack { get; set; }
    }

    public class SkinComboBox : ComboBox
    {
        /// <summary>
        /// WaterText is stored here but never drawn in the box.
        /// </summary>
        public string WaterText { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    public class WaterTextBox : TextBox
    {
        /// <summary>
        /// WaterText and WaterColor are only stored and never drawn, so an empty box shows no
        /// watermark, unlike CSkin, which paints the watermark text in WaterColor while the box is
        /// empty.
        /// </summary>
        public string WaterText { get; set; }
        public Color WaterColor { get; set; }
    }

    public class SkinTextBox : Panel
    {
        public SkinTextBox()
        {
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(SkinTxt);
            // a click anywhere in the box edits its text, as in CSkin
            MouseDown += (s, e) => SkinTxt.Focus();
        }

        public WaterTextBox SkinTxt { get; } = new WaterTextBox();
        public ControlState MouseState { get; set; }
        public ControlState IconMouseState { get; set; }
        public Image Icon { get; set; }
        public bool IconIsButton { get; set; }
        public Image DownBack { get; set; }
        public Image MouseBack { get; set; }
        public Image NormlBack { get; set; }

        public override string Text
        {
            get => SkinTxt.Text;
            set => SkinTxt.Text = value;
        }

        public string WaterText
        {
            get => SkinTxt.WaterText;
            set => SkinTxt.WaterText = value;
        }

        public Color WaterColor
        {
            get => SkinTxt.WaterColor;
            set => SkinTxt.WaterColor = value;
        }

        public char IsPasswordChat
        {
            get => SkinTxt.PasswordChar;
            set => SkinTxt.PasswordChar = value;
        }

        public bool IsSystemPasswordChar
        {
            get => SkinTxt.UseSystemPasswordChar;
            set => SkinTxt.UseSystemPasswordChar = value;
        }

        public string[] Lines
        {
            get => SkinTxt.Lines;
            set => SkinTxt.Lines = value;
        }

        public int MaxLength
        {
            get => SkinTxt.MaxLength;
            set => SkinTxt.MaxLength = value;
        }

        public bool Multiline
        {
            get => SkinTxt.Multiline;
            set => SkinTxt.Multiline = value;
        }

        public bool ReadOnly
        {
            get => SkinTxt.ReadOnly;
            set => SkinTxt.ReadOnly = value;
        }

        public ScrollBars ScrollBars
        {
            get => SkinTxt.ScrollBars;
            set => SkinTxt.ScrollBars = value;
        }

        public HorizontalAlignment TextAlign
        {
            get => SkinTxt.TextAlign;
            set => SkinTxt.TextAlign = value;
        }

        public bool WordWrap
        {
            get => SkinTxt.WordWrap;
            set => SkinTxt.WordWrap = value;
        }
    }

    public class PassKey : Form
    {
        private const string Keys = "1234567890-+qwertyuiop*/asdfghjkl.~!zxcvbnm@#$%^&()";
        private const string CapsKey = "Aa", BackKey = "\u2190", OkKey = "OK";
        private readonly TextBox target;

        public PassKey(int x, int y, TextBox txt)
        {
            target = txt;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.Manual;
            Location = new Point(x, y);
            ShowInTaskbar = false;
            ClientSize = new Size(12 * 32 + 4, 5 * 32 + 4);
            string[] keys = Array.ConvertAll((Keys + "\0\0\0").ToCharArray(), c => c.ToString());
            keys[keys.Length - 3] = CapsKey;
            keys[keys.Length - 2] = BackKey;
            keys[keys.Length - 1] = OkKey;
            for (int i = 0; i < keys.Length; i++)
            {
                var key = new Button { Text = keys[i], Location = new Point(4 + i % 12 * 32, 4 + i / 12 * 32), Size = new Size(30, 30), TabStop = false };
                key.Click += (s, e) => Press(((Button)s).Text);
                Controls.Add(key);
            }
            Deactivate += (s, e) => Close();
        }

        private void Press(string key)
        {
            if (key == OkKey)
            {
                Close();
            }
            else if (key == BackKey)
            {
                if (target.TextLength > 0)
                {
                    target.Text = target.Text.Substring(0, target.TextLength - 1);
                }
            }
            else if (key == CapsKey)
            {
                foreach (Control c in Controls)
                {
                    if (c.Text.Length == 1 && char.IsLetter(c.Text[0]))
                    {
                        c.Text = char.IsUpper(c.Text[0]) ? c.Text.ToLower() : c.Text.ToUpper();
                    }
                }
            }
            else if (!target.ReadOnly && target.TextLength < target.MaxLength)
            {
                target.AppendText(key);
            }
        }
    }
}
