/*
 * Shows one LoRaWAN gas sensor (CH, CO or ПД-Е) as a tile on a SCADA screen and keeps it in step
 * with its ScadaObjDev. UpdateControl binds the device through the UI SynchronizationContext. It
 * then sets the image, caption, address, position and size, and subscribes to the device's
 * received-packet event. Each matching uplink is decoded by ModbusSz and drives the temperature
 * and gas gauges, the threshold labels, the tooltips and the image colour. Clicks, mouse moves and
 * preview key presses are re-raised as the control's own events, and arrow keys move the tile and
 * copy its position back through UpdateData. MyDev stays null until UpdateControl's posted
 * delegate has run, and UpdateData and the receive handler both read it.
 */
using System;
using System.IO.Ports;
using System.Drawing;
using System.Windows.Forms;

namespace ScadaProj
{
    /// <summary>
    /// Графический примитив модуля С/З
    /// </summary>
    public partial class UserControlLoRaWanSz : UserControl, IUserControl
    {
        /// <summary>
        /// Событие PreviewKeyDown для графического примитива
        /// </summary>
        public event PreviewKeyDownEventHandler UserPreviewKeyDown;

        /// <summary>
        /// Forwards key previews from the picture box, which covers most of the tile, so a
        /// subscriber sees keys pressed while it has focus.
        /// </summary>
        private void pictureBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (UserPreviewKeyDown != null)
                UserPreviewKeyDown(this, e);
        }

        private void UserControlLoRaWanSz_KeyDown(object sender, KeyEventArgs e)
        {
            // When moving is unlocked, each arrow press shifts the tile by one pixel; for example
            // Location (10,20) with Left becomes (9,20).
            if (!BlockLocation)
            {
                if (e.KeyCode == Keys.Left)
                    Location = new Point(Location.X - 1, Location.Y);
                else if (e.KeyCode == Keys.Right)
                    Location = new Point(Location.X + 1, Location.Y);
                else if (e.KeyCode == Keys.Down)
                    Location = new Point(Location.X, Location.Y + 1);
                else if (e.KeyCode == Keys.Up)
                    Location = new Point(Location.X, Location.Y - 1);
                // Runs for any key while unlocked, not only arrows, and copies the position into
                // MyDev; it needs MyDev to be set already.
                UpdateData();
            }
        }
        #region ПРОЦЕДУРЫ ПЕРЕДАЧИ УПРАВЛЕНИЯ
        /// <summary>
        /// Событие объекта
        /// </summary>
        public event EventHandler ClickControl;
        /// <summary>
        /// Selection styling happens only when someone listens to ClickControl: the pen turns blue,
        /// focus moves to the picture box so arrow keys reach the tile, and Refresh repaints the
        /// border.
        /// </summary>
        private void UserControlLoRaWanSz_Click(object sender, EventArgs e)
        {
            if (ClickControl != null)
            {
                ClickControl(this, new EventArgs());
                pen = new Pen(Color.Blue, 2);
                pictureBox.Focus();
                this.Refresh();
            }
        }

        /// <summary>
        /// Leaving the control swaps back to a transparent pen, so the next repaint hides the
        /// selection border.
        /// </summary>
        private void UserControlLoRaWanSz_Leave(object sender, EventArgs e)
        {
            pen = new Pen(Color.Transparent, 2);
            this.Refresh();
        }

        /// <summary>
        /// Each paint draws the border with whatever pen the click or leave handler last set.
        /// </summary>
        private void UserControlLoRaWanSz_Paint(object sender, PaintEventArgs e)
        {
            DrawBorder(e.Graphics);
        }
        #endregion
        /// <summary>
        /// Mouse moves over either the tile or its picture box are re-raised with this control as
        /// sender.
        /// </summary>
        private void UserControlLoRaWanSz_MouseMove(object sender, MouseEventArgs e)
        {
            if (MouseMoveControl != null)
                MouseMoveControl(this, e);
        }
        /// <summary>
        /// Возвращает или задает имя контейнера.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Ссылка на подключенное устройство.
        /// </summary>
        public ScadaObjDev MyDev { get; private set; }

