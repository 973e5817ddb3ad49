/*
 * Holds one SCADA project (arrayObj) and shows it. Each window of the project gets a pnForm canvas
 * in gbSystem, kept in canvas under the window's id, and tvMain lists the windows with their
 * elements under them. The element buttons add a model object to the shown window (idForm);
 * AddControl then builds its display control and FillTree rebuilds the tree. Clicking a control or
 * selecting a node rebuilds the property panel. RUN marks devices started, connects Vega servers
 * and starts a background Send thread whose replies come back through ProcessData on the UI
 * thread. Stop undoes all of this and runs before any project is replaced and when the form
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace ScadaProj
{
    public partial class FormMain : Form
    {
        private const string filterPrj = "Проект SCADA|*.dat";
        /// <summary>
        /// Replaced as a whole by ShowProject; the constructor's NewProject replaces this first
        /// empty instance.
        /// </summary>
        private ArrayObj arrayObj = new ArrayObj();   // проект
        /// <summary>
        /// Set by ShowForm. AddElement checks it against MyForm, so after its window is deleted no
        /// element can be added.
        /// </summary>
        private Guid idForm;                            // окно, показанное в "Система"
        /// <summary>
        /// Keys are exactly the window ids that ShowWindows has built a canvas for. ControlsOf
        /// tells window ids from element ids by this lookup.
        /// </summary>
        private Dictionary<Guid, pnForm> canvas = new Dictionary<Guid, pnForm>(); // холст каждого окна
        /// <summary>
        /// Stop sets this to null, so callbacks from an older Send see send != s and do nothing.
        /// </summary>
        private Send send;                              // опрос RUN
        private List<ScadaObjDev> vega = new List<ScadaObjDev>(); // серверы Vega, подключенные RUN
        private FormMessage FMess;                      // окно сообщений
        /// <summary>
        /// Screen coordinates. If the mouse moves from (100,50) to (105,48), a dragged control at
        /// (20,30) goes to (25,28).
        /// </summary>
        private Point mouse;                            // последняя позиция мыши при перемещении

        public FormMain()
        {
            // Creates every control field; until this call they are all null.
            InitializeComponent();
            MessageService.LoadAsXml();
            MessageService.StartForm += MessageService_StartForm;
            // btForm is not in this map because it adds a window, not an element.
            Dictionary<ToolStripItem, TypeObjScada> types = new Dictionary<ToolStripItem, TypeObjScada> {
                { btCH, TypeObjScada.SzCh }, { btCO, TypeObjScada.SzCo }, { btValve, TypeObjScada.Valve },
                { btFireSensor, TypeObjScada.FireSensor }, { btBrv, TypeObjScada.Brv }, { btBur, TypeObjScada.Bur },
                { btBsu_ke, TypeObjScada.BsuKe }, { btLog, TypeObjScada.LogEvent }, { btBt, TypeObjScada.BtForm },
                { btText, TypeObjScada.Text }, { btVegaServ, TypeObjScada.LoRaWanServer }, { btCOLoraWan, TypeObjScada.LoRaWanCO },
                { btCHLoraWan, TypeObjScada.LoRaWanCH }, { btPdeLora, TypeObjScada.PdeLora }, { btBsuE, TypeObjScada.BsuE },
                { btPde, TypeObjScada.Pde }, { btBs, TypeObjScada.Bs }, { btGasCH, TypeObjScada.GasSzCh }, { btGasCO, TypeObjScada.GasSzCo } };
            // Since C# 5 each foreach iteration has its own bt, so each handler captures its own
            // button and type.
            foreach (KeyValuePair<ToolStripItem, TypeObjScada> bt in types)
                bt.Key.Click += (s, e) => AddElement(bt.Value, bt.Key.Text);
            // The new window is sized to the current client area of gbSystem; ShowWindows builds a
            // canvas only for it and shows it.
            btForm.Click += (s, e) => { arrayObj.MyForm.Add(gbSystem.DisplayRectangle.Size, btForm.Text); ShowWindows(); };
            btNewProj.Click += (s, e) => NewProject();
            btOpenProj.Click += btOpenProj_Click;
            btSaveProj.Click += btSaveProj_Click;
            btRun.Click += (s, e) => Run();
            btStop.Click += (s, e) => Stop();
            btComPort.Click += (s, e) => new FormCom().ShowDialog();
            btTestApp.Click += (s, e) => new FormMainConf(false).ShowDialog();
            btLogEvent.Click += (s, e) => new FormLogEvent().ShowDialog();
            tvMain.AfterSelect += tvMain_AfterSelect;
            // For a window node NodeForm returns the node's own id, so DelElement removes the
            // whole window and its canvas.
            tvMain.KeyDown += (s, e) => { if (e.KeyCode == Keys.Delete && tvMain.SelectedNode != null) DelElement(NodeForm(tvMain.SelectedNode), (Guid)tvMain.SelectedNode.Tag); };
            // Handlers run in subscription order: polling stops first, then the messages are
            // saved.
            FormClosed += (s, e) => Stop();
            FormClosed += (s, e) => MessageService.SaveAsXml();
            // Needs gbSystem and btForm, so it must come after InitializeComponent.
            NewProject();
        }

        /// <summary>
        /// ShowDialog blocks until the message window closes, so while it is open FMess is set and
        /// not disposed. Another StartForm raised in that time only calls Update instead of opening
        /// a second window.
        /// </summary>
        private void MessageService_StartForm(object sender, EventArgs e)
        {
            if (FMess == null || FMess.IsDisposed)
            {
                FMess = new FormMessage();
                FMess.ShowDialog();
                FMess.Dispose();
            }
            else FMess.Update();
        }

        #region Проект

        /// <summary>
        /// Evaluated anew on each enumeration, so it always reflects the current arrayObj. Only
        /// ListDev entries count; ListObj and ListLog items are excluded.
        /// </summary>
        private IEnumerable<ScadaObjDev> Devices { get { return arrayObj.MyForm.Values.SelectMany(f => f.ListDev.Values); } }

        /// <summary> Ключи всех элементов окна. </summary>
        private static IEnumerable<Guid> ElementKeys(ScadaObjForm f)
        {
            // Devices come first, then objects, then logs; tree nodes and controls are created in
            // this order.
            return f.ListDev.Keys.Concat(f.ListObj.Keys).Concat(f.ListLog.Keys);
        }

        private void NewProject()
        {
            ArrayObj prj = new ArrayObj();
            prj.MyForm.Add(gbSystem.DisplayRectangle.Size, btForm.Text);
            // The single window of a new project is flagged StartForm.
            prj.MyForm.Values.First().StartForm = true;
            ShowProject(prj);
        }

        private void btOpenProj_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog() { Filter = filterPrj };
            // Cancelling the dialog leaves the current project as it is.
            if (dialog.ShowDialog() == DialogResult.OK) OpenProject(dialog.FileName);
        }

        private void OpenProject(string path)
        {
            ArrayObj prj = new ArrayObj();
            // Файл, который не удалось прочитать, оставляет MyClassForm пустым.
            ScadaObjForm.MyClassForm = null;
            // A read error shows the message and keeps the current project.
            try { prj.DeserializeArray(path); }
            catch (Exception ex) { MessageService.ShowError(ex.Message); return; }
            // With no windows read, the current project also stays.
            if (prj.MyForm == null) return;
            prj.LoadAsXml(path);
            ShowProject(prj);
        }

        private void btSaveProj_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog() { Filter = filterPrj };
            if (dialog.ShowDialog() == DialogResult.OK) SaveProject(dialog.FileName);
        }

        private void SaveProject(string path)
        {
            // Both writes use the same path. The project keeps running if it is running.
            arrayObj.SerializeArray(path);
            arrayObj.SaveAsXml(path);
        }

        private void ShowProject(ArrayObj prj)
        {
            // Must precede the assignment: Stop resets Start on the devices of the project still
            // in arrayObj.
            Stop();
            // Disposing a control also removes it from its parent, so gbSystem keeps no stale
            // canvases.
            foreach (pnForm pn in canvas.Values) pn.Dispose();
            canvas.Clear();
            arrayObj = prj;
            ShowWindows();
        }

        /// <summary> Холст для каждого окна, у которого его еще нет, с элементами окна. </summary>
        private void ShowWindows()
        {
            // ToList snapshots the ids, because canvas is changed inside the loop while Except
            // still reads its keys.
            foreach (Guid id in arrayObj.MyForm.Keys.Except(canvas.Keys).ToList())
            {
                pnForm pn = new pnForm() { Dock = DockStyle.Fill };
                canvas.Add(id, pn);
                gbSystem.Controls.Add(pn);
                // The canvas is updated from its window model before the element controls are
                // added to it.
                UpdateControl(pn, arrayObj.MyForm[id]);
                foreach (Guid idDev in ElementKeys(arrayObj.MyForm[id])) AddControl(id, idDev);
                // Ends as the last new window in key order; if no window is new, idForm is
                // unchanged.
                idForm = id;
            }
            // Показывается последнее новое окно; его узел уже есть в древе.
            FillTree();
            ShowForm(idForm);
        }

        private void ShowForm(Guid id)
        {
            idForm = id;
            // All canvases fill gbSystem, so only the chosen one is visible.
            foreach (KeyValuePair<Guid, pnForm> pn in canvas) pn.Value.Visible = pn.Key == id;
            // Only top-level nodes are searched. When the selection changes this raises
            // AfterSelect, which also shows the window's properties.
            tvMain.SelectedNode = tvMain.Nodes.Cast<TreeNode>().FirstOrDefault(n => id.Equals(n.Tag));
            lbIdForm.Text = id.ToString();
        }

        private void FillTree()
        {
            // Mono выделяет соседний узел удаляемого выделенного и поднимает AfterSelect.
            tvMain.SelectedNode = null;
            // The tree is rebuilt from scratch; tags hold window ids at the top level and element
            // ids below.
            tvMain.Nodes.Clear();
            foreach (KeyValuePair<Guid, ScadaObjForm> f in arrayObj.MyForm)
            {
                TreeNode node = tvMain.Nodes.Add(f.Value.Name);
                node.Tag = f.Key;
                foreach (Guid id in ElementKeys(f.Value)) node.Nodes.Add(((IScadaObj)arrayObj.GetObj(id, f.Key)).Name).Tag = id;
            }
            tvMain.ExpandAll();
        }

        private static Guid NodeForm(TreeNode node)
        {
            // A window node has no parent and carries its own id; an element node takes its
            // window's id from its parent.
            return (Guid)(node.Parent ?? node).Tag;
        }

        #endregion

        #region Элементы

        /// <summary> Новый элемент типа кнопки в показанном окне; устройство берет следующий адрес. </summary>
        private void AddElement(TypeObjScada type, string name)
        {
            // Adds nothing when no window is shown, for example after the shown window was
            // deleted.
            if (!arrayObj.MyForm.ContainsKey(idForm)) return;
            Guid id = Guid.NewGuid();
            if (type == TypeObjScada.LogEvent)
                arrayObj.AddDev(idForm, new ScadaLogEvent(Size.Empty, Point.Empty, name, idForm) { MyId = id });
            else if (type == TypeObjScada.Text || type == TypeObjScada.BtForm)
                arrayObj.AddDev(idForm, new ScadaObj(Size.Empty, Point.Empty, name, idForm) { MyId = id, TypeDevice = type });
            else
            {
                byte adr;
                // A failed parse leaves adr at 0. "7" gives address 7 and the box then shows "8".
                // "255" gives 255, then "256", which next time parses as 0.
                byte.TryParse(tbNextAdr.Text, out adr);
                tbNextAdr.Text = (adr + 1).ToString();
                // БСУ-КЕ и БУР передают данные другим элементам, как их отмечает ScadaObjDev.Add.
                arrayObj.AddDev(idForm, new ScadaObjDev(Size.Empty, Point.Empty, name, type, idForm)
                    { MyId = id, Adr = adr, InOutData = type == TypeObjScada.BsuKe || type == TypeObjScada.Bur });
            }
            // The control is added before FillTree, which clears the tree selection.
            AddControl(idForm, id);
            FillTree();
        }

        /// <summary> Контрол отображения элемента; тип без контрола остается только в модели и древе. </summary>
        private static Control NewControl(TypeObjScada type)
        {
            // BsuKe and Bur, which are in the constructor's map, fall to default and get no
            // control.
            switch (type)
            {
                case TypeObjScada.SzCo:
                case TypeObjScada.SzCh:
                case TypeObjScada.GasSzCo:
                case TypeObjScada.GasSzCh:
                case TypeObjScada.Pde:
                case TypeObjScada.BsuE:
                // Seven types share the same control.
                case TypeObjScada.Bs: return new UserControlSz();
                case TypeObjScada.Valve: return new UserControlValve();
                case TypeObjScada.FireSensor: return new UserControlFireSensor();
                case TypeObjScada.Brv: return new UserControlBrv();
                case TypeObjScada.LoRaWanCO:
                case TypeObjScada.LoRaWanCH:
                case TypeObjScada.PdeLora: return new UserControlLoRaWanSz();
                case TypeObjScada.LoRaWanServer: return new UserControlVegaServer();
                case TypeObjScada.LogEvent: return new UserControlLog();
                case TypeObjScada.Text:
                case TypeObjScada.BtForm: return new UserControlTxt();
                default: return null;
            }
        }

        private void AddControl(Guid idWin, Guid id)
        {
            IScadaObj obj = (IScadaObj)arrayObj.GetObj(id, idWin);
            Control c = NewControl(obj.TypeDevice);
            // For types without a control, the model and the tree node are kept as they are.
            if (c == null) return;
            // Новый элемент получает размер своего контрола.
            if (obj.Size.IsEmpty) obj.Size = c.Size;
            ((IUserControl)c).IdDev = id;
            // Контролы объявляют эти события каждый сам, без общего интерфейса.
            Type t = c.GetType();
            // GetEvent returns null for a missing event, so every control type NewControl returns
            // must declare all three events.
            t.GetEvent("ClickControl").AddEventHandler(c, new EventHandler((s, e) => ShowProperties(id, idWin)));
            t.GetEvent("MouseMoveControl").AddEventHandler(c, new MouseEventHandler(Control_MouseMove));
            // BeginInvoke defers the delete until the key handler returns, because DelElement
            // disposes the very control raising the event.
            t.GetEvent("UserPreviewKeyDown").AddEventHandler(c, new PreviewKeyDownEventHandler((s, e) =>
                { if (e.KeyCode == Keys.Delete) BeginInvoke((Action)(() => DelElement(idWin, id))); }));
            canvas[idWin].ControlsUserAdd(c);
            // A new control is drawn above the existing ones.
            c.BringToFront();
            UpdateControl(c, obj);
        }

        /// <summary> Собственный метод обновления контрола (UpdateControl) по элементу модели. </summary>
        private static void UpdateControl(Control c, object obj)
        {
            // The control needs a public UpdateControl taking one argument: a pnForm gets its
            // window model, an element control gets its element.
            c.GetType().GetMethod("UpdateControl").Invoke(c, new[] { obj });
        }

        /// <summary> Холст окна или контролы элемента. </summary>
        private IEnumerable<Control> ControlsOf(Guid idWin, Guid id)
        {
            // The element's controls are copied into a list, so callers can dispose them while
            // looping.
            if (canvas.ContainsKey(id)) return new Control[] { canvas[id] };
            return canvas[idWin].ControlsUser.Cast<Control>().Where(c => ((IUserControl)c).IdDev == id).ToList();
        }

        private void DelElement(Guid idWin, Guid id)
        {
            foreach (Control c in ControlsOf(idWin, id)) c.Dispose();
            // Does nothing for an element id.
            canvas.Remove(id);
            arrayObj.DelControl(idWin, id);
            // When the shown window is deleted and others remain, the first in dictionary order is
            // shown. With none left, idForm keeps the deleted id and AddElement refuses.
            if (id == idForm && canvas.Count > 0) ShowForm(canvas.Keys.First());
            FillTree();
        }

        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            Control c = (Control)sender;
            // With the left button held, the control moves by the mouse delta since the last
            // event, unless BlockLocation is set.
            if (e.Button == MouseButtons.Left && !((IUserControl)c).BlockLocation)
            {
                c.Location = new Point(c.Left + MousePosition.X - mouse.X, c.Top + MousePosition.Y - mouse.Y);
                ((IUserControl)c).UpdateData();
            }
            // Stored on every move, so the first drag step starts from the press position, not an
            // old one.
            mouse = MousePosition;
            lbX.Text = c.Left.ToString();
            lbY.Text = c.Top.ToString();
        }

        private void tvMain_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Window nodes switch the shown canvas. Both kinds of node show properties, and for a
            // window its id is both element and window.
            if (e.Node.Parent == null) ShowForm((Guid)e.Node.Tag);
            ShowProperties((Guid)e.Node.Tag, NodeForm(e.Node));
        }

        /// <summary> Свойства элемента в новой панели pnProperties: одна панель строится один раз. </summary>
        private void ShowProperties(Guid id, Guid idWin)
        {
            object obj = arrayObj.GetObj(id, idWin);
            // The new panel takes the old one's bounds and anchor. Disposing the old panel drops
            // its Applied handler with it.
            pnProperties pn = new pnProperties() { Bounds = pnProperties.Bounds, Anchor = pnProperties.Anchor };
            pnProperties.Dispose();
            pnProperties = pn;
            gbProperties.Controls.Add(pn);
            pn.Applied += (s, e) =>
            {
                // Applying refreshes every control of this element, or the canvas of a window,
                // from the captured model, then rebuilds the tree to show a changed name.
                foreach (Control c in ControlsOf(idWin, id)) UpdateControl(c, obj);
                FillTree();
            };
            TypeObjScada type = ((IScadaObj)obj).TypeDevice;
            // LoRa elements get their source list from GetInDevAndServerVega, all others from
            // GetInDevAndForm.
            bool lora = type == TypeObjScada.LoRaWanCO || type == TypeObjScada.LoRaWanCH || type == TypeObjScada.PdeLora;
            pn.Build(obj, lora ? arrayObj.GetInDevAndServerVega() : arrayObj.GetInDevAndForm(), arrayObj.GetLog(), arrayObj.GetInDevValveAndFire());
            lbDev.Text = ((IScadaObj)obj).Name;
            lbIdDev.Text = id.ToString();
            lbIdForm.Text = idWin.ToString();
        }

        #endregion

        #region RUN / STOP

        /// <summary>
        /// Опрос устройств проекта, передающих данные (InOutData), по последовательному порту;
        /// подключение серверов Vega (в потоке UI: ApiWebVega берет его контекст).
        /// </summary>
        private void Run()
        {
            // A second RUN while running is ignored.
            if (MessageService.ProjectRun) return;
            foreach (ScadaObjDev dev in Devices) dev.Start = true;
            // A snapshot shared by Send and ProcessData; devices added later are not polled.
            CommonTools.listRun = Devices.Where(d => d.InOutData).ToList();
            MessageService.ProjectRun = true;
            Block(true);
            vega = Devices.Where(d => d.TypeDevice == TypeObjScada.LoRaWanServer).ToList();
            // The handler is attached before connecting, so data raised once the server is
            // connected reaches VegaRX.
            foreach (ScadaObjDev server in vega) { server.EventWebVegaDataRX += VegaRX; server.ConnectWebVega(); }
            LinkRun();
            // Without polled devices only the Vega servers run, and the run state lasts until
            // STOP.
            if (CommonTools.listRun.Count == 0) return;
            // On failure the run state still holds (ProjectRun true, controls locked) until STOP.
            if (!App.SetConf()) { MessageService.ShowExclamation("COM порт не настроен"); return; }
            // Ошибки и окончание опроса, уже остановленного STOP, не касаются нового.
            Send s = send = new Send(Master.Scada, CommonTools.listRun);
            // Only texts containing "ERROR" are shown, and only on the UI thread.
            s.ProcessChenged += (text) => { if (text.IndexOf("ERROR") > -1) this.InvokeEx(() => { if (send == s) MessageService.ShowError(text); }); };
            s.ProcessData += ProcessData;
            // Completion of the current Send ends the run state just as STOP does.
            s.WorkCompleted += (completed) => this.InvokeEx(() => { if (send == s) Stop(); });
            // A background thread does not keep the process alive after the form closes.
            new Thread(new ThreadStart(s.SendCommand)) { IsBackground = true, Name = "Scada" }.Start();
        }

        private void Stop()
        {
            // The thread is not joined; it sees Cancel and ends on its own.
            if (send != null) send.Cancel = true;
            send = null;
            foreach (ScadaObjDev server in vega) { server.EventWebVegaDataRX -= VegaRX; server.CloseConnectWebVega(); }
            vega.Clear();
            MessageService.ProjectRun = false;
            foreach (ScadaObjDev dev in Devices) dev.Start = false;
            // Replies that arrive late find listRun null and are dropped by ProcessData.
            CommonTools.listRun = null;
            Block(false);
            UnlinkRun();
        }

        /// <summary> Во время опроса контролы не перемещаются. </summary>
        private void Block(bool run)
        {
            foreach (pnForm pn in canvas.Values)
            {
                // Locks the canvases themselves as well as each element control.
                pn.BlockLocation = run;
                foreach (IUserControl c in pn.ControlsUser) c.BlockLocation = run;
            }
        }

        /// <summary> rx сервера Vega уходит его LoRa-элементам с теми же DevEui и шлюзом. </summary>
        private void VegaRX(object sender, RX rx)
        {
            // All servers share this handler; sender tells which server produced rx, and devices
            // from all windows are searched.
            foreach (ScadaObjDev dev in Devices.Where(d => d.IdInDev == ((ScadaObjDev)sender).MyId && d.DevEui == rx.devEui && d.GatewayId == rx.gatewayId))
            {
                dev.NewLoraEvent(rx);
                // Защелка тревоги снимается, если последний кадр ее больше не несет.
                dev.NewLoraEventChekAlert(false);
            }
        }

        /// <summary> Ответ уходит устройству, чей адрес он несет, и БРВ, у которого этот адрес в слотах. </summary>
        private void ProcessData(byte[] data)
        {
            // Runs on the UI thread, the same thread where Stop clears listRun, so the check and
            // the loop cannot interleave with Stop.
            this.InvokeEx(() =>
            {
                if (CommonTools.listRun == null || data == null || data.Length == 0) return;
                // The first byte is the address. With data[0] = 5, the device with Adr 5 and every
                // BRV listing 5 decode it; a BRV matching both ways decodes it once.
                foreach (ScadaObjDev dev in CommonTools.listRun)
                    if (dev.Adr == data[0] || (dev.TypeDevice == TypeObjScada.Brv && dev.ArrayAdrBrv.Contains(data[0]))) dev.DecodeData(data);
            });
        }

        #endregion
    }
}
