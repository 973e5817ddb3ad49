/*
 * Edits the properties of one selected SCADA object and writes them back when the apply button is
 * pressed. Build switches on the object's TypeDevice, keeps the object in one of the dev, form,
 * log or obj properties, and fills, shows and moves the matching controls. It also creates extra
 * controls for some types and attaches combo-box handlers, which turn a selected index into an id
 * kept in idInDev, idGoForm or idLogLoraDev. btApply_Click checks the stored reference, runs
 * Apply, which copies controls back through the same type switch, and raises Applied. Build must
 * run first, and each Apply case reads only controls its Build case prepared.
 */
using ControlLibrary;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ScadaProj
{
    /// <summary>
    /// Панель свойств объекта
    /// </summary>
    public class pnProperties : UserControl
    {
        #region controls and data

        /// <summary>
        /// Реквизиты объекта (управляющие элементы скрыты)
        /// </summary>
        private CheckBox cbSound;        // Вводить звук
        /// <summary>
        /// These text boxes stay null until Build creates them at runtime. Build's BsuKe branch and
        /// its SzCo/SzCh/GasSzCo/GasSzCh/Pde/BsuE/Bs branch create them. Apply reads each box only
        /// in a case whose Build branch created it, so a new read elsewhere needs a matching
        /// creation.
        /// </summary>
        private TextBox tbPathSoundFire; // Путь к звуковому файлу
        /// <summary>
        /// Gas1 and Gas2 are made as sound paths for the SzCo group, and for BtForm they hold image
        /// paths for the alarm and normal states instead.
        /// </summary>
        private TextBox tbPathSoundGas1; // Путь к звуковому файлу
        private TextBox tbPathSoundGas2; // Путь к звуковому файлу
        private TextBox tbPathSoundValve;// Путь к звуковому файлу
        private TextBox tbPathSoundIn;   // Путь к звуковому файлу

        /// <summary>
        /// Break and the two alarm paths are created only in the BsuKe branch, and only Apply's
        /// BsuKe case reads them.
        /// </summary>
        private TextBox tbPathSoundBreak;        // Путь к звуковому файлу 
        private TextBox tbPathSoundAlert1BsuKe;  // Путь к звуковому файлу 
        private TextBox tbPathSoundAlert2BsuKe;  // Путь к звуковому файлу

        /// <summary>
        /// Build gives each button a Name that btPathSound_Click or btPathImage_Click compares as a
        /// string to find the text box to fill, so each Name must stay in step with those
        /// comparisons.
        /// </summary>
        private Button btPathFire;           // Путь к звуковому файлу 
        private Button btPathGas1;           // Путь к звуковому файлу 
        private Button btPathGas2;           // Путь к звуковому файлу  
        private Button btPathValve;          // Путь к звуковому файлу 
        private Button btPathIn;             // Путь к звуковому файлу 

        private Button btPathBreak;          // Путь к звуковому файлу 
        private Button btPathAlert1BsuKe;    // Путь к звуковому файлу 
        private Button btPathAlert2BsuKe;    // Путь к звуковому файлу 

        /// <summary>
        /// Build places each label 20 pixels above its text box; Apply never reads labels.
        /// </summary>
        private Label lbPathSoundFire;   // Путь к звуковому файлу
        private Label lbPathSoundGas1;   // Путь к звуковому файлу
        private Label lbPathSoundGas2;   // Путь к звуковому файлу
        private Label lbPathSoundValve;   // Путь к звуковому файлу
        private Label lbPathSoundIn;   // Путь к звуковому файлу

        private Label lbPathSoundBreak;      // Путь к звуковому файлу
        private Label lbPathSoundAlert1BsuKe; // Путь к звуковому файлу 
        private Label lbPathSoundAlert2BsuKe; // Путь к звуковому файлу

        private Label lbTest;

        /// <summary>
        /// Created only for a start form (FormSystem with StartForm set), and Apply reads them
        /// under the same StartForm check. While either is ticked, CbOnAllSound_CheckedChanged
        /// keeps the other disabled.
        /// </summary>
        private CheckBox cbOnAllSound;   // Вводить звук (основной)
        private CheckBox cbOnLocalSound; // Вводить звук (локальный)

        /// <summary>
        /// Set by Build from its data argument. Apply and btApply_Click switch on its TypeDevice,
        /// so calling either before Build throws a null reference; btApply_Click catches that and
        /// shows the message.
        /// </summary>
        private IScadaObj myObj;    // текущий выбранный объект
        /// <summary>
        /// Working copy of the target form id. It is loaded from obj.IdGoForm for BtForm, changed
        /// by cbPathForm_SelectedIndexChanged and written back only by Apply.
        /// </summary>
        private Guid idGoForm;      // id формы (в которую идет выхов)
        /// <summary>
        /// Working copy of the selected source id. For types with a source selector, Build loads it
        /// before filling cbIn, because the Initialize methods preselect the entry equal to it. The
        /// cbIn handlers then overwrite it with an id from myIn, myLog or myInDev, depending on
        /// which list fills the combo.
        /// </summary>
        private Guid idInDev;       // id источника информации (добавляется через ToolStrip-контрол формы)
        /// <summary>
        /// Working copy of a LoRa device's log id. Build loads it, CbPathForm_SelectedIndexChanged
        /// changes it from myLog, and Apply writes it back for LoRaWanCO, LoRaWanCH and PdeLora.
        /// </summary>
        private Guid idLogLoraDev;  // id источника информации (личного журнала устройства)

        /// <summary>
        /// The IdInDev/NameInDev and IdGoForm/NameGoForm lists are used in parallel: the combo
        /// shows names and the selected index is looked up in the id list. Both lists must
        /// therefore have the same order and length.
        /// </summary>
        private InDevAndForm myIn;  // ссылки на источники данных для объекта Brv\SzCo\SzCh\GasSzCo\GasSzCh\Valve
        /// <summary>
        /// Set only by the four-argument Build. Its lists feed cbIn when a log is chosen instead of
        /// a data source, and feed cbPathForm for LoRa devices.
        /// </summary>
        private InDevAndForm myLog; // ссылки на журналы устойств LoRa
        /// <summary>
        /// Also set only by the four-argument Build. Valve and FireSensor read myInDev.IdInDev, so
        /// for those types Build must receive it through that overload.
        /// </summary>
        private InDevAndForm myInDev;  // ссылки на источники данных для объекта Brv\SzCo\SzCh\GasSzCo\GasSzCh\Valve

        /// <summary>
        /// Holds the modbus address that Apply parses as a byte for most device types, but holds
        /// the DevEui text for LoRaWanServer.
        /// </summary>
        private TextBox tbAdr;          // Адрес
        private Label lbAdr;
        private Button btApply;
        private Label lbSize;           // Размер
        private TextBox tbSizeX;        // Размер по X
        private TextBox tbSizeY;        // Размер по Y
        private Label lbSizeX;          // Размер по X
        private Label lbSizeY;          // Размер по Y
        private Label lbName;           // Название
        private TextBox tbName;         // Название
        private Label lbPathImage;      // Путь к изображению
        /// <summary>
        /// Shared by several types: image path for a form, extra log text for switching on for Brv,
        /// Ip for LoRaWanServer and GatewayId for LoRa devices. The label text set in Build tells
        /// the user which one it is.
        /// </summary>
        private TextBox tbPathImage;    // Путь к изображению
        /// <summary>
        /// Lists either data sources or logs. The last Initialize call decides which list fills it,
        /// and the attached handler must look the index up in that same list.
        /// </summary>
        private ComboBox cbIn;          // Выбор источника данных
        private Label lbIn;
        private Label lbPathForm;       // Выбор формы
        /// <summary>
        /// Lists forms for BtForm, the fixed CO/CH choice for Brv in signalling mode, or logs from
        /// myLog for LoRa devices.
        /// </summary>
        private ComboBox cbPathForm;    // Выбор формы
        private Button btPath;          // Кнопка выбора файла изображения
        private TextBox tbLogin;        // Логин
        private Label lbLogin;          // Логин
        private TextBox tbPassword;     // Пароль
        private Label lbPass;           // Пароль
        /// <summary>
        /// Reused per type: signalling mode for Brv, LightView for Valve, FireSensor and the SzCo
        /// group, ModeBt for BtForm, Message for a start form, and the inverse of LightView for
        /// LoRaWanServer.
        /// </summary>
        private CheckBox cbMessage;     // Вывод сообщения
        private Button btPathSound;     // Кнопка выбора файла звука
        /// <summary>
        /// Reused like tbPathImage: sound path for a start form, extra log text for switching off
        /// for Brv, Port for LoRaWanServer and DevEui for LoRa devices.
        /// </summary>
        private TextBox tbPathSound;    // Путь к звуковому файлу
        private Label lbPathSound;      // Путь к звуковому файлу
        private Label lbSizeText;       // Размер тескта
        /// <summary>
        /// Font size for BtForm and Text, read through the clamped TextSize property, but the raw
        /// GatewayId string for LoRaWanServer.
        /// </summary>
        private TextBox tbSizeText;     // Размер тескта

        /// <summary>
        /// Reused per type: the valve-with-BSU-KE flag for Valve, the autonomous option written to
        /// InOutData for the SzCo group, and LightView for Brv in signalling mode.
        /// </summary>
        private CheckBox cbValveForTheBsuke; // Использовать клапан вместе с БСУ-КЕ
        /// <summary>
        /// Replaced whole by CreateDtRevers. The grid binds to a DataView over it, so cell edits
        /// land in this table's rows.
        /// </summary>
        private DataTable dtRevers = new DataTable();       // Таблица с адресами brv обратной связи + описание
        /// <summary>
        /// Shows twelve rows, one per alarm type; for Brv in signalling mode, Apply reads each
        /// row's second column back by row index.
        /// </summary>
        private DataGridView dataGridView;          // Таблица с адресами brv обратной связи + описание

        /// <summary>
        /// Parent of every control, including those Build adds at runtime. AutoScroll lets it
        /// scroll to controls Build places below the panel's height, such as tbPathSoundIn at
        /// Height + 17.
        /// </summary>
        private Panel pnProp;           // Корневая панель

        #endregion

        #region Helpers

        /// <summary>
        /// Объект
        /// </summary>
        public ScadaObj obj { get; private set; }

        /// <summary>
        /// Устройство
        /// </summary>
        public ScadaObjDev dev { get; private set; }

        /// <summary>
        /// Объект журнала
        /// </summary>
        public ScadaLogEvent log { get; private set; }

        /// <summary>
        /// Форма
        /// </summary>
        public ScadaObjForm form { get; private set; }

        /// <summary>
        /// Размер по X
        /// </summary>
        private int SizeX
        {
            get
            {
                // int.Parse throws FormatException for empty or non-numeric text and
                // OverflowException beyond the int range; btApply_Click catches either and shows
                // its message.
                int size = int.Parse(tbSizeX.Text);
                // Width has a floor of 10 and no ceiling: "4" reads as 10 and "120" as 120.
                if (size < 10) size = 10;
                return size;
            }
            set
            {
                // There is no clamp on write, so a stored width of 4 is shown as 4 and comes back
                // as 10 after Apply.
                tbSizeX.Text = value.ToString();
            }
        }

        /// <summary>
        /// Размер по y
        /// </summary>
        private int SizeY
        {
            get
            {
                // Parsing fails the same way as in SizeX.
                int size = int.Parse(tbSizeY.Text);
                // Height has a floor of 23: "15" reads as 23 and "80" as 80.
                if (size < 23) size = 23;
                return size;
            }
            set
            {
                tbSizeY.Text = value.ToString();
            }
        }

        /// <summary>
        /// Размер шрифта
        /// </summary>
        private int TextSize
        {
            get
            {
                // Parsing fails the same way as in SizeX.
                int size = int.Parse(tbSizeText.Text);
                // Clamped to 6..40: "3" reads as 6, "55" as 40 and "12" stays 12.
                if (size < 6)
                {
                    size = 6;
                }
                else if (size > 40)
                {
                    size = 40;
                }
                return size;
            }
            set
            {
                // Raw write; an out-of-range stored size is clamped only when Apply reads it back.
                tbSizeText.Text = value.ToString();
            }
        }

        /// <summary>
        /// Событие, что применены изменения
        /// </summary>
        public EventHandler Applied = new EventHandler((a, b) => { });


        #endregion

        /// <summary>
        /// Панель свойств объекта
        /// </summary>
        public pnProperties()
        {
            // Must come first, since every line below uses controls it creates.
            InitializeComponent();
            // These three handlers are wired once here; the browse buttons Build creates get their
            // handlers in Build. btPathSound shares btPathSound_Click, which recognises it by the
            // Name "btPathSound".
            btApply.Click += new EventHandler(btApply_Click);
            btPath.Click += new EventHandler(btPath_Click);
            btPathSound.Click += new EventHandler(btPathSound_Click);
            // Sizes the root panel to the control's size at construction, 238 by 377 from the
            // setup code. Its anchoring then lets it follow later resizing.
            pnProp.Location = new System.Drawing.Point(0, 0);
            pnProp.Size = this.Size;
            // Right-aligns the address box with the name box. tbName sits at X 6 with width 206,
            // so its right edge is 212, and tbAdr with width 122 lands at X 90.
            tbAdr.Location = new System.Drawing.Point(tbName.Size.Width + tbName.Location.X - tbAdr.Size.Width, 6);
            lbAdr.Location = new System.Drawing.Point(3, 10);
            lbSize.Location = new System.Drawing.Point(3, 34);
            lbSizeX.Location = new System.Drawing.Point(54, 34);
            lbSizeY.Location = new System.Drawing.Point(129, 34);
            tbSizeX.Location = new System.Drawing.Point(72, 30);
            tbSizeY.Location = new System.Drawing.Point(147, 30);
            //
            lbSizeText.Location = new System.Drawing.Point(3, 58);
            tbSizeText.Location = new System.Drawing.Point(112, 55);
            //
            lbName.Location = new System.Drawing.Point(3, 79);
            tbName.Location = new System.Drawing.Point(6, 94);
            // The image row is placed from the bottom edge. With a height of 377 the label is at Y
            // 121, the box at 141, and the browse button at X 238 - 90 = 148.
            lbPathImage.Location = new System.Drawing.Point(3, this.Size.Height - 256);
            tbPathImage.Location = new System.Drawing.Point(6, this.Size.Height - 236);
            btPath.Location = new System.Drawing.Point(this.Size.Width - 90, this.Size.Height - 236);
            //
            lbPathSound.Location = new System.Drawing.Point(4, this.Size.Height - 211);
            tbPathSound.Location = new System.Drawing.Point(7, this.Size.Height - 191);
            btPathSound.Location = new System.Drawing.Point(this.Size.Width - 90, this.Size.Height - 191);
            //
            lbIn.Location = new System.Drawing.Point(3, 192);
            cbIn.Location = new System.Drawing.Point(6, 208);
            //
            lbPathForm.Location = new System.Drawing.Point(3, 234);
            cbPathForm.Location = new System.Drawing.Point(6, 249);
            lbLogin.Location = new System.Drawing.Point(3, 282);
            tbLogin.Location = new System.Drawing.Point(72, 278);
            lbPass.Location = new System.Drawing.Point(3, 308);
            //
            tbPassword.Location = new System.Drawing.Point(72, 304);
            cbMessage.Location = new System.Drawing.Point(6, 331);
            cbValveForTheBsuke.Location = new System.Drawing.Point(6, 354);
            // Default position; BsuKe, the SzCo group and LoRa devices move the button further
            // down.
            btApply.Location = new System.Drawing.Point(137, 351);
        }

        // Выбрать путь к звуковому файлу
        void btPathSound_Click(object sender, EventArgs e)
        {
            // Every sound browse button shares this handler, which picks the target box from the
            // sender's Name. A button whose Name is not in the chain opens the dialog but changes
            // nothing, and cancelling leaves every box unchanged.
            OpenFileDialog fdlg = new OpenFileDialog();
            fdlg.Filter = "Файл звука|*.wav;*.mp3";
            
            // если нажали ок
            if (fdlg.ShowDialog() == DialogResult.OK)
            {
                // The sender must be a Button, since its Name is read through an as-cast.
                if ((sender as Button).Name == "btPathSound") tbPathSound.Text = fdlg.FileName;
                else if ((sender as Button).Name == "btPathFire") tbPathSoundFire.Text = fdlg.FileName;
                else if ((sender as Button).Name == "btPathGas1") tbPathSoundGas1.Text = fdlg.FileName;
                else if ((sender as Button).Name == "btPathGas2") tbPathSoundGas2.Text = fdlg.FileName;
                else if ((sender as Button).Name == "btPathValve") tbPathSoundValve.Text = fdlg.FileName;
                else if ((sender as Button).Name == "btPathIn") tbPathSoundIn.Text = fdlg.FileName;

                else if ((sender as Button).Name == "btPathBreak") tbPathSoundBreak.Text = fdlg.FileName;
                else if ((sender as Button).Name == "btPathAlert1BsuKe") tbPathSoundAlert1BsuKe.Text = fdlg.FileName;
                else if ((sender as Button).Name == "btPathAlert2BsuKe") tbPathSoundAlert2BsuKe.Text = fdlg.FileName;
            }
        }

        // Выбрать путь к изображению
        void btPathImage_Click(object sender, EventArgs e)
        {
            // Wired only to the two BtForm image buttons, whose boxes reuse the Gas1 and Gas2
            // fields. It offers .jpg files and routes by the Names "btPathImageAlertOn" and
            // "btPathImageAlertOff".
            OpenFileDialog fdlg = new OpenFileDialog();
            fdlg.Filter = "Файл звука|*.jpg";

            // если нажали ок
            if (fdlg.ShowDialog() == DialogResult.OK)
            {
                if ((sender as Button).Name == "btPathImageAlertOn")
                    tbPathSoundGas1.Text = fdlg.FileName;
                else if ((sender as Button).Name == "btPathImageAlertOff")
                    tbPathSoundGas2.Text = fdlg.FileName;
            }
        }

        // Выбрать путь к файлу изображения
        void btPath_Click(object sender, EventArgs e)
        {
            // Fills the image path box for a form; the constructor wires it once to btPath.
            OpenFileDialog fdlg = new OpenFileDialog();
            fdlg.Filter = "Файл изображения|*.jpg";

            // если нажали ок
            if (fdlg.ShowDialog() == DialogResult.OK)
            {
                tbPathImage.Text = fdlg.FileName;
            }
        }

        /// <summary>
        /// Инициализация источников данных (к выпадающему списку прицепится хранилище данных)
        /// </summary>
        private void InitializeInDev(InDevAndForm my)
        {
            // Does nothing when the given id list is null or empty, leaving the label and combo as
            // they were. Valve and FireSensor call it only after checking the same condition.
            if (my.IdInDev != null && my.IdInDev.Count > 0)
            {
                lbIn.Text = "Источник данных:";
                // Clearing first keeps repeated calls from stacking items.
                cbIn.Items.Clear();
                // Starts unselected, so when no id matches the combo stays at -1, which the
                // handlers ignore.
                cbIn.SelectedIndex = -1;
                if (my.IdInDev != null)
                {
                    cbIn.Items.AddRange(my.NameInDev.ToArray());
                    // Selects the index whose id equals idInDev, so idInDev must be set
                    // beforehand. With ids A, B, C and idInDev B, index 1 is selected. With no
                    // match the combo stays unselected, and with duplicates the last match wins.
                    for (int i = 0; i < my.IdInDev.Count; i++)
                    {
                        if (my.IdInDev[i] == idInDev) cbIn.SelectedIndex = i;
                    }
                }
            }
        }
        /// <summary>
        /// Инициализация источников данных (к выпадающему списку прицепится хранилище данных)
        /// </summary>
        private void InitializeInDev()
        {
            // Fills cbIn from myIn. Unlike the overload above, it clears the combo even when the
            // id list is null, leaving it empty.
            lbIn.Text = "Источник данных:";
            cbIn.Items.Clear();
            cbIn.SelectedIndex = -1;
            if (myIn.IdInDev != null)
            {
                // Names and ids come from the same InDevAndForm, so combo index i corresponds to
                // myIn.IdInDev[i].
                cbIn.Items.AddRange(myIn.NameInDev.ToArray());
                for (int i = 0; i < myIn.IdInDev.Count; i++)
                {
                    if (myIn.IdInDev[i] == idInDev) cbIn.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// Инициализация источников журналов
        /// </summary>
        private void InitializeLog()
        {
            // After this call cbIn indexes myLog. cbIn_SelectedIndexChanged maps through myLog
            // when the autonomous box is ticked or a Brv is in signalling mode. Preselection uses
            // idInDev, which may hold an id from the other list and then match nothing.
            lbIn.Text = "Журнал:";
            cbIn.Items.Clear();
            cbIn.SelectedIndex = -1;
            // myLog must have been supplied through the four-argument Build before this runs.
            if (myLog.IdInDev != null)
            {
                cbIn.Items.AddRange(myLog.NameInDev.ToArray());
                for (int i = 0; i < myLog.IdInDev.Count; i++)
                {
                    if (myLog.IdInDev[i] == idInDev) cbIn.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// Инициализация источников журналов
        /// </summary>
        private void InitializeLogLora()
        {
            // Fills cbPathForm, not cbIn, with logs and preselects the entry equal to
            // idLogLoraDev, which Build loads first.
            cbPathForm.Items.Clear();
            cbPathForm.SelectedIndex = -1;
            if (myLog.IdInDev != null)
            {
                cbPathForm.Items.AddRange(myLog.NameInDev.ToArray());
                for (int i = 0; i < myLog.IdInDev.Count; i++)
                {
                    // CbPathForm_SelectedIndexChanged is already attached when Build calls this,
                    // so the preselection fires it and stores the same id again.
                    if (myLog.IdInDev[i] == idLogLoraDev) cbPathForm.SelectedIndex = i;
                }
            }
        }

        // Смена источника данных
        private void CbPathForm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores -1, which occurs while the combo is cleared or when nothing matched.
            if (cbPathForm.SelectedIndex != -1)
                idLogLoraDev = myLog.IdInDev[cbPathForm.SelectedIndex];
        }

        // Смена источника данных
        private void cbIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Chooses the list that backs cbIn. The first branch reads myIn for non-Brv objects
            // with the autonomous box clear, and for a Valve whatever the box holds. The second
            // reads myLog when the box is ticked on a non-Valve object, matching
            // CbValveForTheBsuke_CheckedChanged. The third reads myLog for a Brv in signalling
            // mode, matching CbMessage_CheckedChanged. Example: a GasSzCo with the box ticked and
            // index 2 selected takes myLog.IdInDev[2].
            if (cbIn.SelectedIndex != -1 && (!cbValveForTheBsuke.Checked || dev.TypeDevice == TypeObjScada.Valve) && (dev == null || dev.TypeDevice != TypeObjScada.Brv))
                idInDev = myIn.IdInDev[cbIn.SelectedIndex];

            else if (cbIn.SelectedIndex != -1 && cbValveForTheBsuke.Checked && dev.TypeDevice != TypeObjScada.Valve)
                idInDev = myLog.IdInDev[cbIn.SelectedIndex];

            else if(cbIn.SelectedIndex != -1 && dev.TypeDevice == TypeObjScada.Brv && cbMessage.Checked)
                idInDev = myLog.IdInDev[cbIn.SelectedIndex];
        }

        // Смена источника данных
        private void cbIn_SelectedIndexChanged2(object sender, EventArgs e)
        {
            // Attached only for Valve and FireSensor when myInDev has entries. Both branches read
            // myInDev, so the checkbox does not change the list, matching
            // InitializeInDev(myInDev).
            if (cbIn.SelectedIndex != -1 && !cbValveForTheBsuke.Checked)
                idInDev = myInDev.IdInDev[cbIn.SelectedIndex];

            else if (cbIn.SelectedIndex != -1 && cbValveForTheBsuke.Checked)
                idInDev = myInDev.IdInDev[cbIn.SelectedIndex];
        }

        // Инициализация источников данных (к выпадающему списку прицепится хранилище данных)
        private void InitializeGoForm()
        {
            // Инициализация хранилища источников данных
            if (myIn.IdGoForm != null)
            {
                // Appends without clearing; Build's BtForm case is the only caller.
                cbPathForm.Items.AddRange(myIn.NameGoForm.ToArray());

                // автовыбор действующего элемента в выпадающем списке
                for (int i = 0; i < myIn.IdGoForm.Count; i++)
                {
                    // Preselects the form equal to idGoForm, and no match leaves the combo
                    // unselected. This runs before the handler is attached, so the preselection
                    // does not fire it.
                    if (myIn.IdGoForm[i] == idGoForm) cbPathForm.SelectedIndex = i;
                }
            }
            // Добавить событие на выбор элемента из списка
            cbPathForm.SelectedIndexChanged += new EventHandler(cbPathForm_SelectedIndexChanged);
        }

        // Смена источника данных
        private void cbPathForm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps the index into myIn.IdGoForm, the list InitializeGoForm filled the combo from.
            if (cbPathForm.SelectedIndex != -1)
                idGoForm = myIn.IdGoForm[cbPathForm.SelectedIndex];
        }

        /// <summary>
        /// Инициализировать значения полей в соответствии с загруженным проектом
        /// </summary>
        /// <param name="data">Ссылка на объект ScadaObj</param>
        public void Build(object data, InDevAndForm my, InDevAndForm Log, InDevAndForm myInDev)
        {
            // в соответствии с типом объекта
            myLog = Log;
            // Stored before delegating, because the two-argument Build reads myLog and myInDev for
            // Valve, FireSensor, Brv, the SzCo group and LoRa devices, directly or through
            // handlers it triggers. The two-argument overload leaves both as they were.
            this.myInDev = myInDev;
            Build(data, my);
        }

        /// <summary>
        /// Fills the panel for one object. Each case casts data to its concrete class, which throws
        /// InvalidCastException if TypeDevice does not match. Handlers are added with += and some
        /// controls move relative to their current place. Calling Build again on the same panel
        /// therefore attaches handlers twice and shifts those controls again.
        /// </summary>
        public void Build(object data, InDevAndForm my)
        {
            // в соответствии с типом объекта
            myIn = my;
            // data must implement IScadaObj; the cast throws otherwise.
            myObj = (IScadaObj)data;
            switch (myObj.TypeDevice)
            {
                // Only address and name are editable, and Apply writes back exactly these two.
                case TypeObjScada.Bur:
                    dev = (ScadaObjDev)data;

                    tbAdr.Text = dev.Adr.ToString();
                    lbAdr.Visible =
                    tbAdr.Visible =
                    lbName.Visible =
                    tbName.Visible = true;
                    break;
                // Brv reuses the image and sound boxes for extra log text, used when its output
                // switches on and when it switches off.
                case TypeObjScada.Brv:
                    dev = (ScadaObjDev)data;

                    tbAdr.Text = dev.Adr.ToString();
                    lbAdr.Visible =
                    tbAdr.Visible =
                    lbName.Visible =
                    tbName.Visible = true;
                    //
                    lbPathImage.Text = "Дополнительный текст для журнала (вкл):";
                    tbPathImage.Text = dev.UserTextOn;
                    lbPathImage.Visible =
                    tbPathImage.Visible = true;
                    // 
                    lbPathSound.Text = "Дополнительный текст для журнала (выкл):";
                    tbPathSound.Text = dev.UserTextOff;
                    lbPathSound.Visible =
                    tbPathSound.Visible = true;
                    //
                    // 
                    lbIn.Visible =
                    cbIn.Visible =
                    cbMessage.Visible = true;
                    // Shifts the source and signaller selectors down 21 pixels from their
                    // constructor positions: lbIn 192 to 213, cbIn 208 to 229, lbPathForm 234 to
                    // 255, cbPathForm 249 to 270.
                    lbIn.Location = new Point(lbIn.Location.X, lbIn.Location.Y + 21);
                    cbIn.Location = new Point(cbIn.Location.X, cbIn.Location.Y + 21);
                    lbPathForm.Location = new Point(lbPathForm.Location.X, lbPathForm.Location.Y + 21);
                    cbPathForm.Location = new Point(cbPathForm.Location.X, cbPathForm.Location.Y + 21);
                    lbPathForm.Text = "Сигнализатор:";
                    //
                    idInDev = dev.IdInDev;
                    InitializeInDev();
                    cbIn.SelectedIndexChanged += new EventHandler(cbIn_SelectedIndexChanged);
                    //
                    cbMessage.Text = "В режиме сигнализатора";
                    // Attached before Checked is set below. Ticking the box for a stored InOutData
                    // therefore runs CbMessage_CheckedChanged, which switches the panel into
                    // signalling mode with the log list, grid and CO/CH choice.
                    cbMessage.CheckedChanged += new EventHandler(CbMessage_CheckedChanged);

                    if(dev.InOutData)
                    {
                        // The grid is built before the box is ticked, so CbMessage_CheckedChanged
                        // finds a DataSource and does not build it again.
                        CreateDtRevers();
                        cbMessage.Checked = true;
                    }
                    break;
                // BsuKe moves the name field up into the space of the hidden size fields, then
                // builds six sound-path rows at runtime.
                case TypeObjScada.BsuKe:
                    dev = (ScadaObjDev)data;

                    tbAdr.Text = dev.Adr.ToString();
                    lbAdr.Visible =
                    tbAdr.Visible =
                    lbName.Visible =
                    tbName.Visible = true;
                    //
                    lbName.Location = new Point(3, 35);
                    tbName.Location = new Point(6, 50);
                    // Runtime controls go into pnProp, not this control, so they scroll with the
                    // rest.
                    cbSound = new CheckBox();
                    cbSound.Size = new Size(this.Size.Width - 10, 23);
                    cbSound.Text = "Звуковое оповещение";
                    pnProp.Controls.Add(cbSound);
                    cbSound.Location = new Point(6, this.Size.Height - 257);
                    cbSound.Checked = dev.Sound;
                    //
                    lbPathSoundFire = new Label();
                    lbPathSoundFire.Size = new Size(this.Size.Width - 10, 16);
                    pnProp.Controls.Add(lbPathSoundFire);
                    lbPathSoundFire.Location = new Point(3, this.Size.Height - 228);
                    lbPathSoundFire.Text = "Путь к звуковому файлу (пожар):";
                    //
                    tbPathSoundFire = new TextBox();
                    tbPathSoundFire.Size = new Size(139, 6);
                    pnProp.Controls.Add(tbPathSoundFire);
                    tbPathSoundFire.Location = new Point(6, this.Size.Height - 208);
                    tbPathSoundFire.Text = dev.PathFire;
                    //
                    btPathFire = new Button();
                    btPathFire.Size = new Size(60, 23);
                    btPathFire.Text = "Обзор";
                    pnProp.Controls.Add(btPathFire);
                    btPathFire.Location = new Point(this.Size.Width - 90, this.Size.Height - 208);
                    // btPathSound_Click matches this Name to fill tbPathSoundFire.
                    btPathFire.Name = "btPathFire";
                    btPathFire.Click += new EventHandler(btPathSound_Click);

                    //
                    lbPathSoundBreak = new Label();
                    lbPathSoundBreak.Size = new Size(this.Size.Width - 10, 16);
                    pnProp.Controls.Add(lbPathSoundBreak);
                    lbPathSoundBreak.Location = new Point(3, this.Size.Height - 183);
                    lbPathSoundBreak.Text = "Путь к звуковому файлу (взлом):";
                    //
                    tbPathSoundBreak = new TextBox();
                    tbPathSoundBreak.Size = new Size(139, 6);
                    pnProp.Controls.Add(tbPathSoundBreak);
                    tbPathSoundBreak.Location = new Point(6, this.Size.Height - 163);
                    tbPathSoundBreak.Text = dev.PathBreak;
                    //
                    btPathBreak = new Button();
                    btPathBreak.Size = new Size(60, 23);
                    btPathBreak.Text = "Обзор";
                    pnProp.Controls.Add(btPathBreak);
                    btPathBreak.Location = new Point(this.Size.Width - 90, this.Size.Height - 163);
                    // btPathSound_Click matches "btPathBreak" to fill tbPathSoundBreak.
                    btPathBreak.Name = "btPathBreak";
                    btPathBreak.Click += new EventHandler(btPathSound_Click);

                    //
                    lbPathSoundAlert1BsuKe = new Label();
                    lbPathSoundAlert1BsuKe.Size = new Size(this.Size.Width - 10, 16);
                    pnProp.Controls.Add(lbPathSoundAlert1BsuKe);
                    lbPathSoundAlert1BsuKe.Location = new Point(3, this.Size.Height - 138);
                    lbPathSoundAlert1BsuKe.Text = "Путь к звуковому файлу (авария 1):";
                    //
                    tbPathSoundAlert1BsuKe = new TextBox();
                    tbPathSoundAlert1BsuKe.Size = new Size(139, 6);
                    pnProp.Controls.Add(tbPathSoundAlert1BsuKe);
                    tbPathSoundAlert1BsuKe.Location = new Point(6, this.Size.Height - 118);
                    tbPathSoundAlert1BsuKe.Text = dev.PathAlert1BsuKe;
                    //
                    btPathAlert1BsuKe = new Button();
                    btPathAlert1BsuKe.Size = new Size(60, 23);
                    btPathAlert1BsuKe.Text = "Обзор";
                    pnProp.Controls.Add(btPathAlert1BsuKe);
                    btPathAlert1BsuKe.Location = new Point(this.Size.Width - 90, this.Size.Height - 118);
                    btPathAlert1BsuKe.Name = "btPathAlert1BsuKe";
                    btPathAlert1BsuKe.Click += new EventHandler(btPathSound_Click);

                    //
                    lbPathSoundAlert2BsuKe = new Label();
                    lbPathSoundAlert2BsuKe.Size = new Size(this.Size.Width - 10, 16);
                    pnProp.Controls.Add(lbPathSoundAlert2BsuKe);
                    lbPathSoundAlert2BsuKe.Location = new Point(3, this.Size.Height - 93);
                    lbPathSoundAlert2BsuKe.Text = "Путь к звуковому файлу (авария 2):";
                    //
                    tbPathSoundAlert2BsuKe = new TextBox();
                    tbPathSoundAlert2BsuKe.Size = new Size(139, 6);
                    pnProp.Controls.Add(tbPathSoundAlert2BsuKe);
                    tbPathSoundAlert2BsuKe.Location = new Point(6, this.Size.Height - 73);
                    tbPathSoundAlert2BsuKe.Text = dev.PathAlert2BsuKe;
                    //
                    btPathAlert2BsuKe = new Button();
                    btPathAlert2BsuKe.Size = new Size(60, 23);
                    btPathAlert2BsuKe.Text = "Обзор";
                    pnProp.Controls.Add(btPathAlert2BsuKe);
                    btPathAlert2BsuKe.Location = new Point(this.Size.Width - 90, this.Size.Height - 73);
                    // Routed by Name like the others; changing this string without the matching
                    // one in btPathSound_Click leaves the click with no target.
                    btPathAlert2BsuKe.Name = "btPathAlert2BsuKe";
                    btPathAlert2BsuKe.Click += new EventHandler(btPathSound_Click);

                    //
                    lbPathSoundValve = new Label();
                    lbPathSoundValve.Size = new Size(this.Size.Width - 10, 16);
                    pnProp.Controls.Add(lbPathSoundValve);
                    lbPathSoundValve.Location = new Point(3, this.Size.Height - 48);
                    lbPathSoundValve.Text = "Путь к файлу (клапан закрыт):";
                    //
                    tbPathSoundValve = new TextBox();
                    tbPathSoundValve.Size = new Size(139, 6);
                    pnProp.Controls.Add(tbPathSoundValve);
                    tbPathSoundValve.Location = new Point(6, this.Size.Height - 28);
                    tbPathSoundValve.Text = dev.PathValve;
                    //
                    btPathValve = new Button();
                    btPathValve.Size = new Size(60, 23);
                    btPathValve.Text = "Обзор";
                    pnProp.Controls.Add(btPathValve);
                    btPathValve.Location = new Point(this.Size.Width - 90, this.Size.Height - 28);
                    btPathValve.Name = "btPathValve";
                    btPathValve.Click += new EventHandler(btPathSound_Click);

                    //
                    lbPathSoundIn = new Label();
                    lbPathSoundIn.Size = new Size(this.Size.Width - 10, 16);
                    pnProp.Controls.Add(lbPathSoundIn);
                    lbPathSoundIn.Location = new Point(3, this.Size.Height - 3);
                    lbPathSoundIn.Text = "Путь к файлу (внешний контакт):";
                    //
                    tbPathSoundIn = new TextBox();
                    tbPathSoundIn.Size = new Size(139, 6);
                    pnProp.Controls.Add(tbPathSoundIn);
                    tbPathSoundIn.Location = new Point(6, this.Size.Height + 17);
                    tbPathSoundIn.Text = dev.PathIn;
                    //
                    btPathIn = new Button();
                    btPathIn.Size = new Size(60, 23);
                    btPathIn.Text = "Обзор";
                    pnProp.Controls.Add(btPathIn);
                    btPathIn.Location = new Point(this.Size.Width - 90, this.Size.Height + 17);
                    btPathIn.Name = "btPathIn";
                    btPathIn.Click += new EventHandler(btPathSound_Click);

                    //
                    lbTest = new Label();
                    pnProp.Controls.Add(lbTest);
                    lbTest.Location = new Point(10, 580);
                    //
                    btApply.Location = new Point(this.Size.Width - 120, this.Size.Height + 60);
                    break;
                // The valve shows its BSU-KE flag and LightView as "simplified view". It takes its
                // data source from myInDev when that list has entries, otherwise from myIn.
                case TypeObjScada.Valve:
                    dev = (ScadaObjDev)data;

                    tbAdr.Text = dev.Adr.ToString();
                    cbValveForTheBsuke.Visible = true;
                    cbValveForTheBsuke.Checked = dev.ValveForTheBsuke;

                    lbAdr.Visible =
                    tbAdr.Visible =
                    lbName.Visible =
                    tbName.Visible =
                    lbIn.Visible =
                    cbIn.Visible = true;

                    // Set before the combo is filled so the current source is preselected.
                    idInDev = dev.IdInDev;
                    cbMessage.Text = "Упрощенный вид";
                    cbMessage.Checked = dev.LightView;
                    cbMessage.Visible = true;
                    // The filler and the handler are chosen together, so indices are looked up in
                    // the list that filled the combo; myInDev itself must be non-null here.
                    if (myInDev.IdInDev != null && myInDev.IdInDev.Count > 0)
                    {
                        InitializeInDev(myInDev);
                        cbIn.SelectedIndexChanged += new EventHandler(cbIn_SelectedIndexChanged2);
                    }
                    else
                    {
                        InitializeInDev();
                        cbIn.SelectedIndexChanged += new EventHandler(cbIn_SelectedIndexChanged);
                    }
                    break;
                // Parameter devices edit only address, name and data source, with sources listed
                // from myIn.
                case TypeObjScada.SzCoParams:
                case TypeObjScada.SzChParams:
                    dev = (ScadaObjDev)data;

                    tbAdr.Text = dev.Adr.ToString();

                    lbAdr.Visible =
                    tbAdr.Visible =
                    lbName.Visible =
                    tbName.Visible =
                    lbIn.Visible =
                    cbIn.Visible = true;

                    idInDev = dev.IdInDev;
                    InitializeInDev();
                    cbIn.SelectedIndexChanged += new EventHandler(cbIn_SelectedIndexChanged);
                    break;
                // Uses the same layout and list choice as Valve, without the BSU-KE flag.
                case TypeObjScada.FireSensor:
                    dev = (ScadaObjDev)data;

                    tbAdr.Text = dev.Adr.ToString();

                    lbAdr.Visible =
                    tbAdr.Visible =
                    lbName.Visible =
                    tbName.Visible =
                    lbIn.Visible =
                    cbIn.Visible = true;

                    idInDev = dev.IdInDev;
                    cbMessage.Text = "Упрощенный вид";
                    cbMessage.Checked = dev.LightView;
                    cbMessage.Visible = true;
                    if (myInDev.IdInDev != null && myInDev.IdInDev.Count > 0)
                    {
                        InitializeInDev(myInDev);
                        cbIn.SelectedIndexChanged += new EventHandler(cbIn_SelectedIndexChanged2);
                    }
                    else
                    {
                        InitializeInDev();
                        cbIn.SelectedIndexChanged += new EventHandler(cbIn_SelectedIndexChanged);
                    }
                    break;
                // This group edits the source, simplified view, autonomous mode, sound switch and
                // five sound paths, all created or placed here.
                case TypeObjScada.SzCo:
                case TypeObjScada.SzCh:
                case TypeObjScada.GasSzCo:
                case TypeObjScada.GasSzCh:
                case TypeObjScada.Pde:
                case TypeObjScada.BsuE:
                case TypeObjScada.Bs:
                    dev = (ScadaObjDev)data;

                    tbAdr.Text = dev.Adr.ToString();

                    lbAdr.Visible =
                    tbAdr.Visible =
                    lbName.Visible =
                    tbName.Visible =
                    lbIn.Visible =
                    cbIn.Visible = true;

                    idInDev = dev.IdInDev;

                    // Relabelled as the autonomous option for this group.
                    cbValveForTheBsuke.Text = "Автономный (без БСУ-КЕ)";
                    cbValveForTheBsuke.Checked = dev.LightView;
                    cbValveForTheBsuke.Visible = true;
                    // The state that stays is dev.InOutData, which Apply writes back into
                    // InOutData. When the box is ticked, cbIn lists logs instead of data sources.
                    cbValveForTheBsuke.Checked = dev.InOutData;
                    // Attached after the initial state is set, so loading does not reload the
                    // combo; later toggles swap cbIn between myIn and myLog.
                    cbValveForTheBsuke.CheckedChanged += new EventHandler(CbValveForTheBsuke_CheckedChanged);

                    //
                    cbMessage.Text = "Упрощенный вид";
                    cbMessage.Checked = dev.LightView;
                    cbMessage.Visible = true;

                    //
                    lbIn.Location = new Point(3, 35);
                    cbIn.Location = new Point(6, 50);
                    cbMessage.Location = new Point(6, 120);
                    cbValveForTheBsuke.Location = new Point(6, 140);

                    //
                    cbSound = new CheckBox();
                    cbSound.Size = new Size(this.Size.Width - 10, 23);
                    cbSound.Text = "Звуковое оповещение";
                    pnProp.Controls.Add(cbSound);
                    cbSound.Location = new Point(6, 156);
                    cbSound.Checked = dev.Sound;
                    //
                    lbPathSoundFire = new Label();
                    lbPathSoundFire.Size = new Size(189, 16);
                    pnProp.Controls.Add(lbPathSoundFire);
                    lbPathSoundFire.Location = new Point(3, this.Size.Height - 223);
                    lbPathSoundFire.Text = "Путь к звуковому файлу (пожар):";
                    //
                    tbPathSoundFire = new TextBox();
                    tbPathSoundFire.Size = new Size(139, 6);
                    pnProp.Controls.Add(tbPathSoundFire);
                    tbPathSoundFire.Location = new Point(6, this.Size.Height - 203);
                    tbPathSoundFire.Text = dev.PathFire;
                    //
                    btPathFire = new Button();
                    btPathFire.Size = new Size(60, 23);
                    btPathFire.Text = "Обзор";
                    pnProp.Controls.Add(btPathFire);
                    btPathFire.Location = new Point(this.Size.Width - 90, this.Size.Height - 203);
                    btPathFire.Name = "btPathFire";
                    btPathFire.Click += new EventHandler(btPathSound_Click);

                    //
                    lbPathSoundGas1 = new Label();
                    lbPathSoundGas1.Size = new Size(this.Size.Width - 10, 16);
                    pnProp.Controls.Add(lbPathSoundGas1);
                    lbPathSoundGas1.Location = new Point(3, this.Size.Height - 178);
                    lbPathSoundGas1.Text = "Путь к звуковому файлу (порог 1):";
                    //
                    tbPathSoundGas1 = new TextBox();
                    tbPathSoundGas1.Size = new Size(139, 6);
                    pnProp.Controls.Add(tbPathSoundGas1);
                    tbPathSoundGas1.Location = new Point(6, this.Size.Height - 158);
                    tbPathSoundGas1.Text = dev.PathGas1;
                    //
                    btPathGas1 = new Button();
                    btPathGas1.Size = new Size(60, 23);
                    btPathGas1.Text = "Обзор";
                    pnProp.Controls.Add(btPathGas1);
                    btPathGas1.Location = new Point(this.Size.Width - 90, this.Size.Height - 158);
                    btPathGas1.Name = "btPathGas1";
                    btPathGas1.Click += new EventHandler(btPathSound_Click);

                    //
                    lbPathSoundGas2 = new Label();
                    lbPathSoundGas2.Size = new Size(this.Size.Width - 10, 16);
                    pnProp.Controls.Add(lbPathSoundGas2);
                    lbPathSoundGas2.Location = new Point(3, this.Size.Height - 133);
                    lbPathSoundGas2.Text = "Путь к звуковому файлу (порог 2):";
                    //
                    tbPathSoundGas2 = new TextBox();
                    tbPathSoundGas2.Size = new Size(139, 6);
                    pnProp.Controls.Add(tbPathSoundGas2);
                    tbPathSoundGas2.Location = new Point(6, this.Size.Height - 113);
                    tbPathSoundGas2.Text = dev.PathGas2;
                    //
                    btPathGas2 = new Button();
                    btPathGas2.Size = new Size(60, 23);
                    btPathGas2.Text = "Обзор";
                    pnProp.Controls.Add(btPathGas2);
                    btPathGas2.Location = new Point(this.Size.Width - 90, this.Size.Height - 113);
                    btPathGas2.Name = "btPathGas2";
                    btPathGas2.Click += new EventHandler(btPathSound_Click);

                    //
                    lbPathSoundValve = new Label();
                    lbPathSoundValve.Size = new Size(this.Size.Width - 10, 16);
                    pnProp.Controls.Add(lbPathSoundValve);
                    lbPathSoundValve.Location = new Point(3, this.Size.Height - 88);
                    lbPathSoundValve.Text = "Путь к файлу (клапан закрыт):";
                    //
                    tbPathSoundValve = new TextBox();
                    tbPathSoundValve.Size = new Size(139, 6);
                    pnProp.Controls.Add(tbPathSoundValve);
                    tbPathSoundValve.Location = new Point(6, this.Size.Height - 68);
                    tbPathSoundValve.Text = dev.PathValve;
                    //
                    btPathValve = new Button();
                    btPathValve.Size = new Size(60, 23);
                    btPathValve.Text = "Обзор";
                    pnProp.Controls.Add(btPathValve);
                    btPathValve.Location = new Point(this.Size.Width - 90, this.Size.Height - 68);
                    btPathValve.Name = "btPathValve";
                    btPathValve.Click += new EventHandler(btPathSound_Click);

                    //
                    lbPathSoundIn = new Label();
                    lbPathSoundIn.Size = new Size(this.Size.Width - 10, 16);
                    pnProp.Controls.Add(lbPathSoundIn);
                    lbPathSoundIn.Location = new Point(3, this.Size.Height - 43);
                    lbPathSoundIn.Text = "Путь к файлу (внешний контакт):";
                    //
                    tbPathSoundIn = new TextBox();
                    tbPathSoundIn.Size = new Size(139, 6);
                    pnProp.Controls.Add(tbPathSoundIn);
                    tbPathSoundIn.Location = new Point(6, this.Size.Height - 23);
                    tbPathSoundIn.Text = dev.PathIn;
                    //
                    btPathIn = new Button();
                    btPathIn.Size = new Size(60, 23);
                    btPathIn.Text = "Обзор";
                    pnProp.Controls.Add(btPathIn);
                    btPathIn.Location = new Point(this.Size.Width - 90, this.Size.Height - 23);
                    btPathIn.Name = "btPathIn";
                    btPathIn.Click += new EventHandler(btPathSound_Click);

                    //
                    lbTest = new Label();
                    pnProp.Controls.Add(lbTest);
                    lbTest.Location = new Point(10, this.Size.Height + 50);
                    //
                    btApply.Location = new Point(this.Size.Width - 130, this.Size.Height + 15);
                    // Fills cbIn from the list that matches the stored InOutData, the same rule
                    // CbValveForTheBsuke_CheckedChanged applies on toggle. The handler is attached
                    // after filling.
                    if (!dev.InOutData)
                        InitializeInDev();
                    else if (dev.InOutData)
                        InitializeLog();
                    cbIn.SelectedIndexChanged += new EventHandler(cbIn_SelectedIndexChanged);
                    break;
                // A form edits size, name and background image. A start form also edits login,
                // password, the message flag, the sound path and the two alarm-sound switches.
                case TypeObjScada.FormSystem:
                    form = (ScadaObjForm)data;
                    tbPathImage.Text = form.PathImage;
                    btPath.Visible =
                    tbPathImage.Visible =
                    tbName.Visible =
                    tbSizeY.Visible =
                    tbSizeX.Visible = true;
                    lbName.Visible =
                    lbSize.Visible =
                    lbSizeX.Visible =
                    lbSizeY.Visible =
                    lbPathImage.Visible = true;
                    if (form.StartForm)
                    {
                        cbMessage.Visible =
                        btPathSound.Visible =
                        tbPathSound.Visible =
                        lbPathSound.Visible =
                        lbPass.Visible =
                        lbLogin.Visible =
                        tbLogin.Visible =
                        tbPassword.Visible = true;
                        tbLogin.Text = form.LoginForm;
                        tbPassword.Text = form.PasswordForm;
                        tbPathSound.Text = form.PathSound;
                        cbMessage.Checked = form.Message;

                        //
                        cbOnAllSound = new CheckBox();
                        cbOnAllSound.Size = new Size(this.Size.Width - 20, 23);
                        cbOnAllSound.Name = "cbOnAllSound";
                        cbOnAllSound.Text = "Включить звук тревоги (основной)";
                        pnProp.Controls.Add(cbOnAllSound);
                        cbOnAllSound.Location = new Point(6, this.Size.Height - 81);
                        cbOnAllSound.CheckedChanged += new EventHandler(CbOnAllSound_CheckedChanged);

                        //
                        cbOnLocalSound = new CheckBox();
                        cbOnLocalSound.Size = new Size(this.Size.Width - 20, 23);
                        cbOnLocalSound.Name = "cbOnLocalSound";
                        cbOnLocalSound.Text = "Включить звук тревоги (локальный)";
                        pnProp.Controls.Add(cbOnLocalSound);
                        cbOnLocalSound.Location = new Point(6, this.Size.Height - 106);
                        // Both handlers are attached before the stored values are set, so loading
                        // already applies the lock: AllSound true leaves cbOnLocalSound disabled.
                        cbOnLocalSound.CheckedChanged += new EventHandler(CbOnAllSound_CheckedChanged);

                        cbOnAllSound.Checked = form.AllSound;
                        cbOnLocalSound.Checked = form.LocalSound;

                        //
                        cbMessage.Location = new Point(6, this.Size.Height - 346);
                        lbPass.Location = new Point(6, this.Size.Height - 161);
                        tbPassword.Location = new Point(this.Size.Width - 180, this.Size.Height - 161);
                        lbLogin.Location = new Point(6, this.Size.Height - 191);
                        tbLogin.Location = new Point(this.Size.Width - 180, this.Size.Height - 191);
                    }
                    break;
                // Event logs edit name, size and data source, with sources listed from myIn.
                case TypeObjScada.LogEvent:
                    log = (ScadaLogEvent)data;
                    lbIn.Visible =
                    lbSize.Visible =
                    lbSizeX.Visible =
                    lbSizeY.Visible =
                    cbIn.Visible =
                    lbName.Visible =
                    tbName.Visible =
                    tbSizeX.Visible =
                    tbSizeY.Visible = true;

                    // Loaded from the log object, not from dev, before filling the combo.
                    idInDev = log.IdInDev;
                    InitializeInDev();
                    cbIn.SelectedIndexChanged += new EventHandler(cbIn_SelectedIndexChanged);
                    break;
                // A form button edits size, font size, target form, button/image mode and two
                // image paths.
                case TypeObjScada.BtForm:
                    obj = (ScadaObj)data;
                    lbSizeText.Visible =
                    lbPathForm.Visible =
                    lbName.Visible =
                    lbSize.Visible =
                    lbSizeX.Visible =
                    lbSizeY.Visible = true;
                    tbSizeText.Visible =
                    cbPathForm.Visible =
                    tbName.Visible =
                    tbSizeX.Visible =
                    tbSizeY.Visible = true;
                    // Moves the form selector up 80 pixels from its constructor place: label 234
                    // to 154, combo 249 to 169.
                    lbPathForm.Location = new Point(lbPathForm.Location.X, lbPathForm.Location.Y - 80);
                    cbPathForm.Location = new Point(cbPathForm.Location.X, cbPathForm.Location.Y - 80);
                    //
                    idGoForm = obj.IdGoForm;
                    // Written raw; TextSize clamps it only when Apply reads it back.
                    TextSize = obj.SizeText;
                    cbMessage.Text = "Режим (кнопка/изображение)";
                    cbMessage.Checked = obj.ModeBt;
                    cbMessage.Visible = true;

                    //
                    lbPathSoundGas1 = new Label();
                    lbPathSoundGas1.Size = new Size(189, 13);
                    pnProp.Controls.Add(lbPathSoundGas1);
                    lbPathSoundGas1.Location = new Point(3, 220);
                    lbPathSoundGas1.Text = "Путь к изображению(тревога):";
                    //
                    tbPathSoundGas1 = new TextBox();
                    tbPathSoundGas1.Size = new Size(139, 6);
                    pnProp.Controls.Add(tbPathSoundGas1);
                    tbPathSoundGas1.Location = new Point(6, 235);
                    tbPathSoundGas1.Text = obj.PathImageAlertOn;
                    //
                    btPathGas1 = new Button();
                    btPathGas1.Size = new Size(60, 23);
                    btPathGas1.Text = "Обзор";
                    pnProp.Controls.Add(btPathGas1);
                    btPathGas1.Location = new Point(149, 233);
                    // btPathImage_Click routes clicks by these Names; it is attached here instead
                    // of the sound handler.
                    btPathGas1.Name = "btPathImageAlertOn";
                    btPathGas1.Click += new EventHandler(btPathImage_Click);

                    //
                    lbPathSoundGas2 = new Label();
                    lbPathSoundGas2.Size = new Size(189, 13);
                    pnProp.Controls.Add(lbPathSoundGas2);
                    lbPathSoundGas2.Location = new Point(3, 260);
                    lbPathSoundGas2.Text = "Путь к изображению(норма):";
                    //
                    tbPathSoundGas2 = new TextBox();
                    tbPathSoundGas2.Size = new Size(139, 6);
                    pnProp.Controls.Add(tbPathSoundGas2);
                    tbPathSoundGas2.Location = new Point(6, 275);
                    tbPathSoundGas2.Text = obj.PathImageAlertOff;
                    //
                    btPathGas2 = new Button();
                    btPathGas2.Size = new Size(60, 23);
                    btPathGas2.Text = "Обзор";
                    pnProp.Controls.Add(btPathGas2);
                    btPathGas2.Location = new Point(149, 273);
                    btPathGas2.Name = "btPathImageAlertOff";
                    btPathGas2.Click += new EventHandler(btPathImage_Click);

                    InitializeGoForm();
                    break;
                // Plain text edits only name, size and font size.
                case TypeObjScada.Text:
                    obj = (ScadaObj)data;
                    lbSizeText.Visible =
                    lbName.Visible =
                    lbSize.Visible =
                    lbSizeX.Visible =
                    lbSizeY.Visible =
                    tbSizeText.Visible =
                    tbName.Visible =
                    tbSizeX.Visible =
                    tbSizeY.Visible = true;
                    TextSize = obj.SizeText;
                    break;
                // The server reuses fields: tbAdr holds DevEui, tbSizeText GatewayId, tbPathSound
                // Port and tbPathImage Ip. Apply's server case reads them back in the same
                // pairing.
                case TypeObjScada.LoRaWanServer:
                    dev = (ScadaObjDev)data;

                    tbPassword.Text = dev.Pass;
                    tbLogin.Text = dev.Login;
                    tbAdr.Text = dev.DevEui;
                    tbSizeText.Text = dev.GatewayId;
                    lbPathSound.Text = "Порт:";
                    tbPathSound.Text = dev.Port;
                    lbPathImage.Text = "Ip:";
                    tbPathImage.Text = dev.Ip;
                    cbMessage.Text = "Отображать";
                    // Inverted: a ticked "display" box means LightView false. Apply inverts it
                    // back, so an unchanged box returns the stored value.
                    cbMessage.Checked = !dev.LightView;

                    cbMessage.Visible =
                    lbName.Visible =
                    lbSize.Visible =
                    lbSizeX.Visible =
                    lbSizeY.Visible =
                    lbPass.Visible =
                    lbLogin.Visible =
                    lbPathImage.Visible =
                    lbPathSound.Visible = true;
                    tbName.Visible =
                    tbSizeX.Visible =
                    tbSizeY.Visible =
                    tbPassword.Visible =
                    tbLogin.Visible =
                    tbPathImage.Visible =
                    tbPathSound.Visible = true;

                    //
                    cbMessage.Location = new Point(6, this.Size.Height - 346);
                    lbPass.Location = new Point(6, this.Size.Height - 161);
                    tbPassword.Location = new Point(this.Size.Width - 180, this.Size.Height - 161);
                    lbLogin.Location = new Point(6, this.Size.Height - 191);
                    tbLogin.Location = new Point(this.Size.Width - 180, this.Size.Height - 191);
                    break;
                // LoRa devices show GatewayId in the image box and DevEui in the sound box. They
                // pick a data source in cbIn and a log in cbPathForm.
                case TypeObjScada.LoRaWanCO:
                case TypeObjScada.LoRaWanCH:
                case TypeObjScada.PdeLora:
                    dev = (ScadaObjDev)data;

                    tbAdr.Text = dev.Adr.ToString();

                    lbAdr.Visible =
                    tbAdr.Visible =
                    lbName.Visible =
                    tbName.Visible =
                    lbIn.Visible =
                    cbIn.Visible = true;

                    idInDev = dev.IdInDev;
                    // Loaded before InitializeLogLora so the current log is preselected.
                    idLogLoraDev = dev.IdLogLoraDev;
                    lbPathImage.Text = "GatewayId:";
                    lbPathSound.Text = "DevEui:";
                    tbPathImage.Text = dev.GatewayId;
                    tbPathSound.Text = dev.DevEui;
                    lbPathImage.Visible = lbPathSound.Visible = tbPathImage.Visible = tbPathSound.Visible = true;

                    InitializeInDev();
                    cbIn.SelectedIndexChanged += new EventHandler(cbIn_SelectedIndexChanged);

                    cbPathForm.Visible = lbPathForm.Visible = true;
                    lbPathForm.Text = "Журнал";
                    // Attached before InitializeLogLora runs, so the preselection fires it and
                    // stores the same id again.
                    cbPathForm.SelectedIndexChanged += new EventHandler(CbPathForm_SelectedIndexChanged);
                    // With a height of 377: lbIn at Y 221, cbIn at 241, lbPathForm at 271 and
                    // cbPathForm at 291. The apply button sits 40 below the combo, at Y 331.
                    lbIn.Location = new Point(6, this.Size.Height - 156);
                    cbIn.Location = new Point(6, this.Size.Height - 136);
                    lbPathForm.Location = new Point(3, this.Size.Height - 106);
                    cbPathForm.Location = new Point(6, this.Size.Height - 86);
                    btApply.Location = new Point(btApply.Location.X, cbPathForm.Location.Y + 40);
                    InitializeLogLora();
                    break;
            }
            // общие поля
            tbName.Text = myObj.Name;
            // Written raw; Apply reads them back through the clamped SizeX and SizeY getters.
            SizeX = myObj.Size.Width;
            SizeY = myObj.Size.Height;
        }

        /// <summary>
        /// Attached only for Brv. Ticking switches to signalling mode: cbIn lists logs, the
        /// feedback-address grid and the CO/CH selector appear, and the secondary checkbox becomes
        /// "simplified view". Clearing returns cbIn to data sources and shows the two log-text
        /// boxes again.
        /// </summary>
        private void CbMessage_CheckedChanged(object sender, EventArgs e)
        {
            if (cbMessage.Checked)
            {
                // In signalling mode UserTextOff holds the gas type: "CH" selects index 1 and
                // anything else index 0. Apply writes "CO" or "CH" back from the selection.
                int idxCbIdDev = 0;
                if (dev.UserTextOff == "CH") idxCbIdDev = 1;
                
                // cbIn now indexes myLog, and the third branch of cbIn_SelectedIndexChanged
                // follows that while this box is ticked.
                InitializeLog();

                // Built once; later toggles reuse the bound table and keep edits made in it.
                if(dataGridView.DataSource == null)
                {
                    CreateDtRevers();
                }
                dataGridView.Visible = true;

                tbPathImage.Visible = lbPathImage.Visible = false;
                cbPathForm.Visible = lbPathForm.Visible = true;
                lbPathSound.Visible = tbPathSound.Visible = false;

                // In this mode the checkbox stands for LightView, which Apply's Brv case writes
                // from it.
                cbValveForTheBsuke.Text = "Упрощенный вид";
                cbValveForTheBsuke.Visible = true;
                cbValveForTheBsuke.Checked = dev.LightView;

                // Cleared before adding, so repeated toggles leave exactly two items. Brv gets no
                // index handler on cbPathForm, so this selection touches neither idGoForm nor
                // idLogLoraDev.
                cbPathForm.Items.Clear();
                cbPathForm.Items.Add("CO");
                cbPathForm.Items.Add("CH");

                cbPathForm.SelectedIndex = idxCbIdDev;
            }
            else if(!cbMessage.Checked)
            {
                // Refills cbIn from myIn and preselects by idInDev, which may still hold a log id
                // and then leaves nothing selected.
                InitializeInDev();
                tbPathImage.Visible = lbPathImage.Visible = lbPathSound.Visible = tbPathSound.Visible = true;
                lbPathImage.Text = "Дополнительный текст для журнала (вкл)";
                cbValveForTheBsuke.Visible = false;
                cbPathForm.Visible = lbPathForm.Visible = false;
                // The grid is only hidden, so its rows and edits survive a later re-tick.
                dataGridView.Visible = false;
            }
        }

        // Создание таблицы
        private void CreateDtRevers()
        {
            // Builds a two-column table for Brv: the alarm type and its modbus feedback address.
            // The addresses come from dev.ArrayAdrBrvStr, which must hold at least 12 entries.
            DataTable dt = new DataTable();
            dt.Columns.Add("Тип аварии", typeof(string));

            // Added without a type, so the column holds strings, like the array it is filled from.
            dt.Columns.Add("Адрес (modbus)");
            string[] ArrTypeErros = { "Неисправность", "Взлом", "Клапан закрыт",
                "Порог СН", "Авария 1", "Авария 2", "Авария ТО", "Пожар", "Внешний контакт",
                "Порог СO", "Обрыв клапана", "Нет связи БСУ с  ведомыми" };
            // Row i pairs ArrTypeErros[i] with ArrayAdrBrvStr[i]. Apply relies on this order,
            // reading row i back into element i.
            for (int i = 0; i < 12; i++)
            {
                DataRow dr = dt.NewRow();
                dr["Тип аварии"] = ArrTypeErros[i];
                dr["Адрес (modbus)"] = dev.ArrayAdrBrvStr[i];
                dt.Rows.Add(dr);
                // Marks rows as unchanged, so the table starts with no pending changes.
                dt.AcceptChanges();
            }
            dtRevers = dt;
            dtRevers.AcceptChanges();

            // создаем обертку (DataView) для таблицы
            DataView view = new DataView(dtRevers);
            dataGridView.DataSource = view;
            dataGridView.Columns[0].Width = 120;
            dataGridView.Columns[1].Width = 80;
            // Only the address column is editable. Disabling the new-row line keeps the grid at
            // exactly 12 rows, which Apply's fixed indices 0 to 11 need.
            dataGridView.Columns[0].ReadOnly = true;
            dataGridView.RowHeadersVisible = false;
            dataGridView.AllowUserToAddRows = false;
        }

        // Вводить звук тревоги
        private void CbOnAllSound_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the two alarm-sound switches exclusive by disabling one while the other is
            // ticked. Ticking the main switch disables the local one and clearing it enables it
            // again; the local switch works the same way in reverse.
            if ((sender as CheckBox).Name == "cbOnAllSound" && (sender as CheckBox).Checked)
                cbOnLocalSound.Enabled = false;
            else if ((sender as CheckBox).Name == "cbOnAllSound" && !(sender as CheckBox).Checked)
                cbOnLocalSound.Enabled = true;
            else if ((sender as CheckBox).Name == "cbOnLocalSound" && (sender as CheckBox).Checked)
                cbOnAllSound.Enabled = false;
            else if ((sender as CheckBox).Name == "cbOnLocalSound" && !(sender as CheckBox).Checked)
                cbOnAllSound.Enabled = true;
        }

        /// <summary>
        /// Attached only for the SzCo group. When ticked (autonomous), cbIn lists logs from myLog;
        /// when cleared, it lists data sources from myIn. cbIn_SelectedIndexChanged reads the same
        /// checkbox, so its lookups follow the swap.
        /// </summary>
        private void CbValveForTheBsuke_CheckedChanged(object sender, EventArgs e)
        {
            if (cbValveForTheBsuke.Checked)
                InitializeLog();
            else if (!cbValveForTheBsuke.Checked)
                InitializeInDev();
        }

        /// <summary>
        /// Применить
        /// </summary>
        public void Apply()
        {
            // Copies the controls back into the object Build chose, using the same type switch.
            // Address text goes through byte.Parse, so it must be 0 to 255: "300" throws
            // OverflowException and "12a" FormatException. Assignments run in order, so properties
            // set before a failing parse keep their new values. The matching reference must be
            // non-null, which btApply_Click checks.
            switch (myObj.TypeDevice)
            {
                case TypeObjScada.Bur:
                    // For Bur the parse comes first, so a bad address changes nothing.
                    dev.Adr = byte.Parse(tbAdr.Text);
                    dev.Name = tbName.Text;
                    break;
                case TypeObjScada.BsuKe:
                    dev.Adr = byte.Parse(tbAdr.Text);
                    dev.Name = tbName.Text;
                    dev.LightView = cbMessage.Checked;
                    // These controls exist because Build's BsuKe branch created them.
                    dev.Sound = cbSound.Checked;
                    dev.PathFire = tbPathSoundFire.Text;
                    dev.PathBreak = tbPathSoundBreak.Text;
                    dev.PathAlert1BsuKe = tbPathSoundAlert1BsuKe.Text;
                    dev.PathAlert2BsuKe = tbPathSoundAlert2BsuKe.Text;
                    dev.PathValve = tbPathSoundValve.Text;
                    dev.PathIn = tbPathSoundIn.Text;
                    break;
                case TypeObjScada.Valve:
                    dev.Adr = byte.Parse(tbAdr.Text);
                    dev.Name = tbName.Text;
                    // The id comes from whichever list the attached handler used, myIn or myInDev.
                    dev.IdInDev = idInDev;
                    dev.ValveForTheBsuke = cbValveForTheBsuke.Checked;
                    dev.LightView = cbMessage.Checked;
                    break;
                case TypeObjScada.SzCoParams:
                case TypeObjScada.SzChParams:
                    dev.Adr = byte.Parse(tbAdr.Text);
                    dev.Name = tbName.Text;
                    dev.IdInDev = idInDev;
                    dev.LightView = cbMessage.Checked;
                    dev.InOutData = cbValveForTheBsuke.Checked;
                    break;
                case TypeObjScada.SzCo:
                case TypeObjScada.SzCh:
                case TypeObjScada.GasSzCo:
                case TypeObjScada.GasSzCh:
                case TypeObjScada.Pde:
                case TypeObjScada.BsuE:
                case TypeObjScada.Bs:
                    dev.Adr = byte.Parse(tbAdr.Text);
                    dev.Name = tbName.Text;
                    // idInDev holds a log id when the autonomous box was ticked, because cbIn then
                    // lists myLog.
                    dev.IdInDev = idInDev;
                    dev.LightView = cbMessage.Checked;
                    dev.InOutData = cbValveForTheBsuke.Checked;// InOutData это не ошибка
                    dev.Sound = cbSound.Checked;
                    dev.PathFire = tbPathSoundFire.Text;
                    dev.PathGas1 = tbPathSoundGas1.Text;
                    dev.PathGas2 = tbPathSoundGas2.Text;
                    dev.PathValve = tbPathSoundValve.Text;
                    dev.PathIn = tbPathSoundIn.Text;
                    break;
                case TypeObjScada.Brv:

                    // Brv saves a different set of fields per mode and writes a fixed size per
                    // mode: 150 by 102 normally, 114 by 166 in signalling mode. Both paths set
                    // InOutData and IdInDev before parsing the address, so a bad address still
                    // leaves those two changed.
                    if(!cbMessage.Checked)
                    {
                        dev.InOutData = cbMessage.Checked;
                        dev.IdInDev = idInDev;
                        dev.Adr = byte.Parse(tbAdr.Text);
                        dev.Name = tbName.Text;
                        dev.UserTextOn = tbPathImage.Text;
                        dev.UserTextOff = tbPathSound.Text;
                        dev.Size = new Size(150, 102);
                    }
                    else if(cbMessage.Checked)
                    {
                        dev.LightView = cbValveForTheBsuke.Checked;
                        dev.InOutData = cbMessage.Checked;
                        dev.IdInDev = idInDev;
                        dev.Adr = byte.Parse(tbAdr.Text);
                        dev.Name = tbName.Text;
                        // Reads the address column row by row into the same array slots
                        // CreateDtRevers filled from. The grid exists here, because ticking the
                        // signalling box builds it.
                        dev.ArrayAdrBrvStr[0] = this.dataGridView.Rows[0].Cells[1].Value.ToString();
                        dev.ArrayAdrBrvStr[1] = this.dataGridView.Rows[1].Cells[1].Value.ToString();
                        dev.ArrayAdrBrvStr[2] = this.dataGridView.Rows[2].Cells[1].Value.ToString();
                        dev.ArrayAdrBrvStr[3] = this.dataGridView.Rows[3].Cells[1].Value.ToString();
                        dev.ArrayAdrBrvStr[4] = this.dataGridView.Rows[4].Cells[1].Value.ToString();
                        dev.ArrayAdrBrvStr[5] = this.dataGridView.Rows[5].Cells[1].Value.ToString();
                        dev.ArrayAdrBrvStr[6] = this.dataGridView.Rows[6].Cells[1].Value.ToString();
                        dev.ArrayAdrBrvStr[7] = this.dataGridView.Rows[7].Cells[1].Value.ToString();
                        dev.ArrayAdrBrvStr[8] = this.dataGridView.Rows[8].Cells[1].Value.ToString();
                        dev.ArrayAdrBrvStr[9] = this.dataGridView.Rows[9].Cells[1].Value.ToString();
                        dev.ArrayAdrBrvStr[10] = this.dataGridView.Rows[10].Cells[1].Value.ToString();
                        dev.ArrayAdrBrvStr[11] = this.dataGridView.Rows[11].Cells[1].Value.ToString();
                        dev.Size = new Size(114, 166);
                        
                        // Index 1 stores "CH" and index 0 stores "CO"; with nothing selected,
                        // UserTextOff keeps its value.
                        if (cbPathForm.SelectedIndex == 1)
                            dev.UserTextOff = "CH";
                        else if (cbPathForm.SelectedIndex == 0)
                            dev.UserTextOff = "CO";
                    }
                    break;
                case TypeObjScada.FireSensor:
                    dev.Adr = byte.Parse(tbAdr.Text);
                    dev.Name = tbName.Text;
                    dev.IdInDev = idInDev;
                    dev.LightView = cbMessage.Checked;
                    dev.InOutData = cbValveForTheBsuke.Checked;// InOutData это не ошибка
                    break;
                case TypeObjScada.FormSystem:
                    // Sizes go through the clamped getters: boxes reading "5" and "10" give a 10
                    // by 23 form.
                    form.Size = new Size(SizeX, SizeY);
                    form.Name = tbName.Text;
                    form.PathImage = tbPathImage.Text;
                    // The start-form controls, including the runtime sound checkboxes, are created
                    // only in this case, so they are read under the same check Build used.
                    if (form.StartForm)
                    {
                        form.LoginForm = tbLogin.Text;
                        form.PasswordForm = tbPassword.Text;
                        form.Message = cbMessage.Checked;
                        form.PathSound = tbPathSound.Text;
                        form.LocalSound = cbOnLocalSound.Checked;
                        form.AllSound = cbOnAllSound.Checked;
                    }
                    break;
                case TypeObjScada.LogEvent:
                    // Same clamping as for forms; the source id comes from cbIn, which lists myIn
                    // for logs.
                    log.Size = new Size(SizeX, SizeY);
                    log.Name = tbName.Text;
                    log.IdInDev = idInDev;
                    break;
                case TypeObjScada.BtForm:
                    obj.Size = new Size(SizeX, SizeY);
                    obj.Name = tbName.Text;
                    obj.IdGoForm = idGoForm;
                    // Clamped to 6..40 on the way out.
                    obj.SizeText = TextSize;
                    obj.ModeBt = cbMessage.Checked;
                    // The image paths are read from the reused Gas1 and Gas2 boxes.
                    obj.PathImageAlertOn = tbPathSoundGas1.Text;
                    obj.PathImageAlertOff = tbPathSoundGas2.Text;
                    break;
                case TypeObjScada.Text:
                    obj.Size = new Size(SizeX, SizeY);
                    obj.Name = tbName.Text;
                    obj.SizeText = TextSize;
                    break;
                case TypeObjScada.LoRaWanServer:
                    // Reads the reused boxes with the pairing Build wrote them in; tbAdr text is
                    // kept as a string here, not parsed.
                    dev.DevEui = tbAdr.Text;
                    dev.Size = new Size(SizeX, SizeY);
                    dev.Name = tbName.Text;
                    dev.Pass = tbPassword.Text;
                    dev.Login = tbLogin.Text;
                    dev.GatewayId = tbSizeText.Text;
                    dev.Ip = tbPathImage.Text;
                    dev.Port = tbPathSound.Text;
                    // Inverted back from the "display" checkbox.
                    dev.LightView = !cbMessage.Checked;
                    break;
                case TypeObjScada.LoRaWanCO:
                case TypeObjScada.LoRaWanCH:
                case TypeObjScada.PdeLora:
                    // The address is parsed first, before the chosen log id and the GatewayId and
                    // DevEui boxes are stored.
                    dev.Adr = byte.Parse(tbAdr.Text);
                    dev.Name = tbName.Text;
                    dev.IdInDev = idInDev;
                    dev.IdLogLoraDev = idLogLoraDev;
                    dev.LightView = cbMessage.Checked;
                    dev.DevEui = tbPathSound.Text;
                    dev.GatewayId = tbPathImage.Text;
                    break;
            }
        }

        /// <summary>
        /// Уведомление о том, что свойства применены
        /// </summary>
        protected void OnApplied()
        {
            // Applied starts as an empty lambda, so it can be invoked without a null check.
            // Handlers added to it run after Apply has written the object.
            Applied(this, EventArgs.Empty);
        }


        /*******************************************************************************************
         * Индивидуальные обработчики событий
         *******************************************************************************************/

        // применить изменения
        private void btApply_Click(object sender, EventArgs e)
        {
            // The try covers parse and null errors from Apply. Any exception is shown in a message
            // box and Applied is not raised, so listeners see only completed applies. Before
            // Build, myObj is null and the switch throws into the same handler.
            try
            {
                switch (myObj.TypeDevice)
                {
                    case TypeObjScada.BsuKe:
                    case TypeObjScada.SzCo:
                    case TypeObjScada.SzCh:
                    case TypeObjScada.SzCoParams:
                    case TypeObjScada.SzChParams:
                    case TypeObjScada.Valve:
                    case TypeObjScada.Bur:
                    case TypeObjScada.FireSensor:
                    case TypeObjScada.GasSzCo:
                    case TypeObjScada.GasSzCh:
                    case TypeObjScada.Pde:
                    case TypeObjScada.BsuE:
                    case TypeObjScada.Bs:
                    case TypeObjScada.Brv:
                    case TypeObjScada.LoRaWanCH:
                    case TypeObjScada.LoRaWanCO:
                    case TypeObjScada.LoRaWanServer:
                    case TypeObjScada.PdeLora:
                        // Every device type stores its object in dev, so one null check covers
                        // this group.
                        if (dev != null)
                        {
                            Apply();
                            OnApplied();
                        }
                        else
                            MessageService.ShowError("Отсутствует ссылка на объект");
                        break;
                    // Forms, logs and button/text objects are held in form, log and obj; each case
                    // checks the one Build set for it.
                    case TypeObjScada.FormSystem:
                        if (form != null)
                        {
                            Apply();
                            OnApplied();
                        }
                        else
                            MessageService.ShowError("Отсутствует ссылка на объект");
                        break;
                    case TypeObjScada.LogEvent:
                        if (log != null)
                        {
                            Apply();
                            OnApplied();
                        }
                        else
                            MessageService.ShowError("Отсутствует ссылка на объект");
                        break;
                    case TypeObjScada.BtForm:
                    case TypeObjScada.Text:
                        if (obj != null)
                        {
                            Apply();
                            OnApplied();
                        }
                        else
                            MessageService.ShowError("Отсутствует ссылка на объект");
                        break;
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Stays null because the setup code below creates no container, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// base.Dispose also disposes the child controls, including those Build adds to pnProp at
        /// runtime.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the fixed controls, hiding all of them except the apply button and the root
        /// panel, so Build decides per type what appears. The apply button is anchored bottom-right
        /// and the panel to all sides with scrolling. The grid starts hidden at 6, 118 until Brv
        /// signalling mode shows it.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbAdr = new System.Windows.Forms.TextBox();
            this.lbAdr = new System.Windows.Forms.Label();
            this.btApply = new System.Windows.Forms.Button();
            this.lbSize = new System.Windows.Forms.Label();
            this.tbSizeX = new System.Windows.Forms.TextBox();
            this.tbSizeY = new System.Windows.Forms.TextBox();
            this.lbSizeX = new System.Windows.Forms.Label();
            this.lbSizeY = new System.Windows.Forms.Label();
            this.lbName = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lbPathImage = new System.Windows.Forms.Label();
            this.tbPathImage = new System.Windows.Forms.TextBox();
            this.cbIn = new System.Windows.Forms.ComboBox();
            this.lbIn = new System.Windows.Forms.Label();
            this.lbPathForm = new System.Windows.Forms.Label();
            this.cbPathForm = new System.Windows.Forms.ComboBox();
            this.btPath = new System.Windows.Forms.Button();
            this.tbLogin = new System.Windows.Forms.TextBox();
            this.lbLogin = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.lbPass = new System.Windows.Forms.Label();
            this.cbMessage = new System.Windows.Forms.CheckBox();
            this.btPathSound = new System.Windows.Forms.Button();
            this.tbPathSound = new System.Windows.Forms.TextBox();
            this.lbPathSound = new System.Windows.Forms.Label();
            this.lbSizeText = new System.Windows.Forms.Label();
            this.tbSizeText = new System.Windows.Forms.TextBox();
            this.cbValveForTheBsuke = new System.Windows.Forms.CheckBox();
            this.pnProp = new System.Windows.Forms.Panel();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.pnProp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // tbAdr
            // 
            this.tbAdr.Location = new System.Drawing.Point(90, 6);
            this.tbAdr.Name = "tbAdr";
            this.tbAdr.Size = new System.Drawing.Size(122, 20);
            this.tbAdr.TabIndex = 0;
            this.tbAdr.Visible = false;
            // 
            // lbAdr
            // 
            this.lbAdr.AutoSize = true;
            this.lbAdr.Location = new System.Drawing.Point(3, 10);
            this.lbAdr.Name = "lbAdr";
            this.lbAdr.Size = new System.Drawing.Size(87, 13);
            this.lbAdr.TabIndex = 1;
            this.lbAdr.Text = "Адрес (modbus):";
            this.lbAdr.Visible = false;
            // 
            // btApply
            // 
            this.btApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btApply.Location = new System.Drawing.Point(137, 351);
            this.btApply.Name = "btApply";
            this.btApply.Size = new System.Drawing.Size(74, 23);
            this.btApply.TabIndex = 2;
            this.btApply.Text = "Применить";
            this.btApply.UseVisualStyleBackColor = true;
            // 
            // lbSize
            // 
            this.lbSize.AutoSize = true;
            this.lbSize.Location = new System.Drawing.Point(3, 34);
            this.lbSize.Name = "lbSize";
            this.lbSize.Size = new System.Drawing.Size(46, 13);
            this.lbSize.TabIndex = 1;
            this.lbSize.Text = "Размер";
            this.lbSize.Visible = false;
            // 
            // tbSizeX
            // 
            this.tbSizeX.Location = new System.Drawing.Point(72, 30);
            this.tbSizeX.Name = "tbSizeX";
            this.tbSizeX.Size = new System.Drawing.Size(45, 20);
            this.tbSizeX.TabIndex = 0;
            this.tbSizeX.Visible = false;
            // 
            // tbSizeY
            // 
            this.tbSizeY.Location = new System.Drawing.Point(147, 30);
            this.tbSizeY.Name = "tbSizeY";
            this.tbSizeY.Size = new System.Drawing.Size(45, 20);
            this.tbSizeY.TabIndex = 0;
            this.tbSizeY.Visible = false;
            // 
            // lbSizeX
            // 
            this.lbSizeX.AutoSize = true;
            this.lbSizeX.Location = new System.Drawing.Point(54, 34);
            this.lbSizeX.Name = "lbSizeX";
            this.lbSizeX.Size = new System.Drawing.Size(17, 13);
            this.lbSizeX.TabIndex = 1;
            this.lbSizeX.Text = "X:";
            this.lbSizeX.Visible = false;
            // 
            // lbSizeY
            // 
            this.lbSizeY.AutoSize = true;
            this.lbSizeY.Location = new System.Drawing.Point(129, 34);
            this.lbSizeY.Name = "lbSizeY";
            this.lbSizeY.Size = new System.Drawing.Size(17, 13);
            this.lbSizeY.TabIndex = 1;
            this.lbSizeY.Text = "Y:";
            this.lbSizeY.Visible = false;
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.Location = new System.Drawing.Point(3, 79);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(86, 13);
            this.lbName.TabIndex = 1;
            this.lbName.Text = "Наименование:";
            this.lbName.Visible = false;
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(6, 94);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(206, 20);
            this.tbName.TabIndex = 0;
            this.tbName.Visible = false;
            // 
            // lbPathImage
            // 
            this.lbPathImage.AutoSize = true;
            this.lbPathImage.Location = new System.Drawing.Point(3, 118);
            this.lbPathImage.Name = "lbPathImage";
            this.lbPathImage.Size = new System.Drawing.Size(116, 13);
            this.lbPathImage.TabIndex = 3;
            this.lbPathImage.Text = "Путь к изображению:";
            this.lbPathImage.Visible = false;
            // 
            // tbPathImage
            // 
            this.tbPathImage.Location = new System.Drawing.Point(6, 133);
            this.tbPathImage.Name = "tbPathImage";
            this.tbPathImage.Size = new System.Drawing.Size(139, 20);
            this.tbPathImage.TabIndex = 4;
            this.tbPathImage.Visible = false;
            // 
            // cbIn
            // 
            this.cbIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIn.FormattingEnabled = true;
            this.cbIn.Location = new System.Drawing.Point(6, 208);
            this.cbIn.Name = "cbIn";
            this.cbIn.Size = new System.Drawing.Size(206, 21);
            this.cbIn.TabIndex = 5;
            this.cbIn.Visible = false;
            // 
            // lbIn
            // 
            this.lbIn.AutoSize = true;
            this.lbIn.Location = new System.Drawing.Point(3, 192);
            this.lbIn.Name = "lbIn";
            this.lbIn.Size = new System.Drawing.Size(98, 13);
            this.lbIn.TabIndex = 6;
            this.lbIn.Text = "Источник данных:";
            this.lbIn.Visible = false;
            // 
            // lbPathForm
            // 
            this.lbPathForm.AutoSize = true;
            this.lbPathForm.Location = new System.Drawing.Point(3, 234);
            this.lbPathForm.Name = "lbPathForm";
            this.lbPathForm.Size = new System.Drawing.Size(100, 13);
            this.lbPathForm.TabIndex = 8;
            this.lbPathForm.Text = "Ссылка на форму:";
            this.lbPathForm.Visible = false;
            // 
            // cbPathForm
            // 
            this.cbPathForm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPathForm.FormattingEnabled = true;
            this.cbPathForm.Location = new System.Drawing.Point(6, 249);
            this.cbPathForm.Name = "cbPathForm";
            this.cbPathForm.Size = new System.Drawing.Size(206, 21);
            this.cbPathForm.TabIndex = 7;
            this.cbPathForm.Visible = false;
            // 
            // btPath
            // 
            this.btPath.Location = new System.Drawing.Point(148, 131);
            this.btPath.Name = "btPath";
            this.btPath.Size = new System.Drawing.Size(60, 23);
            this.btPath.TabIndex = 9;
            this.btPath.Text = "Обзор";
            this.btPath.UseVisualStyleBackColor = true;
            this.btPath.Visible = false;
            // 
            // tbLogin
            // 
            this.tbLogin.Location = new System.Drawing.Point(72, 278);
            this.tbLogin.Name = "tbLogin";
            this.tbLogin.Size = new System.Drawing.Size(139, 20);
            this.tbLogin.TabIndex = 10;
            this.tbLogin.Visible = false;
            // 
            // lbLogin
            // 
            this.lbLogin.AutoSize = true;
            this.lbLogin.Location = new System.Drawing.Point(3, 282);
            this.lbLogin.Name = "lbLogin";
            this.lbLogin.Size = new System.Drawing.Size(32, 13);
            this.lbLogin.TabIndex = 11;
            this.lbLogin.Text = "login:";
            this.lbLogin.Visible = false;
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(72, 304);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Size = new System.Drawing.Size(139, 20);
            this.tbPassword.TabIndex = 12;
            this.tbPassword.Visible = false;
            // 
            // lbPass
            // 
            this.lbPass.AutoSize = true;
            this.lbPass.Location = new System.Drawing.Point(3, 308);
            this.lbPass.Name = "lbPass";
            this.lbPass.Size = new System.Drawing.Size(55, 13);
            this.lbPass.TabIndex = 13;
            this.lbPass.Text = "password:";
            this.lbPass.Visible = false;
            // 
            // cbMessage
            // 
            this.cbMessage.AutoSize = true;
            this.cbMessage.Location = new System.Drawing.Point(6, 331);
            this.cbMessage.Name = "cbMessage";
            this.cbMessage.Size = new System.Drawing.Size(172, 17);
            this.cbMessage.TabIndex = 14;
            this.cbMessage.Text = "Выводить сообщения в окнe";
            this.cbMessage.UseVisualStyleBackColor = true;
            this.cbMessage.Visible = false;
            // 
            // btPathSound
            // 
            this.btPathSound.Location = new System.Drawing.Point(149, 168);
            this.btPathSound.Name = "btPathSound";
            this.btPathSound.Size = new System.Drawing.Size(60, 23);
            this.btPathSound.TabIndex = 17;
            this.btPathSound.Text = "Обзор";
            this.btPathSound.UseVisualStyleBackColor = true;
            this.btPathSound.Visible = false;
            // 
            // tbPathSound
            // 
            this.tbPathSound.Location = new System.Drawing.Point(7, 170);
            this.tbPathSound.Name = "tbPathSound";
            this.tbPathSound.Size = new System.Drawing.Size(139, 20);
            this.tbPathSound.TabIndex = 16;
            this.tbPathSound.Visible = false;
            // 
            // lbPathSound
            // 
            this.lbPathSound.AutoSize = true;
            this.lbPathSound.Location = new System.Drawing.Point(4, 155);
            this.lbPathSound.Name = "lbPathSound";
            this.lbPathSound.Size = new System.Drawing.Size(134, 13);
            this.lbPathSound.TabIndex = 15;
            this.lbPathSound.Text = "Путь к звуковому файлу:";
            this.lbPathSound.Visible = false;
            // 
            // lbSizeText
            // 
            this.lbSizeText.AutoSize = true;
            this.lbSizeText.Location = new System.Drawing.Point(3, 58);
            this.lbSizeText.Name = "lbSizeText";
            this.lbSizeText.Size = new System.Drawing.Size(91, 13);
            this.lbSizeText.TabIndex = 18;
            this.lbSizeText.Text = "Размер шрифта:";
            this.lbSizeText.Visible = false;
            // 
            // tbSizeText
            // 
            this.tbSizeText.Location = new System.Drawing.Point(112, 55);
            this.tbSizeText.Name = "tbSizeText";
            this.tbSizeText.Size = new System.Drawing.Size(100, 20);
            this.tbSizeText.TabIndex = 0;
            this.tbSizeText.Visible = false;
            // 
            // cbValveForTheBsuke
            // 
            this.cbValveForTheBsuke.AutoSize = true;
            this.cbValveForTheBsuke.Location = new System.Drawing.Point(6, 354);
            this.cbValveForTheBsuke.Name = "cbValveForTheBsuke";
            this.cbValveForTheBsuke.Size = new System.Drawing.Size(105, 17);
            this.cbValveForTheBsuke.TabIndex = 19;
            this.cbValveForTheBsuke.Text = "Клапан БСУ-КЕ";
            this.cbValveForTheBsuke.UseVisualStyleBackColor = true;
            this.cbValveForTheBsuke.Visible = false;
            // 
            // pnProp
            // 
            this.pnProp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnProp.AutoScroll = true;
            this.pnProp.Controls.Add(this.dataGridView);
            this.pnProp.Controls.Add(this.lbAdr);
            this.pnProp.Controls.Add(this.btApply);
            this.pnProp.Controls.Add(this.cbValveForTheBsuke);
            this.pnProp.Controls.Add(this.tbAdr);
            this.pnProp.Controls.Add(this.lbSizeText);
            this.pnProp.Controls.Add(this.tbSizeText);
            this.pnProp.Controls.Add(this.btPathSound);
            this.pnProp.Controls.Add(this.tbName);
            this.pnProp.Controls.Add(this.tbPathSound);
            this.pnProp.Controls.Add(this.tbSizeX);
            this.pnProp.Controls.Add(this.lbPathSound);
            this.pnProp.Controls.Add(this.tbSizeY);
            this.pnProp.Controls.Add(this.cbMessage);
            this.pnProp.Controls.Add(this.lbSize);
            this.pnProp.Controls.Add(this.lbPass);
            this.pnProp.Controls.Add(this.lbName);
            this.pnProp.Controls.Add(this.tbPassword);
            this.pnProp.Controls.Add(this.lbSizeX);
            this.pnProp.Controls.Add(this.lbLogin);
            this.pnProp.Controls.Add(this.lbSizeY);
            this.pnProp.Controls.Add(this.tbLogin);
            this.pnProp.Controls.Add(this.lbPathImage);
            this.pnProp.Controls.Add(this.btPath);
            this.pnProp.Controls.Add(this.tbPathImage);
            this.pnProp.Controls.Add(this.lbPathForm);
            this.pnProp.Controls.Add(this.cbIn);
            this.pnProp.Controls.Add(this.cbPathForm);
            this.pnProp.Controls.Add(this.lbIn);
            this.pnProp.Location = new System.Drawing.Point(0, 0);
            this.pnProp.Name = "pnProp";
            this.pnProp.Size = new System.Drawing.Size(238, 377);
            this.pnProp.TabIndex = 20;
            // 
            // dataGridView
            // 
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Location = new System.Drawing.Point(6, 118);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.Size = new System.Drawing.Size(220, 87);
            this.dataGridView.TabIndex = 20;
            this.dataGridView.Visible = false;
            // 
            // pnProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnProp);
            this.Name = "pnProperties";
            this.Size = new System.Drawing.Size(238, 377);
            this.pnProp.ResumeLayout(false);
            this.pnProp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
