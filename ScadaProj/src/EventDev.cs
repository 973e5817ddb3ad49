using System;

namespace ScadaProj
{
    /// <summary>
    /// Класс событий
    /// </summary>
    public class EventDev
    {
        /// <summary>
        /// Three fixed slots, one per event; fields sharing a suffix belong to the same event.
        /// </summary>
        public int numEvent1, numEvent2, numEvent3; //Код события 
        public byte code1, code2, code3; //Код 
        public byte adr1, adr2, adr3; //Адрес 
        public DateTime dateTime1, dateTime2, dateTime3; //Дата и время события
        public Int32 Flag = 0;
        public bool Event1 = false; //Флаг события
        public bool Event2 = false; //Флаг события
        public bool Event3 = false; //Флаг события
    }
}
