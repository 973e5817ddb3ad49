/*
 * Exercises FormDevConf, the numbered set-up steps, and the address hand-out. The step test builds
 * steps 0 to 8 and checks title numbering, text, the device combo and the switch picture. The
 * hand-out tests point the port at a DeviceStandIn pty through App.SetConf and press a button that
 * runs work on the form's private thread th. They pump the UI until th ends and read the line's
 * device list to see which addresses were written.
 */
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static ScadaProj.Tests.Ui;

namespace ScadaProj.Tests
{
    /// <summary>
    /// "Конфигурация системы САКЗ-МК-Е": the set-up steps of FormDevConf.
    /// </summary>
    public class DevConfTests
    {
        [Fact]
        public void EachStepShowsItsTextAndTheComboSwitchesIt()
        {
            // The second argument is false for steps 0, 2 and 3 and true for the rest. Each title
            // must start with the one-based step number, for example "5." for num 4.
            for (int num = 0; num < 9; num++)
                using (FormDevConf form = new FormDevConf(num, num != 0 && num != 2 && num != 3))
                {
                    Assert.StartsWith((num + 1) + ".", form.Text);
                    Assert.NotEqual("", Get<Label>(form, "lbTextConf").Text);
                }
            using (FormDevConf form = new FormDevConf(0, false))
            {
                string first = Get<Label>(form, "lbTextConf").Text;
                // Choosing the second device must switch the step text to one naming ПД-Е.
                Get<ComboBox>(form, "comboBoxDevice").SelectedIndex = 1;
                Assert.Contains("ПД-Е", Get<Label>(form, "lbTextConf").Text);
                Assert.NotEqual(first, Get<Label>(form, "lbTextConf").Text);
            }
            using (FormDevConf form = new FormDevConf(8, true))
            {
                form.Show();
                Assert.NotNull(Get<PictureBox>(form, "pictureBox").Image);
                // Clicking the first switch marks it with a light blue background.
                Get<Button>(form, "btSwitch1").PerformClick();
                Assert.Equal(Color.LightBlue, Get<Button>(form, "btSwitch1").BackColor);
            }
        }

        [Fact]
        public void HandOutGivesTheCountedWaitingDevicesConsecutiveAddressesOrStopsWhenCancelled()
        {
            // Three devices wait at address 0: two co and one ch, in that order on the line.
            using (DeviceStandIn line = new DeviceStandIn("0:co 0:ch 0:co"))
            using (FormDevConf form = new FormDevConf(4, true))
            {
                App.SetConf(line.Path, "115200", "8", "Чет", 10, 2, 1200, 800, "");
                form.Show();
                Button button = Get<Button>(form, "buttonNumDevice");
                // Asking for 2 hands out addresses 1 and 2 in line order and leaves the third
                // device waiting at 0.
                Get<NumericUpDown>(form, "numericUpDownDevice").Value = 2;
                button.PerformClick();
                // While the hand-out runs, the same button serves as the cancel button.
                Assert.Equal("Отменить", button.Text);
                // If th does not end, the assertion message shows the line's list reply.
                Assert.True(Pump(() => !Get<Thread>(form, "th").IsAlive), line.Command("list"));
                Assert.Equal("1:co 2:ch 0:co:waiting", line.Command("list"));
                Assert.StartsWith("1 co -", line.Command("show 1"));
                Assert.StartsWith("2 ch -", line.Command("show 2"));
                // Pressing the button after th has ended only restores its caption.
                button.PerformClick();
                Assert.Equal("Раздать адреса", button.Text);

                // Asking for 5 with one device left: the third device gets 3, and the hand-out
                // runs on until the button cancels it, which ends th.
                Get<NumericUpDown>(form, "numericUpDownDevice").Value = 5;
                button.PerformClick();
                Assert.True(Pump(() => line.Command("list") == "1:co 2:ch 3:co"), line.Command("list"));
                button.PerformClick();
                Assert.Equal("Раздать адреса", button.Text);
                Assert.True(Pump(() => !Get<Thread>(form, "th").IsAlive));
            }
        }

        [Fact]
        public void HandOutIsRefusedWhilePolling()
        {
            using (DeviceStandIn line = new DeviceStandIn("5:co"))
            using (FormMainConf form = new FormMainConf(false))
            {
                form.Show();
                App.SetConf(line.Path, "115200", "8", "Чет", 10, 2, 5000, 5000, "");
                // With a device at 5 added and polling started, the hand-out from the master menu
                // is refused. The last logged message ends with the request to stop polling.
                Get<CheckBox>(form, "checkBoxAdd").Checked = true;
                Get<NumericUpDown>(form, "numericUpDownAdd").Value = 5;
                Get<Button>(form, "btAddDevice").PerformClick();
                Get<ToolStripItem>(form, "btStart").PerformClick();
                Get<ToolStripItem>(form, "ToolStripMenuItemRegMaster").PerformClick();
                Assert.EndsWith("Необходимо остановить опрос", MessageService.ArrayMessage[MessageService.ArrayMessage.Count - 1]);
                // Stopping the poll ends th before the form is disposed.
                Get<ToolStripItem>(form, "btStop").PerformClick();
                Assert.True(Pump(() => !Get<Thread>(form, "th").IsAlive));
            }
        }
    }
}
