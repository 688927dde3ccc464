/*
 * Starts the desktop application: it prepares shared models, a native library and the embedded
 * Chromium browser, then runs the language and record setup before deciding whether to run. If a
 * process named PoChainUpdata exists, it exits silently; if another instance holds the named
 * mutex, it only shows a message. Otherwise it sets the culture from saved settings, installs
 * exception handlers and runs the main form, behind a login dialog when FDAModule is on.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using Meltetix.API;
using Meltetix;
using CefSharp.WinForms;
using CefSharp;

namespace TelmeTo
{
    static class Program
    {
        /// <summary>
        /// Held in a static field so the named mutex stays referenced, and so owned, for the whole
        /// process lifetime.
        /// </summary>
        private static Mutex mutex;
        [STAThread]
        static void Main()
        {
            try
            { 
                StructModel.Instance();
                // createdNew is false when another process already created "PoChain"; it is only
                // checked later, after all initialization has run.
                mutex = new Mutex(true, "PoChain", out bool createdNew);
                SCSI.Dev_loadlib();
                CefSharp.WinForms.CefSettings settings = new CefSharp.WinForms.CefSettings();

                // A relative path, so the cache folder follows the current working directory.
                settings.CachePath = "cache";
                settings.CefCommandLineArgs["enable-system-flash"] = "1";
                settings.CefCommandLineArgs.Add("no-proxy-server", "1");
                settings.CefCommandLineArgs.Add("ppapi-flash-version", "51.0.0.182");
                CefSharp.CefSharpSettings.LegacyJavascriptBindingEnabled = true;
                Cef.Initialize(settings, performDependencyCheck: true, browserProcessHandler: null);
                Record.init();

                Lang.doLoadLangPack(); 
                Thread.Sleep(1000);     
                if (Process.GetProcessesByName("PoChainUpdata").ToList().Count > 0)
                {

                    return;
                }
                if (!createdNew)
                {
                    MessageBox.Show(Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn" ? "程序已经启动" : "Program has been started", "", MessageBoxButtons.OK);
                }
                else
                {
                    if (LoginInfo.SystemSettings.Language.Trim() == "简体中文")
                    {
                        Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("zh-Hans");
                    } 
                    if (LoginInfo.SystemSettings.Language.Trim()  == "English")
                    {
                        Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en-US");
                    }
                    // If the language setting matches neither value, the system culture remains;
                    // the UI culture then copies whichever culture is current.
                    Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    //处理UI线程异常
                    Application.ThreadException += delegate (object o, ThreadExceptionEventArgs args) { Tips.ShowError(args.Exception.Message + "\r\n" + args.Exception.StackTrace); };
                    // This must be set before any form is created, or WinForms rejects the mode
                    // change.
                    Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                    //处理非UI线程异常
                    AppDomain.CurrentDomain.UnhandledException += delegate (object o, UnhandledExceptionEventArgs args) { Exception e = (Exception)args.ExceptionObject; Tips.ShowError(e.Message + "\r\n" + e.StackTrace); };
                    if (LoginInfo.SystemSettings.FDAModule)
                    {
                        FrmLogin login = new FrmLogin();
                        login.ShowDialog();
                        // Closing the login dialog without logging in lets Main return, ending the
                        // program.
                        if (login.IsLogin)
                        {
                            Application.Run(new FrmMain());
                        }
                    }
                    else
                    {
                        Application.Run(new FrmMain());
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
