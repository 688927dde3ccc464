/*
 * Wi-Fi settings exchanged through SCSI.Get_setsum_owfi and Set_setsum_owfi. Each array takes
 * exactly its SizeConst bytes inline, so the record is 120 bytes, with rev0 aligning the text at
 * offset 4 and server_port at 116.
 */
using System.Runtime.InteropServices;

namespace Meltetix.API
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct STRUCT_SETSUM_OWFI
    {
        public ushort wifi_synctime_u16; //单位分钟

        public byte Wifienablectl_u8;
        public byte rev0;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] wifiname;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] wifipsw;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] wifimac_addr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] accountid;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] server_addr;
        public ushort server_port;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] rev1;
    }
}
