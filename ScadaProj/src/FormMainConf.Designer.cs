namespace ScadaProj
{
    partial class FormMainConf
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMainConf));
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.btAddDevice = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btClear = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.numericUpDownAdd = new System.Windows.Forms.NumericUpDown();
            this.listBoxScan = new System.Windows.Forms.ListBox();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBoxAdd = new System.Windows.Forms.CheckBox();
            this.comboBoxList = new System.Windows.Forms.ComboBox();
            this.panelDev = new System.Windows.Forms.Panel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.richTxtData = new System.Windows.Forms.RichTextBox();
            this.btClearTxt = new System.Windows.Forms.Button();
            this.btRead = new System.Windows.Forms.Button();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.txtLog = new System.Windows.Forms.RichTextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbProgStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.progressBarStatus = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.btProcess = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.btTextFind = new System.Windows.Forms.ToolStripButton();
            this.txtFind = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbWrite = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbRead = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbErrorCrc = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.Time = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.btStart = new System.Windows.Forms.ToolStripButton();
            this.btStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.btFind = new System.Windows.Forms.ToolStripButton();
            this.txtMinAdr = new System.Windows.Forms.ToolStripTextBox();
            this.txtMaxAdr = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
            this.ToolStripMenuItemRsvMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemReg = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemConfR = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemConfMaster1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemRegMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemConfMasterMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemConf1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemConf2 = new System.Windows.Forms.ToolStripMenuItem();
            this.btConfBs = new System.Windows.Forms.ToolStripMenuItem();
            this.btSystemConfig = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btConfig = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAdd)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 300;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // btAddDevice
            // 
            this.btAddDevice.Location = new System.Drawing.Point(1, 3);
            this.btAddDevice.Name = "btAddDevice";
            this.btAddDevice.Size = new System.Drawing.Size(75, 23);
            this.btAddDevice.TabIndex = 21;
            this.btAddDevice.Text = "Добавить";
            this.btAddDevice.UseVisualStyleBackColor = true;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "Telephone.bmp");
            this.imageList1.Images.SetKeyName(1, "Notepad.Bmp");
            this.imageList1.Images.SetKeyName(2, "Address Book.Bmp");
            this.imageList1.Images.SetKeyName(3, "Tools.bmp");
            this.imageList1.Images.SetKeyName(4, "open_sound24_h.bmp");
            this.imageList1.Images.SetKeyName(5, "mm-Play-3.bmp");
            this.imageList1.Images.SetKeyName(6, "mm-Stop-3-2.bmp");
            this.imageList1.Images.SetKeyName(7, "New.Bmp");
            this.imageList1.Images.SetKeyName(8, "Save.Bmp");
            this.imageList1.Images.SetKeyName(9, "Pause256x256.bmp");
            this.imageList1.Images.SetKeyName(10, "arrow_t.bmp");
            this.imageList1.Images.SetKeyName(11, "arrow_t.bmp");
            this.imageList1.Images.SetKeyName(12, "pause.png");
            this.imageList1.Images.SetKeyName(13, "del.png");
            this.imageList1.Images.SetKeyName(14, "refresh.png");
            // 
            // btClear
            // 
            this.btClear.Location = new System.Drawing.Point(80, 3);
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(74, 23);
            this.btClear.TabIndex = 23;
            this.btClear.Text = "Очистить";
            this.btClear.UseVisualStyleBackColor = true;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(4, 29);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(722, 357);
            this.tabControl1.TabIndex = 24;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.btClear);
            this.tabPage1.Controls.Add(this.btAddDevice);
            this.tabPage1.Controls.Add(this.panelDev);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(714, 331);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Опрашиваемые устройства";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.numericUpDownAdd);
            this.groupBox3.Controls.Add(this.listBoxScan);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.checkBoxAdd);
            this.groupBox3.Controls.Add(this.comboBoxList);
            this.groupBox3.Location = new System.Drawing.Point(354, 24);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(356, 304);
            this.groupBox3.TabIndex = 27;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Список найденных устройств";
            // 
            // numericUpDownAdd
            // 
            this.numericUpDownAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.numericUpDownAdd.Location = new System.Drawing.Point(238, 276);
            this.numericUpDownAdd.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownAdd.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownAdd.Name = "numericUpDownAdd";
            this.numericUpDownAdd.Size = new System.Drawing.Size(52, 20);
            this.numericUpDownAdd.TabIndex = 26;
            this.numericUpDownAdd.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // listBoxScan
            // 
            this.listBoxScan.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxScan.FormattingEnabled = true;
            this.listBoxScan.Location = new System.Drawing.Point(6, 15);
            this.listBoxScan.Name = "listBoxScan";
            this.listBoxScan.Size = new System.Drawing.Size(347, 238);
            this.listBoxScan.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(197, 279);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(38, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "Адрес";
            // 
            // checkBoxAdd
            // 
            this.checkBoxAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxAdd.AutoSize = true;
            this.checkBoxAdd.Location = new System.Drawing.Point(11, 258);
            this.checkBoxAdd.Name = "checkBoxAdd";
            this.checkBoxAdd.Size = new System.Drawing.Size(197, 17);
            this.checkBoxAdd.TabIndex = 24;
            this.checkBoxAdd.Text = "Добавить не из списка найденых";
            this.checkBoxAdd.UseVisualStyleBackColor = true;
            // 
            // comboBoxList
            // 
            this.comboBoxList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboBoxList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxList.FormattingEnabled = true;
            this.comboBoxList.Location = new System.Drawing.Point(11, 276);
            this.comboBoxList.Name = "comboBoxList";
            this.comboBoxList.Size = new System.Drawing.Size(161, 21);
            this.comboBoxList.TabIndex = 25;
            // 
            // panelDev
            // 
            this.panelDev.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDev.AutoScroll = true;
            this.panelDev.BackColor = System.Drawing.Color.Silver;
            this.panelDev.Location = new System.Drawing.Point(2, 28);
            this.panelDev.Name = "panelDev";
            this.panelDev.Size = new System.Drawing.Size(346, 300);
            this.panelDev.TabIndex = 22;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.richTxtData);
            this.tabPage2.Controls.Add(this.btClearTxt);
            this.tabPage2.Controls.Add(this.btRead);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(714, 331);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Данные с порта";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // richTxtData
            // 
            this.richTxtData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTxtData.Location = new System.Drawing.Point(4, 33);
            this.richTxtData.Name = "richTxtData";
            this.richTxtData.ReadOnly = true;
            this.richTxtData.Size = new System.Drawing.Size(707, 296);
            this.richTxtData.TabIndex = 14;
            this.richTxtData.Text = "";
            // 
            // btClearTxt
            // 
            this.btClearTxt.Location = new System.Drawing.Point(86, 6);
            this.btClearTxt.Name = "btClearTxt";
            this.btClearTxt.Size = new System.Drawing.Size(75, 23);
            this.btClearTxt.TabIndex = 7;
            this.btClearTxt.Text = "Очистить";
            this.btClearTxt.UseVisualStyleBackColor = true;
            this.btClearTxt.Click += new System.EventHandler(this.btClearTxt_Click);
            // 
            // btRead
            // 
            this.btRead.Location = new System.Drawing.Point(6, 6);
            this.btRead.Name = "btRead";
            this.btRead.Size = new System.Drawing.Size(75, 23);
            this.btRead.TabIndex = 6;
            this.btRead.Text = "Считывать";
            this.btRead.UseVisualStyleBackColor = true;
            this.btRead.Click += new System.EventHandler(this.btRead_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.txtLog);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(714, 331);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Журнал";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // txtLog
            // 
            this.txtLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLog.Location = new System.Drawing.Point(2, 2);
            this.txtLog.Name = "txtLog";
            this.txtLog.Size = new System.Drawing.Size(709, 326);
            this.txtLog.TabIndex = 0;
            this.txtLog.Text = "";
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.lbProgStatus,
            this.toolStripSeparator4,
            this.progressBarStatus,
            this.toolStripSeparator5,
            this.toolStripStatusLabel2,
            this.btProcess,
            this.toolStripSeparator7,
            this.btTextFind,
            this.txtFind,
            this.toolStripSeparator6,
            this.toolStripStatusLabel4,
            this.lbWrite,
            this.lbRead,
            this.lbErrorCrc});
            this.statusStrip1.Location = new System.Drawing.Point(0, 386);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(724, 26);
            this.statusStrip1.TabIndex = 29;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(46, 21);
            this.toolStripStatusLabel1.Text = "Статус:";
            // 
            // lbProgStatus
            // 
            this.lbProgStatus.Name = "lbProgStatus";
            this.lbProgStatus.Size = new System.Drawing.Size(68, 21);
            this.lbProgStatus.Text = "нет опроса";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 26);
            // 
            // progressBarStatus
            // 
            this.progressBarStatus.Name = "progressBarStatus";
            this.progressBarStatus.Size = new System.Drawing.Size(100, 20);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 26);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(56, 21);
            this.toolStripStatusLabel2.Text = "com port";
            // 
            // btProcess
            // 
            this.btProcess.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btProcess.Image = global::ScadaProj.Properties.Resources.com;
            this.btProcess.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btProcess.Name = "btProcess";
            this.btProcess.Size = new System.Drawing.Size(24, 24);
            this.btProcess.Text = "Состояние сом порта";
            this.btProcess.ToolTipText = "Состояние сом порта";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 26);
            // 
            // btTextFind
            // 
            this.btTextFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btTextFind.Image = global::ScadaProj.Properties.Resources.findTxt;
            this.btTextFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btTextFind.Name = "btTextFind";
            this.btTextFind.Size = new System.Drawing.Size(24, 24);
            this.btTextFind.Text = "Поиск строки в данных с порта";
            // 
            // txtFind
            // 
            this.txtFind.Name = "txtFind";
            this.txtFind.Size = new System.Drawing.Size(100, 26);
            this.txtFind.ToolTipText = "строка поиска";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 26);
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(53, 21);
            this.toolStripStatusLabel4.Text = "Данные:";
            // 
            // lbWrite
            // 
            this.lbWrite.ForeColor = System.Drawing.Color.Blue;
            this.lbWrite.Name = "lbWrite";
            this.lbWrite.Size = new System.Drawing.Size(60, 21);
            this.lbWrite.Text = "отправка,";
            // 
            // lbRead
            // 
            this.lbRead.Name = "lbRead";
            this.lbRead.Size = new System.Drawing.Size(46, 21);
            this.lbRead.Text = "прием,";
            // 
            // lbErrorCrc
            // 
            this.lbErrorCrc.ForeColor = System.Drawing.Color.Red;
            this.lbErrorCrc.Name = "lbErrorCrc";
            this.lbErrorCrc.Size = new System.Drawing.Size(41, 21);
            this.lbErrorCrc.Text = "битые";
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Time,
            this.toolStripLabel2,
            this.btStart,
            this.btStop,
            this.toolStripSeparator8,
            this.btFind,
            this.txtMinAdr,
            this.txtMaxAdr,
            this.toolStripSeparator2,
            this.toolStripSplitButton1,
            this.btSystemConfig,
            this.toolStripSeparator1,
            this.btConfig,
            this.toolStripSeparator3});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(724, 27);
            this.toolStrip1.TabIndex = 30;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // Time
            // 
            this.Time.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.Time.Name = "Time";
            this.Time.Size = new System.Drawing.Size(13, 24);
            this.Time.Text = "0";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(95, 24);
            this.toolStripLabel2.Text = "Текущее время:";
            // 
            // btStart
            // 
            this.btStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btStart.Image = ((System.Drawing.Image)(resources.GetObject("btStart.Image")));
            this.btStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btStart.Name = "btStart";
            this.btStart.Size = new System.Drawing.Size(42, 24);
            this.btStart.Text = "Старт";
            // 
            // btStop
            // 
            this.btStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btStop.Enabled = false;
            this.btStop.ForeColor = System.Drawing.Color.Red;
            this.btStop.Image = ((System.Drawing.Image)(resources.GetObject("btStop.Image")));
            this.btStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btStop.Name = "btStop";
            this.btStop.Size = new System.Drawing.Size(38, 24);
            this.btStop.Text = "Стоп";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 27);
            // 
            // btFind
            // 
            this.btFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btFind.Image = global::ScadaProj.Properties.Resources.find;
            this.btFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btFind.Name = "btFind";
            this.btFind.Size = new System.Drawing.Size(24, 24);
            this.btFind.Text = "Поиск устройства";
            // 
            // txtMinAdr
            // 
            this.txtMinAdr.Name = "txtMinAdr";
            this.txtMinAdr.Size = new System.Drawing.Size(25, 27);
            this.txtMinAdr.Text = "1";
            this.txtMinAdr.ToolTipText = "Начальный адрес для поиска";
            // 
            // txtMaxAdr
            // 
            this.txtMaxAdr.Name = "txtMaxAdr";
            this.txtMaxAdr.Size = new System.Drawing.Size(25, 27);
            this.txtMaxAdr.Text = "250";
            this.txtMaxAdr.ToolTipText = "Конечный адрес для поиска";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 27);
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripSplitButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemRsvMaster,
            this.ToolStripMenuItemReg,
            this.ToolStripMenuItemConfR,
            this.ToolStripMenuItemConfMaster1,
            this.ToolStripMenuItemRegMaster,
            this.ToolStripMenuItemConfMasterMaster,
            this.ToolStripMenuItemConf1,
            this.ToolStripMenuItemConf2,
            this.btConfBs});
            this.toolStripSplitButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButton1.Image")));
            this.toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolStripSplitButton1.Size = new System.Drawing.Size(222, 24);
            this.toolStripSplitButton1.Text = "Конфигурация системы САКЗ-МК-Е";
            this.toolStripSplitButton1.ButtonClick += new System.EventHandler(this.toolStripSplitButton1_ButtonClick);
            // 
            // ToolStripMenuItemRsvMaster
            // 
            this.ToolStripMenuItemRsvMaster.Name = "ToolStripMenuItemRsvMaster";
            this.ToolStripMenuItemRsvMaster.Size = new System.Drawing.Size(458, 22);
            this.ToolStripMenuItemRsvMaster.Text = "1. Сброс ведущего.";
            this.ToolStripMenuItemRsvMaster.Click += new System.EventHandler(this.ToolStripMenuItemRsvMaster_Click);
            // 
            // ToolStripMenuItemReg
            // 
            this.ToolStripMenuItemReg.Name = "ToolStripMenuItemReg";
            this.ToolStripMenuItemReg.Size = new System.Drawing.Size(458, 22);
            this.ToolStripMenuItemReg.Text = "2. Регистрация абонентов.";
            this.ToolStripMenuItemReg.Click += new System.EventHandler(this.ToolStripMenuItemReg_Click);
            // 
            // ToolStripMenuItemConfR
            // 
            this.ToolStripMenuItemConfR.Name = "ToolStripMenuItemConfR";
            this.ToolStripMenuItemConfR.Size = new System.Drawing.Size(458, 22);
            this.ToolStripMenuItemConfR.Text = "3. Конфигурация радио-ведущего(ведомого).";
            this.ToolStripMenuItemConfR.Click += new System.EventHandler(this.ToolStripMenuItemConfR_Click);
            // 
            // ToolStripMenuItemConfMaster1
            // 
            this.ToolStripMenuItemConfMaster1.Name = "ToolStripMenuItemConfMaster1";
            this.ToolStripMenuItemConfMaster1.Size = new System.Drawing.Size(458, 22);
            this.ToolStripMenuItemConfMaster1.Text = "4. Конфигурация мастершлюза.";
            this.ToolStripMenuItemConfMaster1.Click += new System.EventHandler(this.ToolStripMenuItemConfMaster1_Click);
            // 
            // ToolStripMenuItemRegMaster
            // 
            this.ToolStripMenuItemRegMaster.Name = "ToolStripMenuItemRegMaster";
            this.ToolStripMenuItemRegMaster.Size = new System.Drawing.Size(458, 22);
            this.ToolStripMenuItemRegMaster.Text = "5. Регистрация мастершлюза в системе.";
            this.ToolStripMenuItemRegMaster.Click += new System.EventHandler(this.ToolStripMenuItemRegMaster_Click);
            // 
            // ToolStripMenuItemConfMasterMaster
            // 
            this.ToolStripMenuItemConfMasterMaster.Name = "ToolStripMenuItemConfMasterMaster";
            this.ToolStripMenuItemConfMasterMaster.Size = new System.Drawing.Size(458, 22);
            this.ToolStripMenuItemConfMasterMaster.Text = "6. Конфигурация шлюза (ведомый1 - ведомый2). ПД-ЕР, БС-01.";
            this.ToolStripMenuItemConfMasterMaster.Click += new System.EventHandler(this.ToolStripMenuItemConfMasterMaster_Click);
            // 
            // ToolStripMenuItemConf1
            // 
            this.ToolStripMenuItemConf1.Name = "ToolStripMenuItemConf1";
            this.ToolStripMenuItemConf1.Size = new System.Drawing.Size(458, 22);
            this.ToolStripMenuItemConf1.Text = "7. Конфигурация ретранслятора. ПД-ЕР, БС-01.";
            this.ToolStripMenuItemConf1.Click += new System.EventHandler(this.ToolStripMenuItemConf1_Click);
            // 
            // ToolStripMenuItemConf2
            // 
            this.ToolStripMenuItemConf2.Name = "ToolStripMenuItemConf2";
            this.ToolStripMenuItemConf2.Size = new System.Drawing.Size(458, 22);
            this.ToolStripMenuItemConf2.Text = "8. Регистрация шлюза  в системе(ведомый1 — ведомый2)БС01, БС02.";
            this.ToolStripMenuItemConf2.Click += new System.EventHandler(this.ToolStripMenuItemConf2_Click);
            // 
            // btConfBs
            // 
            this.btConfBs.Name = "btConfBs";
            this.btConfBs.Size = new System.Drawing.Size(458, 22);
            this.btConfBs.Text = "9. Настройка БС в режиме шлюза";
            // 
            // btSystemConfig
            // 
            this.btSystemConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btSystemConfig.Image = ((System.Drawing.Image)(resources.GetObject("btSystemConfig.Image")));
            this.btSystemConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btSystemConfig.Name = "btSystemConfig";
            this.btSystemConfig.Size = new System.Drawing.Size(129, 24);
            this.btSystemConfig.Text = "Построение системы";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
            // 
            // btConfig
            // 
            this.btConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btConfig.Image = global::ScadaProj.Properties.Resources.conf;
            this.btConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btConfig.Name = "btConfig";
            this.btConfig.Size = new System.Drawing.Size(24, 24);
            this.btConfig.Text = "Конфигурация";
            this.btConfig.Click += new System.EventHandler(this.btConfig_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 27);
            // 
            // FormMainConf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(724, 412);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(720, 448);
            this.Name = "FormMainConf";
            this.Text = "Конфигуратор";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAdd)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Button btAddDevice;
        private System.Windows.Forms.Button btClear;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button btRead;
        private System.Windows.Forms.Button btClearTxt;
        private System.Windows.Forms.ComboBox comboBoxList;
        private System.Windows.Forms.CheckBox checkBoxAdd;
        private System.Windows.Forms.NumericUpDown numericUpDownAdd;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel lbProgStatus;
        private System.Windows.Forms.ToolStripProgressBar progressBarStatus;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel Time;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btConfig;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btStart;
        private System.Windows.Forms.ToolStripButton btStop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btFind;
        private System.Windows.Forms.ToolStripButton btProcess;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.RichTextBox richTxtData;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripStatusLabel lbWrite;
        private System.Windows.Forms.ToolStripStatusLabel lbRead;
        private System.Windows.Forms.ToolStripStatusLabel lbErrorCrc;
        private System.Windows.Forms.ToolStripButton btTextFind;
        private System.Windows.Forms.ToolStripTextBox txtFind;
        private System.Windows.Forms.ToolStripTextBox txtMinAdr;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripTextBox txtMaxAdr;
        private System.Windows.Forms.Panel panelDev;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ListBox listBoxScan;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.RichTextBox txtLog;
        private System.Windows.Forms.ToolStripButton btSystemConfig;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemRsvMaster;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemReg;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemConfR;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemConfMaster1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemRegMaster;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemConfMasterMaster;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemConf1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemConf2;
        private System.Windows.Forms.ToolStripMenuItem btConfBs;
    }
}
