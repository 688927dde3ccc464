/*
 * Device identity block read and written through SCSI.Get_format and Set_format; the running
 * totals in the comments are byte offsets, and the four status bytes after the 52 bytes of text
 * make 56 in all.
 */
using System.Runtime.InteropServices;

namespace Meltetix.API
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct STRUCT_SETFORMAT
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public byte[] model_no_pu8;	//机器型号
        //12

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] sn_pu8;		//机器系列号
        //32

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] website_pu8;	//制造商或代理商网址
        //52
        public byte use_times_u8;       //使用次数

        public byte channelnum_u8;      //通道数
        public byte password_sta_u8;    //0x5559有密码，0xFF或5555 无密码
        public byte calibrate_sta_u8;  //1代表需要校准，0代表不需要校准
    }
}
