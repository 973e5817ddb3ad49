using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ScadaProj.Tests
{
    /// <summary>
    /// The device stand-in (stubs/devices/devices.py: a socat pty pair and a simulated RS-485 line)
    /// with the given devices, e.g. "5:co 7:ch 12:bsu_ke", on a fresh pty. Path is the program's end
    /// (the portName); Command sends one stdin command and returns its reply line. Dispose stops it.
    /// </summary>
    sealed class DeviceStandIn : IDisposable
    {
        private readonly Process process;
        public string Path { get; }

        public DeviceStandIn(string devices, string options = "")
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(System.IO.Path.Combine(dir, "stubs", "devices", "devices.py"))) dir = System.IO.Path.GetDirectoryName(dir);
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ttyScada" + Guid.NewGuid().ToString("N").Substring(0, 8));
            process = Process.Start(new ProcessStartInfo("python3", $"\"{System.IO.Path.Combine(dir, "stubs", "devices", "devices.py")}\" {options} {Path} {devices}")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            if (process.StandardOutput.ReadLine()?.StartsWith("ready") != true) throw new InvalidOperationException("device stand-in did not start");
        }

        public string Command(string command)
        {
            process.StandardInput.WriteLine(command);
            process.StandardInput.Flush();
            return process.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            process.StandardInput.Close();
            if (!process.WaitForExit(5000)) process.Kill();
            process.Dispose();
        }
    }
}
