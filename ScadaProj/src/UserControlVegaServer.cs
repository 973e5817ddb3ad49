/*
 * A panel for one Vega server device that shows its IP address, port and a console of the device's
 * log lines. UpdateControl posts to the SynchronizationContext captured in the constructor, fills
 * the fields and subscribes to the device's console event. Each console line is then posted back
 * to that context and appended to the console box. Arrow keys move the panel and save position,
 * name, IP and port through UpdateData. Delete is re-raised as UserPreviewKeyDown, a click draws a
 * blue selection border until Leave, and light view hides the panel.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace ScadaProj
{
    public partial class UserControlVegaServer : UserControl, IUserControl
    {
        public ScadaObjDev MyDev { get; private set; }
        bool lightView = false;
        bool blockLocation = false;
        Guid idDev;
        TypeObjScada dev;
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
                // Light view hides the whole panel rather than shrinking it; turning light view
                // off shows the panel again.
                Visible = !value;
                lightView = value;
            }
        }

        public event EventHandler ClickControl;
        public event MouseEventHandler MouseMoveControl;

        private void UserControlVegaServer_Click(object sender, EventArgs e)
        {
            // The click raises the event and redraws the border, but it does not move focus to a
            // child box.
            if (ClickControl != null)
            {
                ClickControl(this, EventArgs.Empty);
                pen = new Pen(Color.Blue, 2);
                Refresh();
            }
        }

        private void UserControlVegaServer_Paint(object sender, PaintEventArgs e)
        {
            DrawBorder(e.Graphics);
        }

        private void UserControlVegaServer_Leave(object sender, EventArgs e)
        {
            pen = new Pen(Color.Transparent, 2);
            Refresh();
        }

        private void UserControlVegaServer_MouseMove(object sender, MouseEventArgs e)
        {
            if (MouseMoveControl != null)
                MouseMoveControl(this, e);
        }

        public UserControlVegaServer()
        {
            InitializeComponent();
            BackColor = Color.Transparent;
            // Keys come from the console, IP and port boxes. Clicks and mouse moves come only from
            // the console and IP boxes.
            tbConsole.KeyDown += UserControlVegaServer_KeyDown;
            KeyDown += UserControlVegaServer_KeyDown;
            tbIP.KeyDown += UserControlVegaServer_KeyDown;
            tbPort.KeyDown += UserControlVegaServer_KeyDown;
            tbConsole.Click += UserControlVegaServer_Click;
            tbIP.Click += UserControlVegaServer_Click;
            Click += UserControlVegaServer_Click;
            Paint += UserControlVegaServer_Paint;
            Leave += UserControlVegaServer_Leave;
            tbConsole.MouseMove += UserControlVegaServer_MouseMove;
            MouseMove += UserControlVegaServer_MouseMove;
            tbIP.MouseMove += UserControlVegaServer_MouseMove;
            // Captured at construction, so the panel must be created on the thread whose context
            // should run later updates.
            _context = SynchronizationContext.Current;
        }

        SynchronizationContext _context;
        Pen pen = new Pen(Color.Transparent, 2);
        private void UserControlVegaServer_KeyDown(object sender, KeyEventArgs e)
        {
            if (!BlockLocation)
            {
                // Delete is re-raised as a fresh PreviewKeyDownEventArgs for Keys.Delete and
                // neither moves the panel nor saves. While BlockLocation is set, Delete is not
                // forwarded.
                if (e.KeyCode == Keys.Delete)
                {
                    if (UserPreviewKeyDown != null)
                        UserPreviewKeyDown(this, new PreviewKeyDownEventArgs(Keys.Delete));
                }
                else
                {
                    // Each arrow key moves the panel one pixel. Any other key except Delete still
                    // saves the state.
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
        }

        public void UpdateControl(ScadaObjDev dev)
        {
            // The work runs later on the captured context, so MyDev is unset until the posted
            // delegate executes.
            _context.Post(delegate
            {
                MyDev = dev;
                LocationDev = MyDev.Location;
                SizeDev = MyDev.Size;
                Dev = MyDev.TypeDevice;
                Name = MyDev.Name;
                // This is set after SizeDev, so a device in light view ends up hidden whatever
                // size it was given.
                LightView = MyDev.LightView;
                tbIP.Text = MyDev.Ip;
                tbPort.Text = MyDev.Port;

                // Each refresh after Apply comes here again: one subscription, or each line shows twice.
                MyDev.EventWebVegaConsole -= MyDev_EventWebVegaConsole;
                MyDev.EventWebVegaConsole += MyDev_EventWebVegaConsole;
                Disposed += UserControlVegaServer_Disposed;
            }, null);

        }

        private void UserControlVegaServer_Disposed(object sender, EventArgs e)
        {
            // Detaches from the device's console event, so the device stops calling into a
            // disposed panel.
            MyDev.EventWebVegaConsole -= MyDev_EventWebVegaConsole;
        }

        private void MyDev_EventWebVegaConsole(object sender, string e)
        {
            // Posting runs AppendText on the captured context rather than on the thread that
            // raised the event. Each line is followed by CRLF.
            _context.Post(delegate
            {
                tbConsole.AppendText(e + "\r\n");
            }, null);
        }

        public void UpdateData()
        {
            MyDev.Location = LocationDev;
            MyDev.Name = Name;
            // The IP and port text are copied back to the device along with position and name.
            MyDev.Ip = tbIP.Text;
            MyDev.Port = tbPort.Text;
        }


        private void DrawBorder(Graphics g)
        {
            g.DrawRectangle(pen, this.ClientRectangle.X,
            this.ClientRectangle.X,
            this.ClientRectangle.Width - 1,
            this.ClientRectangle.Height - 1);
        }
        /// <summary>
        /// The class declares no Name of its own, so through IUserControl this reads and writes the
        /// inherited Control.Name.
        /// </summary>
        string IUserControl.Name
        {
            get
            {
                return Name;
            }

            set
            {
                Name = value;
            }
        }

        public event PreviewKeyDownEventHandler UserPreviewKeyDown;
    }
}
