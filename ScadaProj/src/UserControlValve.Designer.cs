namespace ScadaProj
{
    partial class UserControlValve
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
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtAdr = new System.Windows.Forms.TextBox();
            this.txtDev = new System.Windows.Forms.TextBox();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.lbAlert = new System.Windows.Forms.Label();
            this.btStatus = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // txtAdr
            // 
            this.txtAdr.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtAdr.Location = new System.Drawing.Point(77, 157);
            this.txtAdr.Name = "txtAdr";
            this.txtAdr.ReadOnly = true;
            this.txtAdr.Size = new System.Drawing.Size(30, 23);
            this.txtAdr.TabIndex = 17;
            this.txtAdr.Text = "0";
            // 
            // txtDev
            // 
            this.txtDev.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtDev.Location = new System.Drawing.Point(2, 157);
            this.txtDev.Name = "txtDev";
            this.txtDev.ReadOnly = true;
            this.txtDev.Size = new System.Drawing.Size(74, 23);
            this.txtDev.TabIndex = 18;
            this.txtDev.Text = "Адрес:";
            // 
            // pictureBox
            // 
            this.pictureBox.Location = new System.Drawing.Point(1, 2);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(108, 153);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox.TabIndex = 19;
            this.pictureBox.TabStop = false;
            // 
            // lbAlert
            // 
            this.lbAlert.AutoSize = true;
            this.lbAlert.Location = new System.Drawing.Point(3, 22);
            this.lbAlert.Name = "lbAlert";
            this.lbAlert.Size = new System.Drawing.Size(10, 13);
            this.lbAlert.TabIndex = 20;
            this.lbAlert.Text = ".";
            // 
            // btStatus
            // 
            this.btStatus.Location = new System.Drawing.Point(1, 1);
            this.btStatus.Name = "btStatus";
            this.btStatus.Size = new System.Drawing.Size(65, 23);
            this.btStatus.TabIndex = 21;
            this.btStatus.Text = "КЛАПАН";
            this.btStatus.UseVisualStyleBackColor = true;
            this.btStatus.Visible = false;
            // 
            // UserControlValve
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btStatus);
            this.Controls.Add(this.lbAlert);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.txtAdr);
            this.Controls.Add(this.txtDev);
            this.Name = "UserControlValve";
            this.Size = new System.Drawing.Size(112, 182);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtAdr;
        private System.Windows.Forms.TextBox txtDev;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Label lbAlert;
        private System.Windows.Forms.Button btStatus;
    }
}
