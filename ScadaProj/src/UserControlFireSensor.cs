/*
 * Shows one fire sensor on a SCADA screen and keeps it in step with a ScadaObjDev. UpdateControl
 * binds the device: it copies address, position, size, name and view mode onto the control and
 * subscribes to the device's NewEventDev. Each event then switches the picture between the
 * no-link, alarm and normal images. Both steps go through the SynchronizationContext captured in
 * the constructor, so the control must be built on the UI thread and bound before any event
 * arrives. Arrow keys move the control and write location, address and name back to the device
 * through UpdateData; a click raises ClickControl and draws a blue border until focus leaves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
namespace ScadaProj
{
    public partial class UserControlFireSensor : UserControl, IUserControl
    {
        /// <summary>
        /// Tooltip on btStatus; the Alert and Adr setters rewrite its text.
        /// </summary>
        ToolTip toolTipStatus = new ToolTip();

        private bool lightView = false;
        private string name;
        private bool read = false;
        private Guid idDev;
        private bool alert = false;
        private TypeObjScada dev;
        /// <summary>
        /// Border pen. Transparent hides the border; a click swaps in blue and Leave restores
        /// transparent.
        /// </summary>
        private Pen pen = new Pen(Color.Transparent, 2);
        private bool blockLocation = false;
        /// <summary>
        /// Taken from SynchronizationContext.Current in the constructor; UpdateControl and
        /// MyDev_NewEventDev post all their work through it.
        /// </summary>
        private  SynchronizationContext _context;
        /// <summary>
        /// Наименование УУ
        /// </summary>
        public string Name
        {
            // Hides Control.Name with its own field, so the control's designer name set in
            // InitializeComponent is not changed.
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// Set only inside UpdateControl's posted callback; UpdateData and MyDev_NewEventDev need
        /// it, so they must run after binding.
        /// </summary>
        public ScadaObjDev MyDev { get; private set; }
        /// <summary>
        /// Тип объекта
        /// </summary>
        public TypeObjScada Dev
        {
            get { return dev; }
            set { dev = value; }
        }
        /// <summary>
        /// Блокировать перемещение объекта
        /// </summary>
        public bool BlockLocation
        {
            get { return blockLocation; }
            set { blockLocation = value; }
        }
        /// <summary>
        /// Связь с УУ
        /// </summary>
        public bool Read
        {
            get { return read; }
            set {
                // True mirrors MyDev.NoLink, meaning no link, and shows the yellow image; false
                // shows green.
                read = value;
                if (value)
                    pictureBox.Image = global::ScadaProj.Properties.Resources.fireSensorYellow;
                else
                    pictureBox.Image = global::ScadaProj.Properties.Resources.fireSensorGreen;
            }
        }
        /// <summary>
        /// Сработала сигнализация
        /// </summary>
        public bool Alert
        {
            get { return alert; }
            set {
                alert = value;
                if (value)
                {
                    pictureBox.Image = global::ScadaProj.Properties.Resources.задымление3;
                    // The tooltip reads Adr, so it shows the address currently in txtAdr.
                    toolTipStatus.SetToolTip(btStatus, "Тревога, произошло задымление\r\nАдрес: " + Adr);
                }
                else
                {
                    pictureBox.Image = global::ScadaProj.Properties.Resources.fireSensorGreen;
                    toolTipStatus.SetToolTip(btStatus, "Норма\r\nАдрес: " + Adr);
                }
            }
        }
        /// <summary>
        /// Тип устройства
        /// </summary>
        public string TypeDev
        {
            get { return txtDev.Text; }
            // Values of 13 or more characters are ignored and the old text stays; a null value
            // throws on Length.
            set { if (value.Length < 13) txtDev.Text = value; }
        }
        /// <summary>
        /// Изображение УУ
        /// </summary>
        public System.Drawing.Image ImageDev
        {
            get { return pictureBox.Image; }
            set { pictureBox.Image = value; }
        }
        /// <summary>
        /// Месторасположения УУ
        /// </summary>
        public Point LocationDev
        {
            get { return Location; }
            set { Location = value; }
        }
        /// <summary>
        /// Размеры УУ
        /// </summary>
        public Size SizeDev
        {
            get { return Size; }
            set { Size = value; }
        }
        /// <summary>
        /// Id УУ
        /// </summary>
        public Guid IdDev { get { return idDev; } set { idDev = value; } }
        /// <summary>
        /// Обновить графические данные на форме
        /// </summary>
        public void UpdateControl(ScadaObjDev dev)
        {
            // Post queues the callback, so MyDev and the shown values are not yet set when this
            // method returns.
            _context.Post((s) =>
                              {
                                  MyDev = dev;
                                  switch (MyDev.TypeDevice)
                                  {
                                      case TypeObjScada.FireSensor:
                                          // Only the FireSensor type gets a starting image; other
                                          // types keep the current one.
                                          pictureBox.Image = global::ScadaProj.Properties.Resources.задымление2;
                                          break;
                                  }
                                  Adr = MyDev.Adr;
                                  LocationDev = MyDev.Location;
                                  SizeDev = MyDev.Size;
                                  Dev = MyDev.TypeDevice;
                                  Name = MyDev.Name;
                                  // The LightView setter resizes the control, so it overrides the
                                  // SizeDev set just above: with LightView true the size becomes
                                  // 108x25 whatever MyDev.Size holds.
                                  LightView = MyDev.LightView;
                                  // Each call adds one more handler, so binding the same device
                                  // twice makes every event run the update twice.
                                  MyDev.NewEventDev += MyDev_NewEventDev;
                                  // When moving is blocked, the current device state is shown at
                                  // once instead of waiting for the first event.
                                  if(BlockLocation) MyDev_NewEventDev(null, EventArgs.Empty);
                              },null);
        }
        /// <summary>
        /// Обновление графики
        /// </summary>
        void MyDev_NewEventDev(object sender, EventArgs e)
        {
            _context.Post((s) =>
                              {
                                  // On the first event only, the picture is reset to green; the
                                  // lines below may then replace it.
                                  if (!startImage)
                                  {
                                      pictureBox.Image = global::ScadaProj.Properties.Resources.fireSensorGreen;
                                      startImage = true;
                                  }
                                  // Read is set only when it changes, so the image is not reset on
                                  // every event. Alert is applied only while the link is up:
                                  // NoLink false with FireAlert true gives green from Read, then
                                  // the smoke image from Alert; with NoLink true the yellow image
                                  // stays.
                                  if (Read!=MyDev.NoLink)    Read = MyDev.NoLink;
                                  if(!Read) Alert = MyDev.FireAlert;
                              }, null);
        }
        void MyDev_UpdateByte(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Обновление данных
        /// </summary>
        public void UpdateData()
        {
            // Copies back only location, address and name; size and view mode are not written.
            MyDev.Location = LocationDev;
            MyDev.Adr = Adr;
            MyDev.Name = Name;
        }
        private void DrawBorder(Graphics g)
        {
            // Width and height are reduced by one so the right and bottom edges stay inside the
            // client area.
            g.DrawRectangle(pen, ClientRectangle.X, ClientRectangle.X, ClientRectangle.Width - 1, ClientRectangle.Height - 1);
        }

        private void pictureBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (UserPreviewKeyDown != null)
                UserPreviewKeyDown(this, e);
        }

        public event EventHandler ClickControl;

        public event MouseEventHandler MouseMoveControl;
        private void UserControlFireSensor_Click(object sender, EventArgs e)
        {
            // The border and focus change only when ClickControl has a subscriber; with none, a
            // click has no visible effect.
            if (ClickControl != null)
            {
                ClickControl(this, EventArgs.Empty);
                pen = new Pen(Color.Blue, 2);
                // Focus on pictureBox routes keys through pictureBox_PreviewKeyDown, and Leave
                // later fires to clear the border.
                pictureBox.Focus();
                Refresh();
            }
        }
        /// <summary>
        /// Строка статуса
        /// </summary>
        public bool LightView
        {
            get { return lightView; }
            set {
                lightView = value;
                if (value)
                {
                    btStatus.Visible = true;
                    pictureBox.Visible = false;
                    // Status-line mode shows only the button; the other branch restores the
                    // 140x165 size from InitializeComponent.
                    Size = new Size(108, 25);
                }
                else
                {
                    pictureBox.Visible = true;
                    btStatus.Visible = false;
                    Size = new Size(140, 165);
                }
            }
        }

        public event PreviewKeyDownEventHandler UserPreviewKeyDown;

        private void UserControlFireSensor_Paint(object sender, PaintEventArgs e)
        {
            DrawBorder(e.Graphics);
        }

        private void UserControlFireSensor_Leave(object sender, EventArgs e)
        {
            pen = new Pen(Color.Transparent, 2);
            Refresh();
        }

        private void UserControlFireSensor_MouseMove(object sender, MouseEventArgs e)
        {
            if(MouseMoveControl!=null)
                MouseMoveControl(this, e);
        }
        private void UserControlFireSensor_KeyDown(object sender, KeyEventArgs e)
        {
            // Each arrow key moves the control one pixel, e.g. Left at X=50 gives X=49. UpdateData
            // runs for any key while unlocked, not only for arrows.
            if (BlockLocation == false)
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
        public UserControlFireSensor()
        {
            InitializeComponent();
            
            BackColor = Color.Transparent;
            // The same key, click and mouse handlers go on the control and its children, so input
            // on any part acts on the whole sensor.
            btStatus.KeyDown +=new KeyEventHandler(UserControlFireSensor_KeyDown);
            KeyDown +=new KeyEventHandler(UserControlFireSensor_KeyDown);
            txtAdr.KeyDown+=new KeyEventHandler(UserControlFireSensor_KeyDown);
            txtDev.KeyDown += new KeyEventHandler(UserControlFireSensor_KeyDown);
            btStatus.Click +=new EventHandler(UserControlFireSensor_Click);
            pictureBox.Click += new EventHandler(UserControlFireSensor_Click);
            Click +=new EventHandler(UserControlFireSensor_Click);
            Paint +=new PaintEventHandler(UserControlFireSensor_Paint);
            Leave +=new EventHandler(UserControlFireSensor_Leave);
            pictureBox.MouseMove +=new MouseEventHandler(UserControlFireSensor_MouseMove);
            MouseMove +=new MouseEventHandler(UserControlFireSensor_MouseMove);
            btStatus.MouseMove +=new MouseEventHandler(UserControlFireSensor_MouseMove);
             pictureBox.PreviewKeyDown += new PreviewKeyDownEventHandler(pictureBox_PreviewKeyDown);
            // Must be the UI thread's context; on a thread without one this stays null and the
            // later Post calls fail.
            _context = SynchronizationContext.Current;
            // Sets again the same geometry that InitializeComponent applies.
            pictureBox.Size = new Size(133, 132);
            txtDev.Location = new Point(6, 137);
            txtAdr.Location = new Point(81, 137);
        }
        private bool startImage = false;
        /// <summary>
        /// Адрес
        /// </summary>
        public Byte Adr
        {
            get
            {
                // Starts at 1; that value is returned when the text is empty or not a valid byte,
                // e.g. "300" or "abc".
                var adr = Byte.Parse("1");
                try
                {
                    if (txtAdr.Text != "")
                        adr = Byte.Parse(txtAdr.Text);

                }
                catch(Exception){}
                return adr;
            }
            // Replaces the whole tooltip with the address alone; a later Alert set adds the status
            // text back.
            set { txtAdr.Text= value.ToString(); toolTipStatus.SetToolTip(btStatus, "Адрес: " + value); }
        }

    }
}
