// Content host panel of FrmMain (MyPanel): a double-buffered Panel.
using System.Windows.Forms;

namespace Meltetix.Controls
{
    public class MyPanel : Panel
    {
        public MyPanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }
    }
}
