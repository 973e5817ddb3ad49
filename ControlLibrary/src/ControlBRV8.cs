/*
 * Runs the panel for an eight-input block that spans eight consecutive Modbus addresses, adr0 to
 * adr7. GetData builds the next requests and DecodeData takes each reply. Polls alternate between
 * a 10-register read from register 0 and an 8-register read from register 0x000A, and the latest
 * reply of each kind is kept in resultDataTemp1 and resultDataTemp2. DecodeData checks the CRC,
 * records link quality through Read, shows type, version and input states through ReadStatus, and
 * moves the address window with SetAdr. btSetAdr switches GetData to handing out addresses, and
 * btDefault queues one write of the relay power-on state.
 */
using ClassTestApp;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ControlLibrary
{
    public partial class ControlBRV8 : ControlAddDevice, IControlAddDevice
    {
        /// <summary>
        /// событие запуска формы помощь
        /// </summary>
        public event EventHandler StartFormHelp;
        /// <summary>
        /// adr0..adr7 form the polled window; SetAdr always fills them as start, start+1, …,
        /// start+7.
        /// </summary>
        private byte adr0;//стартовый адрес
        private byte adr1;
        private byte adr2;
        private byte adr3;
        private byte adr4;
        private byte adr5;
        private byte adr6;
        private byte adr7;
        /// <summary>
        /// Nonzero means address distribution is running and holds the next address to hand out; 0
        /// means normal polling.
        /// </summary>
        private byte setAdr = 0;//нулевой адрес для раздачи
        /// <summary>
        /// Set once SetAdr has fixed the window; until then ReadStatus takes the window start from
        /// the first 20-byte reply.
        /// </summary>
        private bool enterAdr = false;
        private string stData = ""; //для текстбокса датчика
        /// <summary>
        /// Counts GetData calls during distribution: odd calls write an address, even calls read it
        /// back.
        /// </summary>
        private int count = 0;//счетчик для раздачи
        /// <summary>
        /// Counts empty replies; 2000 is used as a stop value that freezes window shifting in
        /// DecodeData and SetNextAdr.
        /// </summary>
        private int notScan = 0; //незаходил
        /// <summary>
        /// Latest valid reply with byte count 20 (Temp1) and with byte count 16 (Temp2).
        /// </summary>
        private byte[] resultDataTemp1; //1 базовый
        private byte[] resultDataTemp2; //2 для расндачи
        private int ver;//ПО
        private int type;//тип
        private byte controlH;//управление
        /// <summary>
        /// 0 means normal polling; 1 makes the next GetData write the relay power-on state once.
        /// </summary>
        private int numR = 0;
        private readonly byte[] sendData20 = new byte[] { 0x00, 0x00, 0x00, 0x0A };   //чтение  0000 (регистры запроса данных) 10 (количество регистров)
        private readonly byte[] sendData16 = new byte[] { 0x00, 0x0A, 0x00, 0x08 };    //чтение  000A (регистры запроса данных) 8 (количество регистров)
        private byte[] resultData = new byte[0];


        public ControlBRV8() {
            InitializeComponent();
        }

        /// <summary>
        /// сетевой адр
        /// </summary>
        public override byte Adr {
            get { return adr; }
            set {
                // Only 1 to 250 are accepted; any other value is ignored and the old address
                // stays.
                if (value < 251 && value != 0)
                    adr = value;
            }
        }

        /// <param name="data">полный ответ 16 или 20</param>
        public override void DecodeData(byte[] data) {

            //сброс раздачи
            if (setAdr == 0)
                btSetAdr.Text = "Раздать адреса";

            //проверка контрольной суммы
            if (data.Length > 4)
                if (!CommonTools.GetCrc(data)) {
                    // A CRC failure counts as a missed reply in the link window; the error counter
                    // wraps from 1000 back to 0.
                    Read(0);
                    errorCrc = errorCrc >= 1000 ? 0 : errorCrc + 1;
                    lbCrc.BackColor = Color.Red;
                    toolCrc.SetToolTip(lbCrc, "error crc " + errorCrc);
                    lbCrc.Text = "Crc error: " + errorCrc;
                    return;
                }

            lbCrc.BackColor = Color.Silver;

            // Byte 2 is the Modbus byte count, so 20 marks a reply to sendData20 and 16 a reply to
            // sendData16.
            if (data.Length > 15 && data[0] == adr && data[1] == 3)//если правельный адрес и функция
            {
                // During distribution, a device that reports the handed-out address at byte 6
                // moves distribution on. For example, setAdr 5 becomes 6 and polling moves to
                // address 6.
                if ((count > 0) && (data.Length > 15) && (setAdr != 0) && (data[6] == setAdr)) {
                    setAdr++;
                    adr = setAdr;
                    // Clamped because setting a NumericUpDown Value above Maximum throws.
                    numericUpDownNextAdr.Value = Math.Min((decimal)setAdr, numericUpDownNextAdr.Maximum);
                }

                // Once a 20-byte reply is followed by a 16-byte one, the tooltip shows both halves
                // together.
                if (((resultData.Length != 0) && (resultData[2]==20) && ((data.Length != 0) && (data[2]==16)))) {
                    toolData.SetToolTip(btScan, "data: " + CommonTools.GetStr(resultData, 3, resultData.Length - 2) +
                        CommonTools.GetStr(data, 3, data.Length - 2));
                }

                resultData = data;

                if (data[2] == 20) {
                    resultDataTemp1 = data;
                    ReadStatus();
                    // Big-endian 16-bit values: bytes 0x01, 0x02 give 258. An unknown type code
                    // leaves the previous type text.
                    ver = (data[7] << 8) + data[8];
                    txtVer.Text = ver.ToString();
                    type = (data[9] << 8) + data[10];
                    switch (type) {
                        case 0x0001:
                            txtType.Text = "Сигнализатор CH"; break;
                        case 0x0004:
                            txtType.Text = "Сигнализатор CO"; break;
                        case 0x0005:
                            txtType.Text = @"Пульт LED"; break;
                        case 0x0007:
                            txtType.Text = "Шлюз"; break;
                        case 0x0008:
                            txtType.Text = "Блок реле"; break;
                        case 0x0009:
                            txtType.Text = "Блок дискретных входов"; break;
                        case 0x000c:
                            txtType.Text = "BSU-KE"; break;
                    }

                    // A device of a type other than 9 answering inside the window slides the
                    // window by one. If it answers above the start, the window moves down; if it
                    // answers at the start, the window moves up. Setting notScan to 2000 then
                    // stops further shifts.
                    if ((type != 9) && (adr0 != 1)) {
                        if (data[0] > adr0) {
                            SetAdr((byte)(adr0 - 1));
                            notScan = 2000;
                        }
                        else if (data[0] == adr0) {
                            SetAdr((byte)(adr0 + 1));
                            notScan = 2000;
                        }
                    }
                }
                else if (data[2] == 0x10) {
                    resultDataTemp2 = data;
                }
                resultData = data;
                btScan.BackColor = Color.Green;
                Read(1);
                return;
            }
            
            // Replies of 4 to 15 bytes that pass the CRC, or replies with another address or
            // function, change no state.
            if(data.Length < 4) { //если есть отклик но нет данных

                Read(0);
                btScan.BackColor = Color.Red;

                // Misses are counted only after a 16-byte reply has been seen, and the count stays
                // below 2000.
                if (resultDataTemp2 != null && (notScan < 2000))
                    notScan += 1;

                // After 30 misses outside distribution, the window moves down one address and
                // counting restarts. At start 1 it cannot move lower, so shifting stops.
                if ((adr0 != 1) && (notScan == 30) && (count == 0) ) {
                    SetAdr((byte)(adr0 - 1));
                    notScan = 0;
                    return;
                }
                else if (adr0 == 1)
                    notScan = 2000;
                return;
            }
        }

        /// <summary>
        /// Shifts the inherited window left and appends 1 for a reply or 0 for a miss. The shown
        /// number is the count of 1s in the window.
        /// </summary>
        private void Read(byte num) {
            for (int i = 1; i < read.Length; i++) {
                read[i - 1] = read[i];
            }
            read[read.Length-1] = num;
            int a=0;
            foreach (byte item in read) {
                a += item;
            }
            lbRead.Text = "Связь " + a + " %";
        }

        /// <summary>
        /// When both stored replies came from adr, adr steps through the window and wraps: with
        /// adr0 = 5, adr7 = 12, adr 12 goes back to 5.
        /// </summary>
        private void SetNextAdr() {
            if ((resultDataTemp1 != null) && (resultDataTemp2 != null) && (resultDataTemp1[0] == adr) && (resultDataTemp2[0] == adr) && (enterAdr))
                adr = adr < adr7 ? ((byte)(adr + 1)) : adr0;
            else if ((notScan > 10) && (count == 0) && (notScan < 2000) ) {
                // Stays on adr while only one of the two reply kinds has come from it, so the
                // other request can still be answered there.
                if ((resultDataTemp1 != null) && (resultDataTemp1[0] == adr) && (resultDataTemp2 == null) || (resultDataTemp2 != null) && (resultDataTemp2[0] == adr) && (resultDataTemp1 == null) || 
                    (resultDataTemp1 != null) && (resultDataTemp1[0] == adr) && (resultDataTemp2 != null) && (resultDataTemp2[0] != adr) ||
                    (resultDataTemp2 != null) && (resultDataTemp2[0] == adr) && (resultDataTemp1 != null) && (resultDataTemp1[0] != adr) )
                    return;
                adr = adr < adr7 ? ((byte)(adr + 1)) : adr0;
            }
        }

        private void SetAdr() {
            SetAdr(resultDataTemp1[0]);
        }

        /// <summary>
        /// Example: start 10 gives adr0 = 10, adr7 = 17, shown as "10-17". Polling also restarts at
        /// adr0.
        /// </summary>
        private void SetAdr(int start) {
            adr0 = (byte)start;
            adr1 = (byte)(start + 1);
            adr2 = (byte)(start + 2);
            adr3 = (byte)(start + 3);
            adr4 = (byte)(start + 4);
            adr5 = (byte)(start + 5);
            adr6 = (byte)(start + 6);
            adr7 = (byte)(start + 7);
            enterAdr = true;
            adr = adr0;
            txtAdr.Text = adr0.ToString() + "-" + adr7.ToString();
        }

        /// <summary>
        /// индикация о состояниях входов
        /// </summary>
        private void ReadStatus() {
            StringBuilder str = new StringBuilder();
            // Joins the data bytes of the two latest replies into one decimal line, used for
            // whichever input matches.
            if ((resultDataTemp1 != null) && (resultDataTemp1.Length > 2) && (resultDataTemp2 != null) && (resultDataTemp2.Length > 2)) {
                byte[] data2 = CommonTools.AddBytes(CommonTools.GetSubByte(resultDataTemp1, 3, resultDataTemp1.Length - 2), CommonTools.GetSubByte(resultDataTemp2, 3, resultDataTemp2.Length - 2));
                foreach (byte item in data2) {
                    str.Append(item + " ");
                }
            }

            // Byte 6 of the 20-byte reply decides which input slot this reply belongs to, and byte
            // 11 equal to 1 marks it red. Slot 1 restarts the text. txtData is refreshed only when
            // slot 8 arrives.
            if (resultDataTemp1[6] == adr0) {
                if (resultDataTemp1[11] == 1)
                    btIn1.BackColor = Color.Red;
                else
                    btIn1.BackColor = Color.Silver;
                stData = "d1: " + str.ToString() + "\r\n";
            }
            else if (resultDataTemp1[6] == adr1) {
                if (resultDataTemp1[11] == 1)
                    btIn2.BackColor = Color.Red;
                else
                    btIn2.BackColor = Color.Silver;
                stData += "d2: " + str.ToString() + "\r\n";
            }
            else if (resultDataTemp1[6] == adr2) {
                if (resultDataTemp1[11] == 1)
                    btIn3.BackColor = Color.Red;
                else
                    btIn3.BackColor = Color.Silver;
                stData += "d3: " + str.ToString() + "\r\n";
            }
            else if (resultDataTemp1[6] == adr3) {
                if (resultDataTemp1[11] == 1)
                    btIn4.BackColor = Color.Red;
                else
                    btIn4.BackColor = Color.Silver;
                stData += "d4: " + str.ToString() + "\r\n";
            }
            else if (resultDataTemp1[6] == adr4) {
                if (resultDataTemp1[11] == 1)
                    btIn5.BackColor = Color.Red;
                else
                    btIn5.BackColor = Color.Silver;
                stData += "d5: " + str.ToString() + "\r\n";
            }
            else if (resultDataTemp1[6] == adr5) {
                if (resultDataTemp1[11] == 1)
                    btIn6.BackColor = Color.Red;
                else
                    btIn6.BackColor = Color.Silver;
                stData += "d6: " + str.ToString() + "\r\n";
            }
            else if (resultDataTemp1[6] == adr6) {
                if (resultDataTemp1[11] == 1)
                    btIn7.BackColor = Color.Red;
                else
                    btIn7.BackColor = Color.Silver;
                stData += "d7: " + str.ToString() + "\r\n";
            }
            else if (resultDataTemp1[6] == adr7) {
                if (resultDataTemp1[11] == 1)
                    btIn8.BackColor = Color.Red;
                else
                    btIn8.BackColor = Color.Silver;
                stData += "d8: " + str.ToString();
                txtData.Text = stData;
            }

            // After all eight slots have reported once, shifting the window stops.
            if ((stData.IndexOf("d1") > -1) && (stData.IndexOf("d2") > -1) && (stData.IndexOf("d3") > -1) && (stData.IndexOf("d4") > -1) && (stData.IndexOf("d5") > -1) &&
                 (stData.IndexOf("d6") > -1) && (stData.IndexOf("d7") > -1) && (stData.IndexOf("d8") > -1))
                notScan = 2000;

            if (!enterAdr)
                SetAdr();
        }

        /// <summary>
        /// команды для отправки устройству
        /// </summary>
        public override List<byte[]> GetData() {

            List<byte[]> bytes = new List<byte[]>();

            Modbus mb = new Modbus();
            switch (numR) {
                case 0:
                    // Example with start 5: call 1 writes 5, call 2 reads address 5 and the reply
                    // raises setAdr to 6, and so on. When setAdr reaches 13 (adr0 + 8), that call
                    // sends nothing and polling returns to adr0.
                    if (setAdr != 0) {                                             //если запущена раздача адресов
                        count++;                                                      //отсчет циклов до 2
                        if ((count % 2 == 1) && (setAdr != adr0 + 8))      //первый цикл отправить запись адреса
                            bytes.Add(mb.getFirmCommand(16, new byte[] { 0x00, 0x1E, 0x00, 0x04, 0x08, 0x01, setAdr, 0xAA, 0xCC, 0x03, 0x00, 0x01, 0x00 }, 0x00));
                        else if ((count % 2 == 0) && (setAdr != adr0 + 8))   //второй цикл отправить запрос
                            bytes.Add(mb.getFirmCommand(3, sendData20, adr));

                        if (setAdr == (adr0 + 8)) {                                    //если раздача завершена
                            count = 0;                                                    //обнулить циклы
                            setAdr = 0;                                                   //обнулить адр для раздачи
                            adr = adr0;                                                   //опрашивать вернуть базовый
                            enterAdr = false;                                             //флаг 2е отправки не нужна
                        }
                    }
                    else {
                        SetNextAdr();       //опрос следующих адресов
                        // A 20-byte reply frame is 25 bytes (address, function, count, 20 data, 2
                        // CRC) and selects the 16-byte read next. A 21-byte frame or no reply yet
                        // selects the 20-byte read, so the two requests alternate.
                        byte[] buf = resultData.Length < 25 ? mb.getFirmCommand(3, sendData20, adr) : mb.getFirmCommand(3, sendData16, adr);
                        bytes.Add(buf);
                    }
                    break;
                case 1://запись состояние реле при включении
                    // Writes the power-on relay state to register 0x000A at each address
                    // adr0..adr7, then returns to polling so the write goes out once.
                    byte st = checkBoxDef.Checked == true ? (byte)1 : (byte)0;
                    for (int i = adr0; i <= adr7; i++) {
                        bytes.Add(mb.getFirmCommand(16, new byte[] { 0x00, 0x0A, 0x00, 0x01, 0x02, 0x00, st }, (byte)i));     //установить
                    }
                    count = 0;
                    numR = 0;
                    break;
            }
            return bytes;
        }

        private void btSetAdr_Click(object sender, EventArgs e) {
            if (setAdr == 0) {
                // The spin box allows 1 to 241, so the last address handed out, start + 7, is at
                // most 248 and stays within the Adr limit.
                setAdr = (byte)numericUpDownNextAdr.Value;
                adr0 = adr = setAdr;
                btSetAdr.Text = "Отмена";
            }
            else if (setAdr != 0) {
                setAdr = 0;
                // adr1 - 1 is the start last set by SetAdr, since adr0 was overwritten when
                // distribution began.
                // If SetAdr has not run yet, the start chosen for distribution stays.
                if (adr1 != 0)
                    adr0 = (byte)(adr1 - 1);
                adr = adr0;
                btSetAdr.Text = "Раздать адреса";
            }
        }

        private void button1_Click(object sender, EventArgs e) {
            controlH |= 0x01;
        }

        private void ControlBRV8_Load(object sender, EventArgs e) {
            // The help menu opens only from the picture's context menu. The tooltip stays up for
            // 20 seconds.
            pictureBox1.ContextMenuStrip = this.contextMenuStripConfig;
            help.AutoPopDelay = 20000;
            help.SetToolTip(pictureBox1, "Блок расширения входов БРВ-8 предназначен для согласования\r\n дискретных сигналов с интерфейсом RS485 по командам от\r\nустройства–\"мастера\". Блок может применяться в системе\r\nавтоматического контроля загазованности САКЗ-МК-3Е и других\r\nсистемах автоматизированного и автоматического управления.");
        }

        private void справкаToolStripMenuItem_Click(object sender, EventArgs e) {
            // Subscribers are notified before the modal help dialog opens; ShowDialog blocks until
            // it closes.
            if (StartFormHelp != null)
                StartFormHelp(this, EventArgs.Empty);
            helpForm = new FormDip(TypeDev.brv);
            helpForm.ShowDialog();
        }

        private void btDefault_Click(object sender, EventArgs e) {
            // A second click before the next GetData call cancels the queued write.
            if (numR != 1)
                numR = 1;
            else
                numR = 0;
        }
    }
}
