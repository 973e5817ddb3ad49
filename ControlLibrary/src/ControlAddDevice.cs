/*
 * Hosts one device-specific child control inside panel1 and passes address reads, packet decoding
 * and reply building on to it. The two-argument constructor picks the child by a TypeDev value and
 * sets it up. Adr, DecodeData and GetData then repeat the same type checks to reach that same
 * child. A Paint handler draws a black frame around the control. ArrayTools supplies the Fill
 * extension that sets the starting contents of the read buffer.
 */
using System;
using System.Windows;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using ClassTestApp;
namespace ControlLibrary
{
    public partial class ControlAddDevice : UserControl,IControlAddDevice
    {
        protected byte adr = 0;
        protected int errorCrc = 0;
        protected int countSlave = 0;
        protected byte newAdr = 0;
        /// <summary>
        /// A 100-byte buffer with every element set to 1 by the Fill extension below.
        /// </summary>
        protected Byte[] read = new Byte[100].Fill<byte>(1);
        private TypeDev type;
        private int sizeX = 0;
        private int sizeY = 0;
        protected Form helpForm; // Вторая форма
        protected ToolTip help = new ToolTip();
        protected ToolTip toolCrc = new ToolTip();
        protected ToolTip toolData = new ToolTip();
        protected ToolTip toolStatus = new ToolTip();
        readonly Pen pen = new Pen(Color.Black, 2);
        private ControlBSU_KE controlBSU_KE;
        private ControlSZ controlSZ;
        private ControlBRV8 controlBRV8;
        private ControlBUR controlBUR;
        public virtual byte Adr
        {
           
            get
            {
                // The value comes from the active child's Adr, not from the adr field, so it
                // follows any change made inside the child; a type that matches no branch yields
                // 0.
                byte adr = 0;
                if (type == TypeDev.bsu_ke) { adr = controlBSU_KE.Adr; }

                else if ((type == TypeDev.ch) || (type == TypeDev.co) || (type == TypeDev.pd_e) || (type == TypeDev.bsHl) || (type == TypeDev.bsLl) || (type == TypeDev.bsu_e))
                { adr = controlSZ.Adr; }
                else if (type == TypeDev.bur)
                { adr = controlBUR.Adr; }

                else if (type == TypeDev.brv)
                { adr = controlBRV8.Adr; }
               
               return adr;
            }
            // Any value assigned to Adr is thrown away.
            set { }
        }
        public ControlAddDevice() { }
        /// <summary>
        /// Only this constructor builds a child control and hooks the border painting; the
        /// parameterless one does neither.
        /// </summary>
        public ControlAddDevice(byte adr, TypeDev type)
        {
            InitializeComponent();
            this.adr = adr;
            this.type = type;
            if (type == TypeDev.bsu_ke)
            {
                
                controlBSU_KE = new ControlBSU_KE();
                controlBSU_KE.Location = new System.Drawing.Point(0, 0);
                sizeX = controlBSU_KE.Size.Width;
                sizeY = controlBSU_KE.Size.Height;
                // panel1 takes the child's size so the child, placed at (0, 0), fills it exactly;
                // the control's own size stays as set in InitializeComponent.
                panel1.Size = new System.Drawing.Size(sizeX, sizeY); 
                panel1.Controls.Add(controlBSU_KE);
                controlBSU_KE.Adr = adr;
              
            }
            else if ((type == TypeDev.ch) || (type == TypeDev.co) || (type == TypeDev.pd_e) || (type == TypeDev.bsHl) || (type == TypeDev.bsLl) || (type == TypeDev.bsu_e))
            {
                controlSZ = new ControlSZ();
                controlSZ.Location = new System.Drawing.Point(0, 0);
                sizeX = controlSZ.Size.Width;
                sizeY = controlSZ.Size.Height;
                panel1.Size = new System.Drawing.Size(sizeX, sizeY);
                panel1.Controls.Add(controlSZ);
                controlSZ.Adr = adr;
                // ch, co, pd_e, bsHl, bsLl and bsu_e all share ControlSZ, so it is also given the
                // type to tell these six apart.
                controlSZ.Type = type;

            }
            else if (type == TypeDev.bur)
            {
                controlBUR = new ControlBUR();
                controlBUR.Location = new System.Drawing.Point(0, 0);
                sizeX = controlBUR.Size.Width;
                sizeY = controlBUR.Size.Height;
                panel1.Size = new System.Drawing.Size(sizeX, sizeY);
                panel1.Controls.Add(controlBUR);
                controlBUR.Adr = adr;

            }
            else if (type == TypeDev.brv)
            {
                controlBRV8 = new ControlBRV8();
                controlBRV8.Location = new System.Drawing.Point(0, 0);
                sizeX = controlBRV8.Size.Width;
                sizeY = controlBRV8.Size.Height;
                panel1.Size = new System.Drawing.Size(sizeX, sizeY);
                panel1.Controls.Add(controlBRV8);
                controlBRV8.Adr = adr;

            }
            // Subscribed once per instance here, so the border is drawn on every repaint of this
            // control.
            this.Paint += new PaintEventHandler(ControlAddDevice_Paint);
        }

