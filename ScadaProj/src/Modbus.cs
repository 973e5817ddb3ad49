using System;
using System.Collections.Generic;
using System.Linq;

namespace ScadaProj
{
    public struct Modbus
    {
        /// <summary>
        /// 0xA001, applied with right shifts in getCrc, so bits are taken least significant first.
        /// </summary>
        private const UInt16 myPolinom = 40961;
        private List<Byte> buff; // буфер для отправки в порт
        /// <summary>
        /// Осуществляет дополнение буфера и предков 
        /// символом CRC для дальнейшей отправки в порт
        /// </summary>
        /// <param name="command">Команда, отправляемая ведомому</param>
        /// <param name="data">Буфер данных для отправки</param>
        /// <returns>Буфер для отправки ведомому</returns>
        public byte[] getFirmCommand(byte command, byte[] data, byte adr)
        {
            // Добавить очистку перед каждой попыткой получения сообщения
            buff = new List<byte>();
            buff.Clear();

            // Address and command come first so the checksum covers them too.
            buff.Add(adr);
            buff.Add(command);

            // With null data the frame is only address, command and two checksum bytes.
            if (data != null)
            {

                for (int i = 0; i < data.Length; i++)
                    buff.Add(data[i]);
            }

            // Счет контрольной суммы, для подтверждения корректной передачи данных
            UInt16 res = getCrc(buff.ToArray());

            // Присоединение счетчика к конечному результату
            buff.Add((byte)(res & 0xFF));
            // Low byte goes first, then high: a checksum of 0x1234 is appended as 0x34, 0x12.
            buff.Add((byte)(res >> 8 & 0xFF));
            return buff.ToArray();
        }

        /// <summary>
        /// Осуществляет рассчет CRC для буфера обмена
        /// и возвращает целочисленный результат
        /// </summary>
        /// <param name="mdbBuf">Буфер обмена, которые необходимо дополнить кодом CRC</param>
        /// <returns>Целочисленный результат CRC</returns>
        private UInt16 getCrc(byte[] mdbBuf)
        {
            UInt16 C;
            byte TmpChar;
            // Starts from all ones, so an empty buffer gives 0xFFFF.
            C = 0xFFFF;

            for (int i = 0; i < mdbBuf.Length; i++)
            {
                TmpChar = mdbBuf[i];
                for (int j = 0; j < 8; j++)
                {
                    // Only the lowest bit of the current byte is mixed in per step, then the byte
                    // shifts right.
                    C = (UInt16)(C ^ (TmpChar & 1));
                    if ((C & 1) == 1)
                        C = (UInt16)((C >> 1) ^ myPolinom);
                    else
                        C = (UInt16)(C >> 1);
                    TmpChar = (byte)(TmpChar >> 1);
                }
            }
            return (C);
        }
    }
}
