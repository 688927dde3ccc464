/*
 * Supplies a millisecond timestamp for file names and the first non-loopback IPv4 address of this
 * machine.
 */
namespace Meltetix.WriteLog
{
    using System;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;

    public static class WriteLogMes
    {
        /// <summary>时间戳（用作文件名）</summary>
        public static string GetTimeStamp()
        {
            // The format gives 17 digits from year to milliseconds, so names made within the same
            // millisecond are equal.
            return DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }

        /// <summary>本机 IPv4 地址；无网卡时为 127.0.0.1</summary>
        public static string GetLocalIP()
        {
            IPAddress ip = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a));
            return (ip ?? IPAddress.Loopback).ToString();
        }
    }
}
