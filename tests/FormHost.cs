using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DraroMex.Tests
{
    /// <summary>
    /// Runs a program's forms as its Main would, on one STA thread that every test shares (as a
    /// program has one UI thread), so a test can drive them from outside; every wait is bounded.
    /// </summary>
    public sealed class FormHost
    {
        static readonly BlockingCollection<FormHost> Queue = new BlockingCollection<FormHost>();

        static FormHost()
        {
            Thread ui = new Thread(() =>
            {
                foreach (FormHost host in Queue.GetConsumingEnumerable())
                {
                    try { host._body(); }
                    finally { host._done.Set(); }
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
        }

        private readonly ThreadStart _body;
        private readonly ManualResetEvent _done = new ManualResetEvent(false);

        public FormHost(ThreadStart body)
        {
            _body = body;
            Queue.Add(this);
        }

        public bool WaitForExit(int milliseconds)
        {
            return _done.WaitOne(milliseconds);
        }

        /// <summary>
        /// Polls until the condition holds or the time runs out.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Thread.Sleep(50);
            }
            return true;
        }

        static Form FindOpen(Func<Form, bool> match)
        {
            try
            {
                foreach (Form f in Application.OpenForms)
                    if (match(f) && f.IsHandleCreated) return f;
            }
            catch (InvalidOperationException) { }
            return null;
        }

        /// <summary>
        /// Waits for an open form of type T.
        /// </summary>
        public static T Find<T>() where T : Form
        {
            Form form = null;
            Assert.True(WaitFor(() => (form = FindOpen(f => f is T)) != null), typeof(T).Name + " did not open");
            SkipFinalizer(form);
            return (T)form;
        }

        /// <summary>
        /// Waits for a message box, presses the button whose text holds answer (or the first),
        /// and gives the message.
        /// </summary>
        public static string AnswerMessageBox(string answer = null)
        {
            Form box = null;
            Assert.True(WaitFor(() => (box = FindOpen(f => f.GetType().Name == "MessageBoxForm")) != null), "no message box");
            Thread.Sleep(200);
            SkipFinalizer(box);
            string text = Field<string>(box, "msgbox_text");
            box.BeginInvoke(new Action(() =>
            {
                foreach (Button b in Field<Button[]>(box, "buttons"))
                    if (b != null && (answer == null || b.Text.Contains(answer)))
                    {
                        b.PerformClick();
                        return;
                    }
            }));
            Assert.True(WaitFor(() => !box.IsHandleCreated), "the message box stayed open");
            return text;
        }

        /// <summary>
        /// Under Mono a form that was shown but not disposed (as a closed dialog) fails in its
        /// finalizer once the display is gone; a test's forms are done with when it ends.
        /// </summary>
        static void SkipFinalizer(Form form)
        {
            GC.SuppressFinalize(form);
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// Clicks a control or menu item of a form on the form's thread, without waiting for what
        /// the click opens.
        /// </summary>
        public static void Click(Form form, string field)
        {
            object item = Field<object>(form, field);
            form.BeginInvoke(new Action(() =>
            {
                if (item is ToolStripItem) ((ToolStripItem)item).PerformClick();
                else ((Button)item).PerformClick();
            }));
        }

        public static void Set<T>(Form form, string field, Action<T> change)
        {
            T control = Field<T>(form, field);
            Assert.True(form.BeginInvoke(new Action(() => change(control))).AsyncWaitHandle.WaitOne(10000), "the form did not answer");
        }

        /// <summary>
        /// Closes every form a test left open.
        /// </summary>
        public static void CloseAll()
        {
            Form[] open = new Form[0];
            WaitFor(() =>
            {
                try { open = Application.OpenForms.Cast<Form>().ToArray(); return true; }
                catch (InvalidOperationException) { return false; }
            });
            // Innermost first, each once its handle is gone: a dialog's message loop ends only after
            // its Close returns, and a form closed while that loop still runs leaves its own running.
            foreach (Form f in open.Reverse())
                if (!f.IsDisposed && f.IsHandleCreated)
                {
                    f.BeginInvoke(new Action(f.Close)).AsyncWaitHandle.WaitOne(5000);
                    WaitFor(() => !f.IsHandleCreated);
                }
        }
    }
}
