/*
 * Drives a shown FormMain against a DeviceStandIn process on its own pty. Each test builds
 * elements with the toolbar helper Add and presses RUN. It then sends line commands that change
 * device state and pumps the UI loop until the expected sound, journal rows, tile state or button
 * colour appears. Add finds the new element by comparing the model's elements before and after the
 * click, so each button press must create exactly one element. The polling tests press btStop
 * before the window is disposed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WMPLib;
using Xunit;

namespace ScadaProj.Tests
{
    /// <summary>
    /// Alarms of the SCADA window against the device stand-in: sound, journals, BSU-KE events,
    /// window-link buttons.
    /// </summary>
    public class AlarmTests
    {
        /// <summary>
        /// Flattens every window in arrayObj.MyForm into one sequence of its devices, objects and
        /// journals. Add compares two snapshots of it, so the elements are matched by reference.
        /// </summary>
        private static IEnumerable<object> Elements(FormMain form) =>
            Ui.Get<ArrayObj>(form, "arrayObj").MyForm.Values.SelectMany(f => f.ListDev.Values.Cast<object>().Concat(f.ListObj.Values).Concat(f.ListLog.Values));

        /// <summary>
        /// The element the toolbar button adds at this address, as the model holds it.
        /// </summary>
        private static T Add<T>(FormMain form, string button, int adr = 0)
        {
            // This snapshot is taken before the click. Except then leaves only what the click
            // created, and Single throws if the click made no element or more than one.
            List<object> before = Elements(form).ToList();
            // Set before the click so the new element gets this address. Callers that pass no
            // address, such as journals and buttons, keep 0.
            Ui.Get<ToolStripTextBox>(form, "tbNextAdr").Text = adr.ToString();
            ScadaTests.Click(form, button);
            return (T)Elements(form).Except(before).Single();
        }

        /// <summary>
        /// The window shown, on the stand-in's port, ready for RUN.
        /// </summary>
        private static FormMain Form(DeviceStandIn line)
        {
            FormMain form = ScadaTests.NewForm();
            // Settings.Default is process-wide, so every later RUN in the process uses this test's
            // pty until another test sets the port again.
            ScadaProj.Properties.Settings.Default.portName = line.Path;
            form.Show();
            return form;
        }

        /// <summary>
        /// Reads the Сообщение column of every journal row in grid order, including rows that a
        /// search has hidden.
        /// </summary>
        private static IEnumerable<string> Messages(UserControlLog view) =>
            Ui.Get<DataGridView>(view, "dataGridViewLog").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Сообщение"].Value.ToString());

        [Fact]
        public void DetectorAlarmPlaysItsSoundUntilMuted()
        {
            // 2 s of 8 kHz 8-bit mono silence
            string wav = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".wav");
            // The file is closed before the project refers to it.
            using (BinaryWriter w = new BinaryWriter(File.Create(wav)))
            {
                // The RIFF size 36 + 16000 counts the header bytes after the size field plus the
                // 16000 data bytes. A 16-byte fmt chunk follows.
                w.Write("RIFF".ToCharArray()); w.Write(36 + 16000); w.Write("WAVEfmt ".ToCharArray()); w.Write(16);
                // Format 1 (PCM), one channel, 8000 samples/s, 8000 bytes/s, block align 1, 8 bits
                // per sample. At 8000 bytes/s the 16000 data bytes last 2 s.
                w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(8000); w.Write((short)1); w.Write((short)8);
                w.Write("data".ToCharArray()); w.Write(16000); w.Write(new byte[16000]);
            }
            using (DeviceStandIn line = new DeviceStandIn("5:co"))
            using (FormMain form = Form(line))
            {
                // LocalSound is set on the single window before the detector is added. Single
                // fails if the fresh form holds more than one window.
                Ui.Get<ArrayObj>(form, "arrayObj").MyForm.Values.Single().LocalSound = true;
                // CO detector at bus address 5, the address the line was started with.
                ScadaObjDev co = Add<ScadaObjDev>(form, "btCO", 5);
                co.InOutData = true;
                co.PathGas1 = wav;
                // the sound path goes through the project file
                string prj = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "p.dat");
                Directory.CreateDirectory(Path.GetDirectoryName(prj));
                ScadaTests.FileButton(form, "btSaveProj", prj);
                // Saving and reopening rebuilds the model, so the co reference taken before is
                // looked up again on the next line.
                ScadaTests.FileButton(form, "btOpenProj", prj);
                co = Elements(form).OfType<ScadaObjDev>().Single();
                ScadaTests.Click(form, "btRun");
                UserControlPlay play = ScadaTests.All<UserControlPlay>(form).Single();
                DataGridView list = Ui.Get<DataGridView>(play, "dataGridViewPlayList");
                WindowsMediaPlayer wmp = Ui.Get<WindowsMediaPlayer>(play, "wmp");
                // Raising co1 on device 5 is the alarm. Pumping waits until the play list shows a
                // row for it.
                line.Command("bit 5 co1 1");
                Assert.True(Ui.Pump(() => list.Rows.Count > 0));
                // later polls of the same alarm add no row
                line.Command("set 5 gas 40");
                Assert.True(Ui.Pump(() => co.SzGas == "40"));
                // Skip(1) drops the first cell. The remaining cells are the element name, the
                // threshold text and the sound path.
                Assert.Equal(new[] { co.Name, "ПОРОГ 1", co.PathGas1 }, list.Rows.Cast<DataGridViewRow>().Single().Cells.Cast<DataGridViewCell>().Skip(1).Select(c => c.Value));
                Assert.Equal(co.PathGas1, wmp.URL);
                Assert.Equal(WMPPlayState.wmppsPlaying, wmp.playState);
                // Mute is checked through the player's settings flag. Only btStop is checked for
                // bringing the player to the stopped state.
                Ui.Get<Button>(play, "btMute").PerformClick();
                Assert.True(wmp.settings.mute);
                ScadaTests.Click(form, "btStop");
                Assert.Equal(WMPPlayState.wmppsStopped, wmp.playState);
            }
        }

        [Fact]
        public void DetectorEntriesReachItsJournalForSearchAndCsv()
        {
            using (DeviceStandIn line = new DeviceStandIn("5:co"))
            using (FormMain form = Form(line))
            {
                // The journal is added with address 0. The detector is tied to it on the next
                // lines by setting its IdInDev to the journal's MyId.
                ScadaLogEvent log = Add<ScadaLogEvent>(form, "btLog");
                ScadaObjDev co = Add<ScadaObjDev>(form, "btCO", 5);
                co.InOutData = true;
                co.IdInDev = log.MyId;
                ScadaTests.Click(form, "btRun");
                UserControlLog view = ScadaTests.All<UserControlLog>(form).Single();
                // Each edge of co1 adds one entry: raising it gives the first entry and clearing
                // it the second, so the count goes 1 then 2.
                line.Command("bit 5 co1 1");
                Assert.True(Ui.Pump(() => Messages(view).Count() == 1));
                line.Command("bit 5 co1 0");
                Assert.True(Ui.Pump(() => Messages(view).Count() == 2));
                Assert.Equal(new[] { "Срабатывание ПОРОГ 1 CO", "ПОРОГ 1 CO - нет" }, Messages(view));
                // The search hides rows instead of removing them. The first row becomes invisible
                // and the row containing нет stays visible.
                Ui.Get<TextBox>(view, "tbTextFind").Text = "нет";
                Ui.Get<Button>(view, "btFind").PerformClick();
                Assert.Equal(new[] { false, true }, Ui.Get<DataGridView>(view, "dataGridViewLog").Rows.Cast<DataGridViewRow>().Select(r => r.Visible));
                string csv = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
                // WriteFileTableLog is private, so it is invoked through reflection. This writes
                // the table to csv without a save dialog.
                typeof(UserControlLog).GetMethod("WriteFileTableLog", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { csv });
                // Read back in code page 1251 so the Cyrillic text compares equal.
                string[] lines = File.ReadAllLines(csv, Encoding.GetEncoding(1251));
                // lines[3] holds the second entry, so two lines come before the first entry.
                Assert.Equal(4, lines.Length);
                // Fields are quoted and separated by semicolons, with the element name following
                // the message.
                Assert.Contains("\"ПОРОГ 1 CO - нет\";\"" + co.Name + "\"", lines[3]);
                // the journal given another table: the view shows that table's entries
                log.LogList = log.LogList.Clone();
                line.Command("bit 5 co1 1");
                // When the wait fails, the assertion message lists the rows actually shown.
                Assert.True(Ui.Pump(() => Messages(view).SequenceEqual(new[] { "Срабатывание ПОРОГ 1 CO" })), string.Join(",", Messages(view)));
                ScadaTests.Click(form, "btStop");
            }
        }

        [Fact]
        public void BrvSlotReplyShowsItsAlarmAndReachesItsJournal()
        {
            using (DeviceStandIn line = new DeviceStandIn("30:brv"))
            using (FormMain form = Form(line))
            {
                Add<ScadaLogEvent>(form, "btLog");
                ScadaObjDev brv = Add<ScadaObjDev>(form, "btBrv", 30);
                TreeView tree = Ui.Get<TreeView>(form, "tvMain");
                // The device's tree node is found by its Tag, which holds the element's MyId.
                // Selecting it fills the properties panel.
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => brv.MyId.Equals(n.Tag));
                pnProperties pn = ScadaTests.All<pnProperties>(form).Single();
                // Messages are enabled and the first input chosen before the slot table is edited.
                // btApply commits all of these together.
                Ui.Get<CheckBox>(pn, "cbMessage").Checked = true;
                Ui.Get<ComboBox>(pn, "cbIn").SelectedIndex = 0;
                // "Пожар", behind empty slots
                Ui.Get<DataGridView>(pn, "dataGridView").Rows[7].Cells[1].Value = "31";
                Ui.Get<Button>(pn, "btApply").PerformClick();
                ScadaTests.Click(form, "btRun");
                UserControlLog view = ScadaTests.All<UserControlLog>(form).Single();
                // Setting the input of device 31, the address typed into row 7, must set the BRV's
                // fire alert. It must also put the slot's text into the journal.
                line.Command("set 31 input 1");
                Assert.True(Ui.Pump(() => Messages(view).Any()));
                Assert.Equal(new[] { "Пожар" }, Messages(view));
                Assert.True(brv.AlertFire);
                ScadaTests.Click(form, "btStop");
            }
        }

        [Fact]
        public void SystemJournalShowsMessagesKeptInItsXmlFile()
        {
            string text = "Проверка журнала " + Guid.NewGuid();
            using (FormMain form = ScadaTests.NewForm())
            {
                form.Show();
                // The first window writes the message through MessageService and closes. A second
                // window and a fresh FormLogEvent must read it back, so the row shows the message
                // outlived the first window.
                MessageService.ShowMessage(text);
                form.Close();
            }
            using (FormMain form = ScadaTests.NewForm())
            using (FormLogEvent journal = new FormLogEvent())
            {
                journal.Show();
                DataGridView grid = Ui.Get<DataGridView>(journal, "dGrLog");
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => text.Equals(r.Cells["Событие:"].Value));
            }
        }

        [Fact]
        public void BsuKeEventsReachItsSlavesAndJournal()
        {
            using (DeviceStandIn line = new DeviceStandIn("12:bsu_ke"))
            using (FormMain form = Form(line))
            {
                ScadaObjDev bsu = Add<ScadaObjDev>(form, "btBsu_ke", 12);
                ScadaObjDev brv = Add<ScadaObjDev>(form, "btBrv", 30);
                ScadaObjDev fire = Add<ScadaObjDev>(form, "btFireSensor", 5);
                ScadaObjDev valve = Add<ScadaObjDev>(form, "btValve", 6);
                ScadaLogEvent log = Add<ScadaLogEvent>(form, "btLog");
                // Chained assignment gives the fire sensor, valve, BRV and journal the BSU-KE's
                // MyId as their input device. This is how its events reach them.
                fire.IdInDev = valve.IdInDev = brv.IdInDev = log.IdInDev = bsu.MyId;
                ScadaTests.Click(form, "btRun");
                UserControlFireSensor fireView = ScadaTests.All<UserControlFireSensor>(form).Single();
                UserControlValve valveView = ScadaTests.All<UserControlValve>(form).Single();
                UserControlLog view = ScadaTests.All<UserControlLog>(form).Single();
                // The events with codes 0 and 9 about addresses 5 and 6 must raise the fire
                // sensor's alert and set the valve's status to 1. Each adds one journal entry.
                line.Command("event 12 0 5");
                line.Command("event 12 9 6");
                Assert.True(Ui.Pump(() => fireView.Alert && valveView.StatusValve == 1 && Messages(view).Count() == 2));
                // Code 21 about address 5 clears the fire alert and adds a third entry.
                line.Command("event 12 21 5");
                Assert.True(Ui.Pump(() => !fireView.Alert && Messages(view).Count() == 3));
                // Each journal text is the CommonTools.arrEvent entry for its code, in arrival
                // order.
                Assert.Equal(new[] { 0, 9, 21 }.Select(c => CommonTools.arrEvent[c]), Messages(view));
                // the input of a BRV (not in alarm mode) shows on its tile
                line.Command("event 12 31 30");
                Assert.True(Ui.Pump(() => ScadaTests.All<UserControlBrv>(form).Single().BrvIn));
                ScadaTests.Click(form, "btStop");
            }
        }

        [Fact]
        public void WindowButtonTakesAlarmColourAndShowsItsWindow()
        {
            using (DeviceStandIn line = new DeviceStandIn("5:co 7:co"))
            using (FormMain form = Form(line))
            {
                // Pressing btForm between the adds creates a new window each time. The button, the
                // detector at 5 and the detector at 7 each sit on their own window, in that order.
                ScadaObj bt = Add<ScadaObj>(form, "btBt");
                ScadaTests.Click(form, "btForm");
                ScadaObjDev co = Add<ScadaObjDev>(form, "btCO", 5);
                ScadaTests.Click(form, "btForm");
                ScadaObjDev other = Add<ScadaObjDev>(form, "btCO", 7);
                co.InOutData = other.InOutData = true;
                // IdGoForm links the button to the detector's window, so the button's colour
                // follows alarms on that window.
                bt.IdGoForm = co.FormId;
                Dictionary<Guid, pnForm> canvas = Ui.Get<Dictionary<Guid, pnForm>>(form, "canvas");
                TreeView tree = ScadaTests.All<TreeView>(form).Single();
                tree.SelectedNode = tree.Nodes[0];
                // Device 7's alarm is set while it is muted and let through only after the button
                // has turned red. This keeps the two alarms apart in time.
                line.Command("mute 7");
                line.Command("bit 7 co1 1");
                ScadaTests.Click(form, "btRun");
                UserControlTxt view = ScadaTests.All<UserControlTxt>(form).Single();
                TextBox txt = Ui.Get<TextBox>(view, "txtText");
                line.Command("bit 5 co1 1");
                Assert.True(Ui.Pump(() => txt.BackColor == Color.Red));
                // an alarm on a third window, listed after the linked one, is not this button's
                line.Command("unmute 7");
                // Waiting for the other detector's alert makes sure that alarm is in the model
                // before the linked alarm is cleared.
                Assert.True(Ui.Pump(() => other.AlertCO1));
                line.Command("bit 5 co1 0");
                // With the linked alarm cleared the colour returns to SystemColors.Window, even
                // though the third window still has an alarm.
                Assert.True(Ui.Pump(() => txt.BackColor == SystemColors.Window));
                Assert.False(canvas[co.FormId].Visible);
                // Control.OnClick is protected, so it is invoked through reflection to click the
                // tile. The click must show the linked window.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { EventArgs.Empty });
                Assert.True(canvas[co.FormId].Visible);
                ScadaTests.Click(form, "btStop");
            }
        }
    }
}
