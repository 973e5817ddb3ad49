/*
 * Shows a temperature as an orange-red ColorProgressBar with Maximum 150; setting Termo stores the
 * value and passes it straight to the bar, and ToolTipText puts the hover text on the bar.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ScadaProj
{
    /// <summary>
    /// Термометр: полоса температуры 0..150 °C, как полоса газа в UserControlGas.
    /// </summary>
    public class UserControlTermo : UserControl
    {
        private readonly ColorProgressBar pBarTermo = new ColorProgressBar();
        private readonly ToolTip toolTipTermo = new ToolTip();
        private int termo;

        public int Termo
        {
            get { return termo; }
            set
            {
                termo = value;
                pBarTermo.Value = value;
            }
        }

        public string ToolTipText
        {
            set { toolTipTermo.SetToolTip(pBarTermo, value); }
        }

        public UserControlTermo()
        {
            pBarTermo.Maximum = 150;
            pBarTermo.BarColor = Color.OrangeRed;
            // The bar starts one pixel down and is 10 pixels high, so it leaves one spare pixel at
            // the bottom of the 12-pixel control.
            pBarTermo.Location = new Point(0, 1);
            pBarTermo.Size = new Size(111, 10);
            Size = new Size(111, 12);
            Controls.Add(pBarTermo);
        }
    }
}
