using System;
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
    }
}
