/*
 * Decodes a fixed-layout status frame into the public fields of a ModbusSz, then into alert flags
 * and a numbered text list. The frame arrives either as a hex string or as raw bytes.
 * DecodeData(string) turns the hex into bytes with GetByte and passes them to DecodeData(byte[]).
 * That method fills the numeric fields from fixed offsets, then picks GetStatus or GetStatusPde by
 * the device type in bytes 6 and 7. Both status methods compare Dev with that type, so Dev should
 * be set before decoding, and fields a path does not assign keep their earlier values.
 */
using System;
using System.Linq;
using System.Text;

namespace ScadaProj
{
    public class ModbusSz
    {
        /// <summary>
        /// Holds the last frame accepted by DecodeData(byte[]), and GetStatusPde reads byte 8 from
        /// it directly. It stays null until a frame of at least 28 bytes has been decoded.
        /// </summary>
        private byte[] data;
        /// <summary>
        /// This is compared with TypeDev in both status methods to raise AlertType, so it must be
        /// assigned before DecodeData is called.
        /// </summary>
        public TypeObjScada Dev { get; set; }
        public int Adr { get; set; }
        public int NumZ { get; set; }
        public int AdrBsu { get; set; }
        public int Ver { get; set; }
        public uint Time { get; set; }
        /// <summary>
        /// Only set when the frame has more than 31 bytes; shorter frames leave the previous value
        /// in place.
        /// </summary>
        public int MinSec { get; set; }
        public int TypeDev { get; set; }
        /// <summary>
        /// The status methods test these one bit at a time, and which frame bytes they are copied
        /// from depends on TypeDev.
        /// </summary>
        public int StatusH { get; set; }
        public int StatusL { get; set; }
        public int ControlH { get; set; }
        public int ControlL { get; set; }
        public int Gas { get; set; }
        public int Termo { get; set; }
        public int ValueGas1 { get; set; }
        public int ValueGas2 { get; set; }
        public int AdrMasterBsu { get; set; }
        public int ConfigDIPswich { get; set; }
        public int Slave { get; set; }
        public int StartAdr { get; set; }
        public int PowerRadio { get; set; }
        public int NumRadio { get; set; }
        public bool AlertGasCO1 { get; set; }
        public bool AlertGasCO2 { get; set; }
        public bool AlertGasCH1 { get; set; }
        public bool AlertGasCH2 { get; set; }
        /// <summary>
        /// Rebuilt on each successful decode with one line per raised condition, each prefixed by a
        /// running index from 0 and ended with CR LF. It is empty when nothing is raised.
        /// </summary>
        public string TextAlert { get; set; }
        public bool AlertType { get; set; }
        public bool AlertBtTest { get; set; }
        public bool AlertFault { get; set; }
        public bool AlertValve { get; set; }
        public bool AlertFire { get; set; }
        public bool AlertTermo { get; set; }
        public bool AlertValveBreak { get; set; }
        public bool AlertSensorBreak { get; set; }
        public bool AlertNoLink { get; set; }
        public bool AlertSensorClosure { get; set; }
        public bool AlertNotCalibrated { get; set; }
        public bool AlertExternalContact { get; set; }
        /// <summary>
        /// Summary of the alarm-class flags, set by the status methods from the flags they have
        /// just assigned; the warning-class flags feed AlertWarning instead.
        /// </summary>
        public bool Alert { get; set; }

        public bool AlertWarning { get; set; }

        /// <summary>
        /// Alert1, Alert2, AlertTO, AlertNoLinkBsu and AlertBreak are only assigned by
        /// GetStatusPde, so GetStatus leaves them as they were.
        /// </summary>
        public bool Alert1 { get; set; }
        public bool Alert2 { get; set; }
        public bool AlertTO { get; set; }
        public bool AlertNoLinkBsu { get; set; }
        public bool AlertBreak { get; set; }

        /// <summary>
        /// Returns the stored array itself, not a copy, so writing into it changes the kept frame.
        /// </summary>
        public byte[] Data
        {
            get { return data; }
        }

        

        /// <summary>
        /// Entry point for hex text. A string that fails to parse yields the one-byte placeholder
        /// from GetByte, which the length check rejects, so the method then returns false.
        /// </summary>
        public bool DecodeData(string st)
        {
            byte[] b = GetByte(st);
            return DecodeData(b);
        }

