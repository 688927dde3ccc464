using Meltetix.API;
using Meltetix.Controls;
using Meltetix.Forms.Summary;
using Meltetix.Utils;
using System;
using System.Linq;
using System.Reflection;
using Xunit;

namespace PoChain.Tests
{
    /// <summary>Reading a logger through SCSI (USBLIB stand-in).</summary>
    [Collection("logger")]
    public class DeviceTests
    {
        private static MeltetixDevice Load()
        {
            // The device state goes into the shared StructModel before the device is created, so
            // LoadDeviceInfo runs after the freshly plugged logger has been read.
            STRUCT_DEVSTA devsta = new STRUCT_DEVSTA();
            SCSI.Dev_getdevsta(ref devsta);
            StructModel.Instance().STRUCT_DEVSTA = devsta;
            var device = new MeltetixDevice();
            device.LoadDeviceInfo();
            return device;
        }

        [Fact]
        public void LoadDeviceInfoReadsSettingsDataStatisticsAndMarks()
        {
            // The serial suffix "100" makes the serial TS100. The other test uses "101", so the
            // two can be told apart.
            LoggerFile.Plug(string.Format(LoggerFile.TwoChannels, "100"));
            MeltetixDevice device = Load();
            Assert.Equal("TS100", device.sum_format.Sn_s);
            Assert.Equal("TR01", device.sum_set.Trip_no_s);
            // The interval is 300 s, which the summary test shows as 00:05:00.
            Assert.Equal(300u, device.sample_interval);
            Assert.Equal(1001u, StructModel.Instance().Devproid_pu32);
            Assert.Equal(new DateTime(2024, 3, 1, 10, 25, 0), device.last_time);
            Assert.Equal(6, device.time_data.Count);

            var ch1 = device.Channels.First();
            Assert.Equal(9f, ch1.max);
            Assert.Equal(4f, ch1.min);
            // Compared to 3 decimal places, because the average is a float.
            Assert.Equal(6.6f, ch1.avg, 3);
            Assert.Equal(1u, ch1.nodatanum_pu32);
            Assert.Equal(1, ch1.alarm_flag_high);     // 2 samples over 8 = 600 s, the delay
            Assert.Equal(0, ch1.alarm_flag_low);
            // MKT is compared only to 2 decimal places.
            Assert.Equal(6.82f, ch1.mkt, 2);
            Assert.Equal(3, device.list_mark.Single().Key);
        }

        [Fact]
        public void DeviceSummaryShowsTheLoggersParameters()
        {
            LoggerFile.Plug(string.Format(LoggerFile.TwoChannels, "101"));
            Load();
            Ui.Run(() =>
            {
                var summary = new usiBase();
                // Reads private LabelText fields of usiBase by name. Renaming one of those fields
                // breaks this test.
                string Value(string name) => ((LabelText)typeof(usiBase).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(summary)).Value;
                Assert.StartsWith("TS101", Value("ltxtSerialId"));
                Assert.Equal("00:05:00", Value("ltxtInterval"));
                Assert.Equal("10M", Value("ltxtStartDelay"));
                Assert.Equal("6", Value("ltxtDataSum"));
            });
        }
    }
}
