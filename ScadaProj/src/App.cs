/*
 * Holds process-wide settings for a serial link and the display as static state, loaded from and
 * saved to Properties.Settings by SetConf. SetConf must succeed before SPort is non-null: it fills
 * the panel sizes, pause and packet count, builds the SerialPort and persists part of the
 * configuration. SetList narrows a device list to a console's address range and notifies SendScada
 * subscribers, while the helpers fill a type selector and check command-line arguments.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

namespace ScadaProj
{
    static class App
    {
        private static SerialPort sPort;
        private static int baudRate = 115200;
        private static int countSend; //количество отправленных пакетов
        public static event EventHandler SendScada;
        /// <summary>
        /// Read once from the saved settings when the class is first used; later changes to the
        /// setting do not update it.
        /// </summary>
        public static bool Authorization = Properties.Settings.Default.authorization;
        public static string Key = "00000000-0000-0000-0000-000000000000";
        private static int maxSizeX;   //размер экрана максимальный по Х (устанавливается в основном потоке)
        private static int maxSizeY;   //размер экрана максимальный по Y (устанавливается в основном потоке)
        private static int timePause = 10;
        public static List<IAddDeviceConfig> listDev;
        

        /// <summary>
        /// Скорость.
        /// </summary>
        public static int BaudRate
        {
            get { return baudRate; }
            // Zero or negative values are ignored and the previous rate is kept.
            set { if (value > 0)  baudRate = value; }
        }

        /// <summary>
        /// Максимальный размер конфигурационного экрана по Х.
        /// </summary>
        public static int MaxSizeX
        {
            get { return maxSizeX; }
            set { maxSizeX = value; }
        }

        /// <summary>
        /// Максимальный размер конфигурационного экрана по Y.
        /// </summary>
        public static int MaxSizeY
        {
            get { return maxSizeY; }
            set { maxSizeY = value; }
        }


        /// <summary>
        /// Пауза между записями в порт
        /// </summary>
        public static int TimePause
        {
            get { return timePause; }
            set { timePause = value; }
        }

        /// <summary>
        /// Кол-во отправленных пакетов.
        /// </summary>
        public static int CountSend
        {
            get { return countSend; }
            set { countSend = value; }
        }

        /// <summary>
        /// Основной порт.
        /// </summary>
        public static SerialPort SPort
        {
            // Null until SetConf succeeds with a non-empty port name; each successful call
            // replaces it with a new SerialPort.
            get { return sPort; }
        }

        /// <summary>
        /// Проверка типа аргументов
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public static bool DecodeAsgs(string[] args)
        {
            // True if any argument contains ".dat" anywhere, case-sensitively: "conf.dat" and
            // "a.data" both match, "CONF.DAT" does not, and null or empty args give false.
            bool fileExtension = false;
            //наличие файла конфигурации
            if (args != null && args.Length > 0)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    if (args[i].IndexOf(".dat") > -1)
                    {
                        fileExtension = true;
                    }
                }
            }
            return fileExtension;
        }

        /// <summary>
        /// Выборка из списка всех устройств.
        /// </summary>
        /// <param name="list">Весь список устройств</param>
        /// <param name="startAdr">Согласно пульта</param>
        /// <param name="stopAdr">Согласно пульта</param>
        public static void SetList(List<IAddDeviceConfig> list, int startAdr, int stopAdr)
        {
            // listDev is replaced, not cleared, so callers holding the old list keep it. The range
            // is inclusive: with startAdr 1 and stopAdr 5, a ch device at address 5 is kept, while
            // a device of any other type at address 3 is dropped.
            listDev = new List<IAddDeviceConfig>();
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Adr >= startAdr && list[i].Adr <= stopAdr &&
                    (list[i].Type == TypeDev.bsu_ke || list[i].Type == TypeDev.ch || list[i].Type == TypeDev.co))
                    listDev.Add(list[i]);
            }
            // Subscribers are notified even when no device matched.
            if (SendScada != null) SendScada(null, EventArgs.Empty);
        }

        public static void SetComboBoxList(ComboBox comboBoxList)
        {
            // Items are appended without clearing, so the order here fixes each type's index in
            // the list.
            comboBoxList.Items.Add("БСУ-КЕ");
            comboBoxList.Items.Add("Сигнализатор CН");
            comboBoxList.Items.Add("Сигнализатор CО");
            comboBoxList.Items.Add("Пульт LED");
            comboBoxList.Items.Add("Блок реле");
            comboBoxList.Items.Add("Блок дискретных входов");
            comboBoxList.Items.Add("Сигнализатор CН(LoRa)");
            comboBoxList.Items.Add("Сигнализатор CО(LoRa)");
            comboBoxList.Items.Add("Пульт LED(LoRa)");
            comboBoxList.Items.Add("Газоанализатор");
            comboBoxList.SelectedIndex = 0;
        }

        /// <summary>
        /// Установка конфигурации из настроек приложения (Перезапись по умолчанию в случае неудчи)
        /// </summary>
        /// <returns></returns>
        public static bool SetConf()
        {
            // Uses the saved port name, pause, count and sizes, but always 115200 baud, 8 data
            // bits and even parity.
            return SetConf(Properties.Settings.Default.portName,
                "115200",
                "8",
                "Чет",
                Properties.Settings.Default.timePause,
                Properties.Settings.Default.countSend,
                Properties.Settings.Default.maxSizePanelX,
                Properties.Settings.Default.maxSizePanelY,
                Properties.Settings.Default.thisConnect);
        }
        public static bool SetConf(string name, string baud, string dataBits, string party, int timePause, int countSend, int maxSizeX, int maxSizeY, string thisConnect)
        {

            // An empty port name returns false and leaves every setting unchanged.
            if (name != "")
            {
                App.MaxSizeX = maxSizeX;
                App.MaxSizeY = maxSizeY;
                App.TimePause = timePause;
                App.CountSend = countSend;
                sPort = new SerialPort();
                sPort.PortName = name;
                // int.Parse throws FormatException on a non-numeric baud or dataBits, after the
                // sizes, pause and count above have already been set.
                App.BaudRate = sPort.BaudRate = int.Parse(baud);
                sPort.DataBits = int.Parse(dataBits);
                // Any parity text other than these three leaves the SerialPort's default parity.
                if (party == "Чет") sPort.Parity = Parity.Even;
                else if (party == "Нечет") sPort.Parity = Parity.Odd;
                else if (party == "Нет") sPort.Parity = Parity.None;
                // Сохраняем настройки в проекте на случай, если сбросится исходный .config файл.
                Properties.Settings.Default.timePause = timePause;
                Properties.Settings.Default.countSend = countSend;
                Properties.Settings.Default.portName = name;
                Properties.Settings.Default.maxSizePanelX = maxSizeX;
                Properties.Settings.Default.maxSizePanelY = maxSizeY;
                Properties.Settings.Default.thisConnect = thisConnect;
                // Only the pause, count, port name, panel sizes and thisConnect are persisted;
                // baud, data bits and parity are not.
                Properties.Settings.Default.Save();

                return true;
            }
            else return false;
        }

    }
}