        /// <summary>
        /// Splits the text into two-character pairs and parses each pair as base 16. Any exception
        /// is swallowed, including one from a non-hex character or a null string, and the one-byte
        /// placeholder is returned instead.
        /// </summary>
        private byte[] GetByte(string st)
        {
            byte[] result = new byte[1];
            try
            {
                // Sized from the length before padding: a three-character string gives (3 + 1) / 2
                // = 2 pairs, which matches the padded length of 4.
                string[] bytes = new string[(st.Length + 1) / 2];

                // Odd input gets a trailing 0 added, so "1A2" becomes "1A20" and yields {0x1A,
                // 0x20}.
                if (st.Length % 2 == 1)
                    st += "0";

                for (int i = 0; i < st.Length; i += 2)
                {
                    bytes[i / 2] = string.Format("{0}{1}", st[i], st[i + 1]);
                }

                //convert each string into byte
                result = bytes.Select(value => Convert.ToByte(value, 16)).ToArray();
            }
            catch (Exception)
            {

            }
            return result;
        }

        /// <summary>
        /// Accepts only frames of at least 28 bytes, because offsets up to 27 are read
        /// unconditionally. Anything shorter, or null, returns false and leaves every field
        /// unchanged. On success the array is kept as Data, the fields are filled, and the status
        /// path chosen by TypeDev sets the alert flags.
        /// </summary>
        public bool DecodeData(byte[] data)
        {
            if (data != null && data.Length > 27)
            {
                this.data = data;

                Adr = data[3];//Адрес устройства	
                // Two-byte fields are big-endian, high byte first: bytes 0x01, 0x02 give 1 * 256 +
                // 2 = 258.
                NumZ = (data[0] << 8) + data[1]; //Номер образца	
                AdrBsu = data[2];//Адрес БШУ	
                Ver = (data[4] << 8) + data[5];//Версия програмного обеспечения	
                TypeDev = (data[6] << 8) + data[7];//Тип устройства	
                // For TypeDev 32773 the status bits come from bytes 10 and 11, the same bytes
                // ControlH and ControlL read below. Every other type takes them from bytes 8 and
                // 9.
                if (TypeDev == 32773)
                {
                    StatusH = data[10];
                    StatusL = data[11];
                }
                else
                {
                    StatusH = data[8];
                    StatusL = data[9];
                }
                // The control bytes are read from 10 and 11 whatever TypeDev is.
                ControlH = data[10];

                ControlL = data[11];//Конроль	
                Gas = (data[12] << 8) + data[13];//Газ	
                Termo = (data[14] << 8) + data[15];//Температура	
                ValueGas1 = (data[16] << 8) + data[17];//Состояние датчика	
                ValueGas2 = (data[18] << 8) + data[19];//Состояние датчика	
                AdrMasterBsu = (data[20] << 8) + data[21];//Адрес Мастера

                ConfigDIPswich = (data[22] << 8) + data[23];//Конфигурация DIPswicha	
                Slave = data[24];//Ведомый	
                StartAdr = data[25];//Начальный адрес	
                PowerRadio = data[26];//Мощность радио	
                NumRadio = data[27];//Номер радиоканала

                // Reads bytes 22 and 23 again, the same pair ConfigDIPswich is built from, as an
                // unsigned big-endian value.
                Time = (uint)(data[22] << 8) + data[23];
                if (data.Length > 31)
                    MinSec = data[31];

                // The same TypeDev test that chose the status bytes above also chooses how their
                // bits are decoded, so the two choices stay paired.
                if (TypeDev == 32773)
                {
                    GetStatusPde();
                }
                else
                    GetStatus();

                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps StatusH and StatusL onto alert flags bit by bit, appending a text line for each set
        /// bit. Each flag is rewritten from its bit on every call, so a cleared bit clears a flag
        /// left by an earlier frame. Example: StatusH = 0x05 sets AlertGasCO1 (bit 0) and
        /// AlertFault (bit 2), giving lines numbered 0 and 1.
        /// </summary>
        private void GetStatus()//StatusH StatusL
        {
            StringBuilder stb = new StringBuilder();
            int n = 0;
            // Only the three Dev values listed are checked against an expected TypeDev code, and
            // any other Dev clears AlertType. A mismatch line, when present, takes index 0 in the
            // text.
            if (Dev == TypeObjScada.LoRaWanCH && TypeDev != 32769)
            {
                stb.Append(n++ + ". Не соответствует тип устройства\r\n");
                AlertType = true;
            }
            else if (Dev == TypeObjScada.LoRaWanCO && TypeDev != 32772)
            {
                stb.Append(n++ + ". Не соответствует тип устройства\r\n");
                AlertType = true;
            }
            else if (Dev == TypeObjScada.PdeLora && TypeDev != 32773)
            {
                stb.Append(n++ + ". Не соответствует тип устройства\r\n");
                AlertType = true;
            }
            else AlertType = false;


            if ((StatusH & 1) == 1)
            {
                stb.Append(n++ + ". Срабатывание Порог 1 СО\r\n");//Срабатывание Порог 1 СО 
                AlertGasCO1 = true;
            }
            else if ((StatusH & 1) == 0)
                AlertGasCO1 = false;
            if (((StatusH >> 1) & 1) == 1)
            {
                stb.Append(n++ + ". Срабатывание Порог 2 СО\r\n");//Срабатывание Порог 2 СО

                AlertGasCO2 = true;
            }
             else if (((StatusH >> 1) & 1) == 0)
                AlertGasCO2 = false;

            if (((StatusH >> 2) & 1) == 1)
            {
                stb.Append(n++ + " Неисправность\r\n");//Неисправность

                AlertFault = true;
            }
            else if (((StatusH >> 2) & 1) == 0)
                AlertFault = false;
            if (((StatusH >> 3) & 1) == 1)
            {
                stb.Append(n++ + " Кнопка тест\r\n");//Кнопка тест

                AlertBtTest = true;
            }
            else if (((StatusH >> 3) & 1) == 0)
                AlertBtTest = false;

            if (((StatusH >> 4) & 1) == 1)
            {
                stb.Append(n++ + " Состояние клапана(закрыт)\r\n");//Состояние клапана(закрыт)

                AlertValve = true;
            }
            else if (((StatusH >> 4) & 1) == 0)
                AlertValve = false;

            if (((StatusH >> 5) & 1) == 1)
            {
                stb.Append(n++ + ". Срабатывание Порог 1 СН\r\n");//Срабатывание Порог 1 СН

                AlertGasCH1 = true;
            }
            else if (((StatusH >> 5) & 1) == 0)
                AlertGasCH1 = false;
            if (((StatusH >> 6) & 1) == 1)
            {
                stb.Append(n++ + ". Срабатывание Порог 2 СН\r\n");//Срабатывание Порог 2 СН

                AlertGasCH2 = true;
            }
            else if (((StatusH >> 6) & 1) == 0)
                AlertGasCH2 = false;

            // Bit 7 of StatusH adds a text line and uses up an index but sets no flag, so it
            // affects neither Alert nor AlertWarning.
            if (((StatusH >> 7) & 1) == 1)
            {
                stb.Append(n++ + "-\r\n");
            }

            if ((StatusL & 1) == 1)
            {
                stb.Append(n++ + ". Дымовой датчик\r\n");//Дымовой датчик

                AlertFire = true;
            }
            else if ((StatusL & 1) == 0)
                AlertFire = false;
            if (((StatusL >> 1) & 1) == 1)
            {
                stb.Append(n++ + ". Внешний контакт\r\n");//Внешний контакт

                AlertExternalContact = true;
            }
            else if (((StatusL >> 1) & 1) == 0)
                AlertExternalContact = false;

            if (((StatusL >> 2) & 1) == 1)
            {
                stb.Append(n++ + ". Температура не в норме\r\n");//Температура не в норме

                AlertTermo = true;
            }
            else if (((StatusL >> 2) & 1) == 0)
                AlertTermo = false;

            if (((StatusL >> 3) & 1) == 1)
            {
                stb.Append(n++ + ". nolink\r\n");// nolink

                AlertNoLink = true;
            }
            else if (((StatusL >> 3) & 1) == 0)
                AlertNoLink = false;

            if (((StatusL >> 4) & 1) == 1)
            {
                stb.Append(n++ + ". Замыкание Датчика GAS\r\n");//Замыкание Датчика GAS

                AlertSensorClosure = true;
            }
            else if (((StatusL >> 4) & 1) == 0)
                AlertSensorClosure = false;
            if (((StatusL >> 5) & 1) == 1)
            {
                stb.Append(n++ + ". Обрыв Датчика GAS\r\n");//Обрыв Датчика GAS

                AlertSensorBreak = true;
            }
            else if (((StatusL >> 5) & 1) == 0)
                AlertSensorBreak = false;
            if (((StatusL >> 6) & 1) == 1)
            {
                stb.Append(n++ + ". Обрыв клапана\r\n");//Обрыв клапана

                AlertValveBreak = true;
            }
            else if (((StatusL >> 6) & 1) == 0)
                AlertValveBreak = false;
            if (((StatusL >> 7) & 1) == 1)
            {
                stb.Append(n++ + ". Неоткалиброван\r\n");//Неоткалиброван

                AlertNotCalibrated = true;
            }
            else if (((StatusL >> 7) & 1) == 0)
                AlertNotCalibrated = false;

            TextAlert = stb.ToString();


            // Alert is true when any listed alarm flag or AlertValveBreak is set. It reads the
            // flags assigned above, so it has to stay after the bit checks.
            if (!(!AlertFire && !AlertGasCH1 && !AlertGasCH2 && !AlertGasCO1 && !AlertGasCO2 && !AlertNoLink
                && !AlertNotCalibrated && !AlertSensorBreak && !AlertSensorClosure && !AlertTermo
                && !AlertValve) || AlertValveBreak)
                Alert = true;
            else
                Alert = false;

            if (AlertExternalContact || AlertBtTest || AlertFault || AlertType)
            {
                AlertWarning = true;
            }
            else
                AlertWarning = false;

        }

        /// <summary>
        /// Decodes the bits for TypeDev 32773, where StatusH and StatusL were copied from bytes 10
        /// and 11. The layout differs from GetStatus: the CO thresholds come from StatusL bits 4
        /// and 5, and the fault comes from StatusH bit 1. Several bits set Alert1, Alert2, AlertTO,
        /// AlertBreak and AlertNoLinkBsu instead of the GetStatus flags.
        /// </summary>
        private void GetStatusPde()
        {
            StringBuilder stb = new StringBuilder();
            int n = 0;
            // Same type check as GetStatus. With Dev set to PdeLora it never reports a mismatch
            // here, because this method only runs for TypeDev 32773.
            if (Dev == TypeObjScada.LoRaWanCH && TypeDev != 32769)
            {
                stb.Append(n++ + ". Не соответствует тип устройства\r\n");
                AlertType = true;
            }
            else if (Dev == TypeObjScada.LoRaWanCO && TypeDev != 32772)
            {
                stb.Append(n++ + ". Не соответствует тип устройства\r\n");
                AlertType = true;
            }
            else if (Dev == TypeObjScada.PdeLora && TypeDev != 32773)
            {
                stb.Append(n++ + ". Не соответствует тип устройства\r\n");
                AlertType = true;
            }
            else AlertType = false;


            if ((StatusL >> 4 & 1) == 1)
            {
                stb.Append(n++ + ". Срабатывание Порог 1 СО\r\n");//Срабатывание Порог 1 СО 
                AlertGasCO1 = true;
            }
            else if ((StatusL >> 4 & 1) == 0)
                AlertGasCO1 = false;
            if ((StatusL >> 5 & 1) == 1)
            {
                stb.Append(n++ + ". Срабатывание Порог 2 СО\r\n");//Срабатывание Порог 2 СО

                AlertGasCO2 = true;
            }
            else if ((StatusL >> 5 & 1) == 0)
                AlertGasCO2 = false;

            if (((StatusH >> 1) & 1) == 1)
            {
                stb.Append(n++ + " Неисправность\r\n");//Неисправность

                AlertFault = true;
            }
            else if (((StatusH >> 1) & 1) == 0)
                AlertFault = false;

            // The test button comes from raw frame byte 8, bit 3, not from StatusH, which holds
            // byte 10 on this path. This relies on the data field that DecodeData(byte[]) assigned
            // just before calling this method.
            if ((data[8] >> 3 & 1) == 1)
            {
                stb.Append(n++ + " Кнопка тест\r\n");//Кнопка тест

                AlertBtTest = true;
            }
            else if ((data[8] >> 3 & 1) == 0)
                AlertBtTest = false;

            if (((StatusH >> 4) & 1) == 1)
            {
                stb.Append(n++ + " Состояние клапана(закрыт)\r\n");//Состояние клапана(закрыт)

                AlertValve = true;
            }
            else if (((StatusH >> 4) & 1) == 0)
                AlertValve = false;

            if (((StatusH >> 5) & 1) == 1)
            {
                stb.Append(n++ + ". Срабатывание Порог 1 СН\r\n");//Срабатывание Порог 1 СН

                AlertGasCH1 = true;
            }
            else if (((StatusH >> 5) & 1) == 0)
                AlertGasCH1 = false;
            if (((StatusH >> 6) & 1) == 1)
            {
                stb.Append(n++ + ". Срабатывание Порог 2 СН\r\n");//Срабатывание Порог 2 СН

                AlertGasCH2 = true;
            }
            else if (((StatusH >> 6) & 1) == 0)
                AlertGasCH2 = false;

            if (((StatusH >> 7) & 1) == 1)
            {
                stb.Append(n++ + ". Авария 1\r\n");
                Alert1 = true;
            }
            else if (((StatusH >> 7) & 1) == 0)
                Alert1 = false;


            if ((StatusL & 1) == 1)
            {
                stb.Append(n++ + ". Дымовой датчик\r\n");//Дымовой датчик

                AlertFire = true;
            }
            else if ((StatusL & 1) == 0)
                AlertFire = false;
            if (((StatusL >> 1) & 1) == 1)
            {
                stb.Append(n++ + ". Внешний контакт\r\n");//Внешний контакт

                AlertExternalContact = true;
            }
            else if (((StatusL >> 1) & 1) == 0)
                AlertExternalContact = false;

            // StatusL bit 2 sets Alert2 here, where GetStatus reads the same bit as the
            // temperature alarm.
            if (((StatusL >> 2) & 1) == 1)
            {
                stb.Append(n++ + ". Авария 2\r\n");

                Alert2 = true;
            }
            else if (((StatusL >> 2) & 1) == 0)
                Alert2 = false;

            if (((StatusL >> 3) & 1) == 1)
            {
                stb.Append(n++ + ". АВАРИЯ ТО\r\n");

                AlertTO = true;
            }
            else if (((StatusL >> 3) & 1) == 0)
                AlertTO = false;

            // StatusH bit 3 is the break-in flag on this path, whereas GetStatus reads the same
            // bit as the test button.
            if (((StatusH >> 3) & 1) == 1)
            {
                stb.Append(n++ + ". Взлом\r\n");

                AlertBreak = true;
            }
            else if (((StatusH >> 3) & 1) == 0)
                AlertBreak = false;

            if (((StatusL >> 6) & 1) == 1)
            {
                stb.Append(n++ + ". Обрыв клапана\r\n");//Обрыв клапана

                AlertValveBreak = true;
            }
            else if (((StatusL >> 6) & 1) == 0)
                AlertValveBreak = false;
            if (((StatusL >> 7) & 1) == 1)
            {
                stb.Append(n++ + ". Нет связи БСУ с  ведомыми\r\n");

                AlertNoLinkBsu = true;
            }
            else if (((StatusL >> 7) & 1) == 0)
                AlertNoLinkBsu = false;

            TextAlert = stb.ToString();


            // AlertNoLink, AlertNotCalibrated, AlertSensorBreak, AlertSensorClosure and AlertTermo
            // are not assigned on this path. They contribute whatever an earlier GetStatus call
            // left, or false on a fresh object, and AlertNoLinkBsu enters through its own OR term.
            if (!(!AlertFire && !AlertGasCH1 && !AlertGasCH2 && !AlertGasCO1 && !AlertGasCO2 && !AlertNoLink
                && !AlertNotCalibrated && !AlertSensorBreak && !AlertSensorClosure && !AlertTermo
                && !AlertValve && !AlertValveBreak && !Alert1 && !Alert2 && !AlertTO && !AlertBreak) || AlertNoLinkBsu)
                Alert = true;
            else
                Alert = false;

            // Same warning rule as GetStatus, except that AlertBtTest here was taken from byte 8
            // rather than from the status bytes.
            if (AlertExternalContact || AlertBtTest || AlertFault || AlertType)
            {
                AlertWarning = true;
            }
            else
                AlertWarning = false;

        }
    }
}
