/*
 * Builds systems on FormSystemConfig as a user would. Place presses a toolbar button, picks a role
 * in comboBoxEdit and clicks panelSystem, and an AddDeviceConfig tile appears there, joined to the
 * tile before by a PictureBox link. Checks read the tiles' fields and colours and the messages in
 * MessageService.ArrayMessage. The constructor clears that list and suppresses message windows, so
 * Told sees only this test's messages. Questions and file dialogs are answered by handlers
 * registered with Ui before the press that opens them. The last test configures devices on a
 * DeviceStandIn line.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using ControlLibrary;
using Xunit;

namespace ScadaProj.Tests
{
    /// <summary>
    /// "Построение системы": FormSystemConfig with its PresenterSystemConfig, driven as the user
    /// does it (toolbar device, role in the combo, click on the panel, the form's buttons).
    /// </summary>
    public class SystemBuilderTests
    {
        public SystemBuilderTests()
        {
            Ui.NoMessageWindow();
            MessageService.ArrayMessage.Clear();
        }

        static object Field(object o, string name) => Ui.Get<object>(o, name);
        /// <summary>
        /// The protected On&lt;Event&gt; method is looked up by name on the declaring type t and
        /// invoked, raising the event without real input.
        /// </summary>
        static void Raise(object o, Type t, string ev, EventArgs e) => t.GetMethod("On" + ev, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { e });
        static void Press(FormSystemConfig f, string button) => ((ToolStripButton)Field(f, button)).PerformClick();
        static void ClickTile(AddDeviceConfig d) => Raise(d, typeof(Control), "Click", EventArgs.Empty);
        static Control.ControlCollection Panel(FormSystemConfig f) => ((Panel)Field(f, "panelSystem")).Controls;
        static AddDeviceConfig[] Devices(FormSystemConfig f) => Panel(f).OfType<AddDeviceConfig>().ToArray();
        /// <summary>
        /// Matches any message containing the text, not only the last one.
        /// </summary>
        static bool Told(string text) => MessageService.ArrayMessage.ToArray().Any(m => m.Contains(text));

        /// <summary>"Создать", answered with this button of its question.</summary>
        static void NewSystem(FormSystemConfig f, string answer)
        {
            // The handler is registered before the press so it is in place when the question
            // opens. It clicks the button whose text equals answer.
            Ui.WhenOpen(w => w is MessageNewProj, w => w.Controls.OfType<Button>().Single(b => b.Text == answer).PerformClick());
            Press(f, "btNewSystem");
        }

        /// <summary>"Сохранить" or "Открыть", with this file picked in its dialog.</summary>
        static void FileButton(FormSystemConfig f, string button, string path)
        {
            Ui.FileDialog(path);
            Press(f, button);
        }

        static void Place(FormSystemConfig f, string button, string role, int x = 0, int y = 0)
        {
            ToolStripButton b = (ToolStripButton)Field(f, button);
            // The toolbar button gets MouseDown and then Click, the order a real press gives.
            Raise(b, typeof(ToolStripItem), "MouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            b.PerformClick();
            ((ComboBox)Field(f, "comboBoxEdit")).SelectedItem = role;
            // x and y matter for the first tile. Later tiles are positioned relative to existing
            // ones, so callers pass 0.
            Raise(Field(f, "panelSystem"), typeof(Control), "MouseClick", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        // CO master, a gateway, the leading device of the lower line and its slave.
        static FormSystemConfig GatewaySystem()
        {
            FormSystemConfig f = new FormSystemConfig();
            Place(f, "toolStripButtonSzCO", "Мастер", 20, 50);
            Place(f, "toolStripButtonBs", "Шлюз");
            Place(f, "toolStripButtonSzCO", "Ведущий");
            Place(f, "toolStripButtonSzCO", "Ведомый");
            return f;
        }

        [Fact]
        public void DevicesArePlacedLinkedFocusedAndRemovedFromTheEnd()
        {
            FormSystemConfig f = new FormSystemConfig();
            Place(f, "toolStripButtonBsu_ke", "Мастер", 20, 50);
            Place(f, "toolStripButtonSzCO", "Ведомый");
            AddDeviceConfig[] d = Devices(f);
            // The slave sits at (270, 50). The link picture fills the 50 px from 220 to 270, so
            // the master tile at x 20 is 200 wide.
            Assert.Equal(new Point(270, 50), d[1].Location);
            Assert.Equal(new Rectangle(220, 50, 50, 30), Panel(f).OfType<PictureBox>().Single().Bounds);
            // The slave gets address 1, and the master's slave count becomes 1.
            Assert.Equal(new byte[] { 1, 1 }, new[] { d[1].Adr, d[0].Slave });

            // A BRV may be added only under a BSU-KE. With the CO slave focused, the placement is
            // refused with a message and no tile is added.
            Place(f, "toolStripButtonBrv", "Ведомый");
            Assert.Equal(2, Devices(f).Length);
            Assert.True(Told("допускается добавление только к БСУ-КЕ"));

            // Clicking the master focuses it alone, and the combo then offers only Ведомый.
            ClickTile(d[0]);
            Assert.True(d[0].FocusColor && !d[1].FocusColor);
            Assert.Equal(new[] { "Ведомый" }, ((ComboBox)Field(f, "comboBoxEdit")).Items.Cast<string>());
            Place(f, "toolStripButtonBrv", "Ведомый");
            AddDeviceConfig brv = Devices(f)[2];
            // The BRV under the master goes 200 px below the first slave. The master's count
            // becomes 9.
            Assert.Equal(new Point(270, 250), brv.Location);
            Assert.Equal(9, d[0].Slave);

            // btDel removes the last placed tile and its link picture, and the master's count
            // falls back to 1.
            Press(f, "btDel");
            Assert.Equal(2, Devices(f).Length);
            Assert.Single(Panel(f).OfType<PictureBox>());
            Assert.Equal(1, d[0].Slave);

            ClickTile(d[0]);
            // Delete pressed on a tile that is not the last one is refused with a message, and
            // both tiles stay.
            Raise(Field(d[0], "pictureBox"), typeof(Control), "PreviewKeyDown", new PreviewKeyDownEventArgs(Keys.Delete));
            Assert.Equal(2, Devices(f).Length);
            Assert.True(Told("Не доступное действие"));
        }

        [Fact]
        public void CheckMarksWrongFieldsRed()
        {
            FormSystemConfig f = GatewaySystem();
            AddDeviceConfig[] d = Devices(f);
            // The chain built by GatewaySystem passes the check with no field marked red.
            Press(f, "btValidating");
            Assert.DoesNotContain(d, x => x.AdrColor == Color.Red || x.SlaveColor == Color.Red || x.NumRColor == Color.Red || x.AdrLoColor == Color.Red);

            // Four fields are set out of step with their neighbours. Each must be marked red while
            // the master's address stays unmarked.
            d[1].AdrLo = 5;
            d[2].Slave = 5;
            d[2].NumR = 3;
            d[3].Adr = 7;
            Press(f, "btValidating");
            Assert.Equal(Color.Red, d[1].AdrLoColor);
            Assert.Equal(Color.Red, d[2].SlaveColor);
            Assert.Equal(Color.Red, d[2].NumRColor);
            Assert.Equal(Color.Red, d[3].AdrColor);
            Assert.NotEqual(Color.Red, d[0].AdrColor);
        }

        [Fact]
        public void CheckCountsTheMasterSlaves()
        {
            FormSystemConfig f = new FormSystemConfig();
            Place(f, "toolStripButtonBsu_ke", "Мастер", 20, 50);
            Place(f, "toolStripButtonSzCO", "Ведомый");
            AddDeviceConfig master = Devices(f)[0];
            // The master has one slave placed, so Slave = 4 must be marked red.
            master.Slave = 4;
            Press(f, "btValidating");
            Assert.Equal(Color.Red, master.SlaveColor);
        }

        [Fact]
        public void CreateClearsTheSystemOnlyWhenConfirmed()
        {
            FormSystemConfig f = GatewaySystem();
            // Cancelling the question keeps all four tiles.
            NewSystem(f, "Отмена");
            Assert.Equal(4, Devices(f).Length);
            NewSystem(f, "OK");
            Assert.Empty(Panel(f));
            // After OK the form is back in its starting state: the master-address label, only the
            // Мастер role, and the next tile placed exactly where clicked.
            Assert.Equal("Адрес ведущего:", f.TextM);
            Assert.Equal(new[] { "Мастер" }, f.Edit);
            Place(f, "toolStripButtonBsu_ke", "Мастер", 30, 40);
            Assert.Equal(new Point(30, 40), Devices(f).Single().Location);
        }

        /// <summary>
        /// One string per panel control, in panel order. A tile contributes its type, role,
        /// addresses, counts, radio settings, branch index and location, and a link picture its
        /// bounds, so equal arrays mean the same diagram.
        /// </summary>
        static string[] Diagram(FormSystemConfig f) => Panel(f).Cast<Control>().Select(c => c is AddDeviceConfig d
            ? string.Join(" ", d.Type, d.Master, d.Adr, d.AdrLo, d.AdrBsu, d.Slave, d.NumR, d.PowerR, d.Radio, d.IndexBranch, d.Location)
            : c.Bounds.ToString()).ToArray();

        [Fact]
        public void SavedSystemOpensAsItWas()
        {
            FormSystemConfig f = new FormSystemConfig();
            Place(f, "toolStripButtonBsu_ke", "Мастер", 20, 50);
            Place(f, "toolStripButtonSzCO", "Ведомый");
            for (int i = 0; i < 2; i++)
            {
                f.Index = 0;
                Place(f, "toolStripButtonSzCH", "Ведомый");
            }
            Place(f, "toolStripButtonSzCH", "Ведомый");
            string[] before = Diagram(f);
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".data");

            FileButton(f, "btSaveSystem", path);
            NewSystem(f, "OK");
            FileButton(f, "btOpenSystem", path);
            File.Delete(path);
            // Save, clear, then reopen: the diagram must match line by line, including the order
            // of controls.
            Assert.Equal(before, Diagram(f));

            // an empty system saved opens empty
            NewSystem(f, "OK");
            FileButton(f, "btSaveSystem", path);
            FileButton(f, "btOpenSystem", path);
            File.Delete(path);
            Assert.Empty(Panel(f));
        }

        [Fact]
        public void FileOfOtherContentIsRefused()
        {
            FormSystemConfig f = GatewaySystem();
            string[] before = Diagram(f);
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".data");
            // A binary-serialized ArrayList is a valid file holding the wrong type. Opening it
            // must be refused by type name and leave the current diagram unchanged.
            using (FileStream s = File.Create(path))
                new BinaryFormatter().Serialize(s, new System.Collections.ArrayList { 1 });

            FileButton(f, "btOpenSystem", path);
            File.Delete(path);
            Assert.True(Told("Недопустимый тип в файле конфигурации: System.Collections.ArrayList"));
            Assert.Equal(before, Diagram(f));
        }

        [Fact]
        public void RadioSlaveDeletedAndPlacedAgainTakesItsAddressBack()
        {
            FormSystemConfig f = new FormSystemConfig();
            Place(f, "toolStripButtonBsu_ke", "Мастер", 20, 50);
            Place(f, "toolStripButtonSzCO", "Ведомый");
            Place(f, "toolStripButtonSzCO", "Радио мастершлюз");
            Place(f, "toolStripButtonSzCH", "Ведомый");
            // Deleting the last slave and placing it again must reproduce the same diagram, so it
            // gets back the address the delete freed.
            string[] before = Diagram(f);
            Press(f, "btDel");
            Place(f, "toolStripButtonSzCH", "Ведомый");
            Assert.Equal(before, Diagram(f));
            Press(f, "btValidating");
            Assert.DoesNotContain(Devices(f), x => x.AdrColor == Color.Red || x.SlaveColor == Color.Red || x.NumRColor == Color.Red || x.AdrLoColor == Color.Red);
        }

        // "ADR TYPE waiting|- R0..R33" of the stand-in's device at adr, or "error ..." if none answers there
        static string[] Show(DeviceStandIn line, int adr) => line.Command("show " + adr).Split(' ');

        [Fact]
        public void ConfigureGivesEachDeviceItsAddressAndRadio()
        {
            SynchronizationContext ui = SynchronizationContext.Current;
            // A WindowsFormsSynchronizationContext is installed so work posted to it runs while
            // Ui.Pump pumps messages. The previous context is put back at the end.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            using (DeviceStandIn line = new DeviceStandIn("40:co 41:ch"))
            using (FormSystemConfig f = new FormSystemConfig())
            {
                // SetConf must accept the settings and put the port on the line's pty.
                Assert.True(App.SetConf(line.Path, "115200", "8", "Чет", 10, 2, 1200, 800, ""));
                Place(f, "toolStripButtonSzCO", "Радио мастер", 20, 50);
                AddDeviceConfig master = Devices(f)[0];
                master.NumR = 5;
                master.PowerR = 1;
                Place(f, "toolStripButtonSzCH", "Ведомый");
                TextBox log = (TextBox)Field(f, "tbLog");

                // Only device 40 is put into the waiting state, so the first step reaches it
                // alone.
                line.Command("wait 40");
                Press(f, "btStart");
                Assert.True(Ui.Pump(() => Show(line, 1)[1] == "co"));
                // By the reply layout above Show, index 4 is R1, 15 is R12 and 16 is R13 of the
                // device now at address 1.
                Assert.Equal(new[] { "0001", "0202", "0105" }, new[] { Show(line, 1)[4], Show(line, 1)[15], Show(line, 1)[16] });
                // Both the read reply and the written frame must appear as text in tbLog.
                Assert.True(Ui.Pump(() => log.Text.Contains("crc<-1 3 20 ")));
                Assert.Contains("crc->0 16 0 30 0 4 8 0 1 170 204 1 5 2 2 ", log.Text);

                // btConfNext moves on to the slave. Device 41 is set waiting only after that and
                // becomes address 2 with its own register values.
                Press(f, "btConfNext");
                line.Command("wait 41");
                Assert.True(Ui.Pump(() => Show(line, 2)[1] == "ch"));
                Assert.Equal(new[] { "0102", "0000", "0105" }, new[] { Show(line, 2)[4], Show(line, 2)[15], Show(line, 2)[16] });
                Assert.True(Ui.Pump(() => f.Status == "Настройка ch с адресом 2"));

                // btConfBeck returns to the master: the status names it again and its tile is
                // focused.
                Press(f, "btConfBeck");
                Assert.True(Ui.Pump(() => f.Status == "Настройка co с адресом 1" && master.FocusColor));
                // Cancel re-enables the form's controls, and the log's last line shows the port
                // closed.
                Press(f, "btCancel");
                Assert.True(f.EnabledControl);
                Assert.True(Ui.Pump(() => log.Text.EndsWith("Port is closed..._\r\n")));
            }
            SynchronizationContext.SetSynchronizationContext(ui);
        }
    }
}
