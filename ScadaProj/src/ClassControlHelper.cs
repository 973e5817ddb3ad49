using System;
using System.Drawing;
using System.Windows.Forms;

namespace ScadaProj
{
    static class ClassControlHelper
    {
        /// <summary>
        ///    Проверка элемента управления перед доступом на использование (активизация).
        /// </summary>
        /// <param name="control"></param>
        /// <param name="action"></param>
        public static void InvokeEx(this Control control, Action action)
        {
            // Invoke blocks until the action finishes on the control's thread. An
            // InvalidOperationException (e.g. no handle yet) is swallowed, so the action just does
            // not run.
            try
            {
                if (control.InvokeRequired)
                    control.Invoke((Delegate)action);
                else
                    action();
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        ///    Строка журнала с датой, временем и пользователем.
        /// </summary>
        public static void AppendText(this RichTextBox box, string text, string user)
        {
            // Produces "date_time user: text" plus CRLF, using the current culture's short date
            // and long time. The two values come from separate DateTime.Now reads.
            box.AppendText(string.Format("{0}_{1} {2}: {3}\r\n", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), user, text));
        }

        /// <summary>
        ///    Текст заданного цвета.
        /// </summary>
        public static void AppendText(this RichTextBox box, string text, Color color)
        {
            // Moving the caret to the end with an empty selection makes SelectionColor apply to
            // the appended text. Restoring ForeColor afterwards keeps later plain appends in the
            // default colour.
            box.SelectionStart = box.TextLength;
            box.SelectionLength = 0;
            box.SelectionColor = color;
            box.AppendText(text);
            box.SelectionColor = box.ForeColor;
        }
    }
}
