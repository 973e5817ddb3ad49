/*
 * Holds one event-log element of a SCADA form: its layout (size, location, owning form), link
 * settings and a DataTable of log rows. It also acts as a Guid-keyed dictionary of child log
 * elements, which its Add overloads create. Each incoming SzMessage goes through NewEvent, which
 * builds the table schema on first use, numbers the row from a per-instance counter and caps the
 * table at 200000 rows before forwarding the message to NewEventMessage subscribers. The other two
 * NewEvent overloads swap in an EventDev or a whole DataTable and raise NewEventLog, but only when
 * someone is subscribed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime.Serialization;


namespace ScadaProj
{
	[Serializable]
	public class ScadaLogEvent : Dictionary<Guid, ScadaLogEvent>, IScadaObj, ISerializable
	{
		private Size size;

		public string DevEui
		{
			get 
			{ 
				return this.devEui;
			}
			set 
			{ 
				this.devEui = value;
			}
		}

		public string Ip
		{
			get 
			{ 
				return this.ip;
			}
			set 
			{ 
				this.ip = value;
			}
		}

		public string Port
		{
			get 
			{ 
				return this.port;
			}
			set 
			{ 
				this.port = value;
			}
		}

		public string Login
		{
			get 
			{ 
				return this.login;
			}
			set 
			{ 
				this.login = value;
			}
		}

		public string Pass
		{
			get 
			{ 
				return this.pass;
			}
			set 
			{ 
				this.pass = value;
			}
		}

		public string GatewayId
		{
			get 
			{ 
				return this.gatewayId;
			}
			set 
			{ 
				this.gatewayId = value;
			}
		}
		

		public DataTable LogList
		{
			get 
			{ 
				return this.logList;
			}
			set 
			{ 
				this.logList = value;
			}
		}

		public string UserTextOn
		{
			get 
			{ 
				return this.userTextOn;
			}
			set 
			{ 
				this.userTextOn = value;
			}
		}

		public string UserTextOff
		{
			get 
			{ 
				return this.userTextOff;
			}
			set 
			{ 
				this.userTextOff = value;
			}
		}

		private Point location;

		private Guid formId;

		private string name;

		private Guid idGoForm;

		private Guid idInDev;

		private List<Guid> idDevLog = new List<Guid>();

		/// <summary>
		/// Starts as an empty DataTable with no columns, so InitializeDt replaces it with the full
		/// schema on the first logged message; a table assigned through LogList or
		/// NewEvent(DataTable) that already has columns is kept as is.
		/// </summary>
		private DataTable logList = new DataTable();

		private string nameGoForm;

		private string nameInDev;

		private Guid myId;

		private string userTextOn = "";

		private string userTextOff = "";

		/// <summary>
		/// Per-instance counter for the event-number column; the first logged message gets 0, the
		/// next 1, and so on.
		/// </summary>
		private int numEvent = 0;

		/// <summary>
		/// Set just before NewEventLog is raised, so it holds the current EventDev while handlers
		/// run.
		/// </summary>
		private EventDev dataEventMaster;
		
		public event EventHandler NewEventLog;//событие отвечающее за появление новых событий в журнале
		
		public event EventHandler<SzMessage> NewEventMessage;
		
		private string devEui;

		private string gatewayId;

		private string ip;

		private string port;

		private string login;

		private string pass;

		public EventDev DataEventMaster
		{
			get
			{
				return this.dataEventMaster;
			}
			set
			{
				this.dataEventMaster = value;
			}
		}

		/// <summary>
		/// Fixed to LogEvent for every instance; the setter discards any value given to it.
		/// </summary>
		public TypeObjScada TypeDevice
		{
			get
			{
				return TypeObjScada.LogEvent;
			}
			set
			{
			}
		}

		public Guid MyId
		{
			get 
			{ 
				return this.myId;
			}
			set 
			{ 
				this.myId = value;
			}
		}

		public Size Size
		{
			get
			{
				return this.size;
			}
			set
			{
				this.size = value;
			}
		}

		public Point Location
		{
			get 
			{ 
				return this.location;
			}
			set 
			{ 
				this.location = value;
			}
		}

		public Guid FormId
		{
			get 
			{ 
				return this.formId;
			}
			set 
			{ 
				this.formId = value;
			}
		}

		public string Name
		{
			get 
			{ 
				return this.name;
			}
			set 
			{ 
				this.name = value;
			}
		}

		public Guid IdGoForm
		{
			get 
			{ 
				return this.idGoForm;
			}
			set 
			{ 
				this.idGoForm = value;
			}
		}

		public string NameGoForm
		{
			get 
			{ 
				return this.nameGoForm;
			}
			set 
			{ 
				this.nameGoForm = value;
			}
		}

		public Guid IdInDev
		{
			get 
			{ 
				return this.idInDev;
			}
			set 
			{ 
				this.idInDev = value;
			}
		}

		public string NameInDev
		{
			get 
			{ 
				return this.nameInDev;
			}
			set 
			{ 
				this.nameInDev = value;
			}
		}
		
		public List<Guid> IdDevLog
		{
			get 
			{ 
				return this.idDevLog;
			}
			set 
			{ 
				this.idDevLog = value;
			}
		}
		
		
		public ScadaLogEvent()
		{
		}

		protected ScadaLogEvent(SerializationInfo info, StreamingContext context)
		{
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext cotext)
		{
		}

		public ScadaLogEvent(Size size, Guid idForm) : this(size, new Point(0, 0), "новый журнал", idForm)
		{
		}

		public ScadaLogEvent(Size size, string name, Guid idForm) : this(size, new Point(0, 0), name, idForm)
		{
		}

		public ScadaLogEvent(Size size, Point location, string name, Guid idForm)
		{
			this.Size = size;
			this.Location = location;
			this.Name = name;
			this.FormId = idForm;
		}

		/// <summary>
		/// Every Add overload ends in the four-argument one, which creates a child log with a fresh
		/// Guid used both as its dictionary key and as its MyId.
		/// </summary>
		public void Add(Size size, Guid idForm)
		{
			this.Add(size, new Point(0, 0), "новый журнал", idForm);
		}

		public void Add(Size size, string name, Guid idForm)
		{
			this.Add(size, new Point(0, 0), name, idForm);
		}

		public void Add(Size size, Point location, string name, Guid idForm)
		{
			Guid guidNew = Guid.NewGuid();
			base.Add(guidNew, new ScadaLogEvent(size, location, name, idForm) { MyId = guidNew });
		}
		
		/// <summary>
		/// Stores evD and raises NewEventLog only when a handler is attached; with no subscriber,
		/// DataEventMaster keeps its previous value.
		/// </summary>
		public void NewEvent(EventDev evD)
		{
			if (this.NewEventLog != null)
            {
				this.DataEventMaster = evD;
				this.NewEventLog(this, System.EventArgs.Empty);
            }
		}
		
		/// <summary>
		/// Builds the schema when the table is null or has no columns: two bool columns first, then
		/// eleven columns added by name only, which DataTable types as string. A table that already
		/// has any columns is left untouched, even if its columns differ from these.
		/// </summary>
		private void InitializeDt()
		{
			if(this.logList == null || this.logList.Columns.Count < 1)
			{
				DataTable dt = new DataTable();
				dt.Columns.Add(new DataColumn("test",typeof(bool)));
				dt.Columns.Add(new DataColumn("Квитирование", typeof(bool)));
				dt.Columns.Add("Дата (ПК)");
				dt.Columns.Add("Время (ПК)");
				dt.Columns.Add("Номер события");
				dt.Columns.Add("Адрес");
				dt.Columns.Add("Сообщение");
				dt.Columns.Add("Наименование");
				dt.Columns.Add("Код");
				dt.Columns.Add("Дата (Устройство)");
				dt.Columns.Add("Время (Устройство)");
				dt.Columns.Add("Пользователь:");
				dt.Columns.Add("Примечание:");
				this.logList = dt;
			}
		}
		
		/// <summary>
		/// Appends one row for sz, then notifies NewEventMessage subscribers; the notification is
		/// sent even when the table has too few columns for a row to be added. The device date and
		/// time reuse the PC clock, the code column is always 0, and the user column takes
		/// MessageService.UserScada.
		/// </summary>
		public void NewEvent(SzMessage sz)
		{
			InitializeDt();
			if(this.logList != null && this.logList.Columns.Count >1)
			{
				string time;
				
				time = DateTime.Now.TimeOfDay.ToString().Substring(0, DateTime.Now.TimeOfDay.ToString().Length - DateTime.Now.TimeOfDay.ToString().IndexOf('.'));
				
				DataRow r = this.logList.NewRow();
				r["Квитирование"] = true;
				r["Дата (ПК)"] = DateTime.Now.Date.ToShortDateString();
				r["Время (ПК)"] = time;
				// Post-increment, so numbering starts at 0; the int is stored as text because this
				// column is a string column.
				r["Номер события"] = this.numEvent++;
				r["Адрес"] = sz.Adr;
				r["Сообщение"] = sz.Message;
				r["Наименование"] = sz.Name;
				r["Код"] = 0;
				r["Дата (Устройство)"] = DateTime.Now.Date.ToShortDateString();
				r["Время (Устройство)"] = time;
				r["Пользователь:"] = MessageService.UserScada;
				r["Примечание:"] = "";
				this.logList.Rows.Add(r);
				
				// Marks the new row as unchanged so the table carries no pending additions.
				this.logList.AcceptChanges();
				// Trimming runs after the add, so the table briefly holds 200001 rows when it was
				// already full.
				ThisMaxRow();
			    
			}
			
			if (this.NewEventMessage != null)
            {
				this.NewEventMessage(this, sz);
            }
		}
		
		/// <summary>
		/// Removes the oldest row (index 0) and repeats until at most 200000 rows remain; after a
		/// single add this removes exactly one row, e.g. 200001 rows become 200000.
		/// </summary>
		private void ThisMaxRow()
		{
			if (this.logList.Rows.Count > 200000)
            {
				this.logList.Rows.RemoveAt(0);
				ThisMaxRow();
            }
		}
		
		/// <summary>
		/// Replaces the whole log with the given table only when a NewEventLog handler is attached;
		/// otherwise log is ignored and the current table stays.
		/// </summary>
		public void NewEvent(DataTable log)
		{
			if (this.NewEventLog != null)
            {
				this.logList =  log;
				
                this.NewEventLog(this, System.EventArgs.Empty);
            }
		}
		
	}
}
