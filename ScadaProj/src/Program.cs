/*
 * Starts the Windows Forms application. The arguments go to App.DecodeAsgs first, then a resolver
 * is hooked that loads several referenced libraries from byte arrays stored in the project
 * resources. MainForm then picks which window to run from App.Authorization, and the exit code is
 * 0 once that window closes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ScadaProj.Properties;

namespace ScadaProj
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            App.DecodeAsgs(args);
            // Hooked before Application.Run, so any form that first touches one of the embedded
            // libraries already finds it through this handler.
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(MainForm());
            return 0;
        }

        /// <summary>
        /// С включенной настройкой authorization открывается окно SCADA, иначе конфигуратор.
        /// </summary>
        internal static Form MainForm()
        {
            if (App.Authorization) return new FormMain();
            else return new FormMainConf();
        }

        /// <summary>
        /// Runs only when normal probing fails. The requested full name is matched by substring, so
        /// the first listed name it contains wins, and returning null lets the load fail as usual.
        /// </summary>
        private static System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            if (args.Name.Contains("ClassTestApp"))
            {
                byte[] assemblyData = Resources.ClassTestApp; ;
                return System.Reflection.Assembly.Load(assemblyData);
            }
            else if (args.Name.Contains("ControlLibrary"))
            {
                byte[] assemblyData = Resources.ControlLibrary;
                return System.Reflection.Assembly.Load(assemblyData);
            }
            else if (args.Name.Contains("System.Windows.Forms"))
            {
                byte[] assemblyData = Resources.System_Windows_Forms;
                return System.Reflection.Assembly.Load(assemblyData);
            }
            else if (args.Name.Contains("WMPLib"))
            {
                byte[] assemblyData = Resources.WMPLib;
                return System.Reflection.Assembly.Load(assemblyData);
            }
            else if (args.Name.Contains("WebSocket4Net"))
            {
                byte[] assemblyData = Resources.WebSocket4Net;
                return System.Reflection.Assembly.Load(assemblyData);
            }
            else if (args.Name.Contains("Newtonsoft.Json"))
            {
                byte[] assemblyData = Resources.Newtonsoft_Json;
                return System.Reflection.Assembly.Load(assemblyData);
            }
            else return null;
        }
    }
}
