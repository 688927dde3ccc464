/*
 * One flag byte per output format plus three in Rev, making the 8 bytes embedded in
 * STRUCT_SETSUM_M.
 */
using System.Runtime.InteropServices;

namespace Meltetix.API
{
    //文件类型配置
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct STRUCT_FILETYPE
    {
        public byte Txt;
        public byte Xls;
        public byte Pdf;
        public byte Dlg;
        public byte Csv;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public byte[] Rev;
    }
}
