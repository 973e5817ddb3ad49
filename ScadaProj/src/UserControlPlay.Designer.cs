namespace ScadaProj {
    partial class UserControlPlay {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btSize;
        private System.Windows.Forms.Panel pnPlay;
        private System.Windows.Forms.Button btMute;
        private System.Windows.Forms.DataGridView dataGridViewPlayList;
        private System.Windows.Forms.Button btPlayStop;
        private System.Windows.Forms.Button btBeck;
        private System.Windows.Forms.Button btNext;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.btSize = new System.Windows.Forms.Button();
            this.pnPlay = new System.Windows.Forms.Panel();
            this.dataGridViewPlayList = new System.Windows.Forms.DataGridView();
            this.btNext = new System.Windows.Forms.Button();
            this.btBeck = new System.Windows.Forms.Button();
            this.btPlayStop = new System.Windows.Forms.Button();
            this.btMute = new System.Windows.Forms.Button();
            this.pnPlay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPlayList)).BeginInit();
            this.SuspendLayout();
            // 
            // btSize
            // 
            this.btSize.Location = new System.Drawing.Point(0, 0);
            this.btSize.Name = "btSize";
            this.btSize.Size = new System.Drawing.Size(34, 143);
            this.btSize.TabIndex = 0;
            this.btSize.Text = "<";
            this.btSize.UseVisualStyleBackColor = true;
            // 
            // pnPlay
            // 
            this.pnPlay.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnPlay.Controls.Add(this.dataGridViewPlayList);
            this.pnPlay.Location = new System.Drawing.Point(33, 0);
            this.pnPlay.Name = "pnPlay";
            this.pnPlay.Size = new System.Drawing.Size(200, 302);
            this.pnPlay.TabIndex = 1;
            // 
            // dataGridViewPlayList
            // 
            this.dataGridViewPlayList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPlayList.Location = new System.Drawing.Point(1, 3);
            this.dataGridViewPlayList.Name = "dataGridViewPlayList";
            this.dataGridViewPlayList.Size = new System.Drawing.Size(198, 296);
            this.dataGridViewPlayList.TabIndex = 0;
            // 
            // btNext
            // 
            this.btNext.Image = global::ScadaProj.Properties.Resources.next;
            this.btNext.Location = new System.Drawing.Point(0, 222);
            this.btNext.Name = "btNext";
            this.btNext.Size = new System.Drawing.Size(34, 38);
            this.btNext.TabIndex = 2;
            this.btNext.UseVisualStyleBackColor = true;
            // 
            // btBeck
            // 
            this.btBeck.Image = global::ScadaProj.Properties.Resources.beck;
            this.btBeck.Location = new System.Drawing.Point(0, 183);
            this.btBeck.Name = "btBeck";
            this.btBeck.Size = new System.Drawing.Size(34, 38);
            this.btBeck.TabIndex = 2;
            this.btBeck.UseVisualStyleBackColor = true;
            // 
            // btPlayStop
            // 
            this.btPlayStop.Image = global::ScadaProj.Properties.Resources.play;
            this.btPlayStop.Location = new System.Drawing.Point(0, 144);
            this.btPlayStop.Name = "btPlayStop";
            this.btPlayStop.Size = new System.Drawing.Size(34, 38);
            this.btPlayStop.TabIndex = 2;
            this.btPlayStop.UseVisualStyleBackColor = true;
            // 
            // btMute
            // 
            this.btMute.Image = global::ScadaProj.Properties.Resources.sound;
            this.btMute.Location = new System.Drawing.Point(0, 261);
            this.btMute.Name = "btMute";
            this.btMute.Size = new System.Drawing.Size(34, 38);
            this.btMute.TabIndex = 1;
            this.btMute.UseVisualStyleBackColor = true;
            // 
            // UserControlPlay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btNext);
            this.Controls.Add(this.btBeck);
            this.Controls.Add(this.btPlayStop);
            this.Controls.Add(this.btMute);
            this.Controls.Add(this.pnPlay);
            this.Controls.Add(this.btSize);
            this.Name = "UserControlPlay";
            this.Size = new System.Drawing.Size(226, 302);
            this.pnPlay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPlayList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
