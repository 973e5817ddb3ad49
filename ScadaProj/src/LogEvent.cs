/*
 * Stores one logged device event (text, code, sequence number, address and event time) plus the
 * moment the entry was created, exposed as read-only display strings. The class is also a List of
 * itself. Add builds an entry, appends it to this instance and then raises NewEvent, so listeners
 * already find the new entry in the list.
 */
using System;
using System.Collections.Generic;

namespace ScadaProj
{
    [Serializable]
    public class LogEvent : List<LogEvent>
    {
        string txtEvent;
        byte codeEvent;
        uint numEvent;
        byte adrEvent;
        DateTime dtEvent, dtNow;

        public LogEvent() { }

        public LogEvent(string txtEvent, byte codeEvent, uint numEvent, byte adrEvent, DateTime dtEvent)
        {
            this.txtEvent = txtEvent;
            this.codeEvent = codeEvent;
            this.numEvent = numEvent;
            this.adrEvent = adrEvent;
            this.dtEvent = dtEvent;
            // Creation time, kept apart from the event's own timestamp.
            dtNow = DateTime.Now;


        }
        public string TxtEvent
        {
            get { return txtEvent; }
        }
        public byte CodeEvent
        {
            get { return codeEvent; }
        }
        public uint NumEvent
        {
            get { return numEvent; }
        }
        public byte AdrEvent
        {
            get { return adrEvent; }
        }
        public string DateEvent
        {
            get { return dtEvent.ToShortDateString(); }
        }
        public string TimeEvent
        {
            get
            {
                string t = "";
               // Any exception leaves t empty, so the getter returns an empty string instead of
               // throwing.
               try
                   {
                      int ss = dtEvent.TimeOfDay.ToString().IndexOf('.');
                     
                      // TimeSpan text is hh:mm:ss.fffffff, so length minus the index of '.' keeps
                      // eight characters: 13:05:07.1234567 has length 16 and '.' at index 8,
                      // giving 13:05:07.
                      if (ss != -1)
                         t = dtEvent.TimeOfDay.ToString().Substring(0, dtEvent.TimeOfDay.ToString().Length - dtEvent.TimeOfDay.ToString().IndexOf('.'));
                      else if(ss==-1)
                         t = dtEvent.TimeOfDay.ToString();
                    }
               catch (Exception)
                   {
                      
                    }
                return t;
            }
        }
        public string NowDate
        {
            get {
                // Trims the fractional seconds of the creation time of day the same way as
                // TimeEvent when a fraction is present.
                string t= dtNow.TimeOfDay.ToString().Substring(0, dtNow.TimeOfDay.ToString().Length - dtNow.TimeOfDay.ToString().IndexOf('.'));
                return t; }
        }
        public string NowTime
        {
            get { return dtNow.ToLongTimeString(); }
        }

        public event EventHandler NewEvent;
        ///<summary>
        /// Метод добавления позиции в массив !!
        ///</summary>
        public void Add(string txtEvent, byte codeEvent,uint numEvent, byte adrEvent,DateTime dtEvent)
        {
            Add(new LogEvent(txtEvent, codeEvent, numEvent, adrEvent, dtEvent));
            // Raised only after the entry is in the list; the sender is the list itself.
            if (NewEvent != null) NewEvent(this, EventArgs.Empty);
        }
    }
}
