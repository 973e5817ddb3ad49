/*
 * A WinForms control that fills a bar in BarColor, with width proportional to Value/Maximum, and
 * draws a gray border. Value is clamped to 0..Maximum, and every change repaints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ScadaProj
{
    /// <summary>
    /// Полоса заполнения заданного цвета. Value is kept within 0..Maximum.
    /// </summary>
    public class ColorProgressBar : Control
    {
        private int value;
        private int maximum = 100;
        private Color barColor = Color.Green;

        public ColorProgressBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.Gainsboro;
        }

        public int Value
        {
            get { return value; }
            set { this.value = Math.Max(0, Math.Min(maximum, value)); Invalidate(); }
        }

        public int Maximum
        {
            get { return maximum; }
            // Maximum is kept at least 1, so OnPaint never divides by zero. Reassigning Value
            // re-clamps it: Value 80 with Maximum set to 50 becomes 50.
            set { maximum = Math.Max(1, value); Value = this.value; }
        }

        public int Step { get; set; } = 1;

        public Color BarColor
        {
            get { return barColor; }
            set { barColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Multiplying before dividing keeps integer precision: Width 200, value 30, maximum
            // 100 gives 60 pixels.
            int width = Width * value / maximum;
            using (SolidBrush brush = new SolidBrush(barColor))
                e.Graphics.FillRectangle(brush, 0, 0, width, Height);
            // Width-1 and Height-1 keep the border inside the client area.
            e.Graphics.DrawRectangle(Pens.DimGray, 0, 0, Width - 1, Height - 1);
        }
    }
}
