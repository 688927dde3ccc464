/*
 * Live readings filled by SCSI.Get_actdata for two channels; the two spare bytes after each unit
 * pair keep every int reading on a 4-byte boundary, at offsets 12 and 20.
 */
using System.Runtime.InteropServices;

namespace Meltetix.API
{

    //实时数据
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct STRUCT_ACTDATA
    {
        public int Proid; //传入的产品id，上位机一般认为0x00000b30为大尺寸产品的pro id
        public int Chnnum; //通道数
        public byte Ch1mainunit;
        public byte Ch1subunit;
        public byte Rev1;
        public byte Rev2; //暂时不能使用盲区
        public int Ch1data; //通道1数据	,无效则0xFFFFFFFF
        public byte Ch2mainunit;
        public byte Ch2subunit;
        public byte Rev3;
        public byte Rev4; //暂时填0
        public int Ch2data; //通道2数据	,无效则0xFFFFFFFF
    }
}
