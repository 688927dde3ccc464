/*
 * Daily summary filled through SCSI.Get_getsum. The start time, stop time and elapsed time take 8
 * bytes each, followed by 16 status bytes, state bytes, a sample count and a fixed table of six
 * mark positions.
 */
using System.Runtime.InteropServices;

namespace Meltetix.API
{
    //通过获取每天摘要
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct STRUCT_GETSUM
    {
        public STRUCT_TIMESTAMP1 start_time_s;		//开始时间
        public STRUCT_TIMESTAMP1 stop_time_s;		//停止时间
        public STRUCT_TIMEDAY elapsed_time_s;	//己记录时间

        //设备状态
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] device_sta_pu8;

        public byte batsta_u8;			//电池状态
        public byte recsta_u8;			//记录状态
        public byte startmode_u8;		//启动模式
        public byte stopmode_u8;		//停止模式

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] rev;	//保积位

        //采样点信息

        public uint sample_points_u32;		//采样点总数量

        /// <summary>
        /// The table below always holds six slots, whatever this count says.
        /// </summary>
        public uint mark_points_u32;		//标记点数


        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public uint[] mark_location_pu32;	//存放标记位置
    }
}
