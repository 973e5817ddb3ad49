namespace ScadaProj
{
    partial class ControlBSU_KE
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbCrc = new System.Windows.Forms.Label();
            this.lbRead = new System.Windows.Forms.Label();
            this.btScan = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.contextMenuStripConfig = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.журналToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSlave = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtFlag = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtNumEvent = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtTime = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtData = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.contextMenuStripConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Silver;
            this.panel1.Controls.Add(this.lbRead);
            this.panel1.Controls.Add(this.lbCrc);
            this.panel1.Controls.Add(this.btScan);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txtSlave);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txtFlag);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.txtNumEvent);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.txtTime);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtData);
            this.panel1.Location = new System.Drawing.Point(1, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(319, 266);
            this.panel1.TabIndex = 6;
            // 
            // lbCrc
            // 
            this.lbCrc.AutoSize = true;
            this.lbCrc.BackColor = System.Drawing.Color.Silver;
            this.lbCrc.Location = new System.Drawing.Point(2, 2);
            this.lbCrc.Name = "lbCrc";
            this.lbCrc.Size = new System.Drawing.Size(23, 13);
            this.lbCrc.Text = "Crc";
            // 
            // lbRead
            // 
            this.lbRead.AutoSize = true;
            this.lbRead.BackColor = System.Drawing.Color.Silver;
            this.lbRead.Location = new System.Drawing.Point(2, 16);
            this.lbRead.Name = "lbRead";
            this.lbRead.Size = new System.Drawing.Size(38, 13);
            this.lbRead.Text = "Связь";
            // 
            // btScan
            // 
            this.btScan.BackColor = System.Drawing.Color.Silver;
            this.btScan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btScan.Location = new System.Drawing.Point(130, 113);
            this.btScan.Name = "btScan";
            this.btScan.Size = new System.Drawing.Size(48, 23);
            this.btScan.Text = "Связь";
            this.btScan.UseVisualStyleBackColor = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::ScadaProj.Properties.Resources.БСУ_КЕ1;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(178, 112);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabStop = false;
            // 
            // contextMenuStripConfig
            // 
            this.contextMenuStripConfig.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.журналToolStripMenuItem});
            this.contextMenuStripConfig.Name = "contextMenuStripConfig";
            this.contextMenuStripConfig.Size = new System.Drawing.Size(161, 26);
            // 
            // журналToolStripMenuItem
            // 
            this.журналToolStripMenuItem.Name = "журналToolStripMenuItem";
            this.журналToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.журналToolStripMenuItem.Text = "Журнал событий";
            this.журналToolStripMenuItem.Click += new System.EventHandler(this.журналToolStripMenuItem_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(183, 6);
            this.label2.Name = "label2";
            this.label2.Text = "Ведомых";
            // 
            // txtSlave
            // 
            this.txtSlave.Location = new System.Drawing.Point(257, 3);
            this.txtSlave.Name = "txtSlave";
            this.txtSlave.ReadOnly = true;
            this.txtSlave.Size = new System.Drawing.Size(60, 20);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(183, 28);
            this.label3.Name = "label3";
            this.label3.Text = "Флаг";
            // 
            // txtFlag
            // 
            this.txtFlag.Location = new System.Drawing.Point(257, 25);
            this.txtFlag.Name = "txtFlag";
            this.txtFlag.ReadOnly = true;
            this.txtFlag.Size = new System.Drawing.Size(60, 20);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(183, 50);
            this.label4.Name = "label4";
            this.label4.Text = "Событие";
            // 
            // txtNumEvent
            // 
            this.txtNumEvent.Location = new System.Drawing.Point(257, 47);
            this.txtNumEvent.Name = "txtNumEvent";
            this.txtNumEvent.ReadOnly = true;
            this.txtNumEvent.Size = new System.Drawing.Size(60, 20);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(183, 72);
            this.label5.Name = "label5";
            this.label5.Text = "Время БСУ";
            // 
            // txtTime
            // 
            this.txtTime.Location = new System.Drawing.Point(180, 87);
            this.txtTime.Name = "txtTime";
            this.txtTime.ReadOnly = true;
            this.txtTime.Size = new System.Drawing.Size(137, 20);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 123);
            this.label1.Name = "label1";
            this.label1.Text = "События";
            // 
            // txtData
            // 
            this.txtData.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtData.Location = new System.Drawing.Point(4, 139);
            this.txtData.Multiline = true;
            this.txtData.Name = "txtData";
            this.txtData.ReadOnly = true;
            this.txtData.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtData.Size = new System.Drawing.Size(312, 123);
            // 
            // ControlBSU_KE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "ControlBSU_KE";
            this.Size = new System.Drawing.Size(320, 266);
            this.Load += new System.EventHandler(this.ControlBSU_KE_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.contextMenuStripConfig.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbCrc;
        private System.Windows.Forms.Label lbRead;
        private System.Windows.Forms.Button btScan;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripConfig;
        private System.Windows.Forms.ToolStripMenuItem журналToolStripMenuItem;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtSlave;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtFlag;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtNumEvent;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtTime;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtData;
    }
}
