/*
 * Elapsed time as a 32-bit day count plus hours, minutes and seconds; Rev pads it to 8 bytes.
 */
using System.Runtime.InteropServices;

namespace Meltetix.API
{
    //时间串
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct STRUCT_TIMEDAY
    {
        public uint Day;
        public byte Hour;
        public byte Minute;
        public byte Second;
        public byte Rev;
    }
}
