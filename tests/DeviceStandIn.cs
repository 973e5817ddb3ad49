using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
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

    public class SerialLineTests
    {
        [Fact]
        public void SearchFindsTheLinesDevicesWithTheirTypes()
        {
            using (DeviceStandIn line = new DeviceStandIn("5:co 7:ch 12:bsu_ke 14:rei"))
            {
                Assert.True(App.SetConf(line.Path, "115200", "8", "Чет", 10, 2, 1200, 800, ""));
                Send.StartAdr = 1;
                Send.StopAdr = 15;
                Device device = new Device();
                Send send = new Send(Master.FindDev, device) { Adr = 1 };
                string error = null;
                send.ProcessChenged += m => { if (m.Contains("ERROR")) error = m; };
                send.ProcessData += d => { };
                send.WorkCompleted += ok => { };
                Thread th = new Thread(send.SendCommand) { IsBackground = true };
                th.Start();
                for (int i = 0; i < 200 && device.Count < 4 && error == null; i++) Thread.Sleep(50);
                send.Cancel = true;
                Assert.True(th.Join(5000));
                Assert.Null(error);
                Assert.Equal(new[] { "Адрес 5 - Сигнализатор CО", "Адрес 7 - Сигнализатор CН", "Адрес 12 - БСУ-КЕ", "Адрес 14 - неизвестно" },
                    device.GetArrayDev);
            }
        }
    }
}
