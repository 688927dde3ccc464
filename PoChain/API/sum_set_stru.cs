/*
 * Declares settings layouts exchanged as raw structs: the main sum_set_stru record plus file-type,
 * timestamp, channel and device-status records. sum_set_stru exposes its three text arrays as
 * string properties that decode UTF-8 up to the first NUL and store ASCII, always leaving the last
 * byte of each array zero. Only fields count toward the marshalled layout; the properties placed
 * among them add nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;


namespace Meltetix.API
{

    #region 结构体定义

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct sum_set_stru
    {
        /// <summary>
        /// The fields come to 100 bytes: 32 + 12 + 32 bytes of text, the two uints at offsets 76
        /// and 80, the 5-byte file-type record at 84, three bytes, the 6-byte timestamp at 92, then
        /// the two time-zone bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        private byte[] title_s;

        public string Title_s
        {
            get
            {
                if (title_s == null)
                    title_s = new byte[32];
                string retrunString = Encoding.UTF8.GetString(title_s);
                try
                {
                    return retrunString.Split('\0')[0];
                }
                catch (Exception)
                {
                    return string.Empty;
                }

            }
            set
            {
                if (title_s == null)
                    title_s = new byte[32];
                Array.Clear(title_s, 0, title_s.Length);
                byte[] asciiBytes = Encoding.ASCII.GetBytes(value);
                // The copy stops one byte short of the array, so after the clear a NUL always
                // remains at the end: a 40-character title keeps its first 31 bytes, and byte 31
                // stays 0.
                Array.Copy(asciiBytes, title_s, Math.Min(asciiBytes.Length, title_s.Length - 1));
            }
        }

        /// <summary>
        /// Declared between the other two text arrays, so the trip number occupies offsets 32 to
        /// 43, even though the Trip_no_s property comes later in the source.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public byte[] trip_no_s;

        //trip description
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        private byte[] trip_des_s;

        public string Trip_des_s
        {
            get
            {
                if (trip_des_s == null)
                    trip_des_s = new byte[32];
                string retrunString = Encoding.UTF8.GetString(trip_des_s);
                try
                {
                    return retrunString.Split('\0')[0];
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
            set
            {
                if (trip_des_s == null)
                    trip_des_s = new byte[32];
                Array.Clear(trip_des_s, 0, trip_des_s.Length);
                byte[] asciiBytes = Encoding.ASCII.GetBytes(value);
                Array.Copy(asciiBytes, trip_des_s, Math.Min(asciiBytes.Length, trip_des_s.Length - 1));
            }
        }

        public string Trip_no_s
        {
            get
            {
                if (trip_no_s == null)
                    trip_no_s = new byte[12];

                try
                {
                    string retrunString = Encoding.UTF8.GetString(trip_no_s);
                    return retrunString.Split('\0')[0];
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
            set
            {
                if (trip_no_s == null)
                    trip_no_s = new byte[12];
                Array.Clear(trip_no_s, 0, trip_no_s.Length);
                // A null value makes Encoding.ASCII.GetBytes throw ArgumentNullException after the
                // array has already been cleared.
                byte[] asciiBytes = Encoding.ASCII.GetBytes(value);
                Array.Copy(asciiBytes, trip_no_s, Math.Min(asciiBytes.Length, trip_no_s.Length - 1));
            }
        }

        public uint sample_interval_ul;
        public uint start_delay_ul;

        //record type
        public fileoutputtype_stru file_output_type_stru;
        public byte lcd_onoff_b;
        public byte key_stop_b;
        public byte restart_enable_b;
        [MarshalAs(UnmanagedType.Struct)] public timestamp_stru sys_time;
        public sbyte time_zoneh_sc;
        public byte time_zonem_uc;
    }

    /// <summary>
    /// Five flag bytes with no spare bytes, unlike the eight of STRUCT_FILETYPE.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct fileoutputtype_stru
    {
        public byte txt;
        public byte xls;
        public byte pdf;
        public byte dlg;
        public byte csv;
    }
    /// <summary>
    /// Six bytes with nothing after the seconds, so it is two bytes shorter than STRUCT_TIMESTAMP1.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct timestamp_stru
    {
        public byte year;
        public byte month;
        public byte day;
        public byte hour;
        public byte minute;
        public byte second;
    }
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct channel_set_stru
    {
        /// <summary>
        /// Sequential layout pads two bytes after unit_sub_uc so alarmlimit_high_f lands at offset
        /// 4, and the record rounds up to 24 bytes.
        /// </summary>
        public byte sensor_location_uc;
        public byte unit_sub_uc;
        public float alarmlimit_high_f;
        public float alarmlimit_low_f;
        public uint alarmdelay_high_ul;
        public uint alarmdelay_low_ul;
        public byte alarmtype_high_uc;
        public byte alarmtype_low_uc;
    }
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct device_status_stru
    {
        public byte general_reset_times_uc;
        public byte poweron_reset_times_uc;
        public byte usb_inserted_times_uc;
        public byte key_longpress_times_uc;
        public byte restart_times_uc;
        public byte restop_times_uc;
        public byte watchdogreset_times_uc;
    }
    #endregion
}