        private void ControlAddDevice_Paint(object sender,PaintEventArgs e)
        {
            DrawBorder(e.Graphics);
        }
         private void DrawBorder(Graphics g)
        {
         
            // One pixel is taken off the width and height so the right and bottom edges fall
            // inside the client area; for a 322×269 client area the frame spans 321×268.
            g.DrawRectangle(pen, ClientRectangle.X, ClientRectangle.X, ClientRectangle.Width - 1, ClientRectangle.Height - 1);
        }

        /// <summary>
        /// Разборка принятого пакета.
        /// </summary>
        public virtual void DecodeData(Byte[] data)
        {
            // The packet goes only to the child chosen at construction; when the type matched no
            // branch, nothing happens.
            if (type == TypeDev.bsu_ke)
            {
                controlBSU_KE.DecodeData(data);
            }
            else if ((type == TypeDev.ch) || (type == TypeDev.co) || (type == TypeDev.pd_e) || (type == TypeDev.bsHl) || (type == TypeDev.bsLl) || (type == TypeDev.bsu_e))
            {
                controlSZ.DecodeData(data);
            }
            else if (type == TypeDev.bur)
            {
                controlBUR.DecodeData(data);
            }
            else if (type == TypeDev.brv)
            {
                controlBRV8.DecodeData(data);
            }
        }


        /// <summary>
        /// Формирование ответного пакета
        /// </summary>
        public virtual List<Byte[]> GetData()
        {
            // Starts as an empty list so that a type with no child still returns a non-null, empty
            // result; otherwise it is replaced by the child's own list.
            List<byte[]> data = new List<byte[]>();
            if (type == TypeDev.bsu_ke)
            {
                data = controlBSU_KE.GetData();
            }
            else if ((type == TypeDev.ch) || (type == TypeDev.co) || (type == TypeDev.pd_e) || (type == TypeDev.bsHl) || (type == TypeDev.bsLl) || (type == TypeDev.bsu_e))
            {
                data = controlSZ.GetData();
            }
            else if (type == TypeDev.bur)
            {
                data = controlBUR.GetData();
            }
            else if (type == TypeDev.brv)
            {
                data = controlBRV8.GetData();
            }
            return data;
         
        }
    }



    static class ArrayTools
{
    /// <summary>
    /// Заполняет весь массив заданным значением
    /// </summary>
    /// <typeparam name="T">Тип элементов массива</typeparam>
    /// <param name="FillVal">Заполняющее значение</param>
    /// <returns>Этот массив</returns>
    public static T[] Fill<T>(this T[] a, T FillVal)
    {
        // Writes into the given array in place and returns that same instance, which lets a field
        // initializer create and fill an array in one expression.
        for (int i = 0; i < a.Length; i++)
            a[i] = FillVal;
        return a;
    }
}
}
