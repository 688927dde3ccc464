/*
 * Per-channel settings passed with a channel number to SCSI.Get_setchn and Set_setchn. The name
 * and unit arrays fill 44 bytes, and rev1 brings the four single-byte fields to 48, so the floats
 * and uints start 4-byte aligned and the whole record is 68 bytes.
 */
using System.Runtime.InteropServices;

namespace Meltetix.API
{
    //强制渠道0~3设定
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct STRUCT_SETCHN
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] channel_name_wc;	//通道用户自定义名称

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public byte[] channel_unitname_wc; //用户自定义单位

        public byte sensor_location_u8;	//传感器位置
        public byte main_unit_u8;		//主单位种类
        public byte sub_unit_u8;		//副单位种类
        public byte rev1;   //对齐
        public float alarmlimit_high_f;	//高限报警阀
        public float alarmlimit_low_f;	    //低限报警阀
        public uint alarmdelay_high_u32;	//高限报警限制时间
        public uint alarmdelay_low_u32;	    //低限报警限制时间
        public byte alarmtype_high_u8;	//高限报警方式
        public byte alarmtype_low_u8;	//低限报警方式
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] rev2;	//保留位
    }
}