        /// <summary>
        /// Адрес устройства.
        /// </summary>
        public byte Adr
        {
            get
            {
                // An empty address box is first filled with "1", so the getter can change the
                // displayed text. Byte.Parse then throws on text that is not a number from 0 to
                // 255.
                if (txtAdr.Text == "") txtAdr.Text = "1";
                return Byte.Parse(txtAdr.Text);
            }
            set
            {
                // Setting the address also refreshes the status button's tooltip; SetToolStatus
                // can later replace that text.
                txtAdr.Text = value.ToString();
                toolTipStatus.SetToolTip(btStatus, "Адрес: " + value);
            }
        }
        /// <summary>
        /// Тип устройства
        /// </summary>
        public TypeObjScada Dev
        {
            get { return dev; }
            // Holds the device type that the receive handler uses to pick the CO, CH or ПД-Е
            // branch; UpdateControl copies it from MyDev.TypeDevice.
            set { dev = value; }
        }

        /// <summary>
        /// Блокировать перемещений объекта.
        /// </summary>
        public bool BlockLocation
        {
            get { return blockLocation; }
            set { blockLocation = value; }
        }
        /// <summary>
        /// Отсутствие связи
        /// </summary>
        public bool NoLink
        {
            get { return lbLink.Visible; }
            // Shows or hides the "НЕТ СВЯЗИ" label; the visibility of that label is the only state
            // behind this property.
            set { lbLink.Visible = value; }
        }
        /// <summary>
        /// Интерфейс для обращения к графическому примитиву.
        /// Предупреждение по графическому примитиву
        /// </summary>
        public bool Gas1
        {
            get { return lbGas1.Visible; }
            // Backed by the visibility of the "ПОРОГ 1" label, as Gas2 and ExternalContact are
            // backed by their own labels.
            set { lbGas1.Visible = value; }
        }
        /// <summary>
        /// Интерфейс для обращения к графическому примитиву.
        /// Тревога по графическому примитиву
        /// </summary>
        public bool Gas2
        {
            get { return lbGas2.Visible; }
            set { lbGas2.Visible = value; }
        }
        /// <summary>
        /// Тревога по графическому примитиву
        /// </summary>
        public bool ExternalContact
        {
            get { return lbExternalContact.Visible; }
            set { lbExternalContact.Visible = value; }
        }
        /// <summary>
        /// Captured in the constructor on the thread that creates the control. UpdateControl and
        /// the receive handler post through it, so their control updates run on that thread.
        /// </summary>
        private System.Threading.SynchronizationContext _context;
        /// <summary>
        /// Интерфейс для обращения к графическому примитиву.
        /// Уникальный идентификатор устройства.
        /// </summary>
        public Guid IdDev
        {
            get { return idDev; }
            set { idDev = value; }
        }
        /// <summary>
        /// Интерфейс для обращения к графическому примитиву.
        /// Расположение
        /// </summary>
        public Point LocationDev
        {
            get { return this.Location; }
            set { this.Location = value; }
        }
        /// <summary>
        /// Интерфейс для обращения к графическому примитиву.
        /// Тип
        /// </summary>
        public string TypeDev
        {
            get { return txtDev.Text; }
            // Values of 13 or more characters are silently ignored; "ПД-Е Адрес:" has 11, so all
            // three captions set by UpdateControl fit.
            set { if (value.Length < 13) txtDev.Text = value; }
        }
        /// <summary>
        /// Интерфейс для обращения к графическому примитиву.
        /// Изображение примитива
        /// </summary>
        public Image ImageDev
        {
            get { return pictureBox.Image; }
            set { pictureBox.Image = value; }
        }
        /// <summary>
        /// Интерфейс для обращения к графическому примитиву.
        /// Размеры
        /// </summary>
        public Size SizeDev
        {
            get { return this.Size; }
            set { this.Size = value; }
        }
        /// <summary>
        /// Активировать View
        /// </summary>
        public bool LightView
        {
            get
            {
                return lightView;
            }
            set
            {
                // Besides storing the flag, this sets the status button caption from Dev, so Dev
                // must already hold the device type; other types leave the caption unchanged.
                lightView = value;
                if (Dev == TypeObjScada.SzCo)
                    btStatus.Text = "CO";
                else if (Dev == TypeObjScada.SzCh)
                    btStatus.Text = "CH";
                else if (Dev == TypeObjScada.PdeLora)
                    btStatus.Text = "ПД-Е";
            }
        }
        /// <summary>
        /// Событие MouseMove для графического примитива
        /// </summary>
        public event MouseEventHandler MouseMoveControl;
        private TypeObjScada dev;
        private Guid idDev;
        /// <summary>
        /// Создание и подключение графического примитива
        /// </summary>
        /// <param name="dev">Устройство</param>
        public void UpdateControl(ScadaObjDev dev)
        {
            // The work is posted rather than run at once, so the properties are set only when the
            // UI thread processes the message, not before this method returns.
            _context.Post(delegate (Object s)
            {
                //Запоминаем устройство
                MyDev = dev;
                // Hands the tile's move-lock state to the device.
                MyDev.Start = BlockLocation;
                // Picks the idle image and caption from the device type; a type without a case
                // keeps the current image and caption.
                switch (MyDev.TypeDevice)
                {
                    case TypeObjScada.LoRaWanCH:
                        {
                            pictureBox.Image = Properties.Resources.CHclear;
                            TypeDev = "CH Адрес:";
                            btStatus.BackColor = Color.FromName("Control");
                            break;
                        }
                    case TypeObjScada.LoRaWanCO:
                        {
                            pictureBox.Image = Properties.Resources.COclear;
                            TypeDev = "CO Адрес:";
                            btStatus.BackColor = Color.FromName("Control");
                            break;
                        }
                    case TypeObjScada.PdeLora:
                        {
                            pictureBox.Image = Properties.Resources.PdeEclear;
                            TypeDev = "ПД-Е Адрес:";
                            btStatus.BackColor = Color.FromName("Control");
                            break;
                        }
                }
                //Читаем параметры
                Adr = MyDev.Adr;
                LocationDev = MyDev.Location;
                SizeDev = MyDev.Size;
                // Dev is assigned before LightView because LightView's setter reads Dev to choose
                // the button caption.
                Dev = MyDev.TypeDevice;
                Name = MyDev.Name;
                LightView = MyDev.LightView;
                //UC событие
                MyDev.NewEventDevLoraRX += MyDev_NewEventDevLoraRX;
                // Each call adds one handler for the receive event and one for Disposed; the
                // Disposed handler removes the receive handler when the control goes away.
                Disposed += UserControlLoRaWanSz_Disposed;
            }, null);
        }

