/*
 * Draws one device on a plan and keeps its picture in step with that device's state. The device is
 * either a BRV unit or, when MyDev.InOutData is true, a gas analyser whose UserTextOff of "CO" or
 * "CH" picks the image set. UpdateControl must run first: it stores MyDev, copies the device's
 * address, position, size, name and view mode into the control, and subscribes to NewEventDev or
 * UpdateByte. Both of those events end in MyDev_UpdateByte1, which recolours the picture, button
 * and alarm labels and refreshes tooltips. Arrow keys and UpdateData write the control's position,
 * address and texts back into MyDev, while clicks, mouse moves and preview keys are re-raised to
 * the host.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace ScadaProj
{
    /// <summary>
    /// Визуализация устройства БРВ и газоанализатора (CO, CH)
    /// </summary>
    public partial class UserControlBrv : UserControl, IUserControl
    {
        #region Переменные
        /// <summary>
        /// Подсказка - состояние устройства
        /// </summary>
        private ToolTip toolTipStatus = new ToolTip();
        /// <summary>
        /// Компоновщик - отображение кнопкой
        /// </summary>
        private bool lightView = false;
        /// <summary>
        /// Чтение состояния устройства
        /// </summary>
        private bool read = false;
        /// <summary>
        /// Состояние входа устройства
        /// </summary>
        private bool brvIn = false;
        /// <summary>
        /// Блокировать перемещение на плане мышкй
        /// </summary>
        private bool blockLocation = false;
        /// <summary>
        /// ID устройства
        /// </summary>
        private Guid idDev;
        /// <summary>
        /// Имя устройства
        /// </summary>
        private string name = "";
        /// <summary>
        /// Тип устройства
        /// </summary>
        private TypeObjScada dev;
        /// <summary>
        /// Последний текст подсказки о состоянии
        /// </summary>
        private string tempSt = "";
        /// <summary>
        /// Контекст для потока
        /// </summary>
        private SynchronizationContext _context;
        /// <summary>
        /// Отображаемое устройство
        /// </summary>
        public ScadaObjDev MyDev { get; private set; }
        /// <summary>
        /// Событие клика по диаграмме
        /// </summary>
        public event EventHandler ClickControl;
        /// <summary>Событие движение мыши по диаграмме </summary>
        public event MouseEventHandler MouseMoveControl;
        /// <summary>Событие предварительной обработки нажатия клавиши</summary>
        public event PreviewKeyDownEventHandler UserPreviewKeyDown;
        #endregion
        /// <summary>
        /// These three are write-only and only show or hide the threshold and fault labels, which
        /// the designer starts hidden. MyDev_UpdateByte1 sets them from the CO or CH alarm flags
        /// while the link is up.
        /// </summary>
        public bool Alert1 { set => lbAlert1.Visible = value; }
        public bool Alert2 { set => lbAlert2.Visible = value; }
        public bool AlertCrash { set => lbCrash.Visible = value; }
        #region Свойства
        /// <summary>
        /// Backed by the fields at the end of the class. UpdateControl fills them from MyDev and
        /// UpdateData writes them back. The images and button text, however, are chosen from
        /// MyDev.UserTextOff, not from this copy.
        /// </summary>
        public string UserTextOn { get => userTextOn; set => userTextOn = value; }
        public string UserTextOff { get => userTextOff; set => userTextOff = value; }
        /// <summary>
        /// Имя устройства
        /// </summary>
        public string Name
        {
            get => name;
            set
            {
                // The label is updated together with the field, so the caption under the picture
                // always shows the current name.
                name = value;
                lbName.Text = name;
            }
        }
        /// <summary>
        /// Тип устройства
        /// </summary>
        public TypeObjScada Dev
        {
            get => dev;
            set => dev = value;
        }
        /// <summary>
        /// Адрес устройства
        /// </summary>
        public byte Adr
        {
            get
            {
                // An empty box is replaced with "1" before parsing, so the getter returns 1
                // instead of parsing empty text. The box is read-only and the setter writes a
                // byte's decimal text, so its content normally parses within 0 to 255.
                if (txtAdr.Text == "") txtAdr.Text = "1";
                return byte.Parse(txtAdr.Text);
            }
            set
            {
                // Stored as decimal text; for example 17 becomes "17", which the getter parses
                // back to 17.
                txtAdr.Text = value.ToString();
            }
        }
        /// <summary>
        /// Блокировать перемещение на плане мышкой
        /// </summary>
        public bool BlockLocation
        {
            get => blockLocation;
            set => blockLocation = value;
        }
        /// <summary>
        /// Чтение состояния устройства
        /// </summary>
        public bool Read
        {
            get => read;
            set
            {
                // Only the flag and the picture change. True shows the yellow BRV image and false
                // the green one, replacing whatever state image was shown.
                read = value;
                if (value)
                    pictureBox.Image = Properties.Resources.brvYellow;
                else
                    pictureBox.Image = Properties.Resources.brvGreen;
            }
        }
        /// <summary>
        /// Состояние входа устройства
        /// </summary>
        public bool BrvIn
        {
            get => brvIn;
            set
            {
                brvIn = value;
                // MyDev must already be assigned by UpdateControl. Only a BRV device (InOutData
                // false) changes picture and tooltip here; for a gas analyser the flag is stored
                // with no visible effect.
                if (value && !MyDev.InOutData)
                {
                    pictureBox.Image = Properties.Resources.brvRed;
                    // The tooltip has two lines, the input state and then the address; address 5
                    // gives a second line ending in 5.
                    toolTipStatus.SetToolTip(btStatus, $"Вход Вкл\r\nАдрес: {Adr}");
                }
                else if (!value && !MyDev.InOutData)
                {
                    pictureBox.Image = Properties.Resources.brvGreen;
                    toolTipStatus.SetToolTip(btStatus, $"Вход Выкл\r\nАдрес: {Adr}");
                }
            }
        }
        /// <summary>
        /// Тип устройства
        /// </summary>
        public string TypeDev
        {
            get => txtDev.Text;
            set
            {
                // Values of 13 or more characters are ignored and the old text stays. A
                // 12-character string is accepted, a 13-character one is not.
                if (value.Length < 13) txtDev.Text = value;
            }
        }
        /// <summary>
        /// Изображение устройства (Отображается)
        /// </summary>
        public Image ImageDev
        {
            get => pictureBox.Image;
            set => pictureBox.Image = value;
        }
        /// <summary>
        /// Координата размещения диаграммы на плане
        /// </summary>
        public Point LocationDev
        {
            // LocationDev and SizeDev pass straight through to the control's own Location and
            // Size, so copying MyDev.Location in UpdateControl moves the control on its parent.
            get => this.Location;
            set => this.Location = value;
        }
        /// <summary>
        /// размер диаграммы объекта
        /// </summary>
        public Size SizeDev
        {
            get => this.Size;
            set => this.Size = value;
        }
        /// <summary>
        /// ID устрйства ( из класса SourceOut )
        /// </summary>
        public Guid IdDev
        {
            get => idDev;
            set => idDev = value;
        }
        /// <summary>
        /// Отображение устройства ( 
        /// {true} - компоновщик,
        /// {false} - объект
        /// )
        /// </summary>
        public bool LightView
        {
            get => lightView;
            set
            {
                // MyDev must already be set. Only gas analysers change layout; for a BRV device
                // the flag is only stored.
                lightView = value;
                lightView = value;
                if (MyDev.InOutData)
                {
                    // Button view: the control shrinks to 54x26 and shows a 48x23 button captioned
                    // "CO" or "CH" from UserTextOff, with the picture hidden.
                    if (value)
                    {
                        btStatus.Text = MyDev.UserTextOff;
                        btStatus.Visible = true;
                        pictureBox.Visible = false;
                        this.Size = new Size(54, 26);
                        btStatus.Size = new Size(48, 23);
                    }
                    else
                    {
                        // Picture view: the control grows back to 110x160, the size the
                        // gas-analyser picture uses.
                        btStatus.Visible = false;
                        pictureBox.Visible = true;
                        this.Size = new Size(110, 160);
                    }
                }

            }
        }
        #endregion
        #region Конструктор
        public UserControlBrv()
        {
            // Must come first, because the handlers below attach to controls that
            // InitializeComponent creates.
            InitializeComponent();
            // A transparent background lets the plan show through around the picture and the
            // selection border.
            this.BackColor = Color.Transparent;

            #region События мыши
            // The same arrow-key handler is attached to the control and to its focusable children,
            // so nudging works whichever of them has focus.
            btStatus.KeyDown += new KeyEventHandler(UserControlBrv_KeyDown);
            this.KeyDown += new KeyEventHandler(UserControlBrv_KeyDown);
            txtAdr.KeyDown += new KeyEventHandler(UserControlBrv_KeyDown);
            txtDev.KeyDown += new KeyEventHandler(UserControlBrv_KeyDown);


            btStatus.Click += new EventHandler(UserControlBrv_Click);
            pictureBox.Click += new EventHandler(UserControlBrv_Click);
            this.Click += new EventHandler(UserControlBrv_Click);
            // Paint draws the border with the current pen; Click turns it blue and Leave makes it
            // transparent.
            this.Paint += new PaintEventHandler(UserControlBrv_Paint);
            this.Leave += new EventHandler(UserControlBrv_Leave);

            pictureBox.MouseMove += new MouseEventHandler(UserControlBrv_MouseMove);
            this.MouseMove += new MouseEventHandler(UserControlBrv_MouseMove);
            btStatus.MouseMove += new MouseEventHandler(UserControlBrv_MouseMove);

            #endregion


            // Preview keys are forwarded only from the picture box, which is the child that gets
            // focus on click.
            pictureBox.PreviewKeyDown += pictureBox_PreviewKeyDown;
            // UpdateControl and MyDev_UpdateByte1 post through this context, so their control
            // changes run on the thread that created the control even when device events arrive on
            // another thread.
            _context = SynchronizationContext.Current;

            // These reapply the designer layout with slightly shifted text boxes; UpdateControl
            // later moves the boxes again relative to the picture size.
            pictureBox.Size = new Size(141, 76);
            btStatus.Location = new Point(6, 4);
            txtDev.Location = new Point(39, 54);
            txtAdr.Location = new Point(114, 54);
            lbName.Location = new Point(8, 83);
        }
        /// <summary>
        /// Обработка нажатия клавиш
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControlBrv_KeyDown(object sender, KeyEventArgs e)
        {
            // When not blocked, each arrow press moves the control by one pixel; Left from (100,
            // 50) gives (99, 50). UpdateData runs for any key, not only arrows, so it writes the
            // position back into MyDev and also resets the picture to its base image.
            if (!BlockLocation)
            {
                // Перемещение элемента стрелочками 
                if (e.KeyCode == Keys.Left)
                    this.Location = new Point(this.Location.X - 1, this.Location.Y);
                else if (e.KeyCode == Keys.Right)
                    this.Location = new Point(this.Location.X + 1, this.Location.Y);
                else if (e.KeyCode == Keys.Down)
                    this.Location = new Point(this.Location.X, this.Location.Y + 1);
                else if (e.KeyCode == Keys.Up)
                    this.Location = new Point(this.Location.X, this.Location.Y - 1);
                UpdateData();
            }

        }
        #endregion
        private void pictureBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Re-raised with this control as sender, so the host sees the device control rather
            // than its picture box.
            if (UserPreviewKeyDown != null) UserPreviewKeyDown(this, e);
        }
        /// <summary>
        /// Обновление информации устройства
        /// </summary>
        /// <param name="dev"></param>
        public void UpdateControl(ScadaObjDev dev)
        {
            // The whole body is posted, so this method returns before MyDev is replaced and before
            // any control is touched.
            _context.Post((s) =>
            {
                // изменение параметров УВ 
                MyDev = dev;
                if (!MyDev.InOutData)
                {
                    // Only TypeObjScada.Brv sets a picture here; any other type keeps the current
                    // image at the new 141x76 size.
                    switch (MyDev.TypeDevice)
                    {
                        case TypeObjScada.Brv:
                            pictureBox.Size = new Size(141, 76);
                            pictureBox.Image = Properties.Resources.брв;
                            break;
                    }
                    // These assignments go through the property setters, so Name also updates the
                    // label and LightView lays out using the MyDev assigned just above.
                    Adr = MyDev.Adr;
                    LocationDev = MyDev.Location;
                    SizeDev = MyDev.Size;
                    Dev = MyDev.TypeDevice;
                    Name = MyDev.Name;
                    LightView = MyDev.LightView;
                    UserTextOn = MyDev.UserTextOn;
                    UserTextOff = MyDev.UserTextOff;
                    lbName.Visible = true;
                    // The boxes are placed from the bottom of the picture; at 141x76, txtDev lands
                    // at (10, 58) and txtAdr at (81, 58).
                    txtDev.Location = new Point(10, pictureBox.Size.Height - 18);
                    txtAdr.Location = new Point(pictureBox.Size.Width - 60, pictureBox.Size.Height - 18);
                    // BRV state arrives through NewEventDev, gas analysers below listen to
                    // UpdateByte, and both reach MyDev_UpdateByte1.
                    MyDev.NewEventDev += MyDev_NewEventDev;
                }
                else if (MyDev.InOutData)
                {
                    pictureBox.Size = new Size(110, 160);
                    // A UserTextOff other than "CO" or "CH" leaves the previous image in place.
                    switch (MyDev.UserTextOff)
                    {
                        case "CO":
                            pictureBox.Image = Properties.Resources.COclear;
                            break;
                        case "CH":
                            pictureBox.Image = Properties.Resources.CHclear;
                            break;
                    }
                    Adr = MyDev.Adr;
                    LocationDev = MyDev.Location;
                    SizeDev = MyDev.Size;
                    Dev = MyDev.TypeDevice;
                    Name = MyDev.Name;
                    // In button view the LightView setter resizes the control to 54x26, overriding
                    // the SizeDev set two lines above.
                    LightView = MyDev.LightView;
                    UserTextOn = MyDev.UserTextOn;
                    UserTextOff = MyDev.UserTextOff;
                    lbName.Visible = false;
                    txtDev.Location = new Point(10, pictureBox.Size.Height - 25);
                    // At 110x160 this puts txtDev at (10, 135) and txtAdr at (80, 135).
                    txtAdr.Location = new Point(pictureBox.Size.Width - 30, pictureBox.Size.Height - 25);
                    MyDev.UpdateByte += MyDev_UpdateByte1;
                }
            }, null);
        }

        private void MyDev_UpdateByte1(object sender, EventArgs e)
        {
            // The first event after creation only swaps the base or clear image for the green one
            // and sets startImage; alarm, link and input flags are read from the second event on.
            // For example, a first event with AlertCO1 set still shows green.
            _context.Post((s) =>
            {
                // Смена состояния
                if (!startImage)
                {
                    if (!MyDev.InOutData)
                    {
                        pictureBox.Image = Properties.Resources.brvGreen;
                        startImage = true;
                    }
                    else if(MyDev.InOutData && MyDev.UserTextOff == "CO")
                    {
                        pictureBox.Image = Properties.Resources.COgreen;
                        btStatus.BackColor = Color.Green;
                        startImage = true;
                    }
                    else if (MyDev.InOutData && MyDev.UserTextOff == "CH")
                    {
                        pictureBox.Image = Properties.Resources.CHgreen;
                        btStatus.BackColor = Color.Green;
                        startImage = true;
                    }
                }
                else
                {
                    if (!MyDev.InOutData)
                    {
                        // The BrvIn setter picks the red or green picture and sets the input
                        // tooltip.
                        BrvIn = MyDev.BrvIn;
                    }
                    else if (MyDev.InOutData && !MyDev.NoLink)
                    {
                        // With the link up, the labels follow the alarm flags. Any of threshold 1,
                        // threshold 2 or fault turns the button and picture red, otherwise both
                        // are green; the two conditions are exact opposites, so one of them always
                        // runs.
                        switch (MyDev.UserTextOff)
                        {
                            case "CO":
                                Alert1 = MyDev.AlertCO1;
                                Alert2 = MyDev.AlertCO2;
                                AlertCrash = MyDev.AlertCrash;
                                if (MyDev.AlertCO1 || MyDev.AlertCO2 || MyDev.AlertCrash)
                                {
                                    btStatus.BackColor = Color.Red;
                                    pictureBox.Image = Properties.Resources.COred;
                                }
                                else if (!MyDev.AlertCO1 && !MyDev.AlertCO2 && !MyDev.AlertCrash)
                                {
                                    btStatus.BackColor = Color.Green;
                                    pictureBox.Image = Properties.Resources.COgreen;
                                }
                                break;
                            case "CH":
                                Alert1 = MyDev.AlertCH1;
                                Alert2 = MyDev.AlertCH2;
                                AlertCrash = MyDev.AlertCrash;
                                if (MyDev.AlertCH1 || MyDev.AlertCH2 || MyDev.AlertCrash)
                                {
                                    btStatus.BackColor = Color.Red;
                                    pictureBox.Image = Properties.Resources.CHred;
                                }
                                else if (!MyDev.AlertCH1 && !MyDev.AlertCH2 && !MyDev.AlertCrash)
                                {
                                    btStatus.BackColor = Color.Green;
                                    pictureBox.Image = Properties.Resources.CHgreen;
                                }
                                break;
                        }

                    }
                    else if (MyDev.InOutData && MyDev.NoLink)
                    {
                        // Without a link both show yellow whatever the alarm flags say, and the
                        // alarm labels keep their last values because they are not touched here.
                        switch(MyDev.UserTextOff)
                        {
                            case "CO":
                                btStatus.BackColor = Color.Yellow;
                                pictureBox.Image = Properties.Resources.COyellow;
                                break;
                            case "CH":
                                btStatus.BackColor = Color.Yellow;
                                pictureBox.Image = Properties.Resources.CHyellow;
                                break;
                        }
                    }
                    // One line is added for each set flag of either gas family. NoLink with
                    // AlertCO1 gives two lines; no flags give an empty string. It is built for BRV
                    // devices too, but only gas analysers apply it below.
                    string st = "";
                    if (MyDev.NoLink) st += "Нет связи\r\n";
                    if (MyDev.AlertCH1) st += "Срабатывание ПОРОГ 1 CH\r\n";
                    if (MyDev.AlertCH2) st += "Срабатывание ПОРОГ 2 CH\r\n";
                    if (MyDev.AlertCO1) st += "Срабатывание ПОРОГ 1 CO\r\n";
                    if (MyDev.AlertCO2) st += "Срабатывание ПОРОГ 2 CO\r\n";
                    if (MyDev.AlertCrash) st += "Неисправность\r\n";
                    // The tooltip is set only when the text differs from tempSt, so repeated
                    // events with the same flags leave it alone. Button view shows it on the
                    // button with the address appended; picture view shows it on the picture.
                    if (LightView && MyDev.InOutData && tempSt != st)
                    {
                        tempSt = st;
                        AlertMessage.SetToolTip(btStatus, $"{ st }\r\n Адрес: { Adr.ToString() }");
                    }
                    else if (!LightView && MyDev.InOutData && tempSt != st)
                    {
                        tempSt = st;
                        AlertMessage.SetToolTip(pictureBox, st);
                    }
                }

            }, null);
        }

        /// <summary>
        /// BRV events go through the same state path as the gas-analyser UpdateByte events.
        /// </summary>
        private void MyDev_NewEventDev(object sender, EventArgs e)
        {
            // Not polled in this mode: the input comes with the BSU-KE's events.
            MyDev_UpdateByte1(sender, e);
        }

        private void MyDev_UpdateByte(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// MyDev must be set. In both modes it writes the control's position, address, name and
        /// both texts into MyDev. The two branches differ only in size and base image: the BRV
        /// picture at 141x76, or the clear CO/CH picture at 110x160.
        /// </summary>
        public void UpdateData()
        {
            if (!MyDev.InOutData)
            {
                MyDev.Location = LocationDev;
                MyDev.Adr = Adr;
                MyDev.Name = Name;
                MyDev.UserTextOn = UserTextOn;
                MyDev.UserTextOff = UserTextOff;
                pictureBox.Size = new Size(141, 76);
                pictureBox.Image = Properties.Resources.брв;
            }
            else if (MyDev.InOutData)
            {
                pictureBox.Size = new Size(110, 160);
                switch (MyDev.UserTextOff)
                {
                    case "CO":
                        pictureBox.Image = Properties.Resources.COclear;
                        break;
                    case "CH":
                        pictureBox.Image = Properties.Resources.CHclear;
                        break;
                }

                MyDev.Location = LocationDev;
                MyDev.Adr = Adr;
                MyDev.Name = Name;
                MyDev.UserTextOn = UserTextOn;
                MyDev.UserTextOff = UserTextOff;
            }
        }
        /// <summary>
        /// Нажатие кнопки выбора курсором
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void UserControlBrv_Click(object sender, EventArgs e)
        {
            // Nothing happens unless the host subscribed. After ClickControl is raised the border
            // turns blue, and focus moves to the picture box so arrow and preview keys reach this
            // control. Refresh then repaints at once with the new pen.
            if (ClickControl != null)
            {
                ClickControl(this, EventArgs.Empty);
                pen = new Pen(Color.Blue, 2);
                pictureBox.Focus();
                this.Refresh();
            }
        }
        /// <summary>
        /// Shared by Click, Leave and Paint; while it is transparent the border draws nothing
        /// visible.
        /// </summary>
        Pen pen = new Pen(Color.Transparent, 2);
        /// <summary>
        /// Обновление визуального элемента
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControlBrv_Paint(object sender, PaintEventArgs e)
        {
            DrawBorder(e.Graphics);
        }
        /// <summary>
        /// Потеря фокуса визуальным элементом
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControlBrv_Leave(object sender, EventArgs e)
        {
            // Losing focus hides the highlight by going back to the transparent pen and
            // repainting.
            pen = new Pen(Color.Transparent, 2);
            this.Refresh();
        }
        /// <summary>
        /// Рисуем границу для карточки
        /// </summary>
        private void DrawBorder(Graphics g)
        {
            // Width and height are reduced by one so the right and bottom lines fall inside the
            // client area; a 150x102 control gets a 149x101 rectangle.
            g.DrawRectangle(pen, this.ClientRectangle.X, this.ClientRectangle.X, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
        }
        /// <summary>
        /// Событие передвижения мыши по визуальному эоементу
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControlBrv_MouseMove(object sender, MouseEventArgs e)
        {
            // Forwarded with this control as sender, as the click and preview-key events are.
            if (MouseMoveControl != null) MouseMoveControl(this, e);
        }
        /// <summary>
        /// Becomes true after the first device event shows a green picture; see MyDev_UpdateByte1.
        /// </summary>
        private bool startImage = false;
        /// <summary>
        /// This tooltip carries alarm and link text for gas analysers, separate from toolTipStatus,
        /// which carries the BRV input state.
        /// </summary>
        private ToolTip AlertMessage = new ToolTip();
        private string userTextOn = "";
        private string userTextOff = "";
    }
}
