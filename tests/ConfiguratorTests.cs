/*
 * Drives the configurator's windows through their named controls and checks what they show, with a
 * DeviceStandIn process serving each test's devices on a fresh port path. Open builds and shows a
 * FormMainConf and only then calls App.SetConf, so its connection values are the last ones set
 * before any click. Refusals are checked by the ending of the newest MessageService.ArrayMessage
 * entry, and every result that arrives later is asserted through Pump with a condition. The nested
 * using blocks dispose the form before the DeviceStandIn process is stopped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static ScadaProj.Tests.Ui;

namespace ScadaProj.Tests
{
    /// <summary>
    /// The configurator's serial jobs, clicked on FormMainConf as a user does, against the device
    /// stand-in.
    /// </summary>
    public class ConfiguratorTests
    {
        /// <summary>
        /// Passes false to the constructor, unlike the message-window test, which uses the
        /// parameterless one and sees its messages as FormMessage windows.
        /// </summary>
        static FormMainConf Open(string port)
        {
            FormMainConf form = new FormMainConf(false);
            form.Show();
            App.SetConf(port, "115200", "8", "Чет", 10, 2, 5000, 5000, "");
            return form;
        }

        /// <summary>
        /// Looks the toolbar item up by its name through Get and fires it as a user click would.
        /// </summary>
        static void Click(FormMainConf form, string button) => Get<ToolStripItem>(form, button).PerformClick();

        /// <summary>
        /// Falls back to an empty string when no message is logged yet, so the EndsWith checks
        /// always get a string.
        /// </summary>
        static string LastMessage => MessageService.ArrayMessage.LastOrDefault() ?? "";

        [Fact]
        public void PortDialogStoresThePortForTheNextStartAndRefusesAnEmptyName()
        {
            using (FormCom form = new FormCom())
            {
                form.Show();
                Get<ComboBox>(form, "cbPort").Text = "";
                Get<Button>(form, "btOk").PerformClick();
                Assert.EndsWith("Com порт не выбран", LastMessage);
                Get<ComboBox>(form, "cbPort").Text = "/dev/ttyS5";
                Get<Button>(form, "btOk").PerformClick();
            }
            // Reload rereads the stored settings, so the check proves that portName was saved by
            // btOk and not only held in memory; App.SPort must carry the same name.
            Properties.Settings.Default.Reload();
            Assert.Equal("/dev/ttyS5", Properties.Settings.Default.portName);
            Assert.Equal("/dev/ttyS5", App.SPort.PortName);
        }

        [Fact]
        public void SearchListsTheDevicesAndRefusesAWrongRange()
        {
            // Three devices answer at 5, 7 and 9; the first search uses a minimum of 9 above a
            // maximum of 3 and must be refused.
            using (DeviceStandIn line = new DeviceStandIn("5:co 7:ch 9:rei"))
            using (FormMainConf form = Open(line.Path))
            {
                ListBox list = Get<ListBox>(form, "listBoxScan");
                Get<ToolStripTextBox>(form, "txtMinAdr").Text = "9";
                Get<ToolStripTextBox>(form, "txtMaxAdr").Text = "3";
                Click(form, "btFind");
                Assert.EndsWith("Неверный диапазон адресов для поиска", LastMessage);
                Get<ToolStripTextBox>(form, "txtMinAdr").Text = "1";
                Get<ToolStripTextBox>(form, "txtMaxAdr").Text = "10";
                Click(form, "btFind");
                // The list fills while the search runs, so the count is awaited; co and ch give
                // named alarm entries and rei gives the unknown entry.
                Assert.True(Pump(() => list.Items.Count == 3));
                Assert.Equal(new[] { "Адрес 5 - Сигнализатор CО", "Адрес 7 - Сигнализатор CН", "Адрес 9 - неизвестно" }, list.Items.Cast<string>());
                Click(form, "btStop");
                // Stop must return the status label to its idle text.
                Assert.Equal("нет опроса", Get<ToolStripStatusLabel>(form, "lbProgStatus").Text);
            }
        }

        [Fact]
        public void EachMessageOpensTheMessageWindowWithItsText()
        {
            List<string> shown = new List<string>();
            // A WinForms timer ticks on the UI thread, reading the text of every open FormMessage
            // and closing it, so the windows are recorded in the order they appear.
            System.Windows.Forms.Timer close = new System.Windows.Forms.Timer { Interval = 100 };
            close.Tick += (o, e) =>
            {
                foreach (FormMessage f in Application.OpenForms.OfType<FormMessage>().ToList())
                {
                    shown.Add(Get<RichTextBox>(f, "txtMessage").Text);
                    f.Close();
                }
            };
            close.Start();
            try
            {
                using (FormMainConf form = new FormMainConf())
                {
                    form.Show();
                    App.SetConf("/tmp/no-such-port", "115200", "8", "Чет", 10, 2, 5000, 5000, "");
                    // Two ranges of 9..3 are refused; the range 1..3 is accepted and then fails on
                    // a port path that does not exist, which gives the third, open-error message.
                    foreach (string start in new[] { "9", "9", "1" })
                    {
                        Get<ToolStripTextBox>(form, "txtMinAdr").Text = start;
                        Get<ToolStripTextBox>(form, "txtMaxAdr").Text = "3";
                        Click(form, "btFind");
                    }
                    Assert.True(Pump(() => shown.Count == 3));
                    Assert.All(shown.Take(2), t => Assert.Contains("Неверный диапазон адресов для поиска", t));
                    Assert.Contains("ERROR: невозможно открыть /tmp/no-such-port порт", shown[2]);
                }
            }
            finally
            {
                // Runs even when an assert throws, so the timer cannot go on closing windows of
                // later tests.
                close.Stop();
                NoMessageWindow();
            }
        }

        [Fact]
        public void AddPutsATileForEachTypeAndRefusesUnknownDuplicateAndNoSelection()
        {
            // The scan of 4..8 lists the devices at 5 and 7; adding with no selection, the same
            // entry twice, and the rei entry at index 1 must each be refused with its own message,
            // so only one tile reaches panelDev.
            using (DeviceStandIn line = new DeviceStandIn("5:co 7:rei"))
            using (FormMainConf form = Open(line.Path))
            {
                ListBox list = Get<ListBox>(form, "listBoxScan");
                Panel panel = Get<Panel>(form, "panelDev");
                Button add = Get<Button>(form, "btAddDevice");
                Get<ToolStripTextBox>(form, "txtMinAdr").Text = "4";
                Get<ToolStripTextBox>(form, "txtMaxAdr").Text = "8";
                Click(form, "btFind");
                Assert.True(Pump(() => list.Items.Count == 2));
                Click(form, "btStop");
                list.SelectedIndex = -1;
                add.PerformClick();
                Assert.EndsWith("Добавление не возможно, устройство не выбрано", LastMessage);
                list.SelectedIndex = 0;
                add.PerformClick();
                Assert.Single(panel.Controls);
                add.PerformClick();
                Assert.EndsWith("Добавление не возможно, устройство добавлено ранее", LastMessage);
                list.SelectedIndex = 1;
                add.PerformClick();
                Assert.EndsWith("Добавление не возможно, устройство неизвестно", LastMessage);
                Get<CheckBox>(form, "checkBoxAdd").Checked = true;
                ComboBox types = Get<ComboBox>(form, "comboBoxList");
                // A wide, low panel takes them all in one row.
                App.MaxSizeY = 600;
                // Each combo type goes to its own address, 100, 110, 120 and so on up to 190 for
                // the ten types, so none is refused as a duplicate; with the first tile from
                // address 5 that makes the eleven tiles, each matched by the type of its first
                // child's first child.
                for (int i = 0; i < types.Items.Count; i++)
                {
                    types.SelectedIndex = i;
                    Get<NumericUpDown>(form, "numericUpDownAdd").Value = 100 + 10 * i;
                    add.PerformClick();
                }
                // БСУ-КЕ, the SZ kinds, BUR and BRV each get their own tile.
                Assert.Equal(new[] { "ControlSZ", "ControlBSU_KE", "ControlSZ", "ControlSZ", "ControlSZ", "ControlBUR", "ControlBRV8", "ControlSZ", "ControlSZ", "ControlSZ", "ControlSZ" },
                    panel.Controls.Cast<Control>().Select(t => t.Controls[0].Controls[0].GetType().Name));
                // btClear must remove every tile from the panel.
                Get<Button>(form, "btClear").PerformClick();
                Assert.Empty(panel.Controls);
            }
        }
    

        /// <summary>
        /// "Добавить не из списка найденых": a tile of the combo's type at the address.
        /// </summary>
        static void AddTile(FormMainConf form, int type, int adr)
        {
            // The checkbox is set on each call, so the helper does not depend on what an earlier
            // call or test left.
            Get<CheckBox>(form, "checkBoxAdd").Checked = true;
            Get<ComboBox>(form, "comboBoxList").SelectedIndex = type;
            Get<NumericUpDown>(form, "numericUpDownAdd").Value = adr;
            Get<Button>(form, "btAddDevice").PerformClick();
        }

        [Fact]
        public void StartPollsTheTilesAndEachShowsItsDevice()
        {
            using (DeviceStandIn line = new DeviceStandIn("5:co 12:bsu_ke 20:bur 30:brv"))
            using (FormMainConf form = Open(line.Path))
            {
                // Each preset must be acknowledged with ok before the tiles exist, so the values
                // the tiles must show are already on the line when polling starts.
                foreach (string c in new[] { "set 5 gas 35", "set 5 temp 24", "bit 5 co1 1", "set 12 slaves 3", "event 12 4 5", "set 20 relay 1", "set 30 input 1" })
                    Assert.Equal("ok", line.Command(c));
                AddTile(form, 2, 5);
                AddTile(form, 0, 12);
                AddTile(form, 4, 20);
                AddTile(form, 5, 30);
                Panel panel = Get<Panel>(form, "panelDev");
                // Searches the whole control tree of the i-th tile and takes the first control
                // with that name; a missing name throws.
                Func<int, string, Control> tile = (i, name) => panel.Controls[i].Controls.Find(name, true)[0];
                Click(form, "btStart");
                // All four tiles are awaited in one condition, because each shows its device only
                // once the poll has reached it.
                Assert.True(Pump(() => tile(0, "txtGas").Text == "35" && tile(1, "txtData").Text.Contains("Порог1 СО")
                    && tile(2, "btIn1").BackColor == Color.Red && tile(3, "btIn1").BackColor == Color.Red));
                Assert.Equal("24", tile(0, "txtTermo").Text);
                Assert.Equal("Порог 1 CO", tile(0, "txtStatus").Text);
                Assert.Equal("3", tile(1, "txtSlave").Text);
                // After corrupt 5 the tile's CRC counter must reach exactly 1, and after mute 5
                // its btScan must turn red.
                line.Command("corrupt 5");
                Assert.True(Pump(() => tile(0, "lbCrc").Text == "Crc error: 1"));
                line.Command("mute 5");
                Assert.True(Pump(() => tile(0, "btScan").BackColor == Color.Red));
                Click(form, "btStop");
                // Stop is checked through the form's th thread, which must end, and not only
                // through the labels.
                Assert.True(Pump(() => !Get<Thread>(form, "th").IsAlive));
            }
        }
    

        [Fact]
        public void ReadListensToTheLineCountsFindsAndClears()
        {
            // With the --master option the line carries both a master's requests and the device's
            // replies, and btRead must log both for address 5 in richTxtData.
            using (DeviceStandIn line = new DeviceStandIn("5:co", "--master 100"))
            using (FormMainConf form = Open(line.Path))
            {
                RichTextBox data = Get<RichTextBox>(form, "richTxtData");
                Get<TabControl>(form, "tabControl1").SelectedIndex = 1;
                Get<Button>(form, "btRead").PerformClick();
                Assert.True(Pump(() => data.Text.Contains("отправка данных ведущему, устройством (Сигнализатор СО) с адресом - 5")
                    && data.Text.Contains("запрос данных ведущим, у устройства с адресом - 5")));
                line.Command("corrupt 5");
                Assert.True(Pump(() => Get<ToolStripStatusLabel>(form, "lbErrorCrc").Text == "битые 1"));
                // lbRead must show a reception count, and it must not be zero.
                Assert.StartsWith("прием ", Get<ToolStripStatusLabel>(form, "lbRead").Text);
                Assert.NotEqual("прием 0", Get<ToolStripStatusLabel>(form, "lbRead").Text);
                Click(form, "btStop");
                // Search runs after Stop; the first find must select the device name, and the
                // second finds the error marker, whose selection must be red.
                Get<ToolStripTextBox>(form, "txtFind").Text = "(Сигнализатор СО)";
                Click(form, "btTextFind");
                Assert.Equal("(Сигнализатор СО)", data.SelectedText);
                Get<ToolStripTextBox>(form, "txtFind").Text = "Error<-";
                Click(form, "btTextFind");
                Assert.Equal(Color.Red, data.SelectionColor);
                Get<Button>(form, "btClearTxt").PerformClick();
                Assert.Equal("", data.Text);
            }
        }
    

        [Fact]
        public void BurAndBrvTilesSwitchRelaysSaveTheDefaultHandOutAddressesAndOpenHelp()
        {
            using (DeviceStandIn line = new DeviceStandIn("20:bur 30:brv"))
            using (FormMainConf form = Open(line.Path))
            {
                AddTile(form, 4, 20);
                Panel panel = Get<Panel>(form, "panelDev");
                Func<int, string, Control> tile = (i, name) => panel.Controls[i].Controls.Find(name, true)[0];
                Click(form, "btStart");
                // The BUR block at 20 answers for eight addresses, so the tile shows the range
                // 20-27.
                Assert.True(Pump(() => tile(0, "txtAdr").Text == "20-27"));
                ((Button)tile(0, "btIn3")).PerformClick();
                ((Button)tile(0, "btOnR3")).PerformClick();
                Assert.True(Pump(() => tile(0, "btIn3").BackColor == Color.Red));
                ((Button)tile(0, "btOffR3")).PerformClick();
                Assert.True(Pump(() => tile(0, "btIn3").BackColor == Color.Silver));
                // With no K button picked, the relay number picks the relay, each time anew.
                ((Button)tile(0, "btIn3")).PerformClick();
                // Relay numbers 5 and 6 each switch their own relay, seen as btIn5 and then btIn6
                // turning red.
                foreach (int r in new[] { 5, 6 })
                {
                    ((NumericUpDown)tile(0, "numericUpDownR")).Value = r;
                    ((Button)tile(0, "btOnR3")).PerformClick();
                    Assert.True(Pump(() => tile(0, "btIn" + r).BackColor == Color.Red));
                }
                ((CheckBox)tile(0, "checkBoxDef")).Checked = true;
                ((Button)tile(0, "btDefault")).PerformClick();
                // After the default is saved, the fourteenth space-separated field of the reply to
                // show 27 must read 0001.
                Assert.True(Pump(() => line.Command("show 27").Split(' ')[13] == "0001"));
                // The BRV block, set waiting for the hand-out, takes 40..47 from its tile.
                Click(form, "btStop");
                Assert.True(Pump(() => !Get<Thread>(form, "th").IsAlive));
                // The BRV tile is added only after the poll thread has ended.
                AddTile(form, 5, 30);
                Click(form, "btStart");
                Assert.True(Pump(() => tile(1, "txtAdr").Text == "30-37"));
                line.Command("wait 30");
                ((NumericUpDown)tile(1, "numericUpDownNextAdr")).Value = 40;
                ((Button)tile(1, "btSetAdr")).PerformClick();
                // Each broadcast hand-out waits out its repeats (no reply to a broadcast).
                Assert.True(Pump(() => tile(1, "txtAdr").Text == "40-47", 60));
                // The BUR block stays at 20..27 while the BRV block now answers at 40..47 instead
                // of 30..37.
                Assert.Equal("20:bur 21:bur 22:bur 23:bur 24:bur 25:bur 26:bur 27:bur 40:brv 41:brv 42:brv 43:brv 44:brv 45:brv 46:brv 47:brv", line.Command("list"));
                Click(form, "btStop");
                string help = null;
                // A 200 ms timer reads the title of the FormDip window and closes it; the title
                // must start with the DIP-switch description.
                System.Windows.Forms.Timer close = new System.Windows.Forms.Timer { Interval = 200 };
                close.Tick += (o, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) if (f is FormDip) { help = f.Text; f.Close(); } };
                close.Start();
                // The first item of the context menu on the tile's picture opens FormDip.
                tile(0, "pictureBox1").ContextMenuStrip.Items[0].PerformClick();
                close.Stop();
                Assert.StartsWith("Описание DIPswith", help);
            }
        }
    }
}
