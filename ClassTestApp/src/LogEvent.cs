/*
 * Records one device event and, as a list of itself, serves as the event log. The properties have
 * no setters, so entry data comes only from the constructor, and the five-argument Add appends an
 * entry and then raises NewEvent so a view can refresh.
 */
using System;
using System.Collections.Generic;


namespace ClassTestApp
{
    [Serializable]
    public class LogEvent : List<LogEvent>
    {
        private string txtEvent;
        public string TxtEvent
        {
            get { return txtEvent; }
        }
        private byte codeEvent;
        public byte CodeEvent
        {
            get { return codeEvent; }
        }
        private uint numEvent;
        public uint NumEvent
        {
            get { return numEvent; }
        }
        private byte adrEvent;
        public byte AdrEvent
        {
            get { return adrEvent; }
        }
        private DateTime dtEvent;
        public string DateEvent
        {
            get { return dtEvent.ToShortDateString(); }
        }
        public string TimeEvent
        {
            get { return dtEvent.ToLongTimeString(); }
        }
        /// <summary>
        /// Moment the entry object was created on this computer, kept apart from dtEvent, the event
        /// time passed to the constructor; the parameterless constructor leaves both at
        /// DateTime.MinValue.
        /// </summary>
        private DateTime dtNow;
        public string NowDate
        {
            get { return dtNow.ToShortDateString(); }
        }
        public string NowTime
        {
            get { return dtNow.ToLongTimeString(); }
        }

        public LogEvent()
        { }
        public LogEvent(string txtEvent, byte codeEvent, uint numEvent, byte adrEvent,DateTime dtEvent)
        {
            this.txtEvent = txtEvent;
            this.codeEvent = codeEvent;
            this.numEvent = numEvent;
            this.adrEvent = adrEvent;
            this.dtEvent = dtEvent;
            dtNow = DateTime.Now;
        }
        /// <summary>
        /// Raised only by the five-argument Add, not when entries are added through the inherited
        /// List methods; the sender is the log itself.
        /// </summary>
        public event EventHandler NewEvent;

        public void Add(string txtEvent, byte codeEvent, uint numEvent, byte adrEvent, DateTime dtEvent)
        {            
            this.Add(new LogEvent(txtEvent,codeEvent,numEvent,adrEvent,dtEvent));
            if (NewEvent != null)
                NewEvent(this, EventArgs.Empty);
        }
    }
}
