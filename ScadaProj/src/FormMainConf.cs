/*
 * Main window of the configurator. It runs a Send object on a background thread in one of three
 * modes: searching an address range for devices, polling the devices the user has added, or
 * reading raw port data. The worker's events come back to the UI thread through
 * ClassControlHelper.InvokeEx. Search results fill listBoxScan, and the user turns them, or a
 * typed address and type, into ControlAddDevice tiles laid out in panelDev. The static AddDevice
 * list is what Run mode polls and what incoming frames are decoded into. Progress messages are
 * sorted by their text into the log, the port-data box with its counters, or the scan list, and
 * the timer refreshes the clock and counters.
 */
using ControlLibrary;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace ScadaProj
{
    /// <summary>
    /// Работает с формой FormMainConf
    /// Осуществляет управление прогарммой конфигурирования
    /// </summary>
    public partial class FormMainConf : Form
    {
        /// <summary>
        /// Set to AddDevice.Count after each add and reset to 0 on construction, clear and close.
        /// </summary>
        public static  int  indexDevice = 0;
        /// <summary>
        /// sizeX and sizeY give the next free tile position in panelDev. sizeX grows by each added
        /// tile's width; on wrap it returns to 0 and sizeY grows by the first tile's height.
        /// </summary>
        private static int sizeX= 0;
        private static int sizeY = 0;
        /// <summary>
        /// Holds search results in the same order as listBoxScan items, so btAddDevice_Click can
        /// index it with listBoxScan.SelectedIndex. The same object is passed to every Send.
        /// </summary>
        private Device Device;
        private FormMessage FMess;    // Класс сообщения
        private FormCom newFormCom;   // Класс формы FormCom сом портов
        private FormDevConf FormConfig;  // класс формы конфигурирования   
        private FormSystemConfig systemConfig;  // класс формы построения системы   
        /// <summary>
        /// The last started worker. The system and master-registration dialogs check IsAlive to
        /// refuse while it runs.
        /// </summary>
        private Thread th;    // класс потока работы для вызова функций класса Send
        private Send sendCommand; // класс работы класса Send
        /// <summary>
        /// Incremented in ProcessChenged by message kind, zeroed by btClearTxt_Click, and wrapped
        /// above 999 by timer_Tick.
        /// </summary>
        private int read=0, write=0, errorCrc=0; //  статистика     
        /// <summary>
        /// btFind_Click restores 1 and 10 before each parse. FindDev only starts when stopAdr is
        /// strictly greater than startAdr.
        /// </summary>
        private byte startAdr = 1, stopAdr = 10; // адреса диапазона поиска 
        /// <summary>
        /// Static, so it outlives a single form instance. Null means nothing has been added; it is
        /// created on the first add and set back to null by clear and close.
        /// </summary>
        public static List<ControlAddDevice> AddDevice; // список добавленных устройств       
        /// <summary>
        /// Changed only by toolStripSplitButton1_ButtonClick, so it records that handler's last
        /// action rather than whether the drop-down is actually open.
        /// </summary>
        private bool toolBt = false;

        /// <summary>
        /// Конструктор по умолчанию
        /// создает форму с классами сообщений
        /// </summary>
        public FormMainConf() : this(true)
        {
        }

        /// <summary>
        /// Конструктор для запуска интерфейса пользователя
        /// </summary>
        /// <param name="messageForm">true - выводить форму сообщений</param>
        public FormMainConf(bool messageForm)
        {
            // Must run first, because the lines below use comboBoxList, txtLog and the designer
            // buttons.
            InitializeComponent();
            Device = new Device();
            // The item order this puts in comboBoxList decides the type mapping in the manual-add
            // switch of btAddDevice_Click.
            App.SetComboBoxList(comboBoxList);
            // A failed App.SetConf only warns; the form still opens, and ThStart later refuses to
            // run while App.SPort is null.
            if (!App.SetConf()) MessageService.ShowExclamation("COM порт не настроен");
            txtLog.AppendText("Старт приложения ", Environment.UserName);                        
            // With messageForm false, this form does not open FormMessage when MessageService
            // raises StartForm.
            if (messageForm)
             MessageService.StartForm += MessageService_StartForm;             
            // These handlers are wired here and not in the designer part. The list's DoubleClick
            // reuses btAddDevice_Click, whose manual branch checks the sender's Text, so a
            // double-click can only add from the scan list.
            this.btTextFind.Click += new EventHandler(this.btTextFind_Click);
            this.btStart.Click += new EventHandler(this.btStart_Click);
            this.btStop.Click += new EventHandler(this.btStop_Click);
            this.btFind.Click += new EventHandler(this.btFind_Click);                       
            this.btSystemConfig.Click += new EventHandler(this.btSystemConfig_Click);
            this.btConfBs.Click += new EventHandler(this.btConfBs_Click);
            this.btAddDevice.Click += new EventHandler(this.btAddDevice_Click);
            this.listBoxScan.DoubleClick += new EventHandler(this.btAddDevice_Click);
            this.listBoxScan.SelectedIndexChanged += new EventHandler(this.listBoxScan_SelectedIndexChanged);
            this.FormClosed += new FormClosedEventHandler(this.FormMainConf_FormClosed);
            this.Paint += new PaintEventHandler(this.Main_Paint);
            // Static state is reset because AddDevice, indexDevice and the layout sizes would
            // otherwise carry over from an earlier instance of this form.
            AddDevice = null;
            indexDevice = sizeY= sizeX = 0;
            Device.ClearScan();
        }

        private void FormMainConf_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs only if a worker exists and is not already cancelled. It raises Cancel and
            // resets the shared device list and scan marks. The worker threads are background
            // threads, so they do not keep the process alive.
            if (sendCommand != null && !sendCommand.Cancel)
            {
                sendCommand.Cancel = true;
                AddDevice = null;
                indexDevice = sizeY = sizeX = 0;
                Device.ClearScan();
            }
        }

        #region Сообщения

        /// <summary>
        /// ВЫводит форму с журналом oбмена инфорамации и сообщениями
        /// </summary>        
        private void MessageService_StartForm(object sender, EventArgs e)
        {
            // ShowDialog blocks this handler until the message form is closed, and the form is
            // disposed right after. If a live instance already exists, it is only refreshed.
            if (FMess == null || FMess.IsDisposed)
            {
                FMess = new FormMessage();
                FMess.ShowDialog();
                FMess.Dispose();
            }
            else if (FMess != null && !FMess.IsDisposed) FMess.Update();
        }

        /// <summary>
        /// Поиск строки в логе обмена данными с сом портом устройствами
        /// </summary>       
        private void btTextFind_Click(object sender, EventArgs e)
        {
            // The search starts one character past the caret, so repeated clicks step to the next
            // match; for example, a caret at 10 searches from 11, and a caret at the end searches
            // from 0. Text of two characters or fewer is not searched.
            int start = richTxtData.SelectionStart;
            if (richTxtData.TextLength > 2)
            {
                FindText(start == richTxtData.TextLength ? 0 : start + 1);
                // если перейден в конец, перейти в начало
                if (start == richTxtData.SelectionStart)
                {
                    // An unchanged SelectionStart is the signal that no match followed; the retry
                    // then searches from position 1.
                    richTxtData.SelectionStart = 0;
                    FindText(richTxtData.SelectionStart + 1);
                }
            }
        }

        /// <summary>
        /// RichTextBox.Find selects what it finds on .NET; Mono's only returns the position.
        /// </summary>
        private void FindText(int start)
        {
            // RichTextBoxFinds.None means the search ignores case. A result of -1 leaves the
            // selection unchanged, which btTextFind_Click relies on to detect "not found".
            int index = richTxtData.Find(txtFind.Text, start, RichTextBoxFinds.None);
            if (index > -1) richTxtData.Select(index, txtFind.Text.Length);
        }
        #endregion

        #region Форма

        /// <summary>
        /// Отрисовка рамки окна
        /// </summary>       
        private void Main_Paint(object sender, PaintEventArgs e)
        {
            DrawBorder(e.Graphics);
        }

        /// <summary>
        /// The Width - 1 and Height - 1 keep the right and bottom edges of the one-pixel frame
        /// inside the client area.
        /// </summary>
        private void DrawBorder(Graphics g)
        {
            g.DrawRectangle(Pens.DimGray, ClientRectangle.X, ClientRectangle.X,
              ClientRectangle.Width - 1, ClientRectangle.Height - 1);
        }

        /// <summary>
        /// Обновление времени и статистики по тикам таймера
        /// </summary>       
        private void timer_Tick(object sender, System.EventArgs e)
        {
            // Runs every 300 ms, because the designer enables the timer with that interval from
            // the start.
            Time.Text = DateTime.Now.ToLongTimeString();
            // The data box is wiped as a whole once it comes within 10 characters of MaxLength.
            // The reset chain below checks one counter per tick, in the order read, write,
            // errorCrc.
            if (richTxtData.TextLength > richTxtData.MaxLength - 10) richTxtData.Clear();
            // сброс статистики
            if (read > 999) read = 0;
            else if (write > 999) write = 0;
            else if (errorCrc > 999) errorCrc = 0;
            // вывод информации статистики
            lbRead.Text = "прием " + read;
            lbWrite.Text = "отправка " + write;
            lbErrorCrc.Text = "битые " + errorCrc;
        }      
        #endregion

        #region Управление окном

        /// <summary>
        /// Отключение кнопок при работе потока
        /// </summary>        
        private void EnabledFalse()
        {
            // Disables everything that could start a second run or change the device set while a
            // worker is busy, and leaves only Stop enabled. btStart.Enabled == false also serves
            // as the busy flag in btAddDevice_Click and listBoxScan_SelectedIndexChanged.
            btClear.Enabled = btRead.Enabled = btAddDevice.Enabled = btFind.Enabled
                = btStart.Enabled = btConfig.Enabled = txtMinAdr.Enabled = txtMaxAdr.Enabled = false;
            // Marquee style is used because no measured progress is reported.
            progressBarStatus.Style = ProgressBarStyle.Marquee;
            btProcess.BackColor = Color.Green;
            btStop.Enabled = true;
        }

        /// <summary>
        /// Восстановление доступа к интерфейсу
        /// </summary>        
        private void EnabledTrue()
        {
            // Undoes EnabledFalse. Setting lbProgStatus back to "нет опроса" matters, because
            // ThStart uses that text together with App.SPort to decide whether a port is missing.
            btClear.Enabled = btRead.Enabled = btAddDevice.Enabled = btFind.Enabled
                = btStart.Enabled = btConfig.Enabled = txtMinAdr.Enabled = txtMaxAdr.Enabled = true;
            progressBarStatus.Style = ProgressBarStyle.Blocks;
            btProcess.BackColor = Color.FromName("Control");
            lbProgStatus.Text = "нет опроса";
            btStop.Enabled = false;
            txtLog.AppendText("стоп опроса", Environment.UserName);
        }

        /// <summary>
        /// Запуск потока
        /// </summary>
        /// <param name="master">действия над устройствами конфигурирования</param>
        private void ThStart(Master master)
        {
            // Closes a port-settings dialog that is still open before a run starts.
            if (newFormCom != null && !newFormCom.IsDisposed ) newFormCom.Close();
            // A run is refused only when no port is set and the status still shows idle.
            if (App.SPort == null && lbProgStatus.Text.IndexOf("нет опроса") > -1)
            {
                MessageService.ShowExclamation("Com порт не выбран");
                txtLog.AppendText("com порт не выбран", Environment.UserName);
            }
            else
            {                          
                // Each case builds a new Send, subscribes its three events, and starts SendCommand
                // on a named background thread. The handlers below pass their work to the UI
                // thread through InvokeEx.
                switch (master)
                {
                    case Master.FindDev:
                        // Equal bounds, for example 5 and 5, are rejected. The range itself was
                        // stored in Send.StartAdr and Send.StopAdr by btFind_Click, and Adr passes
                        // the start address.
                        if (stopAdr > startAdr)
                        {
                            EnabledFalse();
                            // Previous search results are dropped, so listBoxScan indexes stay
                            // aligned with Device.
                            Device.Clear();
                            lbProgStatus.Text = "поиск";
                            txtLog.AppendText("поиск утройств", Environment.UserName);
                            sendCommand = new Send(Master.FindDev, Device) { Adr = startAdr };                            
                            sendCommand.ProcessChenged += ProcessChenged;
                            sendCommand.ProcessData += ProcessData;                            
                            sendCommand.WorkCompleted += WorkCompleted;
                            th = new Thread(new ThreadStart(sendCommand.SendCommand))
                            {
                                IsBackground = true,                                
                                Name = "FindDevice"
                            };
                            th.Start();
                        }
                        else
                        {
                            MessageService.ShowMessage("Неверный диапазон адресов для поиска");
                            txtLog.AppendText("Неверный диапазон адресов для поиска", Environment.UserName);
                        }
                        break;                    
                    case Master.Run:
                        // Only null is checked. The list is non-null only after at least one add,
                        // because btClear_Click sets it back to null.
                        if (AddDevice == null) // если список пустой
                        {
                            MessageService.ShowMessage("Нет устройств для опроса");
                            txtLog.AppendText("Нет устройств для опроса", Environment.UserName);
                        }
                        else
                        {
                            EnabledFalse();
                            lbProgStatus.Text = "опрос";
                            txtLog.AppendText("старт опроса", Environment.UserName);
                            // The tiles are copied into a List<IControlAddDevice> because List<T>
                            // is not covariant, so AddDevice cannot be passed as that type
                            // directly.
                            List<IControlAddDevice> controlAddDevices = new List<IControlAddDevice>();
                            foreach (ControlAddDevice item in AddDevice)
                            {
                                controlAddDevices.Add(item);
                            }
                            sendCommand = new Send(Master.Run, controlAddDevices, Device);                            
                            sendCommand.ProcessChenged += ProcessChenged;
                            sendCommand.ProcessData += ProcessData;
                            sendCommand.WorkCompleted += WorkCompleted;                            
                            th = new Thread(new ThreadStart(sendCommand.SendCommand))                            
                            {
                                IsBackground = true,
                                Name = "WriteReadConf"
                            };
                            th.Start();
                        }
                        break;
                    case Master.Read:
                        // Read mode uses ProcessDataRead and WorkCompletedRead, so the end of
                        // reading unlocks the UI by itself. FindDev and Run stay locked until Stop
                        // is pressed.
                        EnabledFalse();
                        lbProgStatus.Text = "чтение";
                        txtLog.AppendText("чтение данных с com порта", Environment.UserName);
                        sendCommand = new Send(Master.Read, Device);
                        sendCommand.ProcessChenged += ProcessChenged;
                        sendCommand.ProcessData += ProcessDataRead;
                        sendCommand.WorkCompleted += WorkCompletedRead;                        
                        th = new Thread(new ThreadStart(sendCommand.SendCommand))
                        {
                            IsBackground = true,                           
                            Name = "ReadComPort"
                        };
                        th.Start();
                        break;                   
                }
            }            
        }

        private void ThStop()
        {
            // Only raises the cancel flag and does not wait for the thread, so th may still be
            // alive for a while after the controls are re-enabled.
            sendCommand.Cancel = true;            
            EnabledTrue();
        }

        #endregion

        #region Метод перегружен

        /// <summary>
        /// Лог по событию шагу выполнения операции 
        /// </summary>
        /// <param name="ProcessChenged">сообщение описывает данные</param>
        private void ProcessChenged(string ProcessChenged)
        {
            // Routes each message by its text. Ordinary messages go to the log. Messages
            // containing "listBox" refresh the scan list. Messages containing "crc" are port
            // frames for the data box, where they also count toward the statistics.
            Action action = () =>
            {
                if (ProcessChenged.Contains("#") )
                {                    
                    // Every occurrence of the second character is replaced by its numeric code.
                    // For example, if that character has code 7, each occurrence becomes the text
                    // "7".
                    ProcessChenged = ProcessChenged.Replace(ProcessChenged[1].ToString(), ((byte)ProcessChenged[1]).ToString());
                }
                // Byte-count messages, port-closed notices, crc frames and listBox signals are
                // kept out of the log. A logged message that contains uppercase "ERROR" also opens
                // an error box.
                if (!ProcessChenged.Contains("BytesToRead") && !ProcessChenged.Contains("Port is closed..._")
                    && ProcessChenged.IndexOf("crc") <= -1 && !ProcessChenged.Contains("listBox"))
                {                   
                    txtLog.AppendText(ProcessChenged, Environment.UserName);
                    if (ProcessChenged.IndexOf("ERROR") > -1) MessageService.ShowError(ProcessChenged);
                }
                else if (ProcessChenged.Contains("listBox"))
                {
                    // This variant only selects the first found entry, which, through
                    // SelectedIndexChanged, can enable the add button. Any other listBox message
                    // reloads the list from sendCommand.FindDevice.
                    if (ProcessChenged.Contains("listBox_Port is closed..._"))
                    {
                        if (listBoxScan.Items.Count > 0) listBoxScan.SelectedIndex = 0;
                    }
                    else
                    {
                        listBoxScan.Items.Clear();
                        listBoxScan.Items.AddRange(sendCommand.FindDevice);                        
                    }
                }
                else if (ProcessChenged.IndexOf("crc") > -1) // отобразить полученные данные
                {
                    if (ProcessChenged.IndexOf("Error") > -1)
                    {
                        // The first three characters are dropped before display. "Error" is
                        // checked first, so a frame containing both "Error" and "->" counts as
                        // broken. Otherwise "->" marks a sent frame (blue, write), and anything
                        // else is a received frame (read).
                        richTxtData.AppendText(ProcessChenged.Substring(3) + "\r\n", Color.Red);
                        errorCrc ++;
                    }
                    else if (ProcessChenged.IndexOf("->") > -1)
                    {
                        richTxtData.AppendText(ProcessChenged.Substring(3) + "\r\n", Color.Blue);
                        write ++;
                    }
                    else
                    {
                        richTxtData.AppendText(ProcessChenged.Substring(3) + "\r\n");                        
                        read++;
                    }
                }
            }; 
            ClassControlHelper.InvokeEx(this, action);
        }
        
        private void ProcessData(byte[] data)
        {
            Action action = () =>
            {
                // Only non-empty data in Run mode is decoded. data[0] is matched against tile
                // addresses, and when none matches, idx falls back to 0. For example, with tiles
                // at addresses 3 and 7, data[0] of 7 goes to the tile at index 1, while 9 goes to
                // the tile at index 0.
                if (AddDevice != null && data != null && data.Length > 0 && sendCommand.GetMaster == (int)Master.Run)
                {
                    int idx = 0;
                    while (idx < AddDevice.Count)
                    {
                        if (AddDevice[idx].Adr == data[0])
                        {                           
                            break;
                        }
                        idx++;
                    }
                    if (idx == AddDevice.Count) idx = 0;
                    AddDevice[idx].DecodeData(data);
                }
            };            
            ClassControlHelper.InvokeEx(this, action);
        }

        private void ProcessDataRead(byte[] data)
        {
            // The bytes received in Read mode are not used; the action is empty.
            Action action = () =>
            {
            };
            ClassControlHelper.InvokeEx(this, action);
        }

        /// <summary>
        /// Результат работы если true окрашивает в зеленый иначе в красный 
        /// </summary>
        /// <param name="WorkCompleted">true работа окончена и результат успешен</param>
        private void WorkCompleted(bool WorkCompleted)
        {
            Action action = () =>
            {
                // Only colours the port-status button. It does not unlock the UI, so FindDev and
                // Run keep their lock until Stop is pressed.
                btProcess.BackColor = WorkCompleted ? Color.FromName("Green") : Color.FromName("Red");
            };
            ClassControlHelper.InvokeEx(this, action);
        }

        /// <summary>
        /// По окончании чтения останавливает опрос
        /// </summary>
        /// <param name="WorkCompleted">true работа окончена и результат успешен</param>
        private void WorkCompletedRead(bool WorkCompleted)
        {
            Action action = () =>
            {
                // Reuses the Stop path: it sets Cancel on the finished sender, restores the
                // controls, and logs the stop.
                ThStop();
            };
            ClassControlHelper.InvokeEx(this, action);
        }

        #endregion

        #region Events

        private void btFind_Click(object sender, EventArgs e)
        {
            try
            {
                // The defaults are restored first, so a field that byte.Parse rejects (empty, not
                // a number, or above 255) falls back to 1 or 10 after a warning, and its box is
                // rewritten with the value used. For example, "300" in txtMaxAdr becomes 10.
                startAdr = 1; stopAdr = 10;
                try
                {
                    startAdr = byte.Parse(txtMinAdr.Text);
                }
                catch (Exception exx)
                {
                    MessageService.ShowExclamation(exx.Message);
                }
                Send.StartAdr = startAdr;
                txtMinAdr.Text = Send.StartAdr.ToString();                
                try
                {
                    stopAdr = byte.Parse(txtMaxAdr.Text);
                }
                catch (Exception exx)
                {
                    MessageService.ShowExclamation(exx.Message);
                }
                Send.StopAdr = stopAdr;
                txtMaxAdr.Text = Send.StopAdr.ToString();                
                listBoxScan.Items.Clear();
                // The list is cleared even if ThStart then refuses because of a missing port or a
                // bad range.
                ThStart(Master.FindDev);                              
            }
            catch (Exception ex)
            {
                MessageService.ShowExclamation(ex.Message);
            }
        }
        private void btStart_Click(object sender, EventArgs e)
        {
            ThStart(Master.Run);
        }
        private void btRead_Click(object sender, EventArgs e)
        {
            ThStart(Master.Read);
        }
        private void btStop_Click(object sender, EventArgs e)
        {
            ThStop();           
        }

        private void btAddDevice_Click(object sender, EventArgs e)
        {
            // Adding is blocked while a worker runs; EnabledFalse disables btStart for exactly
            // that period.
            if (btStart.Enabled == false) return; //опрос выключен
            if (checkBoxAdd.Checked == false)
            {
                if (listBoxScan.SelectedIndex == -1)
                {
                    txtLog.AppendText("Добавление не возможно, устройство не выбрано", Environment.UserName);
                    MessageService.ShowMessage("Добавление не возможно, устройство не выбрано");
                    return;
                }
                else
                {                                     
                    // проверка устройства на добавленность                            
                    if (AddDevice != null)
                    {
                        // Device is indexed by the list position, which assumes Device and
                        // listBoxScan keep the same order. This type check runs only once
                        // something has been added; a first add relies on the "неизвестно" text
                        // check below.
                        if (Device[listBoxScan.SelectedIndex].Type == TypeDev.rei)
                        {
                            txtLog.AppendText("Добавление не возможно, устройство неизвестно", Environment.UserName);
                            MessageService.ShowMessage("Добавление не возможно, устройство неизвестно");
                            return;
                        }
                        foreach (var item in AddDevice)
                        {
                            // Rejects the entry if any tile already uses its address, or if this
                            // scan entry was marked Scan by an earlier add.
                            if (item.Adr == Device[listBoxScan.SelectedIndex].Adr ||
                                Device[listBoxScan.SelectedIndex].Scan == true)
                            {
                                txtLog.AppendText("Добавление не возможно, устройство добавлено ранее", Environment.UserName);
                                MessageService.ShowMessage("Добавление не возможно, устройство добавлено ранее");
                                return;
                            }
                        }
                    }
                    if (listBoxScan.SelectedItem.ToString().IndexOf("неизвестно") > -1)
                    {
                        txtLog.AppendText("Добавление не возможно, устройство неизвестно", Environment.UserName);
                        MessageService.ShowMessage("Добавление не возможно, устройство неизвестно");
                        return;
                    }
                    // The layout reserves 322 by 269 per tile, and 538 is room for two rows.
                    // Suppose App.MaxSizeX were 700 and tiles 322 wide: x = 0 and x = 322 both
                    // fit, but at x = 644 the check gives 966 > 700, so the next tile wraps to a
                    // new row.
                    if (sizeX + 322 > App.MaxSizeX && (sizeY + 538) < App.MaxSizeY)
                    {
                        sizeX = 0;
                        sizeY += AddDevice[0].Size.Height;
                    }
                    // After any wrap, a tile that still does not fit is refused and nothing is
                    // added.
                    if ((sizeY + 269) > App.MaxSizeY || sizeX + 322 > App.MaxSizeX)
                    {
                        MessageService.ShowMessage("Добавление не возможно, элемент за пределами расчетной области");
                        txtLog.AppendText("Добавление не возможно, элемент за пределами расчетной области", Environment.UserName);
                        return;
                    }
       
                    if (AddDevice == null)
                    {
                        AddDevice = new List<ControlAddDevice>();
                    }
                    // The new tile takes the selected entry's address and type and is placed at
                    // the current sizeX, sizeY.
                    AddDevice.Add(new ControlAddDevice(Device[listBoxScan.SelectedIndex].Adr, Device[listBoxScan.SelectedIndex].Type));

                    AddDevice[AddDevice.Count - 1].Location = new Point(sizeX, sizeY);
                  
                    // Marking Scan keeps this entry from being added again until ClearScan runs on
                    // clear, close or construction.
                    Device[listBoxScan.SelectedIndex].Scan = true;
                    // The next position advances by this tile's real width, not by the reserved
                    // 322.
                    sizeX = sizeX + AddDevice[AddDevice.Count - 1].Size.Width;
                    
                    panelDev.Controls.Add(AddDevice[AddDevice.Count - 1]);
                    indexDevice = AddDevice.Count;
                    

                }
            }
            else if (checkBoxAdd.Checked == true && ((Control)sender).Text == "Добавить")
            {                
                // Runs only for the Add button itself, because "Добавить" is its designer text.
                // numericUpDownAdd is limited to 1..255, so the byte cast cannot overflow. This
                // branch performs no duplicate-address or Scan checks.
                if (sizeX + 322 > App.MaxSizeX && (sizeY + 538) < App.MaxSizeY)
                {
                    sizeX = 0;
                    sizeY += AddDevice[0].Size.Height;
                }
                if ((sizeY + 269) > App.MaxSizeY || sizeX + 322 > App.MaxSizeX)
                {
                    MessageService.ShowMessage("Добавление не возможно, элемент за пределами расчетной области");
                    txtLog.AppendText("добавление не возможно, элемент за пределами расчетной области", Environment.UserName);
                    return;
                }
                if (AddDevice == null)
                {
                    AddDevice = new List<ControlAddDevice>();                    
                }
                // If nothing is selected (index -1) or the index is above 9, t stays rei (unknown).
                // Combo positions 0 to 9 map to types in this order, so the items filled by
                // App.SetComboBoxList must keep the same order.
                TypeDev t = TypeDev.rei;                
                switch (comboBoxList.SelectedIndex)
                {
                    case 0: t = TypeDev.bsu_ke ;break;
                    case 1: t = TypeDev.ch ;break;
                    case 2: t = TypeDev.co ;break;
                    case 3: t = TypeDev.pd_e ;break;
                    case 4: t = TypeDev.bur ;break;
                    case 5: t = TypeDev.brv ;break;
                    case 6: t = TypeDev.chLoRa;break;
                    case 7: t = TypeDev.coLoRa;break;
                    case 8: t = TypeDev.pdeLoRa;break;
                    case 9: t = TypeDev.chAnalize; break;
                }
                // Scan flags are not touched, so a manual tile never blocks a scan entry.
                AddDevice.Add(new ControlAddDevice((byte)numericUpDownAdd.Value, t));
                AddDevice[AddDevice.Count - 1].Location = new Point(sizeX, sizeY);
                
                sizeX = sizeX + AddDevice[AddDevice.Count - 1].Size.Width;
                
                panelDev.Controls.Add(AddDevice[AddDevice.Count - 1]);
                indexDevice = AddDevice.Count;
            }
            else
            {
                MessageService.ShowMessage("Добавление не возможно");
            }
        }

        private void listBoxScan_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (btStart.Enabled == true)
            {
                // The Add button follows the list selection only while idle; during a run,
                // EnabledFalse controls it.
                btAddDevice.Enabled = listBoxScan.SelectedIndex == -1 ? false : true;
            }
        }

        private void btClear_Click(object sender, EventArgs e)
        {
            // Resets the layout origin and empties the panel. ClearScan lets earlier scan entries
            // be added again.
            AddDevice = null;
            indexDevice = sizeY = sizeX = 0;                      
            panelDev.Controls.Clear();
            Device.ClearScan();
        }

        private void btClearTxt_Click(object sender, EventArgs e)
        {
            // Clearing the data box also zeroes the three counters shown by timer_Tick.
            richTxtData.Text = "";
            read = write = errorCrc = 0;
        }

        #endregion

        #region Конфигурация
        /// <summary>
        /// Вызов окна конфигурации 
        /// </summary>
        private void btConfig_Click(object sender, EventArgs e)
        {
            // The reference is kept so ThStart can close this dialog if it is still open.
            newFormCom = new FormCom();
            newFormCom.ShowDialog();           
        }

        private void ToolStripMenuItemRsvMaster_Click(object sender, EventArgs e)
        {
            // Each FormDevConf index is the menu item's number minus one, from "1." = 0 up to "9."
            // = 8. The second argument is false only for indexes 0, 2 and 3.
            FormConfig = new FormDevConf(0, false);
            FormConfig.ShowDialog();
        }

        private void ToolStripMenuItemReg_Click(object sender, EventArgs e)
        {
            FormConfig = new FormDevConf(1, true);
            FormConfig.ShowDialog();
        }

        private void ToolStripMenuItemConfR_Click(object sender, EventArgs e)
        {
            FormConfig = new FormDevConf(2, false);
            FormConfig.ShowDialog();
        }

        private void ToolStripMenuItemConfMaster1_Click(object sender, EventArgs e)
        {
            FormConfig = new FormDevConf(3, false);
            FormConfig.ShowDialog();
        }

        private void ToolStripMenuItemRegMaster_Click(object sender, EventArgs e)
        {
            // Allowed only when no worker has started or the last one has exited. A cancelled
            // worker still counts as busy until its thread ends.
            if (th == null || (th != null && !th.IsAlive))
            {
                FormConfig = new FormDevConf(4, true);
                FormConfig.ShowDialog();
            }
            else
            {
                MessageService.ShowExclamation ("Необходимо остановить опрос");
            }
        }

        private void ToolStripMenuItemConfMasterMaster_Click(object sender, EventArgs e)
        {
            FormConfig = new FormDevConf(5, true);
            FormConfig.ShowDialog();
        }

        private void ToolStripMenuItemConf1_Click(object sender, EventArgs e)
        {
            FormConfig = new FormDevConf(6, true);
            FormConfig.ShowDialog();
        }

        private void ToolStripMenuItemConf2_Click(object sender, EventArgs e)
        {
            FormConfig = new FormDevConf(7, true);
            FormConfig.ShowDialog();
        }

        private void btConfBs_Click(object sender, EventArgs e)
        {
            FormConfig = new FormDevConf(8, true);
            FormConfig.ShowDialog();
        }

        private void btSystemConfig_Click(object sender, EventArgs e)
        {
            // Uses the same busy check as master registration, so the system builder cannot open
            // while th is alive.
            if (th == null || (th != null && !th.IsAlive))
            {
                systemConfig = new FormSystemConfig();
                systemConfig.ShowDialog();
            }
            else
            {
                MessageService.ShowExclamation("Необходимо остановить опрос");
            }
        }
        #endregion

        private void toolStripSplitButton1_ButtonClick(object sender, EventArgs e)
        {
            // Clicking the button part toggles the drop-down. If the list was closed some other
            // way, the next click hides it instead of showing it.
            if (toolBt == false)
            {
                toolStripSplitButton1.ShowDropDown();
                toolBt = true;
            }
            else
            {
                toolStripSplitButton1.HideDropDown();
                toolBt = false;
            }
        }
    }
}
