/*
 * Six date and time bytes plus two in Rev; it is embedded in the settings and summary structs and
 * passed by ref to SCSI.Get_cnvlocaltime.
 */
using System.Runtime.InteropServices;

namespace Meltetix.API
{
    // system timestamp 1,length:8
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct STRUCT_TIMESTAMP1
    {
        public byte Year;
        public byte Month;
        public byte Day;
        public byte Hour;
        public byte Minute;
        public byte Second;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] Rev;
    }
}
