using System;
using System.IO;

namespace PoChain.Tests
{
    /// <summary>A logger file for the USBLIB stand-in (stubs/usblib), plugged in through POCHAIN_LOGGER.</summary>
    internal static class LoggerFile
    {
        /// <summary>
        /// "TS{0}" is a composite-format slot. Plug writes the text exactly as given, so callers
        /// must run string.Format on it first to give each logger its own serial.
        /// </summary>
        public const string TwoChannels =
            "model=TL-20\nsn=TS{0}\ndevproid=1001\ntitle=Cold run\ntrip_no=TR01\ntrip_des=Vaccines\ninterval=300\nstart_delay=600\n" +
            "start=2024-03-01 10:00:00\nmarks=3\nbattery=1\nstatus=Stopped\n" +
            "ch1.name=Temp\nch1.unit=℃\nch1.high=8\nch1.low=2\nch1.high_delay=600\nch1.values=5,6.5,8.5,9,-,4\n" +
            "ch2.name=Humi\nch2.unit=%RH\nch2.main_unit=1\nch2.high=80\nch2.low=20\nch2.values=50,55.5,60,85,70,65\n";

        /// <summary>Writes the logger file and plugs it in; returns its path.</summary>
        public static string Plug(string text)
        {
            // The GUID gives every plug its own file, so two tests never write to the same path.
            string path = Path.Combine(Path.GetTempPath(), "pochain-logger-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(path, text);
            Environment.SetEnvironmentVariable("POCHAIN_LOGGER", path);
            return path;
        }

        public static void Unplug()
        {
            Environment.SetEnvironmentVariable("POCHAIN_LOGGER", null);
        }
    }
}
