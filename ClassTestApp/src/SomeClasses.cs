/*
 * Holds two serializable collections: a capped message history, and the container for the SCADA
 * form tree with its per-device event log tables. ArrayMessage is a list of its own type, and its
 * Add wrapper drops the oldest entries once there are more than 60000. ArrayObj wraps one
 * ScadaObjForm keyed by form Guid. Each form keeps entries in ListDev, ListObj and ListLog, and
 * ArrayObj adds, finds and removes them there. Its DataSet holds one event table per device, named
 * by the device Guid. LoadAsXml reattaches those tables to BsuKe devices that have InOutData set.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace ClassTestApp
{
    /// <summary>
    /// Each element is itself an ArrayMessage carrying one text, user and timestamp. The list part
    /// of an element stays empty when it is created through Add.
    /// </summary>
    [Serializable]
    public class ArrayMessage : List<ArrayMessage>
    {
        private string text;
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        private string user;
        public string User
        {
            get { return user; }
            set { user = value; }
        }
        private DateTime dt;
        public DateTime Dt
        {
            get { return dt; }
            set { dt = value; }
        }

        //конструктор по умолчанию
        public ArrayMessage() { }

        //конструктор с параметрами
        public ArrayMessage(string text, string user, DateTime dt)
        {
            this.text = text;
            this.user = user;
            this.dt = dt;
        }

        //метод для добавления элемента
        public void Add(string text, string user, DateTime dt)
        {
            //вызов метода Add базового класса List<T>
            base.Add(new ArrayMessage(text, user, dt));
            //ограничение количества элементов
            ThisMaxCount();
        }

        //метод, не допускающий, чтобы количество элементов коллекции превысило 60000
        private void ThisMaxCount()
        {
            // Add appends one item at a time, so one removal normally brings Count back to 60000.
            // The recursive call repeats until Count is at most 60000: for example, 60001 items
            // lose index 0 and stop at 60000.
            if (Count > 60000)
            {
                //удаление самого старого элемента
                Remove(this[0]);
                ThisMaxCount();
            }
            
        }

        
    }

    [Serializable]
    public class ArrayObj : List<ArrayObj>
    {
        /// <summary>
        /// Null until CreateDS runs, either from CreateTable or from LoadAsXml when no saved XML
        /// exists. SaveAsXml writes nothing while it is null.
        /// </summary>
        private DataSet eventTableDS;
        // класс классов классов объектов
        private ScadaObjForm form;
        public ScadaObjForm MyForm
        {
            get
            {
                return form;
            }
            set
            {
                this.form = value;
            }
        }

        public ArrayObj()
        {
            // Starts with an empty ScadaObjForm, so the add and lookup methods have a collection
            // to work on before any deserialization.
            form = new ScadaObjForm();
        }

        // добавить форму
        public void AddForm(ScadaObjForm f)
        {
            // The key is a fresh Guid generated here and not returned. It can only be found again
            // by enumerating MyForm.Keys.
            form.Add(Guid.NewGuid(), f);
        }

        // добавить в форму устройство
        public bool AddDev(Guid idForm, ScadaObjDev d)
        {
            // The entry is stored in the target form's ListDev under idForm as its key. The two
            // overloads below fill ListObj and ListLog the same way, and each overload always
            // returns true.
            form[idForm].ListDev.Add(idForm, d); // id формы, и класс control в котором находятся все устр
            return true;
        }

        public bool AddDev(Guid idForm, ScadaObj obj)
        {
            form[idForm].ListObj.Add(idForm, obj);
            return true;
        }

        //добавить остальные элементы в формы
        public bool AddDev(Guid idForm, ScadaLogEvent log)
        {

            form[idForm].ListLog.Add(idForm, log);
            return true;
        }

        /// <summary>
        /// The device type chooses the collection. The device types remove from ListDev, Text,
        /// BtForm and FormSystem remove from ListObj, and LogEvent removes from ListLog. Types not
        /// listed remove nothing, and the result is true in every case.
        /// </summary>
        public bool DelControl(Guid idForm, Guid idDev, TypeObjScada type)
        {
            switch (type)
            {
                case TypeObjScada.BsuE:
                case TypeObjScada.BsuKe:
                case TypeObjScada.SzCo:
                case TypeObjScada.SzCh:
                case TypeObjScada.SzCoParams:
                case TypeObjScada.SzChParams:
                case TypeObjScada.Valve:
                case TypeObjScada.FireSensor:
                case TypeObjScada.Brv:
                case TypeObjScada.Bur:
                    form[idForm].ListDev.Remove(idDev);
                    break;
                case TypeObjScada.Text:
                case TypeObjScada.BtForm:
                case TypeObjScada.FormSystem:
                    form[idForm].ListObj.Remove(idDev);
                    break;
                case TypeObjScada.LogEvent:
                    form[idForm].ListLog.Remove(idDev);
                    break;
            }
            return true;
        }

        public bool DelControl(Guid idForm, Guid idDev)
        {
            // A top-level form id is checked first and removes the whole form. Otherwise ListDev,
            // ListLog and ListObj of form idForm are searched in that order, and idDev is removed
            // from the first one that contains it.
            if (form.ContainsKey(idDev))
            {
                form.Remove(idDev);
            }
            else if (form[idForm].ListDev.ContainsKey(idDev))
                form[idForm].ListDev.Remove(idDev);
            else if (form[idForm].ListLog.ContainsKey(idDev))
                form[idForm].ListLog.Remove(idDev);
            else if (form[idForm].ListObj.ContainsKey(idDev))
                form[idForm].ListObj.Remove(idDev);
            return true;
        }

        public object GetObj(Guid idObj, Guid idForm)
        {
            object obj=null;
            // Uses the same search order as DelControl(Guid, Guid). A form id returns the form
            // itself; otherwise the first match in ListDev, ListLog or ListObj of idForm is
            // returned, and null when nothing matches.
            if (form.ContainsKey(idObj))
            {
                obj=form[idObj];
            }
            else if (form[idForm].ListDev.ContainsKey(idObj))
                obj=form[idForm].ListDev[idObj];
            else if (form[idForm].ListLog.ContainsKey(idObj))
                obj=form[idForm].ListLog[idObj];
            else if (form[idForm].ListObj.ContainsKey(idObj))
                obj=form[idForm].ListObj[idObj];
            return obj;
        }

        // для получения устройств и форм
        public InDevAndForm GetInDevAndForm()
        {
            InDevAndForm id = new InDevAndForm();
            foreach (Guid iF in form.Keys)// для всех форм
            {
                // Start forms are left out of the form list, but their devices are still scanned
                // below.
                if (!form[iF].StartForm)
                    id.AddForm(iF, form[iF].Name);// добавить в список форм
                foreach (Guid iD in form[iF].ListDev.Keys)
                {
                    // Only BsuKe devices with InOutData set are listed. These are the same devices
                    // that InitializeTables gives an event table.
                    if (form[iF].ListDev[iD].InOutData && form[iF].ListDev[iD].TypeDevice == TypeObjScada.BsuKe)
                        id.AddDev(iD, form[iF].ListDev[iD].Name);
                }
            }
            return id;
        }
        #region Сериализация формы
        //--------сериализует массив в файл-----
        public void SerializeArray(string path)
        {
            MyForm.SerializeArray(path);
        }
        //--------сериализует массив из файла-----
        public void DeserializeArray(string path)
        {
            // The local form hides the field and is thrown away. MyForm is taken from the static
            // ScadaObjForm.MyClassForm, so DeserializeArray has to leave its result there.
            ScadaObjForm form = new ScadaObjForm();
            form.DeserializeArray(path);
            MyForm = ScadaObjForm.MyClassForm;
        }
        #endregion
        //----------сериализация журнала---------
        #region Сериализация журнала
        public void CreateDS()
        {
            eventTableDS = new DataSet("Event Table");                                              // Создание таблицы
            eventTableDS.ExtendedProperties["TimeStamp"] = DateTime.Now;                            //Задает для новой таблицы свойства: время, идинтификатор и компанию
            eventTableDS.ExtendedProperties["DataSetID"] = Guid.NewGuid();
            eventTableDS.ExtendedProperties["Company"] = "MyCompany";
        }
        public void CreateTable(ref DataTable myTable, Guid idDevice)
        {
            // The DataSet is created on first use, so the new table always has a container to
            // join.
            if (eventTableDS == null)   CreateDS();

            DataColumn columnID = new DataColumn("ID", typeof(int));                                //Создание столбца ID 
            columnID.Caption = "Номер события";
            columnID.ReadOnly = true;
            columnID.AllowDBNull = false;
            columnID.Unique = true;
            // Rows are numbered 0, 1, 2 and so on as they are added. Read-only and unique, this
            // column is the primary key set below.
            columnID.AutoIncrement = true;
            columnID.AutoIncrementSeed = 0;
            columnID.AutoIncrementStep = 1;

            // Квитирование and Примечание are the only columns left writable, so the
            // acknowledgement flag and the comment can change after a row is added.
            DataColumn columnEventKvit = new DataColumn("Квитирование", typeof(bool));              //Создание столбца Квитирование
            columnEventKvit.AllowDBNull = false;

            DataColumn columnEventKDate = new DataColumn("Дата (ПК)", typeof(string));              //Создание столбца Дата ПК
            columnEventKDate.ReadOnly = true;

            DataColumn columnEventKTime = new DataColumn("Время (ПК)", typeof(string));             //Создание столбца Время ПК
            columnEventKTime.ReadOnly = true;

            DataColumn columnEvent = new DataColumn("Номер события", typeof(uint));                 //Создание столбца Номер события
            columnEvent.ReadOnly = true;

            DataColumn columnEventAdr = new DataColumn("Адрес", typeof(byte));                       //Создание столбца Адрес
            columnEventAdr.ReadOnly = true;

            DataColumn columnEventMessage = new DataColumn("Сообщение", typeof(string));            //Создание столбца Сообщение
            columnEventMessage.ReadOnly = true;

            DataColumn columnEventCode = new DataColumn("Код", typeof(byte));                       //Создание столбца Код
            columnEventCode.ReadOnly = true;
            
            DataColumn columnEventDate = new DataColumn("Дата (Устройство)", typeof(string));       //Создание столбца Дата устройство
            columnEventDate.ReadOnly = true;
            
            DataColumn columnEventTime = new DataColumn("Время (Устройство)", typeof(string));      //Создание столбца Время устройство
            columnEventTime.ReadOnly = true;

            DataColumn columnUser = new DataColumn("Пользователь:", typeof(string));                //Создание столбца Пользователь
            columnUser.ReadOnly = true;
            columnUser.Caption = "user";

            DataColumn columnComment = new DataColumn("Примечание:", typeof(string));               //Создание столбца Примечание

            // The table name is the device Guid as text. FindTable parses names back into Guids
            // and DelTable compares them as strings, so tables must keep this naming.
            myTable = new DataTable(idDevice.ToString());                                           //Создание таблицы

            myTable.Columns.AddRange(new DataColumn[] { columnID, columnEventKvit, columnEventKDate, columnEventKTime, columnEvent, columnEventAdr, columnEventMessage, columnEventCode, columnEventDate, columnEventTime, columnUser, columnComment});    //Добавление в таблицу столбцов

            myTable.PrimaryKey = new DataColumn[] { myTable.Columns[0] };                            // Задает первичный ключ

            // The table is both returned through ref and registered in eventTableDS, so SaveAsXml
            // includes it.
            eventTableDS.Tables.Add(myTable);                                                       // Добавляем данную таблицу в DataSet
        }
        public void SaveAsXml(string path)                      //функция сохранения в Xml
        {
            if (eventTableDS != null)
            {
                
                // Two files share the base path: data in path.xml and the schema in path.xsd,
                // which LoadAsXml reads back.
                eventTableDS.WriteXml(path+".xml");
                eventTableDS.WriteXmlSchema(path+".xsd");
            }
        }
        public void LoadAsXml(string path)                      //Функция загрузки из Xml
        {
            if (System.IO.File.Exists(path + ".xml"))
            {
                eventTableDS = new DataSet();
                // The schema is read before the data, so column types and constraints come from it
                // instead of being inferred from the XML.
                eventTableDS.ReadXmlSchema(path + ".xsd");
                eventTableDS.ReadXml(path + ".xml");
            }
            else
                CreateDS();
            InitializeTables();         //--расставляем таблицы в соответствии с UID
        }

        //-------проверяет соответствие таблиц и устройств - и расставляет все на свои места
        private void InitializeTables()
        {
            foreach (Guid iF in MyForm.Keys)// для всех форм
            {
                foreach (Guid iD in MyForm[iF].ListDev.Keys)
                {
                    // Each such device gets as its EventTable the loaded table named by its Guid,
                    // or a new empty table when none exists.
                    if (MyForm[iF].ListDev[iD].InOutData && MyForm[iF].ListDev[iD].TypeDevice == TypeObjScada.BsuKe)
                    {
                        //---------надо найти связанную таблицу и подвязать ее к объекту
                        MyForm[iF].ListDev[iD].EventTable = FindTable(MyForm[iF].ListDev[iD].MyId);
                    }
                }
            }
        }
        //---возвращает таблицу по Идентификатору
        private DataTable FindTable(Guid id)
        {
            DataTable table = null;
            for (int i = 0; i < eventTableDS.Tables.Count; i++)
            {
                // Guid.Parse throws FormatException for a table name that is not a Guid, so every
                // table in eventTableDS is expected to come from CreateTable.
                if (Guid.Parse(eventTableDS.Tables[i].TableName) == id)
                {
                    table=eventTableDS.Tables[i];
                    break;  //найдена
                }
            }
            // A missing table is created here and added to eventTableDS, so the result is never
            // null.
            if (table == null)
                CreateTable(ref table, id);
            return table;
        }
        //--------удаляет таблицу---------
        public void DelTable(string id)
        {
            // Removes the first table whose name equals id and stops. An unknown id leaves the
            // DataSet unchanged.
            for (int i = 0; i < eventTableDS.Tables.Count; i++)
            {
                if (eventTableDS.Tables[i].TableName == id)
                {
                    eventTableDS.Tables.RemoveAt(i);
                    return;
                }
            }
        }
        #endregion
    }
}
