using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace PoChain.Tests
{
    /// <summary>The tests' one WinForms thread.</summary>
    internal static class Ui
    {
        private static readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();

        /// <summary>
        /// One background STA thread runs every queued action in order. Being a background thread,
        /// it never keeps the test process alive.
        /// </summary>
        static Ui()
        {
            Thread thread = new Thread(() => { foreach (Action work in Queue.GetConsumingEnumerable()) { work(); } }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>Runs WinForms code on the one UI thread. Message boxes it raises are closed (Cancel), or, when answers is given, accepted with OK and their texts collected.</summary>
        public static void Run(Action action, List<string> answers = null)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Queue.Add(() =>
                {
                    // A WinForms timer ticks only while this thread pumps messages, such as inside
                    // a modal message box loop or DoEvents.
                    var closer = new System.Windows.Forms.Timer { Interval = answers == null ? 200 : 50 };
                    closer.Tick += (s, e) =>
                    {
                        // ToList takes a snapshot, because closing or clicking a box changes
                        // OpenForms during the loop.
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox") && f.Visible).ToList())
                        {
                            Messages++;
                            if (answers == null) { box.Close(); continue; }
                            answers.Add(box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box).ToString());
                            ((Button)box.AcceptButton).PerformClick();
                        }
                    };
                    closer.Start();
                    // The exception is caught so the UI thread survives and done is still set.
                    // Otherwise the caller would wait forever.
                    try { action(); } catch (Exception ex) { error = ex; }
                    // The timer is disposed before signalling, so it cannot tick into the next
                    // queued action.
                    closer.Dispose();
                    done.Set();
                });
                done.Wait();
            }
            if (error != null) { throw new Exception(error.Message, error); }
        }

        /// <summary>Message boxes closed so far.</summary>
        public static int Messages;

        /// <summary>Runs step once on the UI loop when a form of type T is open.</summary>
        public static void When<T>(Action<T> step) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            // The timer is disposed before step runs, so step runs once even if it pumps messages
            // itself.
            timer.Tick += (s, e) => { T form = Application.OpenForms.OfType<T>().FirstOrDefault(); if (form != null) { timer.Dispose(); step(form); } };
            timer.Start();
        }

        /// <summary>The main window's page.</summary>
        public static Control Page(Meltetix.FrmMain main) => ((Panel)typeof(Meltetix.FrmMain).GetField("pnlContainer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main)).Controls.Cast<Control>().FirstOrDefault();

        /// <summary>Shows the main window (its start reads the logger) and pumps until the report page is shown.</summary>
        public static Meltetix.FrmMain ShowMain()
        {
            Meltetix.FrmMain.currParametersID = string.Empty;
            var main = new Meltetix.FrmMain();
            main.Show();
            var watch = System.Diagnostics.Stopwatch.StartNew();
            // DoEvents is needed because this runs on the UI thread. After 20 s it returns without
            // throwing.
            while (!(Page(main) is Meltetix.Forms.DataView.Base) && watch.ElapsedMilliseconds < 20000) { Application.DoEvents(); Thread.Sleep(20); }
            return main;
        }

        /// <summary>Runs step on the UI loop after a delay.</summary>
        public static void After(int ms, Action step)
        {
            var timer = new System.Windows.Forms.Timer { Interval = ms };
            timer.Tick += (s, e) => { timer.Dispose(); step(); };
            timer.Start();
        }
    }
}
