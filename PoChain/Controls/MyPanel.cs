/*
 * A Panel that paints through a double buffer and skips background erasing, which cuts flicker on
 * redraw.
 */
using System.Windows.Forms;

namespace Meltetix.Controls
{
    /// <summary>
    /// 主窗体内容面板(双缓冲)
    /// </summary>
    public class MyPanel : Panel
    {
        public MyPanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }
    }
}
