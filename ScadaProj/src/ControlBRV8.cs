/*
 * Drives a panel that polls a block of eight consecutive addresses over Modbus, decodes the
 * replies and shows per-input state, firmware version and type. GetData builds the outgoing
 * requests and DecodeData consumes each reply; they share adr, the window adr0..adr7, the last two
 * stored replies and the counters count, notScan and numR. Normal polling alternates a 10-register
 * and an 8-register read on the current address and moves through the window once both replies for
 * it have arrived. The handout button makes GetData alternate address writes to address 0 with
 * confirming reads until eight addresses are given out. The relay-default button makes the next
 * GetData write one register to each address in the window.
 */
namespace ScadaProj
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Text;

    public partial class ControlBRV8 : ControlAddDevice, IControlAddDevice
    {
        public ControlBRV8()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised from the help menu item just before the help dialog opens; nothing happens if no
        /// handler is attached.
        /// </summary>
        public event EventHandler StartFormHelp;

        public override byte Adr
        {
            get { return adr; }
            // Values outside 1..250 are dropped silently, so setting 0 or 251 keeps the previous
            // address.
            set { if(value <251 && value !=0)adr = value; }
        }

        
        /// <summary>
        /// Zero means no address handout is running; otherwise it is the next address to hand out,
        /// advanced by DecodeData when a read confirms it.
        /// </summary>
        private byte setAdr = 0;
        /// <summary>
        /// True once SetAdr has fixed the window; GetData clears it when a handout ends, so
        /// ReadStatus rebuilds the window from the next 10-register reply.
        /// </summary>
        private bool enterAdr = false;
        /// <summary>
        /// Eight consecutive addresses set together by SetAdr; adr0 and adr7 bound the polling
        /// cycle, and adr0..adr7 map to inputs 1..8.
        /// </summary>
        private byte adr0, adr1, adr2, adr3, adr4, adr5, adr6, adr7;


        /// <summary>
        /// Collects one text line per input; d1 restarts it and d8 pushes it to txtData.
        /// </summary>
        private string stData = "";

        /// <summary>
        /// The latest 10-register reply and the latest 8-register reply, whose payloads ReadStatus
        /// joins.
        /// </summary>
        private byte[] resultDataTemp1, resultDataTemp2;


        public override void DecodeData(byte[] data)
        {
            if (setAdr == 0) btSetAdr.Text = "Раздать адреса";
            // Frames of 4 bytes or fewer skip the CRC check and fall to the branches below; a
            // frame of exactly 4 bytes matches neither branch and is ignored.
            if (data.Length > 4 && !CommonTools.GetCrc(data))
            {
                Read(0);
                // The counter wraps: 999 becomes 1000, and 1000 goes back to 0.
                errorCrc = (errorCrc >= 1000) ? (ushort)0 : (ushort)(errorCrc + 1);
                lbCrc.BackColor = Color.Red;
                toolCrc.SetToolTip(lbCrc, "error crc " + errorCrc);
                lbCrc.Text = "Crc error: " + errorCrc;
            }
            else
            {
                lbCrc.BackColor = Color.Silver;

                // Only a reply longer than 15 bytes, from the polled address and with function 3,
                // is decoded; any other frame with a good CRC only resets the CRC label.
                if (data.Length > 15 && data[0] == adr && data[1] == 3)
                {
                    #region установка адресов
                    // During a handout, a read whose byte 6 equals the address just written
                    // confirms it, and the next address is handed out; e.g. a confirmed setAdr of
                    // 20 becomes 21, and adr follows.
                    if (count > 0 && data.Length > 15 && setAdr != 0 && data[6] == setAdr)
                    {
                        setAdr++;
                        adr = setAdr;
                        numericUpDownNextAdr.Value = setAdr;
                    }
                    #endregion

                    #region анализ и вывод контрольной суммы данных
                    // Byte 2 is the Modbus byte count, 0x14 for the 10-register reply and 0x10 for
                    // the 8-register one; when an 8-register reply follows a 10-register reply,
                    // the tooltip shows both payloads together.
                    if (resultData.Length != 0 && resultData[2] == 0x14 && data.Length != 0 && data[2] == 0x10)
                    {
                        toolData.SetToolTip(btScan, "data: "
                            + CommonTools.GetStr(resultData, 3, resultData.Length - 2) + CommonTools.GetStr(data, 3, data.Length - 2));
                    }
                    #endregion

                    resultData = data;

                    // For a 10-register reply, bytes 7-8 and 9-10 are read big-endian as version
                    // and type; e.g. bytes 0x00,0x09 give type 9. An unlisted type leaves txtType
                    // unchanged.
                    if (data[2] == 0x14)
                    {
                        resultDataTemp1 = data; ReadStatus();
                        ver = (data[7] << 8) + data[8];
                        txtVer.Text = ver.ToString();
                        type = (data[9] << 8) + data[10];
                        switch (type)
                        {
                            case 1: txtType.Text = "Сигнализатор CH"; break;
                            case 4: txtType.Text = "Сигнализатор CO"; break;
                            case 5: txtType.Text = "Пульт LED"; break;
                            case 7: txtType.Text = "Шлюз"; break;
                            case 8: txtType.Text = "Блок реле"; break;
                            case 9: txtType.Text = "Блок дискретных входов"; break;
                            case 0xc: txtType.Text = "BSU-KE"; break;
                        }

                        // Except for type 9, and unless the window already starts at 1, a reply
                        // from above the window start shifts the window down by one and a reply
                        // from the start shifts it up by one; notScan is then set to 2000, which
                        // halts the scan logic.
                        if (type != 9 && adr0 != 1)
                        {
                            if (data[0] > adr0)
                            {
                                SetAdr(adr0 - 1);
                                notScan = 2000;
                            }
                            else if (data[0] == adr0)
                            {
                                SetAdr(adr0 + 1);
                                notScan = 2000;
                            }
                        }
                    }
                    else if (data[2] == 0x10) resultDataTemp2 = data;
                    resultData = data;
                    btScan.BackColor = Color.Green;

                    Read(1);
                }
                else if (data.Length < 4)
                {
                    // A reply shorter than 4 bytes counts as no answer.
                    Read(0);
                    btScan.BackColor = Color.Red;

                    //определение адреса(в двух режимах адреса д.б. разные)
                    if (resultDataTemp2 != null && notScan < 2000) notScan++;
                    // Once an 8-register reply has been seen, each missing reply raises notScan;
                    // at exactly 30, with no handout running, the window moves down by one and
                    // counting restarts. A window starting at 1 stops the search instead.
                    if (adr0 != 1 && notScan == 30 && count == 0)
                    {
                        SetAdr(adr0 - 1);
                        notScan = 0;
                    }
                    else if (adr0 == 1) notScan = 2000;
                }
            }
        }

        /// <summary>
        /// Scan counter; 2000 is the halt value, at which it stops growing and SetNextAdr no longer
        /// steps on its own.
        /// </summary>
        private int notScan = 0;
        /// <summary>
        /// 0 selects normal polling or the handout in GetData; 1 sends the relay default state
        /// once.
        /// </summary>
        private int numR = 0;
        
        private void Read(byte num)
        {
            // Shifts the success history left by one and appends num (1 for a reply, 0 for a
            // miss); the label shows the sum over the window. The local count hides the field of
            // the same name and leaves it untouched.
            for(int i=1;i<read.Length;i++)
            {
                read[i - 1] = read[i];
            }
            read[read.Length - 1] = num;
            int count = 0;
            foreach(byte r in read)
            {
                count += r;
            }
            lbRead.Text = "Связь " + count + " %";
        }

        private void SetNextAdr()
        {
            // When both stored replies came from adr and the window is set, polling moves to the
            // next address, wrapping from adr7 back to adr0; e.g. with window 10-17, adr 17 goes
            // to 10.
            if (resultDataTemp1 != null && resultDataTemp2 != null && resultDataTemp1[0] == adr && resultDataTemp2[0] == adr && enterAdr)
                adr = (adr < adr7) ? (byte)(adr + 1) : adr0;
            else if (notScan > 10
                && count == 0
                && notScan < 2000)
            {
                // While searching, polling stays on adr if exactly one of the two stored replies
                // came from it, the other being missing or from another address; if both or
                // neither did, polling steps on.
                if ((resultDataTemp1 != null && resultDataTemp1[0] == adr && resultDataTemp2 == null)
                    || (resultDataTemp2 != null && resultDataTemp2[0] == adr && resultDataTemp1 == null)
                    || (resultDataTemp1 != null && resultDataTemp1[0] == adr && resultDataTemp2 != null && resultDataTemp2[0] != adr)
                    || (resultDataTemp2 != null && resultDataTemp2[0] == adr && resultDataTemp1 != null && resultDataTemp1[0] != adr)) { return; }

                adr = (adr < adr7) ? (byte)(adr + 1) : adr0;
            }
        }

        private void SetAdr()
        {
            // Takes the window start from the address of the latest 10-register reply; ReadStatus
            // calls it only after that reply is stored.
            SetAdr(resultDataTemp1[0]);
        }

        private void SetAdr(int start)
        {
            // Each address is cast to byte, so sums past 255 wrap; a start of 5 gives 5..12, and
            // txtAdr shows "5-12".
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
            txtAdr.Text = adr0 + "-" + adr7;
        }

        private void ReadStatus()
        {
            StringBuilder s = new StringBuilder();
            // The text holds both payloads as decimal bytes separated by spaces, and stays empty
            // until both kinds of reply exist.
            if (resultDataTemp1 != null && resultDataTemp1.Length > 2
                && resultDataTemp2 != null && resultDataTemp2.Length > 2)
            {
                byte[] mas = CommonTools.AddBytes(CommonTools.GetSubByte(resultDataTemp1, 3, resultDataTemp1.Length - 2)
               , CommonTools.GetSubByte(resultDataTemp2, 3, resultDataTemp2.Length - 2));
                foreach (byte s1 in mas) s.Append(s1 + " ");
            }
            // Byte 6 of the 10-register reply picks the input the reply belongs to, and byte 11
            // equal to 1 paints that input red. It runs only right after resultDataTemp1 gets a
            // reply longer than 15 bytes, so both indexes exist.
            if (resultDataTemp1[6] == adr0)
            {
                if (resultDataTemp1[11] == 1) btIn1.BackColor = Color.Red; else btIn1.BackColor = Color.Silver;
                // d1 restarts the text; the other inputs append to it.
                stData = "d1: "+s.ToString()+ "\r\n";
            }
            else if (resultDataTemp1[6] == adr1)
            {
                if (resultDataTemp1[11] == 1) btIn2.BackColor = Color.Red; else btIn2.BackColor = Color.Silver;
                stData += "d2: " + s.ToString() + "\r\n";
            }
            else if (resultDataTemp1[6] == adr2)
            {
                if (resultDataTemp1[11] == 1) btIn3.BackColor = Color.Red; else btIn3.BackColor = Color.Silver;
                stData += "d3: " + s.ToString() + "\r\n";
            }
            else if (resultDataTemp1[6] == adr3)
            {
                if (resultDataTemp1[11] == 1) btIn4.BackColor = Color.Red; else btIn4.BackColor = Color.Silver;
                stData += "d4: " + s.ToString() + "\r\n";
            }
            else if (resultDataTemp1[6] == adr4)
            {
                if (resultDataTemp1[11] == 1) btIn5.BackColor = Color.Red; else btIn5.BackColor = Color.Silver;
                stData += "d5: " + s.ToString() + "\r\n";
            }
            else if (resultDataTemp1[6] == adr5)
            {
                if (resultDataTemp1[11] == 1) btIn6.BackColor = Color.Red; else btIn6.BackColor = Color.Silver;
                stData += "d6: " + s.ToString() + "\r\n";
            }
            else if (resultDataTemp1[6] == adr6)
            {
                if (resultDataTemp1[11] == 1) btIn7.BackColor = Color.Red; else btIn7.BackColor = Color.Silver;
                stData += "d7: " + s.ToString() + "\r\n";
            }
            else if (resultDataTemp1[6] == adr7)
            {
                if (resultDataTemp1[11] == 1) btIn8.BackColor = Color.Red; else btIn8.BackColor = Color.Silver;
                stData += "d8: " + s.ToString();
                // The text box is refreshed only when input 8 arrives.
                txtData.Text = stData;
            }

            // Once all eight inputs have been seen, notScan 2000 halts the scan.
            if (stData.IndexOf("d1") > -1
                && stData.IndexOf("d2") > -1
                && stData.IndexOf("d3") > -1
                && stData.IndexOf("d4") > -1
                && stData.IndexOf("d5") > -1
                && stData.IndexOf("d6") > -1
                && stData.IndexOf("d7") > -1
                && stData.IndexOf("d8") > -1) notScan = 2000;
            if (!enterAdr) SetAdr();
        }

        public override List<byte[]> GetData()
        {
            List<byte[]> listOutArray = new List<byte[]>();
            Modbus md = new Modbus();

            switch (numR)
            {
                case 0:
                    {
                        if (setAdr != 0)
                        {
                            // Handout: odd steps send a function 16 write to address 0 carrying
                            // setAdr, and even steps read 10 registers from adr to confirm; e.g. a
                            // start of 20 hands out 20..27 and stops when setAdr reaches 28.
                            count++;
                            if (count % 2 == 1 && setAdr != adr0 + 8) listOutArray.Add(
                                md.getFirmCommand(16, new byte[] { 0, 0x1E, 0, 0x04, 0x08, 0x01, setAdr, 0xAA, 0xCC, 0x03, 0x00, 0x01, 0x00 }, 0));
                            else if (count % 2 == 0 && setAdr != adr0 + 8) listOutArray.Add(md.getFirmCommand(3, sendData20, adr));

                            // Ending the handout clears enterAdr, so ReadStatus re-derives
                            // adr0..adr7 from the next reply.
                            if (setAdr == adr0 + 8)
                            {
                                count = 0;
                                setAdr = 0;
                                adr = adr0;
                                enterAdr = false;
                            }
                        }
                        else
                        {
                            SetNextAdr();

                            // A 10-register reply is 25 bytes (3 header, 20 data, 2 CRC) and an
                            // 8-register reply is 21, so this alternates the two reads; while
                            // resultData is empty, the 10-register read goes first.
                            byte[] data = (resultData.Length < 25) ? md.getFirmCommand(3, sendData20, adr) : md.getFirmCommand(3, sendData16, adr);
                            listOutArray.Add(data);
                        }
                    }
                    break;
                case 1:
                    {
                        // Writes register 0x0A with 0 or 1 to every address in the window, then
                        // returns to normal polling, so the write is sent once.
                        byte num2 = (checkBoxDef.Checked) ? (byte)1 : (byte)0;
                        for (int i = adr0; i <= adr7; i++)
                        {
                            listOutArray.Add(md.getFirmCommand(16, new byte[] { 0, 0x0A, 0x00, 0x01, 0x02, 0x00, num2 }, (byte)i));
                        }
                        count = 0;
                        numR = 0;
                        break;
                    }
            }


            return listOutArray;
        }

        private void btSetAdr_Click(object sender, EventArgs e)
        {
            byte num;
            // The first click starts a handout at the chosen address; the next click cancels it.
            if (setAdr == 0)
            {
                setAdr = (byte)numericUpDownNextAdr.Value;
                adr = adr0 = num = setAdr;
                btSetAdr.Text = "Отмена";
            }
            else if (setAdr != 0)
            {
                setAdr = 0;
                // Cancel restores the base from adr1, which starting a handout leaves untouched.
                // If SetAdr has not run yet, the start chosen for the handout stays.
                if (adr1 != 0)
                    adr0 = (byte)(adr1 - 1);
                adr = num = adr0;
                btSetAdr.Text = "Раздать адреса";
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Sets bit 0 of controlH and keeps the other bits.
            controlH = (byte)(0x01 | controlH);
        }

        private void ControlBRV8_Load(object sender, EventArgs e)
        {
            pictureBox1.ContextMenuStrip = contextMenuStripConfig;
            // AutoPopDelay is in milliseconds, so the description tooltip stays up for 20 seconds.
            help.AutoPopDelay = 20000;
            help.SetToolTip(pictureBox1, "Блок расширения входов БРВ-8 предназначен для согласования" +
                "\r\n дискретных сигналов с интерфейсом RS485 по командам от" +
                "\r\nустройства–\"мастера\". Блок может применяться в системе" +
                "\r\nавтоматического контроля загазованности САКЗ-МК-3Е и других" +
                "\r\nсистемах автоматизированного и автоматического управления.");
        }

        private byte controlH = 0x00;
        private int ver, type;

        /// <summary>
        /// Starts empty, so the first request is the 10-register read.
        /// </summary>
        private byte[] resultData = new byte[0];
        /// <summary>
        /// Handout step counter; any nonzero value also blocks the window moves driven by the scan.
        /// </summary>
        private int count = 0;

        private void справкаToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Subscribers are notified first, then the help form opens modally and blocks until it
            // is closed.
            if (StartFormHelp != null) StartFormHelp(this, EventArgs.Empty);
            helpForm = new FormDip(TypeDev.brv);
            helpForm.ShowDialog();
        }

        /// <summary>
        /// Read requests given as start register and register count: 10 registers from 0, and 8
        /// registers from 0x0A.
        /// </summary>
        private readonly byte[] sendData20 = new byte[] { 0x00, 0x00, 0x00, 0x0A };
        private readonly byte[] sendData16 = new byte[] { 0x00, 0x0A, 0x00, 0x08 };

        private void btDefault_Click(object sender, EventArgs e)
        {
            // Toggles numR; GetData resets it to 0 after sending, so one click sends the default
            // state once, and a second click before then cancels it.
            if (numR != 1)
            {
                numR = 1;
            }
            else { numR = 0; }
        }
    }
}
