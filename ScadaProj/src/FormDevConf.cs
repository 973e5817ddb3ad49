/*
 * A WinForms window shows one of nine numbered setup steps. The constructor's number picks the
 * window title and the instruction text, and in three steps a combo switches between two device
 * variants of that text. In the address-distribution step, a button starts a Send object on a
 * separate thread for the chosen device count; the same button, or closing the window, sets its
 * Cancel flag. In the gateway-setup step, the window is enlarged and four buttons swap the picture
 * shown beside the text. InitializeComponent must run before InitializeData, because the latter
 * writes to controls and relies on the combo handler already being attached.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using ControlLibrary;

namespace ScadaProj
{
    /// <summary>
    /// Shows the instructions for one numbered setup step. arraySt holds one text per device
    /// variant and is indexed by the selection in comboBoxDevice.
    /// </summary>
    public class FormDevConf : Form
    {
        /// <summary>
        /// Holds the worker for the current address distribution. It is null until the first start
        /// and is replaced on every later start, so cancelling only reaches the newest run.
        /// </summary>
        Send sendCommand;
        /// <summary>
        /// This is the thread running sendCommand.SendCommand. It is assigned in the same branch as
        /// sendCommand, so a non-null th implies a non-null sendCommand.
        /// </summary>
        Thread th;
        /// <summary>
        /// After InitializeData this array is never null. It has two entries in steps 0, 2 and 3
        /// and one entry in every other step.
        /// </summary>
        string[] arraySt;

        private System.Windows.Forms.Label lbTextConf;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.ComboBox comboBoxDevice;
        private System.Windows.Forms.Label labelDevice;
        private System.Windows.Forms.Button buttonNumDevice;
        private System.Windows.Forms.NumericUpDown numericUpDownDevice;
        private System.Windows.Forms.Label labelNumDevice;
        private System.Windows.Forms.Button btSwitch1;
        private System.Windows.Forms.Button btPort1;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Button btPort2;
        private System.Windows.Forms.Button btSwitch2;

        /// <summary>
        /// num picks the step, 0 to 8. When visible is true, the device label and combo are hidden.
        /// </summary>
        public FormDevConf(int num, bool visible)
        {
            // This creates the controls and attaches comboBoxDevice_SelectedIndexChanged and
            // FormDevConf_FormClosed. InitializeData needs both already in place.
            this.InitializeComponent();
            this.InitializeData(num, visible);
        }
        private void InitializeData(int num, bool visible)
        {
            // This becomes the window title at the end of the method. It stays empty for any num
            // that no case handles.
            string text="";
            // This one-element default lets the steps without device variants write arraySt[0],
            // and it guarantees the last line has an entry to read. A num outside 0 to 8 leaves
            // the title empty and the text empty.
            arraySt =new string[] {""};
            // The combo is still filled below even when it is hidden. For step 0 with visible
            // true, the label shows the first variant and the second one cannot be chosen.
            if (visible == true)
            {
                this.labelDevice.Visible=comboBoxDevice.Visible = false;
            }
            // Each case sets the title and arraySt[0]. Only some cases add combo items, resize the
            // window or reveal extra controls.
            switch (num)
            {
                case 0:
                    text = "1. Сброс ведущего.";
                    // Index 0 of this array must match the first combo item and index 1 the
                    // second, because the combo handler indexes arraySt by SelectedIndex.
                    arraySt = new string[2];
                    arraySt[0]= "1. Выключить питание\r\n2. Выключить S2 и S1 и включить S2.3 \r\n3. Включить питание и дождаться короткого звукового сигнала.\r\n4. Выключить питание\r\n5. Включить S2.1 и выключить S2.3\r\n(Количество абонентов сброшено и СЗ находиться в режиме ведущего.)";
                    arraySt[1]= "1. Выключить питание\r\n2. Выключить S2 и включить S2.3 \r\n3. Включить питание и дождаться короткого звукового сигнала.\r\n4. Выключить питание\r\n(Количество абонентов сброшено и ПД-Е находиться в режиме ведущего.)";
                    comboBoxDevice.Items.Add("СЗ-1Е,СЗ-2Е");
                    comboBoxDevice.Items.Add("ПД-Е");
                    // Setting SelectedIndex raises SelectedIndexChanged at once, because the
                    // handler is attached in InitializeComponent. So arraySt must be filled before
                    // this line.
                    comboBoxDevice.SelectedIndex = 0;
                    break;
                // From this case on, the cases write into the one-element default array instead of
                // allocating. The combo stays empty, so its handler never runs for these steps.
                case 1:
                    text = "2. Регистрация абонентов в памяти ведущего и присвоение адресов ведомым устройствам.";
                    arraySt[0]= "1. Выключить питание\r\n2. Включить S2.1 и S2.3( для СЗ-1Е,СЗ-2Е,ПД-Е)\r\n3. Включить питание и дождаться индикации режима раздачи адресов.\r\n4. Нажать кнопку на ведомом устройстве  и дождаться короткого \r\nзвукового сигнала на ведомом и ведущем устройствах.\r\n5. Повторить п.4 для оставшихся ведомых устройств.\r\n6. Выключить S2.3( для СЗ-1Е,СЗ-2Е,ПД-Е)\r\n7. Выключить питание.\r\n(Количество абонентов запомнено ведущим и адреса присвоены ведомым устройствам.)";
                    break;
                case 2:
                    text = "3. Конфигурация радио-ведущего(ведомого).";
                    arraySt = new string[2];
                    arraySt[0] = "1. Конфигурация радио-ведущего.\r\n   Включить S2.1, S1.1 и  S1.4.\r\n\r\n2.\tКонфигурация радио-ведомого.\r\n  \tВключить S1.1,а S2.1,  S1.4 выключить.\r\n";
                    arraySt[1] = "1. Конфигурация радио-ведущего.\r\n   Включить S2.1, S2.4 и  S2.7.\r\n\r\n2.\tКонфигурация радио-ведомого.\r\n  \tВключить S2.4,а S2.1,  S2.7 выключить.\r\n";
                    comboBoxDevice.Items.Add("СЗ-1Е,СЗ-2Е");
                    comboBoxDevice.Items.Add("ПД-Е");
                    comboBoxDevice.SelectedIndex = 0;
                    break;
                case 3:
                    text = "4. Конфигурация мастершлюза.";
                    arraySt = new string[2];
                    arraySt[0] = "1. Ведущий по радио, ведомый по проводу\r\n   Включить S1.1 и S1.4, а S2.1 выключить.\r\n\r\n2.\tВедущий по проводу, ведомый по радио\r\n  \tВключить S1.1и S2.1, а S1.4 выключить.\r\n";
                    arraySt[1] = "1. Ведущий по радио, ведомый по проводу\r\n   Включить S2.7 и S1.4, а S2.1 выключить.\r\n\r\n2.\tВедущий по проводу, ведомый по радио\r\n  \tВключить S2.1и S2.4, а S2.7 выключить.\r\n";
                    comboBoxDevice.Items.Add("СЗ-1Е,СЗ-2Е");
                    // The second caption differs from the one in steps 0 and 2, but there are
                    // still exactly two items for the two texts.
                    comboBoxDevice.Items.Add("ПД-Е, БС-01");
                    comboBoxDevice.SelectedIndex = 0;
                    break;
                case 4:
                    text = "5. Регистрация мастершлюза в системе.";
                    arraySt[0] = "С помощью БСУ-КЕ  выставить «Кол-во ведомых», в меню «Раздача адресов»,\r\nравное количеству устройств подключаемых к мастершлюзу, раздать  адреса\r\nв порядке возрастания всем устройствам. Устройство с самым младшим\r\nадресом сконфигурировать как мастершлюз П.4. \r\n";
                    // Only this step shows the device count and the address distribution button.
                    labelNumDevice.Visible = numericUpDownDevice.Visible = buttonNumDevice.Visible = true;
                    break;
                case 5:
                    text = "6. Конфигурация шлюза (ведомый1 - ведомый2). ПД-ЕР, БС-01";
                    arraySt[0] = "1. Включить S2.8.(включение режима БС-ретранслятор)\r\n2. Включить S2.4. (выбор БС/ретранслятор)\r\n3. Выбрать порт для ведомого2 — RS-485№2 или радио\r\nВключено S2.1 - выбран RS-485_2  для ведомого2\r\nВыключено S2.1  - выбран радиоканал для ведомого2\r\n";
                    break;
                case 6:
                    text = "7. Конфигурация ретранслятора(удлинитель интерфейса). ПД-ЕР(RS485_1-Радио), БС-01(RS485_1 – Радио, RS485_1 – RS485_2)";
                    arraySt[0] = "1. Включить S2.8.(включение режима БС-ретранслятор)\r\n2. Для ретранслятора надо также задать номер радиоканала и уровень мощности, назначив \r\nему любой адрес. При назначении адреса в него запишутся ещё номер радиоканала и \r\nуровень мощности. Сам адрес не используется,т.к. ретранслятор не нуждается в адресе.\r\n3. Выключить S2.4. (выбор БС/ретранслятор)\r\n4. Выбрать порт для ведомого2 — RS-485№2 или радио\r\nВключено S2.1 - выбран RS-485_2  для ведомого2\r\nВыключено S2.1  - выбран радиоканал для ведомого2\r\n5. Выбрать режим работы переключателем S2.6(Работа в САКЗ-МК-\r\nЕР/Обычный ретранслятор). Актуально только если ведомый2 - радио.\r\nS2.6 – включен — работа с САКЗ-МК-ЕР (2.6 - в режиме ретранслятора\r\nнеобходимо включать при работе в радиоканале, т.к. передается\r\nдоп информация о адресе БСУ-КЕ)\r\nS2.6 – выключен — обычный ретранслятор Modbus\r\n";
                    // The group box is made taller because this step's text is longer than the
                    // default 180-pixel box.
                    groupBox.Size = new System.Drawing.Size(496, 210);
                    break;
                case 7:
                    text = "8. Регистрация шлюза  в системе(ведомый1 — ведомый2)БС01,БС02.";
                    arraySt[0] = "Как обычное ведомое устройство.Адрес шлюза  должен быть\r\nпоследним в системе которая подключается к вышестоящей.\r\n";
                    break;
                case 8:
                    text = "9. Настройка конфигурации БС в режиме шлюза (подключение к ПК)";
                    arraySt[0] = "***\r\nДля настройки БС нижнего уровня\r\n2.1 - on  Выбор второго канала (ON - RS485_2, OFF - Радиоканал)\r\n2.4 - on  Режим (ON - Шлюз, OFF - ретранслятор)\r\n2.8 - on  Статус (ON - Шлюз-ретранслятор, OFF - мастер-шлюз\r\nподключение к 485-2 (порт номер 2)\r\n\r\n\r\n\r\n***\r\nДля настройки БС верхнего уровня\r\n2.1 - off  Выбор второго канала (ON - RS485_2, OFF - Радиоканал)\r\n2.4 - on  Режим (ON - Шлюз, OFF - ретранслятор)\r\n2.8 - on  Статус (ON - Шлюз-ретранслятор, OFF - мастер-шлюз\r\nподключение к 485-1 (порт номер 1)\r\n";
                    // The window is enlarged to fit the picture and the two-column text. The
                    // minimum size is raised too, so the user cannot shrink the window back below
                    // it.
                    this.Size = new System.Drawing.Size(1000, 500);
                    this.MinimumSize = new System.Drawing.Size(1000, 500);
                    this.groupBox.Size = new System.Drawing.Size(980, 450);

                    // All five controls start hidden in InitializeComponent, so no other step
                    // shows them.
                    this.pictureBox.Visible = this.btPort1.Visible = this.btPort2.Visible =this.btSwitch1.Visible=this.btSwitch2.Visible=true;
                    // The picture buttons are visible and wired only in this step.
                    this.btPort1.Click += new System.EventHandler(this.btPort1_Click);
                    // Called directly so the port picture and its highlight show at once. The
                    // handler does not use sender, so passing null is fine.
                    btPort1_Click(null, EventArgs.Empty);
                    // These handlers are attached only in this case. In other steps the picture
                    // buttons have no Click handlers at all.
                    this.btPort2.Click += new System.EventHandler(this.btPort2_Click);
                    this.btSwitch1.Click += new System.EventHandler(this.btSwitch1_Click);
                    this.btSwitch2.Click += new System.EventHandler(this.btSwitch2_Click);
                    break;
            }
            // The title is the step heading, and lbTextConf gets the instructions. The two are set
            // separately.
            this.Text = text;
            // In the combo steps, setting SelectedIndex to 0 already set this label, so this line
            // writes the same text again. In the other steps it is the only place the text is set.
            this.lbTextConf.Text =  arraySt[0];
        }
        /// <summary>
        /// Each picture button shows its image, marks itself LightBlue and resets the other three
        /// buttons to the system Control colour. Exactly one button is highlighted at a time.
        /// </summary>
        void btPort1_Click(object sender, EventArgs e)
        {
            // pictureBox uses StretchImage, so each resource image is scaled to the box's current
            // size. The box is anchored on all sides, so that size follows the window.
            this.pictureBox.Image = global::ScadaProj.Properties.Resources.port1;
            this.btPort1.BackColor = System.Drawing.Color.LightBlue;
            this.btSwitch1.BackColor = this.btSwitch2.BackColor = this.btPort2.BackColor = System.Drawing.Color.FromName("Control");
        }

        /// <summary>
        /// This works like btPort1_Click but shows the port2 image and highlights btPort2.
        /// </summary>
        void btPort2_Click(object sender, EventArgs e)
        {
            this.pictureBox.Image = global::ScadaProj.Properties.Resources.port2;
            this.btPort2.BackColor = System.Drawing.Color.LightBlue;
            this.btSwitch1.BackColor = this.btSwitch2.BackColor = this.btPort1.BackColor = System.Drawing.Color.FromName("Control");
        }
        /// <summary>
        /// This works like btPort1_Click but shows the switch1 image and highlights btSwitch1.
        /// </summary>
        void btSwitch1_Click(object sender, EventArgs e)
        {
            this.pictureBox.Image = global::ScadaProj.Properties.Resources.switch1;
            this.btSwitch1.BackColor = System.Drawing.Color.LightBlue;
            this.btPort2.BackColor = this.btSwitch2.BackColor = this.btPort1.BackColor = System.Drawing.Color.FromName("Control");
        }

        /// <summary>
        /// This works like btPort1_Click but shows the switch2 image and highlights btSwitch2.
        /// </summary>
        void btSwitch2_Click(object sender, EventArgs e)
        {
            this.pictureBox.Image = global::ScadaProj.Properties.Resources.switch2;
            this.btSwitch2.BackColor = System.Drawing.Color.LightBlue;
            this.btPort2.BackColor = this.btSwitch1.BackColor = this.btPort1.BackColor = System.Drawing.Color.FromName("Control");
        }

        private void comboBoxDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo has items only in steps where arraySt has a matching entry for each item.
            // Adding an item without a text would index past the array.
            this.lbTextConf.Text = arraySt[this.comboBoxDevice.SelectedIndex];
        }

        private void buttonNumDevice_Click(object sender, EventArgs e)
        {
            // The button caption doubles as the start and cancel state. The comparison is on the
            // exact text, so changing a caption in one place breaks the toggle.
            if (this.buttonNumDevice.Text == "Раздать адреса")
            {
                // Each start builds a new Send and a new thread, so handlers are attached to the
                // new object only.
                this.sendCommand = new Send(Master.BSU_CE, new Device());
                // numericUpDownDevice is limited to 1 through 250 in InitializeComponent, so the
                // explicit decimal-to-byte conversion always stays in byte range. For example, 250
                // becomes 250.
                this.sendCommand.CountAdr = (byte)this.numericUpDownDevice.Value;
                // SendCommand runs on th. Any of these events raised during that run arrives off
                // the UI thread, and that is why the handlers pass their work through
                // ClassControlHelper.InvokeEx with this form.
                this.sendCommand.ProcessChenged += this.ProcessChenged;
                this.sendCommand.ProcessData += this.ProcessData;
                this.sendCommand.WorkCompleted += this.WorkCompleted;
                // A new Thread is a foreground thread by default, so the process keeps running
                // until SendCommand returns.
                this.th = new Thread(new ThreadStart(this.sendCommand.SendCommand));
                this.th.Start();
                // From now on, the next click matches the else branch below and cancels instead of
                // starting.
                this.buttonNumDevice.Text = "Отменить";
            }
            else if (this.th != null && this.buttonNumDevice.Text == "Отменить")
            {
                // Cancellation only sets the flag. The thread is not joined, and the caption
                // returns to its start state straight away.
                this.sendCommand.Cancel = true;
                this.buttonNumDevice.Text = "Раздать адреса";
            }
        }
        void ProcessChenged(String ProcessChenged)
        {
            Action updateProgress = () =>
            {
            };
            ClassControlHelper.InvokeEx(this, updateProgress);
        }
        void ProcessData(byte[] data)
        {
            Action updateProgress = () =>
            {
            };
            ClassControlHelper.InvokeEx(this, updateProgress);
        }
        void WorkCompleted(bool WorkCompleted)
        {
            Action updateProgress = () =>
            {
            };
            ClassControlHelper.InvokeEx(this, updateProgress);
        }
        /// <summary>
        /// The designer attaches this handler. It runs after the form has closed, while sendCommand
        /// is still referenced by this form.
        /// </summary>
        private void FormDevConf_FormClosed(object sender, FormClosedEventArgs e)
        {
            // If a worker is still running when the window closes, it is told to stop. Without
            // this line it would keep sending after the form is gone.
            if (this.th != null && th.IsAlive) this.sendCommand.Cancel = true;
        }

        /// <summary>
        /// Nothing in this class assigns this container, so the null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// disposing is false when the call comes from a finalizer. In that case managed members
        /// such as components must not be touched, so only the base class runs.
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
        /// Layout code creates and places every control. The picture buttons, pictureBox and the
        /// device-count controls all start hidden. btPort1 and btSwitch1 sit inside groupBox, while
        /// btPort2 and btSwitch2 are added to the form itself at y 229.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbTextConf = new System.Windows.Forms.Label();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.btSwitch1 = new System.Windows.Forms.Button();
            this.btPort1 = new System.Windows.Forms.Button();
            this.comboBoxDevice = new System.Windows.Forms.ComboBox();
            this.labelDevice = new System.Windows.Forms.Label();
            this.buttonNumDevice = new System.Windows.Forms.Button();
            this.numericUpDownDevice = new System.Windows.Forms.NumericUpDown();
            this.labelNumDevice = new System.Windows.Forms.Label();
            this.btPort2 = new System.Windows.Forms.Button();
            this.btSwitch2 = new System.Windows.Forms.Button();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDevice)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTextConf
            // 
            this.lbTextConf.AutoSize = true;
            this.lbTextConf.Location = new System.Drawing.Point(8, 20);
            this.lbTextConf.Name = "lbTextConf";
            this.lbTextConf.Size = new System.Drawing.Size(0, 13);
            this.lbTextConf.TabIndex = 0;
            // 
            // groupBox
            // 
            this.groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox.Controls.Add(this.pictureBox);
            this.groupBox.Controls.Add(this.btSwitch1);
            this.groupBox.Controls.Add(this.btPort1);
            this.groupBox.Controls.Add(this.lbTextConf);
            this.groupBox.Location = new System.Drawing.Point(4, 6);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(496, 180);
            this.groupBox.TabIndex = 1;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "Настройка:";
            // 
            // pictureBox
            // 
            this.pictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox.Location = new System.Drawing.Point(391, 10);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(87, 155);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox.TabIndex = 2;
            this.pictureBox.TabStop = false;
            this.pictureBox.Visible = false;
            // 
            // btSwitch1
            // 
            this.btSwitch1.Location = new System.Drawing.Point(89, 99);
            this.btSwitch1.Name = "btSwitch1";
            this.btSwitch1.Size = new System.Drawing.Size(75, 23);
            this.btSwitch1.TabIndex = 1;
            this.btSwitch1.Text = "dip switch";
            this.btSwitch1.UseVisualStyleBackColor = true;
            this.btSwitch1.Visible = false;
            // 
            // btPort1
            // 
            this.btPort1.Location = new System.Drawing.Point(8, 99);
            this.btPort1.Name = "btPort1";
            this.btPort1.Size = new System.Drawing.Size(75, 23);
            this.btPort1.TabIndex = 1;
            this.btPort1.Text = "port";
            this.btPort1.UseVisualStyleBackColor = true;
            this.btPort1.Visible = false;
            // 
            // comboBoxDevice
            // 
            this.comboBoxDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDevice.FormattingEnabled = true;
            this.comboBoxDevice.Location = new System.Drawing.Point(104, 238);
            this.comboBoxDevice.Name = "comboBoxDevice";
            this.comboBoxDevice.Size = new System.Drawing.Size(181, 21);
            this.comboBoxDevice.TabIndex = 2;
            this.comboBoxDevice.SelectedIndexChanged += new System.EventHandler(this.comboBoxDevice_SelectedIndexChanged);
            // 
            // labelDevice
            // 
            this.labelDevice.AutoSize = true;
            this.labelDevice.Location = new System.Drawing.Point(12, 242);
            this.labelDevice.Name = "labelDevice";
            this.labelDevice.Size = new System.Drawing.Size(86, 13);
            this.labelDevice.TabIndex = 3;
            this.labelDevice.Text = "Настройка для ";
            // 
            // buttonNumDevice
            // 
            this.buttonNumDevice.Location = new System.Drawing.Point(403, 236);
            this.buttonNumDevice.Name = "buttonNumDevice";
            this.buttonNumDevice.Size = new System.Drawing.Size(106, 23);
            this.buttonNumDevice.TabIndex = 4;
            this.buttonNumDevice.Text = "Раздать адреса";
            this.buttonNumDevice.UseVisualStyleBackColor = true;
            this.buttonNumDevice.Visible = false;
            this.buttonNumDevice.Click += new System.EventHandler(this.buttonNumDevice_Click);
            // 
            // numericUpDownDevice
            // 
            this.numericUpDownDevice.Location = new System.Drawing.Point(467, 210);
            this.numericUpDownDevice.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.numericUpDownDevice.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownDevice.Name = "numericUpDownDevice";
            this.numericUpDownDevice.Size = new System.Drawing.Size(42, 20);
            this.numericUpDownDevice.TabIndex = 5;
            this.numericUpDownDevice.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownDevice.Visible = false;
            // 
            // labelNumDevice
            // 
            this.labelNumDevice.AutoSize = true;
            this.labelNumDevice.Location = new System.Drawing.Point(341, 214);
            this.labelNumDevice.Name = "labelNumDevice";
            this.labelNumDevice.Size = new System.Drawing.Size(123, 13);
            this.labelNumDevice.TabIndex = 6;
            this.labelNumDevice.Text = "Количество устройств:";
            this.labelNumDevice.Visible = false;
            // 
            // btPort2
            // 
            this.btPort2.Location = new System.Drawing.Point(12, 229);
            this.btPort2.Name = "btPort2";
            this.btPort2.Size = new System.Drawing.Size(75, 23);
            this.btPort2.TabIndex = 1;
            this.btPort2.Text = "port";
            this.btPort2.UseVisualStyleBackColor = true;
            this.btPort2.Visible = false;
            // 
            // btSwitch2
            // 
            this.btSwitch2.Location = new System.Drawing.Point(93, 229);
            this.btSwitch2.Name = "btSwitch2";
            this.btSwitch2.Size = new System.Drawing.Size(75, 23);
            this.btSwitch2.TabIndex = 1;
            this.btSwitch2.Text = "dip switch";
            this.btSwitch2.UseVisualStyleBackColor = true;
            this.btSwitch2.Visible = false;
            // 
            // FormDevConf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(512, 262);
            this.Controls.Add(this.btSwitch2);
            this.Controls.Add(this.btPort2);
            this.Controls.Add(this.labelNumDevice);
            this.Controls.Add(this.numericUpDownDevice);
            this.Controls.Add(this.buttonNumDevice);
            this.Controls.Add(this.labelDevice);
            this.Controls.Add(this.comboBoxDevice);
            this.Controls.Add(this.groupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(528, 296);
            this.Name = "FormDevConf";
            this.Text = "FormDevConf";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormDevConf_FormClosed);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDevice)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
