/*
 * Shows an event-log DataTable in a virtual-mode grid, with a slide-out search panel, CSV export,
 * a bulk flag reset and hooks that let a SCADA editor select, move and track the control.
 * UpdateControl and Log_NewEventMessage both post to the SynchronizationContext captured in the
 * constructor, so callers on other threads still reach the grid on the UI thread. UpdateControl
 * copies name, location, size and type from a ScadaLogEvent, binds its LogList through the Dt
 * setter and subscribes to NewEventMessage, which rebinds only when the log hands out a new table.
 * UpdateData writes position and name back to that same log object.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO;
using System.Text;
namespace ScadaProj
{
    public partial class UserControlLog : UserControl, IUserControl
    {
        #region Деклорация переменных
        /// <summary>
        /// Raised from clicks on the control or the grid; the blue selection border is drawn only
        /// when this event has a subscriber.
        /// </summary>
        public event EventHandler ClickControl;
        /// <summary>
        /// Forwarded from both the control and the grid, always with this control as sender.
        /// </summary>
        public event MouseEventHandler MouseMoveControl;

        public event PreviewKeyDownEventHandler UserPreviewKeyDown;

        private Guid idDev;
        private TypeObjScada dev;
        private bool lightView = false;  //Выделение графического объекта в SCADA.
        /// <summary>
        /// The view currently bound to the grid; the Dt setter compares its Table with the new
        /// value to decide whether to rebind and re-layout the columns.
        /// </summary>
        private DataView dataView;

        /// <summary>
        /// Border pen used by DrawBorder: blue after a click, transparent again after Leave, so the
        /// selection mark is switched by swapping this field and repainting.
        /// </summary>
        private System.Drawing.Pen pen = new Pen(Color.Transparent, 2);
        /// <summary>
        /// Binding and column layout happen for each new table with at least 13 columns; the same
        /// table given again keeps the grid's view. The indices 0 to 12 assume that column order.
        /// </summary>
        public DataTable Dt { get { return dt; } set { dt = value; if (dt != null && dt.Columns.Count > 12 && (dataView == null || dataView.Table != dt)) { dataView = new DataView(dt); dataGridViewLog.DataSource = dataView; dataGridViewLog.Columns[0].Visible = false; dataGridViewLog.Columns[1].Width = 85; dataGridViewLog.Columns[2].Width = 100; dataGridViewLog.Columns[2].ReadOnly = true; dataGridViewLog.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.None; dataGridViewLog.Columns[3].Width = 100; dataGridViewLog.Columns[3].ReadOnly = true; dataGridViewLog.Columns[4].Width = 120; dataGridViewLog.Columns[4].ReadOnly = true; dataGridViewLog.Columns[5].Width = 60; dataGridViewLog.Columns[5].ReadOnly = true; dataGridViewLog.Columns[6].Width = 410; dataGridViewLog.Columns[6].ReadOnly = true; dataGridViewLog.Columns[7].Width = 120; dataGridViewLog.Columns[7].ReadOnly = true; dataGridViewLog.Columns[8].Width = 60; dataGridViewLog.Columns[8].ReadOnly = true; dataGridViewLog.Columns[9].Width = 140; dataGridViewLog.Columns[9].ReadOnly = true; dataGridViewLog.Columns[10].Width = 140; dataGridViewLog.Columns[10].ReadOnly = true; dataGridViewLog.Columns[11].Width = 100; dataGridViewLog.Columns[11].ReadOnly = true; dataGridViewLog.Columns[12].Width = 400; } } }

        private void Dt_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            CreateDtRevers2();
        }

        /// <summary>
        /// Replaced by any value given to Dt, even a null or narrow table that the setter does not
        /// bind.
        /// </summary>
        private DataTable dt = new DataTable();
        private DataTable dtRevers = new DataTable();
        /// <summary>
        /// Set only inside UpdateControl's posted callback; UpdateData dereferences it, so it needs
        /// UpdateControl to have run first.
        /// </summary>
        public ScadaLogEvent MyLog { get; private set; }
        /// <summary>
        /// Declares a new property that hides Control.Name, so the assignments in
        /// InitializeComponent and UpdateControl store here, not in the base control's Name.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// When true, arrow keys no longer move the control and UpdateData is not called from
        /// KeyDown.
        /// </summary>
        public bool BlockLocation { get { return blockLocation; } set { blockLocation = value; } }
        public TypeObjScada Dev { get { return dev; } set { dev = value; } }
        public Point LocationDev { get { return this.Location; } set { this.Location = value; } }
        /// <summary>
        /// Recomputes the panel bounds from the new size: for 800x300 with sizeMin height 18,
        /// sizeMin becomes 798x18, sizeMax 798x78, the panel collapses to 798x18 and sits at y =
        /// 300 - 18 = 282.
        /// </summary>
        public Size SizeDev { get { return this.Size; } set { this.Size = value; sizeMin = new Size(this.Size.Width - 2, sizeMin.Height); sizeMax = new Size(this.Size.Width - 2, sizeMin.Height + 60); btSize.Size = new Size(sizeMin.Width, btSize.Size.Height); pnFind.Size = new Size(sizeMin.Width, btSize.Size.Height); pnFind.Location = new Point(1, this.Size.Height - sizeMin.Height); } }
        public Guid IdDev { get { return idDev; } set { idDev = value; } }
        public bool LightView { get { return lightView; } set { lightView = value; } }

        private bool blockLocation = false;

        /// <summary>
        /// Drives the search panel slide; each tick moves it 10 px, and BtSize_Click only starts
        /// it.
        /// </summary>
        private System.Windows.Forms.Timer myTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Direction of the next re-sort on hidden column 0 triggered by a sort on column 2: false
        /// gives descending, true ascending.
        /// </summary>
        private bool revers = false;
        /// <summary>
        /// Set to 1 while DataGridViewLog_Sorted issues its own Sort call, so the nested Sorted
        /// event for column 0 only resets it instead of sorting again.
        /// </summary>
        private int oneSort = 0;

        /// <summary>
        /// Captured on the constructing thread, so the control must be created on the UI thread for
        /// the later Post calls to reach it.
        /// </summary>
        private System.Threading.SynchronizationContext _context;
        #endregion
        /// <summary>
        /// Collapsed panel size, equal to the toggle button; only its height is used as the lower
        /// limit of the slide.
        /// </summary>
        Size sizeMin;
        /// <summary>
        /// Expanded panel size; only its height is used as the upper limit of the slide.
        /// </summary>
        Size sizeMax;
        public UserControlLog()
        {
            InitializeComponent();
            myTimer.Interval = 5;
            myTimer.Tick += MyTimer_Tick;
            btSize.Click += BtSize_Click;
            // Designer defaults (601x84 panel, 598x18 button) until SizeDev recomputes both
            // limits.
            sizeMax = pnFind.Size;
            sizeMin = new Size(btSize.Size.Width, btSize.Size.Height);

            btFind.Click += BtFind_Click;
            tbTextFind.PreviewKeyDown += TbTextFind_PreviewKeyDown;
            tbFindAdr.PreviewKeyDown += TbFindAdr_PreviewKeyDown;
            BackColor = Color.Transparent;

            //События для управления с клавиатуры в SCADA
            KeyDown += UserControlLog_KeyDown;         //Клавиши управления позицией контрола в Scada.
            // The grid usually holds focus after a click, so its KeyDown must also move the
            // control.
            dataGridViewLog.KeyDown += UserControlLog_KeyDown;
            Paint += UserControlLog_Paint;           //Отрисовка контрола.
            Click += UserControlLog_Click;           //Событие выделения контрола.
            dataGridViewLog.Click += UserControlLog_Click;
            Leave += UserControlLog_Leave;           //Событие потери фокуса ввода.

            //Необходимо для передачи события выделения контрола в Scada manager
            MouseMove += UserControlLog_MouseMove;
            dataGridViewLog.MouseMove += UserControlLog_MouseMove;
            dataGridViewLog.PreviewKeyDown += dataGridViewLog_PreviewKeyDown;
            dataGridViewLog.SortCompare += DataGridViewLog_SortCompare;
            dataGridViewLog.Sorted += DataGridViewLog_Sorted;
            this.dataGridViewLog.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewLog_CurrentCellDirtyStateChanged);

            dataGridViewLog.ContextMenuStrip = contextMenuStrip;
            saveToolStripMenuItem.Click += SaveToolStripMenuItem_Click;
            ChekedAllToolStripMenuItem.Click += ChekedAllToolStripMenuItem_Click;
            // SynchronizationContext.Current is null off a UI thread, and Post would then throw.
            _context = SynchronizationContext.Current;
        }
        #region Events
        /// <summary>
        /// A user sort on column 2 is turned into a sort on hidden column 0, alternating descending
        /// then ascending. Trace: first click on column 2, revers false, so revers becomes true,
        /// oneSort 1 and column 0 sorts descending; that Sort raises Sorted again with column 0 and
        /// oneSort 1, which resets oneSort to 0. The next click on column 2 sorts ascending.
        /// </summary>
        private void DataGridViewLog_Sorted(object sender, EventArgs e)
        {
            DataGridViewColumn newColumn = dataGridViewLog.SortedColumn;

            if (newColumn.Index == 2 && !revers && oneSort == 0)
            {
                revers = true;
                oneSort = 1;
                dataGridViewLog.Sort(dataGridViewLog.Columns[0], ListSortDirection.Descending);
            }
            else if (newColumn.Index == 2 && revers && oneSort == 0)
            {
                revers = false;
                oneSort = 1;
                dataGridViewLog.Sort(dataGridViewLog.Columns[0], ListSortDirection.Ascending);
            }
            else if (oneSort == 1 && ((newColumn.Index == 0 && revers) || (newColumn.Index == 0 && !revers)))
            {
                oneSort = 0;
            }
        }

        /// <summary>
        /// Builds a 12-column copy of dt, dropping its column 0, with rows in reverse order. The
        /// loop takes rows Count-1 down to 2: for 5 rows, i runs 1 to 3 and copies rows 4, 3 and 2.
        /// </summary>
        private void CreateDtRevers()
        {
            DataTable dtr = new DataTable();
            dtr.Columns.Add(new DataColumn("Квитирование", typeof(bool)));
            dtr.Columns.Add("Дата (ПК)");
            dtr.Columns.Add("Время (ПК)");
            dtr.Columns.Add("Номер события");
            dtr.Columns.Add("Адрес");
            dtr.Columns.Add("Сообщение");
            dtr.Columns.Add("Наименование");
            dtr.Columns.Add("Код");
            dtr.Columns.Add("Дата (Устройство)");
            dtr.Columns.Add("Время (Устройство)");
            dtr.Columns.Add("Пользователь:");
            dtr.Columns.Add("Примечание:");
            for (int i = 1; i < dt.Rows.Count - 1; i++)
            {
                DataRow dr = dt.Rows[dt.Rows.Count - i];
                DataRow row = dtr.NewRow();
                row["Квитирование"] = dr.ItemArray[1];
                row["Дата (ПК)"] = dr.ItemArray[2];
                row["Время (ПК)"] = dr.ItemArray[3];
                row["Номер события"] = dr.ItemArray[4];
                row["Адрес"] = dr.ItemArray[5];
                row["Сообщение"] = dr.ItemArray[6];
                row["Наименование"] = dr.ItemArray[7];
                row["Код"] = dr.ItemArray[8];
                row["Дата (Устройство)"] = dr.ItemArray[9];
                row["Время (Устройство)"] = dr.ItemArray[10];
                row["Пользователь:"] = dr.ItemArray[11];
                row["Примечание:"] = dr.ItemArray[12];
                dtr.Rows.Add(row);
                dtr.AcceptChanges();
            }
            dtRevers = dtr;
            dtRevers.AcceptChanges();
        }

        /// <summary>
        /// Copies every row of dt, newest first, into a table with dt's schema; CopyToDataTable
        /// throws InvalidOperationException when dt has no rows.
        /// </summary>
        private void CreateDtRevers2()
        {
            IEnumerable<DataRow> query = (from row in dt.AsEnumerable()
                                          select row).Reverse();

            dtRevers = query.CopyToDataTable();
            dtRevers.AcceptChanges();
        }

        /// <summary>
        /// Compares the sorted column and then each column to its right as tie-breakers, stopping
        /// at the first difference. Two cells that both parse as int compare as numbers, so "10"
        /// sorts after "9"; otherwise String.Compare orders their text.
        /// </summary>
        private void DataGridViewLog_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            int sortcomparer = 0;
            for (int i = e.Column.Index; i < dataGridViewLog.Columns.Count; i++)
            {
                int valueI, valueII;
                if (int.TryParse(dataGridViewLog[i, e.RowIndex1].Value.ToString(), out valueI) && 
                    int.TryParse(dataGridViewLog[i, e.RowIndex2].Value.ToString(), out valueII))
                {
                    if (valueI > valueII)
                        sortcomparer = 1;
                    else if (valueI < valueII)
                        sortcomparer = -1;
                    else if (valueI == valueII)
                        sortcomparer = 0;
                }
                else
                {
                    sortcomparer = String.Compare(dataGridViewLog[i, e.RowIndex1].Value.ToString(), dataGridViewLog[i, e.RowIndex2].Value.ToString());
                }
                if (sortcomparer != 0)
                {
                    break;
                }
            }
            e.SortResult = sortcomparer;
            e.Handled = true;
        }

        /// <summary>
        /// Enter searches the address text, passing column index 5 to FindGrid.
        /// </summary>
        private void TbFindAdr_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                CommonTools.FindGrid(dataGridViewLog, tbFindAdr.Text, 5);
            }
        }

        private void TbTextFind_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                CommonTools.FindGrid(dataGridViewLog, tbTextFind.Text);
            }
        }

        /// <summary>
        /// Only one search runs, in this priority: text, then address, then the date range; a range
        /// with equal start and stop still searches, a reversed one only shows a message.
        /// </summary>
        private void BtFind_Click(object sender, EventArgs e)
        {
            if (tbTextFind.Text != "")
                CommonTools.FindGrid(dataGridViewLog, tbTextFind.Text);
            else if (tbFindAdr.Text != "")
                CommonTools.FindGrid(dataGridViewLog, tbFindAdr.Text, 5);
            else
            {
                if (dateTimePickerStop.Value >= dateTimePickerStart.Value)
                    CommonTools.FindGrid(dataGridViewLog, dateTimePickerStart.Value, dateTimePickerStop.Value);
                else
                    MessageService.ShowMessage("Не верные условия поиска");
            }
        }

        private void BtSize_Click(object sender, EventArgs e)
        {
            myTimer.Start();
        }

        /// <summary>
        /// The button text holds the direction. Expanding from height 18 with a limit of 78 takes
        /// six ticks (28 … 78), moving the panel up 10 px per tick so its bottom edge stays put;
        /// the text then flips to "v" and the next click collapses it the same way.
        /// </summary>
        private void MyTimer_Tick(object sender, EventArgs e)
        {
            if (btSize.Text == "^")
            {
                pnFind.Size = new Size(pnFind.Size.Width, pnFind.Size.Height + 10);
                pnFind.Location = new Point(pnFind.Location.X, pnFind.Location.Y - 10);
                if (pnFind.Size.Height >= sizeMax.Height)
                {
                    myTimer.Stop();
                    btSize.Text = "v";
                }
            }
            else if (btSize.Text == "v")
            {
                pnFind.Size = new Size(pnFind.Size.Width, pnFind.Size.Height - 10);
                pnFind.Location = new Point(pnFind.Location.X, pnFind.Location.Y + 10);
                if (pnFind.Size.Height <= sizeMin.Height)
                {
                    myTimer.Stop();
                    btSize.Text = "^";
                }
            }

        }

        /// <summary>
        /// Every row whose flag matches 'true' is set to false, then AcceptChanges commits the
        /// edits so the rows are no longer marked modified.
        /// </summary>
        private void ChekedAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string expr = "Квитирование = 'true'";
            string sortOrder = string.Empty;
            DataRow[] rows = dt.Select(expr);
            for (int i = 0; i < rows.Length; i++)
            {
                rows[i]["Квитирование"] = "false";
            }
            dt.AcceptChanges();
        }

        private void SaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Both branches end the same way: a change to a column-1 cell sets it to false and locks
        /// it read-only, so a row's flag can be cleared once but not set from the grid. A DBNull
        /// value would make the bool cast throw.
        /// </summary>
        private void dataGridViewLog_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dataGridViewLog.CurrentCell.ColumnIndex != 1) return;
            if (!(bool)dataGridViewLog.Rows[this.dataGridViewLog.CurrentRow.Index].Cells[1].Value)
            {
                dataGridViewLog.Rows[this.dataGridViewLog.CurrentRow.Index].Cells[1].Value = false;
                dataGridViewLog.Rows[this.dataGridViewLog.CurrentRow.Index].Cells[1].ReadOnly = true;
            }
            else if ((bool)dataGridViewLog.Rows[this.dataGridViewLog.CurrentRow.Index].Cells[1].Value)
            {
                dataGridViewLog.Rows[this.dataGridViewLog.CurrentRow.Index].Cells[1].Value = false;
                dataGridViewLog.Rows[this.dataGridViewLog.CurrentRow.Index].Cells[1].ReadOnly = true;
            }
        }

        /// <summary>
        /// Moves the control 1 px per arrow key; UpdateData then runs for any key while unlocked,
        /// so MyLog must already be set.
        /// </summary>
        private void UserControlLog_KeyDown(object sender, KeyEventArgs e)
        {
            if (!BlockLocation)
            {
                if (e.KeyCode == Keys.Left)
                    this.Location = new Point(this.Location.X - 1, this.Location.Y);
                else if (e.KeyCode == Keys.Right)
                    this.Location = new Point(this.Location.X + 1, this.Location.Y);
                else if (e.KeyCode == Keys.Down)
                    this.Location = new Point(this.Location.X, this.Location.Y + 1);
                else if (e.KeyCode == Keys.Up)
                    this.Location = new Point(this.Location.X, this.Location.Y - 1);
                UpdateData();
            }
        }

        private void dataGridViewLog_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (UserPreviewKeyDown != null)
                UserPreviewKeyDown(this, e);
        }

        private void UserControlLog_MouseMove(object sender, MouseEventArgs e)
        {
            if (MouseMoveControl != null)
                MouseMoveControl(this, e);
        }
        /// <summary>
        /// Hides the selection border by swapping in a transparent pen and repainting at once.
        /// </summary>
        private void UserControlLog_Leave(object sender, EventArgs e)
        {
            this.pen = new Pen(Color.Transparent, 2);
            this.Refresh();
        }

        /// <summary>
        /// Focus goes to the grid so later arrow keys reach UserControlLog_KeyDown through the
        /// grid's KeyDown.
        /// </summary>
        private void UserControlLog_Click(object sender, EventArgs e)
        {
            if (ClickControl != null)
            {
                ClickControl(this, EventArgs.Empty);
                this.pen = new Pen(Color.Blue, 2);
                this.dataGridViewLog.Focus();                                  //Установка фокуса ввода на контрол.
                this.Refresh();
            }
        }
        private void UserControlLog_Paint(object sender, PaintEventArgs e)
        {
            this.DrawBorder(e.Graphics);                                       //Отрисовка контрола.
        }

        #endregion

        #region Public Mothode
        /// <summary>
        /// Each call adds another NewEventMessage subscription, so passing the same log twice makes
        /// Log_NewEventMessage run twice per message.
        /// </summary>
        public void UpdateControl(ScadaLogEvent log)
        {
            _context.Post((s) =>
            {
                MyLog = log;
                Name = MyLog.Name;
                LocationDev = log.Location;
                SizeDev = log.Size;
                Dev = log.TypeDevice;
                Dt = log.LogList;
                log.NewEventMessage += Log_NewEventMessage;
            }, null);
        }

        /// <summary>
        /// The sender must be a ScadaLogEvent for the cast; the table is rebound only when the log
        /// now holds a different LogList instance, otherwise the grid is just refreshed.
        /// </summary>
        private void Log_NewEventMessage(object sender, SzMessage e)
        {
            _context.Post((s) =>
            {
                if (Dt != ((ScadaLogEvent)sender).LogList) Dt = ((ScadaLogEvent)sender).LogList;
                Refresh();
            }, null);
        }

        /// <summary>
        /// Removes the oldest row and recurses until at most 200000 remain; 200005 rows give five
        /// removals and five nested calls.
        /// </summary>
        private void ThisMaxRow()
        {
            if (dt.Rows.Count > 200000)
            {
                dt.Rows.RemoveAt(0);
                ThisMaxRow();
            }
        }

        /// <summary>
        /// Pushes the current position and name back to the bound log; throws if UpdateControl has
        /// not run.
        /// </summary>
        public void UpdateData()
        {
            MyLog.Location = LocationDev;
            MyLog.Name = Name;
        }


        #endregion
        #region Private Mothode
        /// <summary>Функция выделения графического контрола</summary>
        private void DrawBorder(Graphics g)
        {
            // ClientRectangle starts at 0,0, so the X passed for both coordinates is 0;
            // subtracting 1 keeps the right and bottom lines inside the client area.
            g.DrawRectangle(pen, this.ClientRectangle.X, this.ClientRectangle.X,
                            this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
        }

        /// <summary>
        /// Refuses to open the dialog when nothing is bound or the table is empty; a cancelled
        /// dialog writes nothing.
        /// </summary>
        private void Save()
        {
            if (Dt == null || Dt.Rows.Count == 0)
            {
                MessageService.ShowMessage("Нет данных для сохранения");
                return;
            }
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Журнал|*.csv";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string fullPath = dialog.FileName;
                WriteFileTableLog(fullPath);
            }
        }

        /// <summary>
        /// Writes Dt as semicolon-separated text: a title line, a header of column names, then one
        /// line per row, each value wrapped in double quotes.
        /// </summary>
        private void WriteFileTableLog(string path)
        {
            char separator = ';';
            List<string> rowList = new List<string>();
            //Записываем заголовок таблицы
            for (int i = 0; i < Dt.Columns.Count; i++)
                rowList.Add((Dt.Columns[i]).ColumnName);
            string[] header = rowList.ToArray();
            string line = "";
            // The check is case-sensitive and matches anywhere in the path: "log.CSV" becomes
            // "log.CSV.csv", while "a.csv.bak" is left as is.
            if (path.IndexOf(".csv") == -1)
                path += ".csv";
            try
            {
                // FileMode.Create overwrites an existing file; the text is encoded with Windows
                // code page 1251.
                using (TextWriter writer = new StreamWriter(new FileStream(path, FileMode.Create, FileAccess.Write), Encoding.GetEncoding(1251)))
                {
                    writer.WriteLine("Журнал" + new String(' ', 140));
                    // Each name becomes "name"; and the trailing separator is trimmed, so columns
                    // A and B give "A";"B" with their quotes.
                    Array.ForEach(header, obj => line += string.Format("\"{0}\"{1}", obj, separator));
                    writer.WriteLine(line.TrimEnd(separator));
                    for (int x = 0; x < Dt.Rows.Count; x++)
                    {
                        line = "";
                        Array.ForEach(Dt.Rows[x].ItemArray, obj => line += string.Format("\"{0}\"{1}", obj, separator));
                        writer.WriteLine(line.TrimEnd(separator));
                    }
                }
                // Reached only after the writer is disposed; any exception from opening or writing
                // is reported instead.
                MessageService.ShowMessage("Журнал сохранен");
            }
            catch (Exception ex)
            {
                MessageService.ShowExclamation("Не удалось сохранить файл. " + ex.Message);
            }
        }
        #endregion

    }
}
