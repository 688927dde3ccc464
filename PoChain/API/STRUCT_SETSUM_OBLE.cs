/*
 * Four-byte Bluetooth settings block for SCSI.Get_setsum_oble and Set_setsum_oble; Rev fills the
 * fourth byte.
 */
using System.Runtime.InteropServices;

namespace Meltetix.API
{
    //ble的建立
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct STRUCT_SETSUM_OBLE
    {
        public byte Blesleepctl_u8; //蓝牙是否可以进入睡眠的开关状态
        public byte Blewaketime_u8; //从睡眠到唤醒的时间

        public byte Bleenablectl_u8; //本固件是否支持蓝牙模块的固件
        public byte Rev;
    }
}
