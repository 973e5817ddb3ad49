/*
 * Parses one gateway text line into separate string fields, setting err instead of throwing when
 * the line cannot be read.
 */
using System;

namespace ScadaProj
{
    public class DataLoraWan
    {
        public string GatewayID { get; set; }
        public string DevEUI { get; set; }
        public string DateTime { get; set; }
        public string TypeData { get; set; }
        public string Data { get; set; }
        public byte[] DataByte { get; set; }
        public string DR { get; set; }
        public string Fcnt { get; set; }
        public string Freq { get; set; }
        public string Port { get; set; }
        public string RSSI { get; set; }
        public string SNR { get; set; }
        /// <summary>
        /// True when the line had no "GW-" marker or a later delimiter was missing.
        /// </summary>
        public bool err = false;

        public DataLoraWan()
        {}

        /// <summary>
        /// A missing delimiter makes IndexOf return -1, which gives Substring a negative length;
        /// the resulting ArgumentOutOfRangeException is turned into err.
        /// </summary>
        public DataLoraWan(string st)
        {
            try
            {
                err = !InitializeData(st);
            }
            catch (ArgumentOutOfRangeException)
            {
                err = true;
            }
        }

        private bool InitializeData(string st)
        {
            // Fields are read in a fixed order, each from just after the previous delimiter: the
            // gateway id up to ':', then type, device EUI, date, frequency and data rate separated
            // by '|'.
            int point = st.IndexOf("GW-");
            if (point == -1) return false;
            else
            {
                GatewayID = st.Substring(point + 3, st.IndexOf(":", point + 3) - (point + 3));
                point = st.IndexOf(":", point + 3); 

                TypeData = st.Substring(point + 1, st.IndexOf("|", point + 1) - (point + 1));
                point = st.IndexOf("|", point + 1); 

                DevEUI = st.Substring(point + 1, st.IndexOf("|", point + 1) - (point + 1)); 
                // Spaces are removed, so "01 60 87" becomes "016087".
                DevEUI = DevEUI.Replace(" ", "");
                point = st.IndexOf("|", point + 1); 

                DateTime = st.Substring(point + 1, st.IndexOf("|", point + 1) - (point + 1));
                point = st.IndexOf("|", point + 1); 

                Freq = st.Substring(point + 1, st.IndexOf("|", point + 1) - (point + 1));
                point = st.IndexOf("|", point + 1); 

                DR = st.Substring(point + 1, st.IndexOf("|", point + 1) - (point + 1));
                point = st.IndexOf("RSSI", point + 1); 

                // The RSSI, CNT and PORT fields are located by their label and keep it, so RSSI
                // starts with "RSSI" rather than only the number.
                RSSI = st.Substring(point, st.IndexOf("|", point+5) - point);
                point = st.IndexOf("|", point + 5); 

                SNR = st.Substring(point+1, st.IndexOf("|", point+1) - (point + 1));
                point = st.IndexOf("CNT", point + 1); 

                Fcnt = st.Substring(point, st.IndexOf("|", point + 4) - point);
                point = st.IndexOf("PORT", point);

                Port = st.Substring(point, st.IndexOf("|", point + 5) - point);

                return true;
            }
        }

    }
}
