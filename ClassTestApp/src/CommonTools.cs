/*
 * Splits received byte streams into Modbus-style packets, checks their CRC and formats bytes for
 * display; it also holds a busy-wait delay and a table of event descriptions. ParseModbus is the
 * entry point. It puts any bytes left from the previous call in front of the new data, lets
 * ByteMod cut the buffer at recognised packet starts through GetSubByte, and checks only the last
 * piece with GetCrc. A last piece that fails the check is kept in the static tempBytes and joined
 * to the next call's input, so calls must come in arrival order from one stream.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ClassTestApp
{
    public class CommonTools
    {

        /// <summary>
        /// Функция задержки времени в мс
        /// </summary>
        /// <param name="milliSecond">Время в мс</param>
        /// <param name="myApp"></param>
        public static void Delay(int milliSecond,AppDomain myApp)
        {
            // Busy-waits on the tick counter instead of sleeping, so the calling thread stays busy
            // for the whole wait.
            int start = Environment.TickCount;
            while (Math.Abs(Environment.TickCount - start) < milliSecond)
            {
                // DoEvents runs queued UI messages inside this loop, so other event handlers may
                // run, and re-enter calling code, before Delay returns.
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Bytes carried between ParseModbus calls that have not yet formed a packet with a valid
        /// CRC; being static, it is shared by every caller.
        /// </summary>
        static byte[] tempBytes=null;
        /// <summary>
        /// Формирование одного массива пакетов из принятого
        /// </summary>
        /// <param name="bytes">приянтый массив</param>
        /// <returns></returns>    
        public static List<byte[]> ParseModbus(byte[] bytes)
        {
            List<byte[]> myArrayBytes = new List<byte[]>();
            // Leftover bytes go in front of the new data: {1, 3} left over plus new {0, 0, 0, 2}
            // gives {1, 3, 0, 0, 0, 2}.
            if (tempBytes != null && tempBytes.Length != 0)
            {
                bytes = AddBytes(tempBytes, bytes);//Конкатенция
                tempBytes = null;
            }
            myArrayBytes = ByteMod(bytes);
            // ByteMod returns an empty list only for input of 0 or 1 byte, because for two or more
            // bytes its last pass always adds the tail; such a fragment is saved whole until more
            // data arrives.
            if (myArrayBytes.Count == 0)
            {
                tempBytes = bytes;
                return myArrayBytes;
            }
            // Only the final piece can be incomplete, so only it is CRC-checked; if it fails it
            // becomes the new carry-over. Earlier pieces are returned without a CRC check.
            if (!GetCrc(myArrayBytes[myArrayBytes.Count - 1]))
            {
                tempBytes = myArrayBytes[myArrayBytes.Count - 1];
                myArrayBytes.RemoveAt(myArrayBytes.Count - 1);
            }
            return myArrayBytes;
        }



        /// <summary>
        /// Сложение массивов
        /// </summary>
        /// <param name="a">Массив a</param>
        /// <param name="b">Массив b</param>
        /// <returns>ab</returns>
        public static byte[] AddBytes(byte[] a, byte[] b)//Конкатенция
        {
            List<byte> listBytes = new List<byte>();
            foreach (byte itemA in a)
            {
                listBytes.Add(itemA);
            }
            foreach (byte itemB in b)
            {
                listBytes.Add(itemB);
            }
            return listBytes.ToArray();
        }
      

        /// <summary>
        /// Парсинг входящих пакетов
        /// </summary>
        private static List<byte[]> ByteMod(byte[] bytes)
        {
            // start and stop are inclusive bounds of the piece being collected.
            int start = 0;
            int stop = 0;
            List<byte[]> arrayByte = new List<byte[]>();
            // Index 0 is never tested, so it always belongs to the first piece. Each i is tested
            // for a packet start at i: a zero, then 0x10, with 0xAA and 0xCC nine and ten bytes
            // later; a non-zero byte, then 0x10, 0, 0, 0, 0x0A; a byte in 1..250, then 3, 0, a
            // value below 20, and 0; or a byte in 1..250, then 3 and 0x10 or 0x14.
            for (int i = 1; i < bytes.Length; i++)
            {
                bool add = false;
                // The first two patterns need i > 1. Example: packets {1,3,0,0,0,2,c,c} and
                // {2,3,0,0,0,2,c,c} in a row, if no earlier index matches, split at i = 8, where
                // 2, 3, 0, 0, 0 fits the third pattern, so stop = 7.
                if (i > 1 && i + 10 < bytes.Length && bytes[i+0] == 0 && bytes[i+1] == 0x10 && bytes[i + 9] == 0xAA && bytes[i + 10] == 0xCC) 
                { stop = (i - 1); add = true; }
                else if (i > 1 && bytes[i + 0]!=0  && i + 6 < bytes.Length && bytes[i + 1] == 0x10 && bytes[i+2] == 0 && bytes[i + 3] == 0 && bytes[i + 4] == 0 && bytes[i + 5] == 0x0A)
                { stop = (i - 1); add = true; }
                else if (i + 5 < bytes.Length && bytes[i + 0] > 0 && bytes[i + 0] < 251 && bytes[i + 1] == 3 && bytes[i + 2] == 0 && bytes[i + 3] < 20 && bytes[i+4]==0) 
                { stop = (i - 1); add = true; }
                else if (i + 5 < bytes.Length && bytes[i + 0] > 0 && bytes[i + 0] < 251 && bytes[i + 1] == 3 && (bytes[i+2] == 0x10 || bytes[i+2] == 0x14))
                { stop = (i - 1); add = true; }
                else if (i==bytes.Length-1)
                {
                    // Reached only at the last index, which no pattern can match because each
                    // needs at least five more bytes, so the rest from start to the end is always
                    // added.
                    arrayByte.Add(GetSubByte(bytes, start, bytes.Length-1));
                }
                // A match closes the current piece just before i and starts the next at i; a split
                // at i = 1 gives a one-byte first piece.
                if (add ) { arrayByte.Add(GetSubByte(bytes, start, stop)); start = stop + 1; }

            }
            return arrayByte;
        }

        /// <summary>
        /// Проверка Crc
        /// </summary>        
        public static bool GetCrc(byte[] mdbBuf)
        {
            if (mdbBuf == null )
                return false;
            if (mdbBuf.Length < 2)
                return false;
            // Modbus CRC-16: the register starts at 0xFFFF and takes each byte least significant
            // bit first, using the reflected polynomial 0xA001, over every byte except the last
            // two, which hold the received CRC.
            UInt16 crcReg = 0xffff;            
            for (int i = 0; i < mdbBuf.Length - 2; i++)
            {
                byte a = mdbBuf[i];
                for (int n = 0; n < 8; n++)
                {
                    crcReg ^= (UInt16)(a & 0x01);
                    if ((crcReg & 0x01) != 0) crcReg = (UInt16)((crcReg >> 1) ^ 0xA001);
                    else crcReg = (UInt16)((crcReg >> 1));
                    a = (byte)(a >> 1);
                }
            }
            // The CRC is stored low byte first. With a two-byte buffer no data byte is processed,
            // crcReg stays 0xFFFF, and only {0xFF, 0xFF} passes.
            if (mdbBuf[mdbBuf.Length - 2] == ((crcReg) & 0xff) && mdbBuf[mdbBuf.Length - 1] == ((crcReg >> 8) & 0xff))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Выделяет из массива массив с нужного байта до нужного
        /// </summary>      
        public static byte[] GetSubByte(byte[] bytes, int start,int stop)
        {
            // stop is inclusive, so GetSubByte(b, 2, 4) returns three bytes; start > stop gives an
            // empty array, and an index outside the array throws IndexOutOfRangeException.
            List<byte> subByte = new List<byte>();
            for (int i = start; i <= stop; i++)
            {
                subByte.Add(bytes[i]);
            }
            return subByte.ToArray();
        }
        /// <summary>
        /// Получить строку из массива байт
        /// </summary> 
        public static string GetStr(byte[] bytes, int start, int stop)
        {
            List<byte> subByte = new List<byte>();
            // Unlike GetSubByte, stop is exclusive here and clamped to the array length:
            // GetStr({5, 6, 7}, 1, 10) formats {6, 7}.
            for (int i = start; i < stop&&i<bytes.Length; i++)
            {
                subByte.Add(bytes[i]);
            }
            return GetStr(subByte.ToArray());
        }
        /// <summary>
        /// Получить строку из массива байт
        /// </summary>
        public static string GetStr(byte[] bytes)
        {
            // Each byte is written in decimal followed by a space, so {1, 16} gives "1 16 "; null
            // or empty input gives an empty string.
            StringBuilder sb = new StringBuilder();
            if (bytes != null && bytes.Length > 0)
            {
                foreach (var item in bytes)
                {
                    sb.Append(item+" ");
                }
            }
            return sb.ToString();
        }


        /// <summary>
        /// Each entry's position equals the code number at its end, 0 through 78, so an event code
        /// can be used directly as the index; codes with no description hold only a tab and the
        /// code.
        /// </summary>
        public static readonly string[] arrEvent = {
            "Задымление \t                КодСоб=0",
            "Внешний контакт включен\t    КодСоб=1",
            "Загазованность «Порог1 СН»\t    КодСоб=2",
            "Загазованность «Порог2 СН»\t    КодСоб=3",
            "Загазованность «Порог1 СО»\t    КодСоб=4",
            "Загазованность «Порог2 СО»\t    КодСоб=5",
            "Загазованность «Порог1 СУГ»\tКодСоб=6",
            "Загазованность «Порог2 СУГ»\tКодСоб=7",
            "Нет связи\t                    КодСоб=8",
            "Клапан закрыт\t                КодСоб=9",
            "Обрыв клапана\t                КодСоб=10",
            "Неисправность устройства\t    КодСоб=11",
            "Устройство исправно\t        КодСоб=12",
            "Клапан открыт\t                КодСоб=13",
            "Загазованности «Порог1 СO» нет\tКодСоб=14",
            "Загазованности «Порог2 СO» нет\tКодСоб=15",
            "Загазованности «Порог1 СH» нет\tКодСоб=16",
            "Загазованности «Порог2 СH» нет\tКодСоб=17",
            "Загазованности «Порог1 СУГ» нет\tКодСоб=18",
            "Загазованности «Порог2 СУГ» нет\tКодСоб=19",
            "Восстановление связи\t        КодСоб=20",
            "Задымления нет\t                КодСоб=21",
            "Внешний контакт выключен\t    КодСоб=22",
            "Обрыва клапана нет\t            КодСоб=23",
            "Короткое замыкание  сенсора\tКодСоб=24",
            "Обрыв  сенсора\tКодСоб=25",
            "Короткого замыкания  сенсора — нет\tКодСоб=26",
            "Обрыва  сенсора — нет\t        КодСоб=27",
            "Кнопка «Тест»\t                КодСоб=28",
            "Реле БУР включено\t            КодСоб=29",
            "Реле БУР выключено\t            КодСоб=30",
            "Вход БВх включен\t            КодСоб=31",
            "Вход БВх выключен\t            КодСоб=32",
            "Клапан БСУ-КЕ закрыт\t        КодСоб=33",
            "Реле1 БСУ-КЕ включено\t\t\tКодСоб=34",
            "Реле1 БСУ-КЕ выключено\t\t\tКодСоб=35",
            "Реле2 БСУ-КЕ включено Команда открытие клапана КодСоб=36",
            "Реле2 БСУ-КЕ выключено Команда закрытия клапана КодСоб=37",
            "Задымление от БСУ-КЕ\t        КодСоб=38",
            "Взлом от БСУ-КЕ\t            КодСоб=39",
            "Авария1 от БСУ-КЕ Нет питания  КодСоб=40",
            "Авария2 от БСУ-КЕ\t            КодСоб=41",
            "Поставлен на охрану\t        КодСоб=42",
            "Снят с охраны\t                КодСоб=43",
            "\tКодСоб=44",
            "\tКодСоб=45",
            "\tКодСоб=46",
            "\tКодСоб=47",
            "\tКодСоб=48",
            "\tКодСоб=49",
            "\tКодСоб=50",
            "\tКодСоб=51",
            "Клапан БСУ-КЕ открыт\t        КодСоб=52",
            "Задымления — нет\t            КодСоб=53",
            "Взлома — нет\t                КодСоб=54",
            "Авария1 — нет, Питание вкл     КодСоб=55",
            "Авария2 — нет\t                КодСоб=56",
            "\tКодСоб=57",
            "\tКодСоб=58",
            "\tКодСоб=59",
            "Прибор включен\t                КодСоб=60",
            "\tКодСоб=61",
            "\tКодСоб=62",
            "Неисправность БСУ-КЕ\t        КодСоб=63",
            "\tКодСоб=64",
            "\tКодСоб=65",
            "\tКодСоб=66",
            "Обрыв клапана БСУ-КЕ\t        КодСоб=67",
            "Обрыва клапана БСУ-КЕ — нет\tКодСоб=68",
            "\tКодСоб=69",
            "\tКодСоб=70",
            "\tКодСоб=71",
            "Корткое замыкание пожарного входа БСУ-КЕ\t        КодСоб=72",
            "Корткого замыкания пожарного входа БСУ-КЕ — нет\tКодСоб=73",
            "Обрыв пожарного входа БСУ-КЕ\t                    КодСоб=74",
            "Обрыва пожарного входа БСУ-КЕ — нет\t            КодСоб=75",
            "Реле3 БСУ-КЕ включено\t        КодСоб=76",
            "Реле3 БСУ-КЕ выключено\t        КодСоб=77",
            "\tКодСоб=78"};
    }
}
