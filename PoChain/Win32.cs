namespace Meltetix
{
    using System.Windows.Forms;

    public static class Win32
    {
        /// <summary>重启程序，使语言、模式等设置生效</summary>
        public static void Restart()
        {
            // Starts the new instance. The forced exit below then ends this one.
            Application.Restart();
            System.Environment.Exit(0); // Mono: Application.Exit does not end a modal dialog's loop
        }
    }
}
