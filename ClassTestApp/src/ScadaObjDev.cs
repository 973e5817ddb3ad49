/*
 * Models one SCADA screen element or field device and, being also a dictionary keyed by Guid, the
 * tree of child elements under it, each made by Add with a fresh Guid stored in its MyId. For
 * BsuKe and Bur devices, GetData builds the Modbus request frames to send and DecodeData takes
 * each reply: it checks the CRC, updates a link-quality window, parses status and, for BsuKe,
 * decodes up to three event records into LogList and EventTable. The command field and the
 * NumEvent setter tie the two together: decoding can queue an event-index write, which the next
 * GetData read sends once before status polling resumes. NewEvent tells listeners that events
 * arrived and, when given another device's EventDev, updates this object's contact, valve, link
 * and fire flags from records addressed to its Adr. A separate WebVega client relays socket
 * console text and received data through its own events.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ClassTestApp
{
    /// <summary>
    /// Contract for objects placed on a SCADA form: size and position, form links, bus address, raw
    /// request and reply data and the last decoded event; ScadaObjDev implements it.
    /// </summary>
    interface IScadaObj 
    {
        /// <summary>
        /// Raised when GetData is read; in ScadaObjDev it fires before the request frames are
        /// rebuilt.
        /// </summary>
        event EventHandler EventGetData;

        /// <summary>
        /// Request frames to send to the device; in ScadaObjDev reading this rebuilds them, so a
        /// read has side effects.
        /// </summary>
        List<byte[]> GetData { get; set; }
        Size Size { get; set; }
        Point Location { get; set; }
        Guid FormId { get; set; }
        Guid IdGoForm { get; set; }
        string NameGoForm { get; set; }
        Guid IdInDev { get; set; }
        string NameInDev { get; set; }
        String Name { get; set; }
        byte Adr { get; set; }
        bool Enabled { get; set; }
        bool Crash { get; set; }
        byte[] DataBytes { get; set; }
        EventDev DataEvent { get; set; }
    }

     /// <summary>
     /// Each instance is both an element and a container of child elements keyed by Guid; children
     /// made through Add get that key in MyId.
     /// </summary>
     [Serializable]
    public class ScadaObjDev : Dictionary<Guid, ScadaObjDev>, IScadaObj, ISerializable
    {
        #region Фидлы

        /// <summary>
        /// Created by the first ConnectWebVega call and reused afterwards, so its two event
        /// handlers are attached only once.
        /// </summary>
        private ApiWebVega WebVega;

        /// <summary>
        /// Device kind; selects the branch taken in GetData, DecodeData and NewEvent.
        /// </summary>
        private TypeObjScada typeDevice;
        private Size size;
        private Point location;
        private Guid formId;
        private Guid idGoForm;
        private Guid idInDev;
        private string nameGoForm;
        private string nameInDev;
        private string name;
        private int slave;

        /// <summary>
        /// Journal fed by AddRowEventTable; while null no rows are written, and once set it must
        /// hold the columns named there.
        /// </summary>
        private DataTable eventTable;
        private DateTime dtBsuKe;
        /// <summary>
        /// Next BsuKe request: 0 polls status, 5 sends one event-index write and then falls back to
        /// 0; any other value makes GetDataBsuKe return an empty list.
        /// </summary>
        private int command = 0;
        private int flag;
        /// <summary>
        /// Newest event number reported by the device, read from bytes 13 to 16 of each full reply.
        /// </summary>
        private UInt32 countEvent;
        private bool dataControl;
        /// <summary>
        /// Event number being read; WriteIndexEvent moves it toward countEvent by at most 3 per
        /// request.
        /// </summary>
        private UInt32 numEvent;

        /// <summary>
        /// Count of CRC failures, put back to 0 once it has reached 1000.
        /// </summary>
        private int errorCrc = 0;
        private bool errorCrcBool = false;
        private string stData = "";
     

        private Guid myId;
        private ScadaObjDev myInData;


        /// <summary>
        /// Window of the last 100 link results pushed by ReadNum, 1 for a good reply and 0 for a
        /// bad or short one, starting from the buffer ArrayTools.Fill returns; Res holds its sum.
        /// </summary>
        protected byte[] read = ArrayTools.Fill(new byte[100], 1);
        private LogEvent logList = new LogEvent();
        private int countSlave;
        private int res = 0;

        private byte adr;
        private bool enabled;
        private byte[] dataBytes;

        public ListUserText ListUserTextBsu = new ListUserText();
        private List<byte[]> getData;
        private EventDev dataEvent;
        private EventDev dataEventSlave;
        /// <summary>
        /// Body of the BsuKe status read: start register 0 and 29 (0x1D) registers, each as two
        /// big-endian bytes.
        /// </summary>
        private readonly byte[] sendData = { 0x00, 0x00, 0x00, 0x1D };
        /// <summary>
        /// Set by the NumEvent setter; while true, DecodeEvent logs records even if the log already
        /// holds an equal or higher number.
        /// </summary>
        private bool readEvent = false;
        /// <summary>
        /// Incremented once per logged event; nothing in this class resets it.
        /// </summary>
        private int newEventCount = 0;

        //контакты
        private bool threshold1 = false;
        /// <summary>
        /// Contact and threshold states that ThisEvent sets from another device's event records.
        /// </summary>
        private bool threshold2 = false;
        private bool externalContact = false;
        private bool brvIn = false;

        /// <summary>
        /// Link, valve (0, 1 or 2) and fire states; ThisEvent and ThisEventValve set them from
        /// event codes, and Bur replies set noLink directly.
        /// </summary>
        private bool noLink=false;
        private int statusValve = 0;
        private bool fireAlert = false;
        private byte statusR=0;
        /// <summary>
        /// When true, the next GetDataBur sends a write of OnOff instead of a read and then clears
        /// this flag.
        /// </summary>
        private bool wrireR = false;
        private byte onOff = 0;
        private bool systemError = false;
        private string systemErrorText = "";
        /// <summary>
        /// While false, DecodeData parses the device clock from each full BsuKe reply.
        /// </summary>
        private bool edit = false;
        private bool inOutData = false;


        //пожарка
        private bool crash = false;

        //БСУк
        private bool valveForTheBsuke = false;
        /// <summary>
        /// Turned on by the TypeDevice setter for BsuKe; nothing in this class turns it off.
        /// </summary>
        private bool lightView = false;
        private bool alertFireBsuKe = false;
        private bool alertBreakingBsuKe = false;
        private string userTextOn = "";
        private string userTextOff = "";

        //подключение вебвега
        private string devEui = "";
        private string gatewayId = "";
        private string ip = "";
        private string port = "";
        private string login = "";
        private string pass = "";

        




        /// <summary>
        /// Cleared by the first BsuKe reply longer than 4 bytes that passes the CRC test, which
        /// also raises NewEvent once.
        /// </summary>
        public bool ThisStart = true;
        #endregion

        #region Свойства

        public string DevEui
        {
            get { return devEui; }
            set
            {
                devEui = value;
            }
        }

        public string Ip
        {
            get { return ip; }
            set { ip = value; }
        }

        public string Port
        {
            get { return port; }
            set { port = value; }
        }

        public string Login
        {
            get { return login; }
            set { login = value; }
        }

        public string Pass
        {
            get { return pass; }
            set { pass = value; }
        }

        public string GatewayId
        {
            get { return gatewayId; }
            set
            {
                gatewayId = value;
            }
        }

        public string UserTextOn
        {
            get { return userTextOn; }
            set { userTextOn = value; }
        }

        public string UserTextOff
        {
            get { return userTextOff; }
            set { userTextOff = value; }
        }

        public bool LightView
        {
            get { return lightView; }
            set { lightView=value;}
        }

        public bool ValveForTheBsuke
        {
            get { return valveForTheBsuke; }
            set { valveForTheBsuke = value; }
        }

        public DataTable EventTable
        {
            get { return eventTable; }
            set { eventTable = value; }
        }

        public byte StatusR
        {
            get { return statusR; }
            set { statusR = value; }
        }

        public bool WriteR
        {
            get { return wrireR; }
            set { wrireR = value; }
        }

        public byte OnOff
        {
            get { return onOff; }
            set { onOff = value; }
        }

        public bool NoLink
        {
            get { return noLink; }
            set { noLink = value; }
        }

        public int StatusValve
        {
            get { return statusValve; }
            set { statusValve = value; }
        }

        public bool FireAlert
        {
            get { return fireAlert; }
            set { fireAlert = value; }
        }

        public bool Threshold1
        {
            get { return threshold1; }
            set { threshold1 = value; }
        }

        public bool Threshold2
        {
            get { return threshold2; }
            set { threshold2 = value; }
        }

        public bool ExternalContact
        {
            get { return externalContact; }
            set { externalContact = value; }
        }

        public bool BrvIn
        {
            get { return brvIn; }
            set { brvIn = value; }
        }

        public bool SystemError
        {
            get { return systemError; }
            set { systemError = value; }
        }

        public string SystemErrorText
        {
            get { return systemErrorText; }
            set { systemErrorText = value; }
        }

        public int Slave
        {
            get
            {
                return slave;
            }
            set
            {
                slave = value;
            }
        }

        public int Res
        {
            get { return res; }
            set { res = value; }
        }

        public LogEvent LogList
        {
            get { return logList; }
            set { logList = value; }
        }

        public string StData
        {
            get { return stData; }
            set
            {
                stData = value;
            }
        }

        public DateTime DtBsuKe
        {
            get { return dtBsuKe; }
            set { dtBsuKe = value; }
        }

        public bool ErrorCrcBool
        {
            get { return errorCrcBool; }
            set
            {
                errorCrcBool = value;
            }
        }

        public int ErrorCrc
        {
            get { return errorCrc; }
            set
            {
                errorCrc = value;
            }
        }
        
        public int Command
        {
            get { return command; }
            set { command = value; }
        }

        public int NewEventCount
        {
            get { return newEventCount; }
            set { newEventCount = value; }
        }

        public int Flag
        {
            get { return flag; }
            set
            {
                flag = value;
            }
        }

        public bool AlertFireBsuKe
        {
            get { return alertFireBsuKe; }
            set { alertFireBsuKe = value; }
        }

        public bool AlertBreakingBsuKe
        {
            get { return alertBreakingBsuKe; }
            set { alertBreakingBsuKe = value; }
        }

        public bool DataControl
        {
            get { return dataControl; }
            set { dataControl = value; }
        }

        public UInt32 CountEvent
        {
            get { return countEvent; }
            set
            {
                countEvent = value;
            }
        }

        /// <summary>
        /// Assigning through this property, unlike writing numEvent directly, also queues an index
        /// write (command 5) and forces the next DecodeEvent to log all three records; DecodeData
        /// assigns it only while it is still 0.
        /// </summary>
        public UInt32 NumEvent
        {
            get { return numEvent; }
            set
            {
                numEvent = value;
                command = 5;
                readEvent = true;
            }
        }
        
        public Guid MyId
        {
            get
            {
                return myId;
            }
            set
            {
                myId = value;
            }
        }
      
        public ScadaObjDev MyInData
        {
            get { return myInData; }
            set { myInData = value; }
        }

        /// <summary>
        /// Setting BsuKe also switches LightView on; other types leave LightView as it was.
        /// </summary>
        public TypeObjScada TypeDevice
        {
            get { return typeDevice; }
            set
            {
                typeDevice = value;
                if (value == TypeObjScada.BsuKe) LightView = true;
            }
        }


        public Size Size
        {
            get { return size; }
            set { size = value; }
        }

        public Point Location
        {
            get { return location; }
            set
            {
                location = value;
            }
        }

        public Guid FormId
        {
            get { return formId; }
            set
            {
                formId = value;
            }
        }

        public Guid IdGoForm
        {
            get { return idGoForm; }
            set
            {
                idGoForm = value;
            }
        }

        public string NameGoForm
        {
            get { return nameGoForm; }
            set { nameGoForm = value; }
        }

        public Guid IdInDev
        {
            get { return idInDev; }
            set { idInDev = value; }
        }

        public string NameInDev
        {
            get { return nameInDev; }
            set { nameInDev = value; }
        }

        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        public byte Adr
        {
            get { return adr; }
            set
            {
                adr = value;
            }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public bool Crash
        {
            get { return crash; }
            set { crash = value; }
        }

        public byte[] DataBytes
        {
            get { return dataBytes; }
            set { dataBytes = value; }
        }

        public EventDev DataEvent
        {
            get { return dataEvent; }
            set { dataEvent = value; }
        }

        public List<byte[]> GetData
        {
            // EventGetData is raised first; then for BsuKe and Bur getData is replaced through the
            // setter with a fresh list of frames, while for other types the value last assigned is
            // returned unchanged.
            get
            {
                if (EventGetData != null) EventGetData(this, EventArgs.Empty);
                switch (TypeDevice)
                {
                    case TypeObjScada.Text:
                        break;
                    case TypeObjScada.BtForm:
                        break;
                    case TypeObjScada.FormSystem:
                        break;
                    case TypeObjScada.LogEvent:
                        break;
                    case TypeObjScada.BsuKe:
                        GetDataBsuKe();
                        break;
                    case TypeObjScada.BsuE:
                        break;
                    case TypeObjScada.SzCo:
                        break;
                    case TypeObjScada.SzCh:
                        break;
                    case TypeObjScada.SzCoParams:
                        break;
                    case TypeObjScada.SzChParams:
                        break;
                    case TypeObjScada.Valve:
                        break;
                    case TypeObjScada.FireSensor:
                        break;
                    case TypeObjScada.Bur:
                        GetDataBur();
                        break;
                    case TypeObjScada.LoRaWanServer:
                        break;
                    case TypeObjScada.LoRaWanCH:
                        break;
                    case TypeObjScada.LoRaWanCO:
                        break;
                    case TypeObjScada.Rei:
                        break;
                }
                return getData;
            }
            set { getData = value; }
        }

        public bool InOutData
        {
            get { return inOutData; }
            set { inOutData = value; }
        }

        #endregion

        #region События
        public event EventHandler NewEventDev;

        public event EventHandler UpdateByte;

        public event EventHandler EventGetData;

        public event EventHandler<String> EventWebVegaConsole;

        public event EventHandler<RX> EventWebVegaDataRX;

        #endregion

        #region Конструкторы
        /// <summary>
        /// Unlike the other constructors, sets no size, name, type or form.
        /// </summary>
        public ScadaObjDev()
        {
        }

        //Сериализация
        protected ScadaObjDev(SerializationInfo info, StreamingContext context)
        {
        }

        /// <summary>
        /// Together with the serialization constructor, this leaves info untouched, so this pair
        /// neither writes nor restores any field value.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext cotext)
        {
        }


        /// <summary>
        /// Chains down to the five-argument constructor with location (0,0), the default name and
        /// type FormSystem.
        /// </summary>
        public ScadaObjDev(Size size, Guid idForm)
            : this(size, new Point(0, 0), "новое устройство", idForm)
        {
        }

        public ScadaObjDev(Size size, String name, Guid idForm)
            : this(size, new Point(0, 0), name, idForm)
        {
        }

        public ScadaObjDev(Size size, Point location, String name, Guid idForm)
            : this(size, location, name, TypeObjScada.FormSystem, idForm)
        {
        }

        /// <summary>
        /// Assigns through the properties so the TypeDevice setter runs and can enable LightView.
        /// </summary>
        public ScadaObjDev(Size size, Point location, String name, TypeObjScada type, Guid idForm)
        {
            Size = size;
            Location = location;
            Name = name;
            TypeDevice = type;
            FormId = idForm;
        }
        #endregion

        #region Методы

        public void Add(Size size, TypeObjScada type, Guid idForm)
        {
            Add(size, "новое устройство", type, idForm);
        }

        public void Add(Size size, String name, TypeObjScada type, Guid idForm)
        {
            Add(size, new Point(0, 0), name, type, idForm);
        }

        /// <summary>
        /// Creates a child under a new Guid key and stores that key in the child's MyId, so for
        /// children made here the key and MyId agree; BsuKe and Bur children are also marked
        /// InOutData.
        /// </summary>
        public void Add(Size size, Point location, String name, TypeObjScada type, Guid idForm)
        {
            Guid idDev = Guid.NewGuid();
            Add(idDev, new ScadaObjDev(size, location, name, type, idForm));
            this[idDev].MyId = idDev;
            if(this[idDev].TypeDevice == TypeObjScada.BsuKe || this[idDev].TypeDevice == TypeObjScada.Bur) this[idDev].InOutData = true;
        }

        /// <summary>
        /// Does nothing, not even storing the reply, unless UpdateByte has a subscriber and bytes
        /// is non-null; otherwise it stores the reply in DataBytes and, for BsuKe and Bur, parses
        /// it and raises UpdateByte.
        /// </summary>
        public void DecodeData(byte[] bytes)
        {
            if (UpdateByte != null && bytes != null)
            {
                DataBytes = bytes;
                switch (TypeDevice)
                {
                    case TypeObjScada.Text:
                        break;
                    case TypeObjScada.BtForm:
                        break;
                    case TypeObjScada.FormSystem:
                        break;
                    case TypeObjScada.LogEvent:
                        break;
                    case TypeObjScada.BsuKe:
                        // Replies of 4 bytes or fewer skip the CRC test. A bad CRC pushes a link
                        // failure, counts an error and breaks out of the switch, so neither the
                        // start-up NewEvent nor UpdateByte runs for that reply.
                        if (DataBytes.Length > 4 && !CommonTools.GetCrc(DataBytes))
                        {
                            ReadNum(0);
                            // Example: errorCrc 999 becomes 1000, and 1000 becomes 0.
                            errorCrc = errorCrc >= 1000 ? 0 : errorCrc + 1;
                            ErrorCrcBool = true;
                            break;
                        }
                        else
                        {
                            ErrorCrcBool = false;
                            // A standard Modbus reply to the 29-register read in sendData has 3
                            // header bytes, 58 data bytes and 2 CRC bytes, 63 in all, the smallest
                            // length accepted here; valid replies of 4 to 62 bytes change nothing
                            // but the start-up check below.
                            if (DataBytes.Length > 62)
                            {
                                DataControl = true;
                                StData = CommonTools.GetStr(DataBytes, 3, DataBytes.Length-2);

                                //дата время общие для сигнала и события
                                if (!edit)
                                {
                                    try
                                    {
                                        // Device clock: year 2000 plus byte 54, month byte 52, day
                                        // byte 51, hour byte 47, minute byte 48, second byte 50;
                                        // an impossible value such as month 0 throws, and the
                                        // catch reports it through SystemError and
                                        // SystemErrorText.
                                        dtBsuKe = new DateTime(2000 + DataBytes[54], DataBytes[52], DataBytes[51], DataBytes[47], DataBytes[48], DataBytes[50]);
                                        systemError = false;
                                    }
                                    catch (Exception er)
                                    {
                                        systemErrorText = er.Message;
                                        systemError = true;
                                    }
                                }

                                // Byte 4 is taken as the slave count and mirrored into Slave.
                                countSlave = DataBytes[4];



                                Slave = countSlave;
                                // Byte 8 becomes Flag, which DecodeEvent copies into each new
                                // EventDev.
                                flag = DataBytes[8];
                                // Only while NumEvent is 0 is the current event number taken from
                                // bytes 9 to 12, weighted 262144, 65536, 256 and 1; bytes 0, 0, 1,
                                // 44 give 300. Going through the setter also sets command 5 and
                                // readEvent.
                                if (NumEvent == 0) NumEvent = ((UInt32)DataBytes[9] * 262144 + (UInt32)DataBytes[10] * 65536 + (UInt32)DataBytes[11] * 256 + (UInt32)DataBytes[12]);
                                // Read on every full reply with the same weights, so CountEvent
                                // always follows the device.
                                CountEvent = ((UInt32)DataBytes[13] * 262144 + (UInt32)DataBytes[14] * 65536 + (UInt32)DataBytes[15] * 256 + (UInt32)DataBytes[16]);




                                // Decoding is skipped when there is no index yet, or when the
                                // device has nothing newer and the last log entry already carries
                                // NumEvent: NumEvent 300, CountEvent 300 and last logged 300 skip,
                                // while last logged 299 decodes.
                                if (NumEvent != 0 && !(CountEvent == NumEvent && LogList.Count != 0 && LogList[LogList.Count - 1].NumEvent == NumEvent))
                                {
                                    try
                                    {
                                        DecodeEvent(DataBytes);
                                        systemError = false;
                                    }
                                    catch (Exception er)
                                    {
                                        systemErrorText = er.Message;
                                        systemError = true;
                                    }
                                }

                                // Still behind the device, so the next GetData sends an index
                                // write instead of a status read.
                                if (NumEvent != CountEvent) command = 5;

                                // Counts as a good exchange in the link window.
                                ReadNum(1);
                            }
                            else if (DataBytes.Length < 4)
                            {
                                // Replies under 4 bytes count as no answer: DataControl goes off
                                // and a failure is pushed.
                                DataControl = false;
                                ReadNum(0);
                            }
                        }
                            // Runs once, on the first reply over 4 bytes that passed the CRC test,
                            // to announce the device to NewEventDev listeners.
                            if (DataBytes.Length > 4 && ThisStart)
                            {
                                ThisStart = false;
                                NewEvent();
                            }
                        UpdateByte(this, EventArgs.Empty);
                        break;
                    case TypeObjScada.BsuE:
                        break;
                    case TypeObjScada.SzCo:
                        break;
                    case TypeObjScada.SzCh:
                        break;
                    case TypeObjScada.SzCoParams:
                        break;
                    case TypeObjScada.SzChParams:
                        break;
                    case TypeObjScada.Valve:
                        break;
                    case TypeObjScada.FireSensor:
                        break;
                    case TypeObjScada.Brv:
                        break;
                    case TypeObjScada.Bur:
                        // Unlike the BsuKe branch, a CRC failure here does not leave the switch,
                        // so UpdateByte still fires.
                        if (DataBytes.Length > 4 && !CommonTools.GetCrc(DataBytes))
                        {
                            ReadNum(0);
                            errorCrc = errorCrc >= 1000 ? 0 : errorCrc + 1;
                            ErrorCrcBool = true;
                        }
                        else if (DataBytes.Length > 15 && DataBytes[2] == 0x14)
                        {
                            StatusR = DataBytes[11];
                            NoLink = false;
                        }
                        else if (DataBytes.Length < 4)
                        {
                            // A reply under 4 bytes marks the link lost; valid replies of other
                            // shapes leave NoLink unchanged.
                            NoLink = true;
                        }

                        UpdateByte(this, EventArgs.Empty);
                        break;
                    case TypeObjScada.Rei:
                        break;
                }
            }
        }

        

        #region Чтение
        /// <summary>
        /// Shifts the window left by one, dropping the oldest result, appends num and recomputes
        /// Res as the sum; from a window of 100 ones, three failures in a row bring Res to 97.
        /// </summary>
        void ReadNum(byte num)
        {
            for (int i = 1; i < read.Length; i++)
            {
                read[i - 1] = read[i];
            }
            read[read.Length - 1] = num;
            Res = 0;
            foreach (byte b in read)
            {
                Res += b;
            }
        }
        #endregion

        /// <summary>
        /// Raises NewEventDev without an EventDev, which also clears dataEventSlave when there is a
        /// subscriber.
        /// </summary>
        public void NewEvent()
        {
            NewEvent(null);
        }

        public void NewEvent(EventDev evD)
        {
            NewEvent(evD, false);
        }

        /// <summary>
        /// With no NewEventDev subscriber nothing happens, not even storing evD. Otherwise evD is
        /// kept for ShowMessage and, if non-null, its records are applied by TypeDevice, oldest
        /// (record 3) first, so the newest record's code is applied last; NewEventDev is then
        /// raised.
        /// </summary>
        public void NewEvent(EventDev evD, bool valveForTheBsuke)
        {
            if (NewEventDev != null)
            {
                dataEventSlave = evD;
                if (evD != null)
                {
                    switch (TypeDevice)
                    {
                    case TypeObjScada.Text:
                        break;
                    case TypeObjScada.BtForm:
                        break;
                    case TypeObjScada.FormSystem:
                        break;
                    case TypeObjScada.LogEvent:
                        break;
                    case TypeObjScada.BsuKe:
                        break;
                    case TypeObjScada.BsuE:
                        break;
                     case TypeObjScada.SzCo:
                        // SzCo thresholds: codes 0x04 and 0x05 set thresholds 1 and 2, and 0x0E
                        // and 0x0F clear them.
                        if (dataEventSlave.Event3) ThisEvent(dataEventSlave.adr3, dataEventSlave.code3, (byte)0x04, (byte)0x05, (byte)0x0E, (byte)0x0F);
                        if (dataEventSlave.Event2) ThisEvent(dataEventSlave.adr2, dataEventSlave.code2, (byte)0x04, (byte)0x05, (byte)0x0E, (byte)0x0F);
                        if (dataEventSlave.Event1) ThisEvent(dataEventSlave.adr1, dataEventSlave.code1, (byte)0x04, (byte)0x05, (byte)0x0E, (byte)0x0F);
                        break;
                    case TypeObjScada.SzCh:
                        // SzCh uses 0x02 and 0x03 to set the same thresholds and 0x10 and 0x11 to
                        // clear them.
                        if (dataEventSlave.Event3) ThisEvent(dataEventSlave.adr3, dataEventSlave.code3, (byte)0x02, (byte)0x03, (byte)0x10, (byte)0x11);
                        if (dataEventSlave.Event2) ThisEvent(dataEventSlave.adr2, dataEventSlave.code2, (byte)0x02, (byte)0x03, (byte)0x10, (byte)0x11);
                        if (dataEventSlave.Event1) ThisEvent(dataEventSlave.adr1, dataEventSlave.code1, (byte)0x02, (byte)0x03, (byte)0x10, (byte)0x11);
                        break;
                    case TypeObjScada.SzCoParams:
                        break;
                    case TypeObjScada.SzChParams:
                        break;
                    case TypeObjScada.Valve:
                        // valveForTheBsuke chooses between ThisEvent's address-matched codes and
                        // ThisEventValve's code set.
                        if (!valveForTheBsuke)
                        {
                            if (dataEventSlave.Event3) ThisEvent(dataEventSlave.adr3, dataEventSlave.code3);
                            if (dataEventSlave.Event2) ThisEvent(dataEventSlave.adr2, dataEventSlave.code2);
                            if (dataEventSlave.Event1) ThisEvent(dataEventSlave.adr1, dataEventSlave.code1);
                        }
                        else
                        {
                            if (dataEventSlave.Event3) ThisEventValve(dataEventSlave.adr3, dataEventSlave.code3);
                            if (dataEventSlave.Event2) ThisEventValve(dataEventSlave.adr2, dataEventSlave.code2);
                            if (dataEventSlave.Event1) ThisEventValve(dataEventSlave.adr1, dataEventSlave.code1);
                        }
                        break;
                    case TypeObjScada.FireSensor:
                        if (dataEventSlave.Event3) ThisEvent(dataEventSlave.adr3, dataEventSlave.code3);
                        if (dataEventSlave.Event2) ThisEvent(dataEventSlave.adr2, dataEventSlave.code2);
                        if (dataEventSlave.Event1) ThisEvent(dataEventSlave.adr1, dataEventSlave.code1);
                        break;
                    case TypeObjScada.Brv:
                        if (dataEventSlave.Event3) ThisEvent(dataEventSlave.adr3, dataEventSlave.code3);
                        if (dataEventSlave.Event2) ThisEvent(dataEventSlave.adr2, dataEventSlave.code2);
                        if (dataEventSlave.Event1) ThisEvent(dataEventSlave.adr1, dataEventSlave.code1);
                        break;
                    case TypeObjScada.Rei:
                        break;
                    }
                }
                NewEventDev(this, EventArgs.Empty);
            }
        }

        private void ThisEvent(byte adrEvent, byte codeEvent)
        {
            // Fills every threshold code with 0x50, which lies outside the 0 to 78 range
            // DecodeEvent logs, so logged codes never change the thresholds through this overload.
            ThisEvent(adrEvent, codeEvent, (byte)0x50, (byte)0x50, (byte)0x50, (byte)0x50);
        }

        /// <summary>
        /// Acts only on records addressed to this object's Adr. The tests run in order, so a code
        /// matching both a set and a clear test ends cleared; 0x09 sets StatusValve 1, 0x0A sets 2,
        /// 0x0D or 0x17 sets 0, and 0x08 and 0x14 set and clear NoLink.
        /// </summary>
        private void ThisEvent(byte adrEvent, byte codeEvent, byte yesCode1, byte yesCode2, byte noCode1, byte noCode2)
        {
            if (adrEvent == Adr)
            {
                //externalContact = 1 (упр вх +) //22 (упр вх -)
                //BrvIn = 31 (вх.сигн. +) //32 (вх.сигн. -)
                //LinkValve = 8(поломка) //20 (соеденение восстановлено)
                //FireAlert = 0
                if (codeEvent == yesCode1) Threshold1 = true;
                if (codeEvent == yesCode2) Threshold2 = true;
                if (codeEvent == 0x01) ExternalContact = true;
                if (codeEvent == 0x1f) BrvIn = true;
                if (codeEvent == noCode1) Threshold1 = false;
                if (codeEvent == noCode2) Threshold2 = false;
                if (codeEvent == 0x16) ExternalContact = false;
                if (codeEvent == 0x20) BrvIn = false;
                if (codeEvent == 0x08) NoLink = true;
                if (codeEvent == 0x14) NoLink = false;
                if (codeEvent == 0x09) StatusValve = 1;
                if (codeEvent == 0xA) StatusValve = 2;
                if (codeEvent == 0x0D) StatusValve = 0;
                if (codeEvent == 0x17) StatusValve = 0;
                if (codeEvent == 0x15) FireAlert = false;
                if (codeEvent == 0x00) FireAlert = true;
            }
        }

        /// <summary>
        /// Unlike ThisEvent, adrEvent is not compared, so these codes from any address change
        /// StatusValve: 0x21 to 1, 0x43 to 2, 0x34 or 0x44 to 0.
        /// </summary>
        private void ThisEventValve(byte adrEvent, byte codeEvent)
        {
            if (codeEvent == 0x21) StatusValve = 1;
            if (codeEvent == 0x43) StatusValve = 2;
            if (codeEvent == 0x34) StatusValve = 0;
            if (codeEvent == 0x44) StatusValve = 0;
        }
        #region Связь с WebVega

        /// <summary>
        /// Connects on every call with the current Ip, port, Login and Pass, so changed settings
        /// take effect on the next call.
        /// </summary>
        public void ConnectWebVega()
        {
            if (WebVega == null)
            {
                WebVega = new ApiWebVega();
                WebVega.eventSockMessageReceived += WebVega_eventSockMessageReceived;
                WebVega.eventGetDataRespRX += WebVega_eventGetDataRespRX;
            }
            WebVega.ConnectSocket(Ip, port, Login, Pass);
        }

        /// <summary>
        /// Must follow ConnectWebVega; before that WebVega is null and this call throws
        /// NullReferenceException.
        /// </summary>
        public void CloseConnectWebVega()
        {
                WebVega.CloseSock();
        }

        /// <summary>
        /// Relays received data to EventWebVegaDataRX listeners, keeping the client as sender.
        /// </summary>
        private void WebVega_eventGetDataRespRX(object sender, RX e)
        {
            if (EventWebVegaDataRX != null) EventWebVegaDataRX(sender, e);
        }

        /// <summary>
        /// Relays socket console text to EventWebVegaConsole listeners.
        /// </summary>
        void WebVega_eventSockMessageReceived(object sender, string e)
        {
            if (EventWebVegaConsole != null) EventWebVegaConsole(sender, e);
        }

        #endregion


        #region Чтение разных устройств
        /// <summary>
        /// Case 5 resets command to 0, so the index write goes out once and the next read of
        /// GetData is a status poll again.
        /// </summary>
        private void GetDataBsuKe()
        {
            List<byte[]> data = new List<byte[]>();
            switch (command) 
            {
                case 0:
                    data.Add(new Modbus().getFirmCommand(3, sendData, Adr));
                    break;
                case 5:
                    data.Add(WriteIndexEvent());
                    command = 0;
                    break;
            }
            GetData = data;
        }

        /// <summary>
        /// Reads registers 0 to 9 unless a write is pending; the write body stores one register at
        /// address 5 (2 bytes) with OnOff as high byte and 0 as low byte, so OnOff 1 writes 0x0100.
        /// </summary>
        private void GetDataBur()
        {
            List<byte[]> data = new List<byte[]>();

            if (!wrireR)
            {
                byte[] senData = new byte[] { 0x00, 0x00, 0x00, 0x0A };
                byte[] getDataBur = new Modbus().getFirmCommand(3, senData, Adr);
                data.Add(getDataBur);
            }
            else
            {
                data.Add(new Modbus().getFirmCommand(16, new byte[] { 0x00, 0x05, 0x00, 0x01, 0x02, OnOff, 0x00 }, Adr));
                wrireR = false;
            }

            GetData = data;
        }

        

        #endregion

        /// <summary>
        /// Frames a function 16 write of two registers from address 3 (4 bytes) holding the next
        /// event number to fetch. With no index, or one past the device count, it jumps to
        /// countEvent; otherwise it advances by 3 capped at countEvent: numEvent 5 and countEvent
        /// 10 give 8, numEvent 9 gives 10. When both are equal, the one-byte default body is
        /// framed.
        /// </summary>
        private byte[] WriteIndexEvent()
        {
            byte[] data = new byte[] { 0x01 };
            if (numEvent == 0 || numEvent > countEvent)
            {
                // The four index bytes come from shifts of 18, 16, 8 and 0, each cast down to its
                // low byte.
                data = new byte[] { 0x00, 0x03, 0x00, 0x02, 0x04, (byte)(countEvent >> 18), (byte)(countEvent >> 16), (byte)(countEvent >> 8), (byte)(countEvent) };
                numEvent = countEvent;
            }
            else if (countEvent > numEvent)
            {
                numEvent = (numEvent + 3) <= countEvent ? numEvent + 3 : countEvent;
                data = new byte[] { 0x00, 0x03, 0x00, 0x02, 0x04, (byte)(numEvent >> 18), (byte)(numEvent >> 16), (byte)(numEvent >> 8), (byte)(numEvent) };
            }
            return new Modbus().getFirmCommand(16, data, Adr);
        }

        /// <summary>
        /// расшифровка кодов и вывод их в лог
        /// </summary>
        /// <param name="data"></param>
        private void DecodeEvent(byte[] data)
        {
            // A reply holds three 10-byte event records at 17, 27 and 37: code, address, hour,
            // minute, a byte not read here, second, day, month, another byte not read here and
            // year offset from 2000. Record 1 is event NumEvent, record 2 NumEvent-1 and record 3
            // NumEvent-2; they are handled oldest first so LogList and EventTable grow in number
            // order.
            DataEvent = new EventDev();

            DataEvent.Flag = Flag;

            byte code1 = DataBytes[17];
            byte code2 = DataBytes[27];
            byte code3 = DataBytes[37];

            // Codes are stored even when out of range, but only records with code below 79 get an
            // address, date and Event flag.
            DataEvent.code1 = code1;
            DataEvent.code2 = code2;
            DataEvent.code3 = code3;

            if (LogList != null)
            {
                if (code3 < 79)//4f = 79
                {
                    byte adr3 = DataBytes[38];
                    DataEvent.adr3 = adr3;
                    string text3 = code3 < 79 ? CommonTools.arrEvent[code3] : "";
                    // An impossible date throws out of DecodeEvent; DecodeData catches it, and
                    // records logged earlier in the same call stay logged.
                    DateTime date3 = new DateTime(2000 + DataBytes[46], DataBytes[44], DataBytes[43], DataBytes[39], DataBytes[40], DataBytes[42]);
                    // Logged if the log is empty, readEvent forces it, or the last logged number
                    // is lower: with last logged 10 and NumEvent 12, this record (10) is skipped
                    // while 11 and 12 are logged below. In UInt32 arithmetic NumEvent 1 makes
                    // NumEvent - 2 wrap to 4294967295.
                    if ((LogList.Count > 0 && LogList[LogList.Count - 1].NumEvent < (NumEvent - 2)) || readEvent || LogList.Count == 0)
                    {
                        DecodeAlert(adr3, code3, ref text3);
                        LogList.Add(text3, code3, NumEvent - 2, adr3, date3);
                        AddRowEventTable(NumEvent - 2, adr3, text3, code3, date3);
                        NewEventCount++;
                        DataEvent.Event3 = true;
                        ShowMessage(text3, code3);
                    }
                    // Number and date go into DataEvent whether or not the record was logged.
                    DataEvent.numEvent3 = (int)NumEvent - 2;
                    DataEvent.dateTime3 = date3;
                }

                if (code2 < 79)//4f = 79
                {
                    byte adr2 = DataBytes[28];
                    DataEvent.adr2 = adr2;
                    string text2 = code2 < 79 ? CommonTools.arrEvent[code2] : "";
                    DateTime date2 = new DateTime(2000 + DataBytes[36], DataBytes[34], DataBytes[33], DataBytes[29], DataBytes[30], DataBytes[32]);
                    if ((LogList.Count > 0 && LogList[LogList.Count - 1].NumEvent < (NumEvent - 1)) || readEvent || LogList.Count == 0)
                    {
                        DecodeAlert(adr2, code2, ref text2);
                        LogList.Add(text2, code2, NumEvent - 1, adr2, date2);
                        AddRowEventTable(NumEvent - 1, adr2, text2, code2, date2);
                        NewEventCount++;
                        DataEvent.Event2 = true;
                        ShowMessage(text2, code2);
                    }
                    DataEvent.numEvent2 = (int)NumEvent - 1;
                    DataEvent.dateTime2 = date2;
                }

                if (code1 < 79)//4f = 79
                {
                    byte adr1 = DataBytes[18];
                    DataEvent.adr1 = adr1;
                    string text1 = code1 < 79 ? CommonTools.arrEvent[code1] : "";
                    DateTime date1 = new DateTime(2000 + DataBytes[26], DataBytes[24], DataBytes[23], DataBytes[19], DataBytes[20], DataBytes[22]);
                    if ((LogList.Count > 0 && LogList[LogList.Count - 1].NumEvent < NumEvent) || readEvent || LogList.Count == 0)
                    {
                        // The forced pass ends with the newest record, so readEvent is cleared
                        // here once all in-range records of this reply have been logged.
                        if (readEvent) readEvent = false;
                        DecodeAlert(adr1, code1, ref text1);
                        LogList.Add(text1, code1, NumEvent, adr1, date1);
                        AddRowEventTable(NumEvent, adr1, text1, code1, date1);
                        NewEventCount++;
                        DataEvent.Event1 = true;
                        ShowMessage(text1, code1);
                    }
                    // readEvent is also cleared when the last log entry is still below NumEvent.
                    if (LogList[LogList.Count - 1].NumEvent < NumEvent) readEvent = false;
                    DataEvent.numEvent1 = (int)NumEvent;
                    DataEvent.dateTime1 = date1;
                }
                // Raised even when no record was new, and without an EventDev, so listeners learn
                // only that decoding ran.
                NewEvent();
            }
        }
        
        private void DecodeAlert(byte adr, byte code, ref string message)
        {
            // Address 0 events drive the alarm flags: 38 sets and 53 clears the fire alarm, 39
            // sets and 54 clears the break alarm.
            if(adr==0)
            {
                if (code == 38) AlertFireBsuKe = true;
                else if (code == 53) AlertFireBsuKe = false;

                if (code == 39) AlertBreakingBsuKe = true;
                else if (code == 54) AlertBreakingBsuKe = false;
            }
            // For codes 31 and 32, the first Brv entry with the same address appends its on or off
            // text in brackets: message X with UserTextOn Door becomes X(Door); an empty text
            // appends nothing.
            if ((code == 31 || code == 32) && ListUserTextBsu!=null && ListUserTextBsu.Count>0)
            {
                for (int i = 0; i < ListUserTextBsu.Count; i++)
                {   
                    if (ListUserTextBsu[i].Adr == adr && ListUserTextBsu[i].ThisType == TypeObjScada.Brv)
                    {
                        if (code == 31 && ListUserTextBsu[i].UserTextOn != "")
                                   message+="("+ListUserTextBsu[i].UserTextOn+")";
                        if (code == 32 && ListUserTextBsu[i].UserTextOff != "")
                                    message+="("+ListUserTextBsu[i].UserTextOff+")";
                        break;
                    }
                }
            }
        }

        private void ShowMessage(string message, byte code)
        {
            // Shows an alert only while MessageService.ProjectRun is true and the EventDev kept by
            // the latest subscribed NewEvent call is present with a non-zero Flag, and only for
            // the listed codes; other codes are only logged.
            if (MessageService.ProjectRun && dataEventSlave != null && dataEventSlave.Flag != 0)
                switch (code)
                {
                    case 0x00:
                    case 0x02:
                    case 0x03:
                    case 0x04:
                    case 0x05:
                    case 0x08:
                    case 0x09:
                    case 0x0A:
                    case 0x0B:
                    case 0x18:
                    case 0x19:
                    case 0x21:
                    case 0x26:
                    case 0x27:
                    case 0x28:
                    case 0x29:
                    case 0x3F:
                    case 0x43:
                    case 0x48:
                    case 0x4A:
                        MessageService.ShowAlert(message);
                        break;
                }
        }


        /// <summary>
        /// Добавление строки в журнал
        /// </summary>
        /// <param name="text">Сообщение</param>
        /// <param name="code">Код</param>
        private void AddRowEventTable(uint num,byte adr, string text, byte code, DateTime dt)
        {
            if (EventTable != null)
            {
                // Each column named below must exist in EventTable, or the DataRow indexer throws
                // ArgumentException.
                DataRow rowStat = EventTable.NewRow();
                rowStat["Квитирование"] = true;
                // PC date and time record when the row was added; the device's own time comes from
                // dt.
                rowStat["Дата (ПК)"] = DateTime.Now.ToShortDateString();
                rowStat["Время (ПК)"] = DateTime.Now.ToLongTimeString();
                rowStat["Номер события"] = num;
                rowStat["Адрес"] = adr;
                rowStat["Сообщение"] = text;
                rowStat["Код"] = code;
                rowStat["Дата (Устройство)"] = dt.ToShortDateString();
                rowStat["Время (Устройство)"] = dt.ToLongTimeString();
                // The operator name comes from MessageService.UserScada, and the note column
                // starts empty.
                rowStat["Пользователь:"] = MessageService.UserScada;
                rowStat["Примечание:"] = "";
                EventTable.Rows.Add(rowStat);
                // AcceptChanges marks the new row unchanged, so the table's GetChanges will not
                // report it.
                EventTable.AcceptChanges();

                ThisMaxRow(); //макс строк в журнале
            }
        }

        private void ThisMaxRow()
        {
                // Removes the oldest row and calls itself again until at most 200000 rows remain;
                // after a single add this is one removal, taking 200001 rows down to 200000.
                if (EventTable.Rows.Count > 200000)
                {
                    EventTable.Rows.RemoveAt(0);
                    ThisMaxRow();
                }
        }
        #endregion
    }
}
