/*
 * Displays an event log in one of two modes, chosen by the constructor. With a LogEvent, the grid
 * runs in virtual mode: a one-second timer sets the row count to the size of the log, and the grid
 * fetches each cell value from the log entry at that row when it needs it. With a DataTable, the
 * grid is bound through a DataView to an acknowledgement table whose column 1 holds the
 * acknowledgement flag. A button and a cell-edit handler both set that flag to false and accept
 * the table's changes.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace ScadaProj
{
    /// <summary>
    /// Класс журнала событий.
    /// </summary>
    public partial class FormEventLog : Form
    {
        /// <summary>
        /// Конструктор журнала событий.
        /// Записи идут каждую 1 секунду.
        /// </summary>
        /// <param name="logList">Ссылка на логи.</param>
        public FormEventLog(LogEvent logList)
        {
            InitializeComponent();
            // The form keeps the caller's log object rather than a copy, so entries added to it
            // later appear on the next timer tick.
            myLog = logList;
            this.Text = "Журнал";
            // создание и  запуск таймера
            MyTimer.Interval = 1000;
            MyTimer.Tick += new EventHandler(MyTimer_Tick);
            MyTimer.Start();
            // The timer is no component of the form: it stops with it, or it ticks on a disposed grid.
            FormClosed += (s, e) => MyTimer.Stop();
            // Columns are added by hand because nothing is bound in this mode, and their order
            // must match the column indices handled in dataGridViewLog_CellValueNeeded.
            dataGridViewLog.Columns.Add("0", "Дата (ПК)");
            dataGridViewLog.Columns.Add("1", "Время (ПК)");
            dataGridViewLog.Columns.Add("2", "Номер события");
            dataGridViewLog.Columns.Add("3", "Адрес");
            dataGridViewLog.Columns.Add("4", "Сообщение");
            dataGridViewLog.Columns.Add("5", "Код");
            dataGridViewLog.Columns.Add("6", "Дата (устройство)");
            dataGridViewLog.Columns.Add("7", "Время (устройство)");
            dataGridViewLog.Columns[0].Width = 100;
            dataGridViewLog.Columns[1].Width = 100;
            dataGridViewLog.Columns[2].Width = 120;
            dataGridViewLog.Columns[3].Width = 60;
            dataGridViewLog.Columns[4].Width = 410;
            dataGridViewLog.Columns[5].Width = 60;
            dataGridViewLog.Columns[6].Width = 140;
            dataGridViewLog.Columns[7].Width = 140;
            // The designer turns on virtual mode, so the grid stores no values itself and raises
            // this event for each cell it needs to display.
            dataGridViewLog.CellValueNeeded += new DataGridViewCellValueEventHandler(dataGridViewLog_CellValueNeeded);
            btChangeAll.Visible = false; // кнопка квитирования невидна
        }
        /// <summary>
        /// Журнал для панели квитирования
        /// </summary>
        /// <param name="dt">Таблица квитирования для чтения.</param>
        public FormEventLog(DataTable dt)
        {
            InitializeComponent();
            this.Text = "Журнал";
            btChangeAll.Click += new EventHandler(btChangeAll_Click);
            dataGridViewLog.CurrentCellDirtyStateChanged += new EventHandler(dataGridViewLog_CurrentCellDirtyStateChanged);
            // The table is kept alongside the view because the acknowledgement handlers select
            // rows in the table and accept its changes, while the grid shows the view.
            dataTable = dt;
            dataView = new DataView(dt);
            dataGridViewLog.DataSource = dataView;
            // These indices assume the caller's table layout: a device ID first, then the
            // acknowledgement flag, then at least ten more columns, and a table with fewer columns
            // throws here. Only columns 1 and 11 are left editable.
            dataGridViewLog.Columns[0].Visible = false; // невидим ID устройства
            dataGridViewLog.Columns[1].Width = 85; // квитирование
            dataGridViewLog.Columns[2].Width = 100; dataGridViewLog.Columns[2].ReadOnly = true;// дата
            dataGridViewLog.Columns[3].Width = 100; dataGridViewLog.Columns[3].ReadOnly = true;// время 
            dataGridViewLog.Columns[4].Width = 120; dataGridViewLog.Columns[4].ReadOnly = true;// номер
            dataGridViewLog.Columns[5].Width = 60; dataGridViewLog.Columns[5].ReadOnly = true;// адрес
            dataGridViewLog.Columns[6].Width = 410; dataGridViewLog.Columns[6].ReadOnly = true;// сообщение
            dataGridViewLog.Columns[7].Width = 60; dataGridViewLog.Columns[7].ReadOnly = true;// код
            dataGridViewLog.Columns[8].Width = 140; dataGridViewLog.Columns[8].ReadOnly = true;// дата устройства
            dataGridViewLog.Columns[9].Width = 140; dataGridViewLog.Columns[9].ReadOnly = true;// время устройства
            dataGridViewLog.Columns[10].Width = 100; dataGridViewLog.Columns[10].ReadOnly = true;// геоданные
            dataGridViewLog.Columns[11].Width = 400;
        }
        /// <summary>
        /// Снятие квитирования для всех строк.
        /// </summary>
        private void btChangeAll_Click(object sender, EventArgs e)
        {
            // The filter compares the acknowledgement column with the text 'true', and each
            // matching row is given the text 'false'. For example, after one click three
            // acknowledged rows become three rows holding false.
            string searchExpression = "Квитирование = 'true'";
            DataRow[] foundRows;
            foundRows = dataTable.Select(searchExpression);
            for (int i = 0; i < foundRows.Length; i++)
            {
                foundRows[i]["Квитирование"] = "false";
            }
            // AcceptChanges makes the edited values the rows' original values, so the rows no
            // longer count as modified.
            dataTable.AcceptChanges();
        }
        /// <summary>
        /// Снятие квитирования для строки.
        /// </summary>
        private void dataGridViewLog_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // The handler acts only on column 1, and only when the current cell holds a bool, so
            // edits in other columns and a missing current cell are ignored.
            if (dataGridViewLog.CurrentCell == null || dataGridViewLog.CurrentCell.ColumnIndex != 1 || !(dataGridViewLog.CurrentCell.Value is bool)) return;
            // Whether the box was cleared or ticked, both branches leave the cell false and accept
            // the table's changes.
            if ((bool)dataGridViewLog.Rows[dataGridViewLog.CurrentRow.Index].Cells[1].Value == false) // снятие галочки
            {
                dataGridViewLog.Rows[dataGridViewLog.CurrentRow.Index].Cells[1].Value = false;
                dataTable.AcceptChanges();
            }
            else
                if ((bool)dataGridViewLog.Rows[dataGridViewLog.CurrentRow.Index].Cells[1].Value == true)
                {
                    dataGridViewLog.Rows[dataGridViewLog.CurrentRow.Index].Cells[1].Value = false;
                    dataTable.AcceptChanges();
                }
        }
        /// <summary>
        /// Обновление таймера. 
        /// </summary>
        private void MyTimer_Tick(object sender, EventArgs e)
        {
            // Only the row count changes here, and the grid then requests values for new rows
            // through CellValueNeeded. An empty log leaves the current row count as it is.
            if (myLog.Count > 0) dataGridViewLog.RowCount = myLog.Count;
        }
        /// <summary>
        /// Запись строки журнала. 
        /// </summary>
        private void dataGridViewLog_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // e.RowIndex is used directly as the log index, so grid row n shows log entry n; for
            // example, row 5, column 4 shows the message text of entry 5.
            switch (e.ColumnIndex)
            {
                case 0: e.Value = myLog[e.RowIndex].NowDate; break;
                case 1: e.Value = myLog[e.RowIndex].NowTime; break;
                case 2: e.Value = myLog[e.RowIndex].NumEvent; break;
                case 3: e.Value = myLog[e.RowIndex].AdrEvent; break;
                case 4: e.Value = myLog[e.RowIndex].TxtEvent; break;
                case 5: e.Value = myLog[e.RowIndex].CodeEvent; break;
                case 6: e.Value = myLog[e.RowIndex].DateEvent; break;
                case 7: e.Value = myLog[e.RowIndex].TimeEvent; break;
            }
        }
        /// <summary>
        /// Метод инициализации данных формы.
        /// </summary>
        /// <param name="logList">Класс лога.</param>
        private void InitializeLog(LogEvent logList)
        {
            // This local table hides the dataTable field, so building the copy here leaves the
            // field untouched.
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Дата (ПК)");         //0
            dataTable.Columns.Add("Время (ПК)");        //1
            dataTable.Columns.Add("Номер события");     //2
            dataTable.Columns.Add("Адрес");             //3
            dataTable.Columns.Add("Сообщение");         //4
            dataTable.Columns.Add("Код");               //5
            dataTable.Columns.Add("Дата (Устройство)"); //6
            dataTable.Columns.Add("Время (Устройство)");//7

            dataGridViewLog.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dataGridViewLog.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewLog.AutoResizeColumns();
            dataGridViewLog.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

            // Unlike virtual mode, this copies every entry once, so entries added to the log later
            // do not appear in the bound table.
            for (int i = 0; i < logList.Count; i++)
            {
                DataRow dataRow = dataTable.NewRow();
                dataRow["Дата (ПК)"] = logList[i].NowDate;
                dataRow["Время (ПК)"] = logList[i].NowTime;
                dataRow["Номер события"] = logList[i].NumEvent;
                dataRow["Адрес"] = logList[i].AdrEvent;
                dataRow["Сообщение"] = logList[i].TxtEvent;
                dataRow["Код"] = logList[i].CodeEvent;
                dataRow["Дата (Устройство)"] = logList[i].DateEvent;
                dataRow["Время (Устройство)"] = logList[i].TimeEvent;
                dataTable.Rows.Add(dataRow);
            }
            dataGridViewLog.DataSource = dataTable;
            dataGridViewLog.Columns[0].Width = 90;
            dataGridViewLog.Columns[1].Width = 90;
            dataGridViewLog.Columns[2].Width = 120;
            dataGridViewLog.Columns[3].Width = 60;
            dataGridViewLog.Columns[4].Width = 360;
            dataGridViewLog.Columns[5].Width = 80;
            dataGridViewLog.Columns[6].Width = 130;
            dataGridViewLog.Columns[7].Width = 140;
            dataGridViewLog.AllowUserToAddRows = false;
            dataGridViewLog.ReadOnly = true;
        }
    }
}
