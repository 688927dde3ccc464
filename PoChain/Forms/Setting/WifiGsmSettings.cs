/*
 * Settings page shared by WIFI and GPRS loggers: the constructor checks the device product id on
 * the shared StructModel and builds either the GSM group or the WIFI group, never both.
 * ReadSettings and WriteSettings branch on the same flag, reading or writing the base settings
 * first and then the matching device block. The owfi and ogsm structs persist between a read and a
 * write, so fields with no control keep their last read values. Phone numbers are fixed 20-char
 * arrays handled by GetChars and SetChars; WIFI strings are byte arrays decoded with
 * Foundation.Common.Text.
 */
using System.Text;
using System.Windows.Forms;

using Meltetix.API;

namespace Meltetix.Forms.Setting
{
    /// <summary>
    /// WIFI(1003/1100) / GPRS(1004) 记录仪设置：基本设置 + WIFI 或 GSM
    /// </summary>
    public class WifiGsmSettings : Base
    {
        /// <summary>
        /// True only for product id 1004; controls of the other branch stay null, so every use must
        /// check this flag first.
        /// </summary>
        private readonly bool gsm;
        private STRUCT_SETSUM_OWFI owfi;
        private STRUCT_SETSUM_OGSM ogsm;
        private readonly CheckBox chkWifi, chkGsm;
        private readonly TextBox txtSsid, txtWifiPsw, txtMac, txtAccount, txtServer;
        private readonly NumericUpDown numPort, numSync;
        private readonly Label lblIdFlag;
        private readonly TextBox[] txtPhones = new TextBox[3];
        private readonly CheckBox[] chkPhoneAlarms = new CheckBox[3];

        /// <param name="password">已校验的设备密码</param>
        public WifiGsmSettings(string password)
        {
            var sm = StructModel.Instance();
            sm.PassWord = password;
            gsm = sm.Devproid_pu32 == 1004;
            if (gsm)
            {
                var tlp = AddGroup("grpGsm");
                chkGsm = AddCheck(tlp, "chkGsm");
                tlp.SetColumnSpan(chkGsm, 4);
                for (int i = 0; i < 3; i++)
                {
                    // Each phone box allows 19 characters, so the 20-char array written by
                    // SetChars always ends with at least one NUL.
                    txtPhones[i] = AddField(tlp, "ContactTelphone", new TextBox { Name = "txtPhone" + (i + 1), MaxLength = 19, Width = 200 }, " " + (i + 1));
                    chkPhoneAlarms[i] = AddCheck(tlp, "chkisAlarm");
                }
            }
            else
            {
                var tlp = AddGroup("WIFI");
                chkWifi = AddCheck(tlp, "chkWifi");
                lblIdFlag = AddField(tlp, "status", new Label { Name = "lblIdFlag", AutoSize = true });
                txtSsid = AddField(tlp, "lblSsid", new TextBox { Name = "txtSsid", MaxLength = 31, Width = 200 });
                txtWifiPsw = AddField(tlp, "lblWifiPsw", new TextBox { Name = "txtWifiPsw", MaxLength = 15, Width = 200 });
                txtMac = AddField(tlp, "MacAddress", new TextBox { Name = "txtMac", ReadOnly = true, Width = 200 });
                txtAccount = AddField(tlp, "OnlineUsername", new TextBox { Name = "txtAccount", MaxLength = 15, Width = 200 });
                txtServer = AddField(tlp, "address", new TextBox { Name = "txtServer", MaxLength = 15, Width = 200 });
                numPort = AddField(tlp, "lb_emailPort", Number(0, 65535, 0, "numPort"));
                numSync = AddField(tlp, "SyncTime", Number(0, 65535, 0, "numSync"), " (min)");
            }
        }

