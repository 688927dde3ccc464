using System.Windows.Forms;

namespace Meltetix
{
    /// <summary>
    /// 邮件发送提示窗体（FrmMain.frmShowWarning，退出时释放）
    /// </summary>
    public class Send_Email : Form
    {
    }
}