        /// <summary>
        /// Feeds the control a simulated uplink: the gauges step by 5 from 0 and wrap back to 0
        /// after passing 150. Each call alternates between two fixed payloads through the device's
        /// own event path.
        /// </summary>
        private void LbGaz_Click(object sender, EventArgs e)
        {
            userControlTermo1.Termo = termoTemp;
            userControlGas1.Gas = termoTemp;
            termoTemp += 5;
            if (termoTemp > 150) termoTemp = 0;

            RX rxTest = new RX();
            rxTest.type = "UNCONF_UP";
            rxTest.dr = "7";
            rxTest.rssi = -98;
            rxTest.port = 1;
            rxTest.ts = 10;
            rxTest.freq = 8910000;
            rxTest.gatewayId = "111111111111111";
            rxTest.devEui = "222222222222";
            if (b)
                rxTest.data = "368101120015800402000000005f001a032005ca000000011209030100000001";
            else
                rxTest.data = "368101120015800400000000005f001a032005ca000000011209030100000001";
            // Goes through MyDev, so the packet reaches this control only through the device event
            // it subscribed to. It also passes the devEui, gatewayId and type filter only if those
            // match the device.
            MyDev.NewLoraEvent(rxTest);
            b = !b;
        }

        private void UserControlLoRaWanSz_Disposed(object sender, EventArgs e)
        {
            // Detaches from the device event so that a device outliving the control stops calling
            // into a disposed control.
            MyDev.NewEventDevLoraRX -= MyDev_NewEventDevLoraRX;
        }

