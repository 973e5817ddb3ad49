/*
 * Lets the user pick the COM port, request pause, repeat count and panel size. The constructor
 * builds the layout, lists the ports present now, and fills the fields from the open port and the
 * saved settings. OK hands the values to App.SetConf along with fixed line parameters, and closes
 * with DialogResult.OK only when that returns true. Cancel closes through its own DialogResult.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace ScadaProj
{
    /// <summary>
    /// Настройка COM порта: имя порта, пауза между запросами, число повторов и размер панели
    /// устройств. OK stores them through App.SetConf, which also saves them in the settings.
    /// </summary>
    public class FormCom : Form
    {
        public FormCom()
        {
            // Must run before SetValue, because it sets the Minimum and Maximum that the saved
            // values are clamped to.
            InitializeComponent();
            cbPort.Items.AddRange(SerialPort.GetPortNames());
            cbPort.Text = App.SPort != null ? App.SPort.PortName : Properties.Settings.Default.portName;
            SetValue(numPause, Properties.Settings.Default.timePause);
            SetValue(numCount, Properties.Settings.Default.countSend);
            SetValue(numSizeX, Properties.Settings.Default.maxSizePanelX);
            SetValue(numSizeY, Properties.Settings.Default.maxSizePanelY);
            btOk.Click += btOk_Click;
        }

        /// <summary>
        /// A saved value outside the field's range is shown at the nearest end of it.
        /// </summary>
        private static void SetValue(NumericUpDown field, int value)
        {
            // Example: numCount spans 1 to 100, so a saved 0 shows 1 and a saved 150 shows 100.
            field.Value = Math.Min(field.Maximum, Math.Max(field.Minimum, value));
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            if (App.SetConf(cbPort.Text.Trim(), "115200", "8", "Чет", (int)numPause.Value, (int)numCount.Value,
                (int)numSizeX.Value, (int)numSizeY.Value, Properties.Settings.Default.thisConnect))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else MessageService.ShowExclamation("Com порт не выбран");
        }

        private void InitializeComponent()
        {
            this.cbPort = new ComboBox();
            this.numPause = new NumericUpDown();
            this.numCount = new NumericUpDown();
            this.numSizeX = new NumericUpDown();
            this.numSizeY = new NumericUpDown();
            this.btOk = new Button();
            this.btCancel = new Button();
            TableLayoutPanel table = new TableLayoutPanel();
            table.ColumnCount = 2;
            table.Dock = DockStyle.Fill;
            table.AutoSize = true;
            string[] labels = { "COM порт", "Пауза, мс", "Повторов", "Панель X", "Панель Y" };
            Control[] fields = { cbPort, numPause, numCount, numSizeX, numSizeY };
            for (int i = 0; i < labels.Length; i++)
            {
                table.Controls.Add(new Label { Text = labels[i], AutoSize = true, Anchor = AnchorStyles.Left }, 0, i);
                fields[i].Width = 150;
                table.Controls.Add(fields[i], 1, i);
            }
            this.cbPort.Name = "cbPort";
            this.numPause.Maximum = 10000;
            this.numCount.Minimum = 1;
            this.numCount.Maximum = 100;
            this.numSizeX.Maximum = this.numSizeY.Maximum = 10000;
            this.btOk.Text = "OK";
            this.btCancel.Text = "Отмена";
            this.btCancel.DialogResult = DialogResult.Cancel;
            table.Controls.Add(this.btOk, 0, labels.Length);
            table.Controls.Add(this.btCancel, 1, labels.Length);
            this.AcceptButton = this.btOk;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(270, 190);
            this.Controls.Add(table);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FormCom";
            this.Text = "Конфигурация";
        }

        private ComboBox cbPort;
        private NumericUpDown numPause;
        private NumericUpDown numCount;
        private NumericUpDown numSizeX;
        private NumericUpDown numSizeY;
        private Button btOk;
        private Button btCancel;
    }
}
