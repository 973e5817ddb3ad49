using System.Windows.Forms;

namespace ScadaProj
{
    public partial class FormMain : Form
    {

        public FormMain()
        {
            // Creates every control field; until this call they are all null.
            InitializeComponent();
        }
    }
}
