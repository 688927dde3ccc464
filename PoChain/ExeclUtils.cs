/*
 * Runs periodic WinForms timers that end the process when a session check fails, and another timer
 * that trims the working sets of running processes. StartInactivityTimeout counts the user's log
 * entries over the last NotActiveTime minutes, and StartSessionCheck re-reads the logged-in user
 * through GetLoginUser every 20 seconds. Each of these two timers stops itself while its tick runs
 * and restarts only on success. They share NetworkFailed: a failing query sets it and invokes
 * NetworkLost, and while it is set the other timer's ticks return at once.
 */
namespace Meltetix
{
    using Meltetix.Business;
    using MeltetixModel;
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Forms;

    public class ExeclUtils
    {
        /// <summary>
        /// Evaluated once, on first use of the type. Reading LoginInfo.SystemSettings runs
        /// LoginInfo's static constructor first. The value is true when SysteModel equals the
        /// literal 离线模式, and it is passed to each data-layer call below.
        /// </summary>
        public static readonly bool Offline = LoginInfo.SystemSettings.SysteModel == "离线模式";
        /// <summary>
        /// Invoked from either timer's catch block after NetworkFailed is set; the handler is
        /// assigned by callers.
        /// </summary>
        public static Networking NetworkLost;

        /// <summary>
        /// Win32 call that asks the OS to trim the working set of the process whose handle is
        /// passed; ClearMemory calls it for each process.
        /// </summary>
        [DllImport("psapi.dll")]
        private static extern int EmptyWorkingSet(IntPtr hwProc);
        /// <summary>
        /// 无响应  
        /// </summary>
        public static bool NetworkFailed { get; set; }
      
        /// <summary>
        /// 保持连接6.17版本 在线版
        /// </summary>
        public static void StartInactivityTimeout()
        {
            // Zero turns the check off. Example: NotActiveTime 5 gives an interval of 5 * 60 *
            // 1000 = 300000 ms.
            if (LoginInfo.NotActiveTime != 0)
            {
                Timer Mytimer = new Timer();
                Mytimer.Interval = LoginInfo.NotActiveTime * 60 * 1000; //分钟转成毫秒
                Mytimer.Enabled = true;
                Mytimer.Start(); //启动Timer                 
                Mytimer.Tick +=
                delegate (object sender, EventArgs e)
                {
                    if (NetworkFailed) { return; }
                    lock (Mytimer)
                    {
                        // Stopping first keeps the timer from ticking again before this tick
                        // decides. An exception leaves the timer stopped.
                        Mytimer.Stop();
                        try
                        {
                            string n_EndTime;
                            string n_BeginTime;
                            DateTime n_BeginTimes = DateTime.Now;                   //获取北京系统时间 2017/8/18 15:53:30 (注意:整年是4位数)
                            // The window runs from now minus NotActiveTime minutes to now, in
                            // yyyy-MM-dd HH:mm:ss. For example, at 10:30:00 with 5 minutes the
                            // window is 10:25:00 to 10:30:00.
                            n_BeginTimes = n_BeginTimes.AddMinutes(LoginInfo.NotActiveTime * -1);
                            n_BeginTime = n_BeginTimes.ToString("yyyy-MM-dd HH:mm:ss");
                            n_BeginTimes = DateTime.Now;                   //获取北京系统时间 2017/8/18 15:53:30 (注意:整年是4位数)
                            n_EndTime = n_BeginTimes.ToString("yyyy-MM-dd HH:mm:ss");
                            int ee = Online_mode.CountUserLogs(n_BeginTime, n_EndTime,  LoginInfo.User.UserName, Offline);
                            // If the user has no log entries in the window, the process ends
                            // immediately; otherwise the timer restarts for the next window.
                            if (ee == 0)
                            {
                                Mytimer.Stop();
                                Process.GetCurrentProcess().Kill();
                            }
                            else
                            {
                                Mytimer.Start(); //启动Timer
                            }
                            NetworkFailed = false;
                        }
                        catch (Exception)
                        {
                            // The timer was stopped above and is not restarted here, so this check
                            // ends. The flag also makes the other timer skip its ticks.
                            NetworkFailed = true;
                            NetworkLost();
                           
                        }


                    }
                };
            }
        }

        /// <summary>
        /// 保持连接最新版
        /// </summary>
        public static void StartSessionCheck()
        {
            // Runs only in FDA mode, with the check interval fixed at 20000 ms.
            if (LoginInfo.SystemSettings.FDAModule)//FDA模式
            {
                Timer Mytimer = new Timer();
                Mytimer.Interval = 20000;                   //单位为毫秒
                Mytimer.Enabled = true;
                UserBll userBll = new UserBll();
                Mytimer.Start();                            //启动Timer 
                Mytimer.Tick +=
                delegate (object o, EventArgs ex)
                {
                    lock (Mytimer)
                    {
                        if (NetworkFailed) { return; }
                        try
                        {
                            Mytimer.Stop();
                            tb_users tb_userss = GetLoginUser();

                            // Status "3" ends the process after a 2-second pause. A stored IP that
                            // differs from the local IP first shows a localized message, then ends
                            // the process the same way.
                            if (tb_userss.status == "3")
                            {
                                Mytimer.Stop();
                                System.Threading.Thread.Sleep(2000);
                                Process.GetCurrentProcess().Kill();
                                return;
                            }
                            if (tb_userss.ip != WriteLog.WriteLogMes.GetLocalIP())
                            {
                                Mytimer.Stop();
                                System.Windows.Forms.MessageBox.Show("MytimeStop1".UITextLanguage(), "");
                                System.Threading.Thread.Sleep(2000);
                                Process.GetCurrentProcess().Kill();
                                return;
                            }
                            else
                            {
                                Mytimer.Start(); //启动Timer
                            }
                            NetworkFailed = false;
                        }
                        catch (Exception)
                        {
                            NetworkFailed = true;
                            NetworkLost();
                        }

                    };
                };
            }
        }
        /// <summary>
        /// 比较登录IP
        /// </summary>
        /// <returns></returns>
        public static tb_users GetLoginUser()
        {
            // Creates a new UserBll on each call and fetches the logged-in user's record by
            // UserId, passing the Offline flag.
            UserBll userBll = new UserBll();
            return userBll.GetUserById(LoginInfo.User.UserId, Offline);
        }

        /// <summary>
        /// 清理内存模块
        /// </summary>
        public static void ClearMemory()
        {
            // Every 10000 ms this forces a full garbage collection and waits for finalizers. It
            // then trims the working set of every process except System and Idle. A process whose
            // name or handle throws is skipped.
            Timer Mytimer = new Timer();
            Mytimer.Interval = 10000;                   //单位为毫秒
            Mytimer.Enabled = true;
            UserBll userBll = new UserBll();
            Mytimer.Start();                            //启动Timer                 
            Mytimer.Tick +=
            delegate (object o, EventArgs ex)
            {
        lock (Mytimer)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();

            foreach (Process proc in Process.GetProcesses())
            {
                try
                {
                    if (proc.ProcessName == "System" || proc.ProcessName == "Idle")
                    {
                        continue;
                    }
                    EmptyWorkingSet(proc.Handle);
                }
                catch
                {
                    continue;
                }
            }
        };
            };
        }

        /// <summary>
        /// Signature for the NetworkLost handler, which takes no arguments and returns nothing.
        /// </summary>
        public delegate void Networking();
    }
}
