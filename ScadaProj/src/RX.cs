/*
 * Holds one rx message from the WebSocket server and converts its millisecond timestamp to a
 * DateTime.
 */
using System;

namespace ScadaProj
{
    /* {"cmd":"rx","data":"ModBus",
     * "devEui":"01 60 87 15 00 00 9F 73",
     * "gatewayId":"00-80-00-00-A0-00-09-07",
     * "ts":1630512362134}
     * */

    public class RX
    {
        public string appEui;
        public string cmd;
        public string data;
        public string devEui;
        public string gatewayId;
        public long ts;
        public bool ack;
        public string dr;
        public int fcnt;
        public int freq;
        public int port;
        public int rssi;
        public float snr;
        public string type;

        /// <summary>
        /// Adds ts milliseconds to 1970-01-01 04:00, so ts 0 gives 04:00 on that date and ts
        /// 3600000 gives 05:00.
        /// </summary>
        public DateTime GetTime()
        {
            DateTime dt1970 = new DateTime(1970, 1, 1, 4, 0, 0);
            dt1970 = dt1970.AddMilliseconds(ts);
            return dt1970;
        }
    }
}
