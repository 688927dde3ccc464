/*
 * A compact settings record with 16-bit alarm values; because STRUCT_TIMESTAMP1 holds only bytes,
 * sys_time_s follows start_delay_u8 directly at offset 15, and the record rounds up to 24 bytes.
 */
using System.Runtime.InteropServices;

namespace Meltetix.API
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct STRUCT_8BSETSUM
    {
        public ushort cfgflag_u16; //配置标志，如果是0x0000，0xFFFF则无效
        public byte prbmodelno_u8;
        public byte ch1subunit_u8; //主通道1的单位子类
        public ushort alarmlimit_high_u16; //上报警阀
        public ushort alarmlimit_low_u16; //下报警阀
        public ushort alarmdelay_high_u16; //上报警延时
        public ushort alarmdelay_low_u16; //下报警延时
        public ushort sample_interval_u16; //采样间隔
        public byte start_delay_u8; //开始延时
        public STRUCT_TIMESTAMP1 sys_time_s; //时钟校验
    }
}
