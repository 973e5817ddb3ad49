/*
 * Tests the SCADA window's Vega Server and LoRaWAN elements against a Python script that each test
 * instance starts in its constructor and kills in Dispose. Server finds the script by walking up
 * from the test's base directory and reads the port it listens on from its first output line.
 * VegaForm adds a server element and fills its fields through pnProperties; Run presses RUN and
 * waits until the console shows the session authorised. The tests then write commands to the
 * script's standard input and check the console, tile colours, labels and journal rows.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ScadaProj.Tests
{
    /// <summary>The SCADA window's "Vega Server" and LoRaWAN elements against stubs/vega/vega_server.py.</summary>
    public class VegaTests : IDisposable
    {
        /// <summary>
        /// Uplink payloads for rx: the tests expect Co to show as gas 15 with no alarm, and CoAlarm
        /// as gas 40 with the threshold-1 alarm set.
        /// </summary>
        const string Co = "002a00050001800400000000000f0017001400640000000f0000000000000001";
        const string CoAlarm = "002a0005000180040100000000280017001400640000000f0000000000000001"; // gas 40, threshold 1
        /// <summary>
        /// The DevEui of the first LoRaWAN element and the gateway named in every rx line.
        /// </summary>
        const string Eui = "0160871500009F73", Gw = "00-80-00-00-A0-00-09-07";
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own script process.
        /// </summary>
        readonly Process vega;
        readonly string port;

        public VegaTests()
        {
            vega = Server(out port);
        }

        static Process Server(out string port)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs/vega/vega_server.py"))) dir = Path.GetDirectoryName(dir);
            Process server = Process.Start(new ProcessStartInfo("python3", "stubs/vega/vega_server.py 0")
            { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            // ReadLine blocks until the script prints its first line; the port is the text after
            // its first ':'.
            port = server.StandardOutput.ReadLine().Split(':')[1];
            return server;
        }

        public void Dispose()
        {
            vega.Kill();
        }

        /// <summary>Picks the window's element in the tree, fills pnProperties and applies.</summary>
        static void Properties(FormMain form, int element, Action<Func<string, Control>> fill)
        {
            TreeView tree = ScadaTests.All<TreeView>(form).Single();
            // element indexes the elements of the first window: 0 is the server element.
            tree.SelectedNode = tree.Nodes[0].Nodes[element];
            pnProperties pn = ScadaTests.All<pnProperties>(form).Single();
            Func<string, Control> box = name => pn.Controls.Find(name, true)[0];
            fill(box);
            ((Button)box("btApply")).PerformClick();
        }

        /// <summary>The SCADA window with a "Vega Server" element pointed at the stand-in in pnProperties.</summary>
        FormMain VegaForm()
        {
            FormMain form = ScadaTests.NewForm();
            form.Show();
            ScadaTests.Click(form, "btVegaServ");
            // tbPathImage carries the server's IP and tbPathSound its port, as the next test
            // checks on MyDev.
            Properties(form, 0, box => { box("tbPathImage").Text = "127.0.0.1"; box("tbPathSound").Text = port; box("tbLogin").Text = "scada"; box("tbPassword").Text = "scada"; });
            return form;
        }

        /// <summary>RUN; the server element's console once the session is authorised.</summary>
        static TextBox Run(FormMain form)
        {
            // The console is taken from the control's private field before RUN, so its whole
            // output is seen.
            TextBox console = Ui.Get<TextBox>(ScadaTests.All<UserControlVegaServer>(form).Single(), "tbConsole");
            ScadaTests.Click(form, "btRun");
            // The console text is the failure message if authorisation never shows within
            // Ui.Pump's 15 s.
            Assert.True(Ui.Pump(() => console.Text.Contains("auth status = True")), console.Text);
            return console;
        }

        [Fact]
        public void VegaElementTakesItsSettingsInProperties()
        {
            using (FormMain form = VegaForm())
            {
                UserControlVegaServer c = ScadaTests.All<UserControlVegaServer>(form).Single();
                // tbPort is updated through posted work, so the test waits for it.
                Assert.True(Ui.Pump(() => Ui.Get<TextBox>(c, "tbPort").Text == port));
                Assert.Equal(new[] { "127.0.0.1", port, "scada", "scada", "127.0.0.1" },
                    new[] { c.MyDev.Ip, c.MyDev.Port, c.MyDev.Login, c.MyDev.Pass, Ui.Get<TextBox>(c, "tbIP").Text });
            }
        }

        [Fact]
        public void RunConnectsWithoutSerialDevicesAndShowsConsole()
        {
            using (FormMain form = VegaForm())
            {
                TextBox console = Run(form);
                // A console command to the script, which the element must print on its own line.
                vega.StandardInput.WriteLine("console gateway " + Gw + " online");
                Assert.True(Ui.Pump(() => console.Text.Contains("online")));
                // The console holds exactly these two lines, each ended by CR LF.
                Assert.Equal("auth status = True\r\ngateway " + Gw + " online\r\n", console.Text);
            }
        }

        [Fact]
        public void RxReachesOnlyTheLoraElementOfItsServerWithItsDevEui()
        {
            using (FormMain form = VegaForm())
            {
                // Two CO LoRaWAN elements of this server at address 5, writing to a "Журнал"; only
                // the first has the payload's DevEui.
                ScadaTests.Click(form, "btLog");
                foreach (string eui in new[] { Eui, "0160871500009F74" })
                {
                    ScadaTests.Item(form, "tbNextAdr").Text = "5";
                    ScadaTests.Click(form, "btCOLoraWan");
                    // tbPathSound takes the DevEui and tbPathImage the gateway; the first element
                    // is node 1 and the second node 2.
                    Properties(form, eui == Eui ? 1 : 2, box => { box("tbPathSound").Text = eui; box("tbPathImage").Text = Gw;
                        ((ComboBox)box("cbIn")).SelectedIndex = 0; ((ComboBox)box("cbPathForm")).SelectedIndex = 0; });
                }
                List<UserControlLoRaWanSz> lora = ScadaTests.All<UserControlLoRaWanSz>(form).ToList();
                // Each control gets its model only after the posted updates run.
                Assert.True(Ui.Pump(() => lora.All(c => c.MyDev != null)));
                UserControlLoRaWanSz co = lora.Single(c => c.MyDev.DevEui == Eui), other = lora.Single(c => c != co);
                Control status = co.Controls.Find("btStatus", true)[0];
                Run(form);
                foreach (string data in new[] { Co, CoAlarm, Co })
                {
                    vega.StandardInput.WriteLine("rx " + Eui + " " + Gw + " " + data);
                    // Co must give green with Gas1 off, CoAlarm red with Gas1 on.
                    Assert.True(Ui.Pump(() => status.BackColor == (data == Co ? Color.Green : Color.Red) && co.Gas1 == (data != Co)), data);
                    Assert.Equal(data == Co ? "Загазованность 15" : "Загазованность 40", Ui.Get<Label>(co, "lbGaz").Text);
                }
                UserControlGas gas = Ui.Get<UserControlGas>(co, "userControlGas1");
                // The temperature label and both alarm thresholds of the gas gauge.
                Assert.Equal(new object[] { "Температура 23 °C", 20, 100 }, new object[] { Ui.Get<Label>(co, "lbTermo").Text, gas.Alert1, gas.Alert2 });
                // The project's only window and its only journal.
                ScadaLogEvent journal = Ui.Get<ArrayObj>(form, "arrayObj").MyForm.Values.Single().ListLog.Values.Single();
                // One row when the alarm starts and one when the next Co frame clears it.
                Assert.Equal(new[] { "Срабатывание ПОРОГ 1 CO", "ПОРОГ 1 CO - нет" }, journal.LogList.Rows.Cast<System.Data.DataRow>().Select(r => r["Сообщение"]));
                // The element with the other DevEui never took an alert or any received data.
                Assert.False(other.MyDev.ChekAlert || other.MyDev.TempRxData != null);
            }
        }

        [Fact]
        public void StopClosesTheVegaSessionAndRunOpensOneOnTheServerNamedNow()
        {
            using (FormMain form = VegaForm())
            {
                TextBox console = Run(form);
                ScadaTests.Click(form, "btStop");
                // Stop closes the session, as the console reports.
                Assert.True(Ui.Pump(() => console.Text.Contains("close status = True")), console.Text);
                // A second script process with its own port, killed in finally.
                Process next = Server(out string nextPort);
                try
                {
                    // The server element is pointed at the new port while the first script still
                    // runs; only the new one prints the line checked below.
                    Properties(form, 0, box => box("tbPathSound").Text = nextPort);
                    console.Clear();
                    Run(form);
                    next.StandardInput.WriteLine("console from the next server");
                    Assert.True(Ui.Pump(() => console.Text.Contains("from the next server")), console.Text);
                }
                finally { next.Kill(); }
            }
        }
    }
}
