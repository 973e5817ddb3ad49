using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using ControlLibrary;
using Xunit;

namespace ScadaProj.Tests
{
    /// <summary>
    /// "Построение системы": FormSystemConfig with its PresenterSystemConfig, driven as the user
    /// does it (toolbar device, role in the combo, click on the panel, the form's buttons).
    /// </summary>
    [Collection("SystemBuilder")]
    public class SystemBuilderTests
    {
        // Run after the parallel tests: a FormMainConf() made there listens to MessageService and
        // would open the modal message window on the first refusal here.
        [CollectionDefinition("SystemBuilder", DisableParallelization = true)]
        public class Sequential { }
        public SystemBuilderTests() => typeof(MessageService).GetField("StartForm", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);

        static object Field(object o, string name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        static void Raise(object o, Type t, string ev, EventArgs e) => t.GetMethod("On" + ev, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { e });
        static void Press(FormSystemConfig f, string button) => ((ToolStripButton)Field(f, button)).PerformClick();
        static void ClickTile(AddDeviceConfig d) => Raise(d, typeof(Control), "Click", EventArgs.Empty);
        static Control.ControlCollection Panel(FormSystemConfig f) => ((Panel)Field(f, "panelSystem")).Controls;
        static AddDeviceConfig[] Devices(FormSystemConfig f) => Panel(f).OfType<AddDeviceConfig>().ToArray();
        static PresenterSystemConfig Presenter(FormSystemConfig f) => (PresenterSystemConfig)Field(f, "myPresenter");
        static bool Told(string text) => MessageService.ArrayMessage.ToArray().Any(m => m.Contains(text));

        static void Place(FormSystemConfig f, string button, string role, int x = 0, int y = 0)
        {
            ToolStripButton b = (ToolStripButton)Field(f, button);
            Raise(b, typeof(ToolStripItem), "MouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            b.PerformClick();
            ((ComboBox)Field(f, "comboBoxEdit")).SelectedItem = role;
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
            Assert.Equal(new Point(270, 50), d[1].Location);
            Assert.Equal(new Rectangle(220, 50, 50, 30), Panel(f).OfType<PictureBox>().Single().Bounds);
            Assert.Equal(new byte[] { 1, 1 }, new[] { d[1].Adr, d[0].Slave });

            Place(f, "toolStripButtonBrv", "Ведомый");
            Assert.Equal(2, Devices(f).Length);
            Assert.True(Told("допускается добавление только к БСУ-КЕ"));

            ClickTile(d[0]);
            Assert.True(d[0].FocusColor && !d[1].FocusColor);
            Assert.Equal(new[] { "Ведомый" }, ((ComboBox)Field(f, "comboBoxEdit")).Items.Cast<string>());
            Place(f, "toolStripButtonBrv", "Ведомый");
            AddDeviceConfig brv = Devices(f)[2];
            Assert.Equal(new Point(270, 250), brv.Location);
            Assert.Equal(9, d[0].Slave);

            Press(f, "btDel");
            Assert.Equal(2, Devices(f).Length);
            Assert.Single(Panel(f).OfType<PictureBox>());
            Assert.Equal(1, d[0].Slave);

            ClickTile(d[0]);
            Raise(Field(d[0], "pictureBox"), typeof(Control), "PreviewKeyDown", new PreviewKeyDownEventArgs(Keys.Delete));
            Assert.Equal(2, Devices(f).Length);
            Assert.True(Told("Не доступное действие"));
        }

        [Fact]
        public void CheckMarksWrongFieldsRed()
        {
            FormSystemConfig f = GatewaySystem();
            AddDeviceConfig[] d = Devices(f);
            Press(f, "btValidating");
            Assert.DoesNotContain(d, x => x.AdrColor == Color.Red || x.SlaveColor == Color.Red || x.NumRColor == Color.Red || x.AdrLoColor == Color.Red);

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
            master.Slave = 4;
            Press(f, "btValidating");
            Assert.Equal(Color.Red, master.SlaveColor);
        }

        [Fact]
        public void CreateClearsTheSystem()
        {
            FormSystemConfig f = GatewaySystem();
            Presenter(f).ClearSystem();
            Assert.Empty(Panel(f));
            Assert.Equal("Адрес ведущего:", f.TextM);
            Assert.Equal(new[] { "Мастер" }, f.Edit);
            Place(f, "toolStripButtonBsu_ke", "Мастер", 30, 40);
            Assert.Equal(new Point(30, 40), Devices(f).Single().Location);
        }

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

            Presenter(f).SaveSystem(path);
            Presenter(f).ClearSystem();
            Presenter(f).OpenSystem(path);
            File.Delete(path);
            Assert.Equal(before, Diagram(f));
        }

        [Fact]
        public void FileOfOtherContentIsRefused()
        {
            FormSystemConfig f = GatewaySystem();
            string[] before = Diagram(f);
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".data");
            using (FileStream s = File.Create(path))
                new BinaryFormatter().Serialize(s, new System.Collections.ArrayList { 1 });

            Presenter(f).OpenSystem(path);
            File.Delete(path);
            Assert.True(Told("Недопустимый тип в файле конфигурации: System.Collections.ArrayList"));
            Assert.Equal(before, Diagram(f));
        }
    }
}
