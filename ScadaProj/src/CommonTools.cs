/*
 * Static helpers shared across the program cover a Modbus CRC-16 check, byte-to-text formatting,
 * splitting a received byte stream into frames, a message-pumping delay and row filtering for
 * DataGridView searches. ParseModbus is the entry point for stream data. It prepends any tail kept
 * from the previous call, then ByteMod cuts the buffer at recognised frame headers using
 * GetSubByte, and GetCrc decides whether the last frame is complete or must wait in tempBytes for
 * more bytes. Because tempBytes is a single static field, received chunks must pass through
 * ParseModbus in arrival order and from one stream only. The FindGrid overloads show matching rows
 * and hide the rest through HideRow. The file also holds the event text table, shared statics and
 * several interfaces.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ScadaProj
{
    public class CommonTools
    {
        /// <summary>
        /// Shared static list of ScadaObjDev items; it starts null, and the methods of this class
        /// neither assign nor read it.
        /// </summary>
        public static List<ScadaObjDev> listRun;
        /// <summary>
        /// Делай ожидание в милисекундах
        /// </summary>
        /// <param name="milliSecond"></param>
        public static void Delay(int milliSecond, System.AppDomain myApp)
        {
            // Busy-waits while pumping the Windows message queue with DoEvents, so the UI keeps
            // repainting and handling input during the pause; handlers for UI events can therefore
            // run inside this call.
            int start = Environment.TickCount;
            while (Math.Abs(Environment.TickCount - start) < milliSecond)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Tail left by the previous ParseModbus call whose last frame failed the CRC; it is
        /// prepended to the next chunk so a frame split across two reads is rebuilt, and is then
        /// cleared.
        /// </summary>
        static byte[] tempBytes;

        /// <summary>
        /// Проврка CRC
        /// </summary>
        /// <param name="mdbBuf">Массив байт</param>
        /// <returns></returns>
        public static bool GetCrc(byte[] mdbBuf)
        {
            // A frame needs at least its two CRC bytes, so null or shorter input is reported as
            // invalid rather than throwing.
            if (mdbBuf == null || mdbBuf.Length < 2) return false;
            // CRC-16/MODBUS: initial value 0xFFFF, reflected polynomial 0xA001, computed over
            // every byte except the last two, which hold the received CRC.
            UInt16 crc = 0xFFFF;
            byte a;
            for (int i = 0; i < mdbBuf.Length - 2; i++)
            {
                a = mdbBuf[i];
                for (int j = 0; j < 8; j++)
                {
                    // Precedence makes this crc ^ (a & 1): the next input bit, least significant
                    // first, is folded into bit 0 before the shift, which gives the same result as
                    // XOR-ing the whole byte in at once.
                    crc = (UInt16)(crc ^ a & 1);
                    if ((crc & 0x1) != 0)
                    {
                        crc = (UInt16)((crc >> 1) ^ 0xA001);
                    }
                    else crc = (UInt16)(crc >> 1);
                    a = (byte)(a >> 1);
                }
            }
            // The stored CRC is little-endian, low byte second-to-last and high byte last; e.g. a
            // computed 0x1234 matches only a frame ending in 0x34, 0x12.
            return mdbBuf[mdbBuf.Length - 2] == (crc & 0xff) && mdbBuf[mdbBuf.Length - 1] == ((crc >> 8) & 0xff);
        }

        /// <summary>
        /// Возвращает байты массива с позиции start до stop в виде строки
        /// </summary>
        /// <param name="bytes">Массив байт на вход</param>
        /// <returns></returns>
        public static string GetStr(byte[] bytes, int start, int stop)
        {
            List<byte> lst = new List<byte>();

            // Copies indexes from start up to but not including stop, clipped to the array length,
            // so a stop past the end just ends early; bytes must not be null here, unlike the
            // overload below.
            for (int i = start; i < stop && i < bytes.Length; i++)
            {
                lst.Add(bytes[i]);
            }

            return GetStr(lst.ToArray());
        }
        /// <summary>
        /// Writes each byte as a decimal number followed by a space, e.g. {1, 3, 255} gives "1 3
        /// 255 " with a trailing space; null or empty input gives an empty string.
        /// </summary>
        public static string GetStr(byte[] bytes)
        {
            StringBuilder str = new StringBuilder();
            if (bytes != null && bytes.Length > 0)
            {
                foreach (var item in bytes)
                {
                    str.Append(item + " ");
                }
            }
            return str.ToString();
        }
        #region strProcess ///Услуги для обработки буфера строк
        public static List<byte[]> ParseModbus(byte[] bytes)
        {
            List<byte[]> result = new List<byte[]>();
            // Joins the kept tail with the new chunk before splitting; e.g. a 5-byte tail plus 3
            // new bytes forms the 8-byte frame that failed alone on the previous call.
            if (tempBytes != null && tempBytes.Length > 0)
            {
                bytes = AddBytes(tempBytes, bytes);
                tempBytes = null;
            }
            result = ByteMod(bytes);

            // Only the last frame is CRC-checked here: a failure is taken to mean the frame is
            // still incomplete, so it is held back for the next call, while earlier frames are
            // returned without a check.
            if (result.Count > 0 && !GetCrc(result[result.Count - 1]))
            {
                tempBytes = result[result.Count - 1];
                result.RemoveAt(result.Count - 1);
            }
            return result;
        }
        /// <summary>
        /// Concatenates a then b into a new array; neither input may be null.
        /// </summary>
        public static byte[] AddBytes(byte[] a, byte[] b)
        {
            List<byte> lst = new List<byte>();
            foreach (byte i in a)
            {
                lst.Add(i);
            }
            foreach (byte i in b)
            {
                lst.Add(i);
            }

            return lst.ToArray();
        }
        /// <summary>
        /// Splits the buffer at every index where one of the header tests below matches, and the
        /// bytes before that index become a frame. Index 0 is never tested, so the first frame
        /// always starts at 0, and fewer than two bytes yield an empty list. Example: two 8-byte
        /// frames back to back, the second starting 2, 3, 0, 0, 0, are cut at index 8 into frames
        /// 0..7 and 8..15, provided no bytes inside the first frame happen to pass a test.
        /// </summary>
        private static List<byte[]> ByteMod(byte[] bytes)
        {
            int start = 0;
            int stop = 0;
            List<byte[]> list = new List<byte[]>();

            for (int i = 1; i < bytes.Length; i++)
            {
                bool process = false;

                //Парсит логи с МДМ33   МДМ33
                if (i > 1 && i + 10 < bytes.Length && bytes[i] == 0 && bytes[i + 1] == 16 && bytes[i + 9] == 0xAA && bytes[i + 10] == 0xCC)// первый вариант
                {
                    // First header test: a zero byte followed by 16, with 0xAA and 0xCC nine and
                    // ten bytes later; the current piece ends just before the zero.
                    stop = i - 1;
                    process = true;
                }
                else if (i > 1 && bytes[i] != 0 && i + 6 < bytes.Length && bytes[i + 1] == 16 && bytes[i + 2] == 0 && bytes[i + 3] == 0 && bytes[i + 4] == 0 && bytes[i + 5] == 10)//второй вариант
                {
                    // Second header test: a non-zero byte followed by 16, 0, 0, 0, 10. Like the
                    // first, it needs i > 1 and enough bytes left to look ahead, so it never
                    // matches close to the buffer end.
                    stop = i - 1;
                    process = true;
                }
                else if (i + 5 < bytes.Length && bytes[i] > 0 && bytes[i] < 251 && bytes[i + 1] == 3 && bytes[i + 2] == 0 && bytes[i + 3] < 20 && bytes[i + 4] == 00)//в третий вариант /// ЭТо ведущий
                {
                    // Third header test: a byte from 1 to 250, then 3, 0, a value below 20 and 0.
                    stop = i - 1;
                    process = true;
                }
                else if (i + 5 < bytes.Length && bytes[i] > 0 && (bytes[i] < 251 && bytes[i + 1] == 3 && (bytes[i + 2] == 16 || bytes[i + 2] == 20)))//в третий вариант /// ЭТо ведущий
                {
                    // Fourth header test: a byte from 1 to 250 followed by 3 and then 16 or 20;
                    // the i + 5 bound keeps it off the last five bytes, although only up to i + 2
                    // is read.
                    stop = i - 1;
                    process = true;
                }
                else if (i == bytes.Length - 1)
                {
                     // No header test can match at the last index, since each one needs bytes
                     // beyond it, so this branch always closes the final piece from start to the
                     // end of the buffer.
                     list.Add(GetSubByte(bytes, start, bytes.Length - 1));
                }

                if (process)
                {
                    list.Add(GetSubByte(bytes, start, stop));
                    // The next piece starts at the matched index, that is, at the header itself.
                    start = stop + 1;
                }
            }
            return list;
        }

        /// <summary>
        /// Copies bytes from start to stop inclusive, unlike GetStr's exclusive stop; start greater
        /// than stop gives an empty array, and stop must be below bytes.Length.
        /// </summary>
        public static byte[] GetSubByte(byte[] bytes, int start, int stop)
        {
            List<byte> res = new List<byte>();
            for (int i = start; i <= stop; i++)
            {
                res.Add(bytes[i]);
            }
            return res.ToArray();
        }
        #endregion
        #region работа с гридом
        /// <summary>
        /// DataGridView will not hide the row holding the current cell (.NET), nor, under Mono, the
        /// row at its binding position even with no current cell. That position moves first to the
        /// next row, whose test is still ahead, or from the last row to a row left shown; with no
        /// such row the row stays shown.
        /// </summary>
        private static void HideRow(DataGridView grid, int i)
        {
            // The row at the currency manager's Position cannot be hidden, so that position is
            // moved first by making a cell in another row current.
            if (grid.DataSource != null && grid.BindingContext[grid.DataSource, grid.DataMember].Position == i)
            {
                // Prefers the row just below; for the last row it falls back to the first other
                // row that is still visible.
                DataGridViewRow next = i + 1 < grid.RowCount ? grid.Rows[i + 1] : grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Visible && r.Index != i);
                if (next == null) return;
                // A cell in a hidden row cannot become current, so the chosen row is shown first
                // in case an earlier search hid it.
                next.Visible = true;
                grid.CurrentCell = next.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            }
            // With no current cell, .NET allows the row that held it to be hidden.
            grid.CurrentCell = null;
            grid.Rows[i].Visible = false;
        }

        /// <summary>
        /// A row is shown as soon as one of its non-null cells contains textFind (ordinal,
        /// case-sensitive), and each non-null cell before that calls HideRow, so the last decision
        /// wins: for cells {"12", "abc"} and "ab" the row is hidden at cell 0 and shown again at
        /// cell 1. A row of all-null cells keeps its visibility, and an empty textFind shows every
        /// row that has a non-null cell.
        /// </summary>
        public static void FindGrid(DataGridView FindDataGridView, string textFind)
        {
            for (int i = 0; i < FindDataGridView.RowCount; i++)
            {
                // Selection is cleared on every row, matching or not.
                FindDataGridView.Rows[i].Selected = false;
                for (int j = 0; j < FindDataGridView.ColumnCount; j++)
                    if (FindDataGridView.Rows[i].Cells[j].Value != null)
                    {
                        if (FindDataGridView.Rows[i].Cells[j].Value.ToString().Contains(textFind))
                        {
                            FindDataGridView.Rows[i].Visible = true;
                            break;
                        }
                        else
                        {
                            HideRow(FindDataGridView, i);
                        }
                    }
            }
        }

        /// <summary>
        /// Filters on column 2 only and compares calendar dates, so times of day are ignored and
        /// both ends are inclusive. For example, a start and stop on the same day keep every row of
        /// that day even when the stop time is earlier than the start time. A null date cell leaves
        /// the row's visibility as it was.
        /// </summary>
        public static void FindGrid(DataGridView FindDataGridView, DateTime dateStart, DateTime dateStop)
        {
            int column = 2;
            for (int i = 0; i < FindDataGridView.RowCount; i++)
            {
                FindDataGridView.Rows[i].Selected = false;
                for (int j = 0; j < FindDataGridView.ColumnCount; j++)
                    if (FindDataGridView.Rows[i].Cells[j].Value != null)
                        if (j == column) // определяем столбец с датой
                        {
                            DateTime dateRow = new DateTime();
                            try
                            {
                                // DateTime.Parse follows the current culture; a cell it cannot
                                // read jumps to the next column, and since no other column is
                                // tested the row is left unchanged.
                                dateRow = DateTime.Parse(FindDataGridView.Rows[i].Cells[j].Value.ToString());
                            }
                            catch { continue; }

                            if (dateStart.Date <= dateRow.Date && dateStop.Date >= dateRow.Date)
                            {
                                FindDataGridView.Rows[i].Visible = true;
                                break;
                            }
                            else
                            {
                                HideRow(FindDataGridView, i);
                            }
                        }
            }
        }

        /// <summary>
        /// Only the cell at index column can show a row, but every other non-null cell calls
        /// HideRow, both before that cell is reached and after it fails. A row therefore ends
        /// visible only when its column cell contains textFind. A row whose column cell is null but
        /// that has other non-null cells ends hidden, and a row of all-null cells is left as it
        /// was.
        /// </summary>
        public static void FindGrid(DataGridView FindDataGridView, string textFind, int column)
        {
            for (int i = 0; i < FindDataGridView.RowCount; i++)
            {
                FindDataGridView.Rows[i].Selected = false;
                for (int j = 0; j < FindDataGridView.ColumnCount; j++)
                    if (FindDataGridView.Rows[i].Cells[j].Value != null)
                    {
                        if (j == column && FindDataGridView.Rows[i].Cells[j].Value.ToString().Contains(textFind))
                        {
                            FindDataGridView.Rows[i].Visible = true;
                            break;
                        }
                        else
                        {
                            HideRow(FindDataGridView, i);
                        }
                    }
            }
        }
        #endregion

        #region Текст событий
        /// <summary>
        /// Event texts indexed by event code: entry n ends with КодСоб=n for every n from 0 to 78,
        /// so a code above 78 falls outside the array. Entries holding only a tab and the code
        /// carry no text.
        /// </summary>
        public static readonly string[] arrEvent = new string[] { "Задымление \t                КодСоб=0",
                                                     "Внешний контакт включен\t    КодСоб=1",
                                                     "Загазованность «Порог1 СН»\t    КодСоб=2", 
                                                     "Загазованность «Порог2 СН»\t    КодСоб=3",
                                                     "Загазованность «Порог1 СО»\t    КодСоб=4",
                                                     "Загазованность «Порог2 СО»\t    КодСоб=5",
                                                     "Загазованность «Порог1 СУГ»\tКодСоб=6",
                                                     "Загазованность «Порог2 СУГ»\tКодСоб=7",
                                                     "Нет связи\t                    КодСоб=8",
                                                     "Клапан закрыт\t                КодСоб=9",
                                                     "Обрыв клапана\t                КодСоб=10",
                                                     "Неисправность устройства\t    КодСоб=11",
                                                     "Устройство исправно\t        КодСоб=12",
                                                     "Клапан открыт\t                КодСоб=13",
                                                     "Загазованности «Порог1 СO» нет\tКодСоб=14",
                                                     "Загазованности «Порог2 СO» нет\tКодСоб=15",
                                                     "Загазованности «Порог1 СH» нет\tКодСоб=16",
                                                     "Загазованности «Порог2 СH» нет\tКодСоб=17",
                                                     "Загазованности «Порог1 СУГ» нет\tКодСоб=18",
                                                     "Загазованности «Порог2 СУГ» нет\tКодСоб=19",
                                                     "Восстановление связи\t        КодСоб=20",
                                                     "Задымления нет\t                КодСоб=21",
                                                     "Внешний контакт выключен\t    КодСоб=22",
                                                     "Обрыва клапана нет\t            КодСоб=23",
                                                     "Короткое замыкание  сенсора\tКодСоб=24",
                                                     "Обрыв  сенсора\tКодСоб=25",
                                                     "Короткого замыкания  сенсора — нет\tКодСоб=26",
                                                     "Обрыва  сенсора — нет\t        КодСоб=27",
                                                     "Кнопка «Тест»\t                КодСоб=28",
                                                     "Реле БУР включено\t            КодСоб=29",
                                                     "Реле БУР выключено\t            КодСоб=30",
                                                     "Вход БВх включен\t            КодСоб=31",
                                                     "Вход БВх выключен\t            КодСоб=32",
                                                     "Клапан БСУ-КЕ закрыт\t        КодСоб=33",
                                                     "Реле1 БСУ-КЕ включено\t\t\tКодСоб=34",
                                                     "Реле1 БСУ-КЕ выключено\t\t\tКодСоб=35",
                                                     "Реле2 БСУ-КЕ включено Команда открытие клапана КодСоб=36",
                                                     "Реле2 БСУ-КЕ выключено Команда закрытия клапана КодСоб=37",
                                                     "Задымление от БСУ-КЕ\t        КодСоб=38",
                                                     "Взлом от БСУ-КЕ\t            КодСоб=39",
                                                     "Авария1 от БСУ-КЕ Нет питания  КодСоб=40",
                                                     "Авария2 от БСУ-КЕ\t            КодСоб=41",
                                                     "Поставлен на охрану\t        КодСоб=42",
                                                     "Снят с охраны\t                КодСоб=43",
                                                     "\tКодСоб=44",
                                                     "\tКодСоб=45",
                                                     "\tКодСоб=46",
                                                     "\tКодСоб=47",
                                                     "\tКодСоб=48",
                                                     "\tКодСоб=49",
                                                     "\tКодСоб=50",
                                                     "\tКодСоб=51",
                                                     "Клапан БСУ-КЕ открыт\t        КодСоб=52",
                                                     "Задымления — нет\t            КодСоб=53",
                                                     "Взлома — нет\t                КодСоб=54",
                                                     "Авария1 — нет, Питание вкл     КодСоб=55",
                                                     "Авария2 — нет\t                КодСоб=56",
                                                     "\tКодСоб=57",
                                                     "\tКодСоб=58",
                                                     "\tКодСоб=59",
                                                     "Прибор включен\t                КодСоб=60",
                                                     "\tКодСоб=61",
                                                     "\tКодСоб=62",
                                                     "Неисправность БСУ-КЕ\t        КодСоб=63",
                                                     "\tКодСоб=64",
                                                     "\tКодСоб=65",
                                                     "\tКодСоб=66",
                                                     "Обрыв клапана БСУ-КЕ\t        КодСоб=67",
                                                     "Обрыва клапана БСУ-КЕ — нет\tКодСоб=68",
                                                     "\tКодСоб=69",
                                                     "\tКодСоб=70",
                                                     "\tКодСоб=71",
                                                     "Корткое замыкание пожарного входа БСУ-КЕ\t        КодСоб=72",
                                                     "Корткого замыкания пожарного входа БСУ-КЕ — нет\tКодСоб=73",
                                                     "Обрыв пожарного входа БСУ-КЕ\t                    КодСоб=74",
                                                     "Обрыва пожарного входа БСУ-КЕ — нет\t            КодСоб=75",
                                                     "Реле3 БСУ-КЕ включено\t        КодСоб=76",
                                                     "Реле3 БСУ-КЕ выключено\t        КодСоб=77",
                                                     "\tКодСоб=78"};
        #endregion
        public static DevAlert ArrayDevAlert = new DevAlert();
    }

    /// <summary>
    /// Members a device configuration control exposes: address bytes, radio and channel settings,
    /// colours, position and two Guid identifiers, plus events for clicks, mouse moves, key presses
    /// and deletion.
    /// </summary>
    public interface IAddDeviceConfig
    {
        byte AdrLo { get; set; }
        byte Adr { get; set; }
        byte AdrBsu { get; set; }
        byte NumR { get; set; }
        byte PowerR { get; set; }
        byte Slave { get; set; }
        TypeDev Type { get; set; }
        /// <summary>
        /// Read-only byte array output, paired with DecodeData, which takes a byte array in.
        /// </summary>
        byte[] GetData { get; }
        string Master { get; set; }
        bool FocusColor { get; set; }
        bool Radio { get; set; }
        bool ChnRMaster { get; set; }
        byte Channel { get; set; }
        byte IndexBranch { get; set; }
        bool IsOkWrite { get; }
        int LocationGetX { get; }
        int LocationGetY { get; }
        System.Drawing.Color SlaveColor { get;  set; }
        System.Drawing.Color AdrColor { get;  set; }
        System.Drawing.Color NumRColor { get;  set; }
        System.Drawing.Color AdrLoColor { get;  set; }
        System.Guid IdDevice { get; set; }
        System.Guid IdMaster { get; set; }

        /// <summary>
        /// Position is set through this method and read back through LocationGetX and LocationGetY
        /// rather than through one settable property.
        /// </summary>
        void LocationSet(int x, int y);
        void DecodeData(byte[] data);
        event EventHandler ClickControl;
        event MouseEventHandler MouseMoveControl;
        event PreviewKeyDownEventHandler UserPreviewKeyDown;
        event EventHandler DelClick;
    }

    /// <summary>
    /// A smaller device contract: a read-only address, DecodeData for incoming bytes, and GetData
    /// returning a list of byte arrays.
    /// </summary>
    public interface IControlAddDevice
    {
        byte Adr { get; }
        void DecodeData(byte[] data);
        List<byte[]> GetData();
    } 

    /// <summary>
    /// Device-scan contract: addresses are added with a type, looked up by address and type,
    /// counted when not found, and the scan state is cleared through ClearScan.
    /// </summary>
    interface IDevice
    {
        byte Adr { get; }
        TypeDev Type { get; }
        bool Scan { get; set; }
        string[] GetArrayDev { get; }
        int NotFindCount { get; set; }
        void Add(byte adrAdd, TypeDev typeAdd);
        void ClearScan();
        bool FindDev(byte adr, TypeDev type);
        bool NotFind(byte adr);
    }

    /// <summary>
    /// Form-side contract: settable text and state properties, an address range from StartAdr to
    /// StopAdr, and one click event per form action.
    /// </summary>
    public interface IFormSystemConfig
    {
        string Log { set; }
        string TextM { get; set; }
        string Status { get; set; }
        TypeDev Dev { get; set; }
        int X { get; set; }
        int Y { get; set; }
        int Index { get; set; }
        string[] Edit { get; set; }
        string NameEdit { get; set; }
        byte AdrMaster { get; set; }
        /// <summary>
        /// Write-only, like Log; values pass into the form but cannot be read back through this
        /// interface.
        /// </summary>
        AddDeviceConfig AddSystemD { set; }
        void AddSystemDevice(AddDeviceConfig d, numPicture num);
        bool EnabledControl { get; set; }
        int StartAdr { get; set; }
        int StopAdr { get; set; }


        event EventHandler StartClick;
        event EventHandler ClearClick;
        event EventHandler CancelClick;
        event EventHandler NextClick;
        event EventHandler BeckClick;
        event EventHandler AddClick;
        event EventHandler DelClick;
        event EventHandler EditClick;
        event EventHandler FocusClick;
        event EventHandler ValidatClick;
        event EventHandler OpenSystemClick;
        event EventHandler SaveSystemClick;
        event EventHandler SendScadaClick;
    }

    interface IListUserText
    {
        byte Adr { get; set; }
        TypeObjScada ThisType { get; set; }
        string UserTextOn { get; set; }
        string UserTextOff { get; set; }

    }

    /// <summary>
    /// Placement, naming and linking data for an on-screen SCADA object, with Guid and name pairs
    /// for the linked form and input device, plus connection settings.
    /// </summary>
    public interface IScadaObj
    {
        TypeObjScada TypeDevice { get; set; }
        System.Drawing.Size Size { get; set; }
        System.Drawing.Point Location { get; set; }
        Guid FormId { get; set; }
        string Name { get; set; }
        Guid IdGoForm { get; set; }
        Guid IdInDev { get; set; }
        string NameGoForm { get; set; }
        string NameInDev { get; set; }
        string UserTextOn { get; set; }
        string UserTextOff { get; set; }

        // Add properties for LoRaWAN
        string DevEui { get; set; }
        string Ip { get; set; }
        string Port { get; set; }
        string Login { get; set; }
        string Pass { get; set; }
        string GatewayId { get; set; }
    }

    /// <summary>
    /// Sender contract: Adr is write-only, SendCommand starts the work, and results come back
    /// through three events carrying a string, a byte array and a bool.
    /// </summary>
    interface ISend
    {
        byte Adr { set; }
        string[] FindDevice { get; }
        bool Cancel { get; set; }
        void SendCommand();
        event Action<string> ProcessChenged;
        event Action<byte[]> ProcessData;
        event Action<bool> WorkCompleted;
    }
}
