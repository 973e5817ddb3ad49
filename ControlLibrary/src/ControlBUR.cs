/*
 * Drives an eight-channel relay block over Modbus and shows its state. GetData builds the request
 * frames for each poll and DecodeData digests each reply, and the two communicate only through
 * shared fields. The window adr0..adr7 holds eight consecutive addresses. Polling steps adr
 * through it and alternates a 10-register read with an 8-register read, and ReadStatus turns each
 * 20-byte reply into the colour of one К button and a line of txtData. Button handlers only set
 * fields (setAdr, write, adrR, onOff, numR), and the next GetData call acts on them; address
 * handout, relay switching and saving the default relay state are separate branches chosen by
 * those fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ClassTestApp;

namespace ControlLibrary
{
    public partial class ControlBUR : ControlAddDevice
    {
        /// <summary>
        /// Nonzero while address handout runs and holds the address being assigned next; GetData
        /// ends the handout once it reaches adr0 + 8.
        /// </summary>
        byte setAdr = 0;
        /// <summary>
        /// Eight consecutive device addresses set together by SetAdr; channel buttons К1..К8 and
        /// relay numbers 1..8 map to adr0..adr7.
        /// </summary>
        byte adr0;
        byte adr1;
        byte adr2;
        byte adr3;
        byte adr4;
        byte adr5;
        byte adr6;
        byte adr7;
        /// <summary>
        /// True once SetAdr has fixed the window; cleared at the end of a handout so the next
        /// 20-byte reply rebuilds the window from that device's address.
        /// </summary>
        bool enterAdr = false;

        /// <summary>
        /// Last good replies with byte count 20 (registers 0..9) and 16 (registers 10..17); their
        /// first byte, the responder's address, is compared with adr.
        /// </summary>
        byte[] resultDataTemp1;
        byte[] resultDataTemp2;

        /// <summary>
        /// Accumulates one "dN: ..." line per channel; the d1 line restarts it and the d8 line
        /// publishes it to txtData.
        /// </summary>
        string stData = "";
        int ver;
        int type;
        int count = 0;
        /// <summary>
        /// Counts missing replies once a 16-byte reply has been seen; 30 slides the window down,
        /// more than 10 lets SetNextAdr move on, and 2000 is a stop value that ends both.
        /// </summary>
        int notScan;
        /// <summary>
        /// 0 for normal polling, 1 while GetData writes the default relay state.
        /// </summary>
        int numR = 0;
        bool write = false;
        /// <summary>
        /// Modbus read request bodies: start 0 with count 10 gives a reply byte count of 20, and
        /// start 10 with count 8 gives 16; DecodeData tells the replies apart by data[2].
        /// </summary>
        readonly byte[] sendData20 = new byte[4] { 0, 0, 0, 0x0A };
        readonly byte[] sendData16 = new byte[4] { 0, 0x0A, 0, 8 };
        byte[] resultData = new byte[0];
        /// <summary>
        /// Target address per channel for relay writes; 0 marks an unselected channel.
        /// </summary>
        byte[] adrR = new byte[8];
        /// <summary>
        /// Written as the high byte of register 5 by relay writes: 1 for on, 0 for off.
        /// </summary>
        byte onOff = 0x00;
        public ControlBUR()
        {
            InitializeComponent();
        
            // The К buttons are wired here rather than in InitializeComponent.
            btIn1.Click += new EventHandler(btIn1_Click);
            btIn2.Click += new EventHandler(btIn2_Click);
            btIn3.Click += new EventHandler(btIn3_Click);
            btIn4.Click += new EventHandler(btIn4_Click);
            btIn5.Click += new EventHandler(btIn5_Click);
            btIn6.Click += new EventHandler(btIn6_Click);
            btIn7.Click += new EventHandler(btIn7_Click);
            btIn8.Click += new EventHandler(btIn8_Click);
        }


        public override byte Adr
        {
            get
            {
                return adr;
            }

            set
            {
                // 0 and values above 250 are ignored and leave the current address.
                if(value<251&&value!=0)
                adr = value;
            }
        }

        /// <summary>
        /// Blue text marks a selected channel. Selecting copies adr7 into adrR[7], so a later
        /// SetAdr does not change an address already copied, and deselecting writes 0 so GetData
        /// skips the channel.
        /// </summary>
        void btIn8_Click(object sender, EventArgs e)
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

        void btIn7_Click(object sender, EventArgs e)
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

        void btIn6_Click(object sender, EventArgs e)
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

        void btIn5_Click(object sender, EventArgs e)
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

        void btIn4_Click(object sender, EventArgs e)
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

        void btIn3_Click(object sender, EventArgs e)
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

        void btIn2_Click(object sender, EventArgs e)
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

        void btIn1_Click(object sender, EventArgs e)
        {
            if (btIn1.ForeColor != Color.Blue)
            {
                btIn1.ForeColor = Color.Blue;
                adrR[0] = adr0;
            }
            else
            {
                btIn1.ForeColor = Color.Black;
                adrR[0] = 0;
            }
        }
   
        /// <summary>
        /// Frames over 4 bytes with a bad CRC count as a miss, and frames under 4 bytes as no
        /// reply. Frames over 15 bytes from adr with function 3 are valid reads; any other frame
        /// only resets the CRC label.
        /// </summary>
        public override void DecodeData(byte[] data)
        {
            if (setAdr == 0) btSetAdr.Text = "Раздать адреса";
            if (data.Length > 4 && !CommonTools.GetCrc(data))
            {
                Read(0);
                // At 1000 the counter wraps, so the next error shows 0 instead of 1001.
                errorCrc = errorCrc>=1000 ? 0 : errorCrc + 1;
                lbCrc.BackColor = Color.Red;
                toolCrc.SetToolTip(lbCrc, "error crc "+errorCrc);
                lbCrc.Text = "Crc error: " + errorCrc;
            }
            else
            {
                lbCrc.BackColor = Color.FromName("Gainsboro");
                if (data.Length > 15 && data[0] == adr && data[1] == 3)
                {
                    // During handout, a reply whose byte 6 equals setAdr confirms that address, so
                    // the next one is targeted: setAdr 5 confirmed becomes 6, and adr and the
                    // spinner follow.
                    if (count > 0 && data.Length > 15 && setAdr != 0 && data[6] == setAdr)
                    {
                        setAdr++;
                        adr = setAdr;
                        numericUpDownNextAdr.Value = setAdr;
                    }

                    // When a 16-byte reply follows a 20-byte one, both payloads are shown together
                    // as the scan button tooltip.
                    if (resultData.Length != 0 && resultData[2] == 20 && data.Length != 0 && data[2] == 16)
                    {
                        toolData.SetToolTip(btScan, "data: " + CommonTools.GetStr(resultData, 3, resultData.Length - 2) + CommonTools.GetStr(data, 3, data.Length - 2));
                    }
                    resultData = data;
                    if (data[2] == 20)
                    {
                        resultDataTemp1 = data;
                        ReadStatus();
                        // Version and type are big-endian 16-bit values; bytes 7 and 8 of 0x01 and
                        // 0x02 give 258.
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
                        // A responder whose type is not 8 slides the window by one: down if its
                        // address is above adr0, up if it equals adr0. An adr0 of 1 is left alone.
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
                    Read(0);
                    btScan.BackColor = Color.Red;
                    // Misses are counted only after a 16-byte reply has been seen, and never past
                    // 2000.
                    if (resultDataTemp2 != null && notScan < 2000) notScan++;
              
                    // At 30 counted misses outside handout the window slides down by one and the
                    // counter restarts. With adr0 at 1 it cannot slide, so 2000 stops further
                    // searching.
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
        /// Shifts the inherited read history one place left, appends 1 for a good reply or 0 for a
        /// miss, and shows the number of 1s in the history.
        /// </summary>
        void Read(byte num)
        {
            for (int i = 1; i < read.Length; i++)
            {
                read[i - 1] = read[i];
            }
            read[read.Length - 1] = num;
            int read1 = 0;
            foreach (byte x in read)
            {
                read1 += x;
            }
            lbRead.Text = "Связь " + read1 + " %";
        }


        /// <summary>
        /// Moves adr to the next window address and wraps from adr7 to adr0 (window 10..17: 17 goes
        /// to 10). It does so when both stored replies came from adr and the window is fixed, or
        /// after more than 10 misses outside handout before the 2000 stop, unless adr answered only
        /// one of the two reads.
        /// </summary>
        void SetNextAdr()
        {
            if (resultDataTemp1 != null && resultDataTemp2 != null && resultDataTemp1[0] == adr && resultDataTemp2[0] == adr && enterAdr)
                adr = adr < adr7 ? ++adr : adr0;

            else if (notScan > 10 && count==0 && notScan < 2000 && !((resultDataTemp1 != null && resultDataTemp1[0] == adr && resultDataTemp2 == null) || (resultDataTemp2 != null && resultDataTemp2[0] == adr && resultDataTemp1 == null) || (resultDataTemp1 != null && resultDataTemp1[0] == adr && resultDataTemp2 != null && resultDataTemp2[0] != adr) || (resultDataTemp2 != null && resultDataTemp2[0] == adr && resultDataTemp1 != null && resultDataTemp1[0] != adr)))
                adr = adr < adr7 ? ++adr : adr0;
        }

        /// <summary>
        /// Fixes the window at the address of the last 20-byte reply; ReadStatus calls it only
        /// after storing that reply.
        /// </summary>
        void SetAdr()
        {
            SetAdr(resultDataTemp1[0]);
        }

        /// <summary>
        /// Start 20 gives adr0..adr7 = 20..27, txtAdr "20-27", and polling restarts at 20. The byte
        /// casts keep only the low eight bits of each sum.
        /// </summary>
        void SetAdr(int start)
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
            txtAdr.Text = adr0 + "-" + adr7;
        }


        /// <summary>
        /// Byte 6 of the 20-byte reply is matched against adr0..adr7 to pick К1..К8. Byte 11 equal
        /// to 1 paints that button red, and any other value paints it silver.
        /// </summary>
        void ReadStatus()
        {
            StringBuilder builder = new StringBuilder();
            if (resultDataTemp1 != null && resultDataTemp2 != null)
            {
                // The payloads after the three-byte Modbus header (address, function, byte count)
                // of both replies, as cut by GetSubByte, are joined into one space-separated line.
                byte[] d1 = resultDataTemp1.GetSubByte(3, resultDataTemp1.Length - 2);
                byte[] d2 = resultDataTemp2.GetSubByte(3, resultDataTemp2.Length - 2);
                byte[] d = d1.AddBytes(d2);

                foreach (byte b in d)
                {
                    builder.Append(b + " ");
                }
            }
            // d1 starts a fresh text, later channels append, and only d8 shows it.
            if (resultDataTemp1[6] == adr0)
            {
                if (resultDataTemp1[11] == 0x01) btIn1.BackColor = Color.Red; else btIn1.BackColor = Color.Silver;
                stData = "d1: " + builder + "\r\n";
            }
            else if (resultDataTemp1[6] == adr1)
            {
                if (resultDataTemp1[11] == 0x01) btIn2.BackColor = Color.Red; else btIn2.BackColor = Color.Silver;
                stData = stData + "d2: " + builder + "\r\n";
            }

            else if (resultDataTemp1[6] == adr2)
            {
                if (resultDataTemp1[11] == 0x01) btIn3.BackColor = Color.Red; else btIn3.BackColor = Color.Silver;
                stData = stData + "d3: " + builder + "\r\n";
            }

            else if (resultDataTemp1[6] == adr3)
            {
                if (resultDataTemp1[11] == 0x01) btIn4.BackColor = Color.Red; else btIn4.BackColor = Color.Silver;
                stData = stData + "d4: " + builder + "\r\n";
            }

            else if (resultDataTemp1[6] == adr4)
            {
                if (resultDataTemp1[11] == 0x01) btIn5.BackColor = Color.Red; else btIn5.BackColor = Color.Silver;
                stData = stData + "d5: " + builder + "\r\n";
            }

            else if (resultDataTemp1[6] == adr5)
            {
                if (resultDataTemp1[11] == 0x01) btIn6.BackColor = Color.Red; else btIn6.BackColor = Color.Silver;
                stData = stData + "d6: " + builder + "\r\n";
            }

            else if (resultDataTemp1[6] == adr6)
            {
                if (resultDataTemp1[11] == 0x01) btIn7.BackColor = Color.Red; else btIn7.BackColor = Color.Silver;
                stData = stData + "d7: " + builder + "\r\n";
            }

            else if (resultDataTemp1[6] == adr7)
            {
                if (resultDataTemp1[11] == 0x01) btIn8.BackColor = Color.Red; else btIn8.BackColor = Color.Silver;
                stData = stData + "d8: " + builder;
                txtData.Text = stData;
            }
            // With lines for all eight channels present, notScan is held at 2000, so the window no
            // longer slides or steps on misses.
            if (stData.IndexOf("d1")>-1 && stData.IndexOf("d2") > -1 && stData.IndexOf("d3") > -1 && stData.IndexOf("d4") > -1 && stData.IndexOf("d5") > -1 && stData.IndexOf("d6") > -1 && stData.IndexOf("d7") > -1 && stData.IndexOf("d8") > -1)
                notScan = 2000;
            if (!enterAdr) SetAdr();
        }


        /// <summary>
        /// Called for each poll. Each call returns at most one frame, except relay writes, which
        /// send one frame per selected channel.
        /// </summary>
        public override List<byte[]> GetData()
        {
            List<byte[]> list = new List<byte[]>();
            Modbus modbus = new Modbus();
            switch (numR)
            {
                case 0:
                    // Handout alternates: an odd count sends a 4-register write at register 0x1E
                    // carrying setAdr, and an even count reads the 20-byte block from adr to
                    // confirm it.
                    if (setAdr != 0)
                    {
                        count++;
                        if (count % 2 == 1 && setAdr != adr0 + 8)
                            list.Add(modbus.getFirmCommand(16, new byte[] { 0x00, 0x1E, 0x00, 0x04, 0x08, 0x01, setAdr, 0xAA, 0xCC, 0x03, 0x00, 0x01, 0x00 }));

                        else if (count % 2 == 0 && setAdr != adr0 + 8)
                            list.Add(modbus.getFirmCommand(3, sendData20, adr));

                        // Ends after eight addresses: with adr0 20, confirming 27 makes setAdr 28
                        // = 20 + 8. Clearing enterAdr lets the next 20-byte reply rebuild the
                        // window.
                        if (setAdr == adr0 + 8)
                        {
                            count = 0;
                            setAdr = 0;
                            adr = adr0;
                            enterAdr = false;
                        }
                    }
                    else if (write)
                    {
                        // Sends one single-register write to register 5 per selected channel;
                        // onOff 1 gives value bytes 0x01 0x00. adrR is kept, so the same channels
                        // stay selected.
                        for (int i = 0; i < adrR.Length; i++)
                        {
                            if (adrR[i] == 0) { }
                            else list.Add(modbus.getFirmCommand(16, new byte[] { 0x00, 0x05, 0x00, 0x01, 0x02, onOff, 0x00 }, adrR[i]));
                        }
                        // Cleared so the writes go out once per button press.
                        write = false;
                    }
                    else if (list.Count == 0)
                    {
                        SetNextAdr();

                        // A reply with 20 data bytes is 3 + 20 + 2 = 25 bytes long, so the next
                        // request asks for registers 10..17. A 16-byte reply is 21 bytes, so the
                        // next asks for 0..9; an empty resultData starts with the 20-byte read.
                        byte[] buf = resultData.Length < 25 ? modbus.getFirmCommand(3, sendData20, adr) : modbus.getFirmCommand(3, sendData16, adr);
                        list.Add(buf);
                    }
                    break;
                // Each call moves adr one step round the window and writes checkBoxDef as 0 or 1
                // to register 10 of that address.
                case 1:
                    count++;
                    adr = adr < adr7 ? ++adr : adr0;
                    byte defState = checkBoxDef.Checked ? (byte)1 : (byte)0;
                    list.Add(modbus.getFirmCommand(16, new byte[] { 0, 0x0A, 0, 1, 2, 0, defState }, adr));
                    // From count 0 the ninth call returns to normal polling, so all eight
                    // addresses get the write at least once; a count above 11 restarts at 0.
                    if (count > 11)
                        count = 0;
                    else
                if (count == 9)
                    {
                        count = 0;
                        numR = 0;
                    }
             
                    break;
            }
            return list;
        }

        /// <summary>
        /// Toggles handout. Starting takes the first address from numericUpDownNextAdr (1..241).
        /// Cancelling puts adr0 back to adr1 - 1 once SetAdr has run.
        /// </summary>
        private void btSetAdr_Click(object sender, EventArgs e)
        {
            if (setAdr == 0)
            {
                setAdr = (byte)numericUpDownNextAdr.Value;
                // adr follows so the confirming reads go to the address being assigned.
                adr0 = adr = setAdr;
                btSetAdr.Text = "Отмена";
            }
            else if (setAdr != 0)
            {
                setAdr = 0;
                // If SetAdr has not run yet, the start chosen for distribution stays.
                if (adr1 != 0)
                    adr0 = (byte)(adr1 - 1);
                adr = adr0;
                // Resetting count stops DecodeData treating replies as handout confirmations.
                count = 0;
                btSetAdr.Text = "Раздать адреса";
            }
        }


        void btOnR3_Click(object sender, EventArgs e)
        {
            onOff = 0x01;
            WriteR();
        }

        private void btOffR3_Click(object sender, EventArgs e)
        {
            onOff = 0x00;
            WriteR();
        }

        /// <summary>
        /// With no channel selected, relay number 1..8 from numericUpDownR picks adr0..adr7 and
        /// stores it in adrR[0]. That entry stays until К1's toggle clears it, so later presses
        /// reuse it; the frames go out on the next GetData call.
        /// </summary>
        void WriteR()
        {
            if( adrR.Sum(x=>x)==0)
            {
                switch((int)numericUpDownR.Value)
                {
                    case 0x01: adrR[0] = adr0;break;
                    case 0x02: adrR[0] = adr1; break;
                    case 0x03: adrR[0] = adr2; break;
                    case 0x04: adrR[0] = adr3; break;
                    case 0x05: adrR[0] = adr4; break;
                    case 0x06: adrR[0] = adr5; break;
                    case 0x07: adrR[0] = adr6; break;
                    case 0x08: adrR[0] = adr7; break;
                }
            }
            write = true;
        }

        private void ControlBUR_Load(object sender, EventArgs e)
        {
            // Right-clicking the picture opens the help menu.
            pictureBox1.ContextMenuStrip = contextMenuStripConfig;
            help.SetToolTip(pictureBox1, "Блок управления реле БУР-8");
        }

        private void readConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
        
        }

        private void writeConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
    
           
        }
        public event EventHandler StartFormHelp;
        private void справкаToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Subscribers are told first; the modal help dialog then blocks until it is closed.
            if (StartFormHelp != null) StartFormHelp(this, EventArgs.Empty);

            helpForm = new FormDip(TypeDev.bur);
            helpForm.ShowDialog();
        }

        private void btDefault_Click(object sender, EventArgs e)
        {
            // Clicking while the default-state write runs cancels it; GetData also sets numR back
            // to 0 itself.
            if (numR != 1)
                numR = 1;
            else numR = 0;
        }
    }
}
