using System.Collections.Generic;

namespace ScadaProj
{
    /// <summary>
    /// Список найденных при поиске устройств. The worker thread of Send writes it, the form reads
    /// it, so every change and the text listing take the list's lock.
    /// </summary>
    class Device : List<Device>, IDevice
    {
        /// <summary>
        /// Misses in a row after which a found device is dropped from the list.
        /// </summary>
        private const int maxNotFind = 3;
        private byte adr;
        private TypeDev type;

        public byte Adr { get { return adr; } }
        public TypeDev Type { get { return type; } }
        public bool Scan { get; set; }
        public int NotFindCount { get; set; }

        public Device()
        {
        }

        private Device(byte adr, TypeDev type)
        {
            this.adr = adr;
            this.type = type;
        }

        /// <summary>
        /// Одна строка на устройство, в порядке списка.
        /// </summary>
        public string[] GetArrayDev
        {
            get
            {
                lock (this)
                    return ConvertAll(d => string.Format("Адрес {0} - {1}", d.Adr, GetName(d.Type))).ToArray();
            }
        }

        public void Add(byte adrAdd, TypeDev typeAdd)
        {
            lock (this)
                Add(new Device(adrAdd, typeAdd));
        }

        public void ClearScan()
        {
            lock (this)
                ForEach(d => d.Scan = false);
        }

        /// <summary>
        /// true - устройство с этим адресом и типом уже в списке. A device that now answers with
        /// another type is dropped, so that it is added again with the new type.
        /// </summary>
        public bool FindDev(byte adr, TypeDev type)
        {
            lock (this)
            {
                int i = FindIndex(d => d.Adr == adr);
                if (i < 0) return false;
                if (this[i].Type != type)
                {
                    RemoveAt(i);
                    return false;
                }
                this[i].NotFindCount = 0;
                return true;
            }
        }

        /// <summary>
        /// Устройство не ответило. true - it was dropped after maxNotFind misses and the list must
        /// be shown again.
        /// </summary>
        public bool NotFind(byte adr)
        {
            lock (this)
            {
                int i = FindIndex(d => d.Adr == adr);
                if (i < 0 || ++this[i].NotFindCount < maxNotFind) return false;
                RemoveAt(i);
                return true;
            }
        }

        private static string GetName(TypeDev type)
        {
            switch (type)
            {
                case TypeDev.bsu_ke: return "БСУ-КЕ";
                case TypeDev.bsu_e: return "БСУ-Е";
                case TypeDev.ch: return "Сигнализатор CН";
                case TypeDev.co: return "Сигнализатор CО";
                case TypeDev.pd_e: return "Пульт LED";
                case TypeDev.bur: return "Блок реле";
                case TypeDev.brv: return "Блок дискретных входов";
                case TypeDev.bsLl: case TypeDev.bsHl: return "Блок связи";
                case TypeDev.chLoRa: return "Сигнализатор CН(LoRa)";
                case TypeDev.coLoRa: return "Сигнализатор CО(LoRa)";
                case TypeDev.pdeLoRa: return "Пульт LED(LoRa)";
                case TypeDev.chAnalize: return "Газоанализатор CН";
                case TypeDev.coAnalize: return "Газоанализатор CО";
                default: return "неизвестно";
            }
        }
    }
}
