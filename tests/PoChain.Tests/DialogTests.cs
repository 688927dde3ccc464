using Meltetix.Forms.Common;
using Meltetix.Forms.WinForm_Test;
using System;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace PoChain.Tests
{
    public class DialogTests
    {
        [Fact]
        public void WaitingBoxRunsTheWorkAndOutlivesCloseAllForms()
        {
            bool done = false;
            var watch = Stopwatch.StartNew();
            Ui.Run(() =>
            {
                // The work takes 1.5 s against a limit of 10, so it ends well before the timeout.
                var box = new frmWaitingBox((s, e) => { System.Threading.Thread.Sleep(1500); done = true; }, 10, "wait", false, true);
                // what FrmMain.ClearContainer does while a read runs
                Ui.After(300, () => { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) { f.Close(); } });
                // Every form was closed at 300 ms, so getting OK back shows the box outlived that
                // close and waited for the work.
                Assert.Equal(DialogResult.OK, box.ShowDialog());
            });
            Assert.True(done);
            // At least 1500 ms elapsed, so the dialog did not return before the work finished.
            Assert.True(watch.ElapsedMilliseconds >= 1500);
        }

        [Fact]
        public void WaitingBoxClosesWhenTheTimeRunsOut()
        {
            var watch = Stopwatch.StartNew();
            // A limit of 1 against 5 s of work: the dialog must close between 0.9 s and 4 s, which
            // is before the work ends.
            Ui.Run(() => new frmWaitingBox((s, e) => System.Threading.Thread.Sleep(5000), 1, "wait", false, false).ShowDialog());
            Assert.InRange(watch.ElapsedMilliseconds, 900, 4000);
        }

        [Fact]
        public void InputBoxReturnsTheTypedValueAndRefusesOneTheRegexRejects()
        {
            Ui.Run(() =>
            {
                // The pattern accepts digits only, so the empty first entry fails it.
                var box = new FrmInuptBox("Password", "Enter", "", true) { Reg = new Regex("^\\d+$"), RegErrorTitle = "digits only" };
                // Ui.Messages counts messages shown. The count taken here lets the refusal be
                // detected.
                int before = Ui.Messages;
                // ShowDialog blocks, so the clicks are scheduled to run 200 ms later, inside its
                // message loop.
                Ui.After(200, () =>
                {
                    box.AcceptButton.PerformClick();            // empty: refused, a message is shown
                    Assert.False(box.Statue);
                    Assert.True(box.Visible);
                    box.textBox1.Text = "12345";
                    box.AcceptButton.PerformClick();
                });
                box.ShowDialog();
                Assert.True(Ui.Messages > before);
                Assert.True(box.Statue);
                Assert.Equal("12345", box.Value);
            });
        }
    }
}
