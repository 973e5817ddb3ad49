namespace ScadaProj {
    partial class UserControlShowPn {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btSize;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox tbNwkSKey;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbAppEUI;
        private System.Windows.Forms.TextBox tbDevAddr;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbAppSKey;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btWrite;
        private System.Windows.Forms.TextBox tbAppKey;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbDevEUI;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox cbMinSec;
        private System.Windows.Forms.TextBox tbConfTime;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cBoxMinSec;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.btSize = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbMinSec = new System.Windows.Forms.CheckBox();
            this.btCancel = new System.Windows.Forms.Button();
            this.btWrite = new System.Windows.Forms.Button();
            this.tbAppEUI = new System.Windows.Forms.TextBox();
            this.tbDevAddr = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbAppSKey = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbConfTime = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbDevEUI = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbAppKey = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbNwkSKey = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cBoxMinSec = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSize
            // 
            this.btSize.Location = new System.Drawing.Point(0, 0);
            this.btSize.Name = "btSize";
            this.btSize.Size = new System.Drawing.Size(319, 21);
            this.btSize.TabIndex = 0;
            this.btSize.Text = "LoraWan";
            this.btSize.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cBoxMinSec);
            this.groupBox1.Controls.Add(this.cbMinSec);
            this.groupBox1.Controls.Add(this.btCancel);
            this.groupBox1.Controls.Add(this.btWrite);
            this.groupBox1.Controls.Add(this.tbAppEUI);
            this.groupBox1.Controls.Add(this.tbDevAddr);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.tbAppSKey);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tbConfTime);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.tbDevEUI);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.tbAppKey);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.tbNwkSKey);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(2, 23);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(314, 232);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "LoraWan ABP";
            // 
            // cbMinSec
            // 
            this.cbMinSec.AutoSize = true;
            this.cbMinSec.Location = new System.Drawing.Point(79, 208);
            this.cbMinSec.Name = "cbMinSec";
            this.cbMinSec.Size = new System.Drawing.Size(67, 17);
            this.cbMinSec.TabIndex = 3;
            this.cbMinSec.Text = "Min/Sec";
            this.cbMinSec.UseVisualStyleBackColor = true;
            this.cbMinSec.Visible = false;
            // 
            // btCancel
            // 
            this.btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btCancel.Location = new System.Drawing.Point(233, 204);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "Отмена";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Visible = false;
            // 
            // btWrite
            // 
            this.btWrite.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btWrite.Location = new System.Drawing.Point(152, 204);
            this.btWrite.Name = "btWrite";
            this.btWrite.Size = new System.Drawing.Size(75, 23);
            this.btWrite.TabIndex = 2;
            this.btWrite.Text = "Запись";
            this.btWrite.UseVisualStyleBackColor = true;
            this.btWrite.Visible = false;
            // 
            // tbAppEUI
            // 
            this.tbAppEUI.Location = new System.Drawing.Point(79, 126);
            this.tbAppEUI.Name = "tbAppEUI";
            this.tbAppEUI.Size = new System.Drawing.Size(229, 20);
            this.tbAppEUI.TabIndex = 1;
            // 
            // tbDevAddr
            // 
            this.tbDevAddr.Location = new System.Drawing.Point(79, 100);
            this.tbDevAddr.Name = "tbDevAddr";
            this.tbDevAddr.Size = new System.Drawing.Size(229, 20);
            this.tbDevAddr.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(2, 129);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "AppEUI (hex)";
            // 
            // tbAppSKey
            // 
            this.tbAppSKey.Location = new System.Drawing.Point(79, 74);
            this.tbAppSKey.Name = "tbAppSKey";
            this.tbAppSKey.Size = new System.Drawing.Size(229, 20);
            this.tbAppSKey.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(2, 103);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "DevAddr (hex)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(2, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "AppSKey (hex)";
            // 
            // tbConfTime
            // 
            this.tbConfTime.Location = new System.Drawing.Point(62, 180);
            this.tbConfTime.Name = "tbConfTime";
            this.tbConfTime.Size = new System.Drawing.Size(127, 20);
            this.tbConfTime.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(2, 183);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(51, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Conf time";
            // 
            // tbDevEUI
            // 
            this.tbDevEUI.Location = new System.Drawing.Point(79, 154);
            this.tbDevEUI.Name = "tbDevEUI";
            this.tbDevEUI.Size = new System.Drawing.Size(229, 20);
            this.tbDevEUI.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(2, 157);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "DevEUI (hex)";
            // 
            // tbAppKey
            // 
            this.tbAppKey.Location = new System.Drawing.Point(79, 48);
            this.tbAppKey.Name = "tbAppKey";
            this.tbAppKey.Size = new System.Drawing.Size(229, 20);
            this.tbAppKey.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(2, 51);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "AppKey (hex)";
            // 
            // tbNwkSKey
            // 
            this.tbNwkSKey.Location = new System.Drawing.Point(79, 22);
            this.tbNwkSKey.Name = "tbNwkSKey";
            this.tbNwkSKey.Size = new System.Drawing.Size(229, 20);
            this.tbNwkSKey.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(2, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "NwkSKey (hex)";
            // 
            // cBoxMinSec
            // 
            this.cBoxMinSec.FormattingEnabled = true;
            this.cBoxMinSec.Location = new System.Drawing.Point(212, 179);
            this.cBoxMinSec.Name = "cBoxMinSec";
            this.cBoxMinSec.Size = new System.Drawing.Size(95, 21);
            this.cBoxMinSec.TabIndex = 4;
            // 
            // UserControlShowPn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btSize);
            this.Name = "UserControlShowPn";
            this.Size = new System.Drawing.Size(319, 254);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
