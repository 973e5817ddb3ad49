namespace ScadaProj
{
    partial class FormLogEvent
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLogEvent));
            this.dGrLog = new System.Windows.Forms.DataGridView();
            this.btClearTable = new System.Windows.Forms.Button();
            this.btChangeAll = new System.Windows.Forms.Button();
            this.btSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dGrLog)).BeginInit();
            this.SuspendLayout();
            // 
            // dGrLog
            // 
            this.dGrLog.AllowUserToAddRows = false;
            this.dGrLog.AllowUserToDeleteRows = false;
            this.dGrLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dGrLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGrLog.Location = new System.Drawing.Point(1, 2);
            this.dGrLog.Name = "dGrLog";
            this.dGrLog.Size = new System.Drawing.Size(712, 228);
            this.dGrLog.TabIndex = 0;
            this.dGrLog.VirtualMode = true;
            // 
            // btClearTable
            // 
            this.btClearTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btClearTable.Location = new System.Drawing.Point(1, 236);
            this.btClearTable.Name = "btClearTable";
            this.btClearTable.Size = new System.Drawing.Size(109, 23);
            this.btClearTable.TabIndex = 1;
            this.btClearTable.Text = "Очистить журнал";
            this.btClearTable.UseVisualStyleBackColor = true;
            // 
            // btChangeAll
            // 
            this.btChangeAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btChangeAll.Location = new System.Drawing.Point(116, 236);
            this.btChangeAll.Name = "btChangeAll";
            this.btChangeAll.Size = new System.Drawing.Size(164, 23);
            this.btChangeAll.TabIndex = 2;
            this.btChangeAll.Text = "Квитировать все сообщения";
            this.btChangeAll.UseVisualStyleBackColor = true;
            // 
            // btSave
            // 
            this.btSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSave.ForeColor = System.Drawing.Color.Silver;
            this.btSave.Image = global::ScadaProj.Properties.Resources.save;
            this.btSave.Location = new System.Drawing.Point(286, 236);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(22, 23);
            this.btSave.TabIndex = 11;
            this.btSave.UseVisualStyleBackColor = true;
            // 
            // FormLogEvent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(714, 262);
            this.Controls.Add(this.btSave);
            this.Controls.Add(this.btChangeAll);
            this.Controls.Add(this.btClearTable);
            this.Controls.Add(this.dGrLog);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormLogEvent";
            this.Text = "Системный журнал";
            ((System.ComponentModel.ISupportInitialize)(this.dGrLog)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dGrLog;
        private System.Windows.Forms.Button btClearTable;
        private System.Windows.Forms.Button btChangeAll;
        private System.Windows.Forms.Button btSave;
    }
}
