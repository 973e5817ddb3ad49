/*
 * A small fixed-size window for paging through strings held in MessageService, either ArrayMessage
 * or ArrayAlert, chosen once by the constructor flag. The back and next buttons move a shared
 * 1-based position, wrapping at both ends, and then redraw through GetMessage or GetMessageAlert.
 * Those methods put the selected string into the read-only text box and write the position and
 * total into the counter label. Update and UpdateAlert let callers redraw after the lists change
 * without moving the position.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ScadaProj
{
    public class FormMessage : Form
    {

        /// <summary>
        /// One-based position in the active list; 0 means not yet positioned, and the first draw of
        /// a non-empty list moves it to the last entry.
        /// </summary>
        int thisIndex = 0;
        public FormMessage() : this(false) { }
        /// <summary>
        /// Click handlers are attached here, not in InitializeComponent, so each button gets only
        /// the pair for the chosen list.
        /// </summary>
        public FormMessage(bool alert)
        {
            InitializeComponent();
            if (alert == false)
            {
                btBeckMessage.Click += btBeckMessage_Click;
                btNextMessage.Click += btNextMessage_Click;
                this.GetMessage();
            }
            else if (alert == true)
            {
                btBeckMessage.Click += btBeckMessageAlert_Click;
                btNextMessage.Click += btNextMessageAlert_Click;
                this.GetMessageAlert();
            }
        }


        private System.Windows.Forms.Label lbNum;
        private System.Windows.Forms.RichTextBox txtMessage;
        private System.Windows.Forms.Button btNextMessage;
        private System.Windows.Forms.Button btBeckMessage;
        private System.Windows.Forms.Button btSound;

        private void FormMessage_FormClosing(object sender, FormClosingEventArgs e)
        {
            btSound.Text = "Play";
        }
        public void Update()
        {
            this.GetMessage();
        }
        private void btNextMessage_Click(object sender, EventArgs e)
        {
            // Wraps forward: with 3 entries, position 3 becomes 1. If the list is null, the
            // position stays unchanged.
            if (MessageService.ArrayMessage != null && thisIndex < MessageService.ArrayMessage.Count) thisIndex++;
            else if (MessageService.ArrayMessage != null && thisIndex == MessageService.ArrayMessage.Count) thisIndex = 1;
            this.GetMessage();
        }
        private void btBeckMessage_Click(object sender, EventArgs e)
        {
            // Wraps backward: position 1 becomes Count, so with 3 entries it goes to 3.
            if (thisIndex > 1) thisIndex--;
            else if (MessageService.ArrayMessage != null && thisIndex == 1) thisIndex = MessageService.ArrayMessage.Count;
            this.GetMessage();
        }
        private void GetMessage()
        {
            // On a null or empty list nothing is drawn, and the text box and label keep their
            // previous content.
            if (MessageService.ArrayMessage != null && MessageService.ArrayMessage.Count > 0)
            {
                // The first display jumps to the newest entry: with 5 entries it shows element 4
                // and the label reads 5 of 5.
                if (thisIndex == 0)
                {
                    this.thisIndex = MessageService.ArrayMessage.Count;
                    this.txtMessage.Text = MessageService.ArrayMessage[thisIndex - 1];
                }
                else if (thisIndex > 0 && thisIndex < MessageService.ArrayMessage.Count + 1)
                {
                    // If the list shrank below the position, the text stays as it was, but the
                    // label below still shows the stale position against the new count.
                    this.txtMessage.Text = MessageService.ArrayMessage[thisIndex - 1];
                }
                this.lbNum.Text = this.thisIndex + " из " + MessageService.ArrayMessage.Count;
            }
        }
        /// <summary>
        /// Redraws the current alert position and leaves the index unchanged.
        /// </summary>
        public void UpdateAlert()
        {
            this.GetMessageAlert();
        }
        private void btNextMessageAlert_Click(object sender, EventArgs e)
        {
            if (MessageService.ArrayAlert != null && thisIndex < MessageService.ArrayAlert.Count) thisIndex++;
            else if (MessageService.ArrayAlert != null && thisIndex == MessageService.ArrayAlert.Count) thisIndex = 1;
            this.GetMessageAlert();
        }

        private void btBeckMessageAlert_Click(object sender, EventArgs e)
        {
            if (thisIndex > 1) thisIndex--;
            else if (MessageService.ArrayAlert != null && thisIndex == 1) thisIndex = MessageService.ArrayAlert.Count;
            this.GetMessageAlert();
        }
        /// <summary>
        /// Same steps as GetMessage, but reads ArrayAlert.
        /// </summary>
        private void GetMessageAlert()
        {
            if (MessageService.ArrayAlert != null && MessageService.ArrayAlert.Count > 0)
            {
                if (thisIndex == 0)
                {
                    this.thisIndex = MessageService.ArrayAlert.Count;
                    this.txtMessage.Text = MessageService.ArrayAlert[thisIndex - 1];
                }
                else if (thisIndex > 0 && thisIndex < MessageService.ArrayAlert.Count + 1)
                {
                    this.txtMessage.Text = MessageService.ArrayAlert[thisIndex - 1];
                }
                this.lbNum.Text = this.thisIndex + " из " + MessageService.ArrayAlert.Count;
            }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer component container before the base form disposes its controls.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMessage));
            this.lbNum = new System.Windows.Forms.Label();
            this.txtMessage = new System.Windows.Forms.RichTextBox();
            this.btNextMessage = new System.Windows.Forms.Button();
            this.btBeckMessage = new System.Windows.Forms.Button();
            this.btSound = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbNum
            // 
            this.lbNum.AutoSize = true;
            this.lbNum.Location = new System.Drawing.Point(116, 125);
            this.lbNum.Name = "lbNum";
            this.lbNum.Size = new System.Drawing.Size(37, 13);
            this.lbNum.TabIndex = 6;
            this.lbNum.Text = "0 из 0";
            // 
            // txtMessage
            // 
            this.txtMessage.Location = new System.Drawing.Point(3, -1);
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ReadOnly = true;
            this.txtMessage.Size = new System.Drawing.Size(516, 109);
            this.txtMessage.TabIndex = 5;
            this.txtMessage.Text = "";
            // 
            // btNextMessage
            // 
            this.btNextMessage.Location = new System.Drawing.Point(186, 114);
            this.btNextMessage.Name = "btNextMessage";
            this.btNextMessage.Size = new System.Drawing.Size(51, 35);
            this.btNextMessage.TabIndex = 3;
            this.btNextMessage.Text = ">";
            this.btNextMessage.UseVisualStyleBackColor = true;
            // 
            // btBeckMessage
            // 
            this.btBeckMessage.Location = new System.Drawing.Point(59, 114);
            this.btBeckMessage.Name = "btBeckMessage";
            this.btBeckMessage.Size = new System.Drawing.Size(51, 35);
            this.btBeckMessage.TabIndex = 4;
            this.btBeckMessage.Text = "<";
            this.btBeckMessage.UseVisualStyleBackColor = true;
            // 
            // btSound
            // 
            this.btSound.Location = new System.Drawing.Point(255, 114);
            this.btSound.Name = "btSound";
            this.btSound.Size = new System.Drawing.Size(75, 35);
            this.btSound.TabIndex = 7;
            this.btSound.Text = "Play";
            this.btSound.UseVisualStyleBackColor = true;
            this.btSound.Visible = false;
            // 
            // FormMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(521, 162);
            this.Controls.Add(this.btSound);
            this.Controls.Add(this.lbNum);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.btNextMessage);
            this.Controls.Add(this.btBeckMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMessage";
            this.Text = "Сообщения";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
