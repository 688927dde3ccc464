using System.Runtime.InteropServices;

namespace Meltetix.API
{
    //设备状态信息
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct STRUCT_DEVSTA
    {
        //设备物理形态位;0 --b8;1---b16
        public byte Mdevbits_u8;
        //机器通道数目，b16 4通道，b8 2通道
        public byte Mdevchnnum_u8;
        //设备初始化状态寄存器   1代表已经初始化，0：没有初始化  bit:7-4 b8 ch1-ch4; bit:3-0 b16 ch1-ch4
        public byte Mdevinitsta_u8;

        //通信地址
        public byte Mdevaddrindex_u8;

        //存储器名称
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] Mdevname_au8;
    };
}
