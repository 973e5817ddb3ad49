namespace ScadaProj
{
    partial class UserControlVegaServer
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
            this.tbIP = new System.Windows.Forms.TextBox();
            this.tbPort = new System.Windows.Forms.TextBox();
            this.tbConsole = new System.Windows.Forms.TextBox();
            this.lbIP = new System.Windows.Forms.Label();
            this.lbPort = new System.Windows.Forms.Label();
            this.lbConsole = new System.Windows.Forms.Label();
            this.lbVegaServ = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tbIP
            // 
            this.tbIP.Enabled = false;
            this.tbIP.Location = new System.Drawing.Point(174, 1);
            this.tbIP.Name = "tbIP";
            this.tbIP.Size = new System.Drawing.Size(100, 20);
            this.tbIP.TabIndex = 0;
            // 
            // tbPort
            // 
            this.tbPort.Enabled = false;
            this.tbPort.Location = new System.Drawing.Point(313, 1);
            this.tbPort.Name = "tbPort";
            this.tbPort.Size = new System.Drawing.Size(41, 20);
            this.tbPort.TabIndex = 0;
            // 
            // tbConsole
            // 
            this.tbConsole.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbConsole.Location = new System.Drawing.Point(3, 35);
            this.tbConsole.Multiline = true;
            this.tbConsole.Name = "tbConsole";
            this.tbConsole.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbConsole.Size = new System.Drawing.Size(396, 68);
            this.tbConsole.TabIndex = 0;
            // 
            // lbIP
            // 
            this.lbIP.AutoSize = true;
            this.lbIP.Location = new System.Drawing.Point(115, 5);
            this.lbIP.Name = "lbIP";
            this.lbIP.Size = new System.Drawing.Size(52, 13);
            this.lbIP.TabIndex = 1;
            this.lbIP.Text = "IP Adress";
            // 
            // lbPort
            // 
            this.lbPort.AutoSize = true;
            this.lbPort.Location = new System.Drawing.Point(281, 5);
            this.lbPort.Name = "lbPort";
            this.lbPort.Size = new System.Drawing.Size(25, 13);
            this.lbPort.TabIndex = 1;
            this.lbPort.Text = "port";
            // 
            // lbConsole
            // 
            this.lbConsole.AutoSize = true;
            this.lbConsole.Location = new System.Drawing.Point(3, 21);
            this.lbConsole.Name = "lbConsole";
            this.lbConsole.Size = new System.Drawing.Size(45, 13);
            this.lbConsole.TabIndex = 1;
            this.lbConsole.Text = "Console";
            // 
            // lbVegaServ
            // 
            this.lbVegaServ.AutoSize = true;
            this.lbVegaServ.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbVegaServ.Location = new System.Drawing.Point(3, 3);
            this.lbVegaServ.Name = "lbVegaServ";
            this.lbVegaServ.Size = new System.Drawing.Size(77, 13);
            this.lbVegaServ.TabIndex = 1;
            this.lbVegaServ.Text = "Vega Server";
            // 
            // UserControlVegaServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.Controls.Add(this.lbPort);
            this.Controls.Add(this.lbConsole);
            this.Controls.Add(this.lbVegaServ);
            this.Controls.Add(this.lbIP);
            this.Controls.Add(this.tbConsole);
            this.Controls.Add(this.tbPort);
            this.Controls.Add(this.tbIP);
            this.Name = "UserControlVegaServer";
            this.Size = new System.Drawing.Size(402, 106);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbIP;
        private System.Windows.Forms.TextBox tbPort;
        private System.Windows.Forms.TextBox tbConsole;
        private System.Windows.Forms.Label lbIP;
        private System.Windows.Forms.Label lbPort;
        private System.Windows.Forms.Label lbConsole;
        private System.Windows.Forms.Label lbVegaServ;
    }
}
