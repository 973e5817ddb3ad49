/*
 * Drives a serial-port polling session whose behavior depends on the Master mode chosen at
 * construction: searching an address range for devices, cyclic polling of configured devices,
 * writing addresses, sending one configuration frame, or only reading traffic. SendCommand opens
 * App.SPort and loops until Cancel is set. On each pass, GetData builds the frames for the mode,
 * WriteEndReadPort writes them, then waits for and collects a reply, CrcV2 reports the frames
 * through ProcessChenged, and the reply bytes are handed to ProcessData. The address and
 * round-robin index fields carry state from one pass to the next, while StartAdr and StopAdr are
 * static and shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Threading;

namespace ScadaProj
{
    class Send : ISend
    {
        public event Action<string> ProcessChenged;
        public event Action<byte[]> ProcessData;
        public event Action<bool> WorkCompleted;

        private List<IControlAddDevice> AddDevice;
        /// <summary>
        /// Round-robin position in AddDevice or listRun. In WriteAdr it is a pass counter whose
        /// parity picks a read or a write frame.
        /// </summary>
        private int indexScanDevice = 0;
        private IAddDeviceConfig devWrite;
        private bool cancelled = false;
        /// <summary>
        /// Search range for FindDev, shared by all instances; it starts as 1 to 250.
        /// </summary>
        private static byte startAdr = 1, stopAdr = 250;
        private Modbus mod = default(Modbus);
        private Device Device;
        private byte adr, countAdr;
        /// <summary>
        /// Reply bytes of the current pass. They are reset to empty at the start of each pass, and
        /// in some modes preset to the polled address so a pass without a reply still names the
        /// device.
        /// </summary>
        private byte[] dataFromPort;
        private readonly SerialPort serialPort;
        private readonly Master master;
        private Stopwatch myStopwatch = new Stopwatch();
        private List<ScadaObjDev> listRun;
        /// <summary>
        /// Loop flag checked after each pass of SendCommand; the error handlers set it before
        /// raising WorkCompleted.
        /// </summary>
        public bool Cancel { get { return cancelled; } set { cancelled = true; } }
        /// <summary>
        /// Current search or write address. Assigning 0 or 255 is ignored and keeps the previous
        /// value.
        /// </summary>
        public byte Adr
        {
            get { return adr; }
            set
            {
                if (value > 0 && value < 255) adr = value;
            }
        }
        /// <summary>
        /// WriteAdr: the number of devices that get addresses, 1 to CountAdr.
        /// </summary>
        public byte CountAdr { set { countAdr = value; } }
        /// <summary>
        /// Mode value cast through byte, so it is the enum's numeric value.
        /// </summary>
        public int GetMaster { get { return (byte)master; } }
        public string[] FindDevice { get { return Device.GetArrayDev; } }
        public static byte StartAdr
        {
            get { return startAdr; }
            set
            {
                if (value > 0 && value < 255) startAdr = value;
            }
        }
        /// <summary>
        /// Out-of-range values, or values not above StartAdr, become StartAdr + 1. For example,
        /// with StartAdr 10, assigning 5 gives 11, so StartAdr should be set first.
        /// </summary>
        public static byte StopAdr
        {
            get { return stopAdr; }
            set
            {
                if (value > 0 && value < 255 && StartAdr < value) stopAdr = value;
                else stopAdr = (byte)(StartAdr + 1);
            }
        }
        /// <summary>
        /// scada
        /// </summary>
        /// <param Dev name="Device"></param>
        public Send(Master master, List<ScadaObjDev> listRun) : this(master, null, null, null, listRun) { }
        /// <summary>
        /// FindDev
        /// </summary>
        /// <param Dev name="Device"></param>
        public Send(Master master, Device Device) : this(master, Device, null, null, null) { }
        /// <summary>
        /// write dev
        /// </summary>
        /// <param Dev name="Device"></param>
        public Send(Master master, IAddDeviceConfig devWrite) : this(master, null, devWrite, null, null) { }
        /// <summary>
        /// run
        /// </summary>
        /// <param name="master"></param>
        /// <param name="AddDevice"></param>
        public Send(Master master, List<IControlAddDevice> AddDevice, Device Device) : this(master, Device, null, AddDevice, null) { }
        /// <summary>
        /// Each public overload fills only the input its mode needs and passes null for the rest.
        /// The port is read from App.SPort here, so it must be assigned before a Send is built.
        /// </summary>
        public Send(Master master, Device Device, IAddDeviceConfig devWrite, List<IControlAddDevice> AddDevice, List<ScadaObjDev> listRun)
        {
            this.AddDevice = AddDevice;
            this.master = master;
            this.devWrite = devWrite;
            this.Device = Device;
            this.serialPort = App.SPort;
            this.listRun = listRun;
        }
        /// <summary>
        /// Runs the whole session on the calling thread until Cancel is set. ProcessChenged,
        /// ProcessData and WorkCompleted are invoked without a null check, so handlers must be
        /// attached before this call.
        /// </summary>
        public void SendCommand()
        {
            try
            {
                // PortOpen has already reported the reason and raised WorkCompleted when it
                // returns false.
                if (!PortOpen()) return;
                do
                {
                    // A fresh empty buffer keeps a reply from an earlier pass from being handed on
                    // again.
                    dataFromPort = new byte[0];
                    WriteEndReadPort(); //send
                    ProcessData(dataFromPort);

                } while (!Cancel);
                serialPort.Close();
                serialPort.Dispose();
                // The closing message differs by mode; FindDev's message carries a listBox prefix
                // like the other FindDev notifications.
                ProcessChenged(master == Master.FindDev ? "listBox_Port is closed..._" : "Port is closed..._");
            }
            catch (InvalidOperationException ex) { ProcessChenged("ERROR: " + ex.Message); WorkCompleted(Cancel = true); }
            catch (UnauthorizedAccessException ex) { ProcessChenged("ERROR: " + ex.Message); WorkCompleted(Cancel = true); }
            catch (System.IO.IOException ex) { ProcessChenged("ERROR: " + ex.Message); WorkCompleted(Cancel = true); }
            catch (NullReferenceException ex) { ProcessChenged("ERROR: " + ex.Message); WorkCompleted(Cancel = true); }
            catch (Exception ex) { ProcessChenged("ERROR: " + ex.Message); WorkCompleted(Cancel = true); }
            // Reached after a normal end or after any caught error; the port is closed again if it
            // is still open.
            Thread.Sleep(100);
            try { if (serialPort.IsOpen) serialPort.Close(); } catch (Exception ex) { ProcessChenged("ERROR: " + ex.Message); WorkCompleted(Cancel = true); }
        }
        /// <summary>
        /// Returns true only when this call opened the port. A port that is already open is
        /// reported, closed if possible and treated as a failure, so a session never shares an open
        /// port.
        /// </summary>
        private bool PortOpen()
        {
            bool open = false;
            if (serialPort.IsOpen)
            {
                ProcessChenged(serialPort.PortName + " ERROR: порт уже открыт");
                try { serialPort.Close(); } catch (Exception ex) { ProcessChenged(serialPort.PortName + " ERROR: невозможно закрыть порт " + ex.Message); }
                WorkCompleted(Cancel);
            }
            else
            {
                try { serialPort.Open(); open = true; }
                catch (UnauthorizedAccessException ex)
                {
                    ProcessChenged(serialPort.PortName + " ERROR: порт уже используется " + ex.Message);
                    WorkCompleted(Cancel);
                    serialPort.Dispose();
                }
                catch (Exception ex)
                {
                    ProcessChenged("ERROR: невозможно открыть " + serialPort.PortName + " порт: " + ex.Message);
                    WorkCompleted(Cancel);
                }
            }
            return open;
        }
        /// <summary>
        /// work sapsan
        /// </summary>
        private void WriteEndReadPort()
        {
            // Frames for this pass. An empty list, which Read always returns, skips sending and
            // only collects bytes already waiting.
            List<byte[]> data = GetData();
            int n;
            if (data.Count > 0)
                switch (master)
                {
                    case Master.FindDev:
                        // Each round writes every frame and sleeps 30 ms. There is at least one
                        // round and at most App.CountSend, and rounds stop as soon as any byte is
                        // waiting.
                        n = 0;
                        do
                        {
                            for (int j = 0; j < data.Count; j++)
                            {
                                serialPort.Write(data[j], 0, data[j].Length);
                                ProcessChenged("crc->" + CommonTools.GetStr(data[j]));
                            }

                            n++;
                            Thread.Sleep(30); //iter pause
                        } while (n < App.CountSend && serialPort.BytesToRead < 1);
                        break;
                    case Master.Run: //++
                        // For a function 3 request, the address byte is preset so that ProcessData
                        // still receives the polled address when nothing answers.
                        if (data[0][1] == 3)
                            dataFromPort = new byte[] { data[0][0] };
                        // Starting at -1 gives up to App.CountSend + 1 rounds, stopping once bytes
                        // are waiting. After each frame it polls up to 30 times at 30 ms, so a
                        // silent device can cost about 900 ms per frame per round.
                        for (int iter = -1; iter < App.CountSend && serialPort.BytesToRead < 1; iter++)
                        {
                            for (int j = 0; j < data.Count; j++)
                            {
                                serialPort.Write(data[j], 0, data[j].Length);
                                ProcessChenged("crc->" + CommonTools.GetStr(data[j]));
                                n = 0;
                                do
                                {
                                    n++;
                                    Thread.Sleep(30);
                                } while (n < 30 && serialPort.BytesToRead < 1);
                            }
                        }
                        break;
                    // Same scheme as Run, but with a 10 ms poll step, so the wait per frame is
                    // about 300 ms.
                    case Master.Scada://++
                        if (data[0][1] == 3) dataFromPort = new byte[] { data[0][0] };
                        for (int iter = -1; iter < App.CountSend && serialPort.BytesToRead < 1; iter++)
                        {
                            for (int j = 0; j < data.Count; j++)
                            {
                                serialPort.Write(data[j], 0, data[j].Length);
                                ProcessChenged("crc->" + CommonTools.GetStr(data[j]));
                                n = 0;
                                do
                                {
                                    n++;
                                    Thread.Sleep(10);
                                } while (n < 30 && serialPort.BytesToRead < 1);
                            }
                        }
                        break;
                    case Master.ConfigDev: // send firm cmd,many iter
                    case Master.WriteAdr:
                        // Only the first frame is written, although every frame is logged. The
                        // address byte is preset, so a reply longer than one byte is what
                        // WriteEndReadPort later counts as an answer.
                        dataFromPort = new byte[] { data[0][0] };
                        for (int iter = -1; iter < App.CountSend; iter++)
                        {
                            serialPort.Write(data[0], 0, data[0].Length);
                            for (int j = 0; j < data.Count; j++)
                                ProcessChenged("crc->" + CommonTools.GetStr(data[j]));
                            n = 0;
                            do
                            {
                                n++;
                                Thread.Sleep(10);
                            } while (n < App.CountSend && serialPort.BytesToRead < 1);
                            if (serialPort.BytesToRead > 0)
                            {
                                break;
                            }

                            Thread.Sleep(15);
                        }
                        break;
                    case Master.Read:
                        break;
                }
            // Collects a reply that may arrive in pieces.
            if (serialPort.BytesToRead > 0) //read bytes
            {
                int counterBytes = serialPort.BytesToRead;
                List<byte> temp = new List<byte>();
                // Up to 10 steps of 10 ms. While the waiting count keeps growing, it only records
                // the count and waits again, except on the last step. For example, 3 bytes then 8
                // bytes at the next step means another wait before reading.
                for (int wait = 0; wait < 10; wait++)
                {
                    Thread.Sleep(10);
                    if (counterBytes < serialPort.BytesToRead && wait < 9)
                    {
                        counterBytes = serialPort.BytesToRead;
                        continue;
                    }
                    // Ends once more than 4 bytes have been gathered and nothing more is waiting.
                    if (temp.Count > 4 && serialPort.BytesToRead == 0) break;
                    if (serialPort.BytesToRead > 0)
                    {
                        dataFromPort = new byte[serialPort.BytesToRead];
                        serialPort.Read(dataFromPort, 0, dataFromPort.Length);
                        foreach (var t in dataFromPort)
                            temp.Add(t);
                    }
                }

                // All pieces are joined into one reply, replacing any preset address byte.
                dataFromPort = temp.ToArray();
                CrcV2(dataFromPort);
            }

            // In FindDev every pass is evaluated whether or not a reply came, so DetectDevice can
            // also drop a device. In WriteAdr the address moves on only after more than one byte
            // was received, and the session ends once the device at CountAdr has answered.
            if (master == Master.FindDev)
                DetectDevice(); //обработка данных при поиски
            else if (master == Master.WriteAdr && dataFromPort.Length > 1 && adr++ == countAdr)
                Cancel = true;
        }
        /// <summary>
        /// Splits dataFromPort into frames with CommonTools.ParseModbus in every mode and reports
        /// each one with its CRC result. In Read mode it also adds a device label and a description
        /// of the frame.
        /// </summary>
        private void Crc()
        {
            List<byte[]> temp = CommonTools.ParseModbus(dataFromPort);
            for (int i = 0; temp != null && i < temp.Count; i++)
            {
                switch (master)
                {
                    case Master.FindDev:
                    case Master.Run:
                    case Master.ConfigDev:
                        if (!CommonTools.GetCrc(temp[i]))
                            ProcessChenged("crcError<-" + CommonTools.GetStr(temp[i])); //local
                        else
                            ProcessChenged("crc<-" + CommonTools.GetStr(temp[i])); //local
                        break;
                    case Master.Read:
                        if (temp[i] != null && temp[i].Length != 0)
                        {
                            string cmd = "";
                            string cmd1 = ""; //local
                            if (temp[i].Length > 10)
                            {
                                switch (temp[i][10]) //type dev
                                {
                                    case 1: cmd1 = "(Сигнализатор CH) "; break; //local
                                    case 4: cmd1 = "(Сигнализатор СО) "; break; //local
                                    case 5: cmd1 = "(ПД-Е) "; break; //local
                                    case 7: case 10: case 11: cmd1 = "(Блок связи) "; break; //local
                                    case 8: cmd1 = "(БУР) "; break; //local
                                    case 9: cmd1 = "(БРВ) "; break; //local
                                    case 12: cmd1 = "(БСУ-КЕ) "; break; //local
                                }
                            }
                            if (temp[i].Length > 2 && temp[i][1] == 3 && temp[i][2] != 0) cmd = " отправка данных ведущему, устройством " + cmd1 + "с адресом - " + temp[i][0];
                            else if (temp[i].Length > 2 && temp[i][1] == 3 && temp[i][2] == 0) cmd = " запрос данных ведущим, у устройства с адресом - " + temp[i][0];
                            else if (temp[i].Length > 10 && temp[i][1] == 16 && temp[i][0] == 0 && temp[i][9] == 170) cmd = " запись данных, в устройство с адресом - " + temp[i][8];
                            if (!CommonTools.GetCrc(temp[i])) ProcessChenged("crcError<-" + CommonTools.GetStr(temp[i]) + cmd); //local
                            else
                                ProcessChenged("crc<-" + CommonTools.GetStr(temp[i]) + cmd); //local
                        }
                        break;
                }

            }
        }
        /// <summary>
        /// Reports received bytes through ProcessChenged as crc&lt;- or crcError&lt;- according to
        /// CommonTools.GetCrc. FindDev, Run and ConfigDev treat the whole buffer as one frame, and
        /// Read splits it into frames. In other modes the list stays empty and nothing is reported.
        /// </summary>
        private void CrcV2(byte[] temp)
        {
            List<byte[]> dataTemp = new List<byte[]>();
            switch (master)
            {
                case Master.FindDev:
                case Master.Run:
                case Master.ConfigDev:
                    dataTemp.Add(temp);
                    break;
                case Master.Read:
                    dataTemp = CommonTools.ParseModbus(dataFromPort);
                    break;
            }
            for (int i = 0; dataTemp != null && i < dataTemp.Count; i++)
            {
                switch (master)
                {
                    case Master.FindDev:
                    case Master.Run:
                    case Master.ConfigDev:
                        if (!CommonTools.GetCrc(dataTemp[i]))
                            ProcessChenged("crcError<-" + CommonTools.GetStr(dataTemp[i])); //local
                        else
                            ProcessChenged("crc<-" + CommonTools.GetStr(dataTemp[i])); //local
                        break;
                    case Master.Read:
                        if (dataTemp[i] != null && dataTemp[i].Length != 0)
                        {
                            string cmd = "";
                            string cmd1 = ""; //local
                            // Byte 10 selects the device label only when the frame is longer than
                            // 10 bytes; unknown values leave the label empty.
                            if (dataTemp[i].Length > 10)
                            {
                                switch (dataTemp[i][10]) //type dev
                                {
                                    case 1:
                                        // For types 1 and 4, byte 8 equal to 4 switches the label
                                        // to the gas-analyzer variant.
                                        if (dataTemp[i][8] == 4)
                                            cmd1 = "(Газоанализатор CH) ";
                                        else
                                            cmd1 = "(Сигнализатор CH) ";
                                        break; //local
                                    case 4:
                                        if (dataTemp[i][8] == 4)
                                            cmd1 = "(Газоанализатор СО) ";
                                        else
                                            cmd1 = "(Сигнализатор СО) ";
                                        break; //local
                                    case 5: cmd1 = "(ПД-Е) "; break; //local
                                    case 7:
                                    case 10:
                                    case 11: cmd1 = "(Блок связи) "; break; //local
                                    case 8: cmd1 = "(БУР) "; break; //local
                                    case 9: cmd1 = "(БРВ) "; break; //local
                                    case 12: cmd1 = "(БСУ-КЕ) "; break; //local
                                }
                            }
                            // A function 3 frame with a nonzero byte 2 is described as a reply
                            // with data from the address in byte 0, and with byte 2 zero as a
                            // request to that address. A function 16 frame to address 0 with byte
                            // 9 equal to 170 is described as a write to the address in byte 8.
                            if (dataTemp[i].Length > 2 && dataTemp[i][1] == 3 && dataTemp[i][2] != 0) cmd =
                                    " отправка данных ведущему, устройством " + cmd1 + "с адресом - " + dataTemp[i][0];
                            else if (dataTemp[i].Length > 2 && dataTemp[i][1] == 3 && dataTemp[i][2] == 0) cmd =
                                    " запрос данных ведущим, у устройства с адресом - " + dataTemp[i][0];
                            else if (dataTemp[i].Length > 10 && dataTemp[i][1] == 16 && dataTemp[i][0] == 0 && dataTemp[i][9] == 170) cmd
                                    = " запись данных, в устройство с адресом - " + dataTemp[i][8];
                            if (!CommonTools.GetCrc(dataTemp[i])) ProcessChenged("crcError<-" + CommonTools.GetStr(dataTemp[i]) + cmd); //local
                            else ProcessChenged("crc<-" + CommonTools.GetStr(dataTemp[i]) + cmd); //local
                        }
                        break;
                }

            }
        }
        /// <summary>
        /// Updates the Device list from the reply of one FindDev pass. A reply longer than 10
        /// bytes, with nonzero byte 2 and an address not above StopAdr, adds its device if it is
        /// new. Otherwise, the address just polled may be removed from the list.
        /// </summary>
        private void DetectDevice()
        {

            if (dataFromPort != null && dataFromPort.Length > 10 && dataFromPort[2] != 0 && !(dataFromPort[0] > StopAdr))
            {
                // Bytes 9 and 10 form a 16-bit code; for example, 9 and 1 give 2305, and 0x80 and
                // 1 give 32769.
                int cmd = (dataFromPort[9] << 8) + dataFromPort[10];
                byte adr = dataFromPort[0];
                // The type stays rei when the code matches no case.
                TypeDev type = TypeDev.rei;
                switch (cmd)
                {
                    case 0: //bsu

                        if (dataFromPort[9] == 0 && dataFromPort[10] == 0)
                            type = TypeDev.bsu_ke; //add

                        break;
                    case 1:
                    case 2305:
                    case 32769:
                        // The checks run in order, so the 0x80 prefix wins over byte 8, and byte 8
                        // equal to 4 wins over the 9-prefixed code.
                        if (dataFromPort[9] == 0x80 && dataFromPort[10] == 1)
                            type = TypeDev.chLoRa;
                        else if (dataFromPort[9] != 0x80 && dataFromPort[8] == 4)
                            type = TypeDev.chAnalize;
                        else if (dataFromPort[9] == 9 && dataFromPort[10] == 1)
                            type = TypeDev.chAnalize;
                        else
                            type = TypeDev.ch;
                        break; //ch add
                    case 4:
                    case 2308:
                    case 32772:
                        if (dataFromPort[9] == 0x80 && dataFromPort[10] == 4)
                            type = TypeDev.coLoRa;
                        else if (dataFromPort[9] != 0x80 && dataFromPort[8] == 4)
                            type = TypeDev.coAnalize;
                        else if (dataFromPort[9] == 9 && dataFromPort[10] == 4)
                            type = TypeDev.coAnalize;
                        else
                            type = TypeDev.co;
                        break; // со
                    case 32773:
                        type = TypeDev.pdeLoRa;
                        break;
                    case 5:
                        type = TypeDev.pd_e;
                        break; // пд
                    case 7:
                        type = TypeDev.bsLl;
                        break; // bs ll
                    case 8:
                        type = TypeDev.bur;
                        break; // БУР
                    case 9:
                        type = TypeDev.brv;
                        break; // БРВ
                    case 10:
                        type = TypeDev.bsLl;
                        break; // bs ll
                    case 11:
                        type = TypeDev.bsHl;
                        break; // bs hl
                    case 12:
                        type = TypeDev.bsu_ke;
                        break; // bsu 
                }
                // Only an address and type pair not already listed is added, and only then is the
                // list refresh signalled.
                if (!Device.FindDev(adr, type))
                {
                    Device.Add(adr, type);
                    ProcessChenged("listBox");
                }
            }
            else if (Device != null && Device.Count > 0)
            {
                // Here adr is the field, which GetData has already advanced, so adr - 1 is the
                // address polled on this pass.
                if (Device.NotFind((byte)(adr - 1))) ProcessChenged("listBox");
            }
        }
        /// <summary>
        /// Called before each Run or Scada pass to space the passes. The sleep is App.TimePause
        /// minus the stopwatch's elapsed milliseconds, and none when that is zero or negative.
        /// </summary>
        private void DiagnosticsTime()
        {
            if (myStopwatch.IsRunning)
            {
                myStopwatch.Reset();
                myStopwatch.Start();
            }
            else
            {
                myStopwatch.Stop();
                int t = (int)myStopwatch.ElapsedMilliseconds;
                int sleep = App.TimePause - t;
                if (sleep > 0) Thread.Sleep(sleep);
            }
        }
        /// <summary>
        /// Builds this pass's frames for the current mode. Read returns an empty list, as do Run
        /// and Scada when their device list is null.
        /// </summary>
        private List<byte[]> GetData()
        {
            List<byte[]> ret = new List<byte[]>();
            switch (master)
            {
                case Master.FindDev:
                    // Wraps the search. With the range 1 to 250, the pass after address 250 has
                    // moved adr to 251, and the next pass resets it to StartAdr.
                    if (Adr == (byte)(StopAdr + 1)) Adr = StartAdr;
                    ret.Add(mod.getFirmCommand(3, new byte[] { 0, 0, 0, 10 }, adr)); //send start cmd
                    Adr++;
                    break;
                case Master.Run:
                    if (AddDevice != null)
                    {
                        DiagnosticsTime();
                        // The index advances before use and wraps after the last entry. With 3
                        // entries, starting from 0, the order is 1, 2, 0, 1 and so on.
                        indexScanDevice = (AddDevice.Count - 1 > indexScanDevice) ? indexScanDevice + 1 : 0;
                        ret = AddDevice[indexScanDevice].GetData(); //for paralell
                    }
                    break;
                case Master.Scada:
                    if (listRun != null)
                    {
                        DiagnosticsTime();
                        indexScanDevice = (listRun.Count - 1 > indexScanDevice) ? indexScanDevice + 1 : 0;
                        ret = listRun[indexScanDevice].GetData; //for paralell
                    }
                    break;
                case Master.Read:
                    break;
                case Master.WriteAdr:
                    // Address 0 is moved to 1. Passes alternate: an even one reads one register
                    // at register 3 from adr, an odd one is the function 16 write to address 0
                    // carrying adr after 0xAA.
                    if (adr == 0) adr = 1;
                    byte[] temp = new byte[] { 0x00, 0x1E, 0x00, 4, 8, 0X00, adr, 0xAA, 0xCC, 3, 00, 00, 00 };
                    byte[] temp1 = ((indexScanDevice++ % 2 == 1) ? mod.getFirmCommand(16, temp, 0) : mod.getFirmCommand(3, new byte[] { 0, 3, 0, 1 }, adr));
                    ret.Add(temp1);
                    break;
                case Master.ConfigDev:
                    if (devWrite != null)
                    {
                        // ConfigDev sends the single frame the config object supplies, and repeats
                        // it on every pass until cancelled.
                        ret.Add(devWrite.GetData);
                    }
                    break;
            }
            return ret;
        }
    }
}
