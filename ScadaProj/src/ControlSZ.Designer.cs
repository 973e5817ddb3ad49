namespace ScadaProj
{
    partial class ControlSZ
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
            this.справкаToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label4 = new System.Windows.Forms.Label();
            this.txtType = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtAdr = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtVer = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtNum = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtGas = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtTermo = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtPorog1 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtPorog2 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtStatus = new System.Windows.Forms.TextBox();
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
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.txtType);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txtAdr);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txtVer);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.txtNum);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.txtGas);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.txtTermo);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.txtPorog1);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.txtPorog2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtStatus);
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
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(178, 112);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabStop = false;
            // 
            // contextMenuStripConfig
            // 
            this.contextMenuStripConfig.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.справкаToolStripMenuItem});
            this.contextMenuStripConfig.Name = "contextMenuStripConfig";
            this.contextMenuStripConfig.Size = new System.Drawing.Size(121, 26);
            // 
            // справкаToolStripMenuItem
            // 
            this.справкаToolStripMenuItem.Name = "справкаToolStripMenuItem";
            this.справкаToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.справкаToolStripMenuItem.Text = "Справка";
            this.справкаToolStripMenuItem.Click += new System.EventHandler(this.справкаToolStripMenuItem_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(183, 3);
            this.label4.Name = "label4";
            this.label4.Text = "Тип";
            // 
            // txtType
            // 
            this.txtType.Location = new System.Drawing.Point(180, 16);
            this.txtType.Name = "txtType";
            this.txtType.ReadOnly = true;
            this.txtType.Size = new System.Drawing.Size(137, 20);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(202, 40);
            this.label2.Name = "label2";
            this.label2.Text = "Адрес";
            // 
            // txtAdr
            // 
            this.txtAdr.Location = new System.Drawing.Point(267, 36);
            this.txtAdr.Name = "txtAdr";
            this.txtAdr.ReadOnly = true;
            this.txtAdr.Size = new System.Drawing.Size(50, 20);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(202, 59);
            this.label3.Name = "label3";
            this.label3.Text = "Версия ПО";
            // 
            // txtVer
            // 
            this.txtVer.Location = new System.Drawing.Point(267, 56);
            this.txtVer.Name = "txtVer";
            this.txtVer.ReadOnly = true;
            this.txtVer.Size = new System.Drawing.Size(50, 20);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(202, 79);
            this.label5.Name = "label5";
            this.label5.Text = "Зав. №";
            // 
            // txtNum
            // 
            this.txtNum.Location = new System.Drawing.Point(267, 76);
            this.txtNum.Name = "txtNum";
            this.txtNum.ReadOnly = true;
            this.txtNum.Size = new System.Drawing.Size(50, 20);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 142);
            this.label6.Name = "label6";
            this.label6.Text = "Газ";
            // 
            // txtGas
            // 
            this.txtGas.Location = new System.Drawing.Point(80, 139);
            this.txtGas.Name = "txtGas";
            this.txtGas.ReadOnly = true;
            this.txtGas.Size = new System.Drawing.Size(70, 20);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 164);
            this.label7.Name = "label7";
            this.label7.Text = "Температура";
            // 
            // txtTermo
            // 
            this.txtTermo.Location = new System.Drawing.Point(80, 161);
            this.txtTermo.Name = "txtTermo";
            this.txtTermo.ReadOnly = true;
            this.txtTermo.Size = new System.Drawing.Size(70, 20);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(165, 142);
            this.label8.Name = "label8";
            this.label8.Text = "Порог 1";
            // 
            // txtPorog1
            // 
            this.txtPorog1.Location = new System.Drawing.Point(246, 139);
            this.txtPorog1.Name = "txtPorog1";
            this.txtPorog1.ReadOnly = true;
            this.txtPorog1.Size = new System.Drawing.Size(70, 20);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(165, 164);
            this.label9.Name = "label9";
            this.label9.Text = "Порог 2";
            // 
            // txtPorog2
            // 
            this.txtPorog2.Location = new System.Drawing.Point(246, 161);
            this.txtPorog2.Name = "txtPorog2";
            this.txtPorog2.ReadOnly = true;
            this.txtPorog2.Size = new System.Drawing.Size(70, 20);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 185);
            this.label1.Name = "label1";
            this.label1.Text = "Статус";
            // 
            // txtStatus
            // 
            this.txtStatus.Location = new System.Drawing.Point(4, 199);
            this.txtStatus.Multiline = true;
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.Size = new System.Drawing.Size(312, 38);
            // 
            // txtData
            // 
            this.txtData.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtData.Location = new System.Drawing.Point(4, 241);
            this.txtData.Name = "txtData";
            this.txtData.ReadOnly = true;
            this.txtData.Size = new System.Drawing.Size(312, 20);
            // 
            // ControlSZ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "ControlSZ";
            this.Size = new System.Drawing.Size(320, 266);
            this.Load += new System.EventHandler(this.ControlSZ_Load);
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
        private System.Windows.Forms.ToolStripMenuItem справкаToolStripMenuItem;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtAdr;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtVer;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtNum;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtGas;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtTermo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtPorog1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtPorog2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtStatus;
        private System.Windows.Forms.TextBox txtData;
    }
}
