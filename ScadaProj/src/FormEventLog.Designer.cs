namespace ScadaProj
{
    partial class FormEventLog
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

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEventLog));
            this.dataGridViewLog = new System.Windows.Forms.DataGridView();
            this.btChangeAll = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLog)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewLog
            // 
            this.dataGridViewLog.AllowUserToAddRows = false;
            this.dataGridViewLog.AllowUserToDeleteRows = false;
            this.dataGridViewLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewLog.Location = new System.Drawing.Point(1, 1);
            this.dataGridViewLog.Name = "dataGridViewLog";
            this.dataGridViewLog.Size = new System.Drawing.Size(1112, 300);
            this.dataGridViewLog.TabIndex = 1;
            this.dataGridViewLog.VirtualMode = true;
            // 
            // btChangeAll
            // 
            this.btChangeAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btChangeAll.Location = new System.Drawing.Point(3, 303);
            this.btChangeAll.Name = "btChangeAll";
            this.btChangeAll.Size = new System.Drawing.Size(109, 23);
            this.btChangeAll.TabIndex = 2;
            this.btChangeAll.Text = "Квитировать все";
            this.btChangeAll.UseVisualStyleBackColor = true;
            // 
            // FormEventLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1114, 327);
            this.Controls.Add(this.btChangeAll);
            this.Controls.Add(this.dataGridViewLog);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormEventLog";
            this.Text = "FormEventLog";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLog)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.DataGridView dataGridViewLog;
        private System.Data.DataView dataView;
        private LogEvent myLog = new LogEvent();
        private System.Windows.Forms.Timer MyTimer = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Button btChangeAll;
        private System.Data.DataTable dataTable = new System.Data.DataTable();
    }
}
