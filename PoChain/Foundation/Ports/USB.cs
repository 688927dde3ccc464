/*
 * Watches for USB devices being plugged in or removed through WMI. AddUSBEventWatcher starts a
 * creation-event watcher and a deletion-event watcher on Win32_USBControllerDevice, each only if
 * its handler is given, and RemoveUSBEventWatcher stops and releases them. Handlers can pass their
 * event args to WhoUSBControllerDevice to get the controller and device IDs of the change.
 */
using System;
using System.Management;

namespace Meltetix.Foundation.Ports
{
    /// <summary>
    /// USB 控制器设备（Win32_USBControllerDevice）
    /// </summary>
    public struct USBControllerDevice
    {
        /// <summary>USB 控制器设备 ID</summary>
        public string Antecedent;
        /// <summary>USB 即插即用设备 ID</summary>
        public string Dependent;
    }

    /// <summary>
    /// 监视 USB 设备插入和拔出（WMI）
    /// </summary>
    public class USB
    {
        private ManagementEventWatcher insertWatcher;
        private ManagementEventWatcher removeWatcher;

        /// <summary>
        /// 添加 USB 插入、拔出事件监视
        /// </summary>
        /// <param name="usbInsertHandler">插入事件</param>
        /// <param name="usbRemoveHandler">拔出事件</param>
        /// <param name="withinInterval">查询间隔</param>
        public bool AddUSBEventWatcher(EventArrivedEventHandler usbInsertHandler, EventArrivedEventHandler usbRemoveHandler, TimeSpan withinInterval)
        {
            try
            {
                if (usbInsertHandler != null)
                {
                    // A null handler leaves its watcher unset, so only the other event is watched.
                    insertWatcher = new ManagementEventWatcher(Query("__InstanceCreationEvent", withinInterval));
                    insertWatcher.EventArrived += usbInsertHandler;
                    insertWatcher.Start();
                }
                if (usbRemoveHandler != null)
                {
                    removeWatcher = new ManagementEventWatcher(Query("__InstanceDeletionEvent", withinInterval));
                    removeWatcher.EventArrived += usbRemoveHandler;
                    removeWatcher.Start();
                }
                return true;
            }
            catch (Exception)
            {
                // On any failure both watchers are torn down, so a partial start is not left
                // running.
                RemoveUSBEventWatcher();
                return false;
            }
        }

        private static WqlEventQuery Query(string eventClass, TimeSpan withinInterval)
        {
            // WITHIN sets how often WMI polls for the change, since these are intrinsic instance
            // events.
            return new WqlEventQuery(eventClass, withinInterval, "TargetInstance ISA 'Win32_USBControllerDevice'");
        }

        /// <summary>
        /// 移除 USB 事件监视
        /// </summary>
        public void RemoveUSBEventWatcher()
        {
            // Each watcher is nulled after disposal, so a repeated call does nothing.
            if (insertWatcher != null)
            {
                insertWatcher.Stop();
                insertWatcher.Dispose();
                insertWatcher = null;
            }
            if (removeWatcher != null)
            {
                removeWatcher.Stop();
                removeWatcher.Dispose();
                removeWatcher = null;
            }
        }

        /// <summary>
        /// 定位发生插拔的 USB 设备；不是 Win32_USBControllerDevice 时为 null
        /// </summary>
        public static USBControllerDevice[] WhoUSBControllerDevice(EventArrivedEventArgs e)
        {
            ManagementBaseObject mbo = e.NewEvent["TargetInstance"] as ManagementBaseObject;
            if (mbo != null && mbo.ClassPath.ClassName == "Win32_USBControllerDevice")
            {
                // Quotes are removed and the text after the first '=' kept: a reference such as
                // X.DeviceID="ABC" yields ABC.
                string antecedent = (mbo["Antecedent"] as string).Replace("\"", string.Empty).Split('=')[1];
                string dependent = (mbo["Dependent"] as string).Replace("\"", string.Empty).Split('=')[1];
                // Always a single element when the instance matches; callers must handle the null
                // return otherwise.
                return new USBControllerDevice[] { new USBControllerDevice { Antecedent = antecedent, Dependent = dependent } };
            }
            return null;
        }
    }
}
