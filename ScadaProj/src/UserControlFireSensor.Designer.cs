namespace ScadaProj
{
    partial class UserControlFireSensor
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
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.txtAdr = new System.Windows.Forms.TextBox();
            this.txtDev = new System.Windows.Forms.TextBox();
            this.btStatus = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            this.pictureBox.Location = new System.Drawing.Point(5, 2);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(133, 132);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox.TabIndex = 22;
            this.pictureBox.TabStop = false;
            // 
            // txtAdr
            // 
            this.txtAdr.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtAdr.Location = new System.Drawing.Point(81, 137);
            this.txtAdr.Name = "txtAdr";
            this.txtAdr.ReadOnly = true;
            this.txtAdr.Size = new System.Drawing.Size(30, 23);
            this.txtAdr.TabIndex = 20;
            this.txtAdr.Text = "0";
            // 
            // txtDev
            // 
            this.txtDev.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtDev.Location = new System.Drawing.Point(6, 137);
            this.txtDev.Name = "txtDev";
            this.txtDev.ReadOnly = true;
            this.txtDev.Size = new System.Drawing.Size(74, 23);
            this.txtDev.TabIndex = 21;
            this.txtDev.Text = "Адрес:";
            // 
            // btStatus
            // 
            this.btStatus.Location = new System.Drawing.Point(1, 1);
            this.btStatus.Name = "btStatus";
            this.btStatus.Size = new System.Drawing.Size(105, 23);
            this.btStatus.TabIndex = 23;
            this.btStatus.Text = "ЗАДЫМЛЕНИЕ";
            this.btStatus.UseVisualStyleBackColor = true;
            this.btStatus.Visible = false;
            // 
            // UserControlFireSensor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btStatus);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.txtAdr);
            this.Controls.Add(this.txtDev);
            this.Name = "UserControlFireSensor";
            this.Size = new System.Drawing.Size(140, 165);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.TextBox txtAdr;
        private System.Windows.Forms.TextBox txtDev;
        private System.Windows.Forms.Button btStatus;
    }
}
