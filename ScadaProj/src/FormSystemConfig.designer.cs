namespace ScadaProj
{
    partial class FormSystemConfig
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScadaProj.FormSystemConfig));
            this.panelSystem = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel6 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbDev = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel7 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbX = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbY = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel8 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbControl = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel10 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel9 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbNameEdit = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel11 = new System.Windows.Forms.ToolStripStatusLabel();
            this.btLog = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.tcTab = new System.Windows.Forms.TabControl();
            this.tpSystem = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tpLog = new System.Windows.Forms.TabPage();
            this.tbLog = new System.Windows.Forms.TextBox();
            this.btControl = new System.Windows.Forms.ToolStrip();
            this.btNewSystem = new System.Windows.Forms.ToolStripButton();
            this.btOpenSystem = new System.Windows.Forms.ToolStripButton();
            this.btSaveSystem = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.btStart = new System.Windows.Forms.ToolStripButton();
            this.btCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btConfNext = new System.Windows.Forms.ToolStripButton();
            this.btConfBeck = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btValidating = new System.Windows.Forms.ToolStripButton();
            this.btDel = new System.Windows.Forms.ToolStripButton();
            this.btToolStrip = new System.Windows.Forms.ToolStripSplitButton();
            this.btConf0 = new System.Windows.Forms.ToolStripMenuItem();
            this.btConf1 = new System.Windows.Forms.ToolStripMenuItem();
            this.btConf2 = new System.Windows.Forms.ToolStripMenuItem();
            this.btConf3 = new System.Windows.Forms.ToolStripMenuItem();
            this.btConf4 = new System.Windows.Forms.ToolStripMenuItem();
            this.btConf5 = new System.Windows.Forms.ToolStripMenuItem();
            this.btConf6 = new System.Windows.Forms.ToolStripMenuItem();
            this.btConf7 = new System.Windows.Forms.ToolStripMenuItem();
            this.btConf8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.numericUpDownMaster = new System.Windows.Forms.NumericUpDown();
            this.lbAdrMaster = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxEdit = new System.Windows.Forms.ComboBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonSzCO = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSzCH = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonBs = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPD_E = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonBsu_e = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonBsu_ke = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonBrv = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonBur = new System.Windows.Forms.ToolStripButton();
            this.btSendScada = new System.Windows.Forms.Button();
            this.numericUpDownStartAdr = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownStopAdr = new System.Windows.Forms.NumericUpDown();
            this.statusStrip1.SuspendLayout();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.RightToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.tcTab.SuspendLayout();
            this.tpSystem.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tpLog.SuspendLayout();
            this.btControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaster)).BeginInit();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartAdr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStopAdr)).BeginInit();
            this.SuspendLayout();
            // 
            // panelSystem
            // 
            this.panelSystem.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSystem.AutoScroll = true;
            this.panelSystem.BackColor = System.Drawing.Color.Silver;
            this.panelSystem.Location = new System.Drawing.Point(6, 19);
            this.panelSystem.Name = "panelSystem";
            this.panelSystem.Size = new System.Drawing.Size(771, 388);
            this.panelSystem.TabIndex = 0;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel4,
            this.lbStatus,
            this.toolStripProgressBar1,
            this.toolStripStatusLabel6,
            this.toolStripStatusLabel1,
            this.lbDev,
            this.toolStripStatusLabel7,
            this.toolStripStatusLabel2,
            this.lbX,
            this.toolStripStatusLabel3,
            this.lbY,
            this.toolStripStatusLabel8,
            this.toolStripStatusLabel5,
            this.lbControl,
            this.toolStripStatusLabel10,
            this.toolStripStatusLabel9,
            this.lbNameEdit,
            this.toolStripStatusLabel11,
            this.btLog});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(963, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(46, 17);
            this.toolStripStatusLabel4.Text = "Статус:";
            // 
            // lbStatus
            // 
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(81, 17);
            this.lbStatus.Text = " нет действий";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            // 
            // toolStripStatusLabel6
            // 
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            this.toolStripStatusLabel6.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabel6.Text = "|";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(53, 17);
            this.toolStripStatusLabel1.Text = "Выбран:";
            // 
            // lbDev
            // 
            this.lbDev.Name = "lbDev";
            this.lbDev.Size = new System.Drawing.Size(38, 17);
            this.lbDev.Text = "пусто";
            // 
            // toolStripStatusLabel7
            // 
            this.toolStripStatusLabel7.Name = "toolStripStatusLabel7";
            this.toolStripStatusLabel7.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabel7.Text = "|";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(17, 17);
            this.toolStripStatusLabel2.Text = "X:";
            // 
            // lbX
            // 
            this.lbX.Name = "lbX";
            this.lbX.Size = new System.Drawing.Size(13, 17);
            this.lbX.Text = "0";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(17, 17);
            this.toolStripStatusLabel3.Text = "Y:";
            // 
            // lbY
            // 
            this.lbY.Name = "lbY";
            this.lbY.Size = new System.Drawing.Size(13, 17);
            this.lbY.Text = "0";
            // 
            // toolStripStatusLabel8
            // 
            this.toolStripStatusLabel8.Name = "toolStripStatusLabel8";
            this.toolStripStatusLabel8.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabel8.Text = "|";
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new System.Drawing.Size(50, 17);
            this.toolStripStatusLabel5.Text = "Control:";
            // 
            // lbControl
            // 
            this.lbControl.Name = "lbControl";
            this.lbControl.Size = new System.Drawing.Size(13, 17);
            this.lbControl.Text = "0";
            // 
            // toolStripStatusLabel10
            // 
            this.toolStripStatusLabel10.Name = "toolStripStatusLabel10";
            this.toolStripStatusLabel10.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabel10.Text = "|";
            // 
            // toolStripStatusLabel9
            // 
            this.toolStripStatusLabel9.Name = "toolStripStatusLabel9";
            this.toolStripStatusLabel9.Size = new System.Drawing.Size(191, 17);
            this.toolStripStatusLabel9.Text = "Список режимов для устройства:";
            // 
            // lbNameEdit
            // 
            this.lbNameEdit.Name = "lbNameEdit";
            this.lbNameEdit.Size = new System.Drawing.Size(38, 17);
            this.lbNameEdit.Text = "пусто";
            // 
            // toolStripStatusLabel11
            // 
            this.toolStripStatusLabel11.Name = "toolStripStatusLabel11";
            this.toolStripStatusLabel11.Size = new System.Drawing.Size(12, 17);
            this.toolStripStatusLabel11.Text = "_";
            // 
            // btLog
            // 
            this.btLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btLog.Image = ((System.Drawing.Image)(resources.GetObject("btLog.Image")));
            this.btLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btLog.Name = "btLog";
            this.btLog.Size = new System.Drawing.Size(28, 20);
            this.btLog.Text = "log";
            this.btLog.ToolTipText = "Отмена";
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.AutoScroll = true;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.numericUpDownStopAdr);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.btSendScada);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tcTab);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.btControl);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.numericUpDownStartAdr);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.numericUpDownMaster);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lbAdrMaster);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.label1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.comboBoxEdit);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(806, 499);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            // 
            // toolStripContainer1.RightToolStripPanel
            // 
            this.toolStripContainer1.RightToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripContainer1.RightToolStripPanel.Controls.Add(this.toolStrip1);
            this.toolStripContainer1.Size = new System.Drawing.Size(963, 521);
            this.toolStripContainer1.TabIndex = 3;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanelVisible = false;
            // 
            // tcTab
            // 
            this.tcTab.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcTab.Controls.Add(this.tpSystem);
            this.tcTab.Controls.Add(this.tpLog);
            this.tcTab.Location = new System.Drawing.Point(9, 53);
            this.tcTab.Name = "tcTab";
            this.tcTab.SelectedIndex = 0;
            this.tcTab.Size = new System.Drawing.Size(794, 443);
            this.tcTab.TabIndex = 10;
            // 
            // tpSystem
            // 
            this.tpSystem.Controls.Add(this.groupBox1);
            this.tpSystem.Location = new System.Drawing.Point(4, 22);
            this.tpSystem.Name = "tpSystem";
            this.tpSystem.Padding = new System.Windows.Forms.Padding(3);
            this.tpSystem.Size = new System.Drawing.Size(786, 417);
            this.tpSystem.TabIndex = 0;
            this.tpSystem.Text = "Система";
            this.tpSystem.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.panelSystem);
            this.groupBox1.Location = new System.Drawing.Point(3, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(780, 413);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "_";
            // 
            // tpLog
            // 
            this.tpLog.Controls.Add(this.tbLog);
            this.tpLog.Location = new System.Drawing.Point(4, 22);
            this.tpLog.Name = "tpLog";
            this.tpLog.Padding = new System.Windows.Forms.Padding(3);
            this.tpLog.Size = new System.Drawing.Size(786, 417);
            this.tpLog.TabIndex = 1;
            this.tpLog.Text = "log";
            this.tpLog.UseVisualStyleBackColor = true;
            // 
            // tbLog
            // 
            this.tbLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbLog.Location = new System.Drawing.Point(3, 3);
            this.tbLog.Multiline = true;
            this.tbLog.Name = "tbLog";
            this.tbLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbLog.Size = new System.Drawing.Size(780, 408);
            this.tbLog.TabIndex = 0;
            // 
            // btControl
            // 
            this.btControl.Dock = System.Windows.Forms.DockStyle.None;
            this.btControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btNewSystem,
            this.btOpenSystem,
            this.btSaveSystem,
            this.toolStripSeparator,
            this.btStart,
            this.btCancel,
            this.toolStripSeparator2,
            this.btConfNext,
            this.btConfBeck,
            this.toolStripSeparator1,
            this.btValidating,
            this.btDel,
            this.btToolStrip,
            this.toolStripSeparator3});
            this.btControl.Location = new System.Drawing.Point(0, 0);
            this.btControl.Name = "btControl";
            this.btControl.Size = new System.Drawing.Size(781, 25);
            this.btControl.TabIndex = 8;
            this.btControl.Text = "toolStrip2";
            // 
            // btNewSystem
            // 
            this.btNewSystem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btNewSystem.Image = ((System.Drawing.Image)(resources.GetObject("btNewSystem.Image")));
            this.btNewSystem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btNewSystem.Name = "btNewSystem";
            this.btNewSystem.Size = new System.Drawing.Size(23, 22);
            this.btNewSystem.Text = "&Создать";
            // 
            // btOpenSystem
            // 
            this.btOpenSystem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btOpenSystem.Image = ((System.Drawing.Image)(resources.GetObject("btOpenSystem.Image")));
            this.btOpenSystem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btOpenSystem.Name = "btOpenSystem";
            this.btOpenSystem.Size = new System.Drawing.Size(23, 22);
            this.btOpenSystem.Text = "&Открыть";
            // 
            // btSaveSystem
            // 
            this.btSaveSystem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btSaveSystem.Image = ((System.Drawing.Image)(resources.GetObject("btSaveSystem.Image")));
            this.btSaveSystem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btSaveSystem.Name = "btSaveSystem";
            this.btSaveSystem.Size = new System.Drawing.Size(23, 22);
            this.btSaveSystem.Text = "&Сохранить";
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // btStart
            // 
            this.btStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btStart.Image = ((System.Drawing.Image)(resources.GetObject("btStart.Image")));
            this.btStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btStart.Name = "btStart";
            this.btStart.Size = new System.Drawing.Size(117, 22);
            this.btStart.Text = "Сконфигурировать";
            // 
            // btCancel
            // 
            this.btCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btCancel.Image = ((System.Drawing.Image)(resources.GetObject("btCancel.Image")));
            this.btCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(53, 22);
            this.btCancel.Text = "Отмена";
            this.btCancel.ToolTipText = "Отмена";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btConfNext
            // 
            this.btConfNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btConfNext.Enabled = false;
            this.btConfNext.Image = ((System.Drawing.Image)(resources.GetObject("btConfNext.Image")));
            this.btConfNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btConfNext.Name = "btConfNext";
            this.btConfNext.Size = new System.Drawing.Size(79, 22);
            this.btConfNext.Text = "Следующий";
            // 
            // btConfBeck
            // 
            this.btConfBeck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btConfBeck.Enabled = false;
            this.btConfBeck.Image = ((System.Drawing.Image)(resources.GetObject("btConfBeck.Image")));
            this.btConfBeck.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btConfBeck.Name = "btConfBeck";
            this.btConfBeck.Size = new System.Drawing.Size(85, 22);
            this.btConfBeck.Text = "Предыдущий";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btValidating
            // 
            this.btValidating.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btValidating.Image = ((System.Drawing.Image)(resources.GetObject("btValidating.Image")));
            this.btValidating.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btValidating.Name = "btValidating";
            this.btValidating.Size = new System.Drawing.Size(65, 22);
            this.btValidating.Text = "Проверка";
            // 
            // btDel
            // 
            this.btDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btDel.Image = ((System.Drawing.Image)(resources.GetObject("btDel.Image")));
            this.btDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btDel.Name = "btDel";
            this.btDel.Size = new System.Drawing.Size(55, 22);
            this.btDel.Text = "Удалить";
            // 
            // btToolStrip
            // 
            this.btToolStrip.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btToolStrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btToolStrip.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btConf0,
            this.btConf1,
            this.btConf2,
            this.btConf3,
            this.btConf4,
            this.btConf5,
            this.btConf6,
            this.btConf7,
            this.btConf8});
            this.btToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("btToolStrip.Image")));
            this.btToolStrip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btToolStrip.Name = "btToolStrip";
            this.btToolStrip.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btToolStrip.Size = new System.Drawing.Size(222, 22);
            this.btToolStrip.Text = "Конфигурация системы САКЗ-МК-Е";
            // 
            // btConf0
            // 
            this.btConf0.Name = "btConf0";
            this.btConf0.Size = new System.Drawing.Size(458, 22);
            this.btConf0.Text = "1. Сброс ведущего.";
            // 
            // btConf1
            // 
            this.btConf1.Name = "btConf1";
            this.btConf1.Size = new System.Drawing.Size(458, 22);
            this.btConf1.Text = "2. Регистрация абонентов.";
            // 
            // btConf2
            // 
            this.btConf2.Name = "btConf2";
            this.btConf2.Size = new System.Drawing.Size(458, 22);
            this.btConf2.Text = "3. Конфигурация радио-ведущего(ведомого).";
            // 
            // btConf3
            // 
            this.btConf3.Name = "btConf3";
            this.btConf3.Size = new System.Drawing.Size(458, 22);
            this.btConf3.Text = "4. Конфигурация мастершлюза.";
            // 
            // btConf4
            // 
            this.btConf4.Name = "btConf4";
            this.btConf4.Size = new System.Drawing.Size(458, 22);
            this.btConf4.Text = "5. Регистрация мастершлюза в системе.";
            // 
            // btConf5
            // 
            this.btConf5.Name = "btConf5";
            this.btConf5.Size = new System.Drawing.Size(458, 22);
            this.btConf5.Text = "6. Конфигурация шлюза (ведомый1 - ведомый2). ПД-ЕР, БС-01.";
            // 
            // btConf6
            // 
            this.btConf6.Name = "btConf6";
            this.btConf6.Size = new System.Drawing.Size(458, 22);
            this.btConf6.Text = "7. Конфигурация ретранслятора. ПД-ЕР, БС-01.";
            // 
            // btConf7
            // 
            this.btConf7.Name = "btConf7";
            this.btConf7.Size = new System.Drawing.Size(458, 22);
            this.btConf7.Text = "8. Регистрация шлюза  в системе(ведомый1 — ведомый2)БС01, БС02.";
            // 
            // btConf8
            // 
            this.btConf8.Name = "btConf8";
            this.btConf8.Size = new System.Drawing.Size(458, 22);
            this.btConf8.Text = "9. Настройка БС в режиме шлюза";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // numericUpDownMaster
            // 
            this.numericUpDownMaster.Location = new System.Drawing.Point(462, 30);
            this.numericUpDownMaster.Maximum = new decimal(new int[] {
            248,
            0,
            0,
            0});
            this.numericUpDownMaster.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMaster.Name = "numericUpDownMaster";
            this.numericUpDownMaster.Size = new System.Drawing.Size(56, 20);
            this.numericUpDownMaster.TabIndex = 7;
            this.numericUpDownMaster.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lbAdrMaster
            // 
            this.lbAdrMaster.AutoSize = true;
            this.lbAdrMaster.Location = new System.Drawing.Point(364, 33);
            this.lbAdrMaster.Name = "lbAdrMaster";
            this.lbAdrMaster.Size = new System.Drawing.Size(93, 13);
            this.lbAdrMaster.TabIndex = 6;
            this.lbAdrMaster.Text = "Адрес ведущего:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(519, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Режимы устройства:";
            // 
            // comboBoxEdit
            // 
            this.comboBoxEdit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEdit.FormattingEnabled = true;
            this.comboBoxEdit.Location = new System.Drawing.Point(632, 29);
            this.comboBoxEdit.Name = "comboBoxEdit";
            this.comboBoxEdit.Size = new System.Drawing.Size(159, 21);
            this.comboBoxEdit.TabIndex = 4;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(26, 36);
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripButtonSzCO,
            this.toolStripButtonSzCH,
            this.toolStripButtonBs,
            this.toolStripButtonPD_E,
            this.toolStripButtonBsu_e,
            this.toolStripButtonBsu_ke,
            this.toolStripButtonBrv,
            this.toolStripButtonBur});
            this.toolStrip1.Location = new System.Drawing.Point(0, 3);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(157, 373);
            this.toolStrip1.TabIndex = 0;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(155, 15);
            this.toolStripLabel1.Text = "Элементы";
            // 
            // toolStripButtonSzCO
            // 
            this.toolStripButtonSzCO.Image = global::ScadaProj.Properties.Resources.CO;
            this.toolStripButtonSzCO.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButtonSzCO.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSzCO.Name = "toolStripButtonSzCO";
            this.toolStripButtonSzCO.Size = new System.Drawing.Size(155, 40);
            this.toolStripButtonSzCO.Text = "Сигнализатор CO";
            // 
            // toolStripButtonSzCH
            // 
            this.toolStripButtonSzCH.Image = global::ScadaProj.Properties.Resources.CH;
            this.toolStripButtonSzCH.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButtonSzCH.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSzCH.Name = "toolStripButtonSzCH";
            this.toolStripButtonSzCH.Size = new System.Drawing.Size(155, 40);
            this.toolStripButtonSzCH.Text = "Сигнализатор CH";
            // 
            // toolStripButtonBs
            // 
            this.toolStripButtonBs.Image = global::ScadaProj.Properties.Resources.БС;
            this.toolStripButtonBs.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButtonBs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBs.Name = "toolStripButtonBs";
            this.toolStripButtonBs.Size = new System.Drawing.Size(155, 40);
            this.toolStripButtonBs.Text = "Блок связи";
            // 
            // toolStripButtonPD_E
            // 
            this.toolStripButtonPD_E.Image = global::ScadaProj.Properties.Resources.ПД_Е;
            this.toolStripButtonPD_E.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButtonPD_E.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPD_E.Name = "toolStripButtonPD_E";
            this.toolStripButtonPD_E.Size = new System.Drawing.Size(155, 40);
            this.toolStripButtonPD_E.Text = "Пульт диспетчерский";
            // 
            // toolStripButtonBsu_e
            // 
            this.toolStripButtonBsu_e.Image = global::ScadaProj.Properties.Resources.БСУ_Е;
            this.toolStripButtonBsu_e.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButtonBsu_e.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBsu_e.Name = "toolStripButtonBsu_e";
            this.toolStripButtonBsu_e.Size = new System.Drawing.Size(155, 40);
            this.toolStripButtonBsu_e.Text = "БСУ-Е";
            this.toolStripButtonBsu_e.ToolTipText = "БСУ-Е";
            // 
            // toolStripButtonBsu_ke
            // 
            this.toolStripButtonBsu_ke.Image = global::ScadaProj.Properties.Resources.БСУ_КЕ1;
            this.toolStripButtonBsu_ke.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButtonBsu_ke.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBsu_ke.Name = "toolStripButtonBsu_ke";
            this.toolStripButtonBsu_ke.Size = new System.Drawing.Size(155, 40);
            this.toolStripButtonBsu_ke.Text = "БСУ-КЕ";
            // 
            // toolStripButtonBrv
            // 
            this.toolStripButtonBrv.Image = global::ScadaProj.Properties.Resources.брв;
            this.toolStripButtonBrv.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButtonBrv.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBrv.Name = "toolStripButtonBrv";
            this.toolStripButtonBrv.Size = new System.Drawing.Size(155, 40);
            this.toolStripButtonBrv.Text = "БРВ";
            // 
            // toolStripButtonBur
            // 
            this.toolStripButtonBur.Image = global::ScadaProj.Properties.Resources.бур;
            this.toolStripButtonBur.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButtonBur.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBur.Name = "toolStripButtonBur";
            this.toolStripButtonBur.Size = new System.Drawing.Size(155, 40);
            this.toolStripButtonBur.Text = "БУР";
            this.toolStripButtonBur.ToolTipText = "БУР";
            // 
            // btSendScada
            // 
            this.btSendScada.Location = new System.Drawing.Point(9, 23);
            this.btSendScada.Name = "btSendScada";
            this.btSendScada.Size = new System.Drawing.Size(128, 23);
            this.btSendScada.TabIndex = 11;
            this.btSendScada.Text = "Перенести на скаду";
            this.btSendScada.UseVisualStyleBackColor = true;
            this.btSendScada.Visible = false;
            // 
            // numericUpDownStartAdr
            // 
            this.numericUpDownStartAdr.Location = new System.Drawing.Point(143, 25);
            this.numericUpDownStartAdr.Maximum = new decimal(new int[] {
            248,
            0,
            0,
            0});
            this.numericUpDownStartAdr.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownStartAdr.Name = "numericUpDownStartAdr";
            this.numericUpDownStartAdr.Size = new System.Drawing.Size(46, 20);
            this.numericUpDownStartAdr.TabIndex = 7;
            this.numericUpDownStartAdr.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownStartAdr.Visible = false;
            // 
            // numericUpDownStopAdr
            // 
            this.numericUpDownStopAdr.Location = new System.Drawing.Point(195, 25);
            this.numericUpDownStopAdr.Maximum = new decimal(new int[] {
            248,
            0,
            0,
            0});
            this.numericUpDownStopAdr.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownStopAdr.Name = "numericUpDownStopAdr";
            this.numericUpDownStopAdr.Size = new System.Drawing.Size(46, 20);
            this.numericUpDownStopAdr.TabIndex = 12;
            this.numericUpDownStopAdr.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownStopAdr.Visible = false;
            // 
            // FormSystemConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(963, 521);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormSystemConfig";
            this.Text = "Построение системы";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.PerformLayout();
            this.toolStripContainer1.RightToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.RightToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.tcTab.ResumeLayout(false);
            this.tpSystem.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tpLog.ResumeLayout(false);
            this.tpLog.PerformLayout();
            this.btControl.ResumeLayout(false);
            this.btControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaster)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartAdr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStopAdr)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panelSystem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lbStatus;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonSzCO;
        private System.Windows.Forms.ToolStripButton toolStripButtonSzCH;
        private System.Windows.Forms.ToolStripButton toolStripButtonBs;
        private System.Windows.Forms.ToolStripButton toolStripButtonPD_E;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel lbDev;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel lbX;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel lbY;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
        private System.Windows.Forms.ToolStripStatusLabel lbControl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxEdit;
        private System.Windows.Forms.ToolStripStatusLabel lbNameEdit;
        private System.Windows.Forms.NumericUpDown numericUpDownMaster;
        private System.Windows.Forms.Label lbAdrMaster;
        private System.Windows.Forms.ToolStripButton toolStripButtonBsu_e;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel6;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel7;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel8;
        private System.Windows.Forms.ToolStripButton toolStripButtonBsu_ke;
        private System.Windows.Forms.ToolStripButton toolStripButtonBrv;
        private System.Windows.Forms.ToolStripButton toolStripButtonBur;
        private System.Windows.Forms.ToolStrip btControl;
        private System.Windows.Forms.ToolStripButton btStart;
        private System.Windows.Forms.ToolStripButton btDel;
        private System.Windows.Forms.ToolStripButton btCancel;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel10;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btConfNext;
        private System.Windows.Forms.ToolStripButton btConfBeck;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ToolStripButton btValidating;
        private System.Windows.Forms.ToolStripButton btNewSystem;
        private System.Windows.Forms.ToolStripButton btOpenSystem;
        private System.Windows.Forms.ToolStripButton btSaveSystem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripSplitButton btToolStrip;
        private System.Windows.Forms.ToolStripMenuItem btConf0;
        private System.Windows.Forms.ToolStripMenuItem btConf1;
        private System.Windows.Forms.ToolStripMenuItem btConf2;
        private System.Windows.Forms.ToolStripMenuItem btConf3;
        private System.Windows.Forms.ToolStripMenuItem btConf4;
        private System.Windows.Forms.ToolStripMenuItem btConf5;
        private System.Windows.Forms.ToolStripMenuItem btConf6;
        private System.Windows.Forms.ToolStripMenuItem btConf7;
        private System.Windows.Forms.ToolStripMenuItem btConf8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel11;
        private System.Windows.Forms.ToolStripButton btLog;
        private System.Windows.Forms.TabControl tcTab;
        private System.Windows.Forms.TabPage tpSystem;
        private System.Windows.Forms.TabPage tpLog;
        private System.Windows.Forms.TextBox tbLog;
        private System.Windows.Forms.NumericUpDown numericUpDownStopAdr;
        private System.Windows.Forms.Button btSendScada;
        private System.Windows.Forms.NumericUpDown numericUpDownStartAdr;
    }
}
