namespace ControlLibrary
{
    partial class ControlBUR
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный в конструкторе компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtAdr = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtVer = new System.Windows.Forms.TextBox();
            this.txtType = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btOnR3 = new System.Windows.Forms.Button();
            this.btSetAdr = new System.Windows.Forms.Button();
            this.contextMenuStripConfig = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.справкаToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbRead = new System.Windows.Forms.Label();
            this.lbCrc = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBoxDef = new System.Windows.Forms.CheckBox();
            this.btDefault = new System.Windows.Forms.Button();
            this.numericUpDownR = new System.Windows.Forms.NumericUpDown();
            this.btOffR3 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btIn1 = new System.Windows.Forms.Button();
            this.btIn2 = new System.Windows.Forms.Button();
            this.btIn8 = new System.Windows.Forms.Button();
            this.btIn7 = new System.Windows.Forms.Button();
            this.btIn6 = new System.Windows.Forms.Button();
            this.btIn5 = new System.Windows.Forms.Button();
            this.btIn4 = new System.Windows.Forms.Button();
            this.btIn3 = new System.Windows.Forms.Button();
            this.numericUpDownNextAdr = new System.Windows.Forms.NumericUpDown();
            this.btScan = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.btWrite = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtData = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.contextMenuStripConfig.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNextAdr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtAdr
            // 
            this.txtAdr.Location = new System.Drawing.Point(267, 36);
            this.txtAdr.Name = "txtAdr";
            this.txtAdr.ReadOnly = true;
            this.txtAdr.Size = new System.Drawing.Size(50, 20);
            this.txtAdr.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Silver;
            this.label2.Location = new System.Drawing.Point(202, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Адрес";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Silver;
            this.label3.Location = new System.Drawing.Point(202, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Версия ПО";
            // 
            // txtVer
            // 
            this.txtVer.Location = new System.Drawing.Point(267, 56);
            this.txtVer.Name = "txtVer";
            this.txtVer.ReadOnly = true;
            this.txtVer.Size = new System.Drawing.Size(50, 20);
            this.txtVer.TabIndex = 1;
            // 
            // txtType
            // 
            this.txtType.Location = new System.Drawing.Point(180, 16);
            this.txtType.Name = "txtType";
            this.txtType.ReadOnly = true;
            this.txtType.Size = new System.Drawing.Size(137, 20);
            this.txtType.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Silver;
            this.label4.Location = new System.Drawing.Point(183, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(26, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Тип";
            // 
            // btOnR3
            // 
            this.btOnR3.Location = new System.Drawing.Point(8, 85);
            this.btOnR3.Name = "btOnR3";
            this.btOnR3.Size = new System.Drawing.Size(40, 23);
            this.btOnR3.TabIndex = 5;
            this.btOnR3.Text = "Вкл";
            this.btOnR3.UseVisualStyleBackColor = true;
            this.btOnR3.Click += new System.EventHandler(this.btOnR3_Click);
            // 
            // btSetAdr
            // 
            this.btSetAdr.Location = new System.Drawing.Point(181, 114);
            this.btSetAdr.Name = "btSetAdr";
            this.btSetAdr.Size = new System.Drawing.Size(96, 23);
            this.btSetAdr.TabIndex = 3;
            this.btSetAdr.Text = "Раздать адреса";
            this.btSetAdr.UseVisualStyleBackColor = true;
            this.btSetAdr.Click += new System.EventHandler(this.btSetAdr_Click);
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
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Silver;
            this.panel1.Controls.Add(this.lbRead);
            this.panel1.Controls.Add(this.lbCrc);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.numericUpDownR);
            this.panel1.Controls.Add(this.btOffR3);
            this.panel1.Controls.Add(this.btOnR3);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.btIn1);
            this.panel1.Controls.Add(this.btIn2);
            this.panel1.Controls.Add(this.btIn8);
            this.panel1.Controls.Add(this.btIn7);
            this.panel1.Controls.Add(this.btIn6);
            this.panel1.Controls.Add(this.btIn5);
            this.panel1.Controls.Add(this.btIn4);
            this.panel1.Controls.Add(this.btIn3);
            this.panel1.Controls.Add(this.numericUpDownNextAdr);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.btScan);
            this.panel1.Controls.Add(this.txtType);
            this.panel1.Controls.Add(this.btCancel);
            this.panel1.Controls.Add(this.btSetAdr);
            this.panel1.Controls.Add(this.btWrite);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txtData);
            this.panel1.Controls.Add(this.txtAdr);
            this.panel1.Controls.Add(this.txtVer);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Location = new System.Drawing.Point(1, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(319, 266);
            this.panel1.TabIndex = 6;
            // 
            // lbRead
            // 
            this.lbRead.AutoSize = true;
            this.lbRead.BackColor = System.Drawing.Color.Silver;
            this.lbRead.Location = new System.Drawing.Point(2, 16);
            this.lbRead.Name = "lbRead";
            this.lbRead.Size = new System.Drawing.Size(38, 13);
            this.lbRead.TabIndex = 13;
            this.lbRead.Text = "Связь";
            // 
            // lbCrc
            // 
            this.lbCrc.AutoSize = true;
            this.lbCrc.BackColor = System.Drawing.Color.Silver;
            this.lbCrc.Location = new System.Drawing.Point(2, 2);
            this.lbCrc.Name = "lbCrc";
            this.lbCrc.Size = new System.Drawing.Size(23, 13);
            this.lbCrc.TabIndex = 18;
            this.lbCrc.Text = "Crc";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkBoxDef);
            this.groupBox2.Controls.Add(this.btDefault);
            this.groupBox2.Location = new System.Drawing.Point(184, 79);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(131, 36);
            this.groupBox2.TabIndex = 17;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "НормСост Реле";
            // 
            // checkBoxDef
            // 
            this.checkBoxDef.AutoSize = true;
            this.checkBoxDef.Location = new System.Drawing.Point(5, 15);
            this.checkBoxDef.Name = "checkBoxDef";
            this.checkBoxDef.Size = new System.Drawing.Size(85, 17);
            this.checkBoxDef.TabIndex = 15;
            this.checkBoxDef.Text = "ВКЛ/ВЫКЛ";
            this.checkBoxDef.UseVisualStyleBackColor = true;
            // 
            // btDefault
            // 
            this.btDefault.Location = new System.Drawing.Point(89, 10);
            this.btDefault.Name = "btDefault";
            this.btDefault.Size = new System.Drawing.Size(38, 23);
            this.btDefault.TabIndex = 16;
            this.btDefault.Text = "save";
            this.btDefault.UseVisualStyleBackColor = true;
            this.btDefault.Click += new System.EventHandler(this.btDefault_Click);
            // 
            // numericUpDownR
            // 
            this.numericUpDownR.Location = new System.Drawing.Point(92, 86);
            this.numericUpDownR.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numericUpDownR.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownR.Name = "numericUpDownR";
            this.numericUpDownR.Size = new System.Drawing.Size(31, 20);
            this.numericUpDownR.TabIndex = 13;
            this.numericUpDownR.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // btOffR3
            // 
            this.btOffR3.Location = new System.Drawing.Point(47, 85);
            this.btOffR3.Name = "btOffR3";
            this.btOffR3.Size = new System.Drawing.Size(42, 23);
            this.btOffR3.TabIndex = 5;
            this.btOffR3.Text = "Выкл";
            this.btOffR3.UseVisualStyleBackColor = true;
            this.btOffR3.Click += new System.EventHandler(this.btOffR3_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(2, 72);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(127, 38);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Реле";
            // 
            // btIn1
            // 
            this.btIn1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btIn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btIn1.Location = new System.Drawing.Point(4, 241);
            this.btIn1.Name = "btIn1";
            this.btIn1.Size = new System.Drawing.Size(38, 23);
            this.btIn1.TabIndex = 12;
            this.btIn1.Text = "К1";
            this.btIn1.UseVisualStyleBackColor = true;
            // 
            // btIn2
            // 
            this.btIn2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btIn2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btIn2.Location = new System.Drawing.Point(43, 241);
            this.btIn2.Name = "btIn2";
            this.btIn2.Size = new System.Drawing.Size(38, 23);
            this.btIn2.TabIndex = 12;
            this.btIn2.Text = "К2";
            this.btIn2.UseVisualStyleBackColor = true;
            // 
            // btIn8
            // 
            this.btIn8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btIn8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btIn8.Location = new System.Drawing.Point(277, 241);
            this.btIn8.Name = "btIn8";
            this.btIn8.Size = new System.Drawing.Size(38, 23);
            this.btIn8.TabIndex = 12;
            this.btIn8.Text = "К8";
            this.btIn8.UseVisualStyleBackColor = true;
            // 
            // btIn7
            // 
            this.btIn7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btIn7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btIn7.Location = new System.Drawing.Point(238, 241);
            this.btIn7.Name = "btIn7";
            this.btIn7.Size = new System.Drawing.Size(38, 23);
            this.btIn7.TabIndex = 12;
            this.btIn7.Text = "К7";
            this.btIn7.UseVisualStyleBackColor = true;
            // 
            // btIn6
            // 
            this.btIn6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btIn6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btIn6.Location = new System.Drawing.Point(199, 241);
            this.btIn6.Name = "btIn6";
            this.btIn6.Size = new System.Drawing.Size(38, 23);
            this.btIn6.TabIndex = 12;
            this.btIn6.Text = "К6";
            this.btIn6.UseVisualStyleBackColor = true;
            // 
            // btIn5
            // 
            this.btIn5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btIn5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btIn5.Location = new System.Drawing.Point(160, 241);
            this.btIn5.Name = "btIn5";
            this.btIn5.Size = new System.Drawing.Size(38, 23);
            this.btIn5.TabIndex = 12;
            this.btIn5.Text = "К5";
            this.btIn5.UseVisualStyleBackColor = true;
            // 
            // btIn4
            // 
            this.btIn4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btIn4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btIn4.Location = new System.Drawing.Point(121, 241);
            this.btIn4.Name = "btIn4";
            this.btIn4.Size = new System.Drawing.Size(38, 23);
            this.btIn4.TabIndex = 12;
            this.btIn4.Text = "К4";
            this.btIn4.UseVisualStyleBackColor = true;
            // 
            // btIn3
            // 
            this.btIn3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btIn3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btIn3.Location = new System.Drawing.Point(82, 241);
            this.btIn3.Name = "btIn3";
            this.btIn3.Size = new System.Drawing.Size(38, 23);
            this.btIn3.TabIndex = 12;
            this.btIn3.Text = "К3";
            this.btIn3.UseVisualStyleBackColor = true;
            // 
            // numericUpDownNextAdr
            // 
            this.numericUpDownNextAdr.Location = new System.Drawing.Point(277, 116);
            this.numericUpDownNextAdr.Maximum = new decimal(new int[] {
            241,
            0,
            0,
            0});
            this.numericUpDownNextAdr.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownNextAdr.Name = "numericUpDownNextAdr";
            this.numericUpDownNextAdr.Size = new System.Drawing.Size(40, 20);
            this.numericUpDownNextAdr.TabIndex = 11;
            this.numericUpDownNextAdr.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // btScan
            // 
            this.btScan.BackColor = System.Drawing.Color.Silver;
            this.btScan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btScan.Location = new System.Drawing.Point(130, 113);
            this.btScan.Name = "btScan";
            this.btScan.Size = new System.Drawing.Size(48, 23);
            this.btScan.TabIndex = 9;
            this.btScan.Text = "Связь";
            this.btScan.UseVisualStyleBackColor = false;
            // 
            // btCancel
            // 
            this.btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCancel.Location = new System.Drawing.Point(112, 30);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(63, 23);
            this.btCancel.TabIndex = 8;
            this.btCancel.Text = "Отмена";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Visible = false;
            // 
            // btWrite
            // 
            this.btWrite.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btWrite.Location = new System.Drawing.Point(47, 30);
            this.btWrite.Name = "btWrite";
            this.btWrite.Size = new System.Drawing.Size(63, 23);
            this.btWrite.TabIndex = 7;
            this.btWrite.Text = "Запись";
            this.btWrite.UseVisualStyleBackColor = true;
            this.btWrite.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::ControlLibrary.Properties.Resources.бур;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(178, 112);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // txtData
            // 
            this.txtData.Font = new System.Drawing.Font("Microsoft Sans Serif", 5.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtData.Location = new System.Drawing.Point(4, 137);
            this.txtData.Multiline = true;
            this.txtData.Name = "txtData";
            this.txtData.ReadOnly = true;
            this.txtData.Size = new System.Drawing.Size(312, 102);
            this.txtData.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Silver;
            this.label1.Location = new System.Drawing.Point(3, 123);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "DATA";
            // 
            // ControlBUR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "ControlBUR";
            this.Size = new System.Drawing.Size(320, 266);
            this.Load += new System.EventHandler(this.ControlBUR_Load);
            this.contextMenuStripConfig.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNextAdr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox txtAdr;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtVer;
        private System.Windows.Forms.TextBox txtType;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btSetAdr;
        private System.Windows.Forms.Button btOnR3;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripConfig;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btWrite;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btScan;
        private System.Windows.Forms.NumericUpDown numericUpDownNextAdr;
        private System.Windows.Forms.TextBox txtData;
        private System.Windows.Forms.Button btIn3;
        private System.Windows.Forms.Button btIn1;
        private System.Windows.Forms.Button btIn2;
        private System.Windows.Forms.Button btIn8;
        private System.Windows.Forms.Button btIn7;
        private System.Windows.Forms.Button btIn6;
        private System.Windows.Forms.Button btIn5;
        private System.Windows.Forms.Button btIn4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btOffR3;
        private System.Windows.Forms.NumericUpDown numericUpDownR;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ToolStripMenuItem справкаToolStripMenuItem;
        private System.Windows.Forms.CheckBox checkBoxDef;
        private System.Windows.Forms.Button btDefault;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lbCrc;
        private System.Windows.Forms.Label lbRead;

    }
}
