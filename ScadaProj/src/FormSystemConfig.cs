/*
 * Builds a device system on a panel: a device toolbar button picks a type, a left click on
 * panelSystem stores X and Y and raises AddClick, and the presenter made in the constructor is
 * given this form. Devices come in through AddSystemD or AddSystemDevice, which put them in
 * panelSystem along with a connector picture chosen either from their position or from a stored
 * picture code. The status-bar labels also hold state: Dev, X, Y and Index are read back from
 * their text, and Index, the zero-based number of the selected device, controls arrow placement
 * and deletion. Most buttons only raise events, while selection, deletion and dragging of the
 * first device are handled here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WebSocket4Net;
using System.Runtime.Serialization.Formatters.Soap;


namespace ScadaProj
{
    public partial class FormSystemConfig : Form, IFormSystemConfig
    {
        ToolTip toolHelpStartAdr = new ToolTip();
        ToolTip toolHelpStopAdr = new ToolTip();
        /// <summary>
        /// Holds the most recent FormDevConf dialog opened from the configuration menu; each menu
        /// item replaces it with a new instance.
        /// </summary>
        FormDevConf FormConfig;
        /// <summary>
        /// Presenter constructed in the constructor with this form passed to it.
        /// </summary>
        private PresenterSystemConfig myPresenter;
        /// <summary>
        /// While true, tcTab_Selecting cancels every tab change, so the user stays on the current
        /// tab; btLog flips it.
        /// </summary>
        private bool blockTab = true;
        /// <summary>
        /// Records whether btToolStrip's drop-down was last shown or hidden, so each click does the
        /// opposite.
        /// </summary>
        private bool toolBt = false;
        
        /// <summary>
        /// Wires every control event to its handler and creates the presenter; no layout is changed
        /// beyond enabling drops on the panel.
        /// </summary>
        public FormSystemConfig()
        {
            InitializeComponent();
            

            // Without AllowDrop the panel would not receive DragEnter and DragDrop when the first
            // device is dragged across it.
            panelSystem.AllowDrop = true;

            // Closing the window raises CancelClick, the same event the Cancel button raises.
            this.FormClosing += new FormClosingEventHandler(FormSystemConfig_FormClosing);
            panelSystem.DragEnter += new DragEventHandler(panelSystem_DragEnter);
            panelSystem.DragDrop += new DragEventHandler(panelSystem_DragDrop);

            btStart.Click += new EventHandler(btStart_Click);
            btNewSystem.Click += new EventHandler(btClear_Click);
            btOpenSystem.Click += new EventHandler(btOpenSystem_Click);
            btSaveSystem.Click += new EventHandler(btSaveSystem_Click);
            btDel.Click += new EventHandler(btDel_Click);
            btCancel.Click += new EventHandler(btCancel_Click);
            btConfBeck.Click += new EventHandler(btConfBeck_Click); 
            btConfNext.Click += new EventHandler(btConfNext_Click);
            btValidating.Click += new EventHandler(btValidating_Click);
            btLog.Click += new EventHandler(btLog_Click);
            tcTab.Selecting += new TabControlCancelEventHandler(tcTab_Selecting);
            // All eight device buttons share one MouseDown handler that reports the pressed button
            // through EditClick; their own Click handlers then start placement mode.
            toolStripButtonSzCH.MouseDown += new MouseEventHandler(toolStripButtonEdit_MouseDown);
            toolStripButtonSzCO.MouseDown += new MouseEventHandler(toolStripButtonEdit_MouseDown);
            toolStripButtonBs.MouseDown += new MouseEventHandler(toolStripButtonEdit_MouseDown);
            toolStripButtonPD_E.MouseDown += new MouseEventHandler(toolStripButtonEdit_MouseDown);
            toolStripButtonBsu_e.MouseDown += new MouseEventHandler(toolStripButtonEdit_MouseDown);
            toolStripButtonBsu_ke.MouseDown += new MouseEventHandler(toolStripButtonEdit_MouseDown);
            toolStripButtonBrv.MouseDown += new MouseEventHandler(toolStripButtonEdit_MouseDown);
            toolStripButtonBur.MouseDown += new MouseEventHandler(toolStripButtonEdit_MouseDown);
            toolStripButtonSzCH.Click += new EventHandler(toolStripButtonSzCH_Click);
            toolStripButtonSzCO.Click += new EventHandler(toolStripButtonSzCO_Click);
            toolStripButtonBs.Click += new EventHandler(toolStripButtonBs_Click);
            toolStripButtonPD_E.Click += new EventHandler(toolStripButtonPD_E_Click);
            toolStripButtonBsu_e.Click += new EventHandler(toolStripButtonBsu_e_Click);
            toolStripButtonBsu_ke.Click += new EventHandler(toolStripButtonBsu_ke_Click);
            toolStripButtonBrv.Click += new EventHandler(toolStripButtonBrv_Click);
            toolStripButtonBur.Click += new EventHandler(toolStripButtonBur_Click);
            myPresenter = new PresenterSystemConfig(this);
            btConf0.Click += new EventHandler(btConf0_Click);
            btConf1.Click += new EventHandler(btConf1_Click);
            btConf2.Click += new EventHandler(btConf2_Click);
            btConf3.Click += new EventHandler(btConf3_Click);
            btConf4.Click += new EventHandler(btConf4_Click);
            btConf5.Click += new EventHandler(btConf5_Click);
            btConf6.Click += new EventHandler(btConf6_Click);
            btConf7.Click += new EventHandler(btConf7_Click);
            btConf8.Click += new EventHandler(btConf8_Click);
            btToolStrip.Click += new EventHandler(btToolStrip_Click);
            
            
        }

      

        

        #region Управление главной формы

        //Блокировка вкладок
        private void tcTab_Selecting(object sender, TabControlCancelEventArgs e)
        {
            try
            {
                // Cancelling Selecting keeps the current tab, so with blockTab at its initial true
                // the log tab cannot be opened until btLog is clicked.
                e.Cancel = blockTab;
            }
            catch (NullReferenceException)
            {
                // If reading the flag fails, the tab change is refused as well.
                e.Cancel = true;
            }
        }

        //управление лог формой
        private void btLog_Click(object sender, EventArgs e)
        {
            // Toggles the tab lock; the same as blockTab = !blockTab.
            blockTab = blockTab ? false : true;
        }

        //Закрытие формы
        private void FormSystemConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (CancelClick != null)
                CancelClick(this, EventArgs.Empty);
        }
        //Сохранить систему
        void btSaveSystem_Click(object sender, EventArgs e)
        {
            if (SaveSystemClick != null)
                SaveSystemClick(this, EventArgs.Empty);
        }
        //Открыть систему
        void btOpenSystem_Click(object sender, EventArgs e)
        {

            if (OpenSystemClick != null)
                OpenSystemClick(this, EventArgs.Empty);
        }

        //Валидация
        void btValidating_Click(object sender, EventArgs e)
        {
            if (ValidatClick != null)
                ValidatClick(this, EventArgs.Empty);
        }

        //Данные от услуги выбора Added и от услуги  URC
        public string Log { set { tbLog.AppendText(value + "\r\n"); } }
        
        /// <summary>
        /// Text of the label beside the master-address field; btDel_Click can reset it to its
        /// default text.
        /// </summary>
        public string TextM
        {
            set { lbAdrMaster.Text = value; }
            get { return lbAdrMaster.Text; }
        }

        public string Status
        {
            set { lbStatus.Text = value; }
            get { return lbStatus.Text; }
        }
        public TypeDev Dev
        {
            // Maps the enum to short label text. Both bsHl and bsLl become "bs", and any value not
            // listed leaves the label empty.
            set 
            {
                string s = "";
                switch (value)
                {
                    case TypeDev.brv:
                        s = "brv"; 
                        break;
                    case TypeDev.bsHl:
                        s = "bs";  
                        break;
                    case TypeDev.bsLl:
                        s = "bs";  
                        break;
                    case TypeDev.bsu_e:
                        s = "bsu_e";  
                        break;
                    case TypeDev.bsu_ke:
                        s = "bsu_ke";  
                        break;
                    case TypeDev.bur:
                        s = "bur";  
                        break;
                    case TypeDev.ch:
                        s = "ch";  
                        break;
                    case TypeDev.co:
                        s = "co";  
                        break;
                    case TypeDev.pd_e:
                        s = "pd_e";  
                        break;
                }
                lbDev.Text = s;
            }

            // Reverse lookup from the label text. "bs" always comes back as bsHl, so a stored bsLl
            // reads back as bsHl, and any other text (the initial "пусто", an empty label) yields
            // TypeDev.rei.
            get
            {

                if (lbDev.Text == "brv")
                    return TypeDev.brv;
                else
                    if (lbDev.Text == "bs")
                        return TypeDev.bsHl;
                    else
                        if (lbDev.Text == "bsu_e")
                            return TypeDev.bsu_e;
                        else
                            if (lbDev.Text == "bsu_ke")
                                return TypeDev.bsu_ke;
                            else
                                if (lbDev.Text == "bur")
                                    return TypeDev.bur;
                                else
                                    if (lbDev.Text == "ch")
                                        return TypeDev.ch;
                                    else
                                        if (lbDev.Text == "co")
                                            return TypeDev.co;
                                        else
                                            if (lbDev.Text == "pd_e")
                                                return TypeDev.pd_e;
                                            else
                                                return TypeDev.rei;


            }
        }
        /// <summary>
        /// X, Y and Index keep their value only as status-bar text and parse it on read, so the
        /// labels must hold integer text; they start at "0".
        /// </summary>
        public int X
        {
            set { lbX.Text = value.ToString(); }
            get { return int.Parse(lbX.Text); }
        }
        public int Y
        {
            set { lbY.Text = value.ToString(); }
            get { return int.Parse(lbY.Text); }
        }
        /// <summary>
        /// Zero-based number of the selected device among the AddDeviceConfig controls in
        /// panelSystem, counted in collection order and skipping connector pictures. value_Click
        /// sets it and deletion decrements it.
        /// </summary>
        public int Index
        {
            set { lbControl.Text = value.ToString(); }
            get { return int.Parse(lbControl.Text); }
        }
        public string[] Edit
        {
            set 
            {
                comboBoxEdit.Items.Clear();
                comboBoxEdit.Items.AddRange(value);
                // Selecting item 0 needs at least one entry, so the array passed in must not be
                // empty.
                comboBoxEdit.SelectedIndex = 0;
            }
            // Reading gives only the entry currently shown, wrapped in a one-element array.
            get { return new string[]{comboBoxEdit.Text}; }
        }
        public string NameEdit
        {
            set { lbNameEdit.Text = value; }
            get { return lbNameEdit.Text; }
        }
        public AddDeviceConfig AddSystemD
        {
            set
            {
                // A null value clears every device, connector and line from the panel.
                if (value != null)
                {
                    // Only the very first device gets the drag handlers, so it is the only one
                    // that can be moved with the mouse.
                    if (panelSystem.Controls.Count == 0)
                    {
                        value.MouseMoveControl += value_MouseMove;
                        value.GiveFeedback += value_GiveFeedback;
                    }
                    else
                        if (panelSystem.Controls.Count == 1)
                        {
                            // When the second device arrives, the first one loses its drag
                            // handlers and is put back at child index 0, so it stops being
                            // draggable and stays first in the collection.
                            AddDeviceConfig a = (AddDeviceConfig)panelSystem.Controls[0];
                            a.MouseMoveControl -= value_MouseMove;
                            a.GiveFeedback -= value_GiveFeedback;
                            panelSystem.Controls.RemoveAt(0);
                            panelSystem.Controls.Add(a);
                            panelSystem.Controls.SetChildIndex(panelSystem.Controls[panelSystem.Controls.Count - 1], 0);
                        }

                    // Delete requests from a device go to btDel_Click, which works from Index and
                    // ignores which device sent them; clicks go to value_Click, which updates
                    // Index.
                    value.DelClick += new EventHandler(btDel_Click);
                    value.ClickControl += new EventHandler(value_Click);
                    panelSystem.Controls.Add(value);

                    // Devices whose Master is "Мастер" or "Радио мастер" get no connector. Every
                    // other device gets a PictureBox to its left, added after the device so
                    // deletion can find it right behind it. Radio picks the radio image over the
                    // wired one.
                    if (panelSystem.Controls != null && value.Master != "Мастер" && value.Master != "Радио мастер")
                    {
                        PictureBox p = new PictureBox();
                        p.SizeMode = PictureBoxSizeMode.StretchImage;

                        // dy is the new device's Y minus the Y of the device numbered Index (found
                        // with GetIndexControl(Index + 1, true)). For 0 < dy <= 200 a 50x60
                        // stepped arrow ends at the device's left edge; a device at (300, 250)
                        // gets the picture at (250, 205).
                        if (value.Location.Y - panelSystem.Controls[GetIndexControl(Index + 1, true)].Location.Y > 0 && value.Location.Y - panelSystem.Controls[GetIndexControl(Index + 1, true)].Location.Y <= 200)
                        {
                            p.Size = new System.Drawing.Size(50, 60);
                            p.Location = new Point(value.Location.X - 50, value.Location.Y - 45);
                            if (value.Radio == false)
                                p.Image = global::ScadaProj.Properties.Resources.стрелка3;
                            else
                                p.Image = global::ScadaProj.Properties.Resources.радио3;
                        }
                        else
                            if (value.Location.Y - panelSystem.Controls[GetIndexControl(Index + 1, true)].Location.Y > 200)
                            {
                                // For dy above 200 a tall 33x200 picture starts 185 pixels above
                                // the device. Wired devices may also get vertical line segments
                                // from AddLine.
                                p.Size = new System.Drawing.Size(33, 200);
                                p.Location = new Point(value.Location.X - 33, value.Location.Y - 185);
                                if (value.Radio == false)
                                {
                                    p.Image = global::ScadaProj.Properties.Resources.стрелка4;
                                    AddLine(p.Location);
                                }
                                else
                                    p.Image = global::ScadaProj.Properties.Resources.радио4;
                            }
                            else
                                if (value.Location.Y - panelSystem.Controls[GetIndexControl(Index + 1, true)].Location.Y == 0)
                                {
                                    // A dy of 0 means the same row: a 50x30 horizontal arrow level
                                    // with the device.
                                    p.Size = new System.Drawing.Size(50, 30);
                                    p.Location = new Point(value.Location.X - 50, value.Location.Y);
                                    if (value.Radio == false)
                                        p.Image = global::ScadaProj.Properties.Resources.стрелка2;
                                    else
                                        p.Image = global::ScadaProj.Properties.Resources.радио;
                                }
                        panelSystem.Controls.Add(p);
                    }
                }
                else
                {
                    panelSystem.Controls.Clear();
                }
            }
        }

        /// <summary>
        /// Same wiring and drag rules as AddSystemD, used when a saved system is loaded, but the
        /// connector comes from the stored picture code rather than from comparing positions.
        /// </summary>
        public void AddSystemDevice(AddDeviceConfig d, numPicture num)//метод для добавления из файла
        {
            if (d != null)
            {
                if (panelSystem.Controls.Count == 0)
                {
                    d.MouseMoveControl += value_MouseMove;
                    d.GiveFeedback += value_GiveFeedback;
                }
                else
                    if (panelSystem.Controls.Count == 1)
                    {
                        AddDeviceConfig a = (AddDeviceConfig)panelSystem.Controls[0];
                        a.MouseMoveControl -= value_MouseMove;
                        a.GiveFeedback -= value_GiveFeedback;
                        panelSystem.Controls.RemoveAt(0);
                        panelSystem.Controls.Add(a);
                        panelSystem.Controls.SetChildIndex(panelSystem.Controls[panelSystem.Controls.Count - 1], 0);
                    }

                d.DelClick += new EventHandler(btDel_Click);
                d.ClickControl += new EventHandler(value_Click);
                panelSystem.Controls.Add(d);

                if (panelSystem.Controls != null && d.Master != "Мастер" && d.Master != "Радио мастер")
                {
                    PictureBox p = new PictureBox();
                    p.SizeMode = PictureBoxSizeMode.StretchImage;

                    // line1/r1 give the tall form, line2/r2 the same-row form and line3/r3 the
                    // stepped form, with the same geometry as AddSystemD. Only the wired tall form
                    // also calls AddLine.
                    switch (num)
                    {
                        case numPicture.line1:
                            p.Size = new System.Drawing.Size(33, 200);
                            p.Location = new Point(d.Location.X - 33, d.Location.Y - 185);
                            p.Image = global::ScadaProj.Properties.Resources.стрелка4;
                            AddLine(p.Location);
                            break;
                        case numPicture.line2:
                            p.Size = new System.Drawing.Size(50, 30);
                            p.Location = new Point(d.Location.X - 50, d.Location.Y);
                            p.Image = global::ScadaProj.Properties.Resources.стрелка2;
                            break;
                        case numPicture.line3:
                            p.Size = new System.Drawing.Size(50, 60);
                            p.Location = new Point(d.Location.X - 50, d.Location.Y - 45);
                            p.Image = global::ScadaProj.Properties.Resources.стрелка3;
                            break;
                        case numPicture.r1:
                            p.Size = new System.Drawing.Size(33, 200);
                            p.Location = new Point(d.Location.X - 33, d.Location.Y - 185);
                            p.Image = global::ScadaProj.Properties.Resources.радио4;
                            break;
                        case numPicture.r2:
                            p.Size = new System.Drawing.Size(50, 30);
                            p.Location = new Point(d.Location.X - 50, d.Location.Y);

                            p.Image = global::ScadaProj.Properties.Resources.радио;
                            break;
                        case numPicture.r3:
                            p.Size = new System.Drawing.Size(50, 60);
                            p.Location = new Point(d.Location.X - 50, d.Location.Y - 45);
                            p.Image = global::ScadaProj.Properties.Resources.радио3;
                            break;
                        // A code not listed still adds a PictureBox, with its default size and no
                        // image.
                        default:
                            break;
                    }

                    panelSystem.Controls.Add(p);
                }
            }
            else
            {
                panelSystem.Controls.Clear();
            }
        }

        private void AddLine(Point myP)
        {
            // Column and first row for extra segments: 250 right of and 200 below the first
            // control in the panel. A first device at (10, 10) gives x = 260 and y = 210.
            int x = panelSystem.Controls[0].Location.X + 250;
            int y = panelSystem.Controls[0].Location.Y + 200;
            // maxY ends as the Y of the last AddDeviceConfig at index 1 or above, or else the last
            // control's Y; no segment is added once y reaches it.
            int maxY = panelSystem.Controls[panelSystem.Controls.Count - 1].Location.Y;

            for (int i = panelSystem.Controls.Count - 1; i > 0; i--)
            {
                if (panelSystem.Controls[i].GetType().ToString() == "ControlLibrary.AddDeviceConfig")
                {
                    maxY = panelSystem.Controls[i].Location.Y;
                    break;
                }
            }


            // Lines are drawn only when the last control sits exactly in column x and the tall
            // picture starts below the first row. When called from the two add methods, the last
            // control is the new device, because its picture has not been added yet.
            if (panelSystem.Controls[panelSystem.Controls.Count - 1].Location.X == x && myP.Y > y)
            {
                // Makes one forward pass. Each control right of column x whose Y equals the
                // current row earns a 6x200 segment at (x - 33, y - 185), and y then moves down
                // 200, so a row only matches a control that comes after the one matched for the
                // row above. New segments sit left of x and never match.
                for (int i = 0; i < panelSystem.Controls.Count && y < maxY; i++)
                {
                    if (panelSystem.Controls[i].Location.X > x && panelSystem.Controls[i].Location.Y == y)
                    {
                        PictureBox bt = new PictureBox();
                        bt.Size = new System.Drawing.Size(6, 200);
                        bt.Location = new Point(x - 33, y - 185);
                        bt.Image = global::ScadaProj.Properties.Resources.линия4;
                        panelSystem.Controls.Add(bt);
                        y = y + 200;
                    }
                }
            }

        }

        public event EventHandler FocusClick;
        public event EventHandler ValidatClick;
        public event EventHandler OpenSystemClick;
        public event EventHandler SaveSystemClick;
        public event EventHandler SendScadaClick;
        void value_Click(object sender, EventArgs e)
        {
            // Selection changes only while btStart is enabled.
            if (btStart.Enabled == true)
            {
                // a is the clicked device's position in the whole collection, pictures included.
                int a = panelSystem.Controls.GetChildIndex((AddDeviceConfig)sender);
               
                if (a == 0)
                    Index = a;
                else
                {
                    // Counts devices up to and including position a to turn it into a device
                    // number. For [dev, pic, dev, pic, dev] and a = 4 the count reaches 3, so
                    // Index becomes 2.
                    int index = 0;
                    for (int i = 0; i < panelSystem.Controls.Count; i++)
                    {
                        if (panelSystem.Controls[i].GetType().ToString() == "ControlLibrary.AddDeviceConfig")
                        {
                            index++;
                        }

                        if (a == i)
                        {
                            break;
                        }
                    }
                    Index = index - 1;
                }

                if (FocusClick != null)
                    FocusClick(this, EventArgs.Empty);
            }
        }
        //Выбор редактирования элементов
        public event EventHandler EditClick;
        void toolStripButtonEdit_MouseDown(object sender, MouseEventArgs e)
        {            
            // NameEdit gets the pressed button's string form before EditClick fires. With no
            // subscriber, nothing is recorded.
            if (EditClick != null)
            {
                NameEdit = sender.ToString();
                EditClick(this, EventArgs.Empty);
            }
        }

        //Выбор элемента,добавление на форму
        void toolStripButtonBur_Click(object sender, EventArgs e)
        {
            // Each device button stores its type in Dev, adds a one-shot panel click handler and
            // disables the toolbar, so no second handler can be added before the click arrives.
            Dev = TypeDev.bur;
            this.panelSystem.MouseClick += new MouseEventHandler(panelSystem_MouseClick);

            toolStrip1.Enabled = false;
        }
        void toolStripButtonBrv_Click(object sender, EventArgs e)
        {
            Dev = TypeDev.brv;
            this.panelSystem.MouseClick += new MouseEventHandler(panelSystem_MouseClick);

            toolStrip1.Enabled = false;
        }
        void toolStripButtonBsu_ke_Click(object sender, EventArgs e)
        {
            Dev = TypeDev.bsu_ke;
            this.panelSystem.MouseClick += new MouseEventHandler(panelSystem_MouseClick);

            toolStrip1.Enabled = false;

        }
        void toolStripButtonBsu_e_Click(object sender, EventArgs e)
        {
            Dev = TypeDev.bsu_e;
            this.panelSystem.MouseClick += new MouseEventHandler(panelSystem_MouseClick);

            toolStrip1.Enabled = false;

        }
        void toolStripButtonPD_E_Click(object sender, EventArgs e)
        {
            Dev = TypeDev.pd_e;
            this.panelSystem.MouseClick += new MouseEventHandler(panelSystem_MouseClick);

            toolStrip1.Enabled = false;

        }
        void toolStripButtonBs_Click(object sender, EventArgs e)
        {
            Dev = TypeDev.bsHl;
            this.panelSystem.MouseClick += new MouseEventHandler(panelSystem_MouseClick);

            toolStrip1.Enabled = false;

        }
        void toolStripButtonSzCO_Click(object sender, EventArgs e)
        {
            Dev = TypeDev.co;
            this.panelSystem.MouseClick += new MouseEventHandler(panelSystem_MouseClick);

            toolStrip1.Enabled = false;

        }
        void toolStripButtonSzCH_Click(object sender, EventArgs e)
        {
            Dev = TypeDev.ch;
            this.panelSystem.MouseClick += new MouseEventHandler(panelSystem_MouseClick);

            toolStrip1.Enabled = false;
        }
        
        //клик по панели для визуального добавления признака устройства
        public event EventHandler AddClick;
        void panelSystem_MouseClick(object sender, MouseEventArgs e)//добавление устройств на форму
        {
            // Only a left click with an AddClick subscriber places a device. e.X and e.Y are panel
            // client coordinates, stored in the labels that X and Y read back.
            if(e.Button ==  MouseButtons.Left && AddClick != null)
            {
                X = e.X;
                Y = e.Y;

                AddClick(this, EventArgs.Empty);
            }

            // Any click ends placement mode, including a right click that adds nothing. Removing a
            // new delegate instance works because delegates compare equal by target and method.
            this.panelSystem.MouseClick -= new MouseEventHandler(panelSystem_MouseClick);
            toolStrip1.Enabled = true;
        }

        //Перенос признака устройства на форму 
        void panelSystem_DragEnter(object sender, DragEventArgs e)//войти в область панели
        {
            // Only an AddDeviceConfig payload is accepted as a move; any other data leaves the
            // effect at None, so it cannot be dropped.
            if (e.Data.GetDataPresent(typeof(AddDeviceConfig)))
            {
                e.Effect = DragDropEffects.Move;
            }
        }
        void panelSystem_DragDrop(object sender, DragEventArgs e)
        {
            // Depends on DragEnter having let through only AddDeviceConfig data, and on the Tag
            // that value_MouseMove set when the drag began.
            UserControl current_item = new UserControl();
            if (e.Data.GetDataPresent(typeof(AddDeviceConfig)))
            {
                current_item = (AddDeviceConfig)e.Data.GetData(typeof(AddDeviceConfig));
            }

            Panel dragPanel = sender as Panel;

            // The drop point comes in screen coordinates and is converted to the panel's client
            // space.
            Point clientPoint = dragPanel.PointToClient(new Point(e.X, e.Y));

            // Tag holds the grab point inside the control, and subtracting it keeps that point
            // under the cursor. A grab at (20, 15) dropped at client (300, 200) gives location
            // (280, 185).
            Point offsetPoint = (Point)current_item.Tag;

            clientPoint.Offset(-offsetPoint.X, -offsetPoint.Y);

            current_item.Location = clientPoint;

            current_item.Parent = dragPanel;
        }

        //При удаление управление индексом
        public event EventHandler DelClick;
        /// <summary>
        /// Acts on the device numbered Index whatever the sender is, and does nothing unless
        /// DelClick has a subscriber.
        /// </summary>
        void btDel_Click(object sender, EventArgs e)
        {
            if (DelClick != null)
            {
                // A single remaining control is removed after DelClick, whatever Index says.
                if (panelSystem.Controls.Count == 1)
                {
                    DelClick(this, EventArgs.Empty);
                    panelSystem.Controls.RemoveAt(panelSystem.Controls.Count - 1);
                }
                else
                    if (Index > 0 && (GetIndexControl(Index + 1, false) == 0 || ((AddDeviceConfig)panelSystem.Controls[GetIndexControl(Index + 1, false)]).IndexBranch != ((AddDeviceConfig)panelSystem.Controls[GetIndexControl(Index, false)]).IndexBranch))
                    {
                        // Reached when Index > 0 and the selected device is either the last device
                        // or is followed by a device with a different IndexBranch, so nothing
                        // after it is on its branch. DelClick fires before removal, so its handler
                        // still sees the old panel and Index.
                        DelClick(this, EventArgs.Empty);

                        // key is the position just after the selected device. The non-device
                        // controls there (its AddLine segments, then its connector) are removed
                        // until the next device or the end. For [dev0, dev1, line, pic] with Index
                        // 1, key is 2; line and pic go, then dev1 at position 1.
                        int key = GetIndexControl(Index + 1, true) + 1;
                        while (panelSystem.Controls.Count > key && panelSystem.Controls[key].GetType().ToString()
                                    != "ControlLibrary.AddDeviceConfig")
                        {
                            panelSystem.Controls.RemoveAt(key);

                        }

                        panelSystem.Controls.RemoveAt(GetIndexControl(Index + 1, true));

                        // Selection moves to the previous device number; if Index were 0 here the
                        // master-address label would get its default text back instead.
                        if (Index > 0)
                            Index--;
                        else
                            TextM = "Адрес ведущего:";
                    }
                    else
                    {
                        // Shown when the rule above refuses the deletion, such as for the first
                        // device while others remain.
                        MessageService.ShowMessage("Не доступное действие\r\n");
                    }
            }


        }

        //Индекс элемента для сохранения в систему или загрузки
        private int GetIndexControl(int findIn, bool end)
        {
            // Walks panelSystem counting AddDeviceConfig controls, matched by full type name. With
            // end false it returns the position of device number findIn (zero-based); with end
            // true the second check fires first and gives device number findIn - 1. It returns 0
            // when none is found, and for findIn of 1 or more that cannot be a real answer. For
            // [dev, pic, dev, pic] and findIn 1: end false gives 2, end true gives 0.
            int indexCount = 0;
            int key = 0;
            string s;
            for (int i = 0; i < panelSystem.Controls.Count; i++)
            {
                s = panelSystem.Controls[i].GetType().ToString();
                if (panelSystem.Controls[i].GetType().ToString() == "ControlLibrary.AddDeviceConfig")
                {
                    indexCount++;
                }
                if (indexCount == findIn + 1)
                {
                    key = i;
                    break;
                }
                if (indexCount == findIn && end == true)
                {
                    key = i;
                    break;
                }

            }
            return key;
        }

        void value_MouseMove(object sender, MouseEventArgs e)//перемещение
        {
            // Only the first device has this handler. The grab point inside it goes into Tag for
            // panelSystem_DragDrop, and DoDragDrop returns only when the drag ends.
            if (e.Button == MouseButtons.Left)
            {
                UserControl ob = sender as UserControl;

                ob.Tag = new Point(e.X, e.Y);

                ob.DoDragDrop(sender, DragDropEffects.Move);
                
            }
        }

        void value_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // During a move the empty branch leaves UseDefaultCursors false; any other effect
            // brings back the default drag cursors.
            e.UseDefaultCursors = false;
            try
            {
                if ((e.Effect & DragDropEffects.Move) == DragDropEffects.Move)
                {

                }
                else
                {
                    e.UseDefaultCursors = true;
                }
            }
            catch (Exception ex)
            {
                // Any error here is shown in a message box rather than ending the drag.
                MessageBox.Show(ex.Message, "Ошибка!", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        //Управление кнопками системной панели инструментов
        public event EventHandler StartClick;
        void btStart_Click(object sender, EventArgs e)
        {
            if (StartClick != null)
                StartClick(this, EventArgs.Empty);
        }

        public event EventHandler ClearClick;
        /// <summary>
        /// Raised by the New System button, whose click is wired to this handler.
        /// </summary>
        void btClear_Click(object sender, EventArgs e)
        {
            if (ClearClick != null)
                ClearClick(this, EventArgs.Empty);
        }

        public event EventHandler CancelClick;
        void btCancel_Click(object sender, EventArgs e)
        {
            if (CancelClick != null)
                CancelClick(this, EventArgs.Empty);
        }

        /// <summary>
        /// BeckClick is raised by btConfBeck and NextClick by btConfNext; each handler sits next to
        /// the other's event declaration.
        /// </summary>
        public event EventHandler BeckClick;
        void btConfNext_Click(object sender, EventArgs e)
        {
            if (NextClick != null)
            {               
                NextClick(this, EventArgs.Empty);
            }
        }

        public event EventHandler NextClick;
        void btConfBeck_Click(object sender, EventArgs e)
        {
            if (BeckClick != null)
            {               
                BeckClick(this, EventArgs.Empty);
            }
        }
    

        public bool EnabledControl
        {
            set
            {
                // The chained assignment sets New, Open, Start and the device toolbar to value and
                // the Next/Back pair to the opposite, so exactly one group is usable at a time.
                btConfNext.Enabled = btConfBeck.Enabled = !(btNewSystem.Enabled = btOpenSystem.Enabled = btStart.Enabled = toolStrip1.Enabled = value);
            }
            get
            {
                // True only in the layout that setting true produces; any mixed state reads as
                // false.
                return (btNewSystem.Enabled && btOpenSystem.Enabled && btStart.Enabled && toolStrip1.Enabled && !btConfBeck.Enabled && !btConfNext.Enabled);
            }
        }
        public int StartAdr
        {
            set
            {
                // Backed by a hidden NumericUpDown limited to 1..248 in the designer; setting a
                // value outside that range throws ArgumentOutOfRangeException.
                numericUpDownStartAdr.Value = value;
            }

            get
            {
              return  (Int32)numericUpDownStartAdr.Value;
            }

        }
        public int StopAdr
        {
            set
            {
                // Same 1..248 range and exception rule as StartAdr.
                numericUpDownStopAdr.Value = value;
            }
            get
            {
                return (Int32)numericUpDownStopAdr.Value;
            }
        }


        //Работа алаптера
        public byte AdrMaster
        {
            set
            {
                // The field's 1..248 range fits in a byte, so the getter's cast cannot overflow;
                // setting 0 or above 248 throws.
                numericUpDownMaster.Value = value;
            }
            get
            {
                return (byte)numericUpDownMaster.Value;
            }
        }

        #endregion
        //конфигурация по нажатию
        #region Config

        //очиста конфигурации
        void btConf0_Click(object sender, EventArgs e)
        {
            // Each menu item opens FormDevConf modally with its own mode number and flag, and the
            // call blocks until that dialog closes.
            FormConfig = new FormDevConf(0, false);
            FormConfig.ShowDialog();
        }

        //Добавление абонентов
        void btConf1_Click(object sender, EventArgs e)
        {
            FormConfig = new FormDevConf(1, true);
            FormConfig.ShowDialog();
        }

        //Конфигурация радио-ведущего(ведомого)
        void btConf2_Click(object sender, EventArgs e)
        {
            FormConfig = new FormDevConf(2, false);
            FormConfig.ShowDialog();
        }

        //Конфигурация мастершлюза
        void btConf3_Click(object sender, EventArgs e)
        {
            FormConfig = new FormDevConf(3, false);
            FormConfig.ShowDialog();
        }

        //Регистрация мастершлюза в системе
        void btConf4_Click(object sender, EventArgs e)
        {            
            // Item 4 opens only while btStart is enabled; otherwise a warning asks the user to
            // stop polling first.
            if (btStart.Enabled == true)
            {
                FormConfig = new FormDevConf(4, true);
                FormConfig.ShowDialog();
            }
            else
            {
                MessageService.ShowExclamation("Необходимо остановить опрос");
            }
        }

        //Конфигурация шлюза (ведомый1 - ведомый2)
        void btConf5_Click(object sender, EventArgs e)
        {
            FormConfig = new FormDevConf(5, true);
            FormConfig.ShowDialog();
        }

        //Конфигурация ретранслятора
        void btConf6_Click(object sender, EventArgs e)
        {
            FormConfig = new FormDevConf(6, true);
            FormConfig.ShowDialog();
        }

        //Регистрация шлюза  в системе(ведомый1 — ведомый2) 
        void btConf7_Click(object sender, EventArgs e)
        {
            FormConfig = new FormDevConf(7, true);
            FormConfig.ShowDialog();
        }

        //Настройка БС в режиме шлюза
        void btConf8_Click(object sender, EventArgs e)
        {
            FormConfig = new FormDevConf(8, true);
            FormConfig.ShowDialog();
        }

     

        void btToolStrip_Click(object sender, EventArgs e)
        {
            // The flag, not the drop-down's own state, decides the action, so a drop-down closed
            // another way takes one extra click to reopen.
            if (toolBt == false)
            {
                btToolStrip.ShowDropDown();
                toolBt = true;
            }
            else
            {
                btToolStrip.HideDropDown();
                toolBt = false;
            }
            
            
        }
        #endregion

    }
}
