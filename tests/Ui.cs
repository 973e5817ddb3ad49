using System;
using System.Linq;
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
        /// Acts once on the first open window that the condition picks: a modal dialog blocks the
        /// test until it closes, so a timer of the dialog's message loop does what the user does.
        /// </summary>
        internal static void WhenOpen(Func<Form, bool> pick, Action<Form> act)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(pick);
                if (form == null) return;
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        /// <summary>
        /// The next file dialog (Open or Save) gets this path typed as its file name and its button
        /// clicked.
        /// </summary>
        internal static void FileDialog(string path) => WhenOpen(f => f.GetType().Name == "DialogForm", f =>
        {
            Control[] controls = f.Controls.Cast<Control>().ToArray();
            controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
        });

        /// <summary>
        /// A form made with its message window (as Program.Main makes it) subscribes the modal
        /// FormMessage to every message: drop it, or the next message blocks the tests.
        /// </summary>
        internal static void NoMessageWindow() =>
            typeof(MessageService).GetField("StartForm", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }
}
