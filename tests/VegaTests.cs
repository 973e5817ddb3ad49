using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using ClassTestApp;
using Xunit;

namespace ScadaProj.Tests
{
    /// <summary>The "Vega Server" element's ScadaObjDev and ApiWebVega against stubs/vega/vega_server.py.</summary>
    public class VegaTests : IDisposable
    {
        const string Co = "002a00050001800400000000000f0017001400640000000f0000000000000001";
        readonly Process vega;
        readonly List<string> console = new List<string>();
        readonly ScadaObjDev server = new ScadaObjDev { TypeDevice = TypeObjScada.LoRaWanServer, Ip = "127.0.0.1", Login = "scada", Pass = "scada" };

        public VegaTests()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs/vega/vega_server.py"))) dir = Path.GetDirectoryName(dir);
            vega = Process.Start(new ProcessStartInfo("python3", "stubs/vega/vega_server.py 0")
            { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            server.Port = vega.StandardOutput.ReadLine().Split(':')[1];
            // ApiWebVega posts its events through the context it was made on (the UI thread's in the program).
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            server.EventWebVegaConsole += (s, e) => { lock (console) console.Add(e); };
        }

        public void Dispose()
        {
            vega.Kill();
        }

        bool Shown(string line)
        {
            lock (console) return console.Contains(line);
        }

        void WaitConsole(string line)
        {
            for (int i = 0; i < 500 && !Shown(line); i++) Thread.Sleep(20);
            Assert.True(Shown(line), line);
        }

        [Fact]
        public void ConnectAuthorisesAndShowsConsole()
        {
            server.Pass = "wrong";
            server.ConnectWebVega();
            WaitConsole("auth status = False");
            server.Pass = "scada";
            server.ConnectWebVega(); // again in the open connection
            WaitConsole("auth status = True");
            vega.StandardInput.WriteLine("console gateway 00-80-00-00-A0-00-09-07 online");
            WaitConsole("gateway 00-80-00-00-A0-00-09-07 online");
        }

        [Fact]
        public void RxReachesDataEvent()
        {
            RX rx = null;
            server.EventWebVegaDataRX += (s, e) => rx = e;
            server.ConnectWebVega();
            WaitConsole("auth status = True");
            vega.StandardInput.WriteLine("rx 0160871500009F73 00-80-00-00-A0-00-09-07 " + Co + " rssi=-97 snr=-2.5");
            for (int i = 0; i < 500 && rx == null; i++) Thread.Sleep(20);
            Assert.Equal(new object[] { "0160871500009F73", "00-80-00-00-A0-00-09-07", "UNCONF_UP", -97, -2.5f },
                new object[] { rx.devEui, rx.gatewayId, rx.type, rx.rssi, rx.snr });
            ModbusSz modB = new ModbusSz { Dev = TypeObjScada.LoRaWanCO };
            Assert.True(modB.DecodeData(rx.data));
            Assert.Equal(new[] { 5, 15, 23, 20, 100 }, new[] { modB.Adr, modB.Gas, modB.Termo, modB.ValueGas1, modB.ValueGas2 });
        }

        [Fact]
        public void CloseEndsSession()
        {
            ScadaObjDev noIp = new ScadaObjDev { TypeDevice = TypeObjScada.LoRaWanServer };
            noIp.ConnectWebVega();
            noIp.CloseConnectWebVega(); // an element without Ip has no socket to close
            server.ConnectWebVega();
            WaitConsole("auth status = True");
            server.CloseConnectWebVega();
            WaitConsole("close status = True");
        }
    }
}
