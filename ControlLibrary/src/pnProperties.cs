/*
 * A WinForms property panel that edits one SCADA object at a time. Build receives the object and a
 * lookup of source and form names with their ids, reads its TypeDevice, casts it to the device,
 * form, log or general record, then shows and fills only the controls that type uses. The user
 * edits the fields, may pick files or list entries, and presses the apply button; its handler
 * checks the typed reference Build stored, calls Apply to copy the fields back into that same
 * record, then raises Applied. Build must run before Apply or the apply button, since both read
 * myObj and the typed reference it set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ClassTestApp;

namespace ControlLibrary
{
    public partial class pnProperties : UserControl
    {
        /// <summary>
        /// Set by Build to the object passed in; its TypeDevice selects the branch in Build, Apply
        /// and btApply_Click, and its Name and Size seed the common fields.
        /// </summary>
        private IScadaObj myObj = null;//запись об общем объекте
        #region FB
        /// <summary>
        /// Set by Build for the device types only; Apply writes into it, and btApply_Click checks
        /// it for null before applying those types.
        /// </summary>
        private ScadaObjDev myDev = null;//запись об устройстве
        /// <summary>
        /// Id of the form chosen in cbPathForm for BtForm; Build seeds it from obj.IdGoForm, and
        /// Apply writes it back unchanged if no list entry matched.
        /// </summary>
        private Guid idGoForm = Guid.Empty;//ссылка на форму связанного объекта(для кнопки пуска формы)
        /// <summary>
        /// Id of the source chosen in cbIn; Build seeds it from the record's IdInDev, and the combo
        /// box handler replaces it on each selection.
        /// </summary>
        private Guid idInDev = Guid.Empty;//данные запроса(val)
        #endregion

        #region LogSys
        /// <summary>
        /// Set by Build only for LogEvent; Apply writes size, name and source id into it.
        /// </summary>
        private ScadaLogEvent myLog = null;
        #endregion 

        /// <summary>
        /// Set by Build only for FormSystem; its StartForm flag decides whether login, password,
        /// sound path and message flag are shown and saved.
        /// </summary>
        private ScadaObjForm myForm = null;//запись об форме объекта
        /// <summary>
        /// Backing field for obj, assigned by Build only for BtForm and Text.
        /// </summary>
        private ScadaObj myCommonObj = null;
        /// <summary>
        /// The edited records are readable from outside, but the private setters mean only this
        /// class assigns them, so a caller can read the changes after Applied fires.
        /// </summary>
        public ScadaObj obj
        {
            get
            {
                return this.myCommonObj;
            }
            private set
            {
                this.myCommonObj = value;
            }
        }
        public ScadaObjDev dev
        {
            get
            {
                return this.myDev;
            }
            private set
            {
                this.myDev = value;
            }
        }
        public ScadaLogEvent log
        {
            get
            {
                return this.myLog;
            }
            private set
            {
                this.myLog = value;
            }
        }
        public ScadaObjForm form
        {
            get
            {
                return this.myForm;
            }
            private set
            {
                this.myForm = value;
            }
        }

        /// <summary>
        /// The setter stores the number as given, and the lower bound applies only on read. A width
        /// of 4 therefore shows as 4 but is saved as 10, while 120 is saved as 120.
        /// </summary>
        int SizeX //размер по х
        {
            get
            {
                // int.Parse throws FormatException on empty or non-numeric text; during Apply this
                // reaches the catch in btApply_Click, which shows the message.
                int a = int.Parse(tbSizeX.Text);
                if (a < 10)//минимальный размер(10)
                {
                    a = 10;
                }
                return a;
            }
            set
            {
                tbSizeX.Text = value.ToString();
            }
        }
        /// <summary>
        /// Same rule as SizeX with a lower bound of 23: text "15" reads as 23 and "40" reads as 40.
        /// </summary>
        int SizeY //размер по у
        {
            get
            {
                int a = int.Parse(tbSizeY.Text);
                if (a < 23)//минимальный размер(23)
                {
                    a = 23;
                }
                return a;
            }
            set
            {
                tbSizeY.Text = value.ToString();
            }
        }
        /// <summary>
        /// Clamped on read to 6..40: "3" gives 6, "55" gives 40 and "12" stays 12. The setter
        /// writes the stored value without clamping, and non-integer text throws as in SizeX.
        /// </summary>
        int TextSize //размер шрифта
        {
            get
            {
                int a = int.Parse(tbSizeText.Text);
                if (a < 6)//минимальный размер(6)
                {
                    a = 6;
                }
                else if (a > 40)//максимальный
                {
                    a = 40;
                }
                return a;
            }
            set
            {
                tbSizeText.Text = value.ToString();
            }
        }
        #region событие
        /// <summary>
        /// Делегат для создания
        /// </summary>
        public EventHandler Applied = delegate { };//событие вызывается при подтверждении
        /// <summary>
        /// Released in Dispose; InitializeComponent never assigns it, so it stays null here.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds Adr for the device types and DevEui for LoRaWanServer.
        /// </summary>
        private TextBox tbAdr;
        private Label lbAdr;
        private Button btApply;
        private Label lbSize;
        private TextBox tbSizeX;
        private TextBox tbSizeY;
        private Label lbSizeX;
        private Label lbSizeY;
        private Label lbName;
        private TextBox tbName;
        private Label lbPathImage;
        /// <summary>
        /// Holds PathImage for FormSystem, UserTextOn for Brv and Ip for LoRaWanServer; Build
        /// changes lbPathImage's caption to match.
        /// </summary>
        private TextBox tbPathImage;
        private ComboBox cbIn;
        private Label lbIn;
        private Label lbPathForm;
        private ComboBox cbPathForm;
        private Button btPath;
        private TextBox tbLogin;
        private Label lbLogin;
        private TextBox tbPassword;
        private Label lbPass;
        /// <summary>
        /// Holds the Message flag for the start form and LightView for the device types where Build
        /// shows it under a new caption.
        /// </summary>
        private CheckBox cbMessage;
        private Button btPathSound;
        /// <summary>
        /// Holds PathSound for the start form, UserTextOff for Brv and Port for LoRaWanServer.
        /// </summary>
        private TextBox tbPathSound;
        private Label lbPathSound;
        private Label lbSizeText;
        /// <summary>
        /// Holds the font size for BtForm and Text and GatewayId for LoRaWanServer; only the first
        /// two go through the TextSize clamp.
        /// </summary>
        private TextBox tbSizeText;
        /// <summary>
        /// Shown and saved only for Valve.
        /// </summary>
        private CheckBox cbValveForTheBsuke;
        /// <summary>
        /// Called only from btApply_Click after Apply returns without throwing. Applied starts as
        /// an empty delegate, so invoking it with no subscribers does not throw.
        /// </summary>
        protected void OnApplied()
        {
            Applied(this, EventArgs.Empty);
        }
        #endregion

        public pnProperties()
        {
            InitializeComponent();
            // The button handlers are attached once here; the combo box handlers are attached
            // later, in InitializeInDev and InitializeGoForm.
            btApply.Click += btApply_Click;
            btPath.Click += btPath_Click;
            btPathSound.Click += btPathSound_Click;
        }
        /// <summary>
        /// tbPathSound changes only when the dialog returns OK, so Cancel keeps whatever text was
        /// typed.
        /// </summary>
        void btPathSound_Click(object sender, EventArgs e)
        {
            OpenFileDialog a = new OpenFileDialog();
            a.Filter = "Файл звука|*.wav;*.mp3";
            if (a.ShowDialog() == DialogResult.OK)
            {
                tbPathSound.Text = a.FileName;
            }
        }
        /// <summary>
        /// The filter allows only .jpg files; as with the sound path, only OK replaces tbPathImage.
        /// </summary>
        void btPath_Click(object sender, EventArgs e)
        {
            OpenFileDialog a = new OpenFileDialog();
            a.Filter = "Файл изображения|*.jpg";
            if (a.ShowDialog() == DialogResult.OK)
            {
                tbPathImage.Text = a.FileName;
            }
        }

        /// <summary>
        /// получение списка наименования источников и ссылок на источники
        /// </summary>
        InDevAndForm myIn;
        /// <summary>
        /// Reads NameInDev and IdInDev from myIn as parallel lists: entry i shows NameInDev[i] and
        /// stands for IdInDev[i]. idInDev must hold the stored id before this call so the loop can
        /// preselect it; if nothing matches, SelectedIndex stays -1 and idInDev keeps the stored
        /// id.
        /// </summary>
        private void InitializeInDev()
        {
            if (myIn.IdInDev != null)
            {
                cbIn.Items.AddRange(myIn.NameInDev.ToArray());
                for (int i = 0; i < myIn.IdInDev.Count; i++)
                {
                    // If the id appears more than once, the last match ends up selected.
                    if (myIn.IdInDev[i] == idInDev)
                        cbIn.SelectedIndex = i;
                }
            }
            // Subscribed after the initial selection, so setting SelectedIndex in the loop does
            // not run the handler.
            cbIn.SelectedIndexChanged += cbIn_SelectedIndexChanged;
        }
        void cbIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            // -1 means no entry is selected; the guard keeps idInDev instead of indexing the list
            // with -1.
            if (cbIn.SelectedIndex != -1)
                idInDev = myIn.IdInDev[cbIn.SelectedIndex];
        }

        /// <summary>
        /// получение и иницилизация combobox имен форм и ссылки на форму
        /// </summary>
        private void InitializeGoForm()
        {
            // Same pattern as InitializeInDev for the form list: names and ids are matched by
            // index, idGoForm must already hold the stored id, and the handler is attached only
            // after the initial selection.
            if (myIn.IdGoForm != null)
            {
                cbPathForm.Items.AddRange(myIn.NameGoForm.ToArray());
                for (int i = 0; i < myIn.IdGoForm.Count; i++)
                {
                    if (myIn.IdGoForm[i] == idGoForm)
                        cbPathForm.SelectedIndex = i;
                }
            }
            cbPathForm.SelectedIndexChanged += cbPathForm_SelectedIndexChanged;
        }
        void cbPathForm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The guard keeps idGoForm when the list has no selection.
            if (cbPathForm.SelectedIndex != -1)
                idGoForm = myIn.IdGoForm[cbPathForm.SelectedIndex];
        }
        /// <summary>
        /// загрузка контрола
        /// </summary>
        /// <param name="data">объект/форма/Журнал</param>
        /// <param name="my">данные для создания выпадающего списка</param>
        public void Build(object data, InDevAndForm my)
        {
            // The lookup is stored first because InitializeInDev and InitializeGoForm read it
            // inside the switch. The cast throws InvalidCastException if data does not implement
            // IScadaObj, and each case casts again to its concrete type.
            myIn = my;
            myObj = (IScadaObj)data;//в зависимости от объекта загружаем данные
            // The designer starts every control except the apply button hidden, so each case turns
            // on only the controls its type uses and fills them from the record.
            switch (myObj.TypeDevice)
            {
                case TypeObjScada.Brv:
                    #region БРВ
                    {
                        myDev = (ScadaObjDev)data;
                        tbAdr.Text = myDev.Adr.ToString();
                        lbAdr.Visible = tbAdr.Visible = lbName.Visible = tbName.Visible = true;
                        // Brv reuses the image and sound boxes for UserTextOn and UserTextOff,
                        // with new captions.
                        lbPathImage.Text = "Дополнительный текст для журнала (вкл):";
                        tbPathImage.Text = myDev.UserTextOn;
                        lbPathImage.Visible = tbPathImage.Visible = true;
                        lbPathSound.Text = "Дополнительный текст для журнала (выкл):";
                        tbPathSound.Text = myDev.UserTextOff;
                        lbPathSound.Visible = tbPathSound.Visible = true;
                        lbIn.Visible = cbIn.Visible = true;
                        // Set before InitializeInDev so the stored source is preselected in cbIn.
                        idInDev = myDev.IdInDev;
                        InitializeInDev();
                    }
                    break;
                #endregion
                // BsuE and Bur edit only address and name.
                case TypeObjScada.BsuE:
                case TypeObjScada.Bur:
                    #region БСУ
                    {
                        myDev = (ScadaObjDev)data;
                        tbAdr.Text = myDev.Adr.ToString();
                        lbAdr.Visible = tbAdr.Visible = lbName.Visible = tbName.Visible = true;
                    }
                    break;
                #endregion
                case TypeObjScada.BsuKe:
                    {
                        myDev = (ScadaObjDev)data;
                        tbAdr.Text = myDev.Adr.ToString();
                        lbAdr.Visible = tbAdr.Visible = lbName.Visible = tbName.Visible = true;
                        // Here cbMessage gets a new caption and is bound to LightView instead of a
                        // form's Message flag.
                        cbMessage.Text = "Упрощенный вид";
                        cbMessage.Checked = myDev.LightView;
                        cbMessage.Visible = true;
                    }
                    break;
                case TypeObjScada.Valve:
                    {
                        myDev = (ScadaObjDev)data;
                        tbAdr.Text = myDev.Adr.ToString();
                        // Valve combines address, name, source, LightView and the ValveForTheBsuke
                        // flag.
                        cbValveForTheBsuke.Visible = true;
                        cbValveForTheBsuke.Checked = myDev.ValveForTheBsuke;
                        lbAdr.Visible = tbAdr.Visible = lbName.Visible = tbName.Visible = lbIn.Visible = cbIn.Visible = true;
                        idInDev = myDev.IdInDev;
                        cbMessage.Text = "Упрощенный вид";
                        cbMessage.Checked = myDev.LightView;
                        cbMessage.Visible = true;
                        InitializeInDev();
                    }
                    break;
                #region Бц параметры устройства
                // These two types edit address, name and source; cbMessage stays hidden.
                case TypeObjScada.SzCoParams:
                case TypeObjScada.SzChParams:
                    {
                        myDev = (ScadaObjDev)data;
                        tbAdr.Text = myDev.Adr.ToString();
                        lbAdr.Visible = tbAdr.Visible = lbName.Visible = tbName.Visible = lbIn.Visible = cbIn.Visible = true;
                        idInDev = myDev.IdInDev;
                        InitializeInDev();
                    }
                    break;
                #endregion
                #region Бц
                // Like the Params types, but with LightView shown in cbMessage.
                case TypeObjScada.SzCo:
                case TypeObjScada.SzCh:
                case TypeObjScada.FireSensor://датчик пожарный площади
                    {
                        myDev = (ScadaObjDev)data;
                        tbAdr.Text = myDev.Adr.ToString();
                        lbAdr.Visible = tbAdr.Visible = lbName.Visible = tbName.Visible = lbIn.Visible = cbIn.Visible = true;
                        idInDev = myDev.IdInDev;
                        cbMessage.Text = "Упрощенный вид";
                        cbMessage.Checked = myDev.LightView;
                        cbMessage.Visible = true;
                        InitializeInDev();
                    }
                    break;
                #endregion
                #region Форма системы
                case TypeObjScada.FormSystem:
                    {
                        // Forms have no address. Size, name and image path are shown for every
                        // form, while login, password, sound path and message flag are shown only
                        // when StartForm is true.
                        myForm = (ScadaObjForm)data;
                        tbPathImage.Text = myForm.PathImage;
                        lbName.Visible = lbSize.Visible = lbSizeX.Visible = lbSizeY.Visible = lbPathImage.Visible = tbName.Visible = tbSizeY.Visible = tbSizeX.Visible = tbPathImage.Visible = btPath.Visible = true;//видимость формы
                        if (myForm.StartForm)//если форма загрузки
                        {
                            lbPass.Visible = lbLogin.Visible = tbLogin.Visible = tbPassword.Visible = lbPathSound.Visible = tbPathSound.Visible = btPathSound.Visible = cbMessage.Visible = true;
                            tbLogin.Text = myForm.LoginForm;
                            tbPassword.Text = myForm.PasswordForm;
                            tbPathSound.Text = myForm.PathSound;
                            cbMessage.Checked = myForm.Message;
                        }
                    }
                    break;
                #endregion
                #region журнал событий
                case TypeObjScada.LogEvent:
                    {
                        // The event log edits size, name and source, with no address.
                        myLog = (ScadaLogEvent)data;
                        lbIn.Visible = lbSize.Visible = lbSizeX.Visible = lbSizeY.Visible = lbName.Visible = tbName.Visible = tbSizeX.Visible = tbSizeY.Visible = cbIn.Visible = true;
                        idInDev = myLog.IdInDev;
                        InitializeInDev();
                    }
                    break;
                #endregion
                #region кнопка с формой
                case TypeObjScada.BtForm:
                    {
                        // Assigned through obj rather than myDev. The form id is set before
                        // InitializeGoForm so the stored form can be preselected, and TextSize is
                        // written without clamping.
                        obj = (ScadaObj)data;//загрузка данных из общего объекта
                        lbSizeText.Visible = lbPathForm.Visible = lbName.Visible = lbSize.Visible = lbSizeX.Visible = lbSizeY.Visible = true;//видимость формы
                        tbSizeText.Visible = cbPathForm.Visible = tbName.Visible = tbSizeX.Visible = tbSizeY.Visible = true;

                        idGoForm = obj.IdGoForm;
                        TextSize = obj.SizeText;
                        InitializeGoForm();
                    }
                    break;
                #endregion
                #region текст
                // Text edits font size, name and size, with no form link.
                case TypeObjScada.Text:
                    {
                        obj = (ScadaObj)data;//загрузка данных из общего объекта
                        lbSizeText.Visible = lbName.Visible = lbSize.Visible = lbSizeX.Visible = lbSizeY.Visible = true;//видимость формы
                        tbSizeText.Visible = tbName.Visible = tbSizeX.Visible = tbSizeY.Visible = true;

                        TextSize = obj.SizeText;
                    }
                    break;
                #endregion
                // Login, password, Ip and Port are shown, with Ip and Port in the relabelled image
                // and sound boxes; tbAdr and tbSizeText stay hidden but are still filled.
                case TypeObjScada.LoRaWanServer:
                    {
                        myDev = (ScadaObjDev)data;
                        tbPassword.Text = myDev.Pass;
                        tbLogin.Text = myDev.Login;
                        tbAdr.Text = myDev.DevEui;
                        tbSizeText.Text = myDev.GatewayId;
                        lbName.Visible = lbSize.Visible = lbSizeX.Visible = lbSizeY.Visible = lbPass.Visible = lbLogin.Visible = lbPathImage.Visible = lbPathSound.Visible = true;//видимость формы
                        tbName.Visible = tbSizeX.Visible = tbSizeY.Visible = tbPassword.Visible = tbLogin.Visible = tbPathImage.Visible = tbPathSound.Visible = true;

                        lbPathSound.Text = "Порт:";
                        tbPathSound.Text = myDev.Port;
                        lbPathImage.Text = "Ip:";
                        tbPathImage.Text = myDev.Ip;

                    }
                    break;
            }
            // Runs for every type, including one with no case, even where the name and size boxes
            // stay hidden.
            tbName.Text = myObj.Name;
            // The setters write the raw numbers; the bounds apply only when Apply reads them back.
            SizeX = myObj.Size.Width;
            SizeY = myObj.Size.Height;
        }
        /// <summary>
        /// применение свойств
        /// </summary>
        public void Apply()
        {
            // Mirrors Build's cases and writes the fields into the record Build cast; a type with
            // no case is left unchanged. Assignments run in order, so a throw part way leaves
            // earlier ones written: for Brv, IdInDev is stored before the address is parsed.
            switch (myObj.TypeDevice)
            {
                case TypeObjScada.Brv:
                    {
                        myDev.IdInDev = idInDev;
                        // byte.Parse accepts 0 to 255. "256" throws OverflowException and empty
                        // text throws FormatException, and btApply_Click catches both.
                        myDev.Adr = byte.Parse(tbAdr.Text);
                        myDev.Name = tbName.Text;
                        myDev.UserTextOn = tbPathImage.Text;
                        myDev.UserTextOff = tbPathSound.Text;
                    }
                    break;
                case TypeObjScada.BsuE:
                case TypeObjScada.Bur:
                    {
                        myDev.Adr = byte.Parse(tbAdr.Text);
                        myDev.Name = tbName.Text;
                    }
                    break;
                case TypeObjScada.BsuKe:
                    {
                        myDev.Adr = byte.Parse(tbAdr.Text);
                        myDev.Name = tbName.Text;
                        myDev.LightView = cbMessage.Checked;
                    }
                    break;
                case TypeObjScada.Valve:
                    {
                        myDev.Adr = byte.Parse(tbAdr.Text);
                        myDev.Name = tbName.Text;
                        myDev.IdInDev = idInDev;
                        myDev.ValveForTheBsuke = cbValveForTheBsuke.Checked;
                        myDev.LightView = cbMessage.Checked;
                    }
                    break;
                #region Бц параметры устройства
                // All five types save the same four fields here, including LightView from
                // cbMessage.
                case TypeObjScada.SzCo:
                case TypeObjScada.SzCh:
                case TypeObjScada.SzCoParams:
                case TypeObjScada.SzChParams:
                case TypeObjScada.FireSensor:
                    {
                        myDev.Adr = byte.Parse(tbAdr.Text);
                        myDev.Name = tbName.Text;
                        myDev.IdInDev = idInDev;
                        myDev.LightView = cbMessage.Checked;
                    }
                    break;
                #endregion
                #region Форма системы
                case TypeObjScada.FormSystem:
                    {
                        // SizeX and SizeY are read first, so bad size text stops the branch before
                        // anything in the form changes; a width of 5 is saved as 10.
                        myForm.Size = new Size(SizeX, SizeY);
                        myForm.Name = tbName.Text;
                        myForm.PathImage = tbPathImage.Text;
                        // Saved only for the start form, matching what Build showed.
                        if (myForm.StartForm)//если стартовая форма(логин и пароль и флаг включения)
                        {
                            myForm.LoginForm = tbLogin.Text;
                            myForm.PasswordForm = tbPassword.Text;
                            myForm.Message = cbMessage.Checked;
                            myForm.PathSound = tbPathSound.Text;
                        }
                    }
                    break; 
                #endregion
                #region журнал событий
                case TypeObjScada.LogEvent:
                    {
                        myLog.Size = new Size(SizeX, SizeY);
                        myLog.Name = tbName.Text;
                        myLog.IdInDev = idInDev;
                    }
                    break;
                #endregion
                #region кнопка с формой
                case TypeObjScada.BtForm:
                    {
                        // TextSize clamps on read, so a font size of 50 is saved as 40.
                        obj.Size = new Size(SizeX, SizeY);
                        obj.Name = tbName.Text;
                        obj.IdGoForm = idGoForm;
                        obj.SizeText = TextSize;
                    }
                    break;
                #endregion
                #region текст
                case TypeObjScada.Text:
                    {
                        obj.Size = new Size(SizeX, SizeY);
                        obj.Name = tbName.Text;
                        obj.SizeText = TextSize;
                    }
                    break;
                #endregion
                case TypeObjScada.LoRaWanServer:
                    {
                        // tbAdr and tbSizeText are not shown for LoRaWanServer. Build fills them
                        // with the stored device EUI and gateway id.
                        myDev.DevEui = tbAdr.Text;
                        // LoRaWanServer is the only device type whose size is saved.
                        myDev.Size = new Size(SizeX, SizeY);
                        myDev.Name = tbName.Text;
                        myDev.Pass =tbPassword.Text;
                        myDev.Login =tbLogin.Text;
                        myDev.GatewayId = tbSizeText.Text;
                        myDev.Ip = tbPathImage.Text;
                        myDev.Port = tbPathSound.Text;
                    }
                    break;
            }
        }
        /// <summary>
        /// нажатие кнопки обновления(подтверждения)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btApply_Click(object sender, EventArgs e)
        {
            // Each branch checks the reference Build set for that type, then calls Apply, and
            // raises Applied only if Apply returns. Any exception is shown and blocks Applied,
            // including a parse error or a null myObj before Build ran. A type with no case does
            // nothing.
            try
            {
                switch (myObj.TypeDevice)
                {
                    #region ФБ
                    case TypeObjScada.Brv:
                    case TypeObjScada.BsuKe:
                    case TypeObjScada.Valve:
                    case TypeObjScada.SzCo:
                    case TypeObjScada.SzCh:
                    case TypeObjScada.SzCoParams:
                    case TypeObjScada.SzChParams:
                    case TypeObjScada.FireSensor:
                    case TypeObjScada.Bur:
                    case TypeObjScada.BsuE:
                    // Checked as a device because Build stores LoRaWanServer in myDev.
                    case TypeObjScada.LoRaWanServer:
                        if (myDev != null)
                        {
                            Apply();
                            OnApplied();
                        }
                        else MessageService.ShowError("Отсутствует ссылка на объект");
                        break;
                    #endregion 
                    #region другие
                    case TypeObjScada.FormSystem:
                        if (myForm != null)
                        {
                            Apply();
                            OnApplied();
                        }
                        else MessageService.ShowError("Отсутствует ссылка на объект");
                        break;
                    #endregion
                    #region журнал событий
                    case TypeObjScada.LogEvent:
                        if (myLog != null)
                        {
                            Apply();
                            OnApplied();
                        }
                        else MessageService.ShowError("Отсутствует ссылка на объект");
                        break;
                    #endregion
                    #region кнопка с формой
                    case TypeObjScada.BtForm:
                        // BtForm and Text both check obj, the reference Build assigns for them.
                        if (obj != null)
                        {
                            Apply();
                            OnApplied();
                        }
                        else MessageService.ShowError("Отсутствует ссылка на объект");
                        break;
                    #endregion
                    #region текст
                    case TypeObjScada.Text:
                        if (obj != null)
                        {
                            Apply();
                            OnApplied();
                        }
                        else MessageService.ShowError("Отсутствует ссылка на объект");
                        break;
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is shown; fields assigned before the throw stay in
                // the record.
                MessageBox.Show(ex.Message);
            }
        }

        #region Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true, not on the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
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
            this.SuspendLayout();
            // 
            // tbAdr
            // 
            this.tbAdr.Location = new System.Drawing.Point(56, 3);
            this.tbAdr.Name = "tbAdr";
            this.tbAdr.Size = new System.Drawing.Size(179, 20);
            this.tbAdr.TabIndex = 0;
            this.tbAdr.Visible = false;
            // 
            // lbAdr
            // 
            this.lbAdr.AutoSize = true;
            this.lbAdr.Location = new System.Drawing.Point(3, 7);
            this.lbAdr.Name = "lbAdr";
            this.lbAdr.Size = new System.Drawing.Size(41, 13);
            this.lbAdr.TabIndex = 1;
            this.lbAdr.Text = "Адрес:";
            this.lbAdr.Visible = false;
            // 
            // btApply
            // 
            this.btApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btApply.Location = new System.Drawing.Point(161, 353);
            this.btApply.Name = "btApply";
            this.btApply.Size = new System.Drawing.Size(74, 23);
            this.btApply.TabIndex = 2;
            this.btApply.Text = "Применить";
            this.btApply.UseVisualStyleBackColor = true;
            // 
            // lbSize
            // 
            this.lbSize.AutoSize = true;
            this.lbSize.Location = new System.Drawing.Point(3, 31);
            this.lbSize.Name = "lbSize";
            this.lbSize.Size = new System.Drawing.Size(46, 13);
            this.lbSize.TabIndex = 1;
            this.lbSize.Text = "Размер";
            this.lbSize.Visible = false;
            // 
            // tbSizeX
            // 
            this.tbSizeX.Location = new System.Drawing.Point(72, 27);
            this.tbSizeX.Name = "tbSizeX";
            this.tbSizeX.Size = new System.Drawing.Size(45, 20);
            this.tbSizeX.TabIndex = 0;
            this.tbSizeX.Visible = false;
            // 
            // tbSizeY
            // 
            this.tbSizeY.Location = new System.Drawing.Point(147, 27);
            this.tbSizeY.Name = "tbSizeY";
            this.tbSizeY.Size = new System.Drawing.Size(45, 20);
            this.tbSizeY.TabIndex = 0;
            this.tbSizeY.Visible = false;
            // 
            // lbSizeX
            // 
            this.lbSizeX.AutoSize = true;
            this.lbSizeX.Location = new System.Drawing.Point(54, 31);
            this.lbSizeX.Name = "lbSizeX";
            this.lbSizeX.Size = new System.Drawing.Size(17, 13);
            this.lbSizeX.TabIndex = 1;
            this.lbSizeX.Text = "X:";
            this.lbSizeX.Visible = false;
            // 
            // lbSizeY
            // 
            this.lbSizeY.AutoSize = true;
            this.lbSizeY.Location = new System.Drawing.Point(129, 31);
            this.lbSizeY.Name = "lbSizeY";
            this.lbSizeY.Size = new System.Drawing.Size(17, 13);
            this.lbSizeY.TabIndex = 1;
            this.lbSizeY.Text = "Y:";
            this.lbSizeY.Visible = false;
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.Location = new System.Drawing.Point(3, 76);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(86, 13);
            this.lbName.TabIndex = 1;
            this.lbName.Text = "Наименование:";
            this.lbName.Visible = false;
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(6, 91);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(229, 20);
            this.tbName.TabIndex = 0;
            this.tbName.Visible = false;
            // 
            // lbPathImage
            // 
            this.lbPathImage.AutoSize = true;
            this.lbPathImage.Location = new System.Drawing.Point(3, 115);
            this.lbPathImage.Name = "lbPathImage";
            this.lbPathImage.Size = new System.Drawing.Size(116, 13);
            this.lbPathImage.TabIndex = 3;
            this.lbPathImage.Text = "Путь к изображению:";
            this.lbPathImage.Visible = false;
            // 
            // tbPathImage
            // 
            this.tbPathImage.Location = new System.Drawing.Point(6, 130);
            this.tbPathImage.Name = "tbPathImage";
            this.tbPathImage.Size = new System.Drawing.Size(162, 20);
            this.tbPathImage.TabIndex = 4;
            this.tbPathImage.Visible = false;
            // 
            // cbIn
            // 
            this.cbIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIn.FormattingEnabled = true;
            this.cbIn.Location = new System.Drawing.Point(6, 205);
            this.cbIn.Name = "cbIn";
            this.cbIn.Size = new System.Drawing.Size(229, 21);
            this.cbIn.TabIndex = 5;
            this.cbIn.Visible = false;
            // 
            // lbIn
            // 
            this.lbIn.AutoSize = true;
            this.lbIn.Location = new System.Drawing.Point(3, 189);
            this.lbIn.Name = "lbIn";
            this.lbIn.Size = new System.Drawing.Size(98, 13);
            this.lbIn.TabIndex = 6;
            this.lbIn.Text = "Источник данных:";
            this.lbIn.Visible = false;
            // 
            // lbPathForm
            // 
            this.lbPathForm.AutoSize = true;
            this.lbPathForm.Location = new System.Drawing.Point(3, 231);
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
            this.cbPathForm.Location = new System.Drawing.Point(6, 246);
            this.cbPathForm.Name = "cbPathForm";
            this.cbPathForm.Size = new System.Drawing.Size(229, 21);
            this.cbPathForm.TabIndex = 7;
            this.cbPathForm.Visible = false;
            // 
            // btPath
            // 
            this.btPath.Location = new System.Drawing.Point(174, 128);
            this.btPath.Name = "btPath";
            this.btPath.Size = new System.Drawing.Size(60, 23);
            this.btPath.TabIndex = 9;
            this.btPath.Text = "Обзор";
            this.btPath.UseVisualStyleBackColor = true;
            this.btPath.Visible = false;
            // 
            // tbLogin
            // 
            this.tbLogin.Location = new System.Drawing.Point(72, 275);
            this.tbLogin.Name = "tbLogin";
            this.tbLogin.Size = new System.Drawing.Size(162, 20);
            this.tbLogin.TabIndex = 10;
            this.tbLogin.Visible = false;
            // 
            // lbLogin
            // 
            this.lbLogin.AutoSize = true;
            this.lbLogin.Location = new System.Drawing.Point(3, 279);
            this.lbLogin.Name = "lbLogin";
            this.lbLogin.Size = new System.Drawing.Size(32, 13);
            this.lbLogin.TabIndex = 11;
            this.lbLogin.Text = "login:";
            this.lbLogin.Visible = false;
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(72, 301);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Size = new System.Drawing.Size(162, 20);
            this.tbPassword.TabIndex = 12;
            this.tbPassword.Visible = false;
            // 
            // lbPass
            // 
            this.lbPass.AutoSize = true;
            this.lbPass.Location = new System.Drawing.Point(3, 305);
            this.lbPass.Name = "lbPass";
            this.lbPass.Size = new System.Drawing.Size(55, 13);
            this.lbPass.TabIndex = 13;
            this.lbPass.Text = "password:";
            this.lbPass.Visible = false;
            // 
            // cbMessage
            // 
            this.cbMessage.AutoSize = true;
            this.cbMessage.Location = new System.Drawing.Point(6, 328);
            this.cbMessage.Name = "cbMessage";
            this.cbMessage.Size = new System.Drawing.Size(172, 17);
            this.cbMessage.TabIndex = 14;
            this.cbMessage.Text = "Выводить сообщения в окнe";
            this.cbMessage.UseVisualStyleBackColor = true;
            this.cbMessage.Visible = false;
            // 
            // btPathSound
            // 
            this.btPathSound.Location = new System.Drawing.Point(175, 165);
            this.btPathSound.Name = "btPathSound";
            this.btPathSound.Size = new System.Drawing.Size(60, 23);
            this.btPathSound.TabIndex = 17;
            this.btPathSound.Text = "Обзор";
            this.btPathSound.UseVisualStyleBackColor = true;
            this.btPathSound.Visible = false;
            // 
            // tbPathSound
            // 
            this.tbPathSound.Location = new System.Drawing.Point(7, 167);
            this.tbPathSound.Name = "tbPathSound";
            this.tbPathSound.Size = new System.Drawing.Size(162, 20);
            this.tbPathSound.TabIndex = 16;
            this.tbPathSound.Visible = false;
            // 
            // lbPathSound
            // 
            this.lbPathSound.AutoSize = true;
            this.lbPathSound.Location = new System.Drawing.Point(4, 152);
            this.lbPathSound.Name = "lbPathSound";
            this.lbPathSound.Size = new System.Drawing.Size(134, 13);
            this.lbPathSound.TabIndex = 15;
            this.lbPathSound.Text = "Путь к звуковому файлу:";
            this.lbPathSound.Visible = false;
            // 
            // lbSizeText
            // 
            this.lbSizeText.AutoSize = true;
            this.lbSizeText.Location = new System.Drawing.Point(3, 55);
            this.lbSizeText.Name = "lbSizeText";
            this.lbSizeText.Size = new System.Drawing.Size(91, 13);
            this.lbSizeText.TabIndex = 18;
            this.lbSizeText.Text = "Размер шрифта:";
            this.lbSizeText.Visible = false;
            // 
            // tbSizeText
            // 
            this.tbSizeText.Location = new System.Drawing.Point(112, 52);
            this.tbSizeText.Name = "tbSizeText";
            this.tbSizeText.Size = new System.Drawing.Size(123, 20);
            this.tbSizeText.TabIndex = 0;
            this.tbSizeText.Visible = false;
            // 
            // cbValveForTheBsuke
            // 
            this.cbValveForTheBsuke.AutoSize = true;
            this.cbValveForTheBsuke.Location = new System.Drawing.Point(6, 351);
            this.cbValveForTheBsuke.Name = "cbValveForTheBsuke";
            this.cbValveForTheBsuke.Size = new System.Drawing.Size(105, 17);
            this.cbValveForTheBsuke.TabIndex = 19;
            this.cbValveForTheBsuke.Text = "Клапан БСУ-КЕ";
            this.cbValveForTheBsuke.UseVisualStyleBackColor = true;
            this.cbValveForTheBsuke.Visible = false;
            // 
            // pnProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbValveForTheBsuke);
            this.Controls.Add(this.lbSizeText);
            this.Controls.Add(this.btPathSound);
            this.Controls.Add(this.tbPathSound);
            this.Controls.Add(this.lbPathSound);
            this.Controls.Add(this.cbMessage);
            this.Controls.Add(this.lbPass);
            this.Controls.Add(this.tbPassword);
            this.Controls.Add(this.lbLogin);
            this.Controls.Add(this.tbLogin);
            this.Controls.Add(this.btPath);
            this.Controls.Add(this.lbPathForm);
            this.Controls.Add(this.cbPathForm);
            this.Controls.Add(this.lbIn);
            this.Controls.Add(this.cbIn);
            this.Controls.Add(this.tbPathImage);
            this.Controls.Add(this.lbPathImage);
            this.Controls.Add(this.btApply);
            this.Controls.Add(this.lbSizeY);
            this.Controls.Add(this.lbSizeX);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.lbSize);
            this.Controls.Add(this.lbAdr);
            this.Controls.Add(this.tbSizeY);
            this.Controls.Add(this.tbSizeX);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.tbSizeText);
            this.Controls.Add(this.tbAdr);
            this.Name = "pnProperties";
            this.Size = new System.Drawing.Size(238, 377);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