        private void MyDev_NewEventDevLoraRX(object sender, RX e)
        {
            // The device may raise the event off the UI thread, so all handling is posted to the
            // captured context.
            _context.Post(delegate (Object s)
            {
                //Проверка идентификатора устройства
                if (e.devEui == MyDev.DevEui && e.gatewayId == MyDev.GatewayId && e.type.ToString() == "UNCONF_UP")
                {
                    // The link flag is written only when it differs from the device's
                    // AlertLinkLora, which avoids needless label updates.
                    if (NoLink != MyDev.AlertLinkLora)
                        NoLink = MyDev.AlertLinkLora;
                    string str = "";
                    str += "rssi " + e.rssi.ToString() + "\r\n";
                    str += "snr " + e.snr + "\r\n";
                    str += "dr " + e.dr + "\r\n";
                    str += "port " + e.port + "\r\n";
                    str += "freq " + e.freq + "\r\n";
                    str += "cnt " + e.fcnt + "\r\n";
                    lbRead.Text = "rssi " + e.rssi.ToString();
                    toolTipRead.SetToolTip(lbRead, str);

                    toolTipData.SetToolTip(lbData, e.GetTime().ToLongTimeString() + "\r\n" + e.data);

                    // A new decoder is made per packet with this tile's device type. If DecodeData
                    // returns false, only the link label, rssi and data tooltips change.
                    ModbusSz scadaRead;
                    scadaRead = new ModbusSz() { Dev = Dev };
                    if (scadaRead.DecodeData(e.data))
                    {
                        lbTermo.Text = "Температура " + scadaRead.Termo + " °C";
                        userControlTermo1.ToolTipText = "Температура " + scadaRead.Termo + " °C";
                        toolTipTermo.SetToolTip(userControlTermo1, "Температура " + scadaRead.Termo + " °C");
                        userControlTermo1.Termo = scadaRead.Termo;

                        // Thresholds from the packet are applied only when both are positive and
                        // at least one differs from the current ones. For example, 0 and 100 leave
                        // the old 50 and 100 in place.
                        if (scadaRead.ValueGas1 > 0 && scadaRead.ValueGas2 > 0)
                            if (scadaRead.ValueGas1 != userControlGas1.Alert1 || scadaRead.ValueGas2 != userControlGas1.Alert2)
                            {
                                userControlGas1.Alert1 = scadaRead.ValueGas1;
                                userControlGas1.Alert2 = scadaRead.ValueGas2;
                            }
                        lbGaz.Text = "Загазованность " + scadaRead.Gas;
                        userControlGas1.ToolTipText = "Загазованность " + scadaRead.Gas;
                        toolTipGas.SetToolTip(userControlGas1, "Загазованность " + scadaRead.Gas);
                        userControlGas1.Gas = scadaRead.Gas;
                        toolTipAlert.SetToolTip(pictureBox, scadaRead.TextAlert);

                        // Status colour follows a fixed priority: rssi 0 gives yellow first, then
                        // Alert gives red, then AlertWarning gives yellow. Green is shown only
                        // when MyDev.ChekAlert is false, and otherwise the image is left as it
                        // was.
                        if (Dev == TypeObjScada.LoRaWanCO)
                        {
                            Gas1 = scadaRead.AlertGasCO1;
                            Gas2 = scadaRead.AlertGasCO2;
                            if (e.rssi == 0)
                            {
                                pictureBox.Image = Properties.Resources.COyellow;
                                btStatus.BackColor = Color.Yellow;
                            }
                            else if (scadaRead.Alert && e.rssi != 0)
                            {
                                pictureBox.Image = Properties.Resources.COred;
                                btStatus.BackColor = Color.Red;
                            }
                            else if (!scadaRead.Alert && scadaRead.AlertWarning && e.rssi != 0)
                            {
                                pictureBox.Image = Properties.Resources.COyellow;
                                btStatus.BackColor = Color.Yellow;
                            }
                            else if (e.rssi != 0 && !MyDev.ChekAlert)
                            {
                                pictureBox.Image = Properties.Resources.COgreen;
                                btStatus.BackColor = Color.Green;
                            }
                        }
                        else if (Dev == TypeObjScada.LoRaWanCH)
                        {
                            Gas1 = scadaRead.AlertGasCH1;
                            Gas2 = scadaRead.AlertGasCH2;
                            if (e.rssi == 0)
                            {
                                pictureBox.Image = Properties.Resources.CHyellow;
                                btStatus.BackColor = Color.Yellow;
                            }
                            else if (scadaRead.Alert && e.rssi != 0)
                            {
                                pictureBox.Image = Properties.Resources.CHred;
                                btStatus.BackColor = Color.Red;
                            }
                            else if (!scadaRead.Alert && scadaRead.AlertWarning && e.rssi != 0)
                            {
                                pictureBox.Image = Properties.Resources.CHyellow;
                                btStatus.BackColor = Color.Yellow;
                            }
                            else if (e.rssi != 0 && !MyDev.ChekAlert)
                            {
                                pictureBox.Image = Properties.Resources.CHgreen;
                                btStatus.BackColor = Color.Green;
                            }
                        }
                        else if (Dev == TypeObjScada.PdeLora)
                        {
                            // ПД-Е reports both gases. For example, a CH first threshold plus a CO
                            // second threshold shows both ПОРОГ labels and both the ch and co
                            // markers.
                            Gas1 = scadaRead.AlertGasCH1 || scadaRead.AlertGasCO1;
                            Gas2 = scadaRead.AlertGasCH2 || scadaRead.AlertGasCO2;
                            lbCh.Visible = scadaRead.AlertGasCH1 || scadaRead.AlertGasCH2;
                            lbCo.Visible = scadaRead.AlertGasCO1 || scadaRead.AlertGasCO2;
                            if (e.rssi == 0 )
                            {
                                pictureBox.Image = Properties.Resources.PdeEyellow;
                                btStatus.BackColor = Color.Yellow;
                            }
                            else if (scadaRead.Alert && e.rssi != 0)
                            {
                                pictureBox.Image = Properties.Resources.PdeEred;
                                btStatus.BackColor = Color.Red;
                            }
                            else if (!scadaRead.Alert && scadaRead.AlertWarning && e.rssi != 0)
                            {
                                pictureBox.Image = Properties.Resources.PdeEyellow;
                                btStatus.BackColor = Color.Yellow;
                            }
                            else if (e.rssi != 0 && !MyDev.ChekAlert)
                            {
                                pictureBox.Image = Properties.Resources.PdeEgreen;
                                btStatus.BackColor = Color.Green;
                            }
                        }
                    }
                }
            }, null);
        }

