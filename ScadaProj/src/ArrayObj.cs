/*
 * Holds a SCADA project's forms, keyed by Guid, each with device, object and log collections, plus
 * a DataSet of per-device event tables. Lookups and removals by id check the form keys first, then
 * the given form's device, log and object lists in that order. The Get methods walk every form to
 * build InDevAndForm lists of non-start forms and selected devices or logs. LoadAsXml binds tables
 * to whatever forms MyForm holds, so DeserializeArray must run first for loaded devices to receive
 * their tables; SaveAsXml writes the tables back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace ScadaProj
{
  [Serializable]
  public class ArrayObj : List<ArrayObj>
  {
    /// <summary>
    /// Per-device event tables, one DataTable per device or log, named by its id; null until
    /// CreateDS runs directly or through CreateTable or LoadAsXml.
    /// </summary>
    DataSet eventTableDS;
    /// <summary>
    /// Folder of the last project passed to DeserializeArray, kept with its trailing separator.
    /// </summary>
    public static string PathPrj { get; set; }

    /// <summary>
    /// Both paths name one file (full paths compared, case ignored): saving a project again in its
    /// own folder finds its media copies already in place.
    /// </summary>
    public static bool SameFile(string a, string b)
    {
      return String.Equals(Path.GetFullPath(a), Path.GetFullPath(b), StringComparison.OrdinalIgnoreCase);
    }

    ScadaObjForm form;

    public ScadaObjForm MyForm { get { return form; } set { form = value; } }

    /// <summary>
    /// Starts with an empty form collection rather than null.
    /// </summary>
    public ArrayObj()
    {
        form = new ScadaObjForm ();
    }

    /// <summary>
    /// Each call keys the form by a fresh Guid, so adding the same form twice stores it under two
    /// ids.
    /// </summary>
    public void AddForm(ScadaObjForm f)
    {
      form.Add(Guid.NewGuid(), f);
    }

    /// <summary>
    /// The device goes into the ListDev of form idForm under its own MyId; the result is always
    /// true.
    /// </summary>
    public bool AddDev(Guid idForm, ScadaObjDev d)
    {
      form[idForm].ListDev.Add(d.MyId, d);
      return true;
    }

    public bool AddDev(Guid idForm, ScadaObj obj)
    {
      form[idForm].ListObj.Add(obj.MyId, obj);
      return true;
    }

    public bool AddDev(Guid idForm, ScadaLogEvent log)
    {
      form[idForm].ListLog.Add(log.MyId, log);
      return true;
    }

    // Удаляем устройство из всей конфигурации проекта
    public bool DelControl(Guid idForm, Guid idDev, TypeObjScada type)
    {
      // The type chooses the collection: texts, form buttons and system forms live in ListObj, log
      // events in ListLog and the listed device types in ListDev; any other type removes nothing,
      // and true is returned in every case.
      switch (type)
      {

        case (TypeObjScada.Text):
        case (TypeObjScada.BtForm):
        case (TypeObjScada.FormSystem):
          {
            form[idForm].ListObj.Remove(idDev);
            break;
          }
        case (TypeObjScada.LogEvent):
          {
            form[idForm].ListLog.Remove(idDev);
            break;
          }
        case (TypeObjScada.BsuKe):
        case (TypeObjScada.GasSzCo):
        case (TypeObjScada.GasSzCh):
        case (TypeObjScada.SzCo):
        case (TypeObjScada.SzCh):
        case (TypeObjScada.SzCoParams):
        case (TypeObjScada.SzChParams):
        case (TypeObjScada.Valve):
        case (TypeObjScada.FireSensor):
        case (TypeObjScada.Bur):
        case (TypeObjScada.Brv):
        case (TypeObjScada.LoRaWanServer):
        case (TypeObjScada.LoRaWanCO):
        case (TypeObjScada.LoRaWanCH):
        case (TypeObjScada.PdeLora):
        case (TypeObjScada.Pde):
        case (TypeObjScada.BsuE):
        case (TypeObjScada.Bs):
          {
            form[idForm].ListDev.Remove(idDev);
            break;
          }
        default:
          { break; }
      }
      return true;
    }

    /// <summary>
    /// Removes by id alone: a form id removes the whole form; otherwise the first of ListDev,
    /// ListLog and ListObj of form idForm that holds idDev loses it. True is returned even when
    /// nothing matched.
    /// </summary>
    public bool DelControl(Guid idForm, Guid idDev)
    {
            if (form.ContainsKey(idDev))
            {
                form.Remove(idDev);
            }
            else
            if (form[idForm].ListDev.ContainsKey(idDev))
            {
                form[idForm].ListDev.Remove(idDev);
            }
            else
            if (form[idForm].ListLog.ContainsKey(idDev))
            {
                form[idForm].ListLog.Remove(idDev);
            }
            else
            if (form[idForm].ListObj.ContainsKey(idDev))
            {
                form[idForm].ListObj.Remove(idDev);
            }
      return true;
    }

    /// <summary>
    /// Searches in the same order as DelControl(idForm, idDev) and returns the form, device, log or
    /// object found, or null when none holds idObj.
    /// </summary>
    public object GetObj(Guid idObj, Guid idForm)
    {
      object obj = null;
            if (form.ContainsKey(idObj))
            {
                obj = form[idObj];
            }
            else
            if (form[idForm].ListDev.ContainsKey(idObj))
            {
                obj = form[idForm].ListDev[idObj];
            }
            else
            if (form[idForm].ListLog.ContainsKey(idObj))
            {
                obj = form[idForm].ListLog[idObj];
            }
            else
            if (form[idForm].ListObj.ContainsKey(idObj))
            {
                obj = form[idForm].ListObj[idObj];
            }
      return obj;
    }

    /// <summary>
    /// Only the AddForm call depends on the if; the braced block after it runs for every form, so
    /// BsuKe devices with InOutData are gathered from start forms too.
    /// </summary>
    public InDevAndForm GetInDevAndForm()
    {
      InDevAndForm InD = new InDevAndForm();
        foreach(var d in form.Keys) 
        {
        if (!form[d].StartForm) InD.AddForm(d, form[d].Name);
       {
         foreach (var g in form[d].ListDev.Keys)
        {
        if (form[d].ListDev[g].InOutData && (form[d].ListDev[g].TypeDevice== TypeObjScada.BsuKe))
                    InD.AddDev(g, form[d].ListDev[g].Name, TypeObjScada.BsuKe);

        }
      }
      }
      return InD;
    }

        /// <summary>
        /// Same walk as GetInDevAndForm, but gathers LoRaWanServer devices whatever their
        /// InOutData.
        /// </summary>
        public InDevAndForm GetInDevAndServerVega()
      {
          InDevAndForm InD = new InDevAndForm();
          foreach (var d in form.Keys)  
          {
              if (!form[d].StartForm) InD.AddForm(d, form[d].Name);
              {
                      foreach (var g in form[d].ListDev.Keys)
                  
                      {
                     if ((form[d].ListDev[g].TypeDevice == TypeObjScada.LoRaWanServer))
                          InD.AddDev(g, form[d].ListDev[g].Name, TypeObjScada.LoRaWanServer);

                  }
              }
          }
          return InD;
      }

    /// <summary>
    /// Gathers log entries of type LogEvent from every form's ListLog, again listing only non-start
    /// forms.
    /// </summary>
    public InDevAndForm GetLog()
    {
      InDevAndForm InD = new InDevAndForm();
        foreach(var d in form.Keys)
      {
        if(!form[d].StartForm) InD.AddForm(d, form[d].Name);
        {
          foreach (var g in form[d].ListLog.Keys)
        {
        if (form[d].ListLog[g].TypeDevice == TypeObjScada.LogEvent)
                    InD.AddDev(g, form[d].ListLog[g].Name, TypeObjScada.LogEvent); ;
      }
    }
      }
      return InD;
    }

    public InDevAndForm GetInDevValveAndFire()
    {
      InDevAndForm InD = new InDevAndForm();
        foreach(var d in form.Keys)
      {
        if (!form[d].StartForm) InD.AddForm(d, form[d].Name);
        {
          foreach(var g in form[d].ListDev.Keys)
        {
        // The negated chain reduces to: InOutData set and type one of BsuKe, Bs, BsuE, Pde, SzCh
        // or SzCo. For a Valve with InOutData every != is true, the ! gives false and it is not
        // SzCo, so it is skipped; a Bs passes through the ! branch.
        if (form[d].ListDev[g].InOutData && (!((form[d].ListDev[g].TypeDevice != TypeObjScada.BsuKe) && (form[d].ListDev[g].TypeDevice != TypeObjScada.Bs) &&
                (form[d].ListDev[g].TypeDevice != TypeObjScada.BsuE) && (form[d].ListDev[g].TypeDevice != TypeObjScada.Pde) &&
                                            (form[d].ListDev[g].TypeDevice != TypeObjScada.SzCh)) || form[d].ListDev[g].TypeDevice == TypeObjScada.SzCo))
                    InD.AddDev(g, form[d].ListDev[g].Name, form[d].ListDev[g].TypeDevice);
      }
    }
      }
      return InD;
    }

    #region Event Log Table
    // Методы для создания таблицы событий конкретного устройства
    public void SerializeArray(string path)
    {
      // Writing is left to the form collection; the event tables are saved separately by
      // SaveAsXml.
      MyForm.SerializeArray(path);
    }


    public void DeserializeArray(string path)
    {
            // Keeps everything up to and including the last separator: D:\Plant\main.prj gives
            // D:\Plant\, and a bare file name gives an empty string.
            PathPrj = path.Substring(0, path.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            ScadaObjForm form = new ScadaObjForm();
      form.DeserializeArray(path);
      // The local form only drives the load; the project forms are then taken from
      // ScadaObjForm.MyClassForm, replacing the ones held before.
      MyForm = ScadaObjForm.MyClassForm;
    }

    public void CreateDS()
    {
      // Создаём объект DataSet
      eventTableDS = new DataSet("Event Table");
      // Задаём ExtendedProperties объекта DataSet
      eventTableDS.ExtendedProperties["TimeStamp"] = DateTime.Now;
      eventTableDS.ExtendedProperties["DataSetID"] = Guid.NewGuid();
      eventTableDS.ExtendedProperties["Company"] = "MyCompany";
    }

    /// <summary>
    /// Builds an empty event table for one device and adds it to eventTableDS, creating the DataSet
    /// first if needed. The table name is idDevice.ToString(), which FindTable parses back to match
    /// devices. A DataSet rejects a second table with the same name.
    /// </summary>
    public void CreateTable(ref DataTable myTable, Guid idDevice)
    {
            if (eventTableDS == null) CreateDS();
            // Создаём таблицу
            // Объявляем столбцы таблицы DataTable

            DataColumn col0 = new DataColumn("ID", typeof(int));
      col0.Caption = "Номер события"; col0.ReadOnly = true;
      col0.AllowDBNull = false; col0.Unique = true;
      // Автоинкремент
      col0.AutoIncrement = true;
      // Event numbers start at 0 and rise by 1 per added row; as the unique primary key they tell
      // rows apart.
      col0.AutoIncrementSeed = 0;
      col0.AutoIncrementStep = 1;

      // The acknowledgement flag and the note column stay writable. Every other column is
      // read-only, so its value can be set when a row is added but not changed afterwards.
      DataColumn col1 = new DataColumn("Квитирование", typeof(bool));
      col1.AllowDBNull = false;

      DataColumn col2 = new DataColumn("Дата (ПК)", typeof(string));
      col2.ReadOnly = true;

      DataColumn col3 = new DataColumn("Время (ПК)", typeof(string));
      col3.ReadOnly = true;

      DataColumn col4 = new DataColumn("Номер события", typeof(UInt32));
      col4.ReadOnly = true;

      DataColumn col5 = new DataColumn("Адрес", typeof(byte));
      col5.ReadOnly = true;

      DataColumn col6 = new DataColumn("Сообщение", typeof(string));
      col6.ReadOnly = true;

      DataColumn col7 = new DataColumn("Наименование", typeof(string));
      col7.ReadOnly = true;

      DataColumn col8 = new DataColumn("Код", typeof(byte));
      col8.ReadOnly = true;

      DataColumn col9 = new DataColumn("Дата (Устройство)", typeof(string));
      col9.ReadOnly = true;

      DataColumn col10 = new DataColumn("Время (Устройство)", typeof(string));
      col10.ReadOnly = true;

      DataColumn coluser = new DataColumn("Пользователь:", typeof(string));
      coluser.ReadOnly = true; coluser.Caption = "user";

      DataColumn colnote = new DataColumn("Примечание:", typeof(string));

      // Создаём экземпляр таблицы DataTable
      myTable = new DataTable(idDevice.ToString());
      // Задаём столбцы для myTable
      myTable.Columns.AddRange(new DataColumn[] { col0, col1,col2, col3,
                                col4, col5, col6, col7, col8, col9, col10,coluser,colnote });
      // Объявлем ПЕРВИЧНЫЙ КЛЮЧ таблицы
     myTable.PrimaryKey = new DataColumn[] { myTable.Columns[0] };
      //------------------------ ДОБАВЛЯЕМ ТАБЛИЦУ В ОБЪЕКТ DataSet              
      eventTableDS.Tables.Add(myTable);
    }

    public void SaveAsXml(string path)
    {
            // Does nothing before the DataSet exists; otherwise writes the data to path.xml and
            // the schema to path.xsd, the pair LoadAsXml reads.
            if (eventTableDS == null) return;
            eventTableDS.WriteXml(path + ".xml");
      eventTableDS.WriteXmlSchema(path + ".xsd");
    }

    public void LoadAsXml(string path)
    {
      // Если файл не создан для сохранения, то создаём таблицы 
            if (System.IO.File.Exists(path + ".xml"))
            {
                eventTableDS = new DataSet();
                // The schema is read first so columns get their types, read-only flags and primary
                // key instead of having them inferred from the XML; only the .xml file's presence
                // is checked.
                eventTableDS.ReadXmlSchema(path + ".xsd");
                eventTableDS.ReadXml(path + ".xml");
            }
            else { CreateDS();}
      // Связываем Адреса устройств с таблицами
      InitializeTables();

    }

    void InitializeTables()
    {
      foreach (var d in MyForm.Keys)
      {
        foreach (var i in MyForm[d].ListDev.Keys)
        {
          if (MyForm[d].ListDev[i].InOutData && MyForm[d].ListDev[i].TypeDevice == TypeObjScada.BsuKe)
          {
                        MyForm[d].ListDev[i].EventTable = FindTable(MyForm[d].ListDev[i].MyId);
                    }
        }
                foreach (var i in MyForm[d].ListLog.Keys)
                {
                    MyForm[d].ListLog[i].LogList = FindTable(MyForm[d].ListLog[i].MyId);
                }

      }
    }

    private DataTable FindTable(Guid id)
    {
      DataTable myDataTable = null;
      // Linear search by name; every table name must parse as a Guid, since Guid.Parse throws
      // FormatException otherwise.
      for (int i = 0; i < eventTableDS.Tables.Count; i++)
      {

        if (Guid.Parse(eventTableDS.Tables[i].TableName) == id)
        {
          myDataTable = eventTableDS.Tables[i];
          break;
        }

      }
      // A missing table is created and added to the DataSet, so later lookups for this id find it.
      if (myDataTable == null) CreateTable(ref myDataTable, id);
      return myDataTable;
    }

    /// <summary>
    /// Matches the name as text, so id must be written the way Guid.ToString() writes it, lowercase
    /// with hyphens. Only the first match is removed, and an unknown id leaves the DataSet
    /// unchanged.
    /// </summary>
    public void DelTable(string id)
    {
      for (int i = 0; i < eventTableDS.Tables.Count; i++)
      {
        if(eventTableDS.Tables[i].TableName== id)
        {
          eventTableDS.Tables.RemoveAt(i);  
          break;
        }
      }

    }



    #endregion

  }
}
