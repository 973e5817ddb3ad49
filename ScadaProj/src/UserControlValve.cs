/*
 * A valve indicator for a SCADA screen, bound to one ScadaObjDev. UpdateControl and each
 * NewEventDev notification post their work to the SynchronizationContext captured in the
 * constructor, so state changes run on that context, and MyDev stays unset until the first posted
 * delegate runs. Device events choose the picture, alert label and tooltip from the link flag and
 * the valve status. Arrow keys and UpdateData push position, address and name back to the device.
 * LightView switches between a full picture layout and a compact status button.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace ScadaProj
{
    public partial class UserControlValve : UserControl, IUserControl
    {
        public event EventHandler ClickControl;
        public event MouseEventHandler MouseMoveControl;
        public event PreviewKeyDownEventHandler UserPreviewKeyDown;
        /// <summary>
        /// A plain stored name, separate from both Control.Name and the on-screen texts.
        /// </summary>
        public string Name { get; set; }
        public ScadaObjDev MyDev { get; private set; }
        /// <summary>
        /// Holds the tooltip on btStatus, the button shown in light view.
        /// </summary>
        ToolTip toolTipStatus = new ToolTip();
        bool lightView = false;
        bool read = false;
        Guid idDev;
        TypeObjScada dev;
        int statusValve = 0;
        private bool blockLocation = false;

        public TypeObjScada Dev
        {
            get { return dev; }
            set
            {
                dev = value;
            }
        }

        public bool BlockLocation
        {
            get { return blockLocation; }
            set { blockLocation = value; }
        }
        public byte Adr
        {
            get
            {
                // An empty address box is first filled with "1", so the getter returns 1 and
                // leaves that text in the box. byte.Parse throws on text that is not a number from
                // 0 to 255.
                if (txtAdr.Text == "")
                    txtAdr.Text = "1";

                return byte.Parse(txtAdr.Text);
            }
            set
            {
                txtAdr.Text = value.ToString();
                toolTipStatus.SetToolTip(btStatus, "Адрес: " + value);
            }
        }

        public bool Read
        {
            get { return read; }
            set
            {
                read = value;
                // True means the device reports no link and shows the клЖелт image; false shows
                // клЗел.
                if (value)
                    pictureBox.Image = ScadaProj.Properties.Resources.клЖелт;
                else
                    pictureBox.Image = ScadaProj.Properties.Resources.клЗел;
            }
        }

        public int StatusValve
        {
            get
            {
                return statusValve;
            }

            set
            {
                statusValve = value;
                // Codes 0, 1 and 2 each set the picture, alert label and tooltip. Any other code
                // is stored but leaves the display unchanged. Each tooltip reads Adr, which can
                // write "1" into an empty address box.
                if (value == 0)
                {
                    pictureBox.Image = ScadaProj.Properties.Resources.клЗел;
                    lbAlert.Text = "";
                    toolTipStatus.SetToolTip(btStatus, "Клапан открыт\r\nАдрес: " + Adr);
                }
                else if (value == 1)
                {
                    pictureBox.Image = ScadaProj.Properties.Resources.клКрасн;
                    lbAlert.Text = "";
                    toolTipStatus.SetToolTip(btStatus, "Клапан закрыт\r\nАдрес: " + Adr);
                }
                else if (value == 2)
                {
                    pictureBox.Image = ScadaProj.Properties.Resources.клКрасн;
                    lbAlert.Text = "Обрыв клапана";
                    toolTipStatus.SetToolTip(btStatus, "Обрыв клапана\r\nАдрес: " + Adr);
                }
            }
        }

        public string TypeDev
        {
            get
            {
                return txtDev.Text;
            }

            set
            {
                // Text of 13 characters or more is ignored, and the previous text stays.
                if (value.Length < 13)
                    txtDev.Text = value;
            }
        }

        public Image ImageDev
        {
            get
            {
                return pictureBox.Image;
            }

            set
            {
                pictureBox.Image = value;
            }
        }

        public Point LocationDev
        {
            get
            {
                return Location;
            }

            set
            {
                Location = value;
            }
        }

        public Size SizeDev
        {
            get
            {
                return Size;
            }

            set
            {
                Size = value;
            }
        }

        public Guid IdDev
        {
            get
            {
                return idDev;
            }

            set
            {
                idDev = value;
            }
        }

        public bool LightView
        {
            get
            {
                return lightView;
            }

            set
            {
                lightView = value;
                // Light view hides the picture and the alert label, shows only the button and
                // shrinks the control to 68x25. Leaving light view restores 112x182, the designer
                // size.
                if (value)
                {
                    pictureBox.Visible = false;
                    btStatus.Visible = true;
                    Size = new Size(68, 25);
                    lbAlert.Visible = false;
                }
                else
                {
                    lbAlert.Visible = true;
                    pictureBox.Visible = true;
                    btStatus.Visible = false;
                    Size = new Size(112, 182);

                }
            }
        }


        public UserControlValve()
        {
            InitializeComponent();
            BackColor = Color.Transparent;
            btStatus.KeyDown += UserControlValve_KeyDown;
            KeyDown += UserControlValve_KeyDown;
            txtAdr.KeyDown += UserControlValve_KeyDown;
            txtDev.KeyDown += UserControlValve_KeyDown;
            // A click on the button, the picture or the control selects it. The picture box then
            // takes focus, and its PreviewKeyDown handler forwards keys to UserPreviewKeyDown.
            btStatus.Click += UserControlValve_Click;
            pictureBox.Click += UserControlValve_Click;
            Click += UserControlValve_Click;
            Paint += UserControlValve_Paint;
            Leave += UserControlValve_Leave;
            pictureBox.MouseMove += UserControlValve_MouseMove;
            MouseMove += UserControlValve_MouseMove;
            btStatus.MouseMove += UserControlValve_MouseMove;
            pictureBox.PreviewKeyDown += pictureBox_PreviewKeyDown;
            // Captured here, so the control must be created on the thread whose context should run
            // later updates. Post on a null context would throw.
            _context = SynchronizationContext.Current;
            // These are the same values as the designer layout.
            pictureBox.Size = new Size(108, 153);
            txtDev.Location = new Point(2, 157);
            txtAdr.Location = new Point(77, 157);
        }

        private void pictureBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (UserPreviewKeyDown != null)
                UserPreviewKeyDown(this, e);
        }

        private void UserControlValve_KeyDown(object sender, KeyEventArgs e)
        {
            if (!BlockLocation)
            {
                // Each arrow key moves the control one pixel. Any key then saves the state back,
                // unless BlockLocation is set.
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

        private void UserControlValve_Click(object sender, EventArgs e)
        {
            if (ClickControl != null)
            {
                ClickControl(this, EventArgs.Empty);
                pen = new Pen(Color.Blue, 2);
                pictureBox.Focus();
                this.Refresh();
            }
        }

        private void UserControlValve_Paint(object sender, PaintEventArgs e)
        {
            DrawBorder(e.Graphics);
        }

        private void UserControlValve_Leave(object sender, EventArgs e)
        {
            pen = new Pen(Color.Transparent, 2);
            Refresh();
        }

        private void UserControlValve_MouseMove(object sender, MouseEventArgs e)
        {
            if (MouseMoveControl != null)
                MouseMoveControl(this, e);
        }

        SynchronizationContext _context;
        Pen pen = new Pen(Color.Transparent, 2);
        public void UpdateControl(ScadaObjDev dev)
        {
            // The work runs later on the captured context, so callers cannot rely on MyDev being
            // set when this method returns.
            _context.Post(delegate
            {
                MyDev = dev;
                TypeObjScada t = MyDev.TypeDevice;


                if (t == TypeObjScada.Valve)
                {
                    // A valve device starts with the кл image; other types keep whatever image the
                    // picture already has.
                    pictureBox.Image = ScadaProj.Properties.Resources.кл;
                }
                
                Adr = MyDev.Adr;
                LocationDev = MyDev.Location;
                SizeDev = MyDev.Size;
                Dev = MyDev.TypeDevice;
                Name = MyDev.Name;
                // This is set after SizeDev, so the light-view switch decides the final size:
                // 68x25 or 112x182, whatever MyDev.Size held.
                LightView = MyDev.LightView;
                MyDev.NewEventDev += MyDev_NewEventDev;
                // With the location locked, the current device state is shown at once instead of
                // waiting for the next device event.
                if (BlockLocation)
                    MyDev_NewEventDev(null, EventArgs.Empty);

            }, null);
         
        }

        /// <summary>
        /// Becomes true once the first event has replaced the initial picture with клЗел.
        /// </summary>
        bool startImage = false;
        private void MyDev_NewEventDev(object sender, EventArgs e)
        {
            _context.Post(delegate
            {
                if (!startImage)
                {
                    pictureBox.Image = ScadaProj.Properties.Resources.клЗел;
                    startImage = true;
                }
                // Read is reassigned only when the link flag changes, so its image is not reset on
                // every event.
                if (Read != MyDev.NoLink)
                    Read = MyDev.NoLink;

                // Status is applied only while the link is up, and it then overrides the image
                // chosen by Read. Example: NoLink false and status 2 give клКрасн, plus the break
                // text in lbAlert.
                if (!Read)
                    StatusValve = MyDev.StatusValve;

            }, null);
        }

        public void UpdateData()
        {
            // The Adr getter used here can turn an empty address box into 1 before the address is
            // stored on the device.
            MyDev.Location = LocationDev;
            MyDev.Adr = Adr;
            MyDev.Name = Name;
            
        }

        private void DrawBorder(Graphics g)
        {
            g.DrawRectangle(pen, this.ClientRectangle.X,
            this.ClientRectangle.X,
            this.ClientRectangle.Width - 1,
            this.ClientRectangle.Height - 1);
        }
    }
}
