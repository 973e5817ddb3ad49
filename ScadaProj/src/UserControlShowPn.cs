/*
 * Shows LoRaWAN ABP parameters in a panel that slides up from a header button. The hex properties
 * read their text boxes padded or truncated to a fixed length. Their setters are ignored while
 * EditLora is true, so values pushed in from outside do not overwrite what the user is typing.
 * Clicking any field turns on edit mode and shows Write and Cancel. Write raises WriteLora for the
 * caller to act on; Cancel ends editing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ScadaProj
{
    public partial class UserControlShowPn : UserControl
    {
        private Timer myTimer = new Timer();
        /// <summary>
        /// True while the panel is open; the next button click closes it.
        /// </summary>
        private bool hide = false;
        private Size sizeMin;
        private Size sizeMax;
        public bool EditLora { get; set; }
        public bool WriteLora { get; set; }

        public string NwkSKey
        {
            get { return StrAdd(tbNwkSKey.Text, 32); }
            set
            {
                if (!EditLora) tbNwkSKey.Text = value;
            }
        }
        public string AppSKey
        {
            get { return StrAdd(tbAppSKey.Text, 32); }
            set
            {
                if (!EditLora) tbAppSKey.Text = value;
            }
        }
        public string DevAddr
        {
            get { return StrAdd(tbDevAddr.Text, 8); }
            set
            {
                if (!EditLora) tbDevAddr.Text = value;
            }
        }
        public string AppEUI
        {
            get { return StrAdd(tbAppEUI.Text, 16); }
            set
            {
                if (!EditLora) tbAppEUI.Text = value;
            }
        }
        public string AppKey
        {
            get { return StrAdd(tbAppKey.Text, 32); }
            set
            {
                if (!EditLora) tbAppKey.Text = value;
            }
        }

        public string DevEUI
        {
            get { return StrAdd(tbDevEUI.Text, 16); }
            set
            {
                if (!EditLora) tbDevEUI.Text = value;
            }
        }

        public string ConfTime
        {
            get { return tbConfTime.Text; }
            set
            {
                if (!EditLora) tbConfTime.Text = value;
            }
        }
        /// <summary>
        /// Returns "1" only when "Минуты" (index 1) is selected, otherwise "0", including when
        /// nothing is selected. The setter accepts only "0" or "1"; any other value leaves the
        /// selection unchanged.
        /// </summary>
        public string ConfTimeMinSec 
        {
            get
            {
                string s = "0";
                if (cBoxMinSec.SelectedIndex == 1)
                    s = "1";
                return s;
            }
            set
            {
                if (!EditLora)
                {
                    if (value == "0")
                        cBoxMinSec.SelectedIndex = 0;
                    else if (value == "1")
                        cBoxMinSec.SelectedIndex = 1;
                }
            }
            
        }


        /// <summary>
        /// Forces a fixed length by cutting or right-padding with '0'. For example, "AB12" with 8
        /// becomes "AB120000".
        /// </summary>
        private string StrAdd(string st, int count)
        {
            if (st.Length > count)
            {
                st = st.Substring(0, count);
            }
            else
                while (st.Length < count)
                {
                    st = st + "0";
                }
            return st;
        }

        public UserControlShowPn()
        {
            InitializeComponent();
            sizeMax = Size;
            // The collapsed height is the 21-pixel header button, so only the header shows at
            // first.
            sizeMin = new Size(Size.Width, btSize.Size.Height);
            cBoxMinSec.Items.Add("Секунды");
            cBoxMinSec.Items.Add("Минуты");
            cBoxMinSec.DropDownStyle=ComboBoxStyle.DropDownList;

            Size = sizeMin;
            myTimer.Interval = 5;
            myTimer.Tick += MyTimer_Tick;
            btSize.Click += BtSize_Click;
            tbNwkSKey.Click += TbNwkSKey_Click;
            tbAppSKey.Click += TbNwkSKey_Click;
            tbDevAddr.Click += TbNwkSKey_Click;
            tbAppEUI.Click += TbNwkSKey_Click;
            tbAppKey.Click += TbNwkSKey_Click;
            tbDevEUI.Click += TbNwkSKey_Click;
            tbConfTime.Click += TbNwkSKey_Click;
            cBoxMinSec.Click += TbNwkSKey_Click;
            btWrite.Click += BtWrite_Click;
            btCancel.Click += BtCancel_Click;

            // These two fields cannot be typed into, but clicking them still turns on edit mode.
            tbDevEUI.ReadOnly = true;
            tbAppEUI.ReadOnly = true;
        }

        private void BtCancel_Click(object sender, EventArgs e)
        {
            EditLora = false;
            btWrite.Visible = btCancel.Visible = EditLora;
        }

        /// <summary>
        /// EditLora is left true, so the setters keep ignoring new values until Cancel clears it or
        /// the caller does.
        /// </summary>
        private void BtWrite_Click(object sender, EventArgs e)
        {
            WriteLora = true;
            btWrite.Visible = btCancel.Visible = false;
        }

        public void TbNwkSKey_Click(object sender, EventArgs e)
        {
            EditLora = true;
            btWrite.Visible = btCancel.Visible = EditLora;
        }

        private void BtSize_Click(object sender, EventArgs e)
        {
            myTimer.Start();
        }

        /// <summary>
        /// Each 5 ms tick changes the height by 10 and moves the control by 10 the other way, so
        /// its bottom edge stays fixed. From 21, opening takes 24 ticks and ends at 261, past the
        /// 254 maximum; closing from 261 takes 24 ticks back to 21.
        /// </summary>
        private void MyTimer_Tick(object sender, EventArgs e)
        {
            if (!hide)
            {
                this.Size = new Size(this.Size.Width, this.Size.Height + 10);
                this.Location = new Point(this.Location.X, this.Location.Y - 10);
                if (this.Size.Height >= sizeMax.Height)
                {
                    myTimer.Stop();
                    hide = true;

                }
            }
            else if (hide)
            {
                this.Size = new Size(this.Size.Width, this.Size.Height - 10);
                this.Location = new Point(this.Location.X, this.Location.Y + 10);
                if (this.Size.Height <= sizeMin.Height)
                {
                    myTimer.Stop();
                    hide = false;
                }
            }
        }
    }
}
