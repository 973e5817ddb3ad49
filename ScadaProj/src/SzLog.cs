/*
 * Collects Gas and Termo values as strings, stamped with the local date and time at creation;
 * SzMessage is a plain record of address, device type, name and message.
 */
using System;
using System.Collections.Generic;

namespace ScadaProj
{
  public class SzLog : List<SzLog>
  {
    public string Date { get; set; }
    public string Time { get; set; }

    public string Gas { get; set; }
    public string Termo { get; set; }

    public SzLog() { }

    public SzLog(string gas, string termo)
    {
      Date = DateTime.Now.ToShortDateString();
      Time = DateTime.Now.ToLongTimeString();

      Gas = gas;
      Termo = termo;
    }
    public void Add(string gas, string termo)
    {
      // Beyond 500,000 entries the oldest goes first, capping the list at 500,001.
      if (this.Count > 500000) RemoveAt(0);
      this.Add(new SzLog(gas, termo));
    }

  }

    public class SzMessage
    {
        public byte Adr { get; set; }
        public TypeObjScada Dev { get; set; }

        public string Name { get; set; }

        public string Message { get; set; }

        public SzMessage() { }
    }
}
