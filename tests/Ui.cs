using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace ScadaProj.Tests
{
    /// <summary>
    /// What the tests need to work a form as a user does.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// A private field of a form or control (its designer's controls).
        /// </summary>
        internal static T Get<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        /// <summary>
        /// Runs the message loop until the condition holds (false after the given seconds).
        /// </summary>
        internal static bool Pump(Func<bool> until, int seconds = 15)
        {
            for (int i = 0; i < seconds * 100; i++)
            {
                Application.DoEvents();
                if (until()) return true;
                Thread.Sleep(10);
            }
            return false;
        }

        /// <summary>
        /// A form made with its message window (as Program.Main makes it) subscribes the modal
        /// FormMessage to every message: drop it, or the next message blocks the tests.
        /// </summary>
        internal static void NoMessageWindow() =>
            typeof(MessageService).GetField("StartForm", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }
}
