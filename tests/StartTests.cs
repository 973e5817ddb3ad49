/*
 * Checks that Program.MainForm takes the saved port name, pause and send count into App and opens
 * the serial port at 115200 baud with even parity.
 */
using ScadaProj;
using Xunit;

namespace ScadaProj.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainFormTakesPortSettings()
        {
            ScadaProj.Properties.Settings.Default.portName = "/dev/ttyS7";
            ScadaProj.Properties.Settings.Default.timePause = 25;
            ScadaProj.Properties.Settings.Default.countSend = 4;
            using (System.Windows.Forms.Form form = Program.MainForm())
            {
                Ui.NoMessageWindow();
                Assert.Equal("/dev/ttyS7", App.SPort.PortName);
                Assert.Equal(115200, App.SPort.BaudRate);
                Assert.Equal(System.IO.Ports.Parity.Even, App.SPort.Parity);
                Assert.Equal(25, App.TimePause);
                Assert.Equal(4, App.CountSend);
            }
        }
    }
}
