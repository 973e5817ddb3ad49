using System;
using System.Collections.Generic;

namespace ScadaProj
{
   /* Ожидание:
{
  "cmd": "get_data_resp",
  "devEui": "01 60 87 15 00 00 97 38",
  "status": true,
  "totalNum": 2,
  "direction": "TX",
  "data_list": [
    {                                   // uplink      RX
      "gatewayId": "00-80-00-00-A0-35-A0-1A",
      "ack": false,
      "data": "ModBus",
      "dr": "SF8BW250",
      "fcnt": 40,
      "freq": 869,
      "port": 2,
      "rssi": -15,
      "snr": 10,
      "ts": 1633340727277,
      "type": "Class A"
    },

    {                  // downlink        TX
      "cmd": "tx",
      "devEui": "01 60 87 15 00 00 97 38",
      "appEui": "FF-FF-FF-FF-FF-FF-FF-FF",
      "ts": 1633340727000,
      "gatewayId": "00-80-00-00-A0-35-A0-1A",
      "data": "01 22 00 00 84 10 00 01 00 38 00 02 00 02 00 01 94 52",
      "dr": "SF9BW125",
      "power": 0,
      "freq": 869.000,
      "port": 10,
      "ack": false,
      "fcnt": 185,
      "noDelay": true
    }
  ]
}
   */
    public class GetDataResp
    {
        public string appEui { get; set; }
        public string cmd { get; set; }
        public List<DataList> data_list { get; set; }
        public string devEui { get; set; }
        public string direction { get; set; }
        public bool status { get; set; }
        public int totalNum { get; set; }
        public DateTime GetTime(int num)
        {
            // Base is 1970-01-01 04:00 with Kind Unspecified; ts milliseconds are added, e.g. ts
            // 1000 gives 04:00:01. A num at or past Count returns the base instead of throwing. A
            // negative num or null data_list throws.
            DateTime dt1970 = new DateTime(1970, 1, 1, 4, 0, 0);
            if (num < data_list.Count)
            {
                dt1970 = dt1970.AddMilliseconds(data_list[num].ts);
            }
            return dt1970;
        }

        /// <summary>
        /// The same struct holds uplink and downlink entries. Fields absent from an entry stay at
        /// their defaults (false, null, 0).
        /// </summary>
        public struct DataList
        {
            public bool ack { get; set; }
            public string data { get; set; }
            public string dr { get; set; }
            public int fcnt { get; set; }
            public int freq { get; set; }
            public string gatewayId { get; set; }
            public int port { get; set; }
            public int rssi { get; set; }
            public float snr { get; set; }
            public long ts { get; set; }
            public string type { get; set; }
        }
    }
}
