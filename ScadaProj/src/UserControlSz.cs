/*
 * Shows one device as a picture, or in light view as a small status button, whose image, color,
 * overlay labels and tooltips follow the device's alarm state, and can record gas and temperature
 * readings into a log that is saved as CSV. UpdateControl must run first: it binds MyDev, picks
 * the base image by device type, copies address, position, size and name, attaches the context
 * menu when InOutData is set, and subscribes to NewEventDev. Each device event is posted back to
 * the captured SynchronizationContext and repaints the control along one of two paths, chosen by
 * InOutData. A 100 ms timer refreshes the gas text box and, while recording is on, adds one
 * reading per chosen interval. Clicks, mouse moves and preview key presses are raised again as the
 * control's own events, and arrow keys move the control one pixel and write the new position back
 * to the device.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ScadaProj.Properties;

namespace ScadaProj
{
    public partial class UserControlSz : UserControl, IUserControl
    {
        /// <summary>
        /// Attaches the same handlers to the control and to its child controls, so a click, mouse
        /// move or arrow key over a child acts as it would on the control itself.
        /// </summary>
        public UserControlSz()
        {
            // Has to run first, because every line below uses child controls that it creates.
            InitializeComponent();
            BackColor = Color.Transparent;
            // Arrow keys pressed while the control or any of these children has focus move the
            // whole control.
            KeyDown += UserControlSz_KeyDown;
            txtAdr.KeyDown += UserControlSz_KeyDown;
            txtDev.KeyDown += UserControlSz_KeyDown;
            btStatus.KeyDown += UserControlSz_KeyDown;
            btStatus.Click += UserControlSz_Click;
            pictureBox.Click += UserControlSz_Click;
            Click += UserControlSz_Click;
            Paint += UserControlSz_Paint;
            Leave += UserControlSz_Leave;
            // Mouse moves over the picture and the button are passed on as well, so the host gets
            // them whichever child is under the cursor.
            btStatus.MouseMove += UserControlSz_MouseMove;
            pictureBox.MouseMove += UserControlSz_MouseMove;
            MouseMove += UserControlSz_MouseMove;

            // Only the picture and the button pass preview key presses on to UserPreviewKeyDown.
            btStatus.PreviewKeyDown += pictureBox_PreviewKeyDown;
            pictureBox.PreviewKeyDown += pictureBox_PreviewKeyDown;

            // The log is created here, and the tick handler also recreates it if it is null.
            myLogSz = new SzLog();
            // The 100 ms tick only sets how often the timer checks; the recording rate comes from
            // intervalLog in seconds.
            myTimeLog.Interval = 100;
            myTimeLog.Start();
            myTimeLog.Tick += MyTimeLog_Tick;
            // Post is called on this value in UpdateControl and MyDev_NewEventDev, so the control
            // has to be built on a thread that has a synchronization context, which is normally
            // the UI thread.
            _context = System.Threading.SynchronizationContext.Current;
            // Sets the picture size and label positions again in code, using the designer's layout
            // for the full 114x166 view.
            pictureBox.Size = new Size(110, 160);
            lbGas1.Location = new Point(18,43);
            lbGas2.Location = new Point(18, 66);
            lbLink.Location = new Point(6, 89);
            lbExternalContact.Location = new Point(13, 111);
            txtDev.Location = new Point(5,  138);
            txtAdr.Location = new Point(80,138);
        }

        /// <summary>
        /// Example with intervalLog 10 and the last record at 12:00:00: the ticks up to 12:00:09.9
        /// are skipped and the first tick at or after 12:00:10 records. The timeLog check stops a
        /// second record within the same clock second, and an empty timeLog lets the first record
        /// happen on the first tick after recording is switched on.
        /// </summary>
        void MyTimeLog_Tick(object sender, EventArgs e)
        {
            // dateTimeLog holds the time of the last record; until a record exists it is
            // DateTime.MinValue and the empty-timeLog test decides instead.
            DateTime dt = dateTimeLog;
            // The gas text box is refreshed on every tick for the two gas device types, whether or
            // not recording is on.
            if (Dev == TypeObjScada.GasSzCh || Dev == TypeObjScada.GasSzCo)
                ValueGas = MyDev.SzGas;
            // A record needs recording switched on, a device with InOutData, a clock second
            // different from the last record, and either no earlier record or at least intervalLog
            // seconds since the last one.
            if (writeLog && (timeLog != DateTime.Now.ToLongTimeString() && MyDev != null && MyDev.InOutData && (timeLog == "" || dt.AddSeconds(intervalLog) <= DateTime.Now)))
            {
                if (myLogSz == null)
                    myLogSz = new SzLog();
                // Stores both the DateTime used for the interval test and the time string used for
                // the same-second test.
                dateTimeLog = DateTime.Now;
                timeLog = dateTimeLog.ToLongTimeString();                
                // stLog is added to the tooltips built in MyDev_NewEventDev, SetToolStatus and the
                // Adr setter. Because it is built before Add, the count it shows is one less than
                // the count after this record.
                stLog = string.Format("\r\nЗапись включена\r\nЗначение загазованности: {0}\r\nЗначение температуры: {1}\r\nКол-во записей: {2}",
                        MyDev.SzGas, MyDev.SzTermo, myLogSz.Count);
                myLogSz.Add(MyDev.SzGas, MyDev.SzTermo);
            }       
        }

        /// <summary>
        /// toolTipStatus carries the button tooltip for the address and for devices without
        /// InOutData, and AlertMessage carries the alarm list for devices with InOutData.
        /// </summary>
        ToolTip toolTipStatus = new ToolTip();
        ToolTip AlertMessage = new ToolTip();
        bool lightView = false;
        /// <summary>
        /// Draws the selection border: transparent by default, blue after a click, and transparent
        /// again when focus leaves.
        /// </summary>
        Pen pen = new Pen(Color.Transparent, 2);
        bool blockLocation = false;
        private System.Threading.SynchronizationContext _context;
        private SzLog myLogSz;
        private DateTime dateTimeLog;

        /// <summary>
        /// Does nothing while BlockLocation is true. Otherwise each arrow key moves the control one
        /// pixel, and any key pressed then writes the position, address and name back to the device
        /// through UpdateData.
        /// </summary>
        private void UserControlSz_KeyDown(object sender, KeyEventArgs e)
        {
            if (!BlockLocation)
            {

                if (e.KeyCode == Keys.Left)
                    Location = new Point(Location.X - 1, Location.Y);
                else if (e.KeyCode == Keys.Right)
                    Location = new Point(Location.X + 1, Location.Y);
                else if (e.KeyCode == Keys.Down)
                    Location = new Point(Location.X, Location.Y + 1);
                else if (e.KeyCode == Keys.Up)
                    Location = new Point(Location.X, Location.Y - 1);
                UpdateData();
            }
        }
        /// <summary>
        /// Posts its work to the UI context, so it can be called from any thread, but the work runs
        /// later: MyDev is not yet set when this method returns.
        /// </summary>
        public void UpdateControl(ScadaObjDev dev)
        {
            _context.Post(s =>
                              {
                                  
                                  MyDev = dev;
                                  // Picks the neutral base image for each known type; a type not
                                  // listed keeps the image it already has.
                                  switch (MyDev.TypeDevice)
                                  {
                                      case TypeObjScada.SzCh:
                                          pictureBox.Image = Resources.CHclear;
                                          // The TypeDev setter ignores values of 13 or more
                                          // characters.
                                          TypeDev = "Адрес:";
                                          // Color.FromName resolves the system color called
                                          // Control, so the button returns to its default face
                                          // color.
                                          btStatus.BackColor = Color.FromName("Control");
                                          break;
                                      case TypeObjScada.SzCo:
                                          pictureBox.Image = Resources.COclear;
                                          TypeDev = "Адрес:";
                                          btStatus.BackColor = Color.FromName("Control");
                                          break;
                                      case TypeObjScada.BsuE:
                                          pictureBox.Image = Resources.BsuEclear;
                                          TypeDev = "Адрес:";
                                          btStatus.BackColor = Color.FromName("Control");
                                          break;
                                      case TypeObjScada.Pde:
                                          pictureBox.Image = Resources.PdeEclear;
                                          TypeDev = "Адрес:";
                                          btStatus.BackColor = Color.FromName("Control");
                                          break;
                                      case TypeObjScada.Bs:
                                          pictureBox.Image = Resources.BSclear;
                                          TypeDev = "Адрес:";
                                          btStatus.BackColor = Color.FromName("Control");
                                          break;
                                      case TypeObjScada.GasSzCo:
                                      case TypeObjScada.GasSzCh:
                                          pictureBox.Image = Resources.gas;
                                          TypeDev = "Адрес:";
                                          btStatus.BackColor = Color.FromName("Control");
                                          // Only the gas types show the text box that displays the
                                          // gas value.
                                          tbGas.Visible = true;
                                          break;
                                      

                                  }
                                  // The order matters: Dev has to be set before LightView, because
                                  // the LightView setter reads Dev to choose the CO or CH button
                                  // label. The Adr setter also resets the button tooltip.
                                  Adr = MyDev.Adr;
                                  LocationDev = MyDev.Location;
                                  SizeDev = MyDev.Size;
                                  Dev = MyDev.TypeDevice;
                                  Name = MyDev.Name;                                  
                                  LightView = MyDev.LightView;                                  
                                  // The menu is attached only to devices with InOutData, because
                                  // only they produce gas and temperature readings to record.
                                  if (MyDev.InOutData)
                                  {
                                      // The null check makes sure menu handlers are added only
                                      // once, even when UpdateControl runs again for the same
                                      // control.
                                      if (pictureBox.ContextMenuStrip == null)
                                      {
                                          pictureBox.ContextMenuStrip = contextMenuStripSz;
                                          writeToolStripMenuItem.Click += WriteToolStripMenuItem_Click;
                                          clearToolStripMenuItem.Click += ClearToolStripMenuItem_Click;
                                          saveToolStripMenuItem.Click += SaveToolStripMenuItem_Click;

                                          // All five interval items share one handler, which works
                                          // out the interval from the text of the clicked item.
                                          Interval1secToolStripMenuItem.Click += Interval1secToolStripMenuItem_Click;
                                          Interval10secToolStripMenuItem.Click += Interval1secToolStripMenuItem_Click;
                                          Interval30secToolStripMenuItem.Click += Interval1secToolStripMenuItem_Click;
                                          Interval1minToolStripMenuItem.Click += Interval1secToolStripMenuItem_Click;
                                          Interval10minToolStripMenuItem.Click += Interval1secToolStripMenuItem_Click;
                                      }                                      
                                  }
                                  MyDev.NewEventDev += MyDev_NewEventDev;
                                  // With the position locked, the handler runs once straight away
                                  // so the current state is drawn without waiting for a device
                                  // event; since the handler posts too, its work runs after this
                                  // delegate.
                                  if (BlockLocation)
                                      MyDev_NewEventDev(null, EventArgs.Empty);
                                  
                              }, null);
        }

        /// <summary>
        /// Works like a radio group: it unchecks all five items, checks the clicked one, and maps
        /// its text to seconds. For example "1 мин" gives 60, so the timer records at most once a
        /// minute. Text that matches no case leaves intervalLog unchanged.
        /// </summary>
        void Interval1secToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Interval1secToolStripMenuItem.Checked = false;
            Interval10secToolStripMenuItem.Checked = false;
            Interval30secToolStripMenuItem.Checked = false;
            Interval1minToolStripMenuItem.Checked = false;
            Interval10minToolStripMenuItem.Checked = false;
            ((ToolStripMenuItem) sender).Checked = true;
            switch (((ToolStripMenuItem) sender).Text)
            {
                case "1 сек":
                    intervalLog = 1;
                    break;
                case "10 сек":
                    intervalLog = 10;
                    break;
                case "30 сек":
                    intervalLog = 30;
                    break;
                case "1 мин":
                    intervalLog = 60;
                    break;
                case "10 мин":
                    intervalLog = 600;
                    break;
            }
        }
        

        /// <summary>
        /// When the log is missing or empty it shows a message and opens no dialog; otherwise the
        /// file is written only if the user confirms the dialog.
        /// </summary>
        void SaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (myLogSz == null || myLogSz.Count == 0)
            {
                MessageService.ShowMessage("Нет данных для сохранения");
                return;
            }
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Журнал БСУ-КЕ|*.csv";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string path = dialog.FileName;
                WriteFileLog(path);
            }


        }
        /// <summary>
        /// FileMode.Create overwrites an existing file. Any exception while writing is caught and
        /// reported, and then the success message is not shown.
        /// </summary>
        private void WriteFileLog(string path)
        {
            char separator = ';';
            string[] headLine = {"Дата", "Время", "Значение загазованности", "Значение температуры"};
            string line = "";
            // The test looks for ".csv" anywhere in the path, so a name such as "a.csv.txt" is
            // kept as it is.
            if (path.IndexOf(".csv") == -1)
                path += ".csv";
            try
            {
                // Code page 1251 is the Windows Cyrillic encoding, so the Russian header and
                // values are written in it.
                using (System.IO.TextWriter tw = new System.IO.StreamWriter(new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write), System.Text.Encoding.GetEncoding(1251)))
                {
                    // The title line has 140 trailing spaces added after the device name.
                    tw.WriteLine("Журнал " + MyDev.Name + new string(' ', 140));
                    // Each field is put in quotes and followed by a separator, and TrimEnd then
                    // drops the last separator. For example Дата and Время become "Дата";"Время";,
                    // which is trimmed to "Дата";"Время".
                    Array.ForEach(headLine, (obj) => line += string.Format("\"{0}\"{1}", obj, separator));
                    tw.WriteLine(line.TrimEnd(separator));
                    // Writes one row per log entry, in log order, with date, time, gas and
                    // temperature.
                    for (int i = 0; i < myLogSz.Count; i++)
                    {
                        // line is reset for each row because the lambda below keeps appending to
                        // the same variable.
                        line = "";
                        string[] lineS = new[]
                        {
                            myLogSz[i].Date, myLogSz[i].Time, myLogSz[i].Gas, myLogSz[i].Termo
                        };
                        Array.ForEach(lineS, (obj) => line += string.Format("\"{0}\"{1}", obj, separator));
                        tw.WriteLine(line.TrimEnd(separator));
                    }
                }
            }
            catch (Exception e)
            {
                MessageService.ShowExclamation("Не удалось сохранить файл. " + e.Message);
                return;

            }
            
            MessageService.ShowMessage("Журнал сохранен");
        }

        /// <summary>
        /// Empties the log only when it holds entries; it does not change the recording flag or
        /// stLog.
        /// </summary>
        void ClearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (myLogSz != null && myLogSz.Count > 0)
                myLogSz.Clear();
        }

        /// <summary>
        /// Switches recording on or off and mirrors the state in the menu check mark. The first
        /// record comes on a later timer tick, not here.
        /// </summary>
        private void WriteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            writeLog = !writeLog;
            if (writeLog)
                writeToolStripMenuItem.Checked = true;
            else
                writeToolStripMenuItem.Checked = false;


        }
        /// <summary>
        /// Two paths. Without InOutData, the threshold, contact, fire, valve and link values come
        /// from the device, and only SzCh and SzCo change the image. With InOutData, every alarm
        /// flag is listed in a tooltip and the button color and image are chosen from those flags.
        /// </summary>
        void MyDev_NewEventDev(object sender, EventArgs e)
        {
            _context.Post(s =>
                               {
                                   if (!MyDev.InOutData)
                                   {
                                       // The Gas1, Gas2 and ExternalContact setters each rebuild
                                       // the button tooltip, so it is built three times and the
                                       // last build reflects all three values.
                                       Gas1 = MyDev.Threshold1;
                                       Gas2 = MyDev.Threshold2;
                                       ExternalContact = MyDev.ExternalContact;
                                       FireAlert = MyDev.FireAlert;
                                       StatusValve = MyDev.StatusValve;
                                       lbLink.Visible = MyDev.NoLink;

                                       // For SzCh, any one of the five conditions makes it red.
                                       // For example all flags false but StatusValve 2 still gives
                                       // red. When none is set it is yellow without link and green
                                       // otherwise.
                                       if (MyDev.TypeDevice == TypeObjScada.SzCh)
                                       {
                                           if (
                                               !(Gas1 == false && Gas2 == false && ExternalContact == false && FireAlert == false &&
                                                 StatusValve == 0))
                                           {
                                               pictureBox.Image = Resources.CHred;
                                               btStatus.BackColor = Color.Red;
                                           }
                                           else
                                           {
                                               if (MyDev.NoLink)
                                               {
                                                   pictureBox.Image = Resources.CHyellow;
                                                   btStatus.BackColor = Color.Yellow;
                                               }
                                               else
                                               {
                                                   pictureBox.Image = Resources.CHgreen;
                                                   btStatus.BackColor = Color.Green;
                                               }
                                           }
                                       }
                                       else
                                           if (MyDev.TypeDevice == TypeObjScada.SzCo)
                                           {

                                               // For SzCo only the two thresholds and the external
                                               // contact are checked; FireAlert and StatusValve do
                                               // not affect its color.
                                               if ((Gas1 == false && Gas2 == false) && ExternalContact == false)
                                               {
                                                   if (MyDev.NoLink)
                                                   {                                                       
                                                        pictureBox.Image = Resources.COyellow;
                                                        btStatus.BackColor = Color.Yellow;
                                                   }
                                                   else
                                                   {
                                                       pictureBox.Image = Resources.COgreen;
                                                       btStatus.BackColor = Color.Green;
                                                   }
                                               }
                                               else
                                               {
                                                   pictureBox.Image = Resources.COred;
                                                   btStatus.BackColor = Color.Red;
                                               }

                                           }
                                   }
                                   else
                                       if (MyDev.InOutData)
                                       {
                                           // Gas1 and Gas2 combine the CO and CH alarms at the
                                           // same level, and ExternalContact follows AlertTriger.
                                           lbRead.Visible = false;
                                           Gas1 = MyDev.AlertCO1 || MyDev.AlertCH1;
                                           Gas2 = MyDev.AlertCH2 || MyDev.AlertCO2;
                                           ExternalContact = MyDev.AlertTriger;
                                           // One line is added to st for each set flag, always in
                                           // this order, so the same flags always give the same
                                           // text and the tooltip comparison below works.
                                           string st = "";
                                           if (MyDev.AlertCO1) 
                                               st += "Срабатывание ПОРОГ 1 CO\r\n";
                                           if (MyDev.AlertCO2)
                                               st += "Срабатывание ПОРОГ 2 CO\r\n";
                                           if (MyDev.AlertCH1)
                                               st += "Срабатывание ПОРОГ 1 CH\r\n";
                                           if (MyDev.AlertCH2)
                                               st += "Срабатывание ПОРОГ 2 CH\r\n";
                                           if (MyDev.AlertTriger)
                                               st += "Внешний контакт\r\n";
                                           if (MyDev.AlertHak)
                                               st += "Взлом\r\n";
                                           if (MyDev.AlertFire)
                                               st += "Дымовой датчик\r\n";
                                           if (MyDev.AlertBtTest)
                                               st += "Кнопка тест\r\n";
                                           if (MyDev.AlertValveClose)
                                               st += "Состояние клапана(закрыт)\r\n";
                                           if (MyDev.AlertCrashSensor)
                                               st += "Обрыв Датчика GAS\r\n";
                                           if (MyDev.AlertSensorGas)
                                               st += "Замыкание Датчика GAS\r\n";
                                           if (MyDev.AlertCrash)
                                               st += "Неисправность\r\n";
                                           if (MyDev.AlertTermo)
                                               st += "Температура не в норме\r\n";
                                           if (MyDev.AlertNoLinkBsuAndSlave)
                                               st += "Нет связи БСУ с  ведомыми\r\n";
                                           if (MyDev.AlertTO)
                                               st += "Авария ТО\r\n";
                                           if (MyDev.Alert1)
                                               st += "Авария 1\r\n";
                                           if (MyDev.Alert2)
                                               st += "Авария 2\r\n";
                                           if (MyDev.AlertNoCalib)
                                               st += "Неоткалиброван\r\n";
                                           if (MyDev.AlertCrashValve)
                                               st += "Обрыв клапана\r\n";
                                           if (MyDev.AlertNoLink)
                                               st += "nolink\r\n";
                                           if (MyDev.AlertLink)
                                               st += "Нет связи\r\n";
                                           if (MyDev.AlertType)
                                               st += "Не соответствует тип устройства\r\n";


                                           // The button is yellow only when lost contact is the
                                           // sole message, red when there are any other messages,
                                           // and green when there are none.
                                           // The "nolink" text does not contain the lost-contact
                                           // phrase, so AlertNoLink on its own gives red.
                                           if (st != "" && st == "Нет связи\r\n")
                                               btStatus.BackColor = Color.Yellow;
                                           else
                                               if (st != "")
                                                   btStatus.BackColor = Color.Red;
                                               else
                                                   if (st == "")
                                                       btStatus.BackColor = Color.Green;
                                           // The image follows its own rule: yellow when AlertLink
                                           // is set, red when any other flag is set, green when
                                           // none is. So with AlertLink and one other alarm, the
                                           // button is red while the image is yellow.
                                           switch (MyDev.TypeDevice)
                                           {
                                               case TypeObjScada.Bs:

                                                   if (MyDev.AlertLink)
                                                       pictureBox.Image = Resources.BSyellow;
                                                   else
                                                       if (MyDev.AlertHak || MyDev.AlertFire || MyDev.Alert1 || MyDev.Alert2 ||
                                                           MyDev.AlertBtTest || MyDev.AlertCH1 || MyDev.AlertCH2 ||
                                                           MyDev.AlertCO1 || MyDev.AlertCO2 || MyDev.AlertCrash ||
                                                           MyDev.AlertCrashSensor || MyDev.AlertCrashValve ||
                                                           MyDev.AlertNoCalib || MyDev.AlertNoLink ||
                                                           MyDev.AlertNoLinkBsuAndSlave || MyDev.AlertSensorGas ||
                                                           MyDev.AlertTermo || MyDev.AlertTO ||
                                                           MyDev.AlertTriger || MyDev.AlertValveClose || MyDev.AlertType)
                                                           pictureBox.Image = Resources.BSred;
                                                       else
                                                           pictureBox.Image = Resources.BSgreen;
                                                   break;
                                               case TypeObjScada.Pde:
                                                   if (MyDev.AlertLink)
                                                       pictureBox.Image = Resources.PdeEyellow;
                                                   else
                                                       if (MyDev.AlertHak || MyDev.AlertFire || MyDev.Alert1 || MyDev.Alert2 ||
                                                           MyDev.AlertBtTest || MyDev.AlertCH1 || MyDev.AlertCH2 ||
                                                           MyDev.AlertCO1 || MyDev.AlertCO2 || MyDev.AlertCrash ||
                                                           MyDev.AlertCrashSensor || MyDev.AlertCrashValve ||
                                                           MyDev.AlertNoCalib || MyDev.AlertNoLink ||
                                                           MyDev.AlertNoLinkBsuAndSlave || MyDev.AlertSensorGas ||
                                                           MyDev.AlertTermo || MyDev.AlertTO ||
                                                           MyDev.AlertTriger || MyDev.AlertValveClose || MyDev.AlertType)
                                                           pictureBox.Image = Resources.PdeEred;
                                                       else
                                                           pictureBox.Image = Resources.PdeEgreen;
                                                   break;
                                               case TypeObjScada.BsuE:
                                                   if (MyDev.AlertLink)
                                                       pictureBox.Image = Resources.BsuEyellow;
                                                   else
                                                       if (MyDev.AlertHak || MyDev.AlertFire || MyDev.Alert1 || MyDev.Alert2 ||
                                                           MyDev.AlertBtTest || MyDev.AlertCH1 || MyDev.AlertCH2 ||
                                                           MyDev.AlertCO1 || MyDev.AlertCO2 || MyDev.AlertCrash ||
                                                           MyDev.AlertCrashSensor || MyDev.AlertCrashValve ||
                                                           MyDev.AlertNoCalib || MyDev.AlertNoLink ||
                                                           MyDev.AlertNoLinkBsuAndSlave || MyDev.AlertSensorGas ||
                                                           MyDev.AlertTermo || MyDev.AlertTO ||
                                                           MyDev.AlertTriger || MyDev.AlertValveClose || MyDev.AlertType)
                                                           pictureBox.Image = Resources.BsuEred;
                                                       else
                                                           pictureBox.Image = Resources.BsuEgreen;
                                                   break;
                                               case TypeObjScada.SzCh:
                                                   if (MyDev.AlertLink)
                                                       pictureBox.Image = Resources.CHyellow;
                                                   else
                                                       if (MyDev.AlertHak || MyDev.AlertFire || MyDev.Alert1 || MyDev.Alert2 ||
                                                           MyDev.AlertBtTest || MyDev.AlertCH1 || MyDev.AlertCH2 ||
                                                           MyDev.AlertCO1 || MyDev.AlertCO2 || MyDev.AlertCrash ||
                                                           MyDev.AlertCrashSensor || MyDev.AlertCrashValve ||
                                                           MyDev.AlertNoCalib || MyDev.AlertNoLink ||
                                                           MyDev.AlertNoLinkBsuAndSlave || MyDev.AlertSensorGas ||
                                                           MyDev.AlertTermo || MyDev.AlertTO ||
                                                           MyDev.AlertTriger || MyDev.AlertValveClose || MyDev.AlertType)
                                                           pictureBox.Image = Resources.CHred;
                                                       else
                                                           pictureBox.Image = Resources.CHgreen;
                                                   break;
                                               case TypeObjScada.SzCo:
                                                   if (MyDev.AlertLink)
                                                       pictureBox.Image = Resources.COyellow;
                                                   else
                                                       if (MyDev.AlertHak || MyDev.AlertFire || MyDev.Alert1 || MyDev.Alert2 ||
                                                           MyDev.AlertBtTest || MyDev.AlertCH1 || MyDev.AlertCH2 ||
                                                           MyDev.AlertCO1 || MyDev.AlertCO2 || MyDev.AlertCrash ||
                                                           MyDev.AlertCrashSensor || MyDev.AlertCrashValve ||
                                                           MyDev.AlertNoCalib || MyDev.AlertNoLink ||
                                                           MyDev.AlertNoLinkBsuAndSlave || MyDev.AlertSensorGas ||
                                                           MyDev.AlertTermo || MyDev.AlertTO ||
                                                           MyDev.AlertTriger || MyDev.AlertValveClose || MyDev.AlertType)
                                                           pictureBox.Image = Resources.COred;
                                                       else
                                                           pictureBox.Image = Resources.COgreen;
                                                   break;
                                               case TypeObjScada.GasSzCo:
                                               case TypeObjScada.GasSzCh:
                                                   // For the gas types an empty StData also gives
                                                   // yellow, even when no link alarm is set.
                                                   if (MyDev.AlertLink || MyDev.StData.Length < 1)
                                                       pictureBox.Image = Resources.gasYellow;
                                                   else
                                                       if (MyDev.AlertHak || MyDev.AlertFire || MyDev.Alert1 || MyDev.Alert2 ||
                                                           MyDev.AlertBtTest || MyDev.AlertCH1 || MyDev.AlertCH2 ||
                                                           MyDev.AlertCO1 || MyDev.AlertCO2 || MyDev.AlertCrash ||
                                                           MyDev.AlertCrashSensor || MyDev.AlertCrashValve ||
                                                           MyDev.AlertNoCalib || MyDev.AlertNoLink ||
                                                           MyDev.AlertNoLinkBsuAndSlave || MyDev.AlertSensorGas ||
                                                           MyDev.AlertTermo || MyDev.AlertTO ||
                                                           MyDev.AlertTriger || MyDev.AlertValveClose || MyDev.AlertType)
                                                           pictureBox.Image = Resources.gasRed;
                                                       else
                                                           pictureBox.Image = Resources.gasGreen;
                                                   break;                                               

                                           }
                                           // The tooltip is replaced only when its text changes,
                                           // and stAlertMessage holds the last text. While
                                           // recording, stLog is added in picture view, while
                                           // light view shows the address instead but still stores
                                           // st plus stLog for the comparison.
                                           if (!writeLog && stAlertMessage != st)
                                           {
                                               if (LightView)
                                                   AlertMessage.SetToolTip(btStatus,
                                                                           st + "\r\n Адрес: " + Adr.ToString());
                                               else
                                                   AlertMessage.SetToolTip(pictureBox, st);
                                               stAlertMessage = st;
                                           }
                                           else
                                               if (writeLog && stAlertMessage != st + stLog)
                                               {
                                                   if (LightView)
                                                       AlertMessage.SetToolTip(btStatus,
                                                                               st + "\r\n Адрес: " + Adr.ToString());
                                                   else
                                                       AlertMessage.SetToolTip(pictureBox, st + stLog);
                                                   stAlertMessage = st + stLog;
                                               }
                                       }
                               }, null);
        }

        /// <summary>
        /// Applies only to devices without InOutData. It lists the active states in a fixed order,
        /// or "Норма" when there are none, and then adds the address and stLog. For example Gas1
        /// and ExternalContact at address 5 give "\r\nВНЕШНИЙ\r\nПОРОГ 1\r\nАдрес: 5". It reads
        /// MyDev, so it is reached only after UpdateControl has set it.
        /// </summary>
        private void SetToolStatus()
        {
           
            string st = "";
            if ((Gas1 || Gas2 || ExternalContact) && !MyDev.InOutData)
            {
                if (ExternalContact) st += "\r\nВНЕШНИЙ";
                if (Gas1) st += "\r\nПОРОГ 1";
                if (Gas2) st += "\r\nПОРОГ 2";
                st += "\r\nАдрес: " + Adr;
                toolTipStatus.SetToolTip(btStatus, st + stLog);
            }else
                if (!MyDev.InOutData)
                {
                    toolTipStatus.SetToolTip(btStatus, "Норма" + "\r\nАдрес: " + Adr+stLog);
                }


        }
        /// <summary>
        /// Copies the control's position, address and name back to the device object, so the layout
        /// can be saved from it.
        /// </summary>
        public void UpdateData()
        {
            MyDev.Location = LocationDev;
            MyDev.Adr = Adr;
            MyDev.Name = Name;

        }

        /// <summary>
        /// Passes the mouse move on with the control, not the child, as sender.
        /// </summary>
        void UserControlSz_MouseMove(object sender, MouseEventArgs e)
        {
            if (MouseMoveControl != null)
                MouseMoveControl(this, e);
        }
        void UserControlSz_Paint(object sender, PaintEventArgs e)
        {
            DrawBorder(e.Graphics);
        }
        /// <summary>
        /// Draws a 2-pixel frame with the current pen. Width and height are reduced by one so the
        /// right and bottom edges stay inside the client area.
        /// </summary>
        void DrawBorder(Graphics g)
        {
            g.DrawRectangle(pen, ClientRectangle.X, ClientRectangle.X,
                           ClientRectangle.Width - 1, ClientRectangle.Height - 1);
        }
        /// <summary>
        /// Sets the border back to transparent and repaints at once, so the selection frame
        /// disappears when focus leaves.
        /// </summary>
        void UserControlSz_Leave(object sender, EventArgs e)
        {
            pen = new Pen(Color.Transparent, 2);
            Refresh();
        }


        /// <summary>
        /// The control shows selection only when a handler is attached to ClickControl. Focusing
        /// the picture sends later arrow keys to its PreviewKeyDown and KeyDown handlers.
        /// </summary>
        void UserControlSz_Click(object sender, EventArgs e)
        {
            if (ClickControl != null)
            {
                ClickControl(this, EventArgs.Empty);
                pen = new Pen(Color.Blue, 2);
                pictureBox.Focus();
                Refresh();
            }
        }

        /// <summary>
        /// This auto-property hides the inherited Control.Name; UpdateControl and UpdateData use
        /// this one.
        /// </summary>
        public string Name { get; set; }

        public ScadaObjDev MyDev { get; private set; }
        /// <summary>
        /// The address is stored in the text box. Empty text is replaced by "1" before parsing, and
        /// Byte.Parse throws on text outside 0 to 255 or on text that is not a number. The setter
        /// also rebuilds the button tooltip with stLog added.
        /// </summary>
        public byte Adr
        {
            get
            {
                if (txtAdr.Text == "")
                    txtAdr.Text = "1";
                return Byte.Parse(txtAdr.Text);
            }
            set
            {
                txtAdr.Text = value.ToString();
                toolTipStatus.SetToolTip(btStatus, "Адрес: " + value + stLog);
            }
        }

        /// <summary>
        /// When true, arrow keys do not move the control, and UpdateControl draws the device state
        /// straight away.
        /// </summary>
        public bool BlockLocation
        {
            get { return blockLocation; }
            set { blockLocation = value; }
        }
        /// <summary>
        /// stAlertMessage holds the last alarm tooltip text, so an unchanged list is not set again.
        /// </summary>
        private string stAlertMessage = "";
        private bool writeLog = false;
        /// <summary>
        /// stLog is the summary of the last record; it is added to tooltips and is not cleared when
        /// recording stops.
        /// </summary>
        private string stLog = "";
        /// <summary>
        /// This is the Windows Forms timer, so Tick runs on the UI thread and can update child
        /// controls directly.
        /// </summary>
        Timer myTimeLog = new Timer();
        /// <summary>
        /// Holds the time string of the last record, and stays empty until the first one.
        /// </summary>
        string timeLog = "";
        /// <summary>
        /// Seconds between records; the default of 1 matches the "1 сек" item that is checked in
        /// the designer.
        /// </summary>
        private int intervalLog = 1;
        public string ValueGas
        {
            set { tbGas.Text = value; }
        }

        #region DataDev
        /// <summary>
        /// The state is kept only in the label's visibility. Because Control.Visible reads false
        /// while a parent is hidden, the getter can return false even after true was set.
        /// </summary>
        public bool Gas1
        {
            get { return lbGas1.Visible; }
            set
            {
                lbGas1.Visible = value;
                SetToolStatus();
            }
        }
        public bool Gas2
        {
            get { return lbGas2.Visible; }
            set
            {
                lbGas2.Visible = value;
                SetToolStatus();
            }
        }
        public bool ExternalContact
        {
            get { return lbExternalContact.Visible; }
            set
            {
                lbExternalContact.Visible = value;
                SetToolStatus();
            }

        }
        /// <summary>
        /// Write-only: true colors the link label red, false colors it green.
        /// </summary>
        public bool Read
        {
            set
            {
                if (value)
                    lbRead.BackColor = Color.Red;
                else
                    lbRead.BackColor = Color.Green;
            }
        }
        /// <summary>
        /// Only values from 0 to 100 are shown, so 57 gives "Связь 57 %", and any other value
        /// leaves the text unchanged.
        /// </summary>
        public int ReadCount
        {
            set { if (value < 101 && value>-1)lbRead.Text = "Связь " + value + " %"; }
        }

        public string TypeDev
        {
            get { return txtDev.Text; }
            set { if (value.Length < 13)txtDev.Text = value; }
        }
        public Image ImageDev
        {
            get { return pictureBox.Image; }
            set { pictureBox.Image = value; }
        }
        public Point LocationDev
        {
            get { return Location; }
            set { Location = value; }
        }
        public Size SizeDev
        {
            get { return Size; }
            set { Size = value; }
        }
        private Guid idDev;
        public Guid IdDev
        {
            get { return idDev; }
            set { idDev = value; }
        }
        private TypeObjScada dev;
        /// <summary>
        /// Read by the timer to decide whether to refresh the gas value, and by LightView to choose
        /// the button label.
        /// </summary>
        public TypeObjScada Dev
        {
            get { return dev; }
            set { dev = value; }
        }
        /// <summary>
        /// Switches between a compact 54x26 status button and the full 114x166 picture view. Only
        /// SzCo and SzCh set the button text; other types keep whatever text it already has.
        /// </summary>
        public bool LightView
        {
            get { return lightView; }
            set
            {
                lightView = value;
                if (value)
                {
                    if (Dev == TypeObjScada.SzCo)
                        btStatus.Text = "CO";
                    else if (Dev == TypeObjScada.SzCh)
                        btStatus.Text = "CH";
                    btStatus.Visible = true;
                    lbRead.Visible = false;
                    pictureBox.Visible = false;
                    Size = new Size(54, 26);
                }
                else
                {
                    btStatus.Visible = false;
                    lbRead.Visible = true;
                    pictureBox.Visible = true;
                    Size = new Size(114, 166);
                }
            }
        }
        /// <summary>
        /// Both are set only on the path without InOutData, and only the SzCh color check uses
        /// them.
        /// </summary>
        private bool FireAlert { get; set; }
        private int StatusValve { get; set; }
        #endregion DataDev

        /// <summary>
        /// Raised with the control as sender; attaching a handler also turns on the click selection
        /// border.
        /// </summary>
        public event EventHandler ClickControl;
        public event MouseEventHandler MouseMoveControl;
        public event PreviewKeyDownEventHandler UserPreviewKeyDown;

        /// <summary>
        /// Passes the preview key press on with the control as sender, so the host can handle it
        /// before the KeyDown handlers run.
        /// </summary>
        void pictureBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (UserPreviewKeyDown != null)
                UserPreviewKeyDown(this, e);
        }
    }
}
