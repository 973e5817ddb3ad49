using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ScadaProj
{
    partial class FormMain
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private IContainer components = null;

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
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormMain));
            this.statusStrip = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new ToolStripStatusLabel();
            this.lbX = new ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.lbY = new ToolStripStatusLabel();
            this.toolStripStatusLabel7 = new ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new ToolStripStatusLabel();
            this.lbDev = new ToolStripStatusLabel();
            this.toolStripStatusLabel9 = new ToolStripStatusLabel();
            this.lbIdDev = new ToolStripStatusLabel();
            this.toolStripStatusLabel6 = new ToolStripStatusLabel();
            this.toolStripStatusLabel8 = new ToolStripStatusLabel();
            this.tbNextAdr = new ToolStripTextBox();
            this.toolStripStatusLabel10 = new ToolStripStatusLabel();
            this.lbIdForm = new ToolStripStatusLabel();
            this.toolStripContainer1 = new ToolStripContainer();
            this.gbProperties = new GroupBox();
            this.pnProperties = new pnProperties();
            this.gbtvMain = new GroupBox();
            this.panelExplorer = new Panel();
            this.tvMain = new TreeView();
            this.gbSystem = new GroupBox();
            this.toolStripControl = new ToolStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.btCH = new ToolStripButton();
            this.btCO = new ToolStripButton();
            this.btValve = new ToolStripButton();
            this.btFireSensor = new ToolStripButton();
            this.btBrv = new ToolStripButton();
            this.btBur = new ToolStripButton();
            this.btBsu_ke = new ToolStripButton();
            this.btForm = new ToolStripButton();
            this.btLog = new ToolStripButton();
            this.btBt = new ToolStripButton();
            this.btText = new ToolStripButton();
            this.btVegaServ = new ToolStripButton();
            this.btCOLoraWan = new ToolStripButton();
            this.btCHLoraWan = new ToolStripButton();
            this.btPdeLora = new ToolStripButton();
            this.btBsuE = new ToolStripButton();
            this.btPde = new ToolStripButton();
            this.btBs = new ToolStripButton();
            this.btGasCH = new ToolStripButton();
            this.btGasCO = new ToolStripButton();
            this.toolStripSystem = new ToolStrip();
            this.btNewProj = new ToolStripButton();
            this.btOpenProj = new ToolStripButton();
            this.btSaveProj = new ToolStripButton();
            this.toolStripSeparator = new ToolStripSeparator();
            this.btRun = new ToolStripButton();
            this.btStop = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toCutToolStripButton = new ToolStripButton();
            this.copyToolStripButton = new ToolStripButton();
            this.pasteToolStripButton = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.infoToolStripButton = new ToolStripButton();
            this.btComPort = new ToolStripButton();
            this.btTestApp = new ToolStripButton();
            this.btLogEvent = new ToolStripButton();
            this.btCounter = new ToolStripButton();
            this.statusStrip.SuspendLayout();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.RightToolStripPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.gbProperties.SuspendLayout();
            this.gbtvMain.SuspendLayout();
            this.panelExplorer.SuspendLayout();
            this.toolStripControl.SuspendLayout();
            this.toolStripSystem.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip
            // 
            this.statusStrip.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.statusStrip.Dock = DockStyle.None;
            this.statusStrip.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel5,
            this.toolStripStatusLabel3,
            this.lbX,
            this.toolStripStatusLabel2,
            this.lbY,
            this.toolStripStatusLabel7,
            this.toolStripStatusLabel4,
            this.lbDev,
            this.toolStripStatusLabel9,
            this.lbIdDev,
            this.toolStripStatusLabel6,
            this.toolStripStatusLabel8,
            this.tbNextAdr,
            this.toolStripStatusLabel10,
            this.lbIdForm});
            this.statusStrip.Location = new Point(0, 0);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new Size(866, 23);
            this.statusStrip.TabIndex = 1;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(39, 18);
            this.toolStripStatusLabel1.Text = "Status";
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new Size(10, 18);
            this.toolStripStatusLabel5.Text = "|";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new Size(17, 18);
            this.toolStripStatusLabel3.Text = "X:";
            // 
            // lbX
            // 
            this.lbX.Name = "lbX";
            this.lbX.Size = new Size(13, 18);
            this.lbX.Text = "0";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new Size(17, 18);
            this.toolStripStatusLabel2.Text = "Y:";
            // 
            // lbY
            // 
            this.lbY.Name = "lbY";
            this.lbY.Size = new Size(13, 18);
            this.lbY.Text = "0";
            // 
            // toolStripStatusLabel7
            // 
            this.toolStripStatusLabel7.Name = "toolStripStatusLabel7";
            this.toolStripStatusLabel7.Size = new Size(10, 18);
            this.toolStripStatusLabel7.Text = "|";
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new Size(73, 18);
            this.toolStripStatusLabel4.Text = "Устройство:";
            // 
            // lbDev
            // 
            this.lbDev.Name = "lbDev";
            this.lbDev.Size = new Size(12, 18);
            this.lbDev.Text = "-";
            // 
            // toolStripStatusLabel9
            // 
            this.toolStripStatusLabel9.Name = "toolStripStatusLabel9";
            this.toolStripStatusLabel9.Size = new Size(20, 18);
            this.toolStripStatusLabel9.Text = "id:";
            // 
            // lbIdDev
            // 
            this.lbIdDev.Name = "lbIdDev";
            this.lbIdDev.Size = new Size(37, 18);
            this.lbIdDev.Text = "idDev";
            // 
            // toolStripStatusLabel6
            // 
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            this.toolStripStatusLabel6.Size = new Size(10, 18);
            this.toolStripStatusLabel6.Text = "|";
            // 
            // toolStripStatusLabel8
            // 
            this.toolStripStatusLabel8.Name = "toolStripStatusLabel8";
            this.toolStripStatusLabel8.Size = new Size(205, 18);
            this.toolStripStatusLabel8.Text = "Следующий адрес при добавлении:";
            // 
            // tbNextAdr
            // 
            this.tbNextAdr.Name = "tbNextAdr";
            this.tbNextAdr.Size = new Size(25, 23);
            this.tbNextAdr.Text = "1";
            this.tbNextAdr.ToolTipText = "Конечный адрес для поиска";
            // 
            // toolStripStatusLabel10
            // 
            this.toolStripStatusLabel10.Name = "toolStripStatusLabel10";
            this.toolStripStatusLabel10.Size = new Size(48, 18);
            this.toolStripStatusLabel10.Text = "idForm:";
            // 
            // lbIdForm
            // 
            this.lbIdForm.Name = "lbIdForm";
            this.lbIdForm.Size = new Size(45, 18);
            this.lbIdForm.Text = "IdForm";
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip);
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.gbProperties);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.gbtvMain);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.gbSystem);
            this.toolStripContainer1.ContentPanel.Size = new Size(691, 561);
            this.toolStripContainer1.Location = new Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            // 
            // toolStripContainer1.RightToolStripPanel
            // 
            this.toolStripContainer1.RightToolStripPanel.Controls.Add(this.toolStripControl);
            this.toolStripContainer1.Size = new Size(866, 609);
            this.toolStripContainer1.TabIndex = 2;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripSystem);
            // 
            // gbProperties
            // 
            this.gbProperties.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.gbProperties.Controls.Add(this.pnProperties);
            this.gbProperties.Location = new Point(3, 134);
            this.gbProperties.Name = "gbProperties";
            this.gbProperties.Size = new Size(250, 424);
            this.gbProperties.TabIndex = 12;
            this.gbProperties.TabStop = false;
            this.gbProperties.Text = "Свойства";
            // 
            // pnProperties
            // 
            this.pnProperties.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)));
            this.pnProperties.Location = new Point(6, 17);
            this.pnProperties.Name = "pnProperties";
            this.pnProperties.Size = new Size(238, 401);
            this.pnProperties.TabIndex = 0;
            // 
            // gbtvMain
            // 
            this.gbtvMain.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)));
            this.gbtvMain.Controls.Add(this.panelExplorer);
            this.gbtvMain.Location = new Point(3, 4);
            this.gbtvMain.Name = "gbtvMain";
            this.gbtvMain.Size = new Size(250, 124);
            this.gbtvMain.TabIndex = 11;
            this.gbtvMain.TabStop = false;
            this.gbtvMain.Text = "Древо системы";
            // 
            // panelExplorer
            // 
            this.panelExplorer.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)));
            this.panelExplorer.Controls.Add(this.tvMain);
            this.panelExplorer.Location = new Point(6, 19);
            this.panelExplorer.Name = "panelExplorer";
            this.panelExplorer.Size = new Size(238, 99);
            this.panelExplorer.TabIndex = 0;
            // 
            // tvMain
            // 
            this.tvMain.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)));
            this.tvMain.Location = new Point(3, 3);
            this.tvMain.Name = "tvMain";
            this.tvMain.Size = new Size(232, 89);
            this.tvMain.TabIndex = 0;
            // 
            // gbSystem
            // 
            this.gbSystem.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.gbSystem.Location = new Point(253, 4);
            this.gbSystem.Name = "gbSystem";
            this.gbSystem.Size = new Size(433, 554);
            this.gbSystem.TabIndex = 10;
            this.gbSystem.TabStop = false;
            this.gbSystem.Text = "Система";
            // 
            // toolStripControl
            // 
            this.toolStripControl.Dock = DockStyle.None;
            this.toolStripControl.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStripControl.Items.AddRange(new ToolStripItem[] {
            this.toolStripLabel1,
            this.btCH,
            this.btCO,
            this.btValve,
            this.btFireSensor,
            this.btBrv,
            this.btBur,
            this.btBsu_ke,
            this.btForm,
            this.btLog,
            this.btBt,
            this.btText,
            this.btVegaServ,
            this.btCOLoraWan,
            this.btCHLoraWan,
            this.btPdeLora,
            this.btBsuE,
            this.btPde,
            this.btBs,
            this.btGasCH,
            this.btGasCO});
            this.toolStripControl.Location = new Point(0, 3);
            this.toolStripControl.Name = "toolStripControl";
            this.toolStripControl.Size = new Size(175, 489);
            this.toolStripControl.TabIndex = 0;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(173, 15);
            this.toolStripLabel1.Text = "Элементы";
            // 
            // toolStripSystem
            // 
            this.toolStripSystem.Dock = DockStyle.None;
            this.toolStripSystem.Items.AddRange(new ToolStripItem[] {
            this.btNewProj,
            this.btOpenProj,
            this.btSaveProj,
            this.toolStripSeparator,
            this.btRun,
            this.btStop,
            this.toolStripSeparator2,
            this.toCutToolStripButton,
            this.copyToolStripButton,
            this.pasteToolStripButton,
            this.toolStripSeparator1,
            this.infoToolStripButton,
            this.btComPort,
            this.btTestApp,
            this.btLogEvent,
            this.btCounter});
            this.toolStripSystem.Location = new Point(3, 0);
            this.toolStripSystem.Name = "toolStripSystem";
            this.toolStripSystem.Size = new Size(491, 25);
            this.toolStripSystem.TabIndex = 0;
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new Size(6, 25);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 25);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // btCH
            // 
            this.btCH.Image = global::ScadaProj.Properties.Resources.CH;
            this.btCH.ImageAlign = ContentAlignment.MiddleLeft;
            this.btCH.ImageTransparentColor = Color.Magenta;
            this.btCH.Name = "btCH";
            this.btCH.Size = new Size(173, 20);
            this.btCH.Text = "Сигнализатор CH";
            // 
            // btCO
            // 
            this.btCO.Image = global::ScadaProj.Properties.Resources.CO;
            this.btCO.ImageAlign = ContentAlignment.MiddleLeft;
            this.btCO.ImageTransparentColor = Color.Magenta;
            this.btCO.Name = "btCO";
            this.btCO.Size = new Size(173, 20);
            this.btCO.Text = "Сигнализатор CO";
            // 
            // btValve
            // 
            this.btValve.Image = global::ScadaProj.Properties.Resources.кл;
            this.btValve.ImageAlign = ContentAlignment.MiddleLeft;
            this.btValve.ImageTransparentColor = Color.Magenta;
            this.btValve.Name = "btValve";
            this.btValve.Size = new Size(173, 20);
            this.btValve.Text = "Клапан";
            // 
            // btFireSensor
            // 
            this.btFireSensor.Image = global::ScadaProj.Properties.Resources.задымление2;
            this.btFireSensor.ImageAlign = ContentAlignment.MiddleLeft;
            this.btFireSensor.ImageTransparentColor = Color.Magenta;
            this.btFireSensor.Name = "btFireSensor";
            this.btFireSensor.Size = new Size(173, 20);
            this.btFireSensor.Text = "Пожарный датчик";
            // 
            // btBrv
            // 
            this.btBrv.Image = global::ScadaProj.Properties.Resources.брв;
            this.btBrv.ImageTransparentColor = Color.Magenta;
            this.btBrv.Name = "btBrv";
            this.btBrv.Size = new Size(173, 20);
            this.btBrv.Text = "Блок расширения входов";
            // 
            // btBur
            // 
            this.btBur.Image = global::ScadaProj.Properties.Resources.бур;
            this.btBur.ImageAlign = ContentAlignment.MiddleLeft;
            this.btBur.ImageTransparentColor = Color.Magenta;
            this.btBur.Name = "btBur";
            this.btBur.Size = new Size(173, 20);
            this.btBur.Text = "Блок управления реле";
            // 
            // btBsu_ke
            // 
            this.btBsu_ke.Image = global::ScadaProj.Properties.Resources.БСУ_КЕ1;
            this.btBsu_ke.ImageAlign = ContentAlignment.MiddleLeft;
            this.btBsu_ke.ImageTransparentColor = Color.Magenta;
            this.btBsu_ke.Name = "btBsu_ke";
            this.btBsu_ke.Size = new Size(173, 20);
            this.btBsu_ke.Text = "БСУ-КЕ";
            // 
            // btForm
            // 
            this.btForm.Image = global::ScadaProj.Properties.Resources.form;
            this.btForm.ImageAlign = ContentAlignment.MiddleLeft;
            this.btForm.ImageTransparentColor = Color.Magenta;
            this.btForm.Name = "btForm";
            this.btForm.Size = new Size(173, 20);
            this.btForm.Text = "Окно";
            // 
            // btLog
            // 
            this.btLog.Image = global::ScadaProj.Properties.Resources.log;
            this.btLog.ImageAlign = ContentAlignment.MiddleLeft;
            this.btLog.ImageTransparentColor = Color.Magenta;
            this.btLog.Name = "btLog";
            this.btLog.Size = new Size(173, 20);
            this.btLog.Text = "Журнал";
            // 
            // btBt
            // 
            this.btBt.Image = global::ScadaProj.Properties.Resources.bt;
            this.btBt.ImageAlign = ContentAlignment.MiddleLeft;
            this.btBt.ImageTransparentColor = Color.Magenta;
            this.btBt.Name = "btBt";
            this.btBt.Size = new Size(173, 20);
            this.btBt.Text = "Кнопка";
            // 
            // btText
            // 
            this.btText.Image = global::ScadaProj.Properties.Resources.text;
            this.btText.ImageAlign = ContentAlignment.MiddleLeft;
            this.btText.ImageTransparentColor = Color.Magenta;
            this.btText.Name = "btText";
            this.btText.Size = new Size(173, 20);
            this.btText.Text = "Текст";
            // 
            // btVegaServ
            // 
            this.btVegaServ.Image = global::ScadaProj.Properties.Resources.vegaServ;
            this.btVegaServ.ImageAlign = ContentAlignment.MiddleLeft;
            this.btVegaServ.ImageTransparentColor = Color.Magenta;
            this.btVegaServ.Name = "btVegaServ";
            this.btVegaServ.Size = new Size(173, 20);
            this.btVegaServ.Text = "Vega Server";
            this.btVegaServ.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btCOLoraWan
            // 
            this.btCOLoraWan.Image = global::ScadaProj.Properties.Resources.COclear;
            this.btCOLoraWan.ImageTransparentColor = Color.Magenta;
            this.btCOLoraWan.Name = "btCOLoraWan";
            this.btCOLoraWan.Size = new Size(173, 20);
            this.btCOLoraWan.Text = "Сигнализатор CO LoraWan";
            // 
            // btCHLoraWan
            // 
            this.btCHLoraWan.Image = global::ScadaProj.Properties.Resources.CHclear;
            this.btCHLoraWan.ImageTransparentColor = Color.Magenta;
            this.btCHLoraWan.Name = "btCHLoraWan";
            this.btCHLoraWan.Size = new Size(173, 20);
            this.btCHLoraWan.Text = "Сигнализатор CH LoraWan";
            // 
            // btPdeLora
            // 
            this.btPdeLora.Image = global::ScadaProj.Properties.Resources.PdeEclear;
            this.btPdeLora.ImageAlign = ContentAlignment.MiddleLeft;
            this.btPdeLora.ImageTransparentColor = Color.Magenta;
            this.btPdeLora.Name = "btPdeLora";
            this.btPdeLora.Size = new Size(173, 20);
            this.btPdeLora.Text = "ПД-Е LoraWan";
            // 
            // btBsuE
            // 
            this.btBsuE.Image = global::ScadaProj.Properties.Resources.БСУ_Е;
            this.btBsuE.ImageAlign = ContentAlignment.MiddleLeft;
            this.btBsuE.ImageTransparentColor = Color.Magenta;
            this.btBsuE.Name = "btBsuE";
            this.btBsuE.Size = new Size(173, 20);
            this.btBsuE.Text = "БСУ-Е";
            // 
            // btPde
            // 
            this.btPde.Image = global::ScadaProj.Properties.Resources.ПД_Е;
            this.btPde.ImageAlign = ContentAlignment.MiddleLeft;
            this.btPde.ImageTransparentColor = Color.Magenta;
            this.btPde.Name = "btPde";
            this.btPde.Size = new Size(173, 20);
            this.btPde.Text = "ПД-Е";
            this.btPde.ToolTipText = "ПД-Е";
            // 
            // btBs
            // 
            this.btBs.Image = global::ScadaProj.Properties.Resources.БС;
            this.btBs.ImageAlign = ContentAlignment.MiddleLeft;
            this.btBs.ImageTransparentColor = Color.Magenta;
            this.btBs.Name = "btBs";
            this.btBs.Size = new Size(173, 20);
            this.btBs.Text = "БС";
            // 
            // btGasCH
            // 
            this.btGasCH.Image = global::ScadaProj.Properties.Resources.БС;
            this.btGasCH.ImageAlign = ContentAlignment.MiddleLeft;
            this.btGasCH.ImageTransparentColor = Color.Magenta;
            this.btGasCH.Name = "btGasCH";
            this.btGasCH.Size = new Size(173, 20);
            this.btGasCH.Text = "Газоанализатор CH";
            this.btGasCH.ToolTipText = "Газоанализатор CH";
            // 
            // btGasCO
            // 
            this.btGasCO.Image = global::ScadaProj.Properties.Resources.БС;
            this.btGasCO.ImageAlign = ContentAlignment.MiddleLeft;
            this.btGasCO.ImageTransparentColor = Color.Magenta;
            this.btGasCO.Name = "btGasCO";
            this.btGasCO.Size = new Size(173, 20);
            this.btGasCO.Text = "Газоанализатор CO";
            // 
            // btNewProj
            // 
            this.btNewProj.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btNewProj.Image = ((Image)(resources.GetObject("btNewProj.Image")));
            this.btNewProj.ImageTransparentColor = Color.Magenta;
            this.btNewProj.Name = "btNewProj";
            this.btNewProj.Size = new Size(23, 22);
            this.btNewProj.Text = "&Создать";
            // 
            // btOpenProj
            // 
            this.btOpenProj.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btOpenProj.Image = ((Image)(resources.GetObject("btOpenProj.Image")));
            this.btOpenProj.ImageTransparentColor = Color.Magenta;
            this.btOpenProj.Name = "btOpenProj";
            this.btOpenProj.Size = new Size(23, 22);
            this.btOpenProj.Text = "&Открыть";
            // 
            // btSaveProj
            // 
            this.btSaveProj.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btSaveProj.Image = ((Image)(resources.GetObject("btSaveProj.Image")));
            this.btSaveProj.ImageTransparentColor = Color.Magenta;
            this.btSaveProj.Name = "btSaveProj";
            this.btSaveProj.Size = new Size(23, 22);
            this.btSaveProj.Text = "&Сохранить";
            // 
            // btRun
            // 
            this.btRun.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btRun.Image = ((Image)(resources.GetObject("btRun.Image")));
            this.btRun.ImageTransparentColor = Color.Magenta;
            this.btRun.Name = "btRun";
            this.btRun.Size = new Size(35, 22);
            this.btRun.Text = "RUN";
            // 
            // btStop
            // 
            this.btStop.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btStop.Image = ((Image)(resources.GetObject("btStop.Image")));
            this.btStop.ImageTransparentColor = Color.Magenta;
            this.btStop.Name = "btStop";
            this.btStop.Size = new Size(40, 22);
            this.btStop.Text = "STOP";
            // 
            // toCutToolStripButton
            // 
            this.toCutToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toCutToolStripButton.Enabled = false;
            this.toCutToolStripButton.Image = ((Image)(resources.GetObject("toCutToolStripButton.Image")));
            this.toCutToolStripButton.ImageTransparentColor = Color.Magenta;
            this.toCutToolStripButton.Name = "toCutToolStripButton";
            this.toCutToolStripButton.Size = new Size(23, 22);
            this.toCutToolStripButton.Text = "В&ырезать";
            // 
            // copyToolStripButton
            // 
            this.copyToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.copyToolStripButton.Enabled = false;
            this.copyToolStripButton.Image = ((Image)(resources.GetObject("copyToolStripButton.Image")));
            this.copyToolStripButton.ImageTransparentColor = Color.Magenta;
            this.copyToolStripButton.Name = "copyToolStripButton";
            this.copyToolStripButton.Size = new Size(23, 22);
            this.copyToolStripButton.Text = "&Копировать";
            // 
            // pasteToolStripButton
            // 
            this.pasteToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.pasteToolStripButton.Enabled = false;
            this.pasteToolStripButton.Image = ((Image)(resources.GetObject("pasteToolStripButton.Image")));
            this.pasteToolStripButton.ImageTransparentColor = Color.Magenta;
            this.pasteToolStripButton.Name = "pasteToolStripButton";
            this.pasteToolStripButton.Size = new Size(23, 22);
            this.pasteToolStripButton.Text = "Вст&авка";
            // 
            // infoToolStripButton
            // 
            this.infoToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.infoToolStripButton.Image = ((Image)(resources.GetObject("infoToolStripButton.Image")));
            this.infoToolStripButton.ImageTransparentColor = Color.Magenta;
            this.infoToolStripButton.Name = "infoToolStripButton";
            this.infoToolStripButton.Size = new Size(23, 22);
            this.infoToolStripButton.Text = "Спр&авка";
            // 
            // btComPort
            // 
            this.btComPort.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btComPort.Image = global::ScadaProj.Properties.Resources.conf;
            this.btComPort.ImageTransparentColor = Color.Magenta;
            this.btComPort.Name = "btComPort";
            this.btComPort.Size = new Size(23, 22);
            this.btComPort.Text = "Конфигурация";
            // 
            // btTestApp
            // 
            this.btTestApp.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btTestApp.Image = ((Image)(resources.GetObject("btTestApp.Image")));
            this.btTestApp.ImageTransparentColor = Color.Magenta;
            this.btTestApp.Name = "btTestApp";
            this.btTestApp.Size = new Size(91, 22);
            this.btTestApp.Text = "Конфигуратор";
            // 
            // btLogEvent
            // 
            this.btLogEvent.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btLogEvent.Image = global::ScadaProj.Properties.Resources.logEvent;
            this.btLogEvent.ImageTransparentColor = Color.Magenta;
            this.btLogEvent.Name = "btLogEvent";
            this.btLogEvent.Size = new Size(23, 22);
            this.btLogEvent.Text = "Системный журнал";
            // 
            // btCounter
            // 
            this.btCounter.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btCounter.Image = ((Image)(resources.GetObject("btCounter.Image")));
            this.btCounter.ImageTransparentColor = Color.Magenta;
            this.btCounter.Name = "btCounter";
            this.btCounter.Size = new Size(57, 22);
            this.btCounter.Text = "Счетчик";
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(866, 611);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMain";
            this.Text = "miniScada";
            this.WindowState = FormWindowState.Maximized;
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.RightToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.RightToolStripPanel.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.gbProperties.ResumeLayout(false);
            this.gbtvMain.ResumeLayout(false);
            this.panelExplorer.ResumeLayout(false);
            this.toolStripControl.ResumeLayout(false);
            this.toolStripControl.PerformLayout();
            this.toolStripSystem.ResumeLayout(false);
            this.toolStripSystem.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip toolStripControl;
        private System.Windows.Forms.ToolStrip toolStripSystem;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripButton btNewProj;
        private System.Windows.Forms.ToolStripButton btOpenProj;
        private System.Windows.Forms.ToolStripButton btSaveProj;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripButton toCutToolStripButton;
        private System.Windows.Forms.ToolStripButton copyToolStripButton;
        private System.Windows.Forms.ToolStripButton pasteToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton infoToolStripButton;
        private System.Windows.Forms.ToolStripButton btCH;
        private System.Windows.Forms.ToolStripButton btCO;
        private System.Windows.Forms.ToolStripButton btBsu_ke;
        private System.Windows.Forms.ToolStripButton btForm;
        private System.Windows.Forms.ToolStripButton btLog;
        private System.Windows.Forms.GroupBox gbSystem;
        private System.Windows.Forms.ToolStripStatusLabel lbX;
        private System.Windows.Forms.ToolStripStatusLabel lbY;
        private System.Windows.Forms.ToolStripStatusLabel lbDev;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel7;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel6;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel8;
        private System.Windows.Forms.ToolStripTextBox tbNextAdr;
        private System.Windows.Forms.ToolStripButton btBt;
        private System.Windows.Forms.ToolStripButton btText;
        private System.Windows.Forms.ToolStripStatusLabel lbIdForm;
        private System.Windows.Forms.ToolStripStatusLabel lbIdDev;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel9;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel10;
        private System.Windows.Forms.GroupBox gbProperties;
        private System.Windows.Forms.GroupBox gbtvMain;
        private System.Windows.Forms.Panel panelExplorer;
        private System.Windows.Forms.TreeView tvMain;
        private System.Windows.Forms.ToolStripButton btComPort;
        private System.Windows.Forms.ToolStripButton btRun;
        private System.Windows.Forms.ToolStripButton btStop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btTestApp;
        private System.Windows.Forms.ToolStripButton btLogEvent;
        private System.Windows.Forms.ToolStripButton btValve;
        private System.Windows.Forms.ToolStripButton btFireSensor;
        private System.Windows.Forms.ToolStripButton btBur;
        private pnProperties pnProperties;
        private System.Windows.Forms.ToolStripButton btBrv;
        private System.Windows.Forms.ToolStripButton btVegaServ;
        private System.Windows.Forms.ToolStripButton btCOLoraWan;
        private System.Windows.Forms.ToolStripButton btCHLoraWan;
        private System.Windows.Forms.ToolStripButton btBsuE;
        private System.Windows.Forms.ToolStripButton btPde;
        private System.Windows.Forms.ToolStripButton btBs;
        private System.Windows.Forms.ToolStripButton btGasCH;
        private System.Windows.Forms.ToolStripButton btGasCO;
        private System.Windows.Forms.ToolStripButton btPdeLora;
        private System.Windows.Forms.ToolStripButton btCounter;
    }
}
