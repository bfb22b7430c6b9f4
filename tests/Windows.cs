using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Every window class keeps its one window in statics, and all share one X display.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SplashScreen.Tests
{
    /// <summary>
    /// Reaches a window the way the host does, through its static Show call, and then looks at
    /// the window's own private fields.
    /// </summary>
    static class Windows
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

        /// <summary>
        /// A control touched from a thread other than its window's throws, as the static calls come
        /// from the test's thread.
        /// </summary>
        static Windows()
        {
            Control.CheckForIllegalCrossThreadCalls = true;
        }

        /// <summary>
        /// Calls show, then waits until the window its class keeps in the static field has a
        /// handle, so it runs its message loop.
        /// </summary>
        public static Form Show(Action show, Type type, string field)
        {
            show();
            Form form = null;
            WaitFor(() => (form = Static(type, field)) != null && form.IsHandleCreated);
            return form;
        }

        /// <summary>
        /// Calls close, then waits until the window has faded out and closed.
        /// </summary>
        public static void Close(Action close, Form form)
        {
            close();
            WaitFor(() => form.IsDisposed);
        }

        public static Form Static(Type type, string field)
        {
            return (Form)type.GetField(field, Any).GetValue(null);
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
        }

        /// <summary>
        /// Runs read on the window's own thread.
        /// </summary>
        public static T On<T>(Form form, Func<T> read)
        {
            return (T)form.Invoke(read);
        }

        public static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 10000, "timed out");
                Thread.Sleep(20);
            }
        }
    }
}
