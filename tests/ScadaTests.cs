/*
 * xUnit tests that drive the SCADA main window through its toolbar items, found by name through a
 * recursive walk of the controls, and pump the WinForms message loop so that updates posted by the
 * controls land before each assertion. NewForm installs a WinForms synchronization context before
 * it builds the form and then drops the modal message window. FileButton arms the file-dialog
 * answer before the click, because the dialog is modal and the click only returns once it closes.
 * The tests cover save, open and new, the toolbar windows, element addressing, the properties
 * panel, a polling run on a serial line, the choice of main window by authorization, and
 * ArrayObj's lookup and media copying.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ScadaProj;
using Xunit;

namespace ScadaProj.Tests
{
    public class ScadaTests
    {
        /// <summary>
        /// The SCADA window without its modal message window; the controls post their updates to
        /// the WinForms context, pumped by Pump.
        /// </summary>
        internal static FormMain NewForm()
        {
            // Set before the form is built so that its controls post their updates to a WinForms
            // context, whose queued callbacks run when Pump calls Application.DoEvents.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            FormMain form = new FormMain();
            // Called after the constructor, so whatever the constructor put in MessageService's
            // StartForm is cleared and no later message opens a modal window that would block the
            // test.
            Ui.NoMessageWindow();
            return form;
        }

        /// <summary>"Сохранить" or "Открыть", with this file picked in its dialog.</summary>
        internal static void FileButton(FormMain form, string button, string path)
        {
            // Armed before the click: the click opens a modal dialog and does not return until it
            // closes, so a timer running in the dialog's own loop fills in the path and presses
            // its button.
            Ui.FileDialog(path);
            Click(form, button);
        }

        private static void Pump()
        {
            // Several passes, so that work posted while one pass is handled still runs before the
            // caller asserts.
            for (int i = 0; i < 5; i++) Application.DoEvents();
        }

        /// <summary>
        /// Depth first, each child before its descendants, and c itself is never yielded; the cast
        /// goes through object because T has no constraint, so T may also be an interface.
        /// </summary>
        internal static IEnumerable<T> All<T>(Control c)
        {
            foreach (Control child in c.Controls)
            {
                if (child is T) yield return (T)(object)child;
                foreach (T t in All<T>(child)) yield return t;
            }
        }

        internal static ToolStripItem Item(Form form, string name)
        {
            // The first ToolStrip in tree order that holds an item with this name; First throws
            // InvalidOperationException if no strip has it.
            return All<ToolStrip>(form).First(t => t.Items.ContainsKey(name)).Items[name];
        }

        internal static void Click(Form form, params string[] names)
        {
            // The items are clicked in the given order and the loop is pumped once after the last
            // of them.
            foreach (string name in names) Item(form, name).PerformClick();
            Pump();
        }

        [Fact]
        public void ProjectNewSaveOpenRoundTrip()
        {
            // A fresh folder for each run keeps runs apart; Path.Combine only builds the name, so
            // the folder is created on the next line.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "p.dat");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (FormMain form = NewForm())
            {
                // One CO element goes into the first window and a second window is added, so two
                // top-level nodes are expected after reopening.
                Click(form, "btCO", "btForm");
                FileButton(form, "btSaveProj", path);
            }
            // A second form reads the project only from the saved file.
            using (FormMain form = NewForm())
            {
                FileButton(form, "btOpenProj", path);
                // An extra pump lets updates posted while the file is loaded reach the tree and
                // the controls.
                Pump();
                TreeView tree = All<TreeView>(form).Single();
                Assert.Equal(2, tree.Nodes.Count);
                Assert.Equal("Сигнализатор CO", tree.Nodes[0].Nodes[0].Text);
                // The restored control reports address 1, the value the CO element got when it was
                // added.
                Assert.Equal(1, All<UserControlSz>(form).Single().MyDev.Adr);
                Click(form, "btNewProj");
                // New leaves a single window node with no elements.
                Assert.Empty(tree.Nodes.Cast<TreeNode>().Single().Nodes);
            }
        }

        [Fact]
        public void RefusedFileKeepsTheProjectAndNewWorksWithAWindowSelected()
        {
            // A file with the plain text "notes", which is not a project file.
            string notes = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dat");
            File.WriteAllText(notes, "notes");
            using (FormMain form = NewForm())
            {
                form.Show();
                Click(form, "btCO", "btForm");
                TreeView tree = All<TreeView>(form).Single();
                FileButton(form, "btOpenProj", notes);
                // The refused file leaves both windows in place.
                Assert.Equal(2, tree.Nodes.Count);
                Click(form, "btCH");
                // The next element lands in the second window, so the form still works after the
                // refused open.
                Assert.Single(tree.Nodes[1].Nodes);
                // Mono selects the next window's node when the selected one is cleared.
                tree.SelectedNode = tree.Nodes[0];
                // New is pressed while the first window's node is selected and still leaves one
                // empty window.
                Click(form, "btNewProj");
                Assert.Empty(tree.Nodes.Cast<TreeNode>().Single().Nodes);
            }
        }

        [Fact]
        public void ToolbarOpensThePortDialogTheConfiguratorAndTheSystemJournal()
        {
            using (FormMain form = NewForm())
            {
                form.Show();
                // Each toolbar button paired with the exact window type it must open.
                foreach ((string button, Type window) in new[] { ("btComPort", typeof(FormCom)), ("btTestApp", typeof(FormMainConf)), ("btLogEvent", typeof(FormLogEvent)) })
                {
                    Form opened = null;
                    // Armed before the click in case the window is modal; closing it lets Click
                    // return, and if it never opens, opened stays null and IsType fails.
                    Ui.WhenOpen(w => w.GetType() == window, w => { opened = w; w.Close(); });
                    Click(form, button);
                    Assert.IsType(window, opened);
                }
            }
        }

        [Fact]
        public void ElementGoesToModelAndCanvasWithNextAddress()
        {
            using (FormMain form = NewForm())
            {
                // The toolbar box gives the address of the next element added.
                Item(form, "tbNextAdr").Text = "5";
                // The two CO elements get 5 and 6 and the БУР gets 7, leaving 8 as the next
                // address.
                Click(form, "btCO", "btCO", "btBur");
                List<UserControlSz> sz = All<UserControlSz>(form).ToList();
                // Sorted, so the check does not depend on the order in which the controls are
                // found.
                Assert.Equal(new byte[] { 5, 6 }, sz.Select(c => c.MyDev.Adr).OrderBy(a => a));
                // Each display control's IdDev equals its model element's MyId.
                Assert.All(sz, c => Assert.Equal(c.MyDev.MyId, c.IdDev));
                // БУР has no display control: it is in the model and the tree only.
                Assert.Equal(3, All<TreeView>(form).Single().Nodes[0].Nodes.Count);
                Assert.Equal("8", Item(form, "tbNextAdr").Text);
            }
        }

        [Fact]
        public void TreePickBuildsPropertiesAndApplyWritesBack()
        {
            using (FormMain form = NewForm())
            {
                Click(form, "btCO");
                // Clicked apart, so the CO element is node 0 and the BSU-KE node 1 of the first
                // window.
                Click(form, "btBsu_ke");
                form.Show();
                TreeView tree = All<TreeView>(form).Single();
                // Selecting the CO node makes pnProperties show that element.
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                pnProperties pn = All<pnProperties>(form).Single();
                // Controls.Find searches all descendants; [0] throws if the field is not there.
                pn.Controls.Find("tbName", true)[0].Text = "Котельная";
                pn.Controls.Find("tbAdr", true)[0].Text = "9";
                // the simplified view takes its source (the BSU-KE) as well
                ((CheckBox)pn.Controls.Find("cbMessage", true)[0]).Checked = true;
                ((ComboBox)pn.Controls.Find("cbIn", true)[0]).SelectedIndex = 0;
                ((Button)pn.Controls.Find("btApply", true)[0]).PerformClick();
                // The values written by Apply reach the control through posted updates.
                Pump();
                UserControlSz sz = All<UserControlSz>(form).Single();
                Assert.Equal("Котельная", sz.MyDev.Name);
                // The control's own address, taken from the text "9".
                Assert.Equal(9, sz.Adr);
                Assert.Equal("Котельная", tree.Nodes[0].Nodes[0].Text);
                // Index 0 of cbIn picked the BSU-KE, whose id is the Tag of tree node 1.
                Assert.Equal(tree.Nodes[0].Nodes[1].Tag, sz.MyDev.IdInDev);
            }
        }

        [Fact]
        public void RunPollsTheLineAndShowsAlarmUntilStop()
        {
            // The line answers at addresses 5 and 7, the addresses given to the CO and CH elements
            // below.
            using (DeviceStandIn line = new DeviceStandIn("5:co 7:ch"))
            using (FormMain form = NewForm())
            {
                // Set after the form is made and before Run opens the port.
                ScadaProj.Properties.Settings.Default.portName = line.Path;
                form.Show();
                Item(form, "tbNextAdr").Text = "5";
                Click(form, "btCO");
                Item(form, "tbNextAdr").Text = "7";
                Click(form, "btCH");
                // Ordered by address, so sz[0] is the CO element at 5 and sz[1] the CH element at
                // 7.
                List<UserControlSz> sz = All<UserControlSz>(form).OrderBy(c => c.MyDev.Adr).ToList();
                // "Автономный (без БСУ-КЕ)": polled by the program itself.
                sz.ForEach(c => c.MyDev.InOutData = true);
                Func<int, Color> status = i => sz[i].Controls.Find("btStatus", true)[0].BackColor;
                // Checks up to 300 times, 50 ms apart (about 15 s), pumping between checks, and
                // returns the last result.
                Func<Func<bool>, bool> until = done => { for (int i = 0; i < 300 && !done(); i++) { Thread.Sleep(50); Pump(); } return done(); };
                // The gas value and the co1 bit are set on the line before polling starts.
                line.Command("set 5 gas 35");
                line.Command("bit 5 co1 1");
                Click(form, "btRun");
                // ProjectRun and every element's Start flag are already set when the click
                // returns.
                Assert.True(MessageService.ProjectRun && sz.All(c => c.MyDev.Start));
                // The run list holds the two models in address order.
                Assert.Equal(sz.Select(c => c.MyDev), CommonTools.listRun);
                Assert.True(until(() => status(0) == Color.Red && status(1) == Color.Green));
                // The gas value 35 set on the line reaches the CO model as text.
                Assert.Equal("35", sz[0].MyDev.SzGas);
                line.Command("bit 5 co1 0");
                // Clearing the bit turns the CO tile back to green.
                Assert.True(until(() => status(0) == Color.Green));
                line.Command("mute 5");
                // After the mute command for address 5 the CO tile turns yellow while the CH tile
                // stays green.
                Assert.True(until(() => status(0) == Color.Yellow && status(1) == Color.Green));
                Click(form, "btStop");
                // Stop clears ProjectRun, every Start flag and the run list.
                Assert.False(MessageService.ProjectRun || sz.Any(c => c.MyDev.Start) || CommonTools.listRun != null);
            }
        }

        [Fact]
        public void AuthorizationPicksTheMainWindow()
        {
            // App.Authorization is static, so it is saved and restored in finally for the other
            // tests.
            bool saved = App.Authorization;
            try
            {
                App.Authorization = true;
                // True gives the SCADA window, false the configurator.
                using (Form form = Program.MainForm()) Assert.IsType<FormMain>(form);
                App.Authorization = false;
                using (Form form = Program.MainForm()) Assert.IsType<FormMainConf>(form);
            }
            finally
            {
                App.Authorization = saved;
                // Program.MainForm makes its forms with the message window, so that subscription
                // is dropped here too.
                Ui.NoMessageWindow();
            }
        }

        [Fact]
        public void AddDevAndGetObjUseTheElementsOwnId()
        {
            ArrayObj prj = new ArrayObj();
            prj.MyForm.Add(new Size(10, 10), "w1");
            prj.MyForm.Add(new Size(10, 10), "w2");
            Guid w1 = prj.MyForm.Keys.First(), w2 = prj.MyForm.Keys.Last();
            ScadaObjDev d1 = new ScadaObjDev(Size.Empty, "d1", w1) { MyId = Guid.NewGuid() };
            ScadaObjDev d2 = new ScadaObjDev(Size.Empty, "d2", w1) { MyId = Guid.NewGuid() };
            prj.AddDev(w1, d1);
            prj.AddDev(w1, d2);
            // A device is found by its own MyId within window w1.
            Assert.Same(d2, prj.GetObj(d2.MyId, w1));
            // An id that names a window returns that window's object, even when the lookup is made
            // under w1.
            Assert.Same(prj.MyForm[w2], prj.GetObj(w2, w1));
        }

        [Fact]
        public void SaveCopiesMediaNextToTheProjectAndOnToAnotherFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string media = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".wav");
            Directory.CreateDirectory(dir);
            File.WriteAllText(media, "x");
            ArrayObj prj = new ArrayObj();
            prj.MyForm.Add(new Size(10, 10), "w");
            Guid w = prj.MyForm.Keys.First();
            // One media file is referenced three times: as the device's PathFire, the object's
            // PathImageAlertOn and, below, the window's PathImage.
            ScadaObjDev dev = new ScadaObjDev(Size.Empty, "d", w) { MyId = Guid.NewGuid(), PathFire = media };
            ScadaObj obj = new ScadaObj(Size.Empty, Point.Empty, "o", w) { MyId = Guid.NewGuid(), PathImageAlertOn = media };
            prj.AddDev(w, dev);
            prj.AddDev(w, obj);
            prj.MyForm[w].PathImage = media;
            // The first save goes to dir, the second to a different folder named dir + "file", and
            // the third to that same folder again.
            foreach (string to in new[] { dir, dir + "file", dir + "file" })
            {
                Directory.CreateDirectory(to);
                prj.SerializeArray(Path.Combine(to, "p.dat"));
                // Saving sets the static PathPrj to the save folder with a trailing separator.
                Assert.Equal(to + Path.DirectorySeparatorChar, ArrayObj.PathPrj);
                // Each media path is rewritten to one that starts with the save folder followed by
                // a name beginning with "file", and the file exists there.
                Assert.All(new[] { prj.MyForm[w].PathImage, dev.PathFire, obj.PathImageAlertOn },
                    p => Assert.True(p.StartsWith(to + Path.DirectorySeparatorChar + "file") && File.Exists(p), p));
            }
        }
    }
}
