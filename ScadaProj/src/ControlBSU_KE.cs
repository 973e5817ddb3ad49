using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ScadaProj
{
    /// <summary>
    /// Класс БСУ-КЕ: ведомые, часы и журнал событий, опрос и разбор как в ScadaObjDev
    /// (GetDataBsuKe, DecodeData, DecodeEvent, WriteIndexEvent).
    /// </summary>
    public partial class ControlBSU_KE : ControlAddDevice, IControlAddDevice
    {
        // Проперти для получения и установки адреса устройства. Запись возможна в интервале 1..250.
        public override byte Adr
        {
            get { return adr; }
            set { if (value < 251 && value != 0) adr = value; }
        }
        // 0x1D регистров: ответ 3 + 58 + 2 = 63 байта.
        readonly byte[] sendData = new byte[] { 0x00, 0x00, 0x00, 0x1d };
        readonly LogEvent logList = new LogEvent();
        /// <summary>
        /// numEvent - индекс событий, записываемый в БСУ, countEvent - счётчик событий БСУ.
        /// </summary>
        uint numEvent = 0, countEvent = 0;
        /// <summary>
        /// 5 - следующий запрос записывает индекс событий, 0 - чтение.
        /// </summary>
        int command = 0;

        public ControlBSU_KE()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Разбор входного массива байт.
        /// </summary>
        /// <param name="data">Принятый массив байт.</param>
        public override void DecodeData(byte[] data)
        {
            if (!ControlSZ.Link(data, adr, read, ref errorCrc, lbCrc, lbRead, btScan) || data.Length < 63) return;
            DateTime dt = GetDate(data, 45);
            txtTime.Text = dt.Year > 1 ? dt.ToString() : "";
            txtSlave.Text = data[4].ToString();
            txtFlag.Text = data[8].ToString();
            // Индекс берётся из кадра только пока он 0, дальше его ведёт WriteIndexEvent.
            if (numEvent == 0) numEvent = GetUInt(data, 9);
            countEvent = GetUInt(data, 13);
            txtNumEvent.Text = $"{numEvent} / {countEvent}";
            if (numEvent != 0) DecodeEvent(data);
            // Пока индекс не догнал счётчик, следующий запрос - запись индекса.
            if (numEvent != countEvent) command = 5;
        }

        /// <summary>
        /// Три записи по 10 байт: с 37 событие numEvent-2, с 27 numEvent-1, с 17 numEvent.
        /// Берутся от старой к новой; в журнал идут коды до 78 с номером больше последнего в журнале.
        /// </summary>
        private void DecodeEvent(byte[] data)
        {
            for (int k = 2; k >= 0; k--)
            {
                int i = 17 + 10 * k;
                long num = (long)numEvent - k;
                if (data[i] >= CommonTools.arrEvent.Length || num < 1 || logList.Count > 0 && logList[logList.Count - 1].NumEvent >= num) continue;
                logList.Add(CommonTools.arrEvent[data[i]], data[i], (uint)num, data[i + 1], GetDate(data, i));
                LogEvent e = logList[logList.Count - 1];
                txtData.AppendText($"{e.NumEvent}  {e.DateEvent} {e.TimeEvent}  адр {e.AdrEvent}  {e.TxtEvent}\r\n");
            }
        }

        /// <summary>
        /// Дата записи с позиции i: час i+2, минута i+3, секунда i+5, день i+6, месяц i+7, год-2000 i+9
        /// (часы БСУ - та же раскладка с 45). Неверная дата даёт DateTime.MinValue.
        /// </summary>
        private static DateTime GetDate(byte[] data, int i)
        {
            try { return new DateTime(2000 + data[i + 9], data[i + 7], data[i + 6], data[i + 2], data[i + 3], data[i + 5]); }
            catch (ArgumentOutOfRangeException) { return new DateTime(); }
        }

        private static uint GetUInt(byte[] data, int i)
        {
            return (uint)(data[i] << 24 | data[i + 1] << 16 | data[i + 2] << 8 | data[i + 3]);
        }

        /// <summary>
        /// Формирование запросов: чтение 0x1D регистров или, один раз, запись индекса событий.
        /// </summary>
        /// <returns>Список команд для отправки.</returns>
        public override List<byte[]> GetData()
        {
            Modbus mbScan = new Modbus();
            if (command != 5) return new List<byte[]> { mbScan.getFirmCommand(3, sendData, adr) };
            command = 0;
            return new List<byte[]> { WriteIndexEvent() };
        }

        /// <summary>
        /// Функция 16, два регистра с 3: индекс события, которое БСУ покажет следующим. Догнавший
        /// счётчик индекс отступает на одно, 0 или индекс за счётчиком переходит на счётчик, иначе
        /// индекс идёт вперёд на три записи кадра, не дальше счётчика.
        /// </summary>
        private byte[] WriteIndexEvent()
        {
            if (numEvent == countEvent) numEvent--;
            if (numEvent == 0 || numEvent > countEvent) numEvent = countEvent;
            else numEvent = Math.Min(numEvent == 1 ? 3 : numEvent + 3, countEvent);
            Modbus mbScan = new Modbus();
            return mbScan.getFirmCommand(16, new byte[] { 0x00, 0x03, 0x00, 0x02, 0x04,
                (byte)(numEvent >> 24), (byte)(numEvent >> 16), (byte)(numEvent >> 8), (byte)numEvent }, adr);
        }

        private void ControlBSU_KE_Load(object sender, EventArgs e)
        {
            pictureBox1.ContextMenuStrip = contextMenuStripConfig;
            help.SetToolTip(pictureBox1, "Блок сигнализации и управления БСУ-КЕ");
        }

        private void журналToolStripMenuItem_Click(object sender, EventArgs e)
        {
            helpForm = new FormEventLog(logList);
            helpForm.Show();
        }
    }
}
