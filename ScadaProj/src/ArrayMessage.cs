/*
 * A list of messages in which each entry is itself an ArrayMessage carrying text, user and time,
 * capped at 60000 entries by dropping the oldest.
 */
using System;
using System.Collections.Generic;

namespace ScadaProj
{
    [Serializable()]
    public class ArrayMessage: List<ArrayMessage>
    {
        private string text;
        private string user;
        private DateTime dt;

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public string User
        {
            get { return user; }
            set { user = value; }
        }

        public DateTime Dt
        {
            get { return dt; }
            set { dt = value; }
        }

        public ArrayMessage()
        {

        }

        public ArrayMessage(string text , string user, DateTime dt)
        {
            this.text = text;
            this.user = user;
            this.dt = dt;
        }

        public void Add(string text, string user, DateTime dt)
        {
            this.Add(new ArrayMessage(text, user, dt)); 
            ThisMaxCount();
        }

        /// <summary>
        /// Removes from the front until at most 60000 remain; one Add at 60000 raises the count to
        /// 60001, and one removal brings it back.
        /// </summary>
        private void ThisMaxCount()
        {
            if (this.Count > 60000)
            {
                this.Remove(this[0]);
                ThisMaxCount();
            }
        }
    }
}
