/*
 * Builds a Modbus RTU style frame: address byte, command byte and optional payload, followed by a
 * CRC-16 over those bytes with the low byte first. getFirmCommand collects the bytes in buff and
 * passes them to getCrc before appending the checksum.
 */
using System.Collections.Generic;
using System.Linq;

namespace ClassTestApp
{
    public struct Modbus
    {
        private const ushort myPolinom = 0xA001;
        private List<byte> buff;

        //-------сформировать ответ----------
        public byte[] getFirmCommand(byte command, byte[] data, byte adr)
        {
            buff = new List<byte>();
            buff.Clear();
            buff.Add(adr);
            buff.Add(command);
            if (data != null)
            {
                for (int i = 0; i < data.Length; i++)
                    buff.Add(data[i]);
            }
            
            // The CRC covers only address, command and data. It is computed before its own two
            // bytes are added.
            ushort Crc = getCrc(buff.ToArray());
            buff.Add((byte)(Crc & 0xff));
            buff.Add((byte)((Crc >> 8) & 0xff));
            return buff.ToArray();
        }

        //--------вычисляет Crc для массива байт---------
        private ushort getCrc(byte[] mdbBuf)
        {
            ushort regbuf = 0xFFFF;
            byte temp;
            for (int i = 0; i < mdbBuf.Length; i++)
            {
                temp = mdbBuf[i];
                for (int j = 0; j < 8; j++)
                {
                    // & binds tighter than ^, so only the lowest bit of temp is mixed in. Each
                    // byte is fed least significant bit first, and 0xA001 is the bit-reversed form
                    // of the 0x8005 polynomial.
                    regbuf = (ushort)(regbuf ^ temp & 0x01);
                    if ((regbuf & 0x01) != 0)
                        regbuf = (ushort)((regbuf >> 1) ^ myPolinom);
                    else
                        regbuf >>= 1;
                    temp >>= 1;
                }
            }
            return regbuf;
        }
    }

}
