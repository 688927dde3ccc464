/*
 * Eight single-byte date and time fields, the same size as STRUCT_TIMESTAMP1 but with week_u8 and
 * tformat_u8 where that struct has Rev.
 */
using System.Runtime.InteropServices;

namespace Meltetix.API
{
    // system timestamp,length:8
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct  STRUCT_TIMESTAMP
    {
        public byte year_u8;
        public byte month_u8;
        public byte day_u8;
        public byte hour_u8;
        public byte min_u8;
        public byte sec_u8;
        public byte week_u8;
        public byte tformat_u8;
    }
}
