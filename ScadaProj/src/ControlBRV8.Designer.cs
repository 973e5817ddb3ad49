namespace ScadaProj
{
    partial class ControlBRV8
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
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

        #region Код, автоматически созданный конструктором компонентов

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
            this.btSetAdr = new System.Windows.Forms.Button();
            this.contextMenuStripConfig = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.справкаToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbCrc = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btDefault = new System.Windows.Forms.Button();
            this.checkBoxDef = new System.Windows.Forms.CheckBox();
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
            this.btIn1 = new System.Windows.Forms.Button();
            this.lbRead = new System.Windows.Forms.Label();
            this.contextMenuStripConfig.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNextAdr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtAdr
            // 
            this.txtAdr.Location = new System.Drawing.Point(267, 40);
            this.txtAdr.Name = "txtAdr";
            this.txtAdr.ReadOnly = true;
            this.txtAdr.Size = new System.Drawing.Size(50, 20);
            this.txtAdr.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Silver;
            this.label2.Location = new System.Drawing.Point(198, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Адрес";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Silver;
            this.label3.Location = new System.Drawing.Point(198, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Версия ПО";
            // 
            // txtVer
            // 
            this.txtVer.Location = new System.Drawing.Point(267, 60);
            this.txtVer.Name = "txtVer";
            this.txtVer.ReadOnly = true;
            this.txtVer.Size = new System.Drawing.Size(50, 20);
            this.txtVer.TabIndex = 1;
            // 
            // txtType
            // 
            this.txtType.Location = new System.Drawing.Point(181, 19);
            this.txtType.Name = "txtType";
            this.txtType.ReadOnly = true;
            this.txtType.Size = new System.Drawing.Size(137, 20);
            this.txtType.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Silver;
            this.label4.Location = new System.Drawing.Point(186, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(26, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Тип";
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
            this.panel1.Controls.Add(this.btIn1);
            this.panel1.Location = new System.Drawing.Point(1, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(319, 266);
            this.panel1.TabIndex = 6;
            // 
            // lbCrc
            // 
            this.lbCrc.AutoSize = true;
            this.lbCrc.BackColor = System.Drawing.Color.Silver;
            this.lbCrc.Location = new System.Drawing.Point(3, 3);
            this.lbCrc.Name = "lbCrc";
            this.lbCrc.Size = new System.Drawing.Size(23, 13);
            this.lbCrc.TabIndex = 19;
            this.lbCrc.Text = "Crc";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btDefault);
            this.groupBox2.Controls.Add(this.checkBoxDef);
            this.groupBox2.Location = new System.Drawing.Point(185, 78);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(131, 36);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "НормСост Реле";
            // 
            // btDefault
            // 
            this.btDefault.Location = new System.Drawing.Point(87, 12);
            this.btDefault.Name = "btDefault";
            this.btDefault.Size = new System.Drawing.Size(38, 23);
            this.btDefault.TabIndex = 13;
            this.btDefault.Text = "save";
            this.btDefault.UseVisualStyleBackColor = true;
            this.btDefault.Click += new System.EventHandler(this.btDefault_Click);
            // 
            // checkBoxDef
            // 
            this.checkBoxDef.AutoSize = true;
            this.checkBoxDef.Location = new System.Drawing.Point(4, 16);
            this.checkBoxDef.Name = "checkBoxDef";
            this.checkBoxDef.Size = new System.Drawing.Size(85, 17);
            this.checkBoxDef.TabIndex = 14;
            this.checkBoxDef.Text = "ВКЛ/ВЫКЛ";
            this.checkBoxDef.UseVisualStyleBackColor = true;
            // 
            // btIn2
            // 
            this.btIn2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btIn2.Location = new System.Drawing.Point(43, 241);
            this.btIn2.Name = "btIn2";
            this.btIn2.Size = new System.Drawing.Size(38, 23);
            this.btIn2.TabIndex = 12;
            this.btIn2.Text = "вх 2";
            this.btIn2.UseVisualStyleBackColor = true;
            // 
            // btIn8
            // 
            this.btIn8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btIn8.Location = new System.Drawing.Point(277, 241);
            this.btIn8.Name = "btIn8";
            this.btIn8.Size = new System.Drawing.Size(38, 23);
            this.btIn8.TabIndex = 12;
            this.btIn8.Text = "вх 8";
            this.btIn8.UseVisualStyleBackColor = true;
            // 
            // btIn7
            // 
            this.btIn7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btIn7.Location = new System.Drawing.Point(238, 241);
            this.btIn7.Name = "btIn7";
            this.btIn7.Size = new System.Drawing.Size(38, 23);
            this.btIn7.TabIndex = 12;
            this.btIn7.Text = "вх 7";
            this.btIn7.UseVisualStyleBackColor = true;
            // 
            // btIn6
            // 
            this.btIn6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btIn6.Location = new System.Drawing.Point(199, 241);
            this.btIn6.Name = "btIn6";
            this.btIn6.Size = new System.Drawing.Size(38, 23);
            this.btIn6.TabIndex = 12;
            this.btIn6.Text = "вх 6";
            this.btIn6.UseVisualStyleBackColor = true;
            // 
            // btIn5
            // 
            this.btIn5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btIn5.Location = new System.Drawing.Point(160, 241);
            this.btIn5.Name = "btIn5";
            this.btIn5.Size = new System.Drawing.Size(38, 23);
            this.btIn5.TabIndex = 12;
            this.btIn5.Text = "вх 5";
            this.btIn5.UseVisualStyleBackColor = true;
            // 
            // btIn4
            // 
            this.btIn4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btIn4.Location = new System.Drawing.Point(121, 241);
            this.btIn4.Name = "btIn4";
            this.btIn4.Size = new System.Drawing.Size(38, 23);
            this.btIn4.TabIndex = 12;
            this.btIn4.Text = "вх 4";
            this.btIn4.UseVisualStyleBackColor = true;
            // 
            // btIn3
            // 
            this.btIn3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btIn3.Location = new System.Drawing.Point(82, 241);
            this.btIn3.Name = "btIn3";
            this.btIn3.Size = new System.Drawing.Size(38, 23);
            this.btIn3.TabIndex = 12;
            this.btIn3.Text = "вх 3";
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
            this.btScan.Location = new System.Drawing.Point(132, 114);
            this.btScan.Name = "btScan";
            this.btScan.Size = new System.Drawing.Size(48, 23);
            this.btScan.TabIndex = 9;
            this.btScan.Text = "Связь";
            this.btScan.UseVisualStyleBackColor = false;
            // 
            // btCancel
            // 
            this.btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCancel.Location = new System.Drawing.Point(121, 166);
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
            this.btWrite.Location = new System.Drawing.Point(121, 141);
            this.btWrite.Name = "btWrite";
            this.btWrite.Size = new System.Drawing.Size(63, 23);
            this.btWrite.TabIndex = 7;
            this.btWrite.Text = "Запись";
            this.btWrite.UseVisualStyleBackColor = true;
            this.btWrite.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::ScadaProj.Properties.Resources.брв;
            this.pictureBox1.Location = new System.Drawing.Point(2, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(178, 112);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // txtData
            // 
            this.txtData.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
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
            // btIn1
            // 
            this.btIn1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btIn1.Location = new System.Drawing.Point(4, 241);
            this.btIn1.Name = "btIn1";
            this.btIn1.Size = new System.Drawing.Size(38, 23);
            this.btIn1.TabIndex = 12;
            this.btIn1.Text = "вх 1";
            this.btIn1.UseVisualStyleBackColor = true;
            // 
            // lbRead
            // 
            this.lbRead.AutoSize = true;
            this.lbRead.BackColor = System.Drawing.Color.Silver;
            this.lbRead.Location = new System.Drawing.Point(2, 17);
            this.lbRead.Name = "lbRead";
            this.lbRead.Size = new System.Drawing.Size(38, 13);
            this.lbRead.TabIndex = 14;
            this.lbRead.Text = "Связь";
            // 
            // ControlBRV8
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "ControlBRV8";
            this.Size = new System.Drawing.Size(320, 266);
            this.Load += new System.EventHandler(this.ControlBRV8_Load);
            this.contextMenuStripConfig.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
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
        private System.Windows.Forms.ToolStripMenuItem справкаToolStripMenuItem;
        private System.Windows.Forms.Button btDefault;
        private System.Windows.Forms.CheckBox checkBoxDef;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lbCrc;
        private System.Windows.Forms.Label lbRead;

    }
}
