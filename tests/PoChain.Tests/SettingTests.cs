/*
 * Drives the logger setting screens, the password dialog, the system settings page and the e-mail
 * sender against a logger simulated by LoggerFile, then reads back what was written through the
 * SCSI getters. Plug writes a two-channel logger file, reads the device status into the
 * StructModel singleton and reloads the device info, so every screen made after it sees that
 * logger. The "logger" collection stops xUnit from running these tests in parallel with others in
 * it, as they share the plugged file and the singleton. E-mail is tested against SmtpSink, a
 * one-connection SMTP server in this file, or a port that nothing listens on.
 */
using Meltetix;
using Meltetix.API;
using Meltetix.Forms.PassWord;
using Meltetix.Forms.Setting;
using Meltetix.Utils;
using Meltetix.WriteLog;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace PoChain.Tests
{
    /// <summary>Logger setting screens, the device password, the system settings page and e-mail.</summary>
    [Collection("logger")]
    public class SettingTests
    {
        private static void Plug(string sn, string devproid, string extra = "")
        {
            // The template's serial is set and its product id replaced; a password of 1234 and any
            // extra lines are appended, so each test picks the logger kind it needs.
            LoggerFile.Plug(string.Format(LoggerFile.TwoChannels, sn).Replace("devproid=1001", "devproid=" + devproid) + "password=1234\n" + extra);
            STRUCT_DEVSTA devsta = new STRUCT_DEVSTA();
            // The device status must be read after the file is plugged; it is stored in the
            // singleton before LoadDeviceInfo and the getters, which are given it.
            SCSI.Dev_getdevsta(ref devsta);
            StructModel.Instance().STRUCT_DEVSTA = devsta;
            new MeltetixDevice().LoadDeviceInfo();
        }

        private static Form Host(Control screen)
        {
            // Callers dispose the returned form with using, which also disposes the docked screen.
            var form = new Form { Width = 1100, Height = 720 };
            screen.Dock = DockStyle.Fill;
            form.Controls.Add(screen);
            form.Show();
            // Show raises the load handlers; DoEvents processes pending messages so the screen is
            // filled before its controls are read.
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// First throws if no control of that name exists anywhere below root.
        /// </summary>
        private static Control Find(Control root, string name) => root.Controls.Find(name, true).First();

        private static void Click(Control root, string name) => ((Button)Find(root, name)).PerformClick();

        /// <summary>
        /// Fixed byte buffers are padded with NULs; only the text before the first NUL is kept, so
        /// "1234" followed by padding gives "1234".
        /// </summary>
        private static string Cut(byte[] bytes) => Encoding.Default.GetString(bytes).Split('\0')[0];

        private static string Password()
        {
            byte sta = 0;
            byte[] pwd = new byte[16];
            // The 16-byte buffer receives the password; sta is passed by reference and not read
            // here.
            SCSI.Get_password(ref sta, pwd, StructModel.Instance().STRUCT_DEVSTA);
            return Cut(pwd);
        }

        [Fact]
        public void BaseScreenWritesIntervalTitleAndHighLimitToTheLogger()
        {
            Plug("300", "1001");
            Ui.Run(() =>
            {
                var screen = new Base();
                using (Host(screen))
                {
                    // The title shown is the one the plugged file gives the logger, proving the
                    // screen read it.
                    Assert.Equal("Cold run", Find(screen, "txtTitle").Text);
                    ((NumericUpDown)Find(screen, "numInterval")).Value = 120;
                    Find(screen, "txtTitle").Text = "New title";
                    ((NumericUpDown)Find(screen, "numHigh1")).Value = 9.5m;
                    Click(screen, "save");
                }
            });
            // The values are read back from the logger after the screen closed, not from the
            // screen.
            var devsta = StructModel.Instance().STRUCT_DEVSTA;
            var m = new STRUCT_SETSUM_M();
            Assert.True(SCSI.Get_setsum_m(ref m, devsta));
            Assert.Equal("New title", Cut(m.Title_pu8));
            Assert.Equal(120u, m.Sample_interval_u32);
            var ch = new STRUCT_SETCHN();
            Assert.True(SCSI.Get_setchn(1, ref ch, devsta));
            Assert.Equal(9.5f, ch.alarmlimit_high_f);
            // The low limit, never touched on the screen, must keep its stored 2.
            Assert.Equal(2f, ch.alarmlimit_low_f);
            // A fresh device object reloads its info, so the new interval is seen outside the
            // screen too.
            var device = new MeltetixDevice();
            device.LoadDeviceInfo();
            Assert.Equal(120u, device.sample_interval);
        }

        [Fact]
        public void ScreenThatCannotReadTheLoggerRefusesToSave()
        {
            LoggerFile.Unplug();
            bool enabled = true;
            // Ui.Messages counts message boxes; with no logger at least one more must be shown and
            // save stays disabled.
            int before = Ui.Messages;
            Ui.Run(() =>
            {
                var screen = new Base();
                using (Host(screen))
                {
                    enabled = Find(screen, "save").Enabled;
                }
            });
            Assert.False(enabled);
            Assert.True(Ui.Messages > before);
        }

        [Fact]
        public void PasswordIsChangedOnlyWhenBothEntriesMatch()
        {
            Plug("301", "1001");
            string afterMismatch = null;
            bool called = false;
            Ui.Run(() =>
            {
                // PasswordChange is expected to be called once the password was really changed.
                var screen = new Base { PasswordChange = () => called = true };
                using (Host(screen))
                {
                    // The steps are scheduled before the click that opens UpPassword and run 300
                    // ms later while it is open; Single requires exactly one such dialog.
                    Ui.After(300, () =>
                    {
                        Form up = Application.OpenForms.OfType<UpPassword>().Single();
                        Find(up, "txtpwd").Text = "777";
                        Find(up, "txtpwd3").Text = "778";
                        Click(up, "save");
                        // After entries 777 and 778 the logger must still hold 1234.
                        afterMismatch = Password();
                        Find(up, "txtpwd3").Text = "777";
                        Click(up, "save");
                    });
                    Click(screen, "FrmChangePassword");
                }
            });
            Assert.Equal("1234", afterMismatch);
            Assert.Equal("777", Password());
            Assert.True(called);

            List<string> boxes = new List<string>();               // unplugged before saving: the password is not set, and so said
            Ui.Run(() =>
            {
                var screen = new Base();
                using (Host(screen))
                {
                    Ui.After(300, () =>
                    {
                        Form up = Application.OpenForms.OfType<UpPassword>().Single();
                        // The logger is unplugged inside the open dialog, so only the dialog's
                        // save meets the missing logger.
                        LoggerFile.Unplug();
                        Find(up, "txtpwd").Text = Find(up, "txtpwd3").Text = "779";
                        Click(up, "save");
                    });
                    Click(screen, "FrmChangePassword");
                }
            }, boxes);
            // boxes, passed to Ui.Run, must contain the failure text shown for that save.
            Assert.Contains("Failed!", boxes);
        }

        [Fact]
        public void BluetoothLoggerWritesItsBluetoothPartBack()
        {
            // Product id 1027 gives a logger whose Bluetooth part this screen edits.
            Plug("302", "1027");
            Ui.Run(() =>
            {
                var screen = new BluetoothSettings();
                using (Host(screen))
                {
                    ((CheckBox)Find(screen, "chkBleEnable")).Checked = true;
                    ((CheckBox)Find(screen, "DeviceSleep")).Checked = true;
                    ((NumericUpDown)Find(screen, "numBleWake")).Value = 7;
                    Click(screen, "save");
                }
            });
            var oble = new STRUCT_SETSUM_OBLE();
            Assert.True(SCSI.Get_setsum_oble(ref oble, StructModel.Instance().STRUCT_DEVSTA));
            // Each checked box is written as 1 and the wake time as 7 in the logger's Bluetooth
            // block.
            Assert.Equal(1, oble.Bleenablectl_u8);
            Assert.Equal(1, oble.Blesleepctl_u8);
            Assert.Equal(7, oble.Blewaketime_u8);
        }

        [Fact]
        public void WifiLoggerWritesItsWifiPartBackAndKeepsTheMac()
        {
            // The extra owfi line gives the Wi-Fi block a MAC that the screen doesn't show; the
            // test expects it to survive the save as AA:BB:CC:DD:EE:FF.
            Plug("303", "1003", "owfi=" + new string('0', 104) + "41413a42423a43433a44443a45453a4646\n");
            Ui.Run(() =>
            {
                // The screen is given 1234, the password Plug set on the logger.
                var screen = new WifiGsmSettings("1234");
                using (Host(screen))
                {
                    ((CheckBox)Find(screen, "chkWifi")).Checked = true;
                    Find(screen, "txtSsid").Text = "MyNet";
                    Find(screen, "txtWifiPsw").Text = "secret";
                    Find(screen, "txtServer").Text = "10.0.0.5";
                    ((NumericUpDown)Find(screen, "numPort")).Value = 8080;
                    Click(screen, "save");
                }
            });
            var owfi = new STRUCT_SETSUM_OWFI();
            Assert.True(SCSI.Get_setsum_owfi(ref owfi, StructModel.Instance().STRUCT_DEVSTA));
            Assert.Equal(1, owfi.Wifienablectl_u8);
            Assert.Equal("MyNet", Cut(owfi.wifiname));
            Assert.Equal("secret", Cut(owfi.wifipsw));
            Assert.Equal("10.0.0.5", Cut(owfi.server_addr));
            Assert.Equal(8080, owfi.server_port);
            Assert.Equal("AA:BB:CC:DD:EE:FF", Cut(owfi.wifimac_addr));
        }

        [Fact]
        public void SettingsPageSavesLanguageFormatAndEmailForSendEaile()
        {
            // The settings object and the file are both kept; the finally restores them and
            // deletes the file if it didn't exist before.
            string saved = JsonConvert.SerializeObject(LoginInfo.SystemSettings);
            string file = File.Exists("SystemSettings.json") ? File.ReadAllText("SystemSettings.json") : null;
            bool restarting = false;
            try
            {
                Ui.Run(() =>
                {
                    // EnableMainForm is called only when the page goes on to restart, so
                    // restarting stays false after a Cancel.
                    var page = new FrmSysSetting { EnableMainForm = b => restarting = true };
                    using (Host(page))
                    {
                        ((ComboBox)Find(page, "cmbLanguage")).SelectedItem = LoginInfo.SystemSettings.Language.Trim() == "English" ? "简体中文" : "English";
                        ((ComboBox)Find(page, "cmbDateFormat")).SelectedItem = "dd/MM/yyyy";
                        // The host is given with spaces; the e-mail model must hold it trimmed.
                        Find(page, "txtHost").Text = " smtp.example.com ";
                        ((NumericUpDown)Find(page, "numPort")).Value = 465;
                        ((CheckBox)Find(page, "chkSSL")).Checked = true;
                        Find(page, "txtSender").Text = "logger@example.com";
                        Find(page, "txtReceivers").Text = "a@x.com\r\nb@y.com; a@x.com\r\n\r\n";
                        Click(page, "btn_sys_Save");   // the restart question is closed: Cancel
                    }
                });
                Assert.False(restarting);
                // SystemSettings.json holds Base64 of UTF-8 JSON, so it is decoded before
                // deserializing.
                var s = JsonConvert.DeserializeObject<SystemSettings>(Encoding.UTF8.GetString(Convert.FromBase64String(File.ReadAllText("SystemSettings.json"))));
                Assert.NotEqual(JsonConvert.DeserializeObject<SystemSettings>(saved).Language.Trim(), s.Language);
                Assert.Equal("dd/MM/yyyy", s.DateFormat);
                Assert.Equal(new[] { "a@x.com", "b@y.com" }, s.Email.Receivers.Keys.ToArray());
                var model = FrmainContent.CreateEmailModel();
                Assert.Equal("smtp.example.com", model.smtpServer);
                Assert.Equal(465, model.Port);
                Assert.True(model.ssl);
                Assert.Equal("logger@example.com", model.mailFrom);
            }
            finally
            {
                LoginInfo.SystemSettings = JsonConvert.DeserializeObject<SystemSettings>(saved);
                if (file == null) { File.Delete("SystemSettings.json"); } else { File.WriteAllText("SystemSettings.json", file); }
            }
        }

        [Fact]
        public async Task ReportEmailReachesBothReceiversWithTheAttachment()
        {
            EmailSettings saved = LoginInfo.SystemSettings.Email;
            string dir = Path.Combine(Path.GetTempPath(), "pochain-mail-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The folder holds one file, report.pdf, passed as the last argument so that it is
            // attached.
            File.WriteAllText(Path.Combine(dir, "report.pdf"), "%PDF-1.4");
            var sink = new SmtpSink();
            int sent;
            string data;
            try
            {
                LoginInfo.SystemSettings.Email = new EmailSettings { Host = "127.0.0.1", Port = sink.Port, Sender = "logger@example.com", Subject = "Report", Receivers = new Dictionary<string, string> { { "a@x.com", "a@x.com" }, { "b@y.com", "b@y.com" } } };
                // SendEmailAsync returns how many messages were sent; one message for both
                // receivers gives 1.
                sent = await FrmainContent.SendEmailAsync(FrmainContent.CreateEmailModel(), new Dictionary<string, string>(), null, "", dir);
            }
            finally
            {
                // Stop runs in the finally so the server thread is joined and the port freed even
                // when sending throws.
                data = sink.Stop();
                LoginInfo.SystemSettings.Email = saved;
                Directory.Delete(dir, true);
            }
            Assert.Equal(1, sent);
            // Only a line that is exactly DATA matches, so one match means one message carried
            // both RCPT TO lines.
            Assert.Single(Regex.Matches(data, "^DATA\r?$", RegexOptions.Multiline));
            Assert.Contains("RCPT TO:<a@x.com>", data);
            Assert.Contains("RCPT TO:<b@y.com>", data);
            Assert.Contains("filename=report.pdf", data);
        }

        [Fact]
        public void SendEmailReturnsFalseWhenTheServerIsUnreachable()
        {
            // Port 0 lets the system pick a free port; stopping the listener at once leaves
            // nothing listening there, so the connection is refused.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var model = new MeltetixModel.EmailModel { smtpServer = "127.0.0.1", Port = port, mailFrom = "logger@example.com" };
            model.mailTos.Add("a@x.com", "a@x.com");
            // SendEmail must report the refused connection as false, not throw it.
            Assert.False(EmailHelper.SendEmail(model));
        }

        /// <summary>A one-connection SMTP server on 127.0.0.1 that accepts everything and keeps what the client sent.</summary>
        private sealed class SmtpSink
        {
            /// <summary>
            /// Loopback port 0 gets a free port, read through Port once the listener has started.
            /// </summary>
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            private readonly StringBuilder received = new StringBuilder();
            private readonly Thread thread;

            public SmtpSink()
            {
                // The listener starts before the thread, so a client can connect as soon as Port
                // is read.
                listener.Start();
                thread = new Thread(Serve) { IsBackground = true };
                thread.Start();
            }

            public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

            private void Serve()
            {
                try
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    using (NetworkStream stream = client.GetStream())
                    {
                        var reader = new StreamReader(stream, Encoding.ASCII);
                        var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                        // The greeting is sent first, since an SMTP client waits for it before its
                        // first command.
                        writer.WriteLine("220 sink");
                        bool data = false;
                        string line;
                        // ReadLine returns null when the client closes, which ends the loop and
                        // closes the connection.
                        while ((line = reader.ReadLine()) != null)
                        {
                            received.AppendLine(line);
                            // In DATA mode each line is only recorded until a lone "." ends the
                            // message, which is answered 250.
                            if (data)
                            {
                                data = line != ".";
                                if (!data)
                                {
                                    writer.WriteLine("250 queued");
                                }
                                continue;
                            }
                            // Outside DATA the first word decides the reply: "MAIL FROM:<x>" gives
                            // MAIL and 250, DATA gives 354 and enters DATA mode, QUIT gives 221.
                            string cmd = line.Split(' ')[0].ToUpperInvariant();
                            data = cmd == "DATA";
                            writer.WriteLine(data ? "354 go on" : cmd == "QUIT" ? "221 bye" : "250 ok");
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            public string Stop()
            {
                // The thread is joined for at most 5 s; if no client came, stopping the listener
                // makes AcceptTcpClient throw, which Serve catches and ends.
                thread.Join(5000);
                listener.Stop();
                return received.ToString();
            }
        }
    }
}
