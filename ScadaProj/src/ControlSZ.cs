using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace ScadaProj
{
    /// <summary>
    /// Класс Сигнализатор (СЗ, ПД-Е, БС, БСУ-Е, газоанализатор): опрос и разбор как в ScadaObjDev
    /// (GetDataSz, DecodeDataSz, ReadStatus).
    /// </summary>
    public partial class ControlSZ : ControlAddDevice, IControlAddDevice
    {
        // Проперти для получения и установки адреса устройства. Запись возможна в интервале 1..250.
        public override byte Adr
        {
            get { return adr; }
            set { if (value < 251 && value != 0) adr = value; }
        }
        public TypeDev Type { get; set; }
        readonly byte[] sendData20 = new byte[] { 0, 0, 0, 10 };
        readonly byte[] sendData16 = new byte[] { 0, 10, 0, 8 };
        byte[] resultData = { };
        /// <summary>
        /// Биты статуса по номеру в слове H:L (0..7 - байт L, 8..15 - байт H), раскладка сигнализатора.
        /// </summary>
        static readonly string[] statusSz = { "Дымовой датчик", "Внешний контакт", "Температура не в норме", "Нет связи",
            "Замыкание Датчика GAS", "Обрыв Датчика GAS", "Обрыв клапана", "Неоткалиброван",
            "Порог 1 CO", "Порог 2 CO", "Неисправность", "Кнопка тест", "Клапан закрыт", "Порог 1 СН", "Порог 2 СН", "" };
        /// <summary>
        /// Раскладка ПД-Е и БСУ-Е.
        /// </summary>
        static readonly string[] statusPde = { "Пожар", "Внешний контакт", "Авария 2", "Авария ТО",
            "Порог 1 CO", "Порог 2 CO", "Обрыв клапана", "Нет связи БСУ с ведомыми",
            "", "Неисправность", "Взлом", "Кнопка тест", "Клапан закрыт", "Порог 1 СН", "Порог 2 СН", "Авария 1" };

        public ControlSZ(TypeDev type)
        {
            InitializeComponent();
            Type = type;
            switch (type)
            {
                case TypeDev.co: case TypeDev.coLoRa: case TypeDev.coAnalize: pictureBox1.Image = Properties.Resources.CO; break;
                case TypeDev.pd_e: case TypeDev.pdeLoRa: pictureBox1.Image = Properties.Resources.ПД_Е; break;
                case TypeDev.bsHl: case TypeDev.bsLl: pictureBox1.Image = Properties.Resources.БС; break;
                case TypeDev.bsu_e: pictureBox1.Image = Properties.Resources.БСУ_Е; break;
                default: pictureBox1.Image = Properties.Resources.CH; break;
            }
        }

        /// <summary>
        /// Разбор входного массива байт.
        /// </summary>
        /// <param name="data">Принятый массив байт.</param>
        public override void DecodeData(byte[] data)
        {
            if (!Link(data, adr, read, ref errorCrc, lbCrc, lbRead, btScan)) return;
            resultData = data;
            if (data[2] == 20)
            {
                // Байты 3..4 заводской номер, 6 адрес, 7..8 версия, 9..10 тип, 11..12 статус,
                // 15..16 газ, 17..18 температура, 19..22 пороги.
                txtNum.Text = ((data[3] << 8) + data[4]).ToString();
                txtAdr.Text = data[6].ToString();
                int ver = (data[7] << 8) + data[8];
                txtVer.Text = ver.ToString();
                int type = (data[9] << 8) + data[10];
                // Версия 4 у типов 1 и 4 - газоанализатор.
                if (ver == 4 && (type == 1 || type == 4)) type |= 0x0900;
                switch (type)
                {
                    case 1: txtType.Text = "Сигнализатор CH"; break;
                    case 4: txtType.Text = "Сигнализатор CO"; break;
                    case 0x0901: txtType.Text = "Газоанализатор CH"; break;
                    case 0x0904: txtType.Text = "Газоанализатор CO"; break;
                    case 0x8001: txtType.Text = "Сигнализатор CH(LoRa)"; break;
                    case 0x8004: txtType.Text = "Сигнализатор CO(LoRa)"; break;
                    case 5: txtType.Text = "Пульт LED"; break;
                    case 0x8005: txtType.Text = "Пульт LED(LoRa)"; break;
                    case 7: case 10: case 11: txtType.Text = "Блок связи"; break;
                    default: txtType.Text = "неизвестно"; break;
                }
                ReadStatus((data[11] << 8) + data[12]);
                txtGas.Text = ((data[15] << 8) + data[16]).ToString();
                txtTermo.Text = ((data[17] << 8) + data[18]).ToString();
                txtPorog1.Text = ((data[19] << 8) + data[20]).ToString();
                txtPorog2.Text = ((data[21] << 8) + data[22]).ToString();
            }
            else if (data[2] == 16)
            {
                txtData.Text = $"Мастер {(data[3] << 8) + data[4]}  DIP {(data[5] << 8) + data[6]}  Ведомый {data[7]}" +
                    $"  Нач.адрес {data[8]}  Мощность {data[9]}  Канал {data[10]}";
            }
        }

        /// <summary>
        /// Статус: названия установленных битов, красный фон при любом из них.
        /// </summary>
        private void ReadStatus(int status)
        {
            string[] text = (Type == TypeDev.pd_e || Type == TypeDev.pdeLoRa || Type == TypeDev.bsu_e) ? statusPde : statusSz;
            List<string> set = new List<string>();
            for (int i = 0; i < 16; i++)
                if ((status >> i & 1) == 1 && text[i] != "") set.Add(text[i]);
            txtStatus.Text = set.Count == 0 ? "Норма" : string.Join(", ", set);
            txtStatus.BackColor = set.Count == 0 ? Color.White : Color.Red;
        }

        /// <summary>
        /// Учёт качества связи плиток СЗ и БСУ-КЕ. Ответ на чтение (функция 3) с адреса adr даёт 1,
        /// потерянный ответ (короче 4 байт) и ошибка CRC - 0 в окне read; lbRead показывает сумму.
        /// Другие кадры (эхо записи) связь не меняют. true - кадр можно разбирать.
        /// </summary>
        internal static bool Link(byte[] data, byte adr, byte[] read, ref int errorCrc, Label lbCrc, Label lbRead, Button btScan)
        {
            bool crcError = data.Length > 4 && !CommonTools.GetCrc(data);
            bool answer = !crcError && data.Length > 15 && data[0] == adr && data[1] == 3;
            if (!crcError && !answer && data.Length >= 4) return false;
            if (crcError)
            {
                // Счётчик идёт до 1000 и начинается с 0.
                errorCrc = (errorCrc >= 1000) ? 0 : errorCrc + 1;
                lbCrc.Text = $"Crc error: {errorCrc}";
            }
            else btScan.BackColor = answer ? Color.Green : Color.Red;
            lbCrc.BackColor = crcError ? Color.Red : Color.Silver;
            Array.Copy(read, 1, read, 0, read.Length - 1);
            read[read.Length - 1] = answer ? (byte)1 : (byte)0;
            lbRead.Text = $"Связь {read.Sum(x => (int)x)} %";
            return answer;
        }

        /// <summary>
        /// Формирование запросов: 10 регистров с 0 и 8 регистров с 10 по очереди. После полного
        /// ответа на первый (25 байт) запрашивается второй, иначе снова первый.
        /// </summary>
        /// <returns>Список команд для отправки.</returns>
        public override List<byte[]> GetData()
        {
            Modbus mbScan = new Modbus();
            return new List<byte[]> { mbScan.getFirmCommand(3, resultData.Length < 25 ? sendData20 : sendData16, adr) };
        }

        private void ControlSZ_Load(object sender, EventArgs e)
        {
            pictureBox1.ContextMenuStrip = contextMenuStripConfig;
            help.SetToolTip(pictureBox1, $"{Type}, адрес {adr}");
        }

        private void справкаToolStripMenuItem_Click(object sender, EventArgs e)
        {
            helpForm = new FormDip(Type);
            helpForm.ShowDialog();
        }
    }
}
