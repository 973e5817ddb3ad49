using System;
using System.IO.Ports;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
namespace ScadaProj
{
    partial class UserControlLoRaWanSz
    {
        ToolTip toolTipStatus = new ToolTip();
        ToolTip toolTipAlert = new ToolTip();
        ToolTip toolTipData = new ToolTip();
        ToolTip toolTipRead = new ToolTip();
        ToolTip toolTipGas = new ToolTip();
        ToolTip toolTipTermo = new ToolTip();
        private bool lightView = false;
        private Pen pen = new Pen(Color.Transparent, 2);
        private bool blockLocation = false;
        int termoTemp = 0;
        bool b = true;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public UserControlLoRaWanSz()
        {
            InitializeComponent();
            BackColor = Color.Transparent;
            this.KeyDown += UserControlLoRaWanSz_KeyDown;
            this.pictureBox.Click += UserControlLoRaWanSz_Click;
            Click += new EventHandler(UserControlLoRaWanSz_Click);
            Paint += new PaintEventHandler(UserControlLoRaWanSz_Paint);
            Leave += new EventHandler(UserControlLoRaWanSz_Leave);
            pictureBox.MouseMove += new MouseEventHandler(UserControlLoRaWanSz_MouseMove);
            MouseMove += new MouseEventHandler(UserControlLoRaWanSz_MouseMove);
            pictureBox.PreviewKeyDown += pictureBox_PreviewKeyDown;

            _context = SynchronizationContext.Current;
            pictureBox.Size = new Size(110, 160);
            lbData.Location = new Point(7, 4);
            lbRead.Location = new Point(pictureBox.Size.Width - 41, 4);
            userControlTermo1.Location = new Point(2, pictureBox.Size.Height - 44);
            userControlGas1.Location = new Point(2, pictureBox.Size.Height - 30);
            txtDev.Location = new Point(3, pictureBox.Size.Height - 15);
            txtAdr.Location = new Point(pictureBox.Size.Width - 30, pictureBox.Size.Height - 15);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lbExternalContact = new Label();
            lbRead = new Label();
            lbLink = new Label();
            lbGas2 = new Label();
            lbGas1 = new Label();
            txtAdr = new TextBox();
            txtDev = new TextBox();
            btStatus = new Button();
            lbData = new Label();
            lbTermo = new Label();
            lbGaz = new Label();
            pictureBox = new PictureBox();
            userControlGas1 = new UserControlGas();
            userControlTermo1 = new UserControlTermo();
            lbCh = new Label();
            lbCo = new Label();
            ((System.ComponentModel.ISupportInitialize)(pictureBox)).BeginInit();
            SuspendLayout();
            // 
            // lbExternalContact
            // 
            lbExternalContact.AutoSize = true;
            lbExternalContact.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0xcc);
            lbExternalContact.ForeColor = Color.Black;
            lbExternalContact.Location = new Point(14, 81);
            lbExternalContact.Name = "lbExternalContact";
            lbExternalContact.Size = new Size(92, 18);
            lbExternalContact.TabIndex = 29;
            lbExternalContact.Text = "ВНЕШНИЙ";
            lbExternalContact.Visible = false;
            // 
            // lbRead
            // 
            lbRead.AutoSize = true;
            lbRead.BackColor = Color.Silver;
            lbRead.Location = new Point(72, 5);
            lbRead.Name = "lbRead";
            lbRead.Size = new Size(38, 13);
            lbRead.TabIndex = 28;
            lbRead.Text = "Связь";
            // 
            // lbLink
            // 
            lbLink.AutoSize = true;
            lbLink.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0xcc);
            lbLink.Location = new Point(7, 63);
            lbLink.Name = "lbLink";
            lbLink.Size = new Size(104, 18);
            lbLink.TabIndex = 25;
            lbLink.Text = "НЕТ СВЯЗИ";
            lbLink.Visible = false;
            // 
            // lbGas2
            // 
            lbGas2.AutoSize = true;
            lbGas2.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0xcc);
            lbGas2.Location = new Point(19, 45);
            lbGas2.Name = "lbGas2";
            lbGas2.Size = new Size(81, 18);
            lbGas2.TabIndex = 26;
            lbGas2.Text = "ПОРОГ 2";
            lbGas2.Visible = false;
            // 
            // lbGas1
            // 
            lbGas1.AutoSize = true;
            lbGas1.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0xcc);
            lbGas1.Location = new Point(19, 26);
            lbGas1.Name = "lbGas1";
            lbGas1.Size = new Size(81, 18);
            lbGas1.TabIndex = 27;
            lbGas1.Text = "ПОРОГ 1";
            lbGas1.Visible = false;
            // 
            // txtAdr
            // 
            txtAdr.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            txtAdr.Location = new Point(77, 125);
            txtAdr.Name = "txtAdr";
            txtAdr.ReadOnly = true;
            txtAdr.Size = new Size(30, 20);
            txtAdr.TabIndex = 23;
            txtAdr.Text = "0";
            // 
            // txtDev
            // 
            txtDev.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            txtDev.Location = new Point(6, 124);
            txtDev.Name = "txtDev";
            txtDev.ReadOnly = true;
            txtDev.Size = new Size(69, 20);
            txtDev.TabIndex = 24;
            txtDev.Text = "Адрес:";
            // 
            // btStatus
            // 
            btStatus.Location = new Point(0, 1);
            btStatus.Name = "btStatus";
            btStatus.Size = new Size(50, 23);
            btStatus.TabIndex = 30;
            btStatus.Text = "sz";
            btStatus.UseVisualStyleBackColor = true;
            btStatus.Visible = false;
            // 
            // lbData
            // 
            lbData.AutoSize = true;
            lbData.Location = new Point(7, 4);
            lbData.Name = "lbData";
            lbData.Size = new Size(28, 13);
            lbData.TabIndex = 31;
            lbData.Text = "data";
            // 
            // lbTermo
            // 
            lbTermo.AutoSize = true;
            lbTermo.Location = new Point(36, 3);
            lbTermo.Name = "lbTermo";
            lbTermo.Size = new Size(33, 13);
            lbTermo.TabIndex = 31;
            lbTermo.Text = "termo";
            lbTermo.Visible = false;
            // 
            // lbGaz
            // 
            lbGaz.AutoSize = true;
            lbGaz.Location = new Point(42, 16);
            lbGaz.Name = "lbGaz";
            lbGaz.Size = new Size(24, 13);
            lbGaz.TabIndex = 31;
            lbGaz.Text = "gas";
            lbGaz.Visible = false;
            // 
            // pictureBox
            // 
            pictureBox.Location = new Point(3, 3);
            pictureBox.Name = "pictureBox";
            pictureBox.Size = new Size(111, 144);
            pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox.TabIndex = 0;
            pictureBox.TabStop = false;
            // 
            // userControlGas1
            // 
            userControlGas1.Alert1 = 50;
            userControlGas1.Alert2 = 100;
            userControlGas1.Gas = 0;
            userControlGas1.Location = new Point(3, 97);
            userControlGas1.Name = "userControlGas1";
            userControlGas1.Size = new Size(111, 12);
            userControlGas1.TabIndex = 33;
            // 
            // userControlTermo1
            // 
            userControlTermo1.Location = new Point(3, 111);
            userControlTermo1.Name = "userControlTermo1";
            userControlTermo1.Size = new Size(111, 12);
            userControlTermo1.TabIndex = 32;
            userControlTermo1.Termo = 0;
            // 
            // lbCh
            // 
            lbCh.AutoSize = true;
            lbCh.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0xcc);
            lbCh.Location = new Point(47, 1);
            lbCh.Name = "lbCh";
            lbCh.Size = new Size(21, 13);
            lbCh.TabIndex = 34;
            lbCh.Text = "ch";
            lbCh.Visible = false;
            // 
            // lbCo
            // 
            lbCo.AutoSize = true;
            lbCo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0xcc);
            lbCo.Location = new Point(47, 14);
            lbCo.Name = "lbCo";
            lbCo.Size = new Size(21, 13);
            lbCo.TabIndex = 34;
            lbCo.Text = "co";
            lbCo.Visible = false;
            // 
            // UserControlLoRaWanSz
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lbCo);
            Controls.Add(lbCh);
            Controls.Add(userControlGas1);
            Controls.Add(userControlTermo1);
            Controls.Add(lbData);
            Controls.Add(lbGaz);
            Controls.Add(lbTermo);
            Controls.Add(btStatus);
            Controls.Add(lbExternalContact);
            Controls.Add(lbRead);
            Controls.Add(lbLink);
            Controls.Add(lbGas2);
            Controls.Add(lbGas1);
            Controls.Add(txtAdr);
            Controls.Add(txtDev);
            Controls.Add(pictureBox);
            Name = "UserControlLoRaWanSz";
            Size = new Size(116, 150);
            ((System.ComponentModel.ISupportInitialize)(pictureBox)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion

        private PictureBox pictureBox;
        private Label lbExternalContact;
        private Label lbRead;
        private Label lbLink;
        private Label lbGas2;
        private Label lbGas1;
        private TextBox txtAdr;
        private TextBox txtDev;
        private Button btStatus;
        private Label lbData;
        private Label lbTermo;
        private Label lbGaz;
        private UserControlTermo userControlTermo1;
        private UserControlGas userControlGas1;
        private Label lbCh;
        private Label lbCo;
    }
}
