namespace ScadaProj
{
    partial class UserControlBrv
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

        private void InitializeComponent()
        {
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.txtAdr = new System.Windows.Forms.TextBox();
            this.txtDev = new System.Windows.Forms.TextBox();
            this.btStatus = new System.Windows.Forms.Button();
            this.lbName = new System.Windows.Forms.Label();
            this.lbAlert1 = new System.Windows.Forms.Label();
            this.lbAlert2 = new System.Windows.Forms.Label();
            this.lbCrash = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            this.pictureBox.Location = new System.Drawing.Point(2, 4);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(141, 76);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox.TabIndex = 23;
            this.pictureBox.TabStop = false;
            // 
            // txtAdr
            // 
            this.txtAdr.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtAdr.Location = new System.Drawing.Point(111, 54);
            this.txtAdr.Name = "txtAdr";
            this.txtAdr.ReadOnly = true;
            this.txtAdr.Size = new System.Drawing.Size(30, 23);
            this.txtAdr.TabIndex = 24;
            this.txtAdr.Text = "0";
            // 
            // txtDev
            // 
            this.txtDev.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtDev.Location = new System.Drawing.Point(36, 54);
            this.txtDev.Name = "txtDev";
            this.txtDev.ReadOnly = true;
            this.txtDev.Size = new System.Drawing.Size(69, 23);
            this.txtDev.TabIndex = 25;
            this.txtDev.Text = "Адрес:";
            // 
            // btStatus
            // 
            this.btStatus.Location = new System.Drawing.Point(6, 4);
            this.btStatus.Name = "btStatus";
            this.btStatus.Size = new System.Drawing.Size(105, 23);
            this.btStatus.TabIndex = 26;
            this.btStatus.Text = "Вход Вкл";
            this.btStatus.UseVisualStyleBackColor = true;
            this.btStatus.Visible = false;
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.Location = new System.Drawing.Point(8, 83);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(43, 13);
            this.lbName.TabIndex = 27;
            this.lbName.Text = "lbName";
            // 
            // lbAlert1
            // 
            this.lbAlert1.AutoSize = true;
            this.lbAlert1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbAlert1.Location = new System.Drawing.Point(20, 37);
            this.lbAlert1.Name = "lbAlert1";
            this.lbAlert1.Size = new System.Drawing.Size(71, 16);
            this.lbAlert1.TabIndex = 28;
            this.lbAlert1.Text = "ПОРОГ 1";
            this.lbAlert1.Visible = false;
            // 
            // lbAlert2
            // 
            this.lbAlert2.AutoSize = true;
            this.lbAlert2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbAlert2.Location = new System.Drawing.Point(20, 57);
            this.lbAlert2.Name = "lbAlert2";
            this.lbAlert2.Size = new System.Drawing.Size(71, 16);
            this.lbAlert2.TabIndex = 28;
            this.lbAlert2.Text = "ПОРОГ 2";
            this.lbAlert2.Visible = false;
            // 
            // lbCrash
            // 
            this.lbCrash.AutoSize = true;
            this.lbCrash.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbCrash.Location = new System.Drawing.Point(1, 75);
            this.lbCrash.Name = "lbCrash";
            this.lbCrash.Size = new System.Drawing.Size(116, 13);
            this.lbCrash.TabIndex = 28;
            this.lbCrash.Text = "НЕИСПРАВНОСТЬ";
            this.lbCrash.Visible = false;
            // 
            // UserControlBrv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbCrash);
            this.Controls.Add(this.lbAlert2);
            this.Controls.Add(this.lbAlert1);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.btStatus);
            this.Controls.Add(this.txtAdr);
            this.Controls.Add(this.txtDev);
            this.Controls.Add(this.pictureBox);
            this.Name = "UserControlBrv";
            this.Size = new System.Drawing.Size(150, 102);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.TextBox txtAdr;
        private System.Windows.Forms.TextBox txtDev;
        private System.Windows.Forms.Button btStatus;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.Label lbAlert1;
        private System.Windows.Forms.Label lbAlert2;
        private System.Windows.Forms.Label lbCrash;
    }
}
