using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DraroMex.Tests
{
    /// <summary>
    /// Runs a form's message loop on its own STA thread, as a program's Main would, so a test can
    /// drive it from outside; every wait is bounded.
    /// </summary>
    public sealed class FormHost
    {
        public Form Form;
        private readonly Thread _thread;

        public FormHost(Func<Form> create)
        {
            ManualResetEvent created = new ManualResetEvent(false);
            _thread = new Thread(() =>
            {
                Form = create();
                Form.HandleCreated += (s, e) => created.Set();
                Application.Run(Form);
            });
            _thread.SetApartmentState(ApartmentState.STA);
            _thread.IsBackground = true;
            _thread.Start();
            Assert.True(created.WaitOne(10000), "the form did not open");
        }

        public void Invoke(Action action)
        {
            Form.Invoke(action);
        }

        public bool WaitForExit(int milliseconds)
        {
            return _thread.Join(milliseconds);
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

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }
    }
}
