/*
 * A movable, editable text label for a SCADA screen, bound to one ScadaObj. UpdateControl copies
 * the object's position, size, text and font size into the control and subscribes to the object's
 * alert event. After that, arrow keys, typing and key releases push position, text and font size
 * back through UpdateData. Clicks, mouse moves and preview keys are re-raised as the control's own
 * events, with the control as sender, and a click also draws a blue selection border that Leave
 * clears. UpdateControl has to run before any key handler, because UpdateData writes into MyTxt.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ScadaProj
{
    public partial class UserControlTxt : UserControl,IUserControl
    {
        public ScadaObj MyTxt { get; private set; }
        private bool lightView = false;
        Guid idDev;
        TypeObjScada dev;
        /// <summary>
        /// Border pen used by DrawBorder. Click swaps in a blue pen and Leave swaps in a
        /// transparent one, so the border is visible only while the control is selected.
        /// </summary>
        Pen pen = new Pen(Color.Transparent, 2);
        public TypeObjScada Dev
        {
            get { return dev; }
            set
            {
                dev = value;
            }
        }
        private bool blockLocation = false;

        public bool BlockLocation
        {
            get { return blockLocation; }
            set { blockLocation = value; }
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
                // The inner text box stays 4 pixels narrower and 3 pixels shorter than the
                // control. For example, 147x43 gives 143x40, which is the designer layout with the
                // box at (2,1).
                txtText.Size = new Size(value.Width - 4, value.Height - 3);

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

        /// <summary>
        /// Hides Control.Name, so the object's name is the text in the text box. A caller holding a
        /// plain Control reference still gets the control's own Name.
        /// </summary>
        public new string Name
        {
            get
            {
                return txtText.Text;
            }

            set
            {
                txtText.Text = value;
            }
        }

        public int SizeText
        {
            get
            {
                // The float point size is truncated, so a 10.5 pt font reads back as 10.
                return (int)txtText.Font.Size;
            }
            set
            {
                // The size is clamped to 6..40 points: 50 becomes 40 and 3 becomes 6. The new font
                // takes only the current family name and this size.
                if (value > 40)
                    value = 40;
                else if (value < 6)
                    value = 6;

                Font f = new Font(txtText.Font.Name, value);
                txtText.Font = f;
            }
        }

        /// <summary>
        /// The value is only stored; nothing in this control changes with it.
        /// </summary>
        public bool LightView
        {
            get
            {
                return lightView;
            }

            set
            {
                lightView = value;
            }
        }

        public UserControlTxt()
        {
            InitializeComponent(); 
            BackColor = Color.Transparent;
            KeyDown += UserControlTxt_KeyDown;
            // The control and its text box feed the same handlers, so keys, clicks and mouse moves
            // count wherever they land.
            txtText.KeyDown += UserControlTxt_KeyDown;
            Paint += UserControlTxt_Paint;
            Click += UserControlTxt_Click;
            txtText.Click += UserControlTxt_Click;
            MouseMove += UserControlTxt_MouseMove;
            txtText.MouseMove += UserControlTxt_MouseMove;
            Leave += UserControlTxt_Leave;
            txtText.PreviewKeyDown += TxtText_PreviewKeyDown;
            txtText.KeyUp += TxtText_KeyUp;
        }

        private void UserControlTxt_KeyDown(object sender, KeyEventArgs e)
        {
            if (!BlockLocation)
            {
                // Each arrow key moves the control one pixel. Any key, arrow or not, then writes
                // the state back, unless BlockLocation is set.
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

        private void TxtText_KeyUp(object sender, KeyEventArgs e)
        {
            // Saves the typed text after each key release, so MyTxt.Name follows the text box
            // while editing is allowed.
            if (!BlockLocation)
                UpdateData();
        }

        private void TxtText_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (UserPreviewKeyDown != null)
                UserPreviewKeyDown(this, e);
        }

        private void UserControlTxt_Leave(object sender, EventArgs e)
        {
            pen = new Pen(Color.Transparent, 2);
            Refresh();
        }

        private void UserControlTxt_MouseMove(object sender, MouseEventArgs e)
        {
            if (MouseMoveControl != null)
                MouseMoveControl(this, e);
        }

        public event EventHandler ClickControl;

        private void UserControlTxt_Click(object sender, EventArgs e)
        {
            // The blue border and the focus change happen only when ClickControl has a subscriber.
            if (ClickControl != null)
            {
                ClickControl(this, EventArgs.Empty);
                pen = new Pen(Color.Blue, 2);
                txtText.Focus();
                this.Refresh();
            }
        }

        private void UserControlTxt_Paint(object sender, PaintEventArgs e)
        {
            DrawBorder(e.Graphics);
        }

        public void UpdateControl(ScadaObj txt)
        {
            MyTxt = txt;
            LocationDev = MyTxt.Location;
            SizeDev = MyTxt.Size;
            Name = MyTxt.Name;
            Dev = MyTxt.TypeDevice;
            SizeText = MyTxt.SizeText;
            // Removing the handler before adding it keeps a single subscription when UpdateControl
            // runs again on the same object.
            MyTxt.NewEventForm -= MyTxt_NewEventForm;
            MyTxt.NewEventForm += MyTxt_NewEventForm;
        }

        /// <summary>
        /// Кнопка перехода: тревога устройства на окне, куда она ведет.
        /// </summary>
        private void MyTxt_NewEventForm(object sender, bool alert)
        {
            // An alert paints the text background red; a cleared alert restores the standard
            // window colour.
            this.InvokeEx(() => txtText.BackColor = alert ? Color.Red : SystemColors.Window);
        }

        public void UpdateData()
        {
            // Writes position, text and font size back; size and device type are not written here.
            MyTxt.Location = LocationDev;
            MyTxt.Name = Name;
            MyTxt.SizeText = SizeText;
        }

        private void DrawBorder(Graphics g)
        {
            g.DrawRectangle(pen, this.ClientRectangle.X,
            this.ClientRectangle.X,
            this.ClientRectangle.Width - 1,
            this.ClientRectangle.Height - 1);
        }

        public event MouseEventHandler MouseMoveControl;
        public event PreviewKeyDownEventHandler UserPreviewKeyDown;
    }
}
