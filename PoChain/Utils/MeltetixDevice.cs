/*
 * Reads a recorder's configuration, summary and per-channel readings through SCSI calls into a
 * MeltetixDevice, and SR.DeviceInfo holds a shared instance. LoadDeviceInfo works in a fixed
 * order: product id, format, settings, summary, then each channel's settings, raw data, statistics
 * and MKT. The order matters because buffer sizes and timestamps depend on the sample count,
 * interval and start time read earlier. It replaces every collection first, so each call
 * overwrites the previous load instead of adding to it. Readings end up in time_data, keyed by
 * timestamp text and holding (channel, value) pairs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Meltetix.API;
using Meltetix.Foundation;

namespace Meltetix.Utils
{
    /// <summary>
    /// 当前使用的设备
    /// </summary>
    public static class SR
    {
        /// <summary>
        /// Created eagerly, so it is not null unless someone assigns null. Its fields keep their
        /// defaults until LoadDeviceInfo runs on it.
        /// </summary>
        public static MeltetixDevice DeviceInfo { get; set; } = new MeltetixDevice();
    }

    /// <summary>
    /// 记录仪信息(经SCSI读取)
    /// </summary>
    public class MeltetixDevice
    {
        public class Channel
        {
            /// <summary>
            /// The 1-based channel number passed to the SCSI calls and used as the first item of
            /// each time_data tuple.
            /// </summary>
            public int chno;
            public string channel_name = string.Empty;
            public string unit_name = string.Empty;
            public byte sensor_location;
            public float alarmlimit_high;
            public float alarmlimit_low;
            public uint alarmdelay_high;
            public uint alarmdelay_low;
            public byte alarmtype_high;
            public byte alarmtype_low;
            public channel_set_stru channel_set;
            /// <summary>
            /// The fields from max down to alarm_flag_low are filled by SCSI.Get_datadetails
            /// through ref arguments. They, alarm_count and mkt stay zero for a channel whose data
            /// is empty or fails to read.
            /// </summary>
            public float max;
            public float min;
            public float avg;
            public uint nodatanum_pu32;
            public uint high_timeofviolations;
            public uint low_timeofviolations;
            public uint high_nosofviolations;
            public uint low_nosofviolations;
            public uint alarm_first_location_high;
            public uint alarm_first_location_low;
            public byte alarm_flag_high;
            public byte alarm_flag_low;
            public int alarm_count;
            public float mkt;
        }

        public sum_format_stru sum_format;
        public sum_set_stru sum_set;
        public uint sample_interval;
        public uint start_delay;
        public byte start_mode;
        public byte stop_mode;
        public ushort version_number;
        public double fw_ver;
        public sbyte time_zoneh;
        public byte time_zonem;
        public byte[] device_status;
        public byte bat_status;
        public DateTime start_time;
        public DateTime last_time;
        public TimeSpan elapsed_time;
        public uint sample_points;
        public uint sample_points_max;
        public byte _file_type_pu8;
        /// <summary>
        /// Holds one array per channel whose data was read, in channel order. Channels that fail
        /// are skipped, so an index here need not equal chno - 1.
        /// </summary>
        public List<byte[]> list_data = new List<byte[]>();
        /// <summary>
        /// Keys are timestamps formatted as yyyy-MM-dd HH:mm:ss, and each list holds (channel
        /// number, scaled value) pairs for that sample time.
        /// </summary>
        public Dictionary<string, List<Tuple<int, float>>> time_data = new Dictionary<string, List<Tuple<int, float>>>();
        /// <summary>
        /// Pairs each mark location with start_time, so every mark gets the same time rather than
        /// one of its own.
        /// </summary>
        public List<KeyValuePair<int, DateTime>> list_mark = new List<KeyValuePair<int, DateTime>>();
        public List<Channel> Channels = new List<Channel>();

        public void LoadDeviceInfo()
        {
            StructModel sm = StructModel.Instance();
            STRUCT_DEVSTA devsta = sm.STRUCT_DEVSTA;
            // The collections are replaced rather than cleared, so a collection obtained from an
            // earlier load keeps its old contents.
            list_data = new List<byte[]>();
            time_data = new Dictionary<string, List<Tuple<int, float>>>();
            list_mark = new List<KeyValuePair<int, DateTime>>();
            Channels = new List<Channel>();

            uint devproid = 0;
            SCSI.Get_devproid(ref devproid, devsta);
            sm.Devproid_pu32 = devproid;

            STRUCT_SETFORMAT format = new STRUCT_SETFORMAT();
            SCSI.Get_format(ref format, devsta);
            // Model, serial number and website are decoded from device byte arrays as ASCII, while
            // channel names and units further down use Unicode.
            sum_format = new sum_format_stru
            {
                Model_no_s = Common.Text(format.model_no_pu8, Encoding.ASCII),
                Sn_s = Common.Text(format.sn_pu8, Encoding.ASCII),
                Website_s = Common.Text(format.website_pu8, Encoding.ASCII),
                use_times_uc = format.use_times_u8
            };

            STRUCT_SETSUM_M m = new STRUCT_SETSUM_M();
            SCSI.Get_setsum_m(ref m, devsta);
            sum_set = new sum_set_stru
            {
                Title_s = Common.Text(m.Title_pu8, Encoding.ASCII),
                Trip_no_s = Common.Text(m.Trip_no_pu8, Encoding.ASCII),
                Trip_des_s = Common.Text(m.Trip_des_pu8, Encoding.ASCII),
                sample_interval_ul = m.Sample_interval_u32,
                start_delay_ul = m.Start_delay_u32,
                file_output_type_stru = new fileoutputtype_stru { txt = m.File_type_s.Txt, xls = m.File_type_s.Xls, pdf = m.File_type_s.Pdf, dlg = m.File_type_s.Dlg, csv = m.File_type_s.Csv },
                lcd_onoff_b = m.Lcd_onoff_u8,
                key_stop_b = m.Key_stop_u8,
                restart_enable_b = m.Restart_enable_u8,
                sys_time = new timestamp_stru { year = m.Sys_time_s.Year, month = m.Sys_time_s.Month, day = m.Sys_time_s.Day, hour = m.Sys_time_s.Hour, minute = m.Sys_time_s.Minute, second = m.Sys_time_s.Second },
                time_zoneh_sc = m.Time_zoneh_s8,
                time_zonem_uc = m.Time_zonem_u8
            };
            sample_interval = m.Sample_interval_u32;
            start_delay = m.Start_delay_u32;
            time_zoneh = m.Time_zoneh_s8;
            time_zonem = m.Time_zonem_u8;
            version_number = m.firmware_ver_u16;
            // The firmware version is stored in tenths: a raw 123 gives fw_ver 12.3, while
            // version_number keeps 123.
            fw_ver = m.firmware_ver_u16 / 10.0;
            sample_points_max = m.log_points_max_u32;
            // Gives 2 when both PDF and XLS are on, 1 when only XLS is on, and 0 otherwise, so PDF
            // alone also gives 0.
            _file_type_pu8 = (byte)(m.File_type_s.Pdf != 0 && m.File_type_s.Xls != 0 ? 2 : m.File_type_s.Xls != 0 ? 1 : 0);

            STRUCT_GETSUM s = new STRUCT_GETSUM();
            SCSI.Get_getsum(ref s, devsta);
            sample_points = s.sample_points_u32;
            device_status = s.device_sta_pu8;
            bat_status = s.batsta_u8;
            start_mode = s.startmode_u8;
            // A stop mode of 255 is stored as 0; every other value is kept as is.
            stop_mode = s.stopmode_u8 == 255 ? (byte)0 : s.stopmode_u8;
            elapsed_time = new TimeSpan((int)s.elapsed_time_s.Day, s.elapsed_time_s.Hour, s.elapsed_time_s.Minute, s.elapsed_time_s.Second);
            // Both times stay at default(DateTime) when there are no samples, and time_data and
            // list_mark then stay empty.
            start_time = last_time = default(DateTime);
            if (sample_points != 0)
            {
                start_time = Time(s.start_time_s);
                last_time = Time(s.stop_time_s);
                // Stops at mark_points_u32 or at the array length, whichever comes first, so a
                // count larger than the array cannot index past its end.
                for (int i = 0; i < s.mark_points_u32 && i < s.mark_location_pu32.Length; i++)
                {
                    list_mark.Add(new KeyValuePair<int, DateTime>((int)s.mark_location_pu32[i], start_time));
                }
                // Creates one empty list per sample time, so the channel loop can append without
                // checking for the key. With interval 60 and 3 samples starting at 08:00:00, the
                // keys end in 08:00:00, 08:01:00 and 08:02:00. An interval of 0 puts every sample
                // on one key.
                for (uint k = 0; k < sample_points; k++)
                {
                    time_data[start_time.AddSeconds((double)k * sample_interval).ToString("yyyy-MM-dd HH:mm:ss")] = new List<Tuple<int, float>>();
                }
            }

            // Channels are numbered from 1 up to the device's channel count, and a count of 0
            // leaves Channels empty.
            for (byte ch = 1; ch <= devsta.Mdevchnnum_u8; ch++)
            {
                STRUCT_SETCHN c = new STRUCT_SETCHN();
                SCSI.Get_setchn(ch, ref c, devsta);
                Channel channel = new Channel
                {
                    chno = ch,
                    channel_name = Common.Text(c.channel_name_wc, Encoding.Unicode),
                    unit_name = Common.Text(c.channel_unitname_wc, Encoding.Unicode),
                    sensor_location = c.sensor_location_u8,
                    alarmlimit_high = c.alarmlimit_high_f,
                    alarmlimit_low = c.alarmlimit_low_f,
                    alarmdelay_high = c.alarmdelay_high_u32,
                    alarmdelay_low = c.alarmdelay_low_u32,
                    alarmtype_high = c.alarmtype_high_u8,
                    alarmtype_low = c.alarmtype_low_u8,
                    channel_set = new channel_set_stru
                    {
                        sensor_location_uc = c.sensor_location_u8,
                        unit_sub_uc = c.sub_unit_u8,
                        alarmlimit_high_f = c.alarmlimit_high_f,
                        alarmlimit_low_f = c.alarmlimit_low_f,
                        alarmdelay_high_ul = c.alarmdelay_high_u32,
                        alarmdelay_low_ul = c.alarmdelay_low_u32,
                        alarmtype_high_uc = c.alarmtype_high_u8,
                        alarmtype_low_uc = c.alarmtype_low_u8
                    }
                };
                // The channel is added before its data is read, so a channel without readable data
                // is still listed with its settings and zero statistics.
                Channels.Add(channel);

                ushort len = 0, mul = 0;
                SCSI.Get_datalength(ch, ref len, devsta);
                SCSI.Get_datamul(ch, ref mul, devsta);
                // The buffer holds the sample count times the bytes per sample: 100 samples at 2
                // bytes each need 200 bytes.
                byte[] data = new byte[sample_points * len];
                // Skipping here also keeps the time_data lookup below safe: with no samples no
                // keys were created, and this path never reaches the lookup.
                if (data.Length == 0 || !ReadData(ch, data, devsta))
                {
                    continue;
                }
                list_data.Add(data);
                SCSI.Get_datadetails(sample_points, sample_interval, c.alarmlimit_high_f, c.alarmlimit_low_f, c.alarmdelay_high_u32, c.alarmdelay_low_u32,
                    c.alarmtype_high_u8, c.alarmtype_low_u8, data, len, mul, ref channel.max, ref channel.min, ref channel.avg, ref channel.nodatanum_pu32,
                    ref channel.high_timeofviolations, ref channel.low_timeofviolations, ref channel.high_nosofviolations, ref channel.low_nosofviolations,
                    ref channel.alarm_first_location_high, ref channel.alarm_first_location_low, ref channel.alarm_flag_high, ref channel.alarm_flag_low);
                // Total violations are high plus low, cast from uint to int.
                channel.alarm_count = (int)(channel.high_nosofviolations + channel.low_nosofviolations);
                SCSI.Get_getchnmkt(ch, c.main_unit_u8, c.sub_unit_u8, sample_points, ref channel.mkt, devsta);

                for (int k = 0; k < sample_points; k++)
                {
                    // A sample is read as signed 8-bit when len is 1, signed 32-bit when len is 4,
                    // and signed 16-bit otherwise, starting at byte k * len in the machine's byte
                    // order. With len 2, sample 2 comes from bytes 4 and 5.
                    int raw = len == 1 ? (sbyte)data[k] : len == 4 ? BitConverter.ToInt32(data, k * 4) : BitConverter.ToInt16(data, k * len);
                    // Raw values 10000 and 4821 pass through unscaled, and all others are divided
                    // by mul, with a mul of 0 treated as 1. For example, raw 2345 with mul 100
                    // gives 23.45.
                    float value = raw == 10000 || raw == 4821 ? raw : (float)raw / (mul == 0 ? 1 : mul);
                    // Uses the indexer, so the key must already exist. It does, because the same
                    // start_time, interval and format built the keys above.
                    time_data[start_time.AddSeconds((double)k * sample_interval).ToString("yyyy-MM-dd HH:mm:ss")].Add(Tuple.Create((int)ch, value));
                }
            }
        }

        private static bool ReadData(byte ch, byte[] data, STRUCT_DEVSTA devsta)
        {
            // The unmanaged buffer matches the array size and is freed in finally whether the read
            // succeeds, fails or throws.
            IntPtr p = Marshal.AllocHGlobal(data.Length);
            try
            {
                if (!SCSI.Get_data(ch, 0, p, (uint)data.Length, devsta))
                {
                    return false;
                }
                Marshal.Copy(p, data, 0, data.Length);
                return true;
            }
            finally
            {
                Marshal.FreeHGlobal(p);
            }
        }

        private static DateTime Time(STRUCT_TIMESTAMP1 t)
        {
            // Device years count from 1980, so a stored n becomes year 1980 + n. Out-of-range
            // parts make the DateTime constructor throw.
            return new DateTime(t.Year + 1980, t.Month, t.Day, t.Hour, t.Minute, t.Second);
        }
    }
}
