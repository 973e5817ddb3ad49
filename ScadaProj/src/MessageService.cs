/*
 * A static hub for user-facing messages and the persistent event journal. ShowMessage,
 * ShowExclamation and ShowError each add a journal row, append a timestamped line to ArrayMessage
 * and raise StartForm, while ShowAlert only appends to ArrayAlert and raises StartFormAlert. The
 * journal is a DataTable that LoadAsXml must create, from eventDataSet.xml or empty, before rows
 * are recorded, and SaveAsXml writes it back. The separate ArrayMessage object is saved to and
 * read from system.bin with BinaryFormatter. Every file name is relative, so it resolves against
 * the working directory.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace ScadaProj
{
    public class MessageService
    {
       #region Properties
        static WMPLib.WindowsMediaPlayer wmpSound;
        static string pathSound="";
        public static string UserScada = "";
        static bool projectRun = false;


            public static WMPLib.WindowsMediaPlayer WmpSound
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
        #endregion

        #region Логика сообщений


        public static event EventHandler StartForm;
        public static event EventHandler StartFormAlert;
        private static List<string> arrayAlert = new List<string>();
        
        public static List<string> ArrayAlert
        {
            get { return MessageService.arrayAlert; }
            set { MessageService.arrayAlert = value; }
        }
        private static List<string> arrayMessage = new List<string>();
        
        public static List<string> ArrayMessage
        {
            get { return arrayMessage; }
            set { arrayMessage = value; }
        }
        static ArrayMessage myArrayMessage = new ArrayMessage();

        public static ArrayMessage MyArrayMessage
        {
            get { return myArrayMessage; }
            set { myArrayMessage = value; }
        }


        public static void ShowAlert(string message)
        {
            // Recreates the list if a caller has set ArrayAlert to null, so the Add below always
            // has a list.
            if (ArrayAlert == null) ArrayAlert = new List<string>();
                // Line format is date_time Сообщение: text, using the current culture's short date
                // and long time.
                ArrayAlert.Add(string.Format("{0}_{1} Сообщение: {2}", System.DateTime.Now.ToShortDateString(), System.DateTime.Now.ToLongTimeString(), message));
            // Handlers receive a null sender because the service is static.
            if (StartFormAlert != null) StartFormAlert(null, EventArgs.Empty);
        }

        public static void ShowMessage(string message)
        {
            // The journal row is skipped when LoadAsXml has not run yet, but the in-memory line
            // below is still added.
            AddRowTable(message);
            arrayMessage.Add(string.Format("{0}_{1} Сообщение: {2}", System.DateTime.Now.ToShortDateString(), System.DateTime.Now.ToLongTimeString(),  message));
            if (StartForm != null) StartForm(null, EventArgs.Empty);
        }

        public static void ShowExclamation(string exclamation)
        {
            AddRowTable(exclamation);
            arrayMessage.Add(string.Format("{0}_{1} Сообщение: {2}", System.DateTime.Now.ToShortDateString(), System.DateTime.Now.ToLongTimeString(), exclamation));
            if (StartForm != null) StartForm(null, EventArgs.Empty);
        }

        public static void ShowError(string error)
        {
            AddRowTable(error);
            arrayMessage.Add(string.Format("{0}_{1} Сообщение: {2}", System.DateTime.Now.ToShortDateString(), System.DateTime.Now.ToLongTimeString(), error));
            if (StartForm != null) StartForm(null, EventArgs.Empty);
        }

        public static void SerializeLog()
        {
            // Saves MyArrayMessage, not the string lists, recreating system.bin on each call;
            // nothing is written when it is null.
            if (MyArrayMessage != null)
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binFormatter
                = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                using (System.IO.Stream fStream = new System.IO.FileStream("system.bin", System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None))
                {
                    binFormatter.Serialize(fStream, MyArrayMessage);
                }
            }
        }

        public static void DeSerializeLog()
        {
            if (System.IO.File.Exists("system.bin"))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binFormatter
            = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // The binder is set before Deserialize, so every type named in the file is checked
                // as it is resolved.
                binFormatter.Binder = new LogSerializationBinder();

                using (System.IO.Stream fStream = new System.IO.FileStream("system.bin", System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None))
                {
                    object theScada;
                    theScada = (object)binFormatter.Deserialize(fStream);
                    // The cast throws if the file's root object is not an ArrayMessage.
                    MyArrayMessage = (ArrayMessage)theScada;
                }
            }
        }

        /// <summary>
        /// Допускает при чтении журнала только типы из этой сборки и mscorlib
        /// </summary>
        sealed class LogSerializationBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the simple assembly name is compared, so any version or key of mscorlib or
                // of this assembly passes; a type from any other assembly stops deserialization
                // with a SerializationException.
                string name = new System.Reflection.AssemblyName(assemblyName).Name;
                if (name != "mscorlib" && name != typeof(MessageService).Assembly.GetName().Name)
                    throw new System.Runtime.Serialization.SerializationException("Недопустимый тип: " + typeName);
                // Rebuilds the assembly-qualified name so Type.GetType loads the type from the
                // assembly the file names.
                return Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));
            }
        }
        #endregion
       #region Логика записи в журнал событий
        /// <summary>
        /// dataEventDS owns dataTable, and InitializeDataSetAndTable replaces both together.
        /// </summary>
        static System.Data.DataSet dataEventDS;
        public static System.Data.DataTable dataTable;
        public static void LoadAsXml()
        {
            if (System.IO.File.Exists("eventDataSet.xml"))
            {

                // The empty table is built first because SaveAsXml writes the data without an
                // inline schema, so ReadXml needs the columns already in place to match the rows.
                InitializeDataSetAndTable();
                XmlReaderSettings settings = new XmlReaderSettings();
                // DTDs are rejected and no resolver is set, so the reader fetches no external
                // resources while parsing.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create("eventDataSet.xml", settings))
                {
                    dataEventDS.ReadXml(reader, System.Data.XmlReadMode.ReadSchema);
                }
                // The table is taken by position: the first table of the loaded set becomes the
                // journal.
                dataTable = dataEventDS.Tables[0];
            }
            else
            {
                InitializeDataSetAndTable();
            }
        }

        static void InitializeDataSetAndTable()
        {
            
            // Create a new DataSet.
            dataEventDS = new System.Data.DataSet("Log system");

            // Add extended properties to the DataSet.
            dataEventDS.ExtendedProperties["TimeStamp"] = DateTime.Now;
            dataEventDS.ExtendedProperties["DataSetID"] = Guid.NewGuid();
            dataEventDS.ExtendedProperties["Company"] = "MyCompany";

            // Create a DataTable with a Text column.
            System.Data.DataColumn idColmn = new System.Data.DataColumn("ID", typeof(int));
            idColmn.Caption = "Номер события";
            idColmn.ReadOnly = true;
            idColmn.AllowDBNull = false;
            idColmn.Unique = true;
            // IDs are assigned automatically from 0 in steps of 1, so the numbering restarts at 0
            // after every rebuild.
            idColmn.AutoIncrement = true;
            idColmn.AutoIncrementSeed = 0;
            idColmn.AutoIncrementStep = 1;

            System.Data.DataColumn rectifiedColmn = new System.Data.DataColumn("Квитирование", typeof(bool));
            rectifiedColmn.AllowDBNull = false;

            System.Data.DataColumn dateColmn = new System.Data.DataColumn("Дата:", typeof(string));
            // Read-only columns can still be filled on a new detached row, which is how
            // AddRowTable sets them; Квитирование and Примечание: stay editable once a row is in
            // the table.
            dateColmn.ReadOnly = true;

            System.Data.DataColumn timeColmn = new System.Data.DataColumn("Время:", typeof(string));
            timeColmn.ReadOnly = true;

            System.Data.DataColumn textColmn = new System.Data.DataColumn("Событие:", typeof(string));
            textColmn.ReadOnly = true;

            System.Data.DataColumn userColmn = new System.Data.DataColumn("Пользователь:", typeof(string));
            userColmn.ReadOnly = true;
            userColmn.Caption = "user";

            System.Data.DataColumn textRow = new System.Data.DataColumn("Примечание:", typeof(string));

            dataTable = new System.Data.DataTable("DataEventSystem");

            dataTable.Columns.AddRange(new System.Data.DataColumn[] { idColmn,rectifiedColmn, dateColmn,timeColmn,textColmn,userColmn, textRow });

            // ID is the primary key; with Unique and AutoIncrement it keeps each row's number
            // distinct.
            dataTable.PrimaryKey = new System.Data.DataColumn[] { dataTable.Columns[0] }; // "ID"
            dataEventDS.Tables.Add(dataTable);
        }

        public static void SaveAsXml()
        {
            // Requires LoadAsXml or ClearTable to have run first, since dataEventDS is null until
            // then; data and schema go to two files, overwriting both.
            dataEventDS.WriteXml("eventDataSet.xml");
            dataEventDS.WriteXmlSchema("eventDataSet.xsd");
        }

        public static void AddRowTable(string message)
        {
            // Does nothing until the journal exists; the row gets the Windows account name and the
            // current local time.
            if (dataEventDS != null) AddRowTable(message, Environment.UserName, DateTime.Now);
        }

        public static void AddRowTable(string message, string user, DateTime dt)
        {          
            System.Data.DataRow newRow = dataTable.NewRow();
            newRow["Квитирование"] = true;
            newRow["Дата:"] = dt.ToShortDateString();
            newRow["Время:"] = dt.ToLongTimeString();
            newRow["Событие:"] = message;
            newRow["Пользователь:"] = user;
            newRow["Примечание:"] = "";
            dataTable.Rows.Add(newRow);
            // Marks the new row Unchanged, so the table carries no pending changes after each add.
            dataTable.AcceptChanges(); // Call the AcceptChanges method.
            ThisMaxRow();
        }

        /// <summary>
        /// Удаляет самые старые записи журнала, пока их более 200000.
        /// </summary>
        static void ThisMaxRow()
        {
            // Each call removes the first row and checks again; after a single add this trims one
            // row at most, e.g. 200001 rows become 200000.
            if (dataTable.Rows.Count > 200000)
            {
                dataTable.Rows.RemoveAt(0); // удаляет строки вначале
                ThisMaxRow();
            }
        }

        public static void ClearTable()
        {
            // Replaces the whole data set in memory, so numbering restarts and the clearing row
            // gets ID 0; eventDataSet.xml keeps the old rows until SaveAsXml runs.
            InitializeDataSetAndTable();
            AddRowTable("Произведена очистка журнала");
        }
        #endregion
    }
}
