/*
 * Wraps one of four device-specific editor controls in a bordered panel, choosing it by device
 * type at construction. The two-argument constructor creates the matching child control, shrinks
 * or grows panel1 to the child's size and passes it the address. Afterwards Adr, DecodeData and
 * GetData repeat the same type tests and forward to that child. For a type that matches no branch,
 * every child stays null, so Adr returns 0, DecodeData does nothing and GetData returns an empty
 * list.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
namespace ScadaProj
{
    internal static class ArrayTools
    {
        /// <summary>
        /// Writes FillVal into every element in place and returns the same array, so the call can
        /// be chained directly after a new-array expression.
        /// </summary>
        public static T[] Fill<T>(this T[] a, T FillVal)
        {
            for (int i = 0; i < a.Length; i++)
            {
                a[i] = FillVal;
            }
            return a;
        }
    }
    public class ControlAddDevice : UserControl,IControlAddDevice
    {
        protected int errorCrc = 0;
        /// <summary>
        /// Starts as 100 bytes, each set to 1.
        /// </summary>
        protected byte[] read = new byte[100].Fill((byte)1);
        protected byte adr;
        protected int countSlave = 0;
        protected byte newAdr = 0;
        private TypeDev type;
        private int sizeX = 0;
        private int sizeY = 0;
        /// <summary>
        /// Reads the address back from whichever child the stored type selects, falling back to 0
        /// when no branch matches.
        /// </summary>
        public virtual byte Adr
        {
            get
            {
                byte address = 0;
                if (type == TypeDev.bsu_ke)
                {
                    address = this.controlBSU_KE.Adr;
                }
                else if (type == TypeDev.ch | type == TypeDev.co | type == TypeDev.chLoRa |
                    type == TypeDev.coLoRa | type == TypeDev.pd_e | type == TypeDev.pdeLoRa |
                    type == TypeDev.bsHl | type == TypeDev.bsLl | type == TypeDev.bsu_e |
                    type == TypeDev.chAnalize | type == TypeDev.coAnalize)
                {
                    // All eleven of these types share one ControlSZ, which is told the exact type
                    // when it is created.
                    address = this.controlSZ.Adr;
                }
                else if (type == TypeDev.bur)
                {
                    address = this.controlBUR.Adr;
                }
                else if (type == TypeDev.brv)
                {
                    address = this.controlBRV8.Adr;
                }
                return address;
            }
            // The setter discards its value, so the address can only be set through the
            // constructor.
            set { }
        }
        protected Form helpForm;
        protected ToolTip help = new ToolTip();
        protected ToolTip toolCrc = new ToolTip();
        protected ToolTip toolData = new ToolTip();
        protected ToolTip toolStatus = new ToolTip();
        private ControlBSU_KE controlBSU_KE;
        private ControlSZ controlSZ;
        private ControlBRV8 controlBRV8;
        private ControlBUR controlBUR;
        public ControlAddDevice()
        {
        }
        /// <summary>
        /// InitializeComponent must run first because it creates panel1, which every branch below
        /// resizes and fills. The outer control keeps its designer size of 322 by 269 whatever the
        /// child's size is.
        /// </summary>
        public ControlAddDevice(byte adr, TypeDev type)
        {
            this.InitializeComponent();
            this.adr = adr;
            this.type = type;
            if (type == TypeDev.bsu_ke)
            {
                this.controlBSU_KE = new ControlBSU_KE();
                this.controlBSU_KE.Location = new Point(0, 0);
                this.sizeX = this.controlBSU_KE.Size.Width;
                this.sizeY = this.controlBSU_KE.Size.Height;
                // The panel takes the child's own dimensions so the child, placed at 0,0, fits it
                // exactly.
                this.panel1.Size = new Size(sizeX, sizeY);
                this.panel1.Controls.Add(this.controlBSU_KE);
                this.controlBSU_KE.Adr = adr;
            }
            else if (type == TypeDev.ch | type == TypeDev.co | type == TypeDev.chLoRa |
                    type == TypeDev.coLoRa | type == TypeDev.pd_e | type == TypeDev.pdeLoRa |
                    type == TypeDev.bsHl | type == TypeDev.bsLl | type == TypeDev.bsu_e |
                    type == TypeDev.chAnalize | type == TypeDev.coAnalize)
            {
                this.controlSZ = new ControlSZ(type);
                this.controlSZ.Location = new Point(0, 0);
                this.sizeX = this.controlSZ.Size.Width;
                this.sizeY = this.controlSZ.Size.Height;
                this.panel1.Size = new Size(sizeX, sizeY);
                this.panel1.Controls.Add(this.controlSZ);
                this.controlSZ.Adr = adr;
                // ControlSZ receives the type twice, once through its constructor and once through
                // this property.
                this.controlSZ.Type = type;
            }
            else if (type == TypeDev.bur)
            {
                this.controlBUR = new ControlBUR();
                this.controlBUR.Location = new Point(0, 0);
                this.sizeX = this.controlBUR.Size.Width;
                this.sizeY = this.controlBUR.Size.Height;
                this.panel1.Size = new Size(sizeX, sizeY);
                this.panel1.Controls.Add(this.controlBUR);
                this.controlBUR.Adr = adr;
            }
            else if (type == TypeDev.brv)
            {
                this.controlBRV8 = new ControlBRV8();
                this.controlBRV8.Location = new Point(0, 0);
                this.sizeX = this.controlBRV8.Size.Width;
                this.sizeY = this.controlBRV8.Size.Height;
                this.panel1.Size = new Size(sizeX, sizeY);
                this.panel1.Controls.Add(this.controlBRV8);
                this.controlBRV8.Adr = adr;
            }
            // The border handler is attached only here, so an instance made with the parameterless
            // constructor draws no border and has no panel1.
            Paint += ControlAddDevice_Paint;
        }
        readonly private Pen pen = new Pen(Color.Black, 2);
        private void ControlAddDevice_Paint(object sender, PaintEventArgs e)
        {
            this.DrawBorder(e.Graphics);
        }

        private void DrawBorder(Graphics g)
        {
            // Subtracting 1 keeps the right and bottom edges inside the client area; for a width
            // of 322 the rectangle ends at x = 321.
            g.DrawRectangle(this.pen, this.ClientRectangle.X, this.ClientRectangle.X,
                this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
        }
        
        /// <summary>
        /// Forwards the raw bytes unchanged to the active child, which does the decoding; an
        /// unmatched type ignores the data.
        /// </summary>
        public virtual void DecodeData(Byte[] data)
        {
            if (type == TypeDev.bsu_ke)
            {
                this.controlBSU_KE.DecodeData(data);
            }
            else if (type == TypeDev.ch | type == TypeDev.co | type == TypeDev.chLoRa |
                    type == TypeDev.coLoRa | type == TypeDev.pd_e | type == TypeDev.pdeLoRa |
                    type == TypeDev.bsHl | type == TypeDev.bsLl | type == TypeDev.bsu_e |
                    type == TypeDev.chAnalize | type == TypeDev.coAnalize)
            {
                this.controlSZ.DecodeData(data);
                
            }
            else if (type == TypeDev.bur)
            {
                this.controlBUR.DecodeData(data);

            }
            else if (type == TypeDev.brv)
            {
                this.controlBRV8.DecodeData(data);

            }
        }
        public virtual List<Byte[]> GetData()
        {
            // This empty list is returned only when no branch matches; otherwise it is replaced by
            // the child's own list rather than added to.
            List<Byte[]> settings = new List<Byte[]>();
            if (type == TypeDev.bsu_ke)
            {
                settings = this.controlBSU_KE.GetData();
            }
            else if (type == TypeDev.ch | type == TypeDev.co | type == TypeDev.chLoRa |
                    type == TypeDev.coLoRa | type == TypeDev.pd_e | type == TypeDev.pdeLoRa |
                    type == TypeDev.bsHl | type == TypeDev.bsLl | type == TypeDev.bsu_e |
                    type == TypeDev.chAnalize | type == TypeDev.coAnalize)
            {
                
                settings = this.controlSZ.GetData();
            }
            else if (type == TypeDev.bur)
            {
                settings = this.controlBUR.GetData();
            }
            else if (type == TypeDev.brv)
            {
                settings = this.controlBRV8.GetData();

            }
            return settings;
        }
        /// <summary>
        /// Only the components container is disposed here; base.Dispose handles the control itself
        /// and the controls it contains.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds panel1 at 1,1 inside the control. ResumeLayout(false) restores layout without
        /// forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // panel1
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(322, 269);
            this.panel1.TabIndex = 0;
            // ControlAddDevice
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "ControlAddDevice";
            this.Size = new System.Drawing.Size(322, 269);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Nothing shown here assigns this field, so the check in Dispose finds it null and skips
        /// it.
        /// </summary>
        private IContainer components = null;
        private System.Windows.Forms.Panel panel1;

    }


}
