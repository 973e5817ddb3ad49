/*
 * A device panel that polls eight consecutive bus addresses as one relay block over Modbus, shows
 * each address's input state, and sends relay and default-state writes. GetData is called to build
 * the next outgoing frames, and DecodeData takes each reply; the two talk only through the fields
 * below, chiefly adr, adr0..adr7, setAdr, numR and the two saved replies. In normal polling each
 * address is read in two parts that alternate, and SetNextAdr moves adr through the block. While
 * the block start is unknown, missed or foreign replies shift the block up or down by one address.
 * Button handlers only set flags or selections, and the next GetData call turns them into frames.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using ControlLibrary;
using System.Linq;
using System.Text;
using System.Drawing;

namespace ScadaProj
{
    /// <summary>
    /// Класс Блок управления реле БУР-8.
    /// </summary>
    public partial class ControlBUR : ControlAddDevice, IControlAddDevice
    {
        // Проперти для получения и установки адреса устройства. Запись возможна в интервале 1..250.
        public override byte Adr
        {
            get { return adr; }
            set { if (value < 251 && value != 0) adr = value; }
        }
        /// <summary>
        /// Eight consecutive addresses of the block, filled together by SetAdr(int) from adr0
        /// upward; until then they are zero.
        /// </summary>
        private byte adr0, adr1, adr2, adr3, adr4, adr5, adr6, adr7;
        /// <summary>
        /// Next address to hand out; zero means no hand-out is running, and every other branch of
        /// GetData and DecodeData checks this first.
        /// </summary>
        byte setAdr = 0;
        /// <summary>
        /// Set once SetAdr has fixed the block; GetData clears it at the end of a hand-out so the
        /// next 20-byte reply sets the block again.
        /// </summary>
        bool enterAdr = false;
        /// <summary>
        /// Text of the d1..d8 lines: d1 restarts it, d2..d8 append, and ReadStatus tests it for all
        /// eight tags.
        /// </summary>
        string stData = "";
        /// <summary>
        /// Shared counter: counts frames during hand-out (odd writes, even reads) and counts
        /// default-state writes while numR is 1.
        /// </summary>
        int count = 0;
        /// <summary>
        /// Missed-reply counter; 2000 is used as a stop value that ends block shifting and the
        /// search branch of SetNextAdr.
        /// </summary>
        int notScan = 0;
        /// <summary>
        /// Last reply whose byte count was 20; ReadStatus reads the input state and the address
        /// echo (byte 6) from it.
        /// </summary>
        byte[] resultDataTemp1 = null;
        byte[] resultDataTemp2 = null;
        /// <summary>
        /// Start register 0, count 10; a reply to this carries 20 data bytes, which DecodeData
        /// tells apart by data[2].
        /// </summary>
        readonly byte[] sendData20 = new byte[] { 0, 0, 0, 10 };
        /// <summary>
        /// Start register 10, count 8, answered with 16 data bytes.
        /// </summary>
        readonly byte[] sendData16 = new byte[] { 0, 10, 0, 8 };
        /// <summary>
        /// Last accepted reply; its length picks the next read: a 20-byte reply is 25 bytes long
        /// with address, function, count and CRC, so 25 or more asks for the 16-byte part next, and
        /// anything shorter asks for the 20-byte part.
        /// </summary>
        byte[] resultData = { };
        int ver;
        int type;
        /// <summary>
        /// Mode for GetData: 0 polls, hands out addresses or writes relays; 1 writes the default
        /// relay state to the block.
        /// </summary>
        int numR = 0;
        /// <summary>
        /// Set by WriteR, cleared by GetData after it has queued one batch of relay writes.
        /// </summary>
        bool write = false;
        /// <summary>
        /// Per-relay target address; 0 means that relay is not selected and GetData skips it.
        /// </summary>
        byte[] adrR = new byte[8];
        byte onOff = 0;

        public ControlBUR()
        {
            InitializeComponent();
            btIn1.Click += new EventHandler(btIn1_Click);
            btIn2.Click += new EventHandler(btIn2_Click);
            btIn3.Click += new EventHandler(btIn3_Click);
            btIn4.Click += new EventHandler(btIn4_Click);
            btIn5.Click += new EventHandler(btIn5_Click);
            btIn6.Click += new EventHandler(btIn6_Click);
            btIn7.Click += new EventHandler(btIn7_Click);
            btIn8.Click += new EventHandler(btIn8_Click);
        }
        /// <summary>
        /// Each K button toggles its relay's selection: blue text marks it selected and puts that
        /// relay's address in its adrR slot, black clears the slot to 0.
        /// </summary>
        private void btIn8_Click(object sender, EventArgs e)
        {
            if (btIn8.ForeColor != Color.Blue)
            {
                btIn8.ForeColor = Color.Blue;
                adrR[7] = adr7;
            }
            else
            {
                btIn8.ForeColor = Color.Black;
                adrR[7] = 0;
            }
        }

        private void btIn7_Click(object sender, EventArgs e)
        {
            if (btIn7.ForeColor != Color.Blue)
            {
                btIn7.ForeColor = Color.Blue;
                adrR[6] = adr6;
            }
            else
            {
                btIn7.ForeColor = Color.Black;
                adrR[6] = 0;
            }
        }

        private void btIn6_Click(object sender, EventArgs e)
        {
            if (btIn6.ForeColor != Color.Blue)
            {
                btIn6.ForeColor = Color.Blue;
                adrR[5] = adr5;
            }
            else
            {
                btIn6.ForeColor = Color.Black;
                adrR[5] = 0;
            }
        }

        private void btIn5_Click(object sender, EventArgs e)
        {
            if (btIn5.ForeColor != Color.Blue)
            {
                btIn5.ForeColor = Color.Blue;
                adrR[4] = adr4;
            }
            else
            {
                btIn5.ForeColor = Color.Black;
                adrR[4] = 0;
            }
        }

        private void btIn4_Click(object sender, EventArgs e)
        {
            if (btIn4.ForeColor != Color.Blue)
            {
                btIn4.ForeColor = Color.Blue;
                adrR[3] = adr3;
            }
            else
            {
                btIn4.ForeColor = Color.Black;
                adrR[3] = 0;
            }
        }

        private void btIn3_Click(object sender, EventArgs e)
        {
            if (btIn3.ForeColor != Color.Blue)
            {
                btIn3.ForeColor = Color.Blue;
                adrR[2] = adr2;
            }
            else
            {
                btIn3.ForeColor = Color.Black;
                adrR[2] = 0;
            }
        }

        private void btIn2_Click(object sender, EventArgs e)
        {
            if (btIn2.ForeColor != Color.Blue)
            {
                btIn2.ForeColor = Color.Blue;
                adrR[1] = adr1;
            }
            else
            {
                btIn2.ForeColor = Color.Black;
                adrR[1] = 0;
            }
        }

        private void btIn1_Click(object sender, EventArgs e)
        {
            if (btIn1.ForeColor != Color.Blue)
            {
                btIn1.ForeColor = Color.Blue;
                adrR[0] = adr0;
            }else
            {
                btIn1.ForeColor = Color.Black;
                adrR[0] = 0;
            }
        }

        /// <summary>
        /// Разбор входного массива байт.
        /// </summary>
        /// <param name="data">Принятый массив байт.</param>
        public override void DecodeData(byte[] data)
        {
            if(setAdr == 0) btSetAdr.Text = "Раздать адреса";
            // Frames of 4 bytes or less skip the CRC check, so empty replies fall through to the
            // short-reply branch below.
            if (data.Length > 4 && !CommonTools.GetCrc(data))
            {
                Read(0);
                // Counts 1..1000, then the next error resets it to 0.
                errorCrc = (errorCrc >= 1000) ? 0 : errorCrc += 1;
                lbCrc.BackColor = Color.Red;
                toolCrc.SetToolTip(lbCrc, $"error crc {errorCrc}");
                lbCrc.Text = $"Crc error: {errorCrc}";
            }
            else
            {
                lbCrc.BackColor = Color.FromName("Gainsboro");
                // Only a read reply (function 3) of more than 15 bytes from the address last
                // polled is processed; other frames change nothing here.
                if (data.Length > 15 && data[0] == adr && data[1] == 3)
                {
                    // During hand-out a reply echoing setAdr in byte 6 confirms that device took
                    // the address, so the next address is handed out and polled; the spinner is
                    // clamped to its maximum of 241.
                    if (count > 0 && data.Length > 15 && setAdr != 0 && data[6] == setAdr)
                    {
                        setAdr += 1;
                        adr = setAdr;
                        numericUpDownNextAdr.Value = Math.Min(setAdr, numericUpDownNextAdr.Maximum);
                    }
                    
                    // When a 16-byte part follows a 20-byte part, the tooltip shows both data
                    // sections joined.
                    if (resultData.Length != 0 && resultData[2] == 20 && data.Length != 0 && data[2] == 16)
                    {
                        toolData.SetToolTip(btScan, "data: " + CommonTools.GetStr(resultData, 3, resultData.Length - 2) + CommonTools.GetStr(data, 3, data.Length - 2));
                    }
                    resultData = data;
                    // The two parts are kept apart by byte count: 20 means the first part, 16 the
                    // second.
                    if (data[2] == 20)
                    {
                        resultDataTemp1 = data;
                        ReadStatus();
                        ver = (data[7] << 8) + data[8];
                        txtVer.Text = ver.ToString();
                        type = (data[9] << 8) + data[10];
                        switch (type)
                        {
                            case 1:
                                txtType.Text = "Сигнализатор CH";
                                break;
                            case 4:
                                txtType.Text = "Сигнализатор CO";
                                break;
                            case 5:
                                txtType.Text = "Пульт LED";
                                break;
                            case 7:
                                txtType.Text = "Шлюз";
                                break;
                            case 8:
                                txtType.Text = "Блок реле";
                                break;
                            case 9:
                                txtType.Text = "Блок дискретных входов";
                                break;
                            case 12:
                                txtType.Text = "BSU-KE";
                                break;
                        }
                        // A reply from a device whose type is not 8 means the block is placed
                        // wrong, so it is moved by one address: down if the reply came from above
                        // adr0, up if it came from adr0 itself. At adr0 of 1 no shift is made.
                        if (type != 8 && adr0 != 1)
                        {
                            if (data[0] > adr0) 
                            {
                                SetAdr(adr0 - 1);
                                notScan = 0;
                            }
                            else if (data[0] == adr0) 
                            {
                                SetAdr(adr0 + 1);
                                notScan = 0;
                            }
                        }
                    }
                    else if (data[2] == 16)
                    {
                        resultDataTemp2 = data;
                    }
                    resultData = data;
                    btScan.BackColor = Color.Green;
                    Read(1);
                }
                else if (data.Length < 4)
                {
                    // A reply shorter than 4 bytes counts as a missed reply and lowers the link
                    // quality.
                    Read(0);
                    btScan.BackColor = Color.Red;
                    // Misses are counted only after a 16-byte part has been seen, and never past
                    // 2000.
                    if (resultDataTemp2 != null && notScan < 2000) notScan++;
                    // Outside hand-out, 30 misses move the block down one address and restart the
                    // count; at adr0 of 1 it cannot go lower, so the stop value ends the search.
                    if (adr0 != 1 && notScan == 30 && count == 0)
                    {
                        SetAdr(adr0 - 1);
                        notScan = 0;
                    }
                    else if (adr0 == 1)
                        notScan = 2000;
                }
            }
        }

        /// <summary>
        /// Учёт качества связи
        /// </summary>
        /// <param name="num"></param>
        private void Read(byte num)
        {
            // Sliding window of reply results: the oldest entry drops off the front, the new 1 or
            // 0 goes at the end, and the label shows the count of 1s.
            for (int i = 1; i < read.Length; i++)
            {
                read[i - 1] = read[i];
            }
            read[read.Length - 1] = num;
            int s = 0;
            foreach (var item in read)
            {
                s += item;
            }
            lbRead.Text = $"Связь {s} %";
        }

        /// <summary>
        /// Picks the address GetData polls next.
        /// </summary>
        private void SetNextAdr()
        {
            // Once both parts came from the current address and the block is set, polling moves on
            // round-robin, e.g. with adr0 = 10 it goes 10, 11, …, 17, then 10 again.
            if (resultDataTemp1 != null && resultDataTemp2 != null && resultDataTemp1[0] == adr && resultDataTemp2[0] == adr && enterAdr)
                adr = (adr < adr7) ? (byte)(adr + 1) : adr0;
            else if(notScan > 10 && count == 0 && notScan < 2000)
            {
                // While searching, polling stays put if exactly one part came from the current
                // address (the other missing or from another address), so the second part can be
                // read; `&&` binds before `||`, so each line is one case.
                if (resultDataTemp1 != null && resultDataTemp1[0] == adr && resultDataTemp2 == null ||
                    resultDataTemp2 != null && resultDataTemp2[0] == adr && resultDataTemp1 == null ||
                    resultDataTemp1 != null && resultDataTemp1[0] == adr && resultDataTemp2 != null && resultDataTemp2[0] != adr ||
                    resultDataTemp2 != null && resultDataTemp2[0] == adr && resultDataTemp1 != null && resultDataTemp1[0] != adr)
                    return;
                adr = (adr < adr7) ? (byte)(adr + 1) : adr0;
            }
        }

        /// <summary>
        /// Takes the block start from the address of the last 20-byte reply; ReadStatus runs only
        /// after that reply is stored.
        /// </summary>
        private void SetAdr()
        {
            SetAdr(resultDataTemp1[0]);
        }
        /// <summary>
        /// Example: start 10 gives adr0..adr7 = 10..17 and shows "10-17"; the byte casts wrap past
        /// 255, so start 250 gives 250..255, 0, 1.
        /// </summary>
        private void SetAdr(int start)
        {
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
            txtAdr.Text = $"{adr0}-{adr7}";
        }
        /// <summary>
        /// Статусы входов
        /// </summary>
        private void ReadStatus()
        {
            StringBuilder sb = new StringBuilder();
            // The dump shows both saved parts joined, even when they came from different
            // addresses.
            if (resultDataTemp1 != null && resultDataTemp2 != null)
            {
                byte[] rec = CommonTools.AddBytes(CommonTools.GetSubByte(resultDataTemp1, 3, resultDataTemp1.Length - 2), CommonTools.GetSubByte(resultDataTemp2, 3, resultDataTemp2.Length - 2));
                foreach (var item in rec)
                {
                    sb.Append(item + " ");
                }
            }
            // Byte 6 of the first part tells which of the eight addresses answered; byte 11 of 1
            // paints that input red, any other value silver.
            if (resultDataTemp1[6] == adr0)
            {
                if (resultDataTemp1[11] == 1) btIn1.BackColor = Color.Red;
                else btIn1.BackColor = Color.Silver;
                // A d1 line starts the text again; only the d8 branch writes it to the box.
                stData = "d1: " + sb.ToString() + "\r\n";
            }
            else if (resultDataTemp1[6] == adr1)
            {
                if (resultDataTemp1[11] == 1) btIn2.BackColor = Color.Red;
                else btIn2.BackColor = Color.Silver;
                stData = stData + "d2: " + sb.ToString() + "\r\n";
            }
            else if (resultDataTemp1[6] == adr2)
            {
                if (resultDataTemp1[11] == 1) btIn3.BackColor = Color.Red;
                else btIn3.BackColor = Color.Silver;
                stData = stData + "d3: " + sb.ToString() + "\r\n";
            }
            else if (resultDataTemp1[6] == adr3)
            {
                if (resultDataTemp1[11] == 1) btIn4.BackColor = Color.Red;
                else btIn4.BackColor = Color.Silver;
                stData = stData + "d4: " + sb.ToString() + "\r\n";
            }
            else if (resultDataTemp1[6] == adr4)
            {
                if (resultDataTemp1[11] == 1) btIn5.BackColor = Color.Red;
                else btIn5.BackColor = Color.Silver;
                stData = stData + "d5: " + sb.ToString() + "\r\n";
            }
            else if (resultDataTemp1[6] == adr5)
            {
                if (resultDataTemp1[11] == 1) btIn6.BackColor = Color.Red;
                else btIn6.BackColor = Color.Silver;
                stData = stData + "d6: " + sb.ToString() + "\r\n";
            }
            else if (resultDataTemp1[6] == adr6)
            {
                if (resultDataTemp1[11] == 1) btIn7.BackColor = Color.Red;
                else btIn7.BackColor = Color.Silver;
                stData = stData + "d7: " + sb.ToString() + "\r\n";
            }
            else if (resultDataTemp1[6] == adr7)
            {
                if (resultDataTemp1[11] == 1) btIn8.BackColor = Color.Red;
                else btIn8.BackColor = Color.Silver;
                stData = stData + "d8: " + sb.ToString();
                txtData.Text = stData;
            }
            // After all eight addresses have reported at least once, block shifting and the search
            // stop.
            if (stData.IndexOf("d1") > -1 && stData.IndexOf("d2") > -1 && stData.IndexOf("d3") > -1 && stData.IndexOf("d4") > -1 &&
                stData.IndexOf("d5") > -1 && stData.IndexOf("d6") > -1 && stData.IndexOf("d7") > -1 && stData.IndexOf("d8") > -1) notScan = 2000;
            // Sets the block from this reply's address the first time, or again after a hand-out.
            if (!enterAdr)
                SetAdr();
        }

        /// <summary>
        /// Формирование запросов для отправки.
        /// </summary>
        /// <returns>Список команд для отправки.</returns>
        public override List<byte[]> GetData()
        {
            List<byte[]> list = new List<byte[]>();
            Modbus mbScan = new Modbus();
            switch (numR)
            {
                case 0:
                    // Hand-out alternates: odd counts send the new address in four registers from
                    // 30 to address 0, which Modbus treats as broadcast; even counts read the
                    // current address to see whether a device took it.
                    if (setAdr != 0)
                    {
                        count++;
                        if (count % 2 == 1 && setAdr != adr0+8)
                            list.Add(mbScan.getFirmCommand(16, new byte[] { 0, 30, 0, 4, 8, 1, setAdr, 0xAA, 0xCC, 3, 0, 1, 0 }, 0));
                        else if (count % 2 == 0 && setAdr != adr0+8)
                            list.Add(mbScan.getFirmCommand(3, sendData20, adr));

                        // Hand-out ends after eight addresses; with the spinner capped at 241,
                        // adr0 + 8 is at most 249, so the byte setAdr can reach it. Example: start
                        // 20 ends when setAdr reaches 28.
                        if (setAdr == adr0+8)
                        {
                            count = 0;
                            setAdr = 0;
                            adr = adr0;
                            enterAdr = false;
                        }
                    }
                    else if (write)
                    {
                        // One write of register 5 with onOff per selected relay; write is cleared
                        // right away, so the batch is sent once.
                        for (int i = 0; i < adrR.Length; i++)
                        {
                            if (adrR[i] == 0) continue;
                            list.Add(mbScan.getFirmCommand(16, new byte[] { 0, 5, 0, 1, 2, onOff, 0 }, adrR[i]));
                        }
                        write = false;
                    }
                    else if (list.Count == 0)
                    {
                        // Normal poll: SetNextAdr picks the address, then the two reads alternate
                        // by the length of the last reply.
                        SetNextAdr();
                        var arr = (resultData.Length < 25) ? mbScan.getFirmCommand(3, sendData20, adr) : mbScan.getFirmCommand(3, sendData16, adr);
                        list.Add(arr);
                    }
                    break;
                case 1:
                    count++;
                    // Each call writes the checkbox state to register 10 of the next address,
                    // round-robin.
                    adr = (adr < adr7) ? (byte)(adr + 1) : adr0;
                    byte def = (checkBoxDef.Checked) ? (byte)1 : (byte)0;
                    list.Add(mbScan.getFirmCommand(16, new byte[] { 0, 10, 0, 1, 2, 0, def }, adr));
                    // Starting from 0, the ninth call ends the mode, so all eight addresses get
                    // one write and the first one written gets two; a count of 10 or 11 goes past
                    // 11 and is reset.
                    if (count > 11)
                        count = 0;
                    else if (count == 9)
                    {
                        count = 0;
                        numR = 0;
                    }
                    break;
            }
            return list;
        }

        private void btSetAdr_Click(object sender, EventArgs e)
        {
            if (setAdr == 0)
            {
                // Hand-out starts at the spinner value, polling that address first.
                setAdr = (byte)numericUpDownNextAdr.Value;
                adr0 = adr = setAdr;
                btSetAdr.Text = "Отмена";
            }
            else if (setAdr != 0)
            {
                setAdr = 0;
                // The start branch above changes only adr0, so adr1 - 1 restores the block start
                // from before hand-out. If SetAdr has not run yet, the start chosen for the
                // hand-out stays.
                if (adr1 != 0)
                    adr0 = (byte)(adr1 - 1);
                adr = adr0;
                count = 0;
                btSetAdr.Text = "Раздать адреса";
            }
        }

        private void btOnR3_Click(object sender, EventArgs e)
        {
            onOff = 1;
            WriteR();
        }

        private void btOffR3_Click(object sender, EventArgs e)
        {
            onOff = 0;
            WriteR();
        }
        private void WriteR()
        {
            // adrR[0] also holds the fallback address below, so it is cleared unless K1 is really
            // selected, to keep an earlier fallback from being sent again.
            if (btIn1.ForeColor != Color.Blue) adrR[0] = 0;
            // With no relay selected, the spinner picks one relay, e.g. 3 puts adr2 in slot 0.
            if (adrR.Sum(x => x) == 0)
            {
                switch ((int)numericUpDownR.Value)
                {
                    case 1:
                        adrR[0] = adr0;
                        break;
                    case 2:
                        adrR[0] = adr1;
                        break;
                    case 3:
                        adrR[0] = adr2;
                        break;
                    case 4:
                        adrR[0] = adr3;
                        break;
                    case 5:
                        adrR[0] = adr4;
                        break;
                    case 6:
                        adrR[0] = adr5;
                        break;
                    case 7:
                        adrR[0] = adr6;
                        break;
                    case 8:
                        adrR[0] = adr7;
                        break;
                }
            }
            // GetData sends the writes on its next call in mode 0, if no hand-out is running.
            write = true;
        }

        private void ControlBUR_Load(object sender, EventArgs e)
        {
            pictureBox1.ContextMenuStrip = contextMenuStripConfig;
            help.SetToolTip(pictureBox1, "Блок управления реле БУР-8");
        }
        private void readConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void writeConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void справкаToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Subscribers are notified before the help form opens as a modal dialog.
            if (StartFormHelp != null)
                StartFormHelp(this, EventArgs.Empty);

            helpForm = new FormDip(TypeDev.bur);
            helpForm.ShowDialog();
        }

        public event EventHandler StartFormHelp;
        /// <summary>
        /// Toggles default-state writing; GetData also returns numR to 0 after nine writes.
        /// </summary>
        private void btDefault_Click(object sender, EventArgs e)
        {
            if (numR != 1)
                numR = 1;
            else
                numR = 0;
        }
    }
}
