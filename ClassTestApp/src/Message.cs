/*
 * Keeps the program's shared message state and event journal in static members. ShowMessage,
 * ShowExclamation and ShowError each write a journal row, append a timestamped line to
 * ArrayMessage and raise StartForm, while ShowAlert only appends to ArrayAlert and raises
 * StartFormAlert. The journal is a DataTable in a DataSet that LoadAsXml must set up before rows
 * are written, that SaveAsXml writes out as XML, and that holds at most 200 000 rows. SerializeLog
 * and DeSerializeLog keep MyArrayMessage in a binary file, read back through a binder that limits
 * which assemblies may supply types.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using WMPLib;

namespace ClassTestApp
{
    public class MessageService
    {        
        private static string pathSound = "";
        private static bool projectRun = false;
    
        public static WindowsMediaPlayer WmpSound
        {
            get { return wmpSound; }
            set { wmpSound = value; }
        }
        public static string PathSound
        {
            get { return pathSound; }
            set { pathSound = value; }
        }

        public static bool ProjectRun
        {
            get { return projectRun; }
            set { projectRun = value; }
        }
        public static event EventHandler StartForm;
        public static event EventHandler StartFormAlert;
        public static string UserScada = "";
        private static List<string> arrayAlert = new List<string>();
        public static List<string> ArrayAlert
        {
            get { return arrayAlert; }
            set { arrayAlert = value; }
        }
        private static List<string> arrayMessage = new List<string>();
        public static List<string> ArrayMessage
        {
            get { return arrayMessage; }
            set { arrayMessage = value; }
        }
        private static ArrayMessage myArrayMessage = new ArrayMessage();
        public static ArrayMessage MyArrayMessage
        {
            get { return myArrayMessage; }
            set { myArrayMessage = value; }
        }
        private static WindowsMediaPlayer wmpSound;
        /// <summary>
        /// Alerts skip the journal table and the main message list; subscribers get a null sender.
        /// </summary>
        public static void ShowAlert(string message)
        {
            if (ArrayAlert == null)
                ArrayAlert = new List<string>();
            ArrayAlert.Add(
                    string.Format("{0}_{1} Сообщение: {2}",
                    System.DateTime.Now.ToShortDateString(),
                    System.DateTime.Now.ToLongTimeString(), message)
                     );
            if (StartFormAlert != null)
                StartFormAlert(null, EventArgs.Empty);
        }
        public static void ShowMessage(string message)
        {
            // The journal row is written only if the DataSet exists; the list entry and StartForm
            // happen either way.
            AddRowTable(message);
            arrayMessage.Add(
                    string.Format("{0}_{1} Сообщение: {2}",
                    System.DateTime.Now.ToShortDateString(),
                    System.DateTime.Now.ToLongTimeString(), message)
                     );
            if (StartForm != null)
                StartForm(null, EventArgs.Empty);
        }
        public static void ShowExclamation(string exclamation)
        {
            // Same steps as ShowMessage; ShowError below repeats them too.
            AddRowTable(exclamation);
            arrayMessage.Add(
                    string.Format("{0}_{1} Сообщение: {2}",
                    System.DateTime.Now.ToShortDateString(),
                    System.DateTime.Now.ToLongTimeString(), exclamation)
                     );
            if (StartForm != null)
                StartForm(null, EventArgs.Empty);
        }
        public static void ShowError(string error)
        {
            AddRowTable(error);
            arrayMessage.Add(
                    string.Format("{0}_{1} Сообщение: {2}",
                    System.DateTime.Now.ToShortDateString(),
                    System.DateTime.Now.ToLongTimeString(), error)
                     );
            if (StartForm != null)
                StartForm(null, EventArgs.Empty);
        }

        /// <summary>
        /// Overwrites system.bin in the current working directory; nothing is written when
        /// MyArrayMessage is null.
        /// </summary>
        public static void SerializeLog()
        {
            if (MyArrayMessage != null)
            {
                BinaryFormatter bFormatter = new BinaryFormatter();
                using (Stream myFileStream = new FileStream(
                    "system.bin",
                    FileMode.Create,
                    FileAccess.Write,
                    FileShare.None))
                {
                    bFormatter.Serialize(myFileStream, MyArrayMessage);
                }
            }
        }
        public static void DeSerializeLog()
        {
            // Without the file nothing changes; otherwise MyArrayMessage is replaced, and content
            // of another type makes the cast throw InvalidCastException.
            if (File.Exists("system.bin"))
            {
                BinaryFormatter bFormatter = new BinaryFormatter();
                // Set before Deserialize so that every type named in the file passes through the
                // binder.
                bFormatter.Binder = new LogBinder();
                using (Stream myFileStream = new FileStream(
                    "system.bin",
                    FileMode.Open,
                    FileAccess.Read,
                    FileShare.None))
                {
                    object tripCarsFromFile = bFormatter.Deserialize(myFileStream);
                    MyArrayMessage = (ArrayMessage)tripCarsFromFile;
                }
            }
        }

        /// <summary>
        /// Допускает при чтении журнала только типы программы и базовых сборок
        /// </summary>
        private sealed class LogBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                string name = new AssemblyName(assemblyName).Name;
                // Only the program's own assembly, mscorlib and System may supply types; any other
                // name stops reading with SerializationException.
                if (name != typeof(MessageService).Assembly.GetName().Name && name != "mscorlib" && name != "System")
                    throw new SerializationException("Недопустимый тип в журнале: " + typeName);
                // Returning null lets the formatter resolve an allowed type in its default way.
                return null;
            }
        }

        /// <summary>
        /// Replaced by LoadAsXml and ClearTable, so references taken earlier point at the old
        /// table.
        /// </summary>
        public static DataTable dataTable;
        private static DataSet dataEventDS;


        /// <summary>
        /// Инициалиация журнала событий
        /// </summary>
        public static void LoadAsXml()
        {
            //Если файл существует, то его прочитать, если нет, проинизиализировать.
            if (File.Exists("eventDataSet.xml"))
            {
                // A fresh DataSet is built first; ReadXml then reads schema and rows from the
                // file, and dataTable is repointed to the set's first table.
                InitializeDataSetAndTable();
                dataEventDS.ReadXml("eventDataSet.xml", XmlReadMode.ReadSchema);
                dataTable = dataEventDS.Tables[0];
            }
            else
            {
                InitializeDataSetAndTable();
            }
        }
        private static void InitializeDataSetAndTable()
        {
            // Создаем экземпляр DataSet
            dataEventDS = new DataSet("Log system");
            // Задаем собственные свойства класса DataSet
            dataEventDS.ExtendedProperties["TimeStamp"] = DateTime.Now;
            dataEventDS.ExtendedProperties["DataSetID"] = Guid.NewGuid();
            dataEventDS.ExtendedProperties["Company"] = "MyCompany";

            // ID numbers rows 0, 1, 2 and so on automatically and is the primary key, so rows are
            // added without setting it.
            DataColumn idColumn = new DataColumn("ID", typeof(int));
            idColumn.Caption = "Номер события";
            idColumn.ReadOnly = true;
            idColumn.AllowDBNull = false;
            idColumn.Unique = true;
            idColumn.AutoIncrement = true;
            idColumn.AutoIncrementSeed = 0;
            idColumn.AutoIncrementStep = 1;
            DataColumn sendColumn = new DataColumn("Квитирование", typeof(bool));
            sendColumn.AllowDBNull = false;
            DataColumn dateColumn = new DataColumn("Дата:", typeof(string));
            // Read-only columns can still be filled on a new row before it joins the table, which
            // is how AddRowTable sets them.
            dateColumn.ReadOnly = true;
            DataColumn timeColumn = new DataColumn("Время:", typeof(string));
            timeColumn.ReadOnly = true;
            DataColumn textColumn = new DataColumn("Событие:", typeof(string));
            textColumn.ReadOnly = true;
            DataColumn userColumn = new DataColumn("Пользователь:", typeof(string));
            userColumn.ReadOnly = true;
            userColumn.Caption = "user";
            DataColumn noteColumn = new DataColumn("Примечание:", typeof(string));

            dataTable = new DataTable("DataEventSystem");
            dataTable.Columns.AddRange(new DataColumn[] { idColumn, sendColumn, dateColumn, timeColumn, textColumn, userColumn, noteColumn });
            dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns[0] };

            dataEventDS.Tables.Add(dataTable);
        }
        /// <summary>
        /// Сохранение журнала событий
        /// </summary>
        public static void SaveAsXml()
        {
            // Writes the rows to eventDataSet.xml and the schema separately to eventDataSet.xsd in
            // the working directory; the DataSet must already exist.
            dataEventDS.WriteXml("eventDataSet.xml");
            dataEventDS.WriteXmlSchema("eventDataSet.xsd");
        }
        /// <summary>
        /// Добавление сообщения в журнал событий
        /// </summary>
        /// <param name="message"></param>
        public static void AddRowTable(string message)
        {     
            // Until the DataSet exists messages are not journaled; the row records the current
            // Windows user name.
            if (dataEventDS != null)               
                AddRowTable(message, Environment.UserName, DateTime.Now);
        }
        public static void AddRowTable(string message, string user,DateTime dt)
        {
            // This overload has no guard and needs dataTable to exist.
            DataRow dataRowEvent = dataTable.NewRow();
            dataRowEvent["Квитирование"] = true;
            dataRowEvent["Дата:"] = dt.ToShortDateString();
            dataRowEvent["Время:"] = dt.ToLongTimeString();
            dataRowEvent["Событие:"] = message;
            dataRowEvent["Пользователь:"] = user;
            dataRowEvent["Примечание:"] = "";
            dataTable.Rows.Add(dataRowEvent);
            // Marks the new row unchanged, so the table holds no pending changes.
            dataTable.AcceptChanges();
            ThisMaxRow();
        }
        /// <summary>
        /// Если количество записей больше 200 000, то первые удаляем
        /// </summary>
        private static void ThisMaxRow()
        {
            // Removes the oldest row, one call per row, until 200 000 remain; with 200 001 rows
            // after an add, one row goes.
            if (dataTable.Rows.Count > 200000)
            {
                dataTable.Rows.RemoveAt(0);
                ThisMaxRow();
            }
        }
        public static void ClearTable()
        {
            // Drops every row in memory and restarts ID at 0; the XML file changes only at the
            // next SaveAsXml.
            InitializeDataSetAndTable();
            AddRowTable("Произведена очистка журнала");
        }
    }

    /// <summary>
    /// Структура для отображения объектов и форм
    /// </summary>
    [Serializable]
    public struct InDevAndForm
    {
        /// <summary>
        /// Two pairs of parallel lists, IdInDev with NameInDev and IdGoForm with NameGoForm;
        /// entries at the same index belong together, and the Add methods append to both lists of a
        /// pair.
        /// </summary>
        public List<Guid> IdInDev;
        public List<Guid> IdGoForm;
        public List<string> NameInDev;
        public List<string> NameGoForm;

        public InDevAndForm(Guid idDev, string nameDev)
        {            
            IdInDev = new List<Guid>();
            IdInDev.Add(idDev);
            IdGoForm = new List<Guid>() ;
            NameInDev = new List<string>();
            NameInDev.Add(nameDev);
            NameGoForm = new List<string>();
        }
        public void AddDev(Guid id, string name)
        {
            // A default struct has null lists, so they are created on first use; since the struct
            // is copied by value, lists created on a copy are not seen by the original.
            if (IdInDev == null)
                IdInDev = new List<Guid>();
            if (NameInDev == null)
                NameInDev = new List<string>();
            IdInDev.Add(id);
            NameInDev.Add(name);
        }
        public void AddForm(Guid id, string name)
        {
            if (IdGoForm == null)
                IdGoForm = new List<Guid>();
            if (NameGoForm == null)
                NameGoForm = new List<string>();
            IdGoForm.Add(id);
            NameGoForm.Add(name);
        }
    }
}
