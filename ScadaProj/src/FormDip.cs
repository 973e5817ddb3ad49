/*
 * Shows a read-only, two-column table that describes the DIP switches of one device type. The
 * constructor first builds the designer controls. InitializeData then picks a pair of text arrays
 * from the designer part for the given device, sets the window size and title, and loads one row
 * per switch into a grid bound to a new DataTable.
 */
using System.Windows.Forms;
using System.Data;

namespace ScadaProj
{
    /// <summary>
    /// Описание переключателей DipSwitch.
    /// </summary>
    public partial class FormDip : Form
    {
        /// <summary>
        /// Конструктор описания переключателей.
        /// </summary>
        /// <param name="myDev">Устройство для просмотра переключателей.</param>
        public FormDip(TypeDev myDev)
        {
            // InitializeComponent must run first, because InitializeData configures
            // dataGridViewDip, which is created there.
            InitializeComponent();
            InitializeData(myDev);
        }
        /// <summary>
        /// Метод инициализации данных формы.
        /// </summary>
        /// <param name="myDev">Устройство для просмотра переключателей.</param>
        private void InitializeData(TypeDev myDev)
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Переключатель");         //0
            dataTable.Columns.Add("Положение - значение");  //1

            dataGridViewDip.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dataGridViewDip.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewDip.AutoResizeColumns();
            dataGridViewDip.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

            // Device types that no case below handles keep these one-element defaults, so the grid
            // then shows a single row of empty text.
            string[] subText1 = { "" };
            string[] subText2 = { "" };
                
            // Each branch assigns a name array and a value array of equal length (8, 8, 2 or 12
            // entries) and gives the form its own height for that list.
            switch (myDev)
            {
                case TypeDev.bsHl:
                case TypeDev.bsLl:
                    this.Width = 355; 
                    this.Height = 510;
                    this.Text = "Описание DIPswith для БС-01.";
                    subText1 = stBs1;
                    subText2 = stBs2;
                    break;

                case TypeDev.pd_e:
                    this.Width = 355; 
                    this.Height = 460;
                    this.Text = "Описание DIPswith для ПД-Е.";
                    subText1 = stPd_e1;
                    subText2 = stPd_e2;
                    break;

                case TypeDev.bur:
                case TypeDev.brv:
                    this.Width = 355; 
                    this.Height = 170;
                    this.Text = "Описание DIPswith для БРВ и БУР.";
                    subText1 = stBrvBur1;
                    subText2 = stBrvBur2;
                    break;

                case TypeDev.ch:
                case TypeDev.co:
                case TypeDev.bsu_e:
                    this.Width = 355; 
                    this.Height = 420;
                    this.Text = "Описание DIPswith для СЗ-Е, БСУ-Е.";
                    subText1 = stSzBsu1;
                    subText2 = stSzBsu2;
                    break;
            }
            // The loop runs over the name array and reads the value array at the same index, so
            // both arrays in a pair must have the same length.
            for (int i = 0; i < subText1.Length; i++)
            {
                DataRow dataRow = dataTable.NewRow();
                dataRow["Переключатель"] = subText1[i];
                dataRow["Положение - значение"] = subText2[i];
                dataTable.Rows.Add(dataRow);
            }

            // Column widths are set after binding, because the grid generates its columns from the
            // DataTable when DataSource is assigned.
            dataGridViewDip.DataSource = dataTable;
            dataGridViewDip.Columns[0].Width = 140; 
            dataGridViewDip.Columns[1].Width = 160;
            dataGridViewDip.AllowUserToAddRows = false;
            dataGridViewDip.ReadOnly = true;
        }
    }
}
