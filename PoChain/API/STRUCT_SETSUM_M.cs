using System.Runtime.InteropServices;

namespace Meltetix.API
{
    //macro settings，宏设置
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct STRUCT_SETSUM_M	//基本设置
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] Title_pu8;	//测量标题

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] Trip_des_pu8;	//测量对象描述

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public byte[] Trip_no_pu8;		//trip number  测量对象编号
        public ushort firmware_ver_u16; //2byte

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] rev1;//对齐
        public uint log_points_max_u32;		//储存点数
        public uint Sample_interval_u32;	//采样间隔
        public uint Start_delay_u32;		//开始延时

        public byte Lcd_onoff_u8;			//lcd 开关
        public byte Startrec_mode_u8;	    //记录启动模式
        public byte Restart_enable_u8;		//重新开始使能
        public byte Key_stop_u8;			//按键使能

        //文件格式
        public STRUCT_FILETYPE File_type_s;

        //记录启动时间 
        public STRUCT_TIMESTAMP1 Sys_time_s;

        /// <summary>
        /// Signed, so hour offsets west of zero can be stored; the range is -128 to 127.
        /// </summary>
        public sbyte Time_zoneh_s8;	//时区
        public byte Time_zonem_u8;	//时区详细信息

        /// <summary>
        /// Rev brings the total to 116 bytes, a multiple of 4.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] Rev;	//保留位 补齐4字节
    }
}
