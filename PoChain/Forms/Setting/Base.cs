/*
 * A settings page for a connected data logger. It reads the device's format block, its main and
 * extra summary blocks, and one block per channel over SCSI, shows them in editable controls, and
 * writes edits back. Reading happens on Load; if a read fails or throws, the save button is
 * disabled and a warning is shown. Saving writes both summary blocks, then every channel, then
 * calls Set_setend. Writes start from the structures that were read, so fields this page does not
 * edit go back unchanged. Derived pages can add groups and override the read and write steps.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Meltetix.API;
using Meltetix.Forms.PassWord;

namespace Meltetix.Forms.Setting
{
    /// <summary>
    /// 设备参数设置（读取、修改、写回记录仪配置）
    /// </summary>
    public class Base : UserControl
    {
        public UpPassword.ChangePassword PasswordChange;//设备密码修改后回调

        protected STRUCT_SETFORMAT Format;
        /// <summary>
        /// Edited in place by WriteSettings, starting from the values ReadSettings stored.
        /// </summary>
        protected STRUCT_SETSUM_M SetsumM;
        /// <summary>
        /// Holds the timed start moment and is written together with SetsumM.
        /// </summary>
        protected STRUCT_SETSUM_OALL SetsumOall;
        /// <summary>
        /// One entry per device channel, where index 0 is channel 1. It starts empty, so a page
        /// that never read the device has no channels to write.
        /// </summary>
        private STRUCT_SETCHN[] channels = new STRUCT_SETCHN[0];
        /// <summary>
        /// Parallel to channels: AddChannel appends one row per channel in read order, so rows[i]
        /// edits channels[i].
        /// </summary>
        private readonly List<ChannelRow> rows = new List<ChannelRow>();
        /// <summary>
        /// Labels with a text suffix, such as " (s)". Base_Load appends the suffix after the labels
        /// are translated.
        /// </summary>
        private readonly List<KeyValuePair<Label, string>> units = new List<KeyValuePair<Label, string>>();

        private readonly FlowLayoutPanel pnlBody;
        private readonly TableLayoutPanel tlpChannels;
        private readonly Button save;
        private readonly Label lblModelSn;
        private readonly TextBox txtTitle, txtTripNo, txtTripDes;
        private readonly NumericUpDown numInterval, numStartDelay, numLcd, numZoneH, numZoneM;
        private readonly ComboBox cboStartMode;
        private readonly DateTimePicker dtpStartAt;
        private readonly CheckBox chkStopByButton, chkRestart, chkTxt, chkXls, chkPdf, chkDlg, chkCsv;

        private class ChannelRow
        {
            public TextBox ChannelName;
            public NumericUpDown High, HighDelay, Low, LowDelay;
            public ComboBox HighType, LowType, Unit, Sensor;
        }

        /// <summary>
        /// Fetched from the shared StructModel instance on every access. The read and write methods
        /// copy it into a local once per call.
        /// </summary>
        protected static STRUCT_DEVSTA Devsta => StructModel.Instance().STRUCT_DEVSTA;

        public Base()
        {
            save = new Button { Name = "save", AutoSize = true };
            save.Click += Save_Click;
            var password = new Button { Name = "FrmChangePassword", AutoSize = true };
            password.Click += Password_Click;
            var pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            pnlButtons.Controls.AddRange(new Control[] { save, password });
            pnlBody = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            Controls.Add(pnlBody);
            Controls.Add(pnlButtons);

            var tlp = AddGroup("tabPage_Settings");
            lblModelSn = AddField(tlp, "lblMode_sn", new Label { AutoSize = true });
            txtTitle = AddField(tlp, "lblReportTitle", new TextBox { Name = "txtTitle", MaxLength = 31, Width = 200 });
            txtTripNo = AddField(tlp, "lboxTravelId", new TextBox { Name = "txtTripNo", MaxLength = 11, Width = 200 });
            txtTripDes = AddField(tlp, "lblTravelDesc2", new TextBox { Name = "txtTripDes", MaxLength = 31, Width = 200 });
            // The sample interval is in seconds, from 1 up to 86400.
            numInterval = AddField(tlp, "ltxtInterval", Number(1, 86400, 0, "numInterval"), " (s)");
            // The start delay is stored on the device in seconds but edited in whole minutes.
            // 71582788 minutes times 60 is 4294967280, which still fits an unsigned 32-bit value,
            // so the write-back multiplication stays in range.
            numStartDelay = AddField(tlp, "lblstartdelay", Number(0, 71582788, 0, "numStartDelay"), " (min)");
            cboStartMode = AddField(tlp, "ltxtStartMode", new ComboBox { Name = "cboStartMode", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 });
            // There are five start modes, 0 to 4, and the item index is the value stored on the
            // device.
            for (int i = 0; i <= 4; i++)
            {
                cboStartMode.Items.Add(FormExpansion.UITextLanguage("start_mode_" + i));
            }
            dtpStartAt = AddField(tlp, "Timingstartup", new DateTimePicker { Name = "dtpStartAt", Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss", Width = 200 });
            numLcd = AddField(tlp, "lblLCD_on", Number(0, 255, 0, "numLcd"));
            var pnlZone = AddField(tlp, "ltxtTimeZone", new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(0) });
            numZoneH = Number(-12, 14, 0, "numZoneH");
            numZoneM = Number(0, 59, 0, "numZoneM");
            pnlZone.Controls.AddRange(new Control[] { numZoneH, new Label { Text = ":", AutoSize = true, Anchor = AnchorStyles.Left }, numZoneM });
            chkStopByButton = AddCheck(tlp, "chkStopByButton");
            chkRestart = AddCheck(tlp, "Multipleboot");
            var pnlFile = AddField(tlp, "lblFileext1", new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(0) });
            chkTxt = new CheckBox { Name = "chkTxt", Text = "TXT", AutoSize = true };
            chkXls = new CheckBox { Name = "chkXls", Text = "XLS", AutoSize = true };
            chkPdf = new CheckBox { Name = "chkPdf", Text = "PDF", AutoSize = true };
            chkDlg = new CheckBox { Name = "chkDlg", Text = "DLG", AutoSize = true };
            chkCsv = new CheckBox { Name = "chkCsv", Text = "CSV", AutoSize = true };
            pnlFile.Controls.AddRange(new Control[] { chkTxt, chkXls, chkPdf, chkDlg, chkCsv });

            var grpChannels = new GroupBox { Name = "tabPage_alarmset", AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            // Ten columns: channel number, name, high limit, high delay, high mode, low limit, low
            // delay, low mode, unit and probe. The header labels below fill row 0, so channel n
            // lands in row n.
            tlpChannels = new TableLayoutPanel { ColumnCount = 10, AutoSize = true, Location = new System.Drawing.Point(6, 18) };
            grpChannels.Controls.Add(tlpChannels);
            pnlBody.Controls.Add(grpChannels);
            string[] heads = { "label43", "channel_name", "alarmlimit_high", "lblAlarmDelayH", "lblAlarmMode", "alarmlimit_low", "lblAlarmDelayL", "lblAlarmMode", "unit_name", "Probetype" };
            foreach (string head in heads)
            {
                tlpChannels.Controls.Add(new Label { Name = head, AutoSize = true, Anchor = AnchorStyles.Left });
            }
            // Reading waits for Load, so derived constructors can add their own groups and fields
            // before translation and reading run.
            Load += Base_Load;
        }

        private void Base_Load(object sender, EventArgs e)
        {
            // Translation runs first and the unit suffixes are appended afterwards, so each suffix
            // ends up behind the translated label text.
            this.UITextLanguage();
            foreach (var u in units)
            {
                u.Key.Text += u.Value;
            }
            bool ok;
            // Any exception while talking to the device, or while converting what it returned,
            // counts as a failed read.
            try
            {
                ok = ReadSettings();
            }
            catch (Exception)
            {
                ok = false;
            }
            if (!ok)
            {
                // Nothing here turns saving back on after a failed read.
                save.Enabled = false;
                Tips.ShowWarning(FormExpansion.UITextLanguage("setting_failed"));
            }
        }

        /// <summary>
        /// 从记录仪读取配置并显示
        /// </summary>
        protected virtual bool ReadSettings()
        {
            // The three blocks are read in order. The first failure stops the rest and returns
            // false before any control is filled.
            var devsta = Devsta;
            if (!SCSI.Get_format(ref Format, devsta) || !SCSI.Get_setsum_m(ref SetsumM, devsta) || !SCSI.Get_setsum_oall(ref SetsumOall, devsta))
            {
                return false;
            }
            // These byte fields are decoded with Encoding.Default, while the channel names further
            // down use UTF-16.
            lblModelSn.Text = Foundation.Common.Text(Format.model_no_pu8, Encoding.Default) + " / " + Foundation.Common.Text(Format.sn_pu8, Encoding.Default);
            txtTitle.Text = Foundation.Common.Text(SetsumM.Title_pu8, Encoding.Default);
            txtTripNo.Text = Foundation.Common.Text(SetsumM.Trip_no_pu8, Encoding.Default);
            txtTripDes.Text = Foundation.Common.Text(SetsumM.Trip_des_pu8, Encoding.Default);
            numInterval.Value = Clamp(numInterval, SetsumM.Sample_interval_u32);
            // Seconds become whole minutes by integer division. A device value of 90 shows as 1
            // and is written back as 60.
            numStartDelay.Value = Clamp(numStartDelay, SetsumM.Start_delay_u32 / 60);
            // A stored mode beyond the five listed leaves nothing selected, and WriteSettings then
            // keeps the device's value.
            cboStartMode.SelectedIndex = SetsumM.Startrec_mode_u8 < cboStartMode.Items.Count ? SetsumM.Startrec_mode_u8 : -1;
            var at = SetsumOall.Start_attime_s;
            // The device year counts from 1980. Every part is range-checked first, including the
            // day against the real month length, because the DateTime constructor throws on an
            // impossible date. Anything invalid shows the current time instead.
            dtpStartAt.Value = at.Month >= 1 && at.Month <= 12 && at.Day >= 1 && at.Day <= DateTime.DaysInMonth(at.Year + 1980, at.Month) && at.Hour < 24 && at.Minute < 60 && at.Second < 60
                ? new DateTime(at.Year + 1980, at.Month, at.Day, at.Hour, at.Minute, at.Second) : DateTime.Now;
            numLcd.Value = SetsumM.Lcd_onoff_u8;
            numZoneH.Value = Clamp(numZoneH, SetsumM.Time_zoneh_s8);
            numZoneM.Value = Clamp(numZoneM, SetsumM.Time_zonem_u8);
            chkStopByButton.Checked = SetsumM.Key_stop_u8 != 0;
            chkRestart.Checked = SetsumM.Restart_enable_u8 != 0;
            chkTxt.Checked = SetsumM.File_type_s.Txt != 0;
            chkXls.Checked = SetsumM.File_type_s.Xls != 0;
            chkPdf.Checked = SetsumM.File_type_s.Pdf != 0;
            chkDlg.Checked = SetsumM.File_type_s.Dlg != 0;
            chkCsv.Checked = SetsumM.File_type_s.Csv != 0;

            // The channel count comes from the device status. Channel numbers sent to the device
            // start at 1.
            channels = new STRUCT_SETCHN[devsta.Mdevchnnum_u8];
            for (int i = 0; i < channels.Length; i++)
            {
                if (!SCSI.Get_setchn((byte)(i + 1), ref channels[i], devsta))
                {
                    // A failing channel stops the loop. Rows already added stay on screen while
                    // the page reports failure.
                    return false;
                }
                AddChannel(i + 1, channels[i]);
            }
            return true;
        }

        /// <summary>
        /// 界面值写回记录仪（Set_setend 前）
        /// </summary>
        protected virtual bool WriteSettings()
        {
            var devsta = Devsta;
            // Buffers of 32, 12 and 32 bytes leave room for a terminating zero, which is why the
            // text boxes allow 31, 11 and 31 characters.
            SetsumM.Title_pu8 = SetText(txtTitle.Text, 32, Encoding.Default);
            SetsumM.Trip_no_pu8 = SetText(txtTripNo.Text, 12, Encoding.Default);
            SetsumM.Trip_des_pu8 = SetText(txtTripDes.Text, 32, Encoding.Default);
            SetsumM.Sample_interval_u32 = (uint)numInterval.Value;
            SetsumM.Start_delay_u32 = (uint)numStartDelay.Value * 60;
            if (cboStartMode.SelectedIndex >= 0)
            {
                SetsumM.Startrec_mode_u8 = (byte)cboStartMode.SelectedIndex;
            }
            DateTime t = dtpStartAt.Value;
            // The year is stored in one byte as an offset from 1980. The two reserved bytes are
            // sent as zeros.
            SetsumOall.Start_attime_s = new STRUCT_TIMESTAMP1 { Year = (byte)(t.Year - 1980), Month = (byte)t.Month, Day = (byte)t.Day, Hour = (byte)t.Hour, Minute = (byte)t.Minute, Second = (byte)t.Second, Rev = new byte[2] };
            SetsumM.Lcd_onoff_u8 = (byte)numLcd.Value;
            SetsumM.Time_zoneh_s8 = (sbyte)numZoneH.Value;
            SetsumM.Time_zonem_u8 = (byte)numZoneM.Value;
            SetsumM.Key_stop_u8 = (byte)(chkStopByButton.Checked ? 1 : 0);
            SetsumM.Restart_enable_u8 = (byte)(chkRestart.Checked ? 1 : 0);
            // The file-type flags are changed on a copy, and the copy is assigned back to SetsumM
            // below.
            var ft = SetsumM.File_type_s;
            ft.Txt = (byte)(chkTxt.Checked ? 1 : 0);
            ft.Xls = (byte)(chkXls.Checked ? 1 : 0);
            ft.Pdf = (byte)(chkPdf.Checked ? 1 : 0);
            ft.Dlg = (byte)(chkDlg.Checked ? 1 : 0);
            ft.Csv = (byte)(chkCsv.Checked ? 1 : 0);
            SetsumM.File_type_s = ft;
            // Both summary blocks are written before any channel. If either write fails, no
            // channel is written.
            if (!SCSI.Set_setsum_m(ref SetsumM, devsta) || !SCSI.Set_setsum_oall(ref SetsumOall, devsta))
            {
                return false;
            }
            for (int i = 0; i < channels.Length; i++)
            {
                ChannelRow r = rows[i];
                // 32 bytes of UTF-16 leave 30 bytes for text after the two-byte terminator, which
                // is 15 characters and matches the name box's MaxLength.
                channels[i].channel_name_wc = SetText(r.ChannelName.Text, 32, Encoding.Unicode);
                channels[i].alarmlimit_high_f = (float)r.High.Value;
                // Delays are edited in minutes and stored in seconds, the same as the start delay.
                channels[i].alarmdelay_high_u32 = (uint)r.HighDelay.Value * 60;
                // Only the two listed alarm modes can be chosen, so 0 or 1 is written.
                channels[i].alarmtype_high_u8 = (byte)r.HighType.SelectedIndex;
                channels[i].alarmlimit_low_f = (float)r.Low.Value;
                channels[i].alarmdelay_low_u32 = (uint)r.LowDelay.Value * 60;
                channels[i].alarmtype_low_u8 = (byte)r.LowType.SelectedIndex;
                // The unit is written only when the list holds more than one entry, which requires
                // the device's unit-name lookup. With the single fallback entry, the channel keeps
                // its stored unit. The unit name gets 12 bytes, which is at most 5 UTF-16
                // characters.
                if (r.Unit.SelectedIndex >= 0 && r.Unit.Items.Count > 1)
                {
                    channels[i].sub_unit_u8 = (byte)r.Unit.SelectedIndex;
                    channels[i].channel_unitname_wc = SetText((string)r.Unit.SelectedItem, 12, Encoding.Unicode);
                }
                if (r.Sensor.SelectedIndex >= 0)
                {
                    channels[i].sensor_location_u8 = (byte)r.Sensor.SelectedIndex;
                }
                if (!SCSI.Set_setchn((byte)(i + 1), ref channels[i], devsta))
                {
                    return false;
                }
            }
            return true;
        }

        private void Save_Click(object sender, EventArgs e)
        {
            bool ok;
            try
            {
                // Set_setend runs only after every write succeeded, and the success message needs
                // both to succeed.
                ok = WriteSettings() && SCSI.Set_setend(Devsta);
            }
            catch (Exception)
            {
                ok = false;
            }
            Tips.ShowInfo(FormExpansion.UITextLanguage(ok ? "setting_successfully" : "setting_failed"));
        }

        private void Password_Click(object sender, EventArgs e)
        {
            // PasswordChange is passed on, so the dialog can report a device password change
            // through it.
            using (var up = new UpPassword { PasswordChange = PasswordChange, StartPosition = FormStartPosition.CenterScreen })
            {
                up.ShowDialog(this);
            }
        }

        /// <summary>
        /// 通道一行：名称、高低限、延时、报警方式、单位、探头
        /// </summary>
        private void AddChannel(int chno, STRUCT_SETCHN c)
        {
            string[] types = { FormExpansion.UITextLanguage("alarmtype_0"), FormExpansion.UITextLanguage("alarmtype_1") };
            var r = new ChannelRow
            {
                ChannelName = new TextBox { Name = "txtName" + chno, MaxLength = 15, Text = Foundation.Common.Text(c.channel_name_wc, Encoding.Unicode) },
                High = Number(-1000, 1000, 1, "numHigh" + chno),
                HighDelay = Number(0, 71582788, 0, "numHighDelay" + chno),
                HighType = new ComboBox { Name = "cboHighType" + chno, DropDownStyle = ComboBoxStyle.DropDownList, Width = 90 },
                Low = Number(-1000, 1000, 1, "numLow" + chno),
                LowDelay = Number(0, 71582788, 0, "numLowDelay" + chno),
                LowType = new ComboBox { Name = "cboLowType" + chno, DropDownStyle = ComboBoxStyle.DropDownList, Width = 90 },
                Unit = new ComboBox { Name = "cboUnit" + chno, DropDownStyle = ComboBoxStyle.DropDownList, Width = 60 },
                Sensor = new ComboBox { Name = "cboSensor" + chno, DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 },
            };
            // Device values are clamped into the control ranges so that assigning Value cannot
            // throw. A high limit of 1500 shows as 1000, and saving then writes the clamped value.
            r.High.Value = Clamp(r.High, (decimal)c.alarmlimit_high_f);
            r.HighDelay.Value = Clamp(r.HighDelay, c.alarmdelay_high_u32 / 60);
            r.Low.Value = Clamp(r.Low, (decimal)c.alarmlimit_low_f);
            r.LowDelay.Value = Clamp(r.LowDelay, c.alarmdelay_low_u32 / 60);
            r.HighType.Items.AddRange(types);
            // A stored mode other than 1 shows as the first mode.
            r.HighType.SelectedIndex = c.alarmtype_high_u8 == 1 ? 1 : 0;
            r.LowType.Items.AddRange(types);
            r.LowType.SelectedIndex = c.alarmtype_low_u8 == 1 ? 1 : 0;
            byte num = 0;
            // Up to 8 unit names of 12 bytes each come back as one 8 by 12 array. Name i is copied
            // from byte offset i * 12, so the third name starts at offset 24.
            byte[,] names = new byte[8, 12];
            if (SCSI.Get_getunitname(c.main_unit_u8, ref num, names) && num > 0)
            {
                // The index is also capped at 8, so a larger reported count cannot read past the
                // array.
                for (int i = 0; i < num && i < 8; i++)
                {
                    byte[] name = new byte[12];
                    Buffer.BlockCopy(names, i * 12, name, 0, 12);
                    r.Unit.Items.Add(Foundation.Common.Text(name, Encoding.Unicode));
                }
                r.Unit.SelectedIndex = c.sub_unit_u8 < r.Unit.Items.Count ? c.sub_unit_u8 : -1;
            }
            else
            {
                // When the lookup fails or returns no names, the channel's own stored unit name is
                // the only choice.
                r.Unit.Items.Add(Foundation.Common.Text(c.channel_unitname_wc, Encoding.Unicode));
                r.Unit.SelectedIndex = 0;
            }
            for (int i = 0; i <= 3; i++)
            {
                r.Sensor.Items.Add(FormExpansion.UITextLanguage("sensor_location_" + i));
            }
            // There are four probe positions, 0 to 3. An out-of-range stored value leaves none
            // selected and is kept on save.
            r.Sensor.SelectedIndex = c.sensor_location_u8 < r.Sensor.Items.Count ? c.sensor_location_u8 : -1;
            rows.Add(r);
            Control[] cells = { new Label { Text = chno.ToString(), AutoSize = true, Margin = new Padding(3, 6, 3, 0) }, r.ChannelName, r.High, r.HighDelay, r.HighType, r.Low, r.LowDelay, r.LowType, r.Unit, r.Sensor };
            for (int i = 0; i < cells.Length; i++)
            {
                tlpChannels.Controls.Add(cells[i], i, chno);
            }
        }

        /// <summary>
        /// 新增一组设置（派生界面用）
        /// </summary>
        protected TableLayoutPanel AddGroup(string name)
        {
            // Groups stack top to bottom in pnlBody in the order they are added, so groups added
            // by a derived page appear below the channel table.
            var grp = new GroupBox { Name = name, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            var tlp = new TableLayoutPanel { ColumnCount = 4, AutoSize = true, Location = new System.Drawing.Point(6, 18) };
            grp.Controls.Add(tlp);
            pnlBody.Controls.Add(grp);
            return tlp;
        }

        /// <summary>
        /// 标签（按资源键命名）+ 输入控件；unit 附在翻译后的标签文字后
        /// </summary>
        protected T AddField<T>(TableLayoutPanel tlp, string name, T input, string unit = null) where T : Control
        {
            var label = new Label { Name = name, AutoSize = true, Anchor = AnchorStyles.Left };
            tlp.Controls.Add(label);
            // In the four-column table, a label and its input fill two cells, so two fields share
            // one row.
            tlp.Controls.Add(input);
            if (unit != null)
            {
                units.Add(new KeyValuePair<Label, string>(label, unit));
            }
            return input;
        }

        protected CheckBox AddCheck(TableLayoutPanel tlp, string name)
        {
            var chk = new CheckBox { Name = name, AutoSize = true };
            tlp.Controls.Add(chk);
            // Spanning two columns lets the check box take the slot of a label and input pair.
            tlp.SetColumnSpan(chk, 2);
            return chk;
        }

        protected static NumericUpDown Number(decimal min, decimal max, int decimals, string name = null)
        {
            return new NumericUpDown { Name = name ?? string.Empty, Minimum = min, Maximum = max, DecimalPlaces = decimals, Width = 90 };
        }

        protected static decimal Clamp(NumericUpDown num, decimal value)
        {
            // With a 0 to 59 range, 75 becomes 59 and -3 becomes 0.
            return Math.Max(num.Minimum, Math.Min(num.Maximum, value));
        }

        /// <summary>
        /// 字符串 → 定长数组（末尾保留 \0）
        /// </summary>
        protected static byte[] SetText(string text, int size, Encoding encoding)
        {
            byte[] bytes = new byte[size];
            // The room for text is the buffer size minus the width of one zero character in this
            // encoding. In UTF-16 that width is 2 bytes, so a 12-byte buffer keeps 10 bytes of
            // text.
            int room = size - encoding.GetByteCount("\0");
            text = text ?? string.Empty;
            while (encoding.GetByteCount(text) > room) text = text.Substring(0, text.Length - 1);
            // Whole characters are removed from the end until the encoded text fits. The rest of
            // the zero-filled buffer stays 0 and ends the string.
            byte[] s = encoding.GetBytes(text);
            Array.Copy(s, bytes, s.Length);
            return bytes;
        }
    }
}