        /// <summary>
        /// Builds the status button tooltip with one line for each active alarm label, then the
        /// address. For example, thresholds 1 and 2 at address 5 give "\r\nПОРОГ 1\r\nПОРОГ
        /// 2\r\nАдрес: 5", and with no alarm the text is "Норма" and the address.
        /// </summary>
        private void SetToolStatus()
        {
            string text = "";
            if (Gas1 || Gas2 || ExternalContact)
            {
                if (ExternalContact)
                    text += "\r\nВНЕШНИЙ";
                if (Gas1)
                    text += "\r\nПОРОГ 1";
                if (Gas2)
                    text += "\r\nПОРОГ 2";
                // Reading Adr here can write "1" into an empty address box.
                text += "\r\nАдрес: " + Adr;
                toolTipStatus.SetToolTip(btStatus, text);
            }
            else
            {
                toolTipStatus.SetToolTip(btStatus, "Норма\r\nАдрес: " + Adr);
            }
        }
        /// <summary>
        /// Обновление данных для графических примитивов
        /// </summary>
        public void UpdateData()
        {
            // Pushes the tile's current position and name back to the device; this throws if
            // UpdateControl's posted delegate has not yet set MyDev.
            MyDev.Location = LocationDev;
            MyDev.Name = Name;
        }

        #region Описание графического примитива.
        /// <summary>
        /// Границы примитива
        /// </summary>
        /// <param name="g"></param>
        private void DrawBorder(Graphics g)
        {
            // The rectangle is shrunk by one pixel in width and height so that its right and
            // bottom edges fall inside the client area.
            g.DrawRectangle(pen, this.ClientRectangle.X, this.ClientRectangle.X, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
        }
        #endregion
    }
}
