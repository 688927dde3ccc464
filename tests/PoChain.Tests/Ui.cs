using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace PoChain.Tests
{
    /// <summary>Runs WinForms code on its own STA thread and closes any message box it raises.</summary>
    internal static class Ui
    {
        public static void Run(Action action)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                var closer = new System.Windows.Forms.Timer { Interval = 200 };
                closer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList()) { Messages++; f.Close(); } };
                closer.Start();
                try { action(); } catch (Exception ex) { error = ex; }
                closer.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null) { throw new Exception(error.Message, error); }
        }

        /// <summary>Message boxes closed so far.</summary>
        public static int Messages;

        /// <summary>Runs step once on the UI loop when a form of type T is open.</summary>
        public static void When<T>(Action<T> step) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) => { T form = Application.OpenForms.OfType<T>().FirstOrDefault(); if (form != null) { timer.Dispose(); step(form); } };
            timer.Start();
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
