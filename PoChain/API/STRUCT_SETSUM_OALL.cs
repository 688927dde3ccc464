using System.Runtime.InteropServices;

namespace Meltetix.API
{
    //启动停止和报表
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct STRUCT_SETSUM_OALL
    {
        public byte Prbseparated_u8; //	检测单位分离状态     1代表分离 0代表不分离
        public byte Pdfdatactl_u8; //	pdf中是否有数据     0x01代表有pdf数据 ，0代表无
        public byte Nodatactl_u8; //	记录丢失数据的时候，是否采用空数据0x01代表采用，0x00代表不采用
        public byte Big_memory_u8; //	记录器是否采用大容量模式 0x00代表64K模式    0x01 代表1Mbytes 模式

        /// <summary>
        /// The four flag bytes above put this timestamp at offset 4. The two ushort fields follow,
        /// for a total of 16 bytes.
        /// </summary>
        public STRUCT_TIMESTAMP1 Start_attime_s; //	简易启动模式才有用

        public ushort bkl_time_u16; //背光保持时间
        public ushort beepalarm_time_u16; //蜂鸣器报警保持时间
    }
}
