/*
 * Represents one SCADA object on a screen. Because it is also a dictionary of the same type keyed
 * by Guid, it also holds the child objects of a form. Reading GetData builds the next Modbus
 * request for the object's TypeDevice, and DecodeData takes the reply, turning status bytes, relay
 * replies or BSU-KE event records into alert flags, log messages, sounds and rows of the event
 * table. LoRaWAN uplinks come in through NewLoraEvent instead, which rebuilds two status tables
 * and starts a one-second Windows Forms timer that turns the time since the last uplink into link
 * loss and recovery. Results go out through events such as NewEventLog, EventSound, NewEventDev,
 * UpdateByte and NewEventDevLoraRX, and several decoders publish the alarm state to
 * CommonTools.ArrayDevAlert. One static alert system is shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Data;
using ScadaProj.DataModel;
using ControlLibrary;

namespace ScadaProj
{
    /// <summary>
    /// A device is also a container of child devices keyed by their MyId, so one instance can hold
    /// all objects of a form.
    /// </summary>
    [Serializable]
    public class ScadaObjDev : Dictionary<Guid, ScadaObjDev>, IScadaObj, ISerializable
    {
        /// <summary>
        /// A device built this way has no name, size, form or address, and its child dictionary is
        /// empty. The Add overloads then fill that dictionary, and each child carries its own key
        /// as MyId.
        /// </summary>
        public ScadaObjDev()
        {
        }
        protected ScadaObjDev(SerializationInfo info, StreamingContext context)
        {
        }
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
        /// <summary>
        /// The shorter overloads chain into the five-argument constructor. They fill in location
        /// (0,0), the default name string and TypeObjScada.None, so a device made through them has
        /// no type until TypeDevice is set later.
        /// </summary>
        public ScadaObjDev(Size size, Guid idForm) : this(size, new Point(0, 0), "новое устройство", idForm)
        {
        }
        public ScadaObjDev(Size size, string name, Guid idForm) : this(size, new Point(0, 0), name, idForm)
        {
        }
        public ScadaObjDev(Size size, Point location, string name, Guid idForm) : this(size, location, name, TypeObjScada.None, idForm)
        {
        }
        /// <summary>
        /// Values are assigned through the property setters rather than the fields, so a type of
        /// TypeObjScada.BsuKe switches LightView on here as well. No constructor sets MyId; the Add
        /// overloads assign it after construction.
        /// </summary>
        public ScadaObjDev(Size size, Point location, string name, TypeObjScada type, Guid idForm)
        {
            Size = size;
            Location = location;
            Name = name;
            TypeDevice = type;
            FormId = idForm;
        }

        /// <summary>
        /// Screens redraw from this event. DecodeData raises it without a null check after every
        /// SzCo, SzCh, GasSzCo, GasSzCh, PDE, BSU-E and Bs frame, so objects of those types need a
        /// subscriber before their first frame is decoded. NewEvent checks for a subscriber and
        /// does nothing without one.
        /// </summary>
        public event EventHandler NewEventDev;
        /// <summary>
        /// Carries text messages for the event log. Each method that raises it first reduces its
        /// invocation list to the last handler added, so after such a call at most one subscriber
        /// remains attached.
        /// </summary>
        public event EventHandler<SzMessage> NewEventLog;
        /// <summary>
        /// NewLoraEvent and NewLoraEventChekAlert do nothing while this event has no subscriber.
        /// MyTimeLora_Tick invokes it directly, but the timer is started only inside NewLoraEvent,
        /// at a point where a subscriber was present.
        /// </summary>
        public event EventHandler<RX> NewEventDevLoraRX;
        /// <summary>
        /// BSU-KE, Bur and Brv frames are decoded only while this event has a subscriber. Without
        /// one, DecodeData still stores the frame in DataBytes, but the read window, the CRC
        /// counter, the alerts and the link state of those types stay as they were.
        /// </summary>
        public event EventHandler UpdateByte;
        /// <summary>
        /// Raised at the top of every GetData read, before the request is built. A handler that
        /// sets WriteR, OnOff or Command therefore affects the request returned by that same read.
        /// </summary>
        public event EventHandler EventGetData;
        /// <summary>
        /// Both WebVega events are relays. ConnectWebVega subscribes to the client once, and these
        /// events pass its socket text and its received RX frames on to the screens.
        /// </summary>
        public event EventHandler<string> EventWebVegaConsole;
        public event EventHandler<RX> EventWebVegaDataRX;
        /// <summary>
        /// Carries MySound. ReadStatus raises it only when the matching flag goes from false to
        /// true. SendEventToLog and ThisEvent raise it on each pass where the bit or code is
        /// present.
        /// </summary>
        public event EventHandler<DevSound> EventSound;

        #region alert
        /// <summary>
        /// This latches the LoRa alarm shown on the overlay. It is set by any alarm, warning or
        /// link loss and cleared only through NewLoraEventChekAlert(false).
        /// </summary>
        private bool chekAlert = false;
        public bool ChekAlert
        {
            get { return chekAlert; }
            set { chekAlert = value; }
        }

        /// <summary>
        /// DecodeDataSz sets this when the device-type register of a 20-byte block is 0, or when an
        /// SzCo or SzCh object reports a type other than its own. Other object types clear it for
        /// any nonzero type.
        /// </summary>
        public bool AlertType { get; set; } = false;
        /// <summary>
        /// The flags from AlertCO1 to AlertTriger are written by ReadStatus, SendEventToLog and
        /// DecodeDataBrv, depending on the object type. Those methods also read them back as the
        /// previous state for edge detection, so changing one from outside can suppress a log
        /// message on the next frame, or cause one.
        /// </summary>
        public bool AlertCO1 { get; set; }
        public bool AlertCO2 { get; set; }
        public bool AlertCH1 { get; set; }
        public bool AlertCH2 { get; set; }
        public bool AlertFire { get; set; }
        public bool AlertBtTest { get; set; }
        public bool AlertCrash { get; set; }
        /// <summary>
        /// AlertNoLink comes from bit 3 of the detector's low status byte. It is separate from
        /// AlertLink, AlertLinkLora and NoLink, which track failed Modbus polls, the LoRa timer,
        /// and the BSU or relay link state.
        /// </summary>
        public bool AlertNoLink { get; set; }
        public bool AlertValveClose { get; set; }
        public bool AlertCrashSensor { get; set; }
        public bool AlertCrashValve { get; set; }
        public bool AlertNoCalib { get; set; }
        public bool AlertNoLinkBsuAndSlave { get; set; }
        public bool Alert1 { get; set; }
        public bool Alert2 { get; set; }
        public bool AlertTO { get; set; }
        public bool AlertTermo { get; set; }
        /// <summary>
        /// AlertHak is the break-in flag of the PDE/BSU-E layout in ReadStatus. LoRa type 0x8005
        /// frames and Brv slot 1 use AlertBreak for break-in instead.
        /// </summary>
        public bool AlertHak { get; set; }
        public bool AlertSensorGas { get; set; }
        public bool AlertTriger { get; set; }
        /// <summary>
        /// Modbus link state of Sz-type objects. DecodeDataSz sets it after five rejected frames in
        /// a row and clears it on the next accepted frame, calling SendAlertLink on each change.
        /// </summary>
        public bool AlertLink { get; set; } = false;
        public bool AlertBreak { get; set; } = false;
        /// <summary>
        /// LoRa link state, changed only by MyTimeLora_Tick. It is shown as the first status row of
        /// CreateTableStatus, and it sets the ChekAlert latch again whenever NewLoraEventChekAlert
        /// resets it.
        /// </summary>
        public bool AlertLinkLora { get; set; } = false;
        /// <summary>
        /// This counts PDE polls between status writes; see GetDataPde.
        /// </summary>
        private int writeStatusPde = 0;
        /// <summary>
        /// Holds up to twelve extra Modbus addresses for a Brv object. GetDataBrv polls slots 1 to
        /// 11 in turn, and DecodeDataBrv maps a reply from slot i's address to one fixed alert
        /// flag.
        /// </summary>
        public byte[] ArrayAdrBrv
        {
            // The 12 slots are reparsed from ArrayAdrBrvStr on every read. An empty or non-numeric
            // entry, or one above 255, becomes 0, which marks the slot as unused. Values assigned
            // through the setter are replaced on the next read.
            get
            {
                byte a = 0; byte b = 0; byte d = 0; byte e = 0; byte f = 0; byte g = 0;
                byte h = 0; byte i = 0; byte j = 0; byte k = 0; byte l = 0; byte m = 0;
                // TryParse leaves its output at 0 when it fails, and that is how a bad entry
                // becomes an unused slot. For example, the strings "17", "" and "300" parse to 17,
                // 0 and 0.
                byte.TryParse(ArrayAdrBrvStr[0], out a); byte.TryParse(ArrayAdrBrvStr[1], out b);
                byte.TryParse(ArrayAdrBrvStr[2], out d); byte.TryParse(ArrayAdrBrvStr[3], out e);
                byte.TryParse(ArrayAdrBrvStr[4], out f); byte.TryParse(ArrayAdrBrvStr[5], out g);
                byte.TryParse(ArrayAdrBrvStr[6], out h); byte.TryParse(ArrayAdrBrvStr[7], out i);
                byte.TryParse(ArrayAdrBrvStr[8], out j); byte.TryParse(ArrayAdrBrvStr[9], out k);
                byte.TryParse(ArrayAdrBrvStr[10], out l); byte.TryParse(ArrayAdrBrvStr[11], out m);
                // A new array is built on every read, so indexing ArrayAdrBrv[i] inside a loop
                // reparses all twelve strings each time.
                arrayAdrBrv = new byte[] { a, b, d, e, f, g, h, i, j, k, l, m };
                return arrayAdrBrv;
            }
            set
            {
                arrayAdrBrv = value;
            }
        }
        private byte[] arrayAdrBrv;
        /// <summary>
        /// This is the editable text form of the slot addresses. ArrayAdrBrv is derived from it on
        /// each read.
        /// </summary>
        public string[] ArrayAdrBrvStr
        {
            get
            {
                // An array shorter than 12 entries is discarded and replaced with 12 empty
                // strings, so indexes 0..11 are always valid.
                if (arrayAdrBrvStr == null || arrayAdrBrvStr.Length < 12)
                {
                    arrayAdrBrvStr = new string[12];
                    ArrayTools.Fill(arrayAdrBrvStr, "");
                }
                return arrayAdrBrvStr;
            }
            set
            {
                // A null array assigned here is also replaced with twelve empty strings on the
                // next read, so callers need not pad it.
                arrayAdrBrvStr = value;
            }
        }
        private string[] arrayAdrBrvStr;

        private bool readAdrBrv = false;
        /// <summary>
        /// Exposes the toggle that GetDataBrv flips on each read poll. Setting it true makes the
        /// next read poll go to the next extra address instead of the relay's own address.
        /// </summary>
        public bool ReadAdrBrv
        {
            get
            {
                return readAdrBrv;
            }
            set
            {
                readAdrBrv = value;
            }
        }

        #endregion
        #region My prop
        /// <summary>
        /// Holds the last sound request built. ReadStatus rebuilds it on every poll while an alarm
        /// bit is set, even when EventSound is not raised, so it may describe an alarm that was
        /// already active.
        /// </summary>
        public DevSound MySound { get; set; }
        /// <summary>
        /// Parameter/value tables for LoRa objects, filled by CreateTableStatus. They are public
        /// fields, so a screen reads whichever instances are current at the time.
        /// </summary>
        public DataTable dtStatus = new DataTable();
        public DataTable dtLink = new DataTable();
        /// <summary>
        /// Both tables are replaced by new instances on every call. A grid bound to the old dtLink
        /// or dtStatus has to be rebound to see the new rows.
        /// </summary>
        private void CreateTableStatus(RX dataRX)
        {
            dtLink = new DataTable();
            dtLink.Columns.Add("Пареметр:");
            dtLink.Columns.Add("Значение:");
            dtStatus = new DataTable();
            dtStatus.Columns.Add("Пареметр:");
            dtStatus.Columns.Add("Значение:");
            // The first link row shows the configured address of this object, not an address
            // decoded from the frame.
            AddRowDtLink("Адрес modbus", Adr.ToString());
            AddRowDtLink("rssi", dataRX.rssi.ToString());
            AddRowDtLink("snr", dataRX.snr.ToString());
            AddRowDtLink("dr", dataRX.dr.ToString());
            AddRowDtLink("port", dataRX.port.ToString());
            AddRowDtLink("freq", dataRX.freq.ToString());
            AddRowDtLink("cnt", dataRX.fcnt.ToString());
            AddRowDtLink("data", dataRX.data.ToString());
            // A new decoder is built for each call, so nothing decoded from an earlier frame
            // carries into these rows. Its Dev is set to this object's type before DecodeData
            // runs.
            ModbusSz modB = new ModbusSz { Dev = TypeDevice };
            modB.DecodeData(dataRX.data);
            // Link loss comes from the timer state. Every other row comes from decoding the frame
            // again.
            AddRowDtStatus("Потеря связи", AlertLinkLora);
            AddRowDtStatus("Кнопка тест", modB.AlertBtTest);
            AddRowDtStatus("Внешний контакт", modB.AlertExternalContact);
            AddRowDtStatus("Пожарный датчик", modB.AlertFire);
            AddRowDtStatus("Порог 1 CH", modB.AlertGasCH1);
            AddRowDtStatus("Порог 2 CH", modB.AlertGasCH2);
            AddRowDtStatus("Порог 1 CO", modB.AlertGasCO1);
            AddRowDtStatus("Порог 2 CO", modB.AlertGasCO2);
            AddRowDtStatus("Неоткалиброван", modB.AlertNotCalibrated);
            AddRowDtStatus("Обрыв сенсора", modB.AlertSensorBreak);
            AddRowDtStatus("Клапан закрыт", modB.AlertValve);
            AddRowDtStatus("Обрыв клапана", modB.AlertValveBreak);
            AddRowDtStatus("Авария 1", modB.Alert1);
            AddRowDtStatus("Авария 2", modB.Alert2);
            AddRowDtStatus("Авария ТО", modB.AlertTO);
            AddRowDtStatus("Взлом", modB.AlertBreak);
            AddRowDtStatus("Нет связи БСУ с  ведомыми", modB.AlertNoLinkBsu);
        }
        private void AddRowDtLink(string name, string data)
        {
            // AcceptChanges after each add leaves every row in the Unchanged state, so the table
            // carries no pending edits into a bound grid.
            DataRow drNewRow = dtLink.NewRow();
            drNewRow["Пареметр:"] = name;
            drNewRow["Значение:"] = data;
            dtLink.Rows.Add(drNewRow);
            dtLink.AcceptChanges();
        }
        private void AddRowDtStatus(string name, bool status)
        {
            // Flags are written as the words да and нет rather than as booleans, so the value
            // column, created without a type, stays a plain string column.
            string data = status ? "да" : "нет";
            DataRow drNewRow = dtStatus.NewRow();
            drNewRow["Пареметр:"] = name;
            drNewRow["Значение:"] = data;
            dtStatus.Rows.Add(drNewRow);
            dtStatus.AcceptChanges();
        }
        /// <summary>
        /// The oldest rows are removed one at a time until at most 200000 remain, so each call
        /// after an add usually removes at most one row.
        /// </summary>
        private void ThisMaxRow()
        {
            if (EventTable.Rows.Count > 200000)
            {
                EventTable.Rows.RemoveAt(0);
                ThisMaxRow();
            }
        }
        /// <summary>
        /// The EventTable assigned from outside must already have these column names. DataRow
        /// throws on an unknown column. Nothing is logged while EventTable is null.
        /// </summary>
        private void AddRowEventTable(uint num, byte adr, string text, byte code, DateTime dt)
        {
            if (EventTable != null)
            {
                string tempTime = DateTime.Now.TimeOfDay.ToString().Substring(0, DateTime.Now.TimeOfDay.ToString().Length - DateTime.Now.TimeOfDay.ToString().IndexOf('.'));
                string tempSecundDev = "";
                // A failure while formatting the device time leaves that time empty instead of
                // dropping the whole entry.
                try
                {
                    int v = dt.TimeOfDay.ToString().IndexOf('.');
                    if (v != -1)
                        tempSecundDev = dt.TimeOfDay.ToString().Substring(0, dt.TimeOfDay.ToString().Length - dt.TimeOfDay.ToString().IndexOf('.'));
                    else if (v == -1)
                        tempSecundDev = dt.TimeOfDay.ToString();
                }
                catch (Exception) { }
                // Rows are appended at the end of the table, which is why ThisMaxRow treats index
                // 0 as the oldest row.
                DataRow drNewRow = EventTable.NewRow();
                // New rows are entered as already acknowledged.
                drNewRow["Квитирование"] = true;
                // The PC date and time are taken at the moment of logging. The device's own time
                // stamp, passed in as dt, fills the separate device columns.
                drNewRow["Дата (ПК)"] = DateTime.Now.Date.ToShortDateString();
                drNewRow["Время (ПК)"] = tempTime;
                drNewRow["Номер события"] = num;
                drNewRow["Адрес"] = adr;
                drNewRow["Сообщение"] = text;
                drNewRow["Наименование"] = Name;
                drNewRow["Код"] = code;
                drNewRow["Дата (Устройство)"] = dt.Date.ToShortDateString();
                drNewRow["Время (Устройство)"] = tempSecundDev;
                // The user name is read from MessageService at logging time, so a row records who
                // was logged in when the event reached the PC.
                drNewRow["Пользователь:"] = MessageService.UserScada;
                drNewRow["Примечание:"] = "";
                EventTable.Rows.Add(drNewRow);
                EventTable.AcceptChanges();
                ThisMaxRow();
            }
        }
        /// <summary>
        /// This reports the change just made to AlertLink. Only Modbus detector and control-unit
        /// types log it; other types stay silent.
        /// </summary>
        private void SendAlertLink()
        {
            SzMessage message = new SzMessage() { Adr = Adr, Dev = typeDevice, Name = Name };
            switch (typeDevice)
            {
                case TypeObjScada.SzCo:
                case TypeObjScada.GasSzCo:
                case TypeObjScada.SzCh:
                case TypeObjScada.GasSzCh:
                case TypeObjScada.Bs:
                case TypeObjScada.BsuE:
                case TypeObjScada.Pde:
                    {
                        if (NewEventLog != null)
                        {
                            // Every handler except the last one added is removed. Log messages
                            // therefore reach only the most recent subscriber, and a handler
                            // attached again on each screen load does not produce duplicate
                            // entries.
                            Delegate[] clientList = NewEventLog.GetInvocationList();
                            for (int i = 0; i < clientList.Length - 1; i++)
                            {
                                this.NewEventLog -= clientList[i] as EventHandler<SzMessage>;
                            }
                        }
                        // Both callers in DecodeDataSz invoke this only right after AlertLink
                        // flips, so successive messages alternate between loss and recovery.
                        if (AlertLink)
                        {
                            message.Message = "Потеря связи";
                            // Every message carries this object's address, type and name, set when
                            // the message was created above.
                            if (NewEventLog != null) NewEventLog(this, message);
                        }
                        else if (!AlertLink)
                        {
                            message.Message = "Связь восстановлена";
                            if (NewEventLog != null) NewEventLog(this, message);
                        }
                        break;
                    }
            }
        }
        /// <summary>
        /// This turns statusH/statusL into alert flags. A log message and the sound event go out
        /// only when a flag changes.
        /// </summary>
        private void ReadStatus()
        {
            // The bytes decoded here are the ones DecodeDataSz just stored. For a PDE they may be
            // the shared alert system's bytes instead of the device's.
            SzMessage message = new SzMessage() { Adr = Adr, Dev = typeDevice, Name = Name };
            switch (typeDevice)
            {
                // The PDE/BSU-E layout is as follows. For H: bit1 fault, bit2 break-in, bit3 test
                // button, bit4 valve closed, bit5 CH1, bit6 CH2, bit7 alert 1. For L: bit0 fire,
                // bit1 external contact, bit2 alert 2, bit3 TO, bit4 CO1, bit5 CO2, bit6 valve
                // break, bit7 no link to slaves.
                case TypeObjScada.Pde:
                case TypeObjScada.BsuE:
                    {
                        Delegate[] clientList;
                        if (NewEventLog != null)
                        {
                            clientList = NewEventLog.GetInvocationList();
                            for (int i = 0; i < clientList.Length - 1; i++)
                            {
                                this.NewEventLog -= clientList[i] as EventHandler<SzMessage>;
                            }
                        }
                        #region Alert
                        //авария
                        if ((statusH >> 1 & 0x01) == 0x01)
                        {
                            // For example, statusH 0x32 has bits 1, 4 and 5 set, which in this
                            // layout means fault, valve closed and CH threshold 1.
                            message.Message = "Неисправность";
                            // The flag is tested before it is assigned, so only the edge is
                            // logged. While AlertCrash is already true, a repeated fault bit
                            // writes nothing.
                            if (NewEventLog != null && !AlertCrash) NewEventLog(this, message);
                            AlertCrash = true;
                        }
                        else if ((statusH >> 1 & 0x01) == 0)
                        {
                            message.Message = "Неисправность - нет";
                            if (NewEventLog != null && AlertCrash) NewEventLog(this, message);
                            AlertCrash = false;
                        }
                        //кнопка тест
                        if ((statusH >> 3 & 0x01) == 0x01)
                        {
                            message.Message = "Кнопка тест";
                            if (NewEventLog != null && !AlertBtTest) NewEventLog(this, message);
                            AlertBtTest = true;
                        }
                        else if ((statusH >> 3 & 0x01) == 0)
                        {
                            message.Message = "Кнопка тест - нет";
                            if (NewEventLog != null && AlertBtTest) NewEventLog(this, message);
                            AlertBtTest = false;
                        }
                        //взлом
                        if ((statusH >> 2 & 0x01) == 0x01)
                        {
                            message.Message = "Взлом";
                            if (NewEventLog != null && !AlertHak) NewEventLog(this, message);
                            AlertHak = true;
                        }
                        else if ((statusH >> 2 & 0x01) == 0)
                        {
                            message.Message = "Взлом - нет";
                            if (NewEventLog != null && AlertHak) NewEventLog(this, message);
                            AlertHak = false;
                        }
                        //состояние клапана
                        if ((statusH >> 4 & 0x01) == 0x01)
                        {
                            message.Message = "Состояние клапана(закрыт)";
                            if (NewEventLog != null && !AlertValveClose) NewEventLog(this, message);
                            MySound = new DevSound() { NameDev = Name, Message = "КЛАПАН ЗАКРЫТ", Path = PathValve };
                            // MySound is rebuilt on every poll while the bit is set, but the sound
                            // event fires only while AlertValveClose is still false, so it fires
                            // once per closing.
                            if (EventSound != null && !AlertValveClose) EventSound.Invoke(this, MySound);
                            AlertValveClose = true;
                        }
                        else if ((statusH >> 4 & 0x01) == 0)
                        {
                            message.Message = "Состояние клапана(закрыт) - нет";
                            if (NewEventLog != null && AlertValveClose) NewEventLog(this, message);
                            AlertValveClose = false;
                        }
                        if ((statusH >> 5 & 0x01) == 0x01)
                        {
                            message.Message = "Срабатывание Порог 1 СН";
                            if (NewEventLog != null && !AlertCH1) NewEventLog(this, message);
                            MySound = new DevSound() { NameDev = Name, Message = "ПОРОГ 1", Path = PathGas1 };
                            if (EventSound != null && !AlertCH1) EventSound.Invoke(this, MySound);
                            AlertCH1 = true;
                        }
                        else if ((statusH >> 5 & 0x01) == 0)
                        {
                            message.Message = "Срабатывание Порог 1 СН - нет";
                            if (NewEventLog != null && AlertCH1) NewEventLog(this, message);
                            AlertCH1 = false;
                        }
                        if ((statusH >> 6 & 0x01) == 0x01)
                        {
                            message.Message = "Срабатывание Порог 2 СН";
                            if (NewEventLog != null && !AlertCH2) NewEventLog(this, message);
                            MySound = new DevSound() { NameDev = Name, Message = "ПОРОГ 2", Path = PathGas2 };
                            if (EventSound != null && !AlertCH2) EventSound.Invoke(this, MySound);
                            AlertCH2 = true;
                        }
                        else if ((statusH >> 6 & 0x01) == 0)
                        {
                            message.Message = "Срабатывание Порог 2 СН - нет";
                            if (NewEventLog != null && AlertCH2) NewEventLog(this, message);
                            AlertCH2 = false;
                        }
                        if ((statusH >> 7 & 0x01) == 0x01)
                        {
                            message.Message = "Авария 1";
                            if (NewEventLog != null && !Alert1) NewEventLog(this, message);
                            Alert1 = true;
                        }
                        else if ((statusH >> 7 & 0x01) == 0)
                        {
                            message.Message = "Авария 1 - нет";
                            if (NewEventLog != null && Alert1) NewEventLog(this, message);
                            Alert1 = false;
                        }
                        // The low byte starts here. Bit 0 is fire in both layouts, so AlertFire
                        // has the same meaning for PDE/BSU-E objects and for detector objects.
                        if ((statusL & 0x01) == 0x01)
                        {
                            message.Message = "Пожар";
                            if (NewEventLog != null && !AlertFire) NewEventLog(this, message);
                            MySound = new DevSound() { NameDev = Name, Message = "ПОЖАР", Path = PathFire };
                            if (EventSound != null && !AlertFire) EventSound.Invoke(this, MySound);
                            AlertFire = true;
                        }
                        else if ((statusL & 0x01) == 0)
                        {
                            message.Message = "Пожар - нет";
                            if (NewEventLog != null && AlertFire) NewEventLog(this, message);
                            AlertFire = false;
                        }
                        if ((statusL >> 1 & 0x01) == 0x01)
                        {
                            message.Message = "Внешний контакт";
                            if (NewEventLog != null && !AlertTriger) NewEventLog(this, message);
                            MySound = new DevSound() { NameDev = Name, Message = "ВНЕШНИЙ", Path = PathIn };
                            if (EventSound != null && !AlertTriger) EventSound.Invoke(this, MySound);
                            AlertTriger = true;
                        }
                        else if ((statusL >> 1 & 0x01) == 0)
                        {
                            message.Message = "Внешний контакт - нет";
                            if (NewEventLog != null && AlertTriger) NewEventLog(this, message);
                            AlertTriger = false;
                        }
                        if ((statusL >> 2 & 0x01) == 0x01)
                        {
                            message.Message = "Авария 2";
                            if (NewEventLog != null && !Alert2) NewEventLog(this, message);
                            Alert2 = true;
                        }
                        else if ((statusL >> 2 & 0x01) == 0)
                        {
                            message.Message = "Авария 2 - нет";
                            if (NewEventLog != null && Alert2) NewEventLog(this, message);
                            Alert2 = false;
                        }
                        if ((statusL >> 3 & 0x01) == 0x01)
                        {
                            message.Message = "Авария ТО";
                            if (NewEventLog != null && !AlertTO) NewEventLog(this, message);
                            AlertTO = true;
                        }
                        else if ((statusL >> 3 & 0x01) == 0)
                        {
                            message.Message = "Авария ТО - нет";
                            if (NewEventLog != null && AlertTO) NewEventLog(this, message);
                            AlertTO = false;
                        }
                        if ((statusL >> 4 & 0x01) == 0x01)
                        {
                            message.Message = "Срабатывание Порог 1 СO";
                            if (NewEventLog != null && !AlertCO1) NewEventLog(this, message);
                            MySound = new DevSound() { NameDev = Name, Message = "ПОРОГ 1", Path = PathGas1 };
                            if (EventSound != null && !AlertCO1) EventSound.Invoke(this, MySound);
                            AlertCO1 = true;
                        }
                        else if ((statusL >> 4 & 0x01) == 0)
                        {
                            message.Message = "Срабатывание Порог 1 СO - нет";
                            if (NewEventLog != null && AlertCO1) NewEventLog(this, message);
                            AlertCO1 = false;
                        }
                        if ((statusL >> 5 & 0x01) == 0x01)
                        {
                            message.Message = "Срабатывание Порог 2 СO";
                            if (NewEventLog != null && !AlertCO2) NewEventLog(this, message);
                            MySound = new DevSound() { NameDev = Name, Message = "ПОРОГ 2", Path = PathGas2 };
                            if (EventSound != null && !AlertCO2) EventSound.Invoke(this, MySound);
                            AlertCO2 = true;
                        }
                        else if ((statusL >> 5 & 0x01) == 0)
                        {
                            message.Message = "Срабатывание Порог 2 СO - нет";
                            if (NewEventLog != null && AlertCO2) NewEventLog(this, message);
                            AlertCO2 = false;
                        }
                        if ((statusL >> 6 & 0x01) == 0x01)
                        {
                            message.Message = "Обрыв клапана";
                            if (NewEventLog != null && !AlertCrashValve) NewEventLog(this, message);
                            AlertCrashValve = true;
                        }
                        else if ((statusL >> 6 & 0x01) == 0)
                        {
                            message.Message = "Обрыв клапана - нет";
                            if (NewEventLog != null && AlertCrashValve) NewEventLog(this, message);
                            AlertCrashValve = false;
                        }
                        if ((statusL >> 7 & 0x01) == 0x01)
                        {
                            message.Message = "Нет связи БСУ с  ведомыми";
                            if (NewEventLog != null && !AlertNoLinkBsuAndSlave) NewEventLog(this, message);
                            AlertNoLinkBsuAndSlave = true;
                        }
                        else if ((statusL >> 7 & 0x01) == 0)
                        {
                            message.Message = "Нет связи БСУ с  ведомыми - нет";
                            if (NewEventLog != null && AlertNoLinkBsuAndSlave) NewEventLog(this, message);
                            AlertNoLinkBsuAndSlave = false;
                        }
                        // The test button does not raise the device alarm. Any other flag decoded
                        // above does.
                        if (!(!AlertNoLinkBsuAndSlave && !AlertCrashValve && !AlertCH1 && !AlertCH2 && !AlertValveClose && !AlertCrash &&
                            !AlertCO1 && !AlertCO2 && !AlertTO && !Alert2 && !Alert1 && !AlertTriger && !AlertHak) || AlertFire)
                        {
                            // SetAlert is called on every decoded status block, not only when a
                            // flag changes. AlertFire sits outside the negated group but has the
                            // same effect as the flags inside it.
                            CommonTools.ArrayDevAlert.SetAlert(this, true);
                        }
                        else
                        {
                            CommonTools.ArrayDevAlert.SetAlert(this, false);
                        }
                        #endregion
                        break;
                    }
                // The detector layout is as follows. For H: bit0 CO1, bit1 CO2, bit2 fault, bit3
                // test button, bit4 valve closed, bit5 CH1, bit6 CH2. For L: bit0 smoke, bit1
                // external contact, bit2 temperature, bit3 no link, bit4 sensor short, bit5 sensor
                // break, bit6 valve break, bit7 not calibrated.
                case TypeObjScada.SzCo:
                case TypeObjScada.SzCh:
                case TypeObjScada.LoRaWanCO:
                case TypeObjScada.LoRaWanCH:
                case TypeObjScada.Bs:
                    {
                        if (NewEventLog != null)
                        {
                            Delegate[] clientList = NewEventLog.GetInvocationList();
                            for (int i = 0; i < clientList.Length - 1; i++)
                            {
                                this.NewEventLog -= clientList[i] as EventHandler<SzMessage>;
                            }
                        }
                        // For example, statusH 0x03 raises both CO thresholds, and statusL 0x81
                        // raises the smoke and not-calibrated flags.
                        if ((statusH & 0x01) == 0x01)
                        {
                            message.Message = "Срабатывание ПОРОГ 1 CO";
                            if (NewEventLog != null && !AlertCO1) NewEventLog(this, message);
                            MySound = new DevSound() { NameDev = Name, Message = "ПОРОГ 1", Path = PathGas1 };
                            if (EventSound != null && !AlertCO1) EventSound.Invoke(this, MySound);
                            AlertCO1 = true;
                        }
                        else if ((statusH & 0x01) == 0)
                        {
                            message.Message = "ПОРОГ 1 CO - нет";
                            if (NewEventLog != null && AlertCO1) NewEventLog(this, message);
                            AlertCO1 = false;
                        }
                        if ((statusH >> 1 & 0x01) == 0x01)
                        {
                            message.Message = "Срабатывание ПОРОГ 2 CO";
                            if (NewEventLog != null && !AlertCO2) NewEventLog(this, message);
                            MySound = new DevSound() { NameDev = Name, Message = "ПОРОГ 2", Path = PathGas2 };
                            if (EventSound != null && !AlertCO2) EventSound.Invoke(this, MySound);
                            AlertCO2 = true;
                        }
                        else if ((statusH >> 1 & 0x01) == 0)
                        {
                            message.Message = "ПОРОГ 2 CO - нет";
                            if (NewEventLog != null && AlertCO2) NewEventLog(this, message);
                            AlertCO2 = false;
                        }
                        if ((statusH >> 2 & 0x01) == 0x01)
                        {
                            message.Message = "Неисправность";
                            if (NewEventLog != null && !AlertCrash) NewEventLog(this, message);
                            AlertCrash = true;
                        }
                        else if ((statusH >> 2 & 0x01) == 0)
                        {
                            message.Message = "Неисправность - нет";
                            if (NewEventLog != null && AlertCrash) NewEventLog(this, message);
                            AlertCrash = false;
                        }
                        if ((statusH >> 3 & 0x01) == 0x01)
                        {
                            message.Message = "Кнопка тест";
                            if (NewEventLog != null && !AlertBtTest) NewEventLog(this, message);
                            AlertBtTest = true;
                        }
                        else if ((statusH >> 3 & 0x01) == 0)
                        {
                            message.Message = "Кнопка тест - нет";
                            if (NewEventLog != null && AlertBtTest) NewEventLog(this, message);
                            AlertBtTest = false;
                        }
                        if ((statusH >> 4 & 0x01) == 0x01)
                        {
                            message.Message = "Состояние клапана(закрыт)";
                            if (NewEventLog != null && !AlertValveClose) NewEventLog(this, message);
                            MySound = new DevSound() { NameDev = Name, Message = "КЛАПАН ЗАКРЫТ", Path = PathValve };
                            if (EventSound != null && !AlertValveClose) EventSound.Invoke(this, MySound);
                            AlertValveClose = true;
                        }
                        else if ((statusH >> 4 & 0x01) == 0)
                        {
                            message.Message = "Состояние клапана(закрыт) - нет";
                            if (NewEventLog != null && AlertValveClose) NewEventLog(this, message);
                            AlertValveClose = false;
                        }
                        if ((statusH >> 5 & 0x01) == 0x01)
                        {
                            message.Message = "Срабатывание Порог 1 СН";
                            if (NewEventLog != null && !AlertCH1) NewEventLog(this, message);
                            MySound = new DevSound() { NameDev = Name, Message = "ПОРОГ 1", Path = PathGas1 };
                            if (EventSound != null && !AlertCH1) EventSound.Invoke(this, MySound);
                            AlertCH1 = true;
                        }
                        else if ((statusH >> 5 & 0x01) == 0)
                        {
                            message.Message = "Срабатывание Порог 1 СН - нет";
                            if (NewEventLog != null && AlertCH1) NewEventLog(this, message);
                            AlertCH1 = false;
                        }
                        if ((statusH >> 6 & 0x01) == 0x01)
                        {
                            message.Message = "Срабатывание Порог 2 СН";
                            if (NewEventLog != null && !AlertCH2) NewEventLog(this, message);
                            MySound = new DevSound() { NameDev = Name, Message = "ПОРОГ 2", Path = PathGas2 };
                            if (EventSound != null && !AlertCH2) EventSound.Invoke(this, MySound);
                            AlertCH2 = true;
                        }
                        else if ((statusH >> 6 & 0x01) == 0)
                        {
                            message.Message = "Срабатывание Порог 2 СН - нет";
                            if (NewEventLog != null && AlertCH2) NewEventLog(this, message);
                            AlertCH2 = false;
                        }

                        // Bit 0 sets AlertFire as in the PDE layout, even though the message names
                        // the smoke detector.
                        if ((statusL & 0x01) == 0x01)
                        {
                            message.Message = "Дымовой датчик";
                            if (NewEventLog != null && !AlertFire) NewEventLog(this, message);
                            MySound = new DevSound() { NameDev = Name, Message = "ПОЖАР", Path = PathFire };
                            if (EventSound != null && !AlertFire) EventSound.Invoke(this, MySound);
                            AlertFire = true;
                        }
                        else if ((statusL & 0x01) == 0)
                        {
                            message.Message = "Дымовой датчик - нет";
                            if (NewEventLog != null && AlertFire) NewEventLog(this, message);
                            AlertFire = false;
                        }
                        if ((statusL >> 1 & 0x01) == 0x01)
                        {
                            message.Message = "Внешний контакт";
                            if (NewEventLog != null && !AlertTriger) NewEventLog(this, message);
                            MySound = new DevSound() { NameDev = Name, Message = "ВНЕШНИЙ", Path = PathIn };
                            if (EventSound != null && !AlertTriger) EventSound.Invoke(this, MySound);
                            AlertTriger = true;
                        }
                        else if ((statusL >> 1 & 0x01) == 0)
                        {
                            message.Message = "Внешний контакт - нет";
                            if (NewEventLog != null && AlertTriger) NewEventLog(this, message);
                            AlertTriger = false;
                        }
                        if ((statusL >> 2 & 0x01) == 0x01)
                        {
                            message.Message = "Температура не в норме";
                            if (NewEventLog != null && !AlertTermo) NewEventLog(this, message);
                            AlertTermo = true;
                        }
                        else if ((statusL >> 2 & 0x01) == 0)
                        {
                            message.Message = "Температура не в норме - нет";
                            if (NewEventLog != null && AlertTermo) NewEventLog(this, message);
                            AlertTermo = false;
                        }
                        // Bit 3 feeds AlertNoLink, which the device reports in its own status.
                        // AlertLink, by contrast, comes from this side's failed polls.
                        if ((statusL >> 3 & 0x01) == 0x01)
                        {
                            message.Message = "nolink";
                            if (NewEventLog != null && !AlertNoLink) NewEventLog(this, message);
                            AlertNoLink = true;

                        }
                        else if ((statusL >> 3 & 0x01) == 0)
                        {
                            message.Message = "nolink - нет";
                            if (NewEventLog != null && AlertNoLink) NewEventLog(this, message);
                            AlertNoLink = false;
                        }
                        if ((statusL >> 4 & 0x01) == 0x01)
                        {
                            message.Message = "Замыкание Датчика GAS";
                            if (NewEventLog != null && !AlertSensorGas) NewEventLog(this, message);
                            AlertSensorGas = true;
                        }
                        else if ((statusL >> 4 & 0x01) == 0)
                        {
                            message.Message = "Замыкание Датчика GAS - нет";
                            if (NewEventLog != null && AlertSensorGas) NewEventLog(this, message);
                            AlertSensorGas = false;
                        }

                        if ((statusL >> 5 & 0x01) == 0x01)
                        {
                            message.Message = "Обрыв Датчика GAS";
                            if (NewEventLog != null && !AlertCrashSensor) NewEventLog(this, message);
                            AlertCrashSensor = true;
                        }
                        else if ((statusL >> 5 & 0x01) == 0)
                        {
                            message.Message = "Обрыв Датчика GAS - нет";
                            if (NewEventLog != null && AlertCrashSensor) NewEventLog(this, message);
                            AlertCrashSensor = false;
                        }
                        if ((statusL >> 6 & 0x01) == 0x01)
                        {
                            message.Message = "Обрыв клапана";
                            if (NewEventLog != null && !AlertCrashValve) NewEventLog(this, message);
                            AlertCrashValve = true;
                        }
                        else if ((statusL >> 6 & 0x01) == 0)
                        {
                            message.Message = "Обрыв клапана - нет";
                            if (NewEventLog != null && AlertCrashValve) NewEventLog(this, message);
                            AlertCrashValve = false;
                        }
                        if ((statusL >> 7 & 0x01) == 0x01)
                        {
                            message.Message = "Неоткалиброван";
                            if (NewEventLog != null && !AlertNoCalib) NewEventLog(this, message);
                            AlertNoCalib = true;
                        }
                        else if ((statusL >> 7 & 0x01) == 0)
                        {
                            message.Message = "Неоткалиброван - нет";
                            if (NewEventLog != null && AlertNoCalib) NewEventLog(this, message);
                            AlertNoCalib = false;
                        }

                        // As above, the test button is left out of the alarm state.
                        if (!AlertNoCalib && !AlertCrashValve && !AlertCrashSensor && !AlertSensorGas && !AlertNoLink &&
                            !AlertTermo && !AlertTriger && !AlertFire && !AlertCH1 && !AlertCH2 && !AlertValveClose &&
                            !AlertCrash && !AlertCO1 && !AlertCO2)
                        {
                            // In this layout every decoded flag except AlertBtTest counts toward
                            // the alarm, including the temperature, sensor and calibration faults.
                            CommonTools.ArrayDevAlert.SetAlert(this, false);
                        }
                        else
                        {
                            CommonTools.ArrayDevAlert.SetAlert(this, true);
                        }
                        break;
                    }
            }
        }

        public void NewEvent()
        {
            // With no record and no source object, the full overload skips both branches. When a
            // subscriber is present, it only tells NewEventDev to redraw from the current state,
            // after setting dataEventSlave to null.
            NewEvent(null, false, null);
        }
        public void NewEvent(EventDev evD)
        {
            // A record passed without a source object is applied with valveForTheBsuke false, so a
            // Valve object goes through the generic codes of ThisEvent.
            NewEvent(evD, false, null);
        }
        //Новое событие при подключении напрямую LoraWan, режим Серверное ПО
        public void NewLoraEvent(RX dataRX)
        {
            // Only unconfirmed uplinks for LoRaWAN CO/CH and PDE-LoRa objects are processed, and
            // only when someone listens to NewEventDevLoraRX. Frames for another Modbus address
            // inside the payload are ignored after decoding.
            if (NewEventDevLoraRX != null && dataRX != null && dataRX.type == "UNCONF_UP" 
                && (TypeDevice == TypeObjScada.LoRaWanCO || TypeDevice == TypeObjScada.LoRaWanCH || TypeDevice == TypeObjScada.PdeLora))
            {
                // The payload is decoded here to get the address and the alarm bits.
                // SendEventToLog decodes it again for the status bytes.
                ModbusSz modB = new ModbusSz { Dev = TypeDevice };
                modB.DecodeData(dataRX.data);
                // ChekAlert latches on any alarm or warning, even from a frame for another
                // address. It is cleared only through NewLoraEventChekAlert(false).
                if (modB.Alert || modB.AlertWarning) ChekAlert = true;
                // Matching uses the Modbus address inside the payload. Several objects can receive
                // the same uplink, and only the one whose Adr matches reacts. The ChekAlert latch
                // above is set before this check.
                if (modB.Adr == Adr)
                {
                    // While an alert is latched, a quiet frame does not rebuild the status tables,
                    // so the screen keeps showing the alarm state.
                    if (!ChekAlert || (modB.Alert && ChekAlert) || (modB.AlertWarning && ChekAlert)) CreateTableStatus(dataRX);
                    // Subscribers hear about every matching frame, even when the status tables
                    // above were left as they were.
                    NewEventDevLoraRX(this, dataRX);
                    // An empty alert text makes SendEventToLog compare and decode the status bytes
                    // instead of logging a fixed message.
                    SendEventToLog(dataRX, "");
                    // timeLora is nonzero after this block, so the tick handler is attached and
                    // the timer started once per object. A second subscription would run the link
                    // check twice per second.
                    if (timeLora == 0 && modB.Time != 0)
                    {
                        // The device reports its send period in modB.Time, in minutes when MinSec
                        // is 1 and in seconds otherwise. The link timeout is four periods. For
                        // example, Time 15 in minutes gives 15 * 60 * 4 = 3600 s, and Time 30 in
                        // seconds gives 120 s.
                        timeLora = modB.MinSec == 1 ? modB.Time * 60 * 4 : modB.Time * 4;
                        // The one-second interval is what makes timeLora a count of seconds for
                        // the comparison in MyTimeLora_Tick.
                        myTimeLora.Interval = 1000;
                        myTimeLora.Tick += MyTimeLora_Tick;
                        myTimeLora.Start();
                    }
                    // This time stamp drives the link timeout in MyTimeLora_Tick. TempRxData keeps
                    // the last frame so the tables can be rebuilt without a new uplink.
                    dateTimeLora = DateTime.Now;
                    TempRxData = dataRX;
                }
            }
        }
        //при 0 рассылаем уведомление об изменении состояния "оверлея" обьекта с учетом аварии от других устройств
        public void NewLoraEventChekAlert(bool alert)
        {
            // Only a reset (false) is handled. The latch is set again at once if the stored frame
            // still carries an alarm or warning, or if the link is lost. The tables are redrawn
            // only when the latch stays clear.
            if (!alert)
            {
                // The latch is cleared first and set again below if the stored frame or the link
                // state still calls for it, so callers can reset it without checking anything
                // themselves.
                ChekAlert = alert;
                // The same gate as in NewLoraEvent is applied to the stored frame. Before the
                // first accepted uplink TempRxData is null, so only the latch is cleared.
                if (NewEventDevLoraRX != null && TempRxData != null && TempRxData.type == "UNCONF_UP" 
                    && (TypeDevice == TypeObjScada.LoRaWanCO || TypeDevice == TypeObjScada.LoRaWanCH || TypeDevice == TypeObjScada.PdeLora))
                {
                    ModbusSz modB = new ModbusSz { Dev = TypeDevice };
                    modB.DecodeData(TempRxData.data);
                    // While AlertLinkLora is true the latch comes straight back, so a reset during
                    // a link loss leaves the tables as they are.
                    if (modB.Alert || modB.AlertWarning || AlertLinkLora) ChekAlert = true;
                    if (modB.Adr == Adr && !ChekAlert)
                    {
                        // Rebuilding from TempRxData shows the last received values at once,
                        // without waiting for a new uplink.
                        CreateTableStatus(TempRxData);
                        NewEventDevLoraRX(this, TempRxData);
                    }
                }
            }
        }
        /// <summary>
        /// Last status bytes evaluated for a LoRa object, starting at 0. On the first uplink a byte
        /// of 0 therefore logs nothing, and a nonzero byte is decoded bit by bit.
        /// </summary>
        private int tempLoraStatusH = 0;
        private int tempLoraStatusL = 0;
        /// <summary>
        /// The bits of a status byte are re-evaluated only when that byte differs from the last one
        /// seen for this device, so a repeated uplink logs nothing. A non-empty stAlert skips bit
        /// decoding and only logs that text.
        /// </summary>
        private void SendEventToLog(RX e, string stAlert)
        {
            // Without a log subscriber the method does nothing, so the stored LoRa bytes and the
            // alert flags it maintains are not updated either.
            if (NewEventLog != null)
            {
                Delegate[] clientList = NewEventLog.GetInvocationList();
                for (int i = 0; i < clientList.Length - 1; i++)
                {
                    this.NewEventLog -= clientList[i] as EventHandler<SzMessage>;
                }
                SzMessage message = new SzMessage() { Adr = Adr, Dev = typeDevice, Name = Name };
                ModbusSz modB = new ModbusSz { Dev = TypeDevice };
                // The status bytes come from a fresh decode of the frame rather than from the
                // caller's decoder.
                modB.DecodeData(e.data);
                //StatusH
                if (tempLoraStatusH != modB.StatusH && stAlert == "")
                {
                    // Type 0x8005 uses its own layout. H bit1 is fault, bit3 break-in, bits 4..7
                    // are valve, CH1, CH2 and alert 1. L follows the PDE low-byte layout.
                    if (modB.TypeDev == 0x8005)
                    {
                        //РИ
                        #region РИ
                        //авария
                        if ((modB.StatusH >> 1 & 0x01) == 0x01)
                        {
                            message.Message = "Неисправность";
                            if (NewEventLog != null && !AlertCrash) NewEventLog(this, message);
                            AlertCrash = true;
                        }
                        else if ((modB.StatusH >> 1 & 0x01) == 0)
                        {
                            message.Message = "Неисправность - нет";
                            if (NewEventLog != null && AlertCrash) NewEventLog(this, message);
                            AlertCrash = false;
                        }
                        //кнопка тест
                        if ((modB.Data[8] >> 3 & 0x01) == 0x01)
                        {
                            message.Message = "Кнопка тест";
                            if (NewEventLog != null && !AlertBtTest) NewEventLog(this, message);
                            AlertBtTest = true;
                        }
                        else if ((modB.Data[8] >> 3 & 0x01) == 0)
                        {
                            message.Message = "Кнопка тест - нет";
                            if (NewEventLog != null && AlertBtTest) NewEventLog(this, message);
                            AlertBtTest = false;
                        }
                        //взлом
                        if ((modB.StatusH >> 3 & 0x01) == 0x01)
                        {
                            message.Message = "Взлом";
                            if (NewEventLog != null && !AlertBreak) NewEventLog(this, message);
                            AlertBreak = true;
                        }
                        else if ((modB.StatusH >> 3 & 0x01) == 0)
                        {
                            message.Message = "Взлом - нет";
                            if (NewEventLog != null && AlertBreak) NewEventLog(this, message);
                            AlertBreak = false;
                        }
                        //состояние клапана
                        if ((modB.StatusH >> 4 & 0x01) == 0x01)
                        {
                            message.Message = "Состояние клапана(закрыт)";
                            if (NewEventLog != null && !AlertValveClose) NewEventLog(this, message);
                            AlertValveClose = true;
                            MySound = new DevSound() { NameDev = Name, Message = "КЛАПАН ЗАКРЫТ", Path = PathValve };
                            // Unlike ReadStatus, the sound here does not wait for the flag edge.
                            // The block runs only when the byte changed, and then every set bit
                            // sounds again. If StatusH goes from 0x10 to 0x30, the valve sound
                            // plays again along with the new CH1 sound.
                            if (EventSound != null) EventSound.Invoke(this, MySound);
                        }
                        else if ((modB.StatusH >> 4 & 0x01) == 0)
                        {
                            message.Message = "Состояние клапана(закрыт) - нет";
                            if (NewEventLog != null && AlertValveClose) NewEventLog(this, message);
                            AlertValveClose = false;
                        }
                        if ((modB.StatusH >> 5 & 0x01) == 0x01)
                        {
                            message.Message = "Срабатывание Порог 1 СН";
                            if (NewEventLog != null && !AlertCH1) NewEventLog(this, message);
                            AlertCH1 = true;
                            MySound = new DevSound() { NameDev = Name, Message = "ПОРОГ 1", Path = PathGas1 };
                            if (EventSound != null) EventSound.Invoke(this, MySound);
                        }
                        else if ((modB.StatusH >> 5 & 0x01) == 0)
                        {
                            message.Message = "Срабатывание Порог 1 СН - нет";
                            if (NewEventLog != null && AlertCH1) NewEventLog(this, message);
                            AlertCH1 = false;
                        }
                        if ((modB.StatusH >> 6 & 0x01) == 0x01)
                        {
                            message.Message = "Срабатывание Порог 2 СН";
                            if (NewEventLog != null && !AlertCH2) NewEventLog(this, message);
                            AlertCH2 = true;
                            MySound = new DevSound() { NameDev = Name, Message = "ПОРОГ 2", Path = PathGas2 };
                            if (EventSound != null) EventSound.Invoke(this, MySound);
                        }
                        else if ((modB.StatusH >> 6 & 0x01) == 0)
                        {
                            message.Message = "Срабатывание Порог 2 СН - нет";
                            if (NewEventLog != null && AlertCH2) NewEventLog(this, message);
                            AlertCH2 = false;
                        }
                        if ((modB.StatusH >> 7 & 0x01) == 0x01)
                        {
                            message.Message = "Аверия 1";
                            if (NewEventLog != null && !Alert1) NewEventLog(this, message);
                            Alert1 = true;
                            MySound = new DevSound() { NameDev = Name, Message = "Аверия 1", Path = PathValve };
                            if (EventSound != null) EventSound.Invoke(this, MySound);
                        }
                        else if ((modB.StatusH >> 7 & 0x01) == 0)
                        {
                            message.Message = "Аверия 1 - нет";
                            if (NewEventLog != null && Alert1) NewEventLog(this, message);
                            Alert1 = false;
                        }
                        // The byte is stored only after all its bits are applied, so the next
                        // uplink is compared against the state that was logged.
                        tempLoraStatusH = modB.StatusH;
                        #endregion
                    }
                    else
                    {
                        #region СО, СН, РО, РН, PDE
                        //порог 1
                        if ((modB.StatusH & 0x01) == 0x01)
                        {
                            message.Message = "Срабатывание ПОРОГ 1 CO";
                            if (NewEventLog != null && !AlertCO1) NewEventLog(this, message);
                            AlertCO1 = true;
                            MySound = new DevSound() { NameDev = Name, Message = "ПОРОГ 1", Path = PathGas1 };
                            if (EventSound != null) EventSound.Invoke(this, MySound);
                        }
                        else if ((modB.StatusH & 0x01) == 0)
                        {
                            message.Message = "ПОРОГ 1 CO - нет";
                            if (NewEventLog != null && AlertCO1) NewEventLog(this, message);
                            AlertCO1 = false;
                        }
                        //порог 2
                        if ((modB.StatusH >> 1 & 0x01) == 0x01)
                        {
                            message.Message = "Срабатывание ПОРОГ 2 CO";
                            if (NewEventLog != null && !AlertCO2) NewEventLog(this, message);
                            AlertCO2 = true;
                            MySound = new DevSound() { NameDev = Name, Message = "ПОРОГ 2", Path = PathGas2 };
                            if (EventSound != null) EventSound.Invoke(this, MySound);
                        }
                        else if ((modB.StatusH >> 1 & 0x01) == 0)
                        {
                            message.Message = "ПОРОГ 2 CO - нет";
                            if (NewEventLog != null && AlertCO2) NewEventLog(this, message);
                            AlertCO2 = false;
                        }
                        //авария
                        if ((modB.StatusH >> 2 & 0x01) == 0x01)
                        {
                            message.Message = "Неисправность";
                            if (NewEventLog != null && !AlertCrash) NewEventLog(this, message);
                            AlertCrash = true;
                        }
                        else if ((modB.StatusH >> 2 & 0x01) == 0)
                        {
                            message.Message = "Неисправность - нет";
                            if (NewEventLog != null && AlertCrash) NewEventLog(this, message);
                            AlertCrash = false;
                        }
                        //кнопка тест
                        if ((modB.StatusH >> 3 & 0x01) == 0x01)
                        {
                            message.Message = "Кнопка тест";
                            if (NewEventLog != null && !AlertBtTest) NewEventLog(this, message);
                            AlertBtTest = true;
                        }
                        else if ((modB.StatusH >> 3 & 0x01) == 0)
                        {
                            message.Message = "Кнопка тест - нет";
                            if (NewEventLog != null && AlertBtTest) NewEventLog(this, message);
                            AlertBtTest = false;
                        }
                        //состояние клапана
                        if ((modB.StatusH >> 4 & 0x01) == 0x01)
                        {
                            message.Message = "Состояние клапана(закрыт)";
                            if (NewEventLog != null && !AlertValveClose) NewEventLog(this, message);
                            AlertValveClose = true;
                            MySound = new DevSound() { NameDev = Name, Message = "КЛАПАН ЗАКРЫТ", Path = PathValve };
                            if (EventSound != null) EventSound.Invoke(this, MySound);
                        }
                        else if ((modB.StatusH >> 4 & 0x01) == 0)
                        {
                            message.Message = "Состояние клапана(закрыт) - нет";
                            if (NewEventLog != null && AlertValveClose) NewEventLog(this, message);
                            AlertValveClose = false;
                        }
                        if ((modB.StatusH >> 5 & 0x01) == 0x01)
                        {
                            message.Message = "Срабатывание Порог 1 СН";
                            if (NewEventLog != null && !AlertCH1) NewEventLog(this, message);
                            AlertCH1 = true;
                            MySound = new DevSound() { NameDev = Name, Message = "ПОРОГ 1", Path = PathGas1 };
                            if (EventSound != null) EventSound.Invoke(this, MySound);
                        }
                        else if ((modB.StatusH >> 5 & 0x01) == 0)
                        {
                            message.Message = "Срабатывание Порог 1 СН - нет";
                            if (NewEventLog != null && AlertCH1) NewEventLog(this, message);
                            AlertCH1 = false;
                        }
                        if ((modB.StatusH >> 6 & 0x01) == 0x01)
                        {
                            message.Message = "Срабатывание Порог 2 СН";
                            if (NewEventLog != null && !AlertCH2) NewEventLog(this, message);
                            AlertCH2 = true;
                            MySound = new DevSound() { NameDev = Name, Message = "ПОРОГ 2", Path = PathGas2 };
                            if (EventSound != null) EventSound.Invoke(this, MySound);
                        }
                        else if ((modB.StatusH >> 6 & 0x01) == 0)
                        {
                            message.Message = "Срабатывание Порог 2 СН - нет";
                            if (NewEventLog != null && AlertCH2) NewEventLog(this, message);
                            AlertCH2 = false;
                        }
                        tempLoraStatusH = modB.StatusH;
                        #endregion
                    }
                }
                //StatusL
                if (tempLoraStatusL != modB.StatusL && stAlert == "")
                {
                    // The low byte is compared with its own stored copy, so a change in one byte
                    // does not re-evaluate the other.
                    if (modB.TypeDev == 0x8005)
                    {
                        //РИ
                        #region РИ
                        if ((modB.StatusL & 0x01) == 0x01)
                        {
                            // For type 0x8005 the low byte follows the PDE layout, so bit 2 is
                            // alert 2 and bit 3 is TO, where the detector layout has temperature
                            // and no-link.
                            message.Message = "Дымовой датчик";
                            if (NewEventLog != null && !AlertFire) NewEventLog(this, message);
                            AlertFire = true;
                            MySound = new DevSound() { NameDev = Name, Message = "ПОЖАР", Path = PathFire };
                            if (EventSound != null) EventSound.Invoke(this, MySound);
                        }
                        else if ((modB.StatusL & 0x01) == 0)
                        {
                            message.Message = "Дымовой датчик - нет";
                            if (NewEventLog != null && AlertFire) NewEventLog(this, message);
                            AlertFire = false;
                        }
                        if ((modB.StatusL >> 1 & 0x01) == 0x01)
                        {
                            message.Message = "Внешний контакт";
                            if (NewEventLog != null && !AlertTriger) NewEventLog(this, message);
                            AlertTriger = true;
                            MySound = new DevSound() { NameDev = Name, Message = "ВНЕШНИЙ", Path = PathIn };
                            if (EventSound != null) EventSound.Invoke(this, MySound);
                        }
                        else if ((modB.StatusL >> 1 & 0x01) == 0)
                        {
                            message.Message = "Внешний контакт - нет";
                            if (NewEventLog != null && AlertTriger) NewEventLog(this, message);
                            AlertTriger = false;
                        }
                        if ((modB.StatusL >> 2 & 0x01) == 0x01)
                        {
                            message.Message = "Авария 2";
                            if (NewEventLog != null && !Alert2) NewEventLog(this, message);
                            Alert2 = true;
                        }
                        else if ((modB.StatusL >> 2 & 0x01) == 0)
                        {
                            message.Message = "Авария 2 - нет";
                            if (NewEventLog != null && Alert2) NewEventLog(this, message);
                            Alert2 = false;
                        }
                        if ((modB.StatusL >> 3 & 0x01) == 0x01)
                        {
                            message.Message = "Авария ТО";
                            if (NewEventLog != null && !AlertTO) NewEventLog(this, message);
                            AlertTO = true;
                        }
                        else if ((modB.StatusL >> 3 & 0x01) == 0)
                        {
                            message.Message = "Авария ТО - нет";
                            if (NewEventLog != null && AlertTO) NewEventLog(this, message);
                            AlertTO = false;
                        }

                        if ((modB.StatusL >> 4 & 0x01) == 0x01)
                        {
                            message.Message = "Срабатывание ПОРОГ 1 CO";
                            if (NewEventLog != null && !AlertCO1) NewEventLog(this, message);
                            AlertCO1 = true;
                            MySound = new DevSound() { NameDev = Name, Message = "ПОРОГ 1", Path = PathGas1 };
                            if (EventSound != null) EventSound.Invoke(this, MySound);
                        }
                        else if ((modB.StatusL >> 4 & 0x01) == 0)
                        {
                            message.Message = "ПОРОГ 1 CO - нет";
                            if (NewEventLog != null && AlertCO1) NewEventLog(this, message);
                            AlertCO1 = false;
                        }
                        if ((modB.StatusL >> 5 & 0x01) == 0x01)
                        {
                            message.Message = "Срабатывание ПОРОГ 2 CO";
                            if (NewEventLog != null && !AlertCO2) NewEventLog(this, message);
                            AlertCO2 = true;
                            MySound = new DevSound() { NameDev = Name, Message = "ПОРОГ 2", Path = PathGas2 };
                            if (EventSound != null) EventSound.Invoke(this, MySound);
                        }
                        else if ((modB.StatusL >> 5 & 0x01) == 0)
                        {
                            message.Message = "ПОРОГ 2 CO - нет";
                            if (NewEventLog != null && AlertCO2) NewEventLog(this, message);
                            AlertCO2 = false;
                        }
                        if ((modB.StatusL >> 6 & 0x01) == 0x01)
                        {
                            message.Message = "Обрыв клапана";
                            if (NewEventLog != null && !AlertCrashValve) NewEventLog(this, message);
                            AlertCrashValve = true;
                        }
                        else if ((modB.StatusL >> 6 & 0x01) == 0)
                        {
                            message.Message = "Обрыв клапана - нет";
                            if (NewEventLog != null && AlertCrashValve) NewEventLog(this, message);
                            AlertCrashValve = false;
                        }
                        if ((modB.StatusL >> 7 & 0x01) == 0x01)
                        {
                            message.Message = "Нет связи БСУ с  ведомыми";
                            if (NewEventLog != null && !AlertNoLinkBsuAndSlave) NewEventLog(this, message);
                            AlertNoLinkBsuAndSlave = true;
                        }
                        else if ((modB.StatusL >> 7 & 0x01) == 0)
                        {
                            message.Message = "Cвязь БСУ с  ведомыми восстановлена";
                            if (NewEventLog != null && AlertNoLinkBsuAndSlave) NewEventLog(this, message);
                            AlertNoLinkBsuAndSlave = false;
                        }
                        tempLoraStatusL = modB.StatusL;
                        #endregion
                    }
                    else
                    {
                        #region СО, СН, РО, РН, PDE
                        // The other LoRa types use the detector low-byte layout, including the
                        // temperature and sensor bits.
                        if ((modB.StatusL & 0x01) == 0x01)
                        {
                            message.Message = "Дымовой датчик";
                            if (NewEventLog != null && !AlertFire) NewEventLog(this, message);
                            AlertFire = true;
                            MySound = new DevSound() { NameDev = Name, Message = "ПОЖАР", Path = PathFire };
                            if (EventSound != null) EventSound.Invoke(this, MySound);
                        }
                        else if ((modB.StatusL & 0x01) == 0)
                        {
                            message.Message = "Дымовой датчик - нет";
                            if (NewEventLog != null && AlertFire) NewEventLog(this, message);
                            AlertFire = false;
                        }
                        if ((modB.StatusL >> 1 & 0x01) == 0x01)
                        {
                            message.Message = "Внешний контакт";
                            if (NewEventLog != null && !AlertTriger) NewEventLog(this, message);
                            AlertTriger = true;
                            MySound = new DevSound() { NameDev = Name, Message = "ВНЕШНИЙ", Path = PathIn };
                            if (EventSound != null) EventSound.Invoke(this, MySound);
                        }
                        else if ((modB.StatusL >> 1 & 0x01) == 0)
                        {
                            message.Message = "Внешний контакт - нет";
                            if (NewEventLog != null && AlertTriger) NewEventLog(this, message);
                            AlertTriger = false;
                        }
                        if ((modB.StatusL >> 2 & 0x01) == 0x01)
                        {
                            message.Message = "Температура не в норме";
                            if (NewEventLog != null && !AlertTermo) NewEventLog(this, message);
                            AlertTermo = true;
                        }
                        else if ((modB.StatusL >> 2 & 0x01) == 0)
                        {
                            message.Message = "Температура не в норме - нет";
                            if (NewEventLog != null && AlertTermo) NewEventLog(this, message);
                            AlertTermo = false;
                        }
                        if ((modB.StatusL >> 3 & 0x01) == 0x01)
                        {
                            message.Message = "nolink";
                            if (NewEventLog != null && !AlertNoLink) NewEventLog(this, message);
                            AlertNoLink = true;
                        }
                        else if ((modB.StatusL >> 3 & 0x01) == 0)
                        {
                            message.Message = "nolink - нет";
                            if (NewEventLog != null && AlertNoLink) NewEventLog(this, message);
                            AlertNoLink = false;
                        }
                        if ((modB.StatusL >> 4 & 0x01) == 0x01)
                        {
                            message.Message = "Замыкание Датчика GAS";
                            if (NewEventLog != null && !AlertSensorGas) NewEventLog(this, message);
                            AlertSensorGas = true;
                        }
                        else if ((modB.StatusL >> 4 & 0x01) == 0)
                        {
                            message.Message = "Замыкание Датчика GAS - нет";
                            if (NewEventLog != null && AlertSensorGas) NewEventLog(this, message);
                            AlertSensorGas = false;
                        }
                        //CrashSensor
                        if ((modB.StatusL >> 5 & 0x01) == 0x01)
                        {
                            message.Message = "Обрыв Датчика GAS";
                            if (NewEventLog != null && !AlertCrashSensor) NewEventLog(this, message);
                            AlertCrashSensor = true;
                        }
                        else if ((modB.StatusL >> 5 & 0x01) == 0)
                        {
                            message.Message = "Обрыв Датчика GAS - нет";
                            if (NewEventLog != null && AlertCrashSensor) NewEventLog(this, message);
                            AlertCrashSensor = false;
                        }
                        //CrashValve
                        if ((modB.StatusL >> 6 & 0x01) == 0x01)
                        {
                            message.Message = "Обрыв клапана";
                            if (NewEventLog != null && !AlertCrashValve) NewEventLog(this, message);
                            AlertCrashValve = true;
                        }
                        else if ((modB.StatusL >> 6 & 0x01) == 0)
                        {
                            message.Message = "Обрыв клапана - нет";
                            if (NewEventLog != null && AlertCrashValve) NewEventLog(this, message);
                            AlertCrashValve = false;
                        }
                        //NoCalib
                        if ((modB.StatusL >> 7 & 0x01) == 0x01)
                        {
                            message.Message = "Неоткалиброван";
                            if (NewEventLog != null && !AlertNoCalib) NewEventLog(this, message);
                            AlertNoCalib = true;
                        }
                        else if ((modB.StatusL >> 7 & 0x01) == 0)
                        {
                            message.Message = "Неоткалиброван - нет";
                            if (NewEventLog != null && AlertNoCalib) NewEventLog(this, message);
                            AlertNoCalib = false;
                        }
                        tempLoraStatusL = modB.StatusL;
                        #endregion
                    }
                }
                // Link loss and recovery from the LoRa timer arrive here as text, without touching
                // the stored status bytes.
                if (stAlert != "")
                {
                    message.Message = stAlert;
                    // This text goes out on every call that carries it. MyTimeLora_Tick calls only
                    // when AlertLinkLora changes, which keeps loss and recovery to one message
                    // each.
                    if (NewEventLog != null) NewEventLog(this, message);
                }
            }
        }
        /// <summary>
        /// This does nothing unless NewEventDev has a subscriber. With an EventDev it applies the
        /// three slave records. Without one, it copies valve, fire and link state from obj when obj
        /// relays data (InOutData). In both cases it then notifies the screens.
        /// </summary>
        public void NewEvent(EventDev evD, bool valveForTheBsuke, ScadaObjDev obj)
        {
            if (NewEventDev != null)
            {
                // The record is stored even when it is null, so dataEventSlave reflects the last
                // call that found a subscriber.
                dataEventSlave = evD;
                if (evD != null)
                {
                    // BsuKe, BsuE, the params types and any type without a case skip record
                    // handling and get only the NewEventDev notification below.
                    switch (TypeDevice)
                    {
                        case TypeObjScada.BsuKe: break;
                        case TypeObjScada.BsuE: break;
                        case TypeObjScada.SzCo:
                            {
                                // Record 3 is the oldest, so the newest event is applied last and
                                // decides the final state.
                                if (dataEventSlave.Event3) ThisEvent(dataEventSlave.adr3, dataEventSlave.code3, 0x04, 0x05, 0x0e, 0x0f);
                                if (dataEventSlave.Event2) ThisEvent(dataEventSlave.adr2, dataEventSlave.code2, 0x04, 0x05, 0x0e, 0x0f);
                                // SzCo uses 0x04/0x05 to raise thresholds 1/2 and 0x0E/0x0F to
                                // clear them. SzCh uses 0x02/0x03 and 0x10/0x11.
                                if (dataEventSlave.Event1) ThisEvent(dataEventSlave.adr1, dataEventSlave.code1, 0x04, 0x05, 0x0e, 0x0f);
                                break;
                            }
                        case TypeObjScada.SzCh:
                            {
                                // For example, if record 3 carries this object's address with code
                                // 0x02 and record 1 carries code 0x10, Threshold1 is set and then
                                // cleared, so the newest record decides.
                                if (dataEventSlave.Event3) ThisEvent(dataEventSlave.adr3, dataEventSlave.code3, 0x02, 0x03, 0x10, 0x11);
                                if (dataEventSlave.Event2) ThisEvent(dataEventSlave.adr2, dataEventSlave.code2, 0x02, 0x03, 0x10, 0x11);
                                if (dataEventSlave.Event1) ThisEvent(dataEventSlave.adr1, dataEventSlave.code1, 0x02, 0x03, 0x10, 0x11);
                                break;
                            }
                        case TypeObjScada.SzCoParams: break;
                        case TypeObjScada.SzChParams: break;
                        case TypeObjScada.Valve:
                            {
                                // Valves behind a BSU-KE use their own code set in ThisEventValve.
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
                            }
                        case TypeObjScada.FireSensor:
                            {
                                // Fire sensors and Brv objects use the overload with placeholder
                                // threshold codes, so only the shared codes for fire, contact,
                                // link, valve and BrvIn change their state.
                                if (dataEventSlave.Event3) ThisEvent(dataEventSlave.adr3, dataEventSlave.code3);
                                if (dataEventSlave.Event2) ThisEvent(dataEventSlave.adr2, dataEventSlave.code2);
                                if (dataEventSlave.Event1) ThisEvent(dataEventSlave.adr1, dataEventSlave.code1);
                                break;
                            }
                        case TypeObjScada.Brv:
                            {
                                if (dataEventSlave.Event3) ThisEvent(dataEventSlave.adr3, dataEventSlave.code3);
                                if (dataEventSlave.Event2) ThisEvent(dataEventSlave.adr2, dataEventSlave.code2);
                                if (dataEventSlave.Event1) ThisEvent(dataEventSlave.adr1, dataEventSlave.code1);
                                break;
                            }
                    }
                }
                else if (obj != null)
                {
                    // Closed takes precedence over break when both flags are set, because the
                    // else-if chain checks AlertValveClose first.
                    if (obj.InOutData)
                    {
                        //* StatusValve - 0 откр.
                        //* StatusValve - 1 закр.
                        //* StatusValve - 2 обр.
                        
                        if (!obj.AlertValveClose && !obj.AlertCrashValve)
                        {
                            StatusValve = 0;
                        }
                        else if (obj.AlertValveClose)
                        {
                            StatusValve = 1;
                        }
                        else if (obj.AlertCrashValve)
                        {
                            StatusValve = 2;
                        }
                        // FireAlert and NoLink are replaced outright, so a relaying object's state
                        // overrides whatever earlier BSU records set here.
                        FireAlert = obj.AlertFire;
                        // NoLink follows the source object's Modbus link flag.
                        NoLink = obj.AlertLink;
                    }
                }
                // Raised after either branch, or after neither when evD and obj are both null.
                NewEventDev(this, EventArgs.Empty);
            }
        }
        private void ThisEvent(byte adrEvent, byte codeEvent)
        {
            // All four threshold codes are 0x50 here, so for any other code only the shared checks
            // in the method can match.
            ThisEvent(adrEvent, codeEvent, 0x50, 0x50, 0x50, 0x50);
        }
        //0x50 переменная без использования
        private void ThisEvent(byte adrEvent, byte codeEvent, byte yesCode1, byte yesCode2, byte noCode1, byte noCode2)
        {
            // Only records addressed to this device change its state. Several checks may match the
            // same code, because the yes/no codes are compared independently.
            if (adrEvent == Adr)
            {
                //тревоги
                if (codeEvent == yesCode1)
                {
                    // The yes and no codes are compared separately, and the set checks come before
                    // the clear checks. A code equal to both a yes value and a no value is
                    // therefore set and then cleared.
                    Threshold1 = true;
                    MySound = new DevSound() { NameDev = Name, Message = "ПОРОГ 1", Path = PathGas1 };
                    if (EventSound != null) EventSound.Invoke(this, MySound);
                }
                if (codeEvent == yesCode2)
                {
                    Threshold2 = true;
                    MySound = new DevSound() { NameDev = Name, Message = "ПОРОГ 2", Path = PathGas2 };
                    if (EventSound != null) EventSound.Invoke(this, MySound);
                }
                // The shared codes act on every object type that reaches here. Codes 0x01 and 0x16
                // set and clear ExternalContact, 0x1F and 0x20 set and clear BrvIn, 0x08 and 0x14
                // set and clear NoLink, and 0x00 and 0x15 set and clear FireAlert.
                if (codeEvent == 0x01)
                {
                    ExternalContact = true;
                    MySound = new DevSound() { NameDev = Name, Message = "ВНЕШНИЙ", Path = PathIn };
                    if (EventSound != null) EventSound.Invoke(this, MySound);
                }
                if (codeEvent == 0x1F) BrvIn = true;
                //отмена
                if (codeEvent == noCode1) Threshold1 = false;
                if (codeEvent == noCode2) Threshold2 = false;
                if (codeEvent == 0x16) ExternalContact = false;
                if (codeEvent == 0x20) BrvIn = false;
                if (codeEvent == 0x08) NoLink = true;
                if (codeEvent == 0x14) NoLink = false;
                //клапан
                if (codeEvent == 0x09)
                {
                    // Codes 0x09 and 0x0A set StatusValve to 1 and 2, and 0x0D or 0x17 set it back
                    // to 0. Only 0x09 plays a sound.
                    StatusValve = 1;
                    MySound = new DevSound() { NameDev = Name, Message = "КЛАПАН ЗАКРЫТ", Path = PathValve };
                    if (EventSound != null) EventSound.Invoke(this, MySound);
                }
                if (codeEvent == 0x0A) StatusValve = 2;
                if (codeEvent == 0x0D) StatusValve = 0;
                if (codeEvent == 0x17) StatusValve = 0;
                //дым
                if (codeEvent == 0x15)
                {
                    FireAlert = false;
                }
                if (codeEvent == 0x00)
                {
                    FireAlert = true;
                    MySound = new DevSound() { NameDev = Name, Message = "ПОЖАР", Path = PathFire };
                    if (EventSound != null) EventSound.Invoke(this, MySound);
                }
                // Threshold1 and BrvIn do not count toward the device alarm here. Threshold 2, a
                // closed or broken valve, lost link, external contact or fire do.
                if (StatusValve == 0 && !NoLink && !Threshold2 && !ExternalContact && !FireAlert)
                {
                    // For example, after code 0x09 StatusValve is 1, so SetAlert(true) is sent
                    // even with every other flag clear. A later 0x0D lets it drop to false if
                    // nothing else is set.
                    CommonTools.ArrayDevAlert.SetAlert(this, false);
                }
                else
                {
                    CommonTools.ArrayDevAlert.SetAlert(this, true);
                }
            }
        }
        //клапан для БСУКЕ
        private void ThisEventValve(byte adrEvent, byte codeEvent)
        {
            // The BSU-KE valve codes 0x21, 0x43 and 0x34 or 0x44 give StatusValve 1, 2 and 0. Any
            // other code keeps the previous value, but the alarm state is still republished from
            // it.
            if (codeEvent == 0x21) StatusValve = 1;
            if (codeEvent == 0x43) StatusValve = 2;
            if (codeEvent == 0x34) StatusValve = 0;
            if (codeEvent == 0x44) StatusValve = 0;
            if (StatusValve == 0) CommonTools.ArrayDevAlert.SetAlert(this, false);
            else CommonTools.ArrayDevAlert.SetAlert(this, true);
        }
        /// <summary>
        /// The client and its handlers are created once. Later calls reconnect the same client with
        /// the current Ip, Port, Login and Pass.
        /// </summary>
        public void ConnectWebVega()
        {
            if (WebVega == null)
            {
                // The handlers are attached only when the client is created, so repeated connects
                // do not add duplicate handlers.
                WebVega = new ApiWebVega();
                WebVega.eventSockMessageReceived += new EventHandler<string>(WebVega_eventSockMessageReceived);
                WebVega.eventGetDataRespRX += new EventHandler<RX>(WebVega_eventGetDataRespRX);
            }
            // Ip, Port, Login and Pass are read at connect time, so changes to them take effect on
            // the next ConnectWebVega.
            WebVega.ConnectSocket(Ip, Port, Login, Pass);
        }
        public void CloseConnectWebVega()
        {
            // ConnectWebVega must have run first, because the client is created only there.
            WebVega.CloseSock();
        }
        private void WebVega_eventGetDataRespRX(object sender, RX e)
        {
            // The data event is raised again with this device as sender, unlike the console event
            // below.
            if (EventWebVegaDataRX != null) EventWebVegaDataRX(this, e);
        }

        private void WebVega_eventSockMessageReceived(object sender, string e)
        {
            // The socket's own sender is passed on, not this device.
            if (EventWebVegaConsole != null) EventWebVegaConsole(sender, e);
        }
        /// <summary>
        /// Created on the first ConnectWebVega and then reused by every later connect and close.
        /// </summary>
        private ApiWebVega WebVega;
        /// <summary>
        /// This runs once per second but checks only after Start is set. Loss and recovery are each
        /// reported once, on the change of AlertLinkLora.
        /// </summary>
        private void MyTimeLora_Tick(object sender, EventArgs e)
        {
            if (Start)
            {
                // If the last uplink arrived at time t and timeLora is 120, the first tick after t
                // + 120 s declares the loss. A new uplink moves dateTimeLora forward, and the next
                // tick reports recovery.
                if (dateTimeLora.AddSeconds(timeLora) < DateTime.Now && !AlertLinkLora)
                {
                    // Link loss also latches ChekAlert, so later quiet frames do not redraw the
                    // tables until the latch is reset.
                    ChekAlert = AlertLinkLora = true;
                    // rssi 0 makes the rebuilt link table show the stale frame as having no
                    // signal.
                    TempRxData.rssi = 0;
                    // The tables are rebuilt from the stale frame, so the link table shows rssi 0
                    // and the status table shows the loss row as да.
                    CreateTableStatus(TempRxData);
                    NewEventDevLoraRX(this, TempRxData);
                    SendEventToLog(TempRxData, "Потеря связи");
                }
                else if (dateTimeLora.AddSeconds(timeLora) > DateTime.Now && AlertLinkLora)
                {
                    // Recovery needs a tick at which dateTimeLora plus timeLora still lies in the
                    // future, which happens only after NewLoraEvent has taken a new uplink.
                    AlertLinkLora = false;
                    // While ChekAlert is latched the recovery redraw is skipped, the same rule
                    // NewLoraEvent applies to quiet frames. Subscribers and the log are still told
                    // about the recovery.
                    if (!ChekAlert) CreateTableStatus(TempRxData);
                    NewEventDevLoraRX(this, TempRxData);
                    SendEventToLog(TempRxData, "Связь восстановлена");
                }
            }
        }
        #endregion
        /// <summary>
        /// Byte 11 of the last accepted Bur reply or of the last Brv slot reply. A Brv reply from
        /// the relay's own address leaves it unchanged.
        /// </summary>
        public byte StatusR
        {
            get { return statusR; }
            set { statusR = value; }
        }
        /// <summary>
        /// A one-shot write request. While it is true, the next Bur or Brv poll writes OnOff to
        /// register 0x0005 and clears it.
        /// </summary>
        public bool WriteR
        {
            get { return wrireR; }
            set { wrireR = value; }
        }
        /// <summary>
        /// Sent as the high byte of the single register written by Bur and Brv objects, with a low
        /// byte of 0.
        /// </summary>
        public byte OnOff
        {
            get { return onOff; }
            set { onOff = value; }
        }
        #region GatewayId
        /// <summary>
        /// Set by BSU event codes 0x08 and 0x14 and by Bur and Brv replies, and copied from a
        /// relaying object's AlertLink in NewEvent. ThisEvent counts it toward the alarm.
        /// </summary>
        public bool NoLink
        {
            get { return noLink; }
            set { noLink = value; }
        }
        private bool noLink = false;
        /// <summary>
        /// The value is 0 for open, 1 for closed and 2 for break, as the codes in ThisEvent and
        /// ThisEventValve set it. Any nonzero value raises the alarm in both of those methods.
        /// </summary>
        public int StatusValve
        {
            get { return statusValve; }
            set { statusValve = value; }
        }
        private int statusValve = 0;
        public bool FireAlert
        {
            get { return fireAlert; }
            set { fireAlert = value; }
        }
        private bool fireAlert = false;
        /// <summary>
        /// Threshold1 is tracked, but ThisEvent leaves it out of the alarm decision, while
        /// Threshold2 counts.
        /// </summary>
        public bool Threshold1
        {
            get { return threshold1; }
            set { threshold1 = value; }
        }
        private bool threshold1 = false;
        public bool Threshold2
        {
            get { return threshold2; }
            set { threshold2 = value; }
        }
        private bool threshold2 = false;
        public bool ExternalContact
        {
            get { return externalContact; }
            set { externalContact = value; }
        }
        private bool externalContact = false;
        /// <summary>
        /// BrvIn follows codes 0x1F and 0x20 and, like Threshold1, does not count toward the alarm.
        /// </summary>
        public bool BrvIn
        {
            get { return brvIn; }
            set { brvIn = value; }
        }
        private bool brvIn = false;
        /// <summary>
        /// Set when the BSU clock bytes form an impossible date, with the exception text kept in
        /// SystemErrorText. A later good clock read or event decode clears it.
        /// </summary>
        public bool SystemError
        {
            get { return systemError; }
            set { systemError = value; }
        }
        private bool systemError = false;
        public string SystemErrorText
        {
            get { return systemErrorText; }
            set { systemErrorText = value; }
        }
        private string systemErrorText = "";
        /// <summary>
        /// Slave count. A full BSU-KE frame sets it from byte 4, and a 16-byte Sz configuration
        /// block writes the field directly.
        /// </summary>
        public int Slave
        {
            get { return slave; }
            set { slave = value; }
        }
        /// <summary>
        /// Sum of the 100-slot read window, from 0 to 100. ReadNum recalculates it after every poll
        /// result.
        /// </summary>
        public int Res
        {
            get { return res; }
            set { res = value; }
        }
        /// <summary>
        /// Event history of a BSU-KE. DecodeEvent compares each record with the last entry to skip
        /// records that are already logged.
        /// </summary>
        public LogEvent LogList
        {
            get { return logList; }
            set { logList = value; }
        }
        public string StData
        {
            get { return stData; }
            set { stData = value; }
        }
        /// <summary>
        /// Clock of the BSU-KE as read from the last full frame. A failed parse keeps the previous
        /// value.
        /// </summary>
        public DateTime DtBsuKe
        {
            get { return dtBsuKe; }
            set { dtBsuKe = value; }
        }
        /// <summary>
        /// Set true when a frame fails the CRC check. Only a BSU-KE frame that passes sets it false
        /// again; Bur and Brv frames only set it true.
        /// </summary>
        public bool ErrorCrcBool
        {
            get { return errorCrcBool; }
            set { errorCrcBool = value; }
        }
        public int ErrorCrc
        {
            get { return errorCrc; }
            set { errorCrc = value; }
        }
        /// <summary>
        /// A value of 0 makes GetDataBsuKe poll the status block, and 5 makes it write the event
        /// index once. Any other value produces an empty request list.
        /// </summary>
        public int Command
        {
            get { return command; }
            set { command = value; }
        }
        /// <summary>
        /// Counts the records DecodeEvent has logged. This class only increments it.
        /// </summary>
        public int NewEventCount
        {
            get { return newEventCount; }
            set { newEventCount = value; }
        }
        /// <summary>
        /// Flag byte from BSU-KE frames, copied into each EventDev. ShowMessage pops up alerts only
        /// while it is nonzero.
        /// </summary>
        public int Flag
        {
            get { return flag; }
            set { flag = value; }
        }
        /// <summary>
        /// Fire and break-in flags of the BSU-KE itself, set and cleared by DecodeAlert from
        /// records with address 0.
        /// </summary>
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
        /// <summary>
        /// True after a full BSU-KE frame and false after a frame of three bytes or fewer. Other
        /// lengths leave it unchanged.
        /// </summary>
        public bool DataControl
        {
            get { return dataControl; }
            set { dataControl = value; }
        }




        private int command = 0;
        private int errorCrc = 0;
        private bool errorCrcBool = false;
        private string stData = "";
        /// <summary>
        /// Starting every slot at 1 makes Res read as 100 (all good) until real failures shift in.
        /// </summary>
        protected byte[] read = ArrayTools.Fill<byte>(new byte[100], 1);
        /// <summary>
        /// Each device starts with its own empty event history, which DecodeEvent appends to.
        /// </summary>
        private LogEvent logList = new LogEvent();
        private int res = 0;
        private int slave;
        private DateTime dtBsuKe;
        private int flag;
        private int countSlave;
        #endregion
        #region
        private DateTime dateTimeLora = new DateTime();
        /// <summary>
        /// Link timeout in seconds, 0 until an uplink reports a nonzero send period. It is set once
        /// and not recalculated if the period changes later.
        /// </summary>
        private uint timeLora = 0;
        /// <summary>
        /// Last accepted uplink for this object, used for redraws from the timer and from
        /// NewLoraEventChekAlert. It is null before the first one.
        /// </summary>
        public RX TempRxData;
        /// <summary>
        /// Event counter reported by the BSU-KE. DecodeData refreshes it from every full frame.
        /// </summary>
        public uint CountEvent
        {
            get { return countEvent; }
            set { countEvent = value; }
        }
        private uint countEvent = 0;


        public uint NumEvent
        {
            get { return numEvent; }
            // Setting the index also queues a write of it to the BSU (command 5) and requests that
            // its records be logged again.
            set
            {
                numEvent = value;
                command = 5;
                readEvent = true;
            }
        }
        private bool dataControl = false;
        /// <summary>
        /// An index of 0 means none is known yet, so DecodeData takes the index from the next full
        /// frame.
        /// </summary>
        private uint numEvent = 0;


        /// <summary>
        /// DecodeEvent logs a frame's records only while this value is below the current index, so
        /// raising it holds back logging until the index passes it.
        /// </summary>
        public uint StartEvent { get; set; } = 0;



        /// <summary>
        /// A Windows Forms timer raises Tick through the UI message loop, so the link check runs on
        /// the UI thread between other screen work.
        /// </summary>
        private System.Windows.Forms.Timer myTimeLora = new System.Windows.Forms.Timer();
        #endregion

        #region IObjectConnect members
        /// <summary>
        /// Key of this object in its parent when it is created through Add. GetPath and SetPath
        /// also look for it in the names of copied sound files.
        /// </summary>
        public Guid MyId
        {
            get { return myId; }
            set { myId = value; }
        }
        /// <summary>
        /// Relay texts consulted by DecodeAlert for codes 31 and 32.
        /// </summary>
        public ListUserText ListUserTextBsu = new ListUserText();

        public ScadaObjDev MyInData
        {
            get { return myInData; }
            set { myInData = value; }
        }
        public TypeObjScada TypeDevice
        {
            get { return typeDevice; }
            // Choosing BSU-KE switches LightView on. Changing to another type later does not
            // switch it off.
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
            set { location = value; }
        }
        public Guid FormId
        {
            get { return formId; }
            set { formId = value; }
        }
        public Guid IdGoForm
        {
            get { return idGoForm; }
            set { idGoForm = value; }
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
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// Modbus slave address. It is compared with byte 0 of Sz and Brv replies, with the
        /// addresses in BSU event records, and with the address inside LoRa payloads.
        /// </summary>
        public byte Adr
        {
            get { return adr; }
            set { adr = value; }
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
        /// <summary>
        /// Set by Add for BsuKe and Bur objects. NewEvent copies valve, fire and link state only
        /// from a source object that has this flag.
        /// </summary>
        public bool InOutData
        {
            get { return inOutData; }
            set { inOutData = value; }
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
            set { lightView = value; }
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
        private bool inOutData = false;
        private bool crash = false;
        private bool valveForTheBsuke = false;
        private bool lightView = false;
        private bool alertFireBsuKe = false;
        private bool alertBreakingBsuKe = false;
        private Guid myId;
        private ScadaObjDev myInData;
        private TypeObjScada typeDevice;
        private Point location;
        private Guid formId;
        private Guid idGoForm;
        private Guid idInDev;
        private string nameGoForm;
        private string nameInDev;
        private string name;
        private byte adr;
        private bool enabled;
        private EventDev dataEvent;
        private EventDev dataEventSlave;
        private string userTextOn = "";
        private string userTextOff = "";
        public bool ThisStart = true;
        #endregion

        #region SzPrivate


        private DataTable eventTable;
        public string DevEui
        {
            get { return devEui; }
            set { devEui = value; }
        }
        private string devEui = "";
        public string Ip
        {
            get { return ip; }
            set { ip = value; }
        }
        private string ip = "";
        public string Port
        {
            get { return port; }
            set { port = value; }
        }
        private string port = "";
        public string Login
        {
            get { return login; }
            set { login = value; }
        }
        private string login = "";
        public string Pass
        {
            get { return pass; }
            set { pass = value; }
        }
        private string pass = "";
        public string GatewayId
        {
            get { return gatewayId; }
            set { gatewayId = value; }
        }
        private string gatewayId = "";
        /// <summary>
        /// A fresh Guid for each new instance, separate from MyId.
        /// </summary>
        public Guid IdLogLoraDev { get; set; } = Guid.NewGuid();
        #endregion

        #region SOUND
        /// <summary>
        /// Gates the LoRa link check. While it is false the timer keeps ticking, but neither loss
        /// nor recovery is reported.
        /// </summary>
        public bool Start { get; set; } = false;
        public bool Sound { get; set; } = true;
        #endregion

        #region path Sound
        public string PathFire
        {
            get { return GetPath(pathFire); }
            // Reading the value and writing it back leaves it as it was. The getter returns the
            // project path plus file\..., and the setter keeps the stored relative value because
            // the field is no longer empty.
            set { SetPath(ref pathFire, value); }
        }
        public string PathGas1
        {
            get { return GetPath(pathGas1); }
            set { SetPath(ref pathGas1, value); }
        }
        public string PathGas2
        {
            get { return GetPath(pathGas2); }
            set { SetPath(ref pathGas2, value); }
        }
        public string PathValve
        {
            get { return GetPath(pathValve); }
            set { SetPath(ref pathValve, value); }
        }
        public string PathIn
        {
            get { return GetPath(pathIn); }
            set { SetPath(ref pathIn, value); }
        }
        public string PathBreak
        {
            get { return GetPath(pathBreak); }
            set { SetPath(ref pathBreak, value); }
        }
        public string PathAlert1BsuKe
        {
            get { return GetPath(pathAlert1BsuKe); }
            set { SetPath(ref pathAlert1BsuKe, value); }
        }
        public string PathAlert2BsuKe
        {
            get { return GetPath(pathAlert2BsuKe); }
            set { SetPath(ref pathAlert2BsuKe, value); }
        }

        /// <summary>
        /// Sound files are copied into a "file" folder next to the project, named MyId + field name
        /// + original extension. The field keeps a path relative to the project folder. For
        /// example, &lt;prj&gt;\file\&lt;id&gt;pathFire.wav is stored as
        /// file\&lt;id&gt;pathFire.wav.
        /// </summary>
        public void SaveSound(string pathPrj)
        {
            // Only these five sounds are copied. PathBreak and the two BSU-KE alert sounds keep
            // whatever path they hold.
            SaveSound(ref pathFire, pathPrj, "pathFire");
            SaveSound(ref pathGas1, pathPrj, "pathGas1");
            SaveSound(ref pathGas2, pathPrj, "pathGas2");
            SaveSound(ref pathValve, pathPrj, "pathValve");
            SaveSound(ref pathIn, pathPrj, "pathIn");
        }
        private void SaveSound(ref string path, string pathPrj, string name)
        {
            // prj is the folder of the project file with its trailing separator, so for
            // <dir>\a.prj it is <dir>\.
            string prj = pathPrj.Substring(0, pathPrj.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
            // A missing file, an empty path or the project file itself leaves the path unchanged.
            // An existing copy is deleted and replaced.
            string src = GetPath(path);
            if (path != "" && System.IO.File.Exists(src) && path != pathPrj)
            {
                // File.Exists is false for a folder, so Create runs on each call.
                // DirectoryInfo.Create leaves an existing folder as it is.
                if (!System.IO.File.Exists(prj + "file")) new System.IO.DirectoryInfo(prj + "file").Create();
                string newfile = prj + "file\\" + MyId + name + path.Substring(path.LastIndexOf("."), path.Length - path.LastIndexOf("."));
                // When SameFile reports that source and target match, nothing is copied, but the
                // stored path is still made relative below.
                if (!ArrayObj.SameFile(src, newfile))
                {
                    if (System.IO.File.Exists(newfile)) System.IO.File.Delete(newfile);
                    System.IO.File.Copy(src, newfile, true);
                }
                // Cutting off the project folder leaves file\<id><name><ext>. That text contains
                // MyId, so GetPath expands it again when it is read.
                path = newfile.Substring(prj.Length);
            }
        }
        #region SAVE PATH GUID SOUND
        //savePath
        private string GetPath(string path)
        {
            // Only paths containing this object's id (copies made by SaveSound) are relative. They
            // get the project path put in front; any other path is returned as stored.
            if (path != null && path != "" && path.IndexOf(MyId.ToString()) > -1) return ArrayObj.PathPrj + path;
            else return path;
        }
        private void SetPath(ref string path, string value)
        {
            // A path without this object's id is stored as given. A path with the id is accepted
            // only into an empty field and only if it lies under the project path, and it is then
            // cut back to its relative "file\..." form.
            if (value != null && value.IndexOf(MyId.ToString()) == -1) path = value;
            else if (value != null && (path == null || path == "") && value.IndexOf(ArrayObj.PathPrj) > -1)
                path = value.Substring(value.IndexOf("file"), value.Length - value.IndexOf("file"));
        }
        #endregion
        private string pathFire;
        private string pathGas1;
        private string pathGas2;
        private string pathValve;
        private string pathIn;
        private string pathBreak;
        private string pathAlert1BsuKe;
        private string pathAlert2BsuKe;
        #endregion

        #region Data
        /// <summary>
        /// Raw gas register from the last 20-byte block, shown as text. No scaling is applied here.
        /// </summary>
        public string SzGas
        {
            get { return gas.ToString(); }
        }
        public string SzTermo
        {
            get { return termo.ToString(); }
        }
        #endregion
        #region protected
        /// <summary>
        /// Start 0x0000, count 0x000A: the ten-register status block.
        /// </summary>
        private readonly byte[] sendData20 = new byte[] { 0x00, 0x00, 0x00, 0x0a };
        /// <summary>
        /// Start 0x000A, count 0x0008: the eight-register configuration block.
        /// </summary>
        private readonly byte[] sendData16 = new byte[] { 0x00, 0x0a, 0x00, 0x08 };
        /// <summary>
        /// Last accepted Sz frame, empty at first. Its length chooses the next request in GetDataSz
        /// and GetDataPde.
        /// </summary>
        private byte[] resultData = new byte[0];
        private byte[] dataBytes;
        #endregion
        #region Private
        private readonly byte[] sendData = new byte[] { 0x00, 0x00, 0x00, 0x1d };
        /// <summary>
        /// Set by the NumEvent setter and cleared in DecodeEvent. While it is true, records are
        /// logged even if the log already reaches their number.
        /// </summary>
        private bool readEvent = false;
        private int newEventCount = 0;
        /// <summary>
        /// Request list returned by GetData. The builder for the current type replaces it on each
        /// poll.
        /// </summary>
        private List<byte[]> getData;
        private bool edit = false;
        private byte statusR = 0;
        private bool wrireR = false;
        private byte onOff = 0;
        #endregion

        #region FormProp
        private Size size;
        public void Add(Size size, TypeObjScada type, Guid idForm)
        { Add(size, new Point(0, 0), "новое устройство", type, idForm); }
        public void Add(Size size, string name, TypeObjScada type, Guid idForm)
        { Add(size, new Point(0, 0), name, type, idForm); }
        /// <summary>
        /// Each child is stored under a new Guid that is also its MyId. BSU-KE and relay objects
        /// are marked as relaying data to other objects.
        /// </summary>
        public void Add(Size size, Point location, string name, TypeObjScada type, Guid idForm)
        {
            Guid id = Guid.NewGuid();
            base.Add(id, new ScadaObjDev(size, location, name, type, idForm) { MyId = id });
            // InOutData is set on the stored child, through the indexer, after insertion.
            if (base[id].TypeDevice == TypeObjScada.BsuKe || base[id].TypeDevice == TypeObjScada.Bur) base[id].InOutData = true;
        }
        /// <summary>
        /// The caller supplies the key here. Dictionary.Add throws if that id is already present.
        /// </summary>
        public void Add(Size size, Point location, string name, TypeObjScada type, Guid idForm, Guid myId)
        {
            Guid id = myId;
            base.Add(id, new ScadaObjDev(size, location, name, type, idForm) { MyId = id });
            // Marks relaying types the same way as the other Add overload, so a child added under
            // a known id behaves the same as a new one.
            if (base[id].TypeDevice == TypeObjScada.BsuKe || base[id].TypeDevice == TypeObjScada.Bur) base[id].InOutData = true;
        }
        #endregion
        #region Data Decode
        private byte AdrBsu;
        private int ver;
        private int numZ;
        /// <summary>
        /// These are the inputs of ReadStatus. For a PDE they may hold the shared alert system's
        /// bytes instead of the device's.
        /// </summary>
        private byte statusH;
        private byte statusL;
        private byte controlH;
        private byte controlL;
        private int gas;
        private int termo;
        private int valueGas1;
        private int valueGas2;
        private byte startAdr;
        private byte powerRadio;
        private byte numRadio;
        private int adrMasterBsu;
        private int configDIPswich;
        /// <summary>
        /// A null frame is ignored. Any other frame is stored in DataBytes before the per-type
        /// decoding, even when that type decodes nothing.
        /// </summary>
        public void DecodeData(byte[] bytes)
        {
            if (bytes != null)
            {
                // DataBytes keeps the raw frame for screens, even for types that decode nothing.
                DataBytes = bytes;
                switch (TypeDevice)
                {
                    case TypeObjScada.Text: break;
                    case TypeObjScada.BtForm: break;
                    case TypeObjScada.FormSystem: break;
                    case TypeObjScada.LogEvent: break;
                    case TypeObjScada.BsuKe:
                        {
                            if (UpdateByte != null)
                            {
                                // The CRC is checked only on frames longer than 4 bytes. A failure
                                // counts a bad poll and bumps errorCrc, which wraps to 0 after
                                // 1000, then drops the frame. UpdateByte is not raised for it.
                                if (DataBytes.Length > 4 && !CommonTools.GetCrc(DataBytes)) { ReadNum(0); errorCrc = errorCrc >= 1000 ? 0 : errorCrc + 1; ErrorCrcBool = true; return; }
                                else { ErrorCrcBool = false; }
                                if (DataBytes.Length > 62)
                                {
                                    DataControl = true;
                                    StData = CommonTools.GetStr(DataBytes, 3, DataBytes.Length - 2);
                                    if (!edit)
                                    {
                                        try
                                        {
                                            // The device clock is read as year-2000 at 54, month
                                            // at 52, day at 51, hour at 47, minute at 48 and
                                            // second at 50. An impossible date throws, and the
                                            // message is kept as a system error.
                                            dtBsuKe = new DateTime(2000 + DataBytes[54], DataBytes[52], DataBytes[51], DataBytes[47], DataBytes[48], DataBytes[50]);
                                            // A good clock read clears a system error left by an
                                            // earlier bad date.
                                            systemError = false;
                                        }
                                        catch (Exception exp)
                                        {
                                            systemErrorText = exp.Message;
                                            systemError = true;
                                        }
                                    }
                                    // Byte 4 is the slave count and byte 8 the flag byte of a full
                                    // BSU-KE frame.
                                    countSlave = DataBytes[4];


                                    Slave = countSlave;

                                    flag = DataBytes[8];

                                    // The event index is taken from the frame only while it is 0,
                                    // and the NumEvent setter then schedules an index write. After
                                    // that WriteIndexEvent moves the index, while CountEvent
                                    // follows the device on every frame.
                                    if (NumEvent == 0) NumEvent = (uint)(DataBytes[9] << 18) + (uint)(DataBytes[10] << 16) + (uint)(DataBytes[11] << 8) + DataBytes[12];
                                    CountEvent = (uint)(DataBytes[13] << 18) + (uint)(DataBytes[14] << 16) + (uint)(DataBytes[15] << 8) + DataBytes[16];
                                    // Events are decoded when the log is empty, or the index has
                                    // not caught up with the counter, or the last logged event is
                                    // not the current index. The log-empty test comes first, so
                                    // LogList is indexed only when it has entries.
                                    if (NumEvent != 0 && (!(CountEvent == NumEvent && LogList.Count != 0) || !(LogList[LogList.Count - 1].NumEvent == NumEvent)))
                                    {
                                        DecodeEvent(DataBytes);
                                        // This runs after the clock parse. In a frame that has
                                        // both a bad clock and decoded events, SystemError ends
                                        // false while SystemErrorText keeps the message.
                                        systemError = false;
                                    }
                                    // While the index lags the counter, the next poll writes the
                                    // index instead of reading.
                                    if (!(NumEvent == CountEvent)) { Command = 5; }
                                    // Only full-length frames count as a good poll. Shorter frames
                                    // that pass the CRC step leave the window as it was.
                                    ReadNum(1);
                                }
                                else if (DataBytes.Length < 4)
                                {
                                    // A frame of 3 bytes or fewer counts as no answer. A frame of
                                    // exactly 4 bytes changes neither state.
                                    DataControl = false;
                                    ReadNum(0);
                                }
                                // The first real frame after start pushes the current state to the
                                // screens once.
                                if (DataBytes.Length > 4 && ThisStart) { ThisStart = false; NewEvent(); }
                                // Raised for every frame except one dropped by the CRC check,
                                // including 4-byte frames and 5- to 62-byte frames that change no
                                // state.
                                UpdateByte(this, EventArgs.Empty);
                            }
                            break;
                        }
                    case TypeObjScada.SzCo:
                    case TypeObjScada.SzCh:
                        {
                            DecodeDataSz(DataBytes);
                            // NewEventDev is raised after every frame of these types, whether
                            // DecodeDataSz accepted the frame or counted it as lost.
                            NewEventDev(this, EventArgs.Empty);
                            break;
                        }
                    case TypeObjScada.GasSzCo:
                    case TypeObjScada.GasSzCh:
                    case TypeObjScada.Pde:
                    case TypeObjScada.BsuE:
                    case TypeObjScada.Bs:
                        {
                            DecodeDataSz(DataBytes);
                            NewEventDev(this, EventArgs.Empty);
                            break;
                        }
                    case TypeObjScada.SzCoParams: break;
                    case TypeObjScada.SzChParams: break;
                    // Valve and FireSensor objects decode nothing here. Their state changes only
                    // through NewEvent.
                    case TypeObjScada.Valve: break;
                    case TypeObjScada.FireSensor: break;
                    case TypeObjScada.Bur:
                        {
                            if (UpdateByte != null)
                            {
                                // A relay reply with byte count 0x14 (20) and at least 16 bytes
                                // gives the output state in byte 11. A short frame marks the link
                                // lost.
                                if (DataBytes.Length > 4 && !CommonTools.GetCrc(DataBytes)) { ReadNum(0); errorCrc = errorCrc >= 1000 ? 0 : errorCrc + 1; ErrorCrcBool = true; }
                                else if (DataBytes.Length > 15 && DataBytes[2] == 0x14)
                                {
                                    StatusR = DataBytes[11];
                                    // A matching reply also clears NoLink, so one good reply ends
                                    // a lost link.
                                    NoLink = false;
                                }
                                else if (DataBytes.Length < 4) { NoLink = true; }
                                // Raised after every Bur frame, including CRC failures and frames
                                // that match no branch.
                                UpdateByte(this, EventArgs.Empty);
                            }
                            break;
                        }
                    case TypeObjScada.Brv:
                        {
                            DecodeDataBrv(DataBytes);
                            break;
                        }
                    case TypeObjScada.Rei: break;
                }
            }


        }
        private void DecodeDataBrv(byte[] data)
        {
            if (UpdateByte != null)
            {
                // The first matching branch wins. A reply from the relay's own address is handled
                // before any slot, and a slot whose address is 0 is never matched. Each slot i
                // maps data[11] (0 or 1) to one fixed alert. Slot 0 gives fault, 1 break, 2 valve
                // closed, 3 CH, 4 alert 1, 5 alert 2, 6 TO, 7 fire, 8 external contact, 9 CO, 10
                // valve break and 11 no link to slaves.
                SzMessage message = new SzMessage() { Adr = Adr, Dev = typeDevice, Name = Name };
                if (NewEventLog != null)
                {
                    Delegate[] clientList = NewEventLog.GetInvocationList();
                    for (int i = 0; i < clientList.Length - 1; i++)
                    {
                        this.NewEventLog -= clientList[i] as EventHandler<SzMessage>;
                    }
                }
                // A bad CRC counts a failed poll in the window and the wrapping CRC counter, but
                // leaves all alerts and the link state as they were.
                if (data.Length > 4 && !CommonTools.GetCrc(data)) { ReadNum(0); errorCrc = errorCrc >= 1000 ? 0 : errorCrc + 1; ErrorCrcBool = true; }
                else if (data.Length > 15 && data[2] == 0x14 && data[0] == Adr)
                {
                    // For the relay's own reply, UserTextOff picks the meaning of data[11]. "CH"
                    // drives CH threshold 2, "CO" drives the timed CO thresholds, and any other
                    // text changes no alert.
                    if (UserTextOff == "CH" && data[11] == 0x01)
                    {
                        if (!AlertCH2) { message.Message = "CH ПОРОГ 2"; if (NewEventLog != null) NewEventLog(this, message); }
                        AlertCH2 = true;
                    }
                    else if (UserTextOff == "CH" && data[11] == 0x00)
                    {
                        if (AlertCH2) { message.Message = "CH ПОРОГ 2 - нет"; if (NewEventLog != null) NewEventLog(this, message); }
                        AlertCH2 = false;
                    }
                    else if (UserTextOff == "CO" && data[11] == 0x01)
                    {
                        // controlCO marks that the CO bit is currently 1, so timeSet records only
                        // the 0-to-1 change and the timers below measure from that moment.
                        if (!controlCO)
                        {
                            controlCO = true;
                            timeSet = DateTime.Now.Ticks;
                        }
                        // DateTime ticks are 100 ns, so 12000000 ticks is 1.2 s and 800000 ticks
                        // is 0.08 s. CO1 is raised only within 0.08 s after the bit first goes to
                        // 1. CO2 is raised once the bit has stayed at 1 for more than 1.2 s.
                        if (!AlertCO1 && timeSet + 12000000 > DateTime.Now.Ticks && timeSet + 800000 > DateTime.Now.Ticks)
                        {
                            message.Message = "CO ПОРОГ 1";
                            if (NewEventLog != null) NewEventLog(this, message);
                            AlertCO1 = true;
                        }
                        if (!AlertCO2 && timeSet + 12000000 < DateTime.Now.Ticks)
                        {
                            message.Message = "CO ПОРОГ 2";
                            if (NewEventLog != null) NewEventLog(this, message);
                            AlertCO2 = true;
                        }
                    }
                    else if (UserTextOff == "CO" && data[11] == 0x00)
                    {
                        if (controlCO)
                        {
                            timeReset = DateTime.Now.Ticks;
                            controlCO = false;
                        }
                        // After the bit drops to 0, later polls clear CO1 once it has stayed 0 for
                        // more than 1.2 s, and CO2 once it has stayed 0 for more than 0.8 s. A new
                        // 1 restarts the timing through controlCO.
                        if (AlertCO1 && timeReset + 12000000 < DateTime.Now.Ticks)
                        {
                            message.Message = "CO ПОРОГ 1 - нет";
                            if (NewEventLog != null) NewEventLog(this, message);
                            AlertCO1 = false;

                        }
                        if (AlertCO2 && timeReset + 8000000 < DateTime.Now.Ticks)
                        {
                            message.Message = "CO ПОРОГ 2 - нет";
                            if (NewEventLog != null) NewEventLog(this, message);
                            AlertCO2 = false;

                        }
                    }
                    // A good reply after a loss logs recovery once.
                    if (NoLink) { message.Message = "Связь восстановлена"; if (NewEventLog != null) NewEventLog(this, message); }
                    // The relay's own reply leaves StatusR unchanged. Only the slot replies below
                    // write it.
                    NoLink = false;
                }
                else if (data.Length > 15 && data[2] == 0x14 && data[0] == ArrayAdrBrv[0] && ArrayAdrBrv[0] != 0)
                {
                    if (data[11] == 0x01)
                    {
                        if (!AlertCrash) { message.Message = "Неисправность"; if (NewEventLog != null) NewEventLog(this, message); }
                        AlertCrash = true;
                    }
                    else if (data[11] == 0x00)
                    {
                        if (AlertCrash) { message.Message = "Неисправность - нет"; if (NewEventLog != null) NewEventLog(this, message); }
                        AlertCrash = false;
                    }
                    // Each slot branch stores the reply's byte 11 in StatusR, so StatusR shows the
                    // value from the last slot that answered.
                    StatusR = data[11];
                    if (NoLink) { message.Message = "Связь восстановлена"; if (NewEventLog != null) NewEventLog(this, message); }
                    NoLink = false;
                }
                else if (data.Length > 15 && data[2] == 0x14 && data[0] == ArrayAdrBrv[1] && ArrayAdrBrv[1] != 0)
                {
                    if (data[11] == 0x01)
                    {
                        if (!AlertBreak) { message.Message = "Взлом"; if (NewEventLog != null) NewEventLog(this, message); }
                        AlertBreak = true;
                    }
                    else if (data[11] == 0x00)
                    {
                        if (AlertBreak) { message.Message = "Взлом - нет"; if (NewEventLog != null) NewEventLog(this, message); }
                        AlertBreak = false;
                    }
                    StatusR = data[11];
                    if (NoLink) { message.Message = "Связь восстановлена"; if (NewEventLog != null) NewEventLog(this, message); }
                    NoLink = false;
                }
                else if (data.Length > 15 && data[2] == 0x14 && data[0] == ArrayAdrBrv[2] && ArrayAdrBrv[2] != 0)
                {
                    if (data[11] == 0x01)
                    {
                        if (!AlertValveClose) { message.Message = "Клапан закрыт"; if (NewEventLog != null) NewEventLog(this, message); }
                        AlertValveClose = true;
                    }
                    else if (data[11] == 0x00)
                    {
                        if (AlertValveClose) { message.Message = "Клапан открыт"; if (NewEventLog != null) NewEventLog(this, message); }
                        AlertValveClose = false;
                    }
                    StatusR = data[11];
                    if (NoLink) { message.Message = "Связь восстановлена"; if (NewEventLog != null) NewEventLog(this, message); }
                    NoLink = false;
                }
                else if (data.Length > 15 && data[2] == 0x14 && data[0] == ArrayAdrBrv[3] && ArrayAdrBrv[3] != 0)
                {
                    if (data[11] == 0x01)
                    {
                        if (!AlertCH2) { message.Message = "Порог СН"; if (NewEventLog != null) NewEventLog(this, message); }
                        AlertCH2 = true;
                    }
                    else if (data[11] == 0x00)
                    {
                        if (AlertCH2) { message.Message = "Порог СН - нет"; if (NewEventLog != null) NewEventLog(this, message); }
                        AlertCH2 = false;
                    }
                    StatusR = data[11];
                    if (NoLink) { message.Message = "Связь восстановлена"; if (NewEventLog != null) NewEventLog(this, message); }
                    NoLink = false;
                }
                else if (data.Length > 15 && data[2] == 0x14 && data[0] == ArrayAdrBrv[4] && ArrayAdrBrv[4] != 0)
                {
                    if (data[11] == 0x01)
                    {
                        if (!Alert1) { message.Message = "Авария 1"; if (NewEventLog != null) NewEventLog(this, message); }
                        Alert1 = true;
                    }
                    else if (data[11] == 0x00)
                    {
                        if (Alert1) { message.Message = "Авария 1 - нет"; if (NewEventLog != null) NewEventLog(this, message); }
                        Alert1 = false;
                    }
                    StatusR = data[11];
                    if (NoLink) { message.Message = "Связь восстановлена"; if (NewEventLog != null) NewEventLog(this, message); }
                    NoLink = false;
                }
                else if (data.Length > 15 && data[2] == 0x14 && data[0] == ArrayAdrBrv[5] && ArrayAdrBrv[5] != 0)
                {
                    if (data[11] == 0x01)
                    {
                        if (!Alert2) { message.Message = "Авария 2"; if (NewEventLog != null) NewEventLog(this, message); }
                        Alert2 = true;
                    }
                    else if (data[11] == 0x00)
                    {
                        if (Alert2) { message.Message = "Авария 2 - нет"; if (NewEventLog != null) NewEventLog(this, message); }
                        Alert2 = false;
                    }
                    StatusR = data[11];
                    if (NoLink) { message.Message = "Связь восстановлена"; if (NewEventLog != null) NewEventLog(this, message); }
                    NoLink = false;
                }
                else if (data.Length > 15 && data[2] == 0x14 && data[0] == ArrayAdrBrv[6] && ArrayAdrBrv[6] != 0)
                {
                    if (data[11] == 0x01)
                    {
                        if (!AlertTO) { message.Message = "Авария ТО"; if (NewEventLog != null) NewEventLog(this, message); }
                        AlertTO = true;
                    }
                    else if (data[11] == 0x00)
                    {
                        if (AlertTO) { message.Message = "Авария ТО - нет"; if (NewEventLog != null) NewEventLog(this, message); }
                        AlertTO = false;
                    }
                    StatusR = data[11];
                    if (NoLink) { message.Message = "Связь восстановлена"; if (NewEventLog != null) NewEventLog(this, message); }
                    NoLink = false;
                }
                else if (data.Length > 15 && data[2] == 0x14 && data[0] == ArrayAdrBrv[7] && ArrayAdrBrv[7] != 0)
                {
                    if (data[11] == 0x01)
                    {
                        if (!AlertFire) { message.Message = "Пожар"; if (NewEventLog != null) NewEventLog(this, message); }
                        AlertFire = true;
                    }
                    else if (data[11] == 0x00)
                    {
                        if (AlertFire) { message.Message = "Пожар - нет"; if (NewEventLog != null) NewEventLog(this, message); }
                        AlertFire = false;
                    }
                    StatusR = data[11];
                    if (NoLink) { message.Message = "Связь восстановлена"; if (NewEventLog != null) NewEventLog(this, message); }
                    NoLink = false;
                }
                else if (data.Length > 15 && data[2] == 0x14 && data[0] == ArrayAdrBrv[8] && ArrayAdrBrv[8] != 0)
                {
                    if (data[11] == 0x01)
                    {
                        if (!AlertTriger) { message.Message = "Внешний контакт"; if (NewEventLog != null) NewEventLog(this, message); }
                        AlertTriger = true;
                    }
                    else if (data[11] == 0x00)
                    {
                        if (AlertTriger) { message.Message = "Внешний контакт - нет"; if (NewEventLog != null) NewEventLog(this, message); }
                        AlertTriger = false;
                    }
                    StatusR = data[11];
                    if (NoLink) { message.Message = "Связь восстановлена"; if (NewEventLog != null) NewEventLog(this, message); }
                    NoLink = false;
                }
                else if (data.Length > 15 && data[2] == 0x14 && data[0] == ArrayAdrBrv[9] && ArrayAdrBrv[9] != 0)
                {
                    if (data[11] == 0x01)
                    {
                        if (!AlertCO2) { message.Message = "Порог СO"; if (NewEventLog != null) NewEventLog(this, message); }
                        AlertCO2 = true;
                    }
                    else if (data[11] == 0x00)
                    {
                        if (AlertCO2) { message.Message = "Порог СO - нет"; if (NewEventLog != null) NewEventLog(this, message); }
                        AlertCO2 = false;
                    }
                    StatusR = data[11];
                    if (NoLink) { message.Message = "Связь восстановлена"; if (NewEventLog != null) NewEventLog(this, message); }
                    NoLink = false;
                }
                else if (data.Length > 15 && data[2] == 0x14 && data[0] == ArrayAdrBrv[10] && ArrayAdrBrv[10] != 0)
                {
                    if (data[11] == 0x01)
                    {
                        if (!AlertCrashValve) { message.Message = "Обрыв клапана"; if (NewEventLog != null) NewEventLog(this, message); }
                        AlertCrashValve = true;
                    }
                    else if (data[11] == 0x00)
                    {
                        if (AlertCrashValve) { message.Message = "Обрыв клапана - нет"; if (NewEventLog != null) NewEventLog(this, message); }
                        AlertCrashValve = false;
                    }
                    StatusR = data[11];
                    if (NoLink) { message.Message = "Связь восстановлена"; if (NewEventLog != null) NewEventLog(this, message); }
                    NoLink = false;
                }
                else if (data.Length > 15 && data[2] == 0x14 && data[0] == ArrayAdrBrv[11] && ArrayAdrBrv[11] != 0)
                {
                    if (data[11] == 0x01)
                    {
                        if (!AlertNoLinkBsuAndSlave) { message.Message = "Нет связи БСУ с  ведомыми"; if (NewEventLog != null) NewEventLog(this, message); }
                        AlertNoLinkBsuAndSlave = true;
                    }
                    else if (data[11] == 0x00)
                    {
                        if (AlertNoLinkBsuAndSlave) { message.Message = "Нет связи БСУ с  ведомыми - нет"; if (NewEventLog != null) NewEventLog(this, message); }
                        AlertNoLinkBsuAndSlave = false;
                    }
                    StatusR = data[11];
                    if (NoLink) { message.Message = "Связь восстановлена"; if (NewEventLog != null) NewEventLog(this, message); }
                    NoLink = false;
                }
                else if (data.Length < 4)
                {
                    // Only frames shorter than 4 bytes count as lost. A frame from an unknown
                    // address, or with another byte count, changes nothing except that UpdateByte
                    // is raised.
                    if (!NoLink) { message.Message = "Потеря связи"; if (NewEventLog != null) NewEventLog(this, message); }
                    NoLink = true;
                }
                UpdateByte(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Tick counts of the last 0-to-1 and 1-to-0 changes of the CO bit in the relay's own
        /// reply. Both start at 0.
        /// </summary>
        private long timeSet = 0;
        private long timeReset = 0;
        private bool controlCO = false;
        /// <summary>
        /// The frame is taken only if it comes from this address with function 3. A byte count of
        /// 20 is the status block, 16 the configuration block, and any other count only refreshes
        /// the link state.
        /// </summary>
        private void DecodeDataSz(byte[] data)
        {
            if (data.Length > 15 && data[0] == adr && data[1] == 3)
            {
                // The frame is stored before the byte count is checked, so configuration replies
                // replace it too. Only its length matters to GetDataSz and GetDataPde.
                resultData = data;
                if (data[2] == 20)
                {
                    if (!edit)
                    {
                        AdrBsu = data[5]; //адрес этого изделия
                    }
                    // The 20-byte block is read as follows. Bytes 3..4 are the serial, 5 the unit
                    // address, 7..8 the version, 9..10 the device type, 11..12 the status, 13..14
                    // the control bytes, 15..16 gas, 17..18 temperature, and 19..22 the two gas
                    // thresholds.
                    numZ = (data[3] << 8) + data[4];
                    ver = (data[7] << 8) + data[8];
                    int typeTemp = (data[9] << 8) + data[10];
                    if (typeTemp == 0)
                    {
                        AlertType = true; //если не указвн тип 
                    }
                    else
                    {
                        if (TypeDevice == TypeObjScada.SzCh)
                        {
                            // A device type of 0 is always flagged. SzCh accepts type 1 or 0x8001
                            // (data[9] = 0x80, data[10] = 0x01). SzCo accepts type 4 or 0x8004.
                            // For other object types the type is not checked.
                            if (typeTemp != 1 && !(data[9] == 0x80 && data[10] == 0x01)) AlertType = true;
                            else AlertType = false;
                        }
                        else if (TypeDevice == TypeObjScada.SzCo)
                        {
                            if (typeTemp != 4 && !(data[9] == 0x80 && data[10] == 0x04)) AlertType = true;
                            else AlertType = false;
                        }
                        else AlertType = false;
                    }
                    statusH = data[11];
                    statusL = data[12];
                    // For a PDE, a nonzero status in the shared alert system replaces the status
                    // bytes just read. ReadStatus then decodes that state instead of the device's
                    // own.
                    if (typeDevice == TypeObjScada.Pde && (myAlert.GetStatusL() != 0 || myAlert.GetStatusH() != 0))
                    {
                        statusH = myAlert.GetStatusReadH();
                        statusL = myAlert.GetStatusL();
                    }
                    // ReadStatus runs on every 20-byte block, so alert flags, log messages and
                    // SetAlert follow each status poll.
                    ReadStatus();
                    // The control bytes are taken once and then kept. They are read again only
                    // while the stored high byte is 0.
                    if (controlH == 0) { controlH = data[13]; controlL = data[14]; }
                    // Gas and temperature are kept as raw register values, and SzGas and SzTermo
                    // show them as text.
                    gas = (data[15] << 8) + data[16];
                    // Shorter frames that pass the length check may lack the temperature and
                    // threshold registers. A failed read keeps the previous values.
                    try
                    {
                        termo = (data[17] << 8) + data[18];
                        valueGas1 = (data[19] << 8) + data[20];
                        valueGas2 = (data[21] << 8) + data[22];
                    }
                    catch { }
                }
                else if (data[2] == 16)
                {
                    // The configuration block gives, in order, the master address, the DIP switch
                    // word, the slave count, the start address and two radio settings.
                    adrMasterBsu = (data[3] << 8) + data[4];
                    configDIPswich = (data[5] << 8) + data[6];
                    // The slave count goes straight into the field behind Slave, so it replaces a
                    // count set from a BSU-KE frame.
                    slave = data[7];
                    startAdr = data[8];
                    powerRadio = data[9];
                    numRadio = data[10];
                }
                loseData = 0;
                if (AlertLink) { AlertLink = false; SendAlertLink(); }
            }
            else
            {
                loseData++;
                // Link loss is declared only after five frames in a row fail the address/function
                // check (loseData 1..5). One good frame resets the count and reports recovery
                // once.
                if (!AlertLink && loseData > 4) { AlertLink = true; SendAlertLink(); }
            }
        }
        /// <summary>
        /// Counts rejected frames in a row. It keeps counting while the link stays lost and drops
        /// to 0 on the next accepted frame.
        /// </summary>
        private int loseData = 0;
        #endregion
        #region SZ Get Data
        /// <summary>
        /// Reading this property is the poll step. It refreshes the shared alert system for non-PDE
        /// devices, raises EventGetData and builds the next request, which may consume one-shot
        /// flags such as wrireR, command 5 or the PDE write counter. It should be read once per
        /// poll cycle.
        /// </summary>
        public List<byte[]> GetData
        {
            get
            {
                if (myAlert != null && typeDevice != TypeObjScada.Pde)
                {
                    // SetStatus runs on every non-PDE read, including types that build no request,
                    // such as text or form objects.
                    myAlert.SetStatus();
                }
                if (EventGetData != null) EventGetData(this, EventArgs.Empty);
                switch (TypeDevice)
                {
                    case TypeObjScada.Text: break;
                    case TypeObjScada.BtForm: break;
                    case TypeObjScada.FormSystem: break;
                    case TypeObjScada.LogEvent: break;
                    case TypeObjScada.BsuKe: { GetDataBsuKe(); break; }
                    case TypeObjScada.SzCo:
                    case TypeObjScada.SzCh: { GetDataSz(); break; }
                    case TypeObjScada.GasSzCo:
                    case TypeObjScada.GasSzCh: { GetDataSz(); break; }
                    case TypeObjScada.SzCoParams: break;
                    case TypeObjScada.SzChParams: break;
                    case TypeObjScada.Valve: break;
                    case TypeObjScada.FireSensor: break;
                    case TypeObjScada.Bur: { GetDataBur(); break; }
                    case TypeObjScada.Brv: { GetDataBrv(); break; }
                    case TypeObjScada.Rei: break;
                    case TypeObjScada.LoRaWanServer: break;
                    case TypeObjScada.Pde: { GetDataPde(); break; }
                    case TypeObjScada.BsuE:
                    // BSU-E, the LoRa detector types and Bs read the same Sz status and
                    // configuration blocks.
                    case TypeObjScada.LoRaWanCO: 
                    case TypeObjScada.LoRaWanCH: { GetDataSz(); break; }
                    case TypeObjScada.Bs: { GetDataSz(); break; }

                }

                // Types without a builder return the list left by the last assignment, which is
                // null until one is made.
                return getData;
            }
            set
            {
                getData = value;
            }
        }

        /// <summary>
        /// command 5 is a one-shot: one index write, then back to the status read.
        /// </summary>
        private void GetDataBsuKe()
        {
            List<byte[]> value = new List<byte[]>();
            switch (command)
            {
                // A Modbus function-16 reply is 8 bytes, so the frame that answers this write
                // passes the CRC step but changes neither DataControl nor the read window.
                case 5: { value.Add(WriteIndexEvent()); command = 0; break; }
                // 0x1D asks for 29 registers, which comes back as 3 + 58 + 2 = 63 bytes. This is
                // why DecodeData treats only BSU frames longer than 62 bytes as full data.
                case 0: { Modbus mF = new Modbus(); value.Add(mF.getFirmCommand(3, sendData, Adr)); break; }
            }
            // The setter stores the list, so the getter returns the request just built.
            GetData = value;
        }
        /// <summary>
        /// read is a sliding window of the last 100 poll results: 1 for a good frame, 0 for a CRC
        /// error or no reply. Res is their sum, so 100 means every recent poll succeeded and 93
        /// means seven of the last hundred failed.
        /// </summary>
        private void ReadNum(byte num)
        {
            // Shifting left drops read[0], the oldest result, and the new result goes into the
            // last slot. For example, with all 100 slots at 1, one failure gives Res 99.
            for (int i = 1; i < read.Length; i++)
            {
                read[i - 1] = read[i];
            }
            read[read.Length - 1] = num;
            Res = 0;
            foreach (byte item in read)
            {
                Res += item;
            }
        }

        /// <summary>
        /// The alert window is shown only while the project runs, the BSU flag byte is nonzero, and
        /// the code is one of the listed ones.
        /// </summary>
        private void ShowMessage(string message, byte code)
        {
            // DataEvent was just built by DecodeEvent, so its Flag is the flag byte of the current
            // frame.
            if (MessageService.ProjectRun && DataEvent.Flag != 0 && (code == 0 || code == 2 || code == 3 || code == 4 || code == 5 || code == 8 || code == 9 || code == 10 || code == 11 || code == 24 || code == 25 || code == 33 ||
                code == 38 || code == 39 || code == 40 || code == 41 || code == 63 || code == 67 || code == 72 || code == 74))
            {
                MessageService.ShowAlert(message);
            }
        }

        private void GetDataSz()
        {
            List<byte[]> value = new List<byte[]>();
            Modbus mF = new Modbus();
            if (value.Count == 0)
            {
                // A 10-register read returns 3 header bytes, 20 data bytes and 2 CRC bytes, 25 in
                // all. Once a full status frame is stored, the next poll asks for the 8 registers
                // from 0x000A instead. That reply is 3 + 16 + 2 = 21 bytes, so the poll after it
                // reads the status block again, and the two requests alternate. Before any reply
                // resultData is empty, so the status block is read first.
                byte[] temp = resultData.Length < 25 ?  mF.getFirmCommand(3, sendData20, adr) :  mF.getFirmCommand(3, sendData16, adr);
                value.Add(temp);
            }
            GetData = value;
        }
        private void GetDataPde()
        {
            List<byte[]> value = new List<byte[]>();
            Modbus mF = new Modbus();
            // writeStatusPde counts polls. Starting from 0, three reads go out, then every third
            // poll is a status write: the write resets the counter to 0 and the increment below
            // leaves it at 1.
            if (value.Count == 0 && writeStatusPde <= 2)
            {
                byte[] temp = resultData.Length < 25 ? mF.getFirmCommand(3, sendData20, adr) : mF.getFirmCommand(3, sendData16, adr);
                value.Add(temp);
            }
            else if (value.Count == 0 && writeStatusPde > 2)
            {
                // This is function 16, one register at 0x0005 (2 data bytes), with the high and
                // low status bytes taken from the shared alert system.
                byte[] req = new byte[] { 0, 0x05, 0, 1, 2, myAlert.GetStatusH(), myAlert.GetStatusL() };
                // The status bytes are read from the shared alert system when the request is
                // built, so the PDE receives the state as of this poll.
                byte[] temp = mF.getFirmCommand(16, req, adr);
                value.Add(temp);
                writeStatusPde = 0;
            }
            writeStatusPde++;
            GetData = value;
        }

        private void GetDataBur()
        {
            List<byte[]> value = new List<byte[]>();
            // A pending write takes the place of the status read for this poll.
            if (!wrireR)
            {
                Modbus mF = new Modbus();
                // A ten-register read from this object's address, the same request that sendData20
                // describes.
                byte[] temp = mF.getFirmCommand(3, new byte[] { 0x00, 0x00, 0x00, 0x0a }, Adr);
                value.Add(temp);
            }
            else
            {
                Modbus mF = new Modbus();
                // This is a one-shot write of OnOff to register 0x0005. wrireR is cleared as soon
                // as the request is built, and the next poll goes back to reading.
                value.Add(mF.getFirmCommand(16, new byte[] { 0x00, 0x05, 0x00, 0x01, 0x02, OnOff, 0x00 }, Adr));
                wrireR = false;
            }
            GetData = value;
        }
        private void GetDataBrv()
        {
            List<byte[]> value = new List<byte[]>();
            if (!wrireR)
            {
                Modbus mF = new Modbus();
                byte[] temp = mF.getFirmCommand(3, new byte[] { 0x00, 0x00, 0x00, 0x0a }, Adr);
                // readAdrBrv toggles on every read poll. One poll reads this relay's own address;
                // the next reads one extra address from ArrayAdrBrv.
                if (readAdrBrv)
                {
                    // Read polls therefore go to the own address, slot 1, the own address, slot 2,
                    // and so on up to slot 11, then back to slot 1. Each slot is polled once every
                    // 22 read polls.
                    readAdrBrv = false;
                    // Each ArrayAdrBrv read reparses the twelve strings, so edits to
                    // ArrayAdrBrvStr take effect on the next poll.
                    if (ArrayAdrBrv[indexAdrBrv] != 0)
                    {
                        temp = mF.getFirmCommand(3, new byte[] { 0x00, 0x00, 0x00, 0x0a }, ArrayAdrBrv[indexAdrBrv]);
                    }
                    // The extra-address index runs 1..11 and wraps back to 1, so slot 0 is
                    // never polled from here; an empty slot reads the relay's own address.
                    indexAdrBrv = indexAdrBrv == 11 ? 1 : indexAdrBrv + 1;
                }
                else
                {
                    readAdrBrv = true;
                }
                value.Add(temp);
            }
            else
            {
                Modbus mF = new Modbus();
                value.Add(mF.getFirmCommand(16, new byte[] { 0x00, 0x05, 0x00, 0x01, 0x02, OnOff, 0x00 }, Adr));
                // As for Bur objects, the write goes to this object's own address, and wrireR is
                // cleared once the request is built.
                wrireR = false;
            }
            GetData = value;
        }
        /// <summary>
        /// Starts at 1, so the first extra poll goes to slot 1.
        /// </summary>
        private int indexAdrBrv = 1;
        /// <summary>
        /// This builds a function-0x10 write of two registers from 0x0003 (4 data bytes) carrying
        /// the event index the BSU should report next. If the index has caught up with the counter
        /// it steps back one. If it is 0 or past the counter it jumps to the counter. Otherwise it
        /// moves forward three, but not past the counter, because one frame holds three records.
        /// </summary>
        private byte[] WriteIndexEvent()
        {
            byte[] sendDataEvent = new byte[] { 0x01 };
            Modbus mF = new Modbus();
            // For example, with the counter at 10, an index of 10 steps back to 9 and then moves
            // to 10 again, since 9 + 3 passes the counter. An index of 5 moves to 8, and an index
            // of 12 jumps to 10.
            if (numEvent == countEvent) numEvent--;
            // If both values are 0, the decrement wraps the unsigned index to uint.MaxValue, which
            // is past the counter, so the index is set back to 0.
            if (numEvent == 0 || numEvent > countEvent)
            {
                sendDataEvent = new byte[] { 0x00, 0x03, 0x00, 0x02, 0x04, (byte)(countEvent >> 18), (byte)(countEvent >> 16), (byte)(countEvent >> 8), (byte)(countEvent) };
                numEvent = countEvent;
            }
            else if (countEvent > numEvent)
            {
                // Index 1 goes straight to 3, the first index at which all three records in a
                // frame (3, 2, 1) are real events.
                if (numEvent == 1) numEvent = 3;
                else numEvent = numEvent + 3 <= countEvent ? numEvent + 3 : countEvent;
                sendDataEvent = new byte[] { 0x00, 0x03, 0x00, 0x02, 0x04, (byte)(numEvent >> 18), (byte)(numEvent >> 16), (byte)(numEvent >> 8), (byte)(numEvent) };
            }
            // numEvent already holds the index this write carries, so DecodeData compares the next
            // frame against it.
            return mF.getFirmCommand(0x10, sendDataEvent, Adr);
        }
        /// <summary>
        /// Each BSU frame carries three 10-byte event records at offsets 17, 27 and 37. Each record
        /// holds code, address, hour, minute, (unused), second, day, month, (unused) and year-2000.
        /// The record at 37 is event NumEvent-2, at 27 NumEvent-1, and at 17 NumEvent. They are
        /// handled oldest first so the log stays in order.
        /// </summary>
        private void DecodeEvent(byte[] data)
        {
            // A new EventDev is created for each frame. Its Event flags are set only for the
            // records logged in this call.
            DataEvent = new EventDev();
            DataEvent.Flag = Flag;
            // Byte 0 of each record is the event code. A code of 79 or more skips the record,
            // leaving its address, number and date in DataEvent unset.
            byte t1 = data[17];
            byte t2 = data[27];
            byte t3 = data[37];
            DataEvent.code1 = t1;
            DataEvent.code2 = t2;
            DataEvent.code3 = t3;
            if (LogList != null)
            {
                byte adr3;
                byte adr2;
                byte adr1;
                string message3;
                string message2;
                string message1;
                DateTime dateEvent3;
                DateTime dateEvent2;
                DateTime dateEvent1;
                //////////////////////////////////////3
                if (t3 < 79)
                {
                    adr3 = data[38];
                    DataEvent.adr3 = adr3;
                    message3 = t3 < 79 ? CommonTools.arrEvent[t3] : "";//сообщение
                    dateEvent3 = new DateTime();
                    // An invalid date in the record leaves dateEvent at DateTime.MinValue instead
                    // of failing the whole frame.
                    try
                    {
                        dateEvent3 = new DateTime(2000 + data[46], data[44], data[43], data[39], data[40], data[42]);
                    }
                    catch (Exception)
                    {
                    }

                        // A record is logged only if it is newer than the last logged entry, or a
                        // reread was requested through NumEvent, or the log is empty. In every
                        // case StartEvent must also be below the current index, so events before
                        // StartEvent never reach the log.
                        if (NumEvent > 2 &&
                           ((LogList.Count > 0 && LogList[LogList.Count - 1].NumEvent < NumEvent - 2) || readEvent || LogList.Count == 0) && StartEvent < numEvent)
                        {
                            // For example, with the log ending at event 7 and NumEvent 10, events
                            // 8, 9 and 10 are each newer than the last entry, so all three are
                            // logged. A repeat of the same frame logs nothing unless readEvent is
                            // set.
                            DecodeAlert(adr3, t3, ref message3);
                            if (LogList != null) { LogList.Add(message3, t3, NumEvent - 2, adr3, dateEvent3); AddRowEventTable(NumEvent - 2, adr3, message3, t3, dateEvent3); }
                            newEventCount++;
                            DataEvent.Event3 = true;
                            ShowMessage(message3, t3);
                        }
                    // The number and date are filled for every record with a valid code, whether
                    // it was logged or not.
                    DataEvent.numEvent3 = (int)NumEvent - 2;
                    DataEvent.dateTime3 = dateEvent3;
                }
                //////////////////////////////////////2
                if (t2 < 79)
                {
                    adr2 = data[28];
                    DataEvent.adr2 = adr2;
                    message2 = t2 < 79 ? CommonTools.arrEvent[t2] : "";//сообщение
                    dateEvent2 = new DateTime();
                    try
                    {
                        dateEvent2 = new DateTime(2000 + data[36], data[34], data[33], data[29], data[30], data[32]);
                    }
                    catch (Exception)
                    {
                    }

                        // The last-entry test sees the record just added above, so records that
                        // are already in the log are skipped one by one.
                        if (NumEvent > 1 &&
                           ((LogList.Count > 0 && LogList[LogList.Count - 1].NumEvent < NumEvent - 1) || readEvent || LogList.Count == 0) && StartEvent < numEvent)
                        {
                            DecodeAlert(adr2, t2, ref message2);
                            if (LogList != null) { LogList.Add(message2, t2, NumEvent - 1, adr2, dateEvent2); AddRowEventTable(NumEvent - 1, adr2, message2, t2, dateEvent2); }
                            newEventCount++;
                            DataEvent.Event2 = true;
                            ShowMessage(message2, t2);
                        }
                    DataEvent.numEvent2 = (int)NumEvent - 1;
                    DataEvent.dateTime2 = dateEvent2;
                }
                //////////////////////////////////////1
                if (t1 < 79)
                {
                    adr1 = data[18];
                    DataEvent.adr1 = adr1;
                    message1 = t1 < 79 ? CommonTools.arrEvent[t1] : "";//сообщение
                    dateEvent1 = new DateTime();
                    try
                    {
                        dateEvent1 = new DateTime(2000 + data[26], data[24], data[23], data[19], data[20], data[22]);
                    }
                    catch (Exception)
                    {
                    }

                        if (NumEvent > 0 &&
                           ((LogList.Count > 0 && LogList[LogList.Count - 1].NumEvent < NumEvent) || readEvent || LogList.Count == 0) && StartEvent < numEvent)
                        {
                            // readEvent is a one-shot. It is cleared once the newest record of the
                            // requested batch has been logged.
                            if (readEvent) readEvent = false;
                            DecodeAlert(adr1, t1, ref message1);
                            if (LogList != null) { LogList.Add(message1, t1, NumEvent, adr1, dateEvent1); AddRowEventTable(NumEvent, adr1, message1, t1, dateEvent1); }
                            newEventCount++;
                            DataEvent.Event1 = true;
                            ShowMessage(message1, t1);
                        }
                    if (LogList[LogList.Count - 1].NumEvent < NumEvent) readEvent = false;
                    DataEvent.numEvent1 = (int)NumEvent;
                    DataEvent.dateTime1 = dateEvent1;
                }
                // Runs the EventDev just built through the per-type handlers of this object.
                NewEvent();
            }
        }
        /// <summary>
        /// Address 0 is the BSU itself. Codes 38/53 set and clear its fire flag, and 39/54 set and
        /// clear its break-in flag.
        /// </summary>
        private void DecodeAlert(byte adr, byte code, ref string message)
        {
            if (adr == 0) { if (code == 38) AlertFireBsuKe = true; else if (code == 53) AlertFireBsuKe = false; else if (code == 39) AlertBreakingBsuKe = true; else if (code == 54) AlertBreakingBsuKe = false; }
            // Codes 31 and 32 get the on/off text of the first relay entry with the same address
            // added in brackets. An empty text adds nothing.
            if ((code == 31 || code == 32) && ListUserTextBsu != null && ListUserTextBsu.Count > 0)
            {
                // The search stops at the first Brv entry with the record's address, so later
                // entries with the same address are not used.
                for (int i = 0; i < ListUserTextBsu.Count; i++)
                {
                    if (ListUserTextBsu[i].Adr == adr && ListUserTextBsu[i].ThisType == TypeObjScada.Brv)
                    {
                        if (code == 31 && ListUserTextBsu[i].UserTextOn != "") message = message + "(" + ListUserTextBsu[i].UserTextOn + ")";
                        if (code == 32 && ListUserTextBsu[i].UserTextOff != "") message = message + "(" + ListUserTextBsu[i].UserTextOff + ")";
                        break;
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Static field, so every device shares one alert system. GetData on any non-PDE device
        /// calls SetStatus on it. PDE devices both read their status override from it and write its
        /// bytes back to the unit.
        /// </summary>
        private static ScadaProj.DataModel.ClassAlertSystem myAlert = new ScadaProj.DataModel.ClassAlertSystem();
    }

}
