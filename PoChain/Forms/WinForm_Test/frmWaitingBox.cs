/*
 * Modal wait dialog that runs a supplied handler on a thread-pool task once shown and polls it
 * every 100 ms from a UI timer. The dialog closes with OK when the task finishes or the time limit
 * passes, or with Cancel from the optional button; closing never stops the task. The timer keeps
 * polling after the dialog closes until the task completes, then disposes itself and reports any
 * fault.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Meltetix.Forms.WinForm_Test
{
    /// <summary>
    /// 等待框：后台执行任务
    /// </summary>
    public class frmWaitingBox : Form
    {
        private readonly EventHandler<EventArgs> method;
        private readonly long maxWaitMs;
        private readonly Label lblTime;
        private readonly Timer timer = new Timer { Interval = 100 };
        private readonly Stopwatch watch = new Stopwatch();
        private Task task;
        private bool mayClose;
        private bool closed;

        public frmWaitingBox(EventHandler<EventArgs> method, int maxWaitTime, string waitMessage, bool cancelEnable, bool timerVisable)
        {
            this.method = method;
            // Seconds to milliseconds in long, so large limits do not overflow int; a limit of 0
            // closes the dialog on the first tick unless the task is already done.
            maxWaitMs = maxWaitTime * 1000L;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(280, 90);
            Controls.Add(new Label { Text = waitMessage, Location = new Point(12, 12), Size = new Size(256, 24), TextAlign = ContentAlignment.MiddleCenter });
            lblTime = new Label { Text = "0 s", Location = new Point(12, 52), Size = new Size(120, 24), Visible = timerVisable };
            Controls.Add(lblTime);
            if (cancelEnable)
            {
                Button btnCancel = new Button { Text = FormExpansion.UITextLanguage("cancel"), Location = new Point(188, 52), Size = new Size(80, 26) };
                btnCancel.Click += (s, e) => Finish(DialogResult.Cancel);
                Controls.Add(btnCancel);
            }
            timer.Tick += Timer_Tick;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            watch.Start();
            // The handler runs off the UI thread, so it must marshal any access to controls.
            task = Task.Run(() => method(this, EventArgs.Empty));
            timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            if (!closed)
            {
                // Whole seconds only: 2350 ms shows "2 s".
                lblTime.Text = watch.ElapsedMilliseconds / 1000 + " s";
            }
            if (task.IsCompleted)
            {
                timer.Dispose();
                if (!closed)
                {
                    Finish(DialogResult.OK);
                }
                if (task.IsFaulted)
                {
                    Tips.ShowError(task.Exception.GetBaseException().Message);
                }
            }
            else if (!closed && watch.ElapsedMilliseconds >= maxWaitMs)
            {
                Finish(DialogResult.OK);
            }
        }

        private void Finish(DialogResult result)
        {
            mayClose = true;
            DialogResult = result;
            Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Blocks any close not started by Finish, which sets mayClose first.
            e.Cancel = !mayClose;
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Lets Timer_Tick skip the label and a second Finish after the form is gone.
            closed = true;
            base.OnFormClosed(e);
        }
    }
}
