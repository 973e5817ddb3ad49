/*
 * Shows a slide-out playlist of sound events and plays them with Windows Media Player. A SoundPlay
 * source raises NewSound, the handler is marshalled to the UI thread, and AddMessage appends a row
 * (time, source, event, file path) to the table bound to the grid. If the player is idle, it jumps
 * to the new row and starts playback. In local-sound mode a one-second timer moves through the
 * rows until the last one finishes. In all-sound mode every row plays the single file from
 * PathAllSound. A second timer slides the control open and closed from its left-edge button.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using WMPLib;
using Timer = System.Windows.Forms.Timer;

namespace ScadaProj
{
    public partial class UserControlPlay : UserControl
    {
        private WindowsMediaPlayer wmp;
     
        /// <summary>
        /// Holds the playlist. Column 3 ("Путь:") is the file path that PlaySound reads by index.
        /// </summary>
        private DataTable dt = new DataTable();
        private DataView dataView;
        private Timer myTimer = new Timer();
        private Timer myTimerPlay = new Timer();
        private Size sizeMin;
        private Size sizeMax;
        private bool soundOff = false;
        private bool play = false;
        /// <summary>
        /// Current playlist position, shared by the play, back and next buttons and both timers.
        /// PlaySound clamps it into range before using it.
        /// </summary>
        private int indexRow = 0;

        private bool allSound = false;
        private bool localSound = false;
        private string pathAllSound = "";
        /// <summary>
        /// Set by each incoming event; the auto-advance timer only acts while it is true.
        /// </summary>
        private bool alert = false;

        /// <summary>
        /// Captured in the constructor so NewSound handlers, which may arrive on another thread,
        /// run on the control's UI thread.
        /// </summary>
        private System.Threading.SynchronizationContext _context;

        SoundPlay mySound = null;
        public SoundPlay MySound
        {
            get { return mySound; }
            // The flags and path are copied once, so later changes on the SoundPlay object do not
            // reach this control. With neither mode enabled the control hides itself.
            set
            {
                mySound = value;
                allSound = mySound.AllSound;
                localSound = mySound.LocalSound;
                pathAllSound = mySound.PathAllSound;
                mySound.NewSound += MySound_NewSound;
                if (!allSound && !localSound) Visible = false;
            }
        }

        public DataTable Dt
        {
            get { return dt; }
            set
            {
                dt = value;


                // Needs at least three columns because widths are set on columns 0 to 2. Their
                // sum, 50 + 60 + 88 = 198, matches the grid's width.
                if (dt != null && dt.Columns.Count > 2)
                {
                    dataView = new DataView(dt);
                    dataGridViewPlayList.DataSource = dataView;
                    dataGridViewPlayList.Columns[0].Width = 50;
                    dataGridViewPlayList.Columns[1].Width = 60;
                    dataGridViewPlayList.Columns[2].Width = 88;
                }
            }
        }

        public UserControlPlay()
        {
            InitializeComponent();
            // sizeMax is the designer size, 226 x 302. sizeMin keeps only the 34-pixel button
            // strip, so the control starts collapsed.
            sizeMax = this.Size;
            sizeMin = new Size(btSize.Size.Width, this.Size.Height);
            this.BackColor = Color.Gray;
            pnPlay.BackColor = Color.Gray;
            pnPlay.Size = this.Size = sizeMin;
            myTimer.Interval = 5;
            myTimerPlay.Interval = 1000;
            btSize.Click += BtSize_Click;
            myTimer.Tick += MyTimer_Tick;
            myTimerPlay.Tick += MyTimerPaly_Tick;
            btMute.Click += BtMute_Click;
            btPlayStop.Click += BtPlayStop_Click;
            btNext.Click += BtNext_Click;
            btBeck.Click += BtBeck_Click;
            _context = System.Threading.SynchronizationContext.Current;
            InitializeDt();

            wmp = new WindowsMediaPlayer();
            Disposed +=UserControlPlay_Disposed;
            
        }

        private void UserControlPlay_Disposed(object sender, EventArgs e)
        {
            wmp.controls.stop();
        }

        /// <summary>
        /// Acts only in local-sound mode with an alert pending, and only once the player has
        /// stopped. On the last row it ends the session; before it, it advances one row and plays.
        /// </summary>
        private void MyTimerPaly_Tick(object sender, EventArgs e)
        {
            if (wmp.playState == WMPPlayState.wmppsStopped && indexRow == Dt.Rows.Count - 1 
                && alert && !allSound && localSound)
            {
                alert = false;
                play = false;
                btPlayStop.Image = Properties.Resources.play;
                myTimerPlay.Stop();
                return;
            }
            if (wmp.playState == WMPPlayState.wmppsStopped && indexRow < Dt.Rows.Count - 1 
                && alert && !allSound && localSound)
            {
                if (!play)
                {
                    play = true;
                    btPlayStop.Image = Properties.Resources.play;
                }
                indexRow++;
                PlaySound();
            }
        }

        private void BtBeck_Click(object sender, EventArgs e)
        {
            // Back and next only work during playback. Stepping past either end is held at the
            // boundary by PlaySound's clamp.
            if (play && Dt.Rows.Count > 0)
            {
                indexRow--;
                PlaySound();
            }
        }
        private void BtNext_Click(object sender, EventArgs e)
        {
            if (play && Dt.Rows.Count > 0)
            {
                indexRow++;
                PlaySound();
            }
        }
        private void BtPlayStop_Click(object sender, EventArgs e)
        {
            // Toggles the play state and the one-second advance timer, then calls PlaySound, which
            // either plays the current row or stops the player.
            if (Dt.Rows.Count > 0)
            {
                if (!play)
                {
                    play = true;
                    btPlayStop.Image = Properties.Resources.stop;
                    myTimerPlay.Start();
                }
                else
                {
                    btPlayStop.Image = Properties.Resources.play;
                    play = false;
                    myTimerPlay.Stop();
                }
                PlaySound();
            }
        }

        private void AddMessage(string device, string message, string path)
        {
            // Ignores events whose file is missing. In all-sound mode it adds nothing once the
            // table has one row, so that mode lists a single entry.
            if (path == "" || !File.Exists(path)||(allSound&&Dt.Rows.Count==1)) return;
            var row = Dt.NewRow();
            // Column names must match those created in InitializeDt.
            row["Время:"] = DateTime.Now.ToLongTimeString();
            row["Источник:"] = device;
            row["Событие:"] = message;
            row["Путь:"] = path;
            dt.Rows.Add(row);
            // Only an idle player is taken over: playback jumps to the newest row. An event that
            // arrives during playback just waits in the list.
            if (Dt.Rows.Count > 0 && alert && (wmp.playState == WMPPlayState.wmppsStopped ||
                wmp.playState == WMPPlayState.wmppsUndefined))
            {
                btPlayStop.Image = Properties.Resources.stop;
                indexRow = Dt.Rows.Count - 1;
                if (!play) myTimerPlay.Start();
                play = true;
                PlaySound();
            }
        }

        private void PlaySound()
        {
            // Clamps the index into the valid rows. For example, with 3 rows an index of 5 becomes
            // 2 and an index of -1 becomes 0.
            if (indexRow > Dt.Rows.Count - 1) indexRow = Dt.Rows.Count - 1;
            else if (indexRow < 0) indexRow = 0;
            string file = Dt.Rows[indexRow].ItemArray[3].ToString();

            // The same index selects both the table row and the grid row to highlight.
            if (play && Dt.Rows.Count > 0 && file != "")
            {
                dataGridViewPlayList.ClearSelection();
                if (dataGridViewPlayList.Rows.Count >= indexRow)
                    dataGridViewPlayList.Rows[indexRow].Selected = true;

                if (allSound)
                    wmp.URL = pathAllSound;
                else
                    wmp.URL = file;

                wmp.controls.play();
                return;
            }
            // Without a playable file, the player is stopped when play is off. When play is on,
            // only the flag and button icon are reset.
            if (!play)
            {
                wmp.controls.stop();
            }
            else
            {
                play = false;
                btPlayStop.Image = Properties.Resources.play;
            }

        }

        private void InitializeDt()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Время:");
            table.Columns.Add("Источник:");
            table.Columns.Add("Событие:");
            table.Columns.Add("Путь:");
            // Going through the Dt setter binds the new table to the grid and applies the column
            // widths.
            Dt = table;

            dataGridViewPlayList.RowHeadersVisible = false;
            dataGridViewPlayList.AllowUserToAddRows = false;
            dataGridViewPlayList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewPlayList.ReadOnly = true;
            dataGridViewPlayList.AutoResizeColumns();
        }

        private void MySound_NewSound(object sender, DevSound e)
        {
            _context.Post(new SendOrPostCallback(s =>
            {
                // Setting alert before AddMessage lets AddMessage start playback for this event.
                if (_context != null && e.Message != null && e.NameDev != null && e.Path != null)
                {
                    alert = true;
                    AddMessage(e.NameDev, e.Message, e.Path);
                }
            }), null);
        }

        private void BtMute_Click(object sender, EventArgs e)
        {
            if (!soundOff)
            {
                btMute.Image = Properties.Resources.soundOff;
                soundOff = true;
            }
            else
            {
                btMute.Image = Properties.Resources.sound;
                soundOff = false;
            }
            wmp.settings.mute = soundOff;
        }

        /// <summary>
        /// The button's text doubles as the slide state: "&lt;" means collapsed or opening, "&gt;"
        /// means open or closing. Each 5 ms tick changes the width by 10 and shifts the control by
        /// 10 the other way, so its right edge stays put. Opening from 34 takes 20 ticks and ends
        /// at 234, past sizeMax's 226; closing from 234 takes 20 ticks back to 34.
        /// </summary>
        private void MyTimer_Tick(object sender, EventArgs e)
        {
            if (btSize.Text == "<")
            {
                this.Size = new Size(this.Size.Width + 10, this.Size.Height);
                this.Location = new Point(this.Location.X - 10, this.Location.Y);
                if (this.Size.Width >= sizeMax.Width)
                {
                    myTimer.Stop();
                    btSize.Text = ">";

                }
            }
            else if (btSize.Text == ">")
            {
                this.Size = new Size(this.Size.Width - 10, this.Size.Height);
                this.Location = new Point(this.Location.X + 10, this.Location.Y);
                if (this.Size.Width <= sizeMin.Width)
                {
                    myTimer.Stop();
                    btSize.Text = "<";
                }
            }
        }

        private void BtSize_Click(object sender, EventArgs e)
        {
            myTimer.Start();
        }
    }
}
