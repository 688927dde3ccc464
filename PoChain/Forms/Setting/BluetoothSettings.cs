/*
 * Settings page for the Bluetooth logger: adds a Bluetooth group with enable, sleep and wake-time
 * controls, and maps them to and from the STRUCT_SETSUM_OBLE block alongside the base settings.
 */
using System.Windows.Forms;

using Meltetix.API;

namespace Meltetix.Forms.Setting
{
    /// <summary>
    /// 蓝牙记录仪设置（1026-1030）：基本设置 + 蓝牙
    /// </summary>
    public class BluetoothSettings : Base
    {
        /// <summary>
        /// Kept from ReadSettings to WriteSettings, so any fields not set from the controls go back
        /// to the device as last read.
        /// </summary>
        private STRUCT_SETSUM_OBLE oble;
        private readonly CheckBox chkBleEnable, chkBleSleep;
        private readonly NumericUpDown numBleWake;

        public BluetoothSettings()
        {
            var tlp = AddGroup("Bluetooth");
            chkBleEnable = AddCheck(tlp, "chkBleEnable");
            chkBleSleep = AddCheck(tlp, "DeviceSleep");
            numBleWake = AddField(tlp, "label59", Number(0, 255, 0, "numBleWake"));
        }

        protected override bool ReadSettings()
        {
            // Base settings are read first; if they fail, the Bluetooth block is not fetched.
            if (!base.ReadSettings() || !SCSI.Get_setsum_oble(ref oble, Devsta))
            {
                return false;
            }
            chkBleEnable.Checked = oble.Bleenablectl_u8 != 0;
            chkBleSleep.Checked = oble.Blesleepctl_u8 != 0;
            numBleWake.Value = oble.Blewaketime_u8;
            return true;
        }

        protected override bool WriteSettings()
        {
            oble.Bleenablectl_u8 = (byte)(chkBleEnable.Checked ? 1 : 0);
            oble.Blesleepctl_u8 = (byte)(chkBleSleep.Checked ? 1 : 0);
            oble.Blewaketime_u8 = (byte)numBleWake.Value;
            return base.WriteSettings() && SCSI.Set_setsum_oble(ref oble, Devsta);
        }
    }
}
