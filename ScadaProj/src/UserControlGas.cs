/*
 * Shows a gas reading as three bars placed side by side, blue up to the first alert level, red
 * between the two alert levels and dark red above the second. Setting Gas splits the reading
 * across the bars, and Alert1 and Alert2 resize the bar maxima. Alert2 computes its bar's range
 * from the current alert1, so set Alert1 before Alert2.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ScadaProj
{
    public class UserControlGas : System.Windows.Forms.UserControl
    {
        int gas;
        /// <summary>
        /// Defaults give the blue and red bars a range of 50 each, matching the maxima set in the
        /// constructor.
        /// </summary>
        int alert1=50;
        int alert2 = 100;

        private ColorProgressBar pBarGasNormal;
        private ColorProgressBar pBarGasAlert1;
        private ColorProgressBar pBarGasAlert2;
        ToolTip toolTipNormal = new ToolTip();
        ToolTip toolTipAlert1 = new ToolTip();
        ToolTip toolTipAlert2 = new ToolTip();

        public int Gas
        {
            get
            {
                return gas;
            }
            set
            {
                gas = value;
                // A reading at or below alert1 fills only the blue bar. For example, with alert1
                // 50 and alert2 100, a reading of 30 gives 30, 0, 0.
                if (alert1 >= gas)
                { 
                    pBarGasNormal.Value = gas;
                    pBarGasAlert1.Value = 0;
                    pBarGasAlert2.Value = 0;
                }
                else if (alert1<gas && gas <= alert2)
                {
                    // The blue bar is held full and the red bar takes the excess. For example, a
                    // reading of 70 gives 50, 20, 0.
                    pBarGasNormal.Value = alert1;
                    // checked makes an overflowing difference throw OverflowException rather than
                    // wrap around.
                    pBarGasAlert1.Value = checked(gas - alert1);
                    pBarGasAlert2.Value = 0;
                }
                else if (gas > alert2)
                {
                    // Both lower bars are held full and the dark red bar takes the rest. For
                    // example, a reading of 130 gives 50, 50, 30.
                    pBarGasNormal.Value = alert1;
                    pBarGasAlert1.Value = checked(alert2 - alert1);
                    pBarGasAlert2.Value = checked(gas - alert2);
                }
            }
        }

        public int Alert1
        {
            get
            {
                return alert1;
            }
            set
            {
                alert1 = value;
                // Only the blue bar's maximum follows here, and the red bar's range keeps its old
                // width until Alert2 is set again.
                pBarGasNormal.Maximum = alert1;
            }
        }

        public int Alert2
        {
            get
            {
                return alert2;
            }
            set
            {
                alert2 = value;
                // The dark red bar keeps its maximum of 50 from the constructor.
                pBarGasAlert1.Maximum = checked(alert2 - alert1);
            }
        }

        /// <summary>
        /// Write-only, and it gives the same text to every bar, each through its own ToolTip.
        /// </summary>
        public string ToolTipText
        {
            set
            {
                toolTipNormal.SetToolTip(pBarGasNormal, value);
                toolTipAlert1.SetToolTip(pBarGasAlert1, value);
                toolTipAlert2.SetToolTip(pBarGasAlert2, value);

            }
        }
        public UserControlGas()
        {
            InitializeComponent();

            pBarGasNormal = new ColorProgressBar();
            pBarGasAlert1 = new ColorProgressBar();
            pBarGasAlert2 = new ColorProgressBar();
            // Three 37-pixel bars at x 0, 37 and 74 fill the control's 111-pixel width.
            pBarGasNormal.Size = new System.Drawing.Size(37, 10);
            pBarGasAlert1.Size = new System.Drawing.Size(37, 10);
            pBarGasAlert2.Size = new System.Drawing.Size(37, 10);
            pBarGasNormal.Step = 1;
            pBarGasAlert1.Step = 1;
            pBarGasAlert2.Step = 1;
            pBarGasNormal.Maximum = 50;
            pBarGasAlert1.Maximum = 50;
            pBarGasAlert2.Maximum = 50;
            pBarGasNormal.BarColor = Color.Blue;
            pBarGasAlert1.BarColor = Color.Red;
            pBarGasAlert2.BarColor = Color.DarkRed;

            Controls.Add(pBarGasNormal);
            pBarGasNormal.Location = new System.Drawing.Point(0, 1);
            Controls.Add(pBarGasAlert1);
            pBarGasAlert1.Location = new System.Drawing.Point(37, 1);
            Controls.Add(pBarGasAlert2);
            pBarGasAlert2.Location = new System.Drawing.Point(74, 1);
        }

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless something assigns it, so the check skips disposal in
            // that case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UserControlGas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UserControlGas";
            this.Size = new System.Drawing.Size(111, 12);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
    }
}