        protected override bool ReadSettings()
        {
            if (!base.ReadSettings())
            {
                return false;
            }
            if (gsm)
            {
                if (!SCSI.Get_setsum_ogsm(ref ogsm, Devsta))
                {
                    return false;
                }
                // The device flag disables GSM, so the check box shows its inverse: 0 means
                // enabled.
                chkGsm.Checked = ogsm.Gsmdisable_ctl_u8 == 0;
                txtPhones[0].Text = GetChars(ogsm.phonenum1_str);
                txtPhones[1].Text = GetChars(ogsm.phonenum2_str);
                txtPhones[2].Text = GetChars(ogsm.phonenum3_str);
                chkPhoneAlarms[0].Checked = ogsm.phone1alarmctl_u8 != 0;
                chkPhoneAlarms[1].Checked = ogsm.phone2alarmctl_u8 != 0;
                chkPhoneAlarms[2].Checked = ogsm.phone3alarmctl_u8 != 0;
                return true;
            }
            uint idflag = 0;
            // Both the WIFI block and the id flag must be read; the flag is shown as a raw number
            // in lblIdFlag.
            if (!SCSI.Get_setsum_owfi(ref owfi, Devsta) || !SCSI.Get_idflag_owfi(ref idflag, Devsta))
            {
                return false;
            }
            lblIdFlag.Text = idflag.ToString();
            chkWifi.Checked = owfi.Wifienablectl_u8 != 0;
            txtSsid.Text = Foundation.Common.Text(owfi.wifiname, Encoding.Default);
            txtWifiPsw.Text = Foundation.Common.Text(owfi.wifipsw, Encoding.Default);
            // The MAC address is display only; WriteSettings never assigns wifimac_addr, so the
            // value read here is sent back unchanged.
            txtMac.Text = Foundation.Common.Text(owfi.wifimac_addr, Encoding.Default);
            txtAccount.Text = Foundation.Common.Text(owfi.accountid, Encoding.Default);
            txtServer.Text = Foundation.Common.Text(owfi.server_addr, Encoding.Default);
            numPort.Value = owfi.server_port;
            numSync.Value = owfi.wifi_synctime_u16;
            return true;
        }

        protected override bool WriteSettings()
        {
            if (!base.WriteSettings())
            {
                return false;
            }
            if (gsm)
            {
                ogsm.Gsmdisable_ctl_u8 = (byte)(chkGsm.Checked ? 0 : 1);
                ogsm.phonenum1_str = SetChars(txtPhones[0].Text);
                ogsm.phonenum2_str = SetChars(txtPhones[1].Text);
                ogsm.phonenum3_str = SetChars(txtPhones[2].Text);
                ogsm.phone1alarmctl_u8 = (byte)(chkPhoneAlarms[0].Checked ? 1 : 0);
                ogsm.phone2alarmctl_u8 = (byte)(chkPhoneAlarms[1].Checked ? 1 : 0);
                ogsm.phone3alarmctl_u8 = (byte)(chkPhoneAlarms[2].Checked ? 1 : 0);
                // The end call is made only when the block write succeeds, because && stops at the
                // first false.
                return SCSI.Set_setsum_ogsm(ref ogsm, Devsta) && SCSI.Set_setogsm_end(Devsta);
            }
            owfi.Wifienablectl_u8 = (byte)(chkWifi.Checked ? 1 : 0);
            // Each buffer size passed is one more than the matching box's MaxLength (31/32,
            // 15/16).
            owfi.wifiname = SetText(txtSsid.Text, 32, Encoding.Default);
            owfi.wifipsw = SetText(txtWifiPsw.Text, 16, Encoding.Default);
            owfi.accountid = SetText(txtAccount.Text, 16, Encoding.Default);
            owfi.server_addr = SetText(txtServer.Text, 16, Encoding.Default);
            owfi.server_port = (ushort)numPort.Value;
            owfi.wifi_synctime_u16 = (ushort)numSync.Value;
            return SCSI.Set_setsum_owfi(ref owfi, Devsta) && SCSI.Set_setowfi_end(Devsta);
        }

        private static string GetChars(char[] chars)
        {
            // Cuts at the first NUL; for example 'A','B','\0','X' gives "AB". A null array gives
            // an empty string.
            return chars == null ? string.Empty : new string(chars).Split('\0')[0];
        }

        private static char[] SetChars(string text)
        {
            // Pads with NULs then cuts to 20, so the result is always exactly 20 chars: "12345"
            // becomes 5 digits plus 15 NULs, and longer text loses everything past the 20th char.
            return text.PadRight(20, '\0').Substring(0, 20).ToCharArray();
        }
    }
}
