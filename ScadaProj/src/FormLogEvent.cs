/*
 * Shows the shared event log table held by MessageService in a grid and lets the operator lock
 * acknowledgement cells, reset every acknowledged row, clear the log after a confirmation prompt,
 * or export it to a semicolon-separated file. The grid is bound straight to
 * MessageService.dataTable, so edits and clears act on that shared table, and the save path reads
 * the same table row by row in column order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ScadaProj
{
    public partial class FormLogEvent : Form
    {
        public FormLogEvent()
        {
            InitializeComponent();

            btClearTable.Click += BtClearTable_Click;
            btChangeAll.Click += BtChangeAll_Click;

            // CurrentCellDirtyStateChanged fires as soon as a cell is edited, before the edit is
            // committed, and the handler looks only at column 1 of the current row whichever cell
            // was touched.
            dGrLog.CurrentCellDirtyStateChanged += DGrLog_CellValueChanged;
            btSave.Click += BtSave_Click;

            dGrLog.DataSource = MessageService.dataTable;
            // The column indexes assume the bound table has at least seven columns; column 0 is
            // hidden, and columns 1 and 6 are left editable while 2 to 5 are locked.
            dGrLog.Columns[0].Visible = false;
            dGrLog.Columns[1].Width = 85;
            dGrLog.Columns[2].Width = 80;
            dGrLog.Columns[2].ReadOnly = true;
            dGrLog.Columns[3].Width = 60;
            dGrLog.Columns[3].ReadOnly = true;
            dGrLog.Columns[4].Width = 410;
            dGrLog.Columns[4].ReadOnly = true;
            dGrLog.Columns[5].Width = 100;
            dGrLog.Columns[5].ReadOnly = true;
            dGrLog.Columns[6].Width = 400;
            
        }

        private void BtSave_Click(object sender, EventArgs e)
        {
            // A missing or empty table only shows a message, and no file dialog opens.
            if (MessageService.dataTable == null || MessageService.dataTable.Rows.Count == 0)
            {
                MessageService.ShowMessage("Нет данных для сохранения");
                return;
            }

            SaveFileDialog svFile = new SaveFileDialog();
            svFile.Filter = "Журнал|*.csv";

            if (svFile.ShowDialog() == DialogResult.OK)
            {
                string path = svFile.FileName;
                WriteFileTableLog(path);
            }
        }

        /// <summary>
        /// Событие, возникающие при изменении состояния ячеек
        /// </summary>
        private void DGrLog_CellValueChanged(object sender, EventArgs e)
        {
            // Both branches write false into column 1 of the current row and make that cell
            // read-only, so the result does not depend on the value read.
            if (!(bool)dGrLog.Rows[dGrLog.CurrentRow.Index].Cells[1].Value)
            {
                dGrLog.Rows[dGrLog.CurrentRow.Index].Cells[1].Value = false;
                dGrLog.Rows[dGrLog.CurrentRow.Index].Cells[1].ReadOnly = true;
            }
            else if ((bool)dGrLog.Rows[dGrLog.CurrentRow.Index].Cells[1].Value)
            {
                dGrLog.Rows[dGrLog.CurrentRow.Index].Cells[1].Value = false;
                dGrLog.Rows[dGrLog.CurrentRow.Index].Cells[1].ReadOnly = true;
            }
        }

        /// <summary>
        /// Событие, возникающие при нажатии на кнопку "Квитировать все сообщении
        /// </summary>
        private void BtChangeAll_Click(object sender, EventArgs e)
        {
            // The filter uses DataTable.Select expression syntax, so the quoted column name must
            // match the table's column name exactly.
            string filter = "Квитирование = 'true'";
            DataRow[] founded = MessageService.dataTable.Select(filter);

            for (int i = 0; i < founded.Length; i++)
            {
                founded[i]["Квитирование"] = "false";
            }
        }

        /// <summary>
        /// Событие при нажатии на кнопку "Очистить журнал"
        /// </summary>
        private void BtClearTable_Click(object sender, EventArgs e)
        {
            if (DialogResult.Yes == MessageBox.Show("Вы действительно желаете удалить все записи?", "Очистка журнала", MessageBoxButtons.YesNo))
            {
                MessageService.ClearTable();
                // Rebinding points the grid at whatever table MessageService.dataTable refers to
                // after ClearTable.
                dGrLog.DataSource = MessageService.dataTable;
            }
        }

        private void WriteFileTableLog(string path)
        {
            char separator = ';';
            List<string> lst = new List<string>();
            for (int i = 0; i < MessageService.dataTable.Columns.Count; i++)
            {
                lst.Add(MessageService.dataTable.Columns[i].ColumnName);
            }
            string[] firstStringCSV = lst.ToArray();

            string line = "";
            // The extension is appended only when ".csv" appears nowhere in the path: "log"
            // becomes "log.csv", while "log.csv" stays unchanged.
            if (path.IndexOf(".csv") == -1) path += ".csv";
            try
            {
                // FileMode.Create truncates an existing file, and code page 1251 is the Windows
                // Cyrillic encoding, so non-Latin text in the log is written in that single-byte
                // form.
                using (TextWriter writer = new StreamWriter(
                    new FileStream(path, FileMode.Create, FileAccess.Write),
                    Encoding.GetEncoding(1251)))
                {
                    // The first line is a title padded with 140 spaces, placed before the header
                    // row.
                    writer.WriteLine("Журнал БСУ-КЕ" + new string(' ', 140));
                    // Each name is quoted and followed by ';' and the last separator is trimmed:
                    // columns A and B give "A";"B".
                    Array.ForEach(firstStringCSV, obj => line += string.Format("\"{0}\"{1}", obj, separator));
                    writer.WriteLine(line.TrimEnd(separator));
                    for (int i = 0; i < MessageService.dataTable.Rows.Count; i++)
                    {
                        line = "";
                        // ItemArray follows the same column order as the header; DBNull values
                        // format as an empty string, giving "" in that field.
                        Array.ForEach(MessageService.dataTable.Rows[i].ItemArray, obj => line += string.Format("\"{0}\"{1}", obj, separator));
                        writer.WriteLine(line.TrimEnd(separator));
                    }
                }
                MessageService.ShowMessage("Журнал сохранен");
            }
            catch (Exception ex)
            {
                // Any write failure is reported with the exception text and not rethrown, and no
                // success message is shown.
                MessageService.ShowExclamation("Не удалось сохранить файл. " + ex.Message);
            }
        }
    }
}
