namespace ScadaProj
{
    partial class UserControlSz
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

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtAdr = new System.Windows.Forms.TextBox();
            this.txtDev = new System.Windows.Forms.TextBox();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.lbGas1 = new System.Windows.Forms.Label();
            this.lbGas2 = new System.Windows.Forms.Label();
            this.lbRead = new System.Windows.Forms.Label();
            this.lbCrc = new System.Windows.Forms.Label();
            this.lbLink = new System.Windows.Forms.Label();
            this.btStatus = new System.Windows.Forms.Button();
            this.lbExternalContact = new System.Windows.Forms.Label();
            this.contextMenuStripSz = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.writeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.интервалToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Interval1secToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Interval10secToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Interval30secToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Interval1minToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Interval10minToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tbGas = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.contextMenuStripSz.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtAdr
            // 
            this.txtAdr.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtAdr.Location = new System.Drawing.Point(80, 138);
            this.txtAdr.Name = "txtAdr";
            this.txtAdr.ReadOnly = true;
            this.txtAdr.Size = new System.Drawing.Size(30, 23);
            this.txtAdr.TabIndex = 15;
            this.txtAdr.Text = "0";
            // 
            // txtDev
            // 
            this.txtDev.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtDev.Location = new System.Drawing.Point(5, 138);
            this.txtDev.Name = "txtDev";
            this.txtDev.ReadOnly = true;
            this.txtDev.Size = new System.Drawing.Size(74, 23);
            this.txtDev.TabIndex = 16;
            this.txtDev.Text = "Адрес:";
            // 
            // pictureBox
            // 
            this.pictureBox.Location = new System.Drawing.Point(2, 3);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(110, 160);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox.TabIndex = 14;
            this.pictureBox.TabStop = false;
            // 
            // lbGas1
            // 
            this.lbGas1.AutoSize = true;
            this.lbGas1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbGas1.Location = new System.Drawing.Point(18, 43);
            this.lbGas1.Name = "lbGas1";
            this.lbGas1.Size = new System.Drawing.Size(81, 18);
            this.lbGas1.TabIndex = 17;
            this.lbGas1.Text = "ПОРОГ 1";
            this.lbGas1.Visible = false;
            // 
            // lbGas2
            // 
            this.lbGas2.AutoSize = true;
            this.lbGas2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbGas2.Location = new System.Drawing.Point(18, 66);
            this.lbGas2.Name = "lbGas2";
            this.lbGas2.Size = new System.Drawing.Size(81, 18);
            this.lbGas2.TabIndex = 17;
            this.lbGas2.Text = "ПОРОГ 2";
            this.lbGas2.Visible = false;
            // 
            // lbRead
            // 
            this.lbRead.AutoSize = true;
            this.lbRead.BackColor = System.Drawing.Color.Silver;
            this.lbRead.Location = new System.Drawing.Point(3, 19);
            this.lbRead.Name = "lbRead";
            this.lbRead.Size = new System.Drawing.Size(38, 13);
            this.lbRead.TabIndex = 20;
            this.lbRead.Text = "Связь";
            // 
            // lbCrc
            // 
            this.lbCrc.AutoSize = true;
            this.lbCrc.BackColor = System.Drawing.Color.Silver;
            this.lbCrc.Location = new System.Drawing.Point(3, 5);
            this.lbCrc.Name = "lbCrc";
            this.lbCrc.Size = new System.Drawing.Size(23, 13);
            this.lbCrc.TabIndex = 19;
            this.lbCrc.Text = "Crc";
            // 
            // lbLink
            // 
            this.lbLink.AutoSize = true;
            this.lbLink.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbLink.Location = new System.Drawing.Point(6, 89);
            this.lbLink.Name = "lbLink";
            this.lbLink.Size = new System.Drawing.Size(104, 18);
            this.lbLink.TabIndex = 17;
            this.lbLink.Text = "НЕТ СВЯЗИ";
            this.lbLink.Visible = false;
            // 
            // btStatus
            // 
            this.btStatus.Location = new System.Drawing.Point(1, 1);
            this.btStatus.Name = "btStatus";
            this.btStatus.Size = new System.Drawing.Size(50, 23);
            this.btStatus.TabIndex = 21;
            this.btStatus.Text = "sz";
            this.btStatus.UseVisualStyleBackColor = true;
            this.btStatus.Visible = false;
            // 
            // lbExternalContact
            // 
            this.lbExternalContact.AutoSize = true;
            this.lbExternalContact.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbExternalContact.ForeColor = System.Drawing.Color.Black;
            this.lbExternalContact.Location = new System.Drawing.Point(13, 111);
            this.lbExternalContact.Name = "lbExternalContact";
            this.lbExternalContact.Size = new System.Drawing.Size(92, 18);
            this.lbExternalContact.TabIndex = 22;
            this.lbExternalContact.Text = "ВНЕШНИЙ";
            this.lbExternalContact.Visible = false;
            // 
            // contextMenuStripSz
            // 
            this.contextMenuStripSz.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.writeToolStripMenuItem,
            this.clearToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.интервалToolStripMenuItem});
            this.contextMenuStripSz.Name = "contextMenuStripSz";
            this.contextMenuStripSz.Size = new System.Drawing.Size(133, 92);
            // 
            // writeToolStripMenuItem
            // 
            this.writeToolStripMenuItem.Name = "writeToolStripMenuItem";
            this.writeToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.writeToolStripMenuItem.Text = "Запись";
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.clearToolStripMenuItem.Text = "Очистить";
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.saveToolStripMenuItem.Text = "Сохранить";
            // 
            // интервалToolStripMenuItem
            // 
            this.интервалToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Interval1secToolStripMenuItem,
            this.Interval10secToolStripMenuItem,
            this.Interval30secToolStripMenuItem,
            this.Interval1minToolStripMenuItem,
            this.Interval10minToolStripMenuItem});
            this.интервалToolStripMenuItem.Name = "интервалToolStripMenuItem";
            this.интервалToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.интервалToolStripMenuItem.Text = "Интервал";
            // 
            // Interval1secToolStripMenuItem
            // 
            this.Interval1secToolStripMenuItem.Checked = true;
            this.Interval1secToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Interval1secToolStripMenuItem.Name = "Interval1secToolStripMenuItem";
            this.Interval1secToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.Interval1secToolStripMenuItem.Text = "1 сек";
            // 
            // Interval10secToolStripMenuItem
            // 
            this.Interval10secToolStripMenuItem.Name = "Interval10secToolStripMenuItem";
            this.Interval10secToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.Interval10secToolStripMenuItem.Text = "10 сек";
            // 
            // Interval30secToolStripMenuItem
            // 
            this.Interval30secToolStripMenuItem.Name = "Interval30secToolStripMenuItem";
            this.Interval30secToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.Interval30secToolStripMenuItem.Text = "30 сек";
            // 
            // Interval1minToolStripMenuItem
            // 
            this.Interval1minToolStripMenuItem.Name = "Interval1minToolStripMenuItem";
            this.Interval1minToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.Interval1minToolStripMenuItem.Text = "1 мин";
            // 
            // Interval10minToolStripMenuItem
            // 
            this.Interval10minToolStripMenuItem.Name = "Interval10minToolStripMenuItem";
            this.Interval10minToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.Interval10minToolStripMenuItem.Text = "10 мин";
            // 
            // tbGas
            // 
            this.tbGas.Location = new System.Drawing.Point(48, 4);
            this.tbGas.Name = "tbGas";
            this.tbGas.ReadOnly = true;
            this.tbGas.Size = new System.Drawing.Size(52, 20);
            this.tbGas.TabIndex = 23;
            this.tbGas.Visible = false;
            // 
            // UserControlSz
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbGas);
            this.Controls.Add(this.lbExternalContact);
            this.Controls.Add(this.btStatus);
            this.Controls.Add(this.lbRead);
            this.Controls.Add(this.lbCrc);
            this.Controls.Add(this.lbLink);
            this.Controls.Add(this.lbGas2);
            this.Controls.Add(this.lbGas1);
            this.Controls.Add(this.txtAdr);
            this.Controls.Add(this.txtDev);
            this.Controls.Add(this.pictureBox);
            this.Name = "UserControlSz";
            this.Size = new System.Drawing.Size(114, 166);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.contextMenuStripSz.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.Windows.Forms.TextBox txtAdr;
        private System.Windows.Forms.TextBox txtDev;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Label lbGas1;
        private System.Windows.Forms.Label lbGas2;
        private System.Windows.Forms.Label lbRead;
        private System.Windows.Forms.Label lbCrc;
        private System.Windows.Forms.Label lbLink;
        private System.Windows.Forms.Button btStatus;
        private System.Windows.Forms.Label lbExternalContact;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripSz;
        private System.Windows.Forms.ToolStripMenuItem writeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem интервалToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Interval1secToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Interval10secToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Interval30secToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Interval1minToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Interval10minToolStripMenuItem;
        private System.Windows.Forms.TextBox tbGas;
    }
}
