using System.Windows.Forms;

namespace Meltetix.Forms.DataView.UserControlInfo
{
    /// <summary>
    /// 导入日志页（该页在 Base 加载时被移除）
    /// </summary>
    public class ImportlogsControl : UserControl
    {
    }
}
