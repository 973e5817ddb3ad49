/*
 * Holds a project's forms as a dictionary keyed by Guid and saves or loads the whole tree as one
 * binary stream. Each child form carries its own device, object and log lists, media paths and
 * link settings. Saving goes through SerializeArray: each form copies its image and sound into a
 * "file" folder beside the project, devices and objects copy their own media, ArrayObj.PathPrj is
 * set, and BinaryFormatter calls GetObjectData, which flattens every child into named values keyed
 * by concatenated Guid strings. Loading goes through DeserializeArray with a binder that admits a
 * fixed set of types, and the serialization constructor rebuilds the tree from those names and
 * publishes it in the static MyClassForm. Media paths inside the project folder are stored
 * relative and contain the form's FormId, and GetPath and SetPath convert them to and from full
 * paths using ArrayObj.PathPrj.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;

namespace ScadaProj
{
    /// <summary>
    /// Объект содержащий класы адаптеров и коммунникаторов, Могут быть упорядоченны по ключогому параметру,<br/>
    /// Устанавливаемому отдельно объект должен реализовать интерфейс <i>IScadaObj</i> <br/>
    /// <b>Name</b> точный идентификатор Объекта<br/>
    /// <b>Size</b> размеры по умолчанию<br/>
    /// <b>Location</b> позиция относительно парента<br/>
    /// </summary>

    [Serializable()]
    public class ScadaObjForm : Dictionary<Guid, ScadaObjForm>, IScadaObj, ISerializable
    {
        /// <summary>
        /// The three-argument constructor sets this to TypeObjScada.FormSystem; the serialization
        /// constructor then overwrites it with the saved value.
        /// </summary>
        private TypeObjScada typeDevice;
        private Size size;
        private Point location;
        /// <summary>
        /// For forms created through Add(Size, Point, String) this equals the form's dictionary
        /// key. GetPath and SetPath use its string as the marker of a project-relative media path,
        /// and SaveFile puts it into the names of copied files.
        /// </summary>
        private Guid formId;
        private String name;

        /// <summary>
        /// Link settings persisted per form by GetObjectData and restored by the serialization
        /// constructor under the same name suffixes.
        /// </summary>
        private Guid idGoForm;
        private Guid idInDev;
        private string nameGoForm;
        private string nameInDev;

        private bool startForm;
        /// <summary>
        /// Holds either an outside path as given or a relative "file\..." path that contains
        /// FormId. Read it through PathImage to get a full path, or directly to get the stored
        /// form.
        /// </summary>
        private String pathImage;
        /// <summary>
        /// Written into the stream as an object; the binder admits it because Image subclasses pass
        /// its check.
        /// </summary>
        private System.Drawing.Image formImage;

        private byte[] wmpSound;

        /// <summary>
        /// These three lists are null on instances from the public constructors until Add or the
        /// serialization constructor creates them. GetObjectData skips a null list.
        /// </summary>
        private ScadaObjDev listDev;
        private ScadaLogEvent listLog;
        private ScadaObj listObj;

        /// <summary>
        /// Starts as "" so a new form saves a string, not null, for these two values.
        /// </summary>
        private string loginForm="";
        private string passwordForm = "";


        private bool message = false;
        /// <summary>
        /// Uses the same stored-path scheme as pathImage: an outside path or a relative path
        /// containing FormId.
        /// </summary>
        private String pathSound = "";

        private String userTextOn= "";
        private String userTextOff = "";

        /// <summary>
        /// One process-wide slot. Only the serialization constructor assigns it, and only after
        /// every form has been read without an exception. A failed load leaves the previous value
        /// in place.
        /// </summary>
        public static ScadaObjForm MyClassForm;

        /// <summary>
        /// Пользовательская настройка
        /// </summary>
        public Guid IdDevUpdateStatus { get; set; }
        /// <summary>
        /// Not written by GetObjectData, so it does not survive a save and load.
        /// </summary>
        public SoundPlay MySound { get; set; }

        /// <summary>
        /// Not persisted, unlike AllSound and LocalSound, which GetObjectData writes for each form.
        /// </summary>
        public bool AlertSystem { get; set; }
        /// <summary>
        /// GetObjectData does not save the form-level connection values below; only the matching
        /// values of each device in ListDev are saved.
        /// </summary>
        private string devEui;
        private string gatewayId;
        private string ip;
        private string port;
        private string login;
        private string pass;

        public bool AllSound { get; set; }
        public bool LocalSound { get; set; }

        public string DevEui
        {
            get { return devEui; }
            set { devEui = value; }
        }
        public string Ip
        {
            get { return ip; }
            set { ip = value; }
        }
        public string Port
        {
            get { return port; }
            set { port = value; }
        }


        public string Login
        {
            get { return login; }
            set { login = value; }
        }
        public string Pass
        {
            get { return pass; }
            set { pass = value; }
        }

        public string GatewayId
        {
            get { return gatewayId; }
            set { gatewayId = value; }
        }

        public string UserTextOn
        {
            get { return userTextOn; }
            set
            { userTextOn = value; }
        }
        public string UserTextOff
        {
            get { return userTextOff; }
            set
            { userTextOff = value; }
        }
        public bool Message
        {
            get { return message; }
            set { message = value; }
        }
        public string PathSound
        {
            // Expands a stored relative path to ArrayObj.PathPrj + path, and returns any other
            // value unchanged; see GetPath.
            get { return GetPath(pathSound); }
            // A value may be ignored; see SetPath for when the stored path changes.
            set { SetPath(ref pathSound, value); }
        }
        public string LoginForm
        {
            get { return loginForm; }
            set { loginForm = value; }
        }
        public string PasswordForm
        {
            get { return passwordForm; }
            set { passwordForm = value; }
        }
        /// <summary>
        /// Локальная Группа устройств для общего обслуживания
        /// </summary>
        public ScadaObjDev ListDev
        {
            get { return listDev; }
            set { listDev = value; }
        }
        /// <summary>
        /// Локальная Группа объектов для работы Лог событий
        /// </summary>
        public ScadaLogEvent ListLog
        {
            get { return listLog; }
            set { listLog = value; }
        }
        /// <summary>
        /// Локальная Группа объектов для работы
        /// </summary>
        public ScadaObj ListObj
        {
            get { return listObj; }
            set { listObj = value; }
        }
        /// <summary>
        /// Обьект тоже самое что и viewForm
        /// </summary>
        public System.Drawing.Image FormImage
        {
            get { return formImage; }
            set { this.formImage = value; }
        }

        /// <summary>
        /// Параметр свиделтельствующий что данная форма находится на общей изначальной дороге
        /// </summary>
        public bool StartForm
        {
            get { return startForm; }
            set { startForm = value; }
        }

        public string PathImage
        {
            // Same scheme as PathSound: a relative path comes back prefixed with ArrayObj.PathPrj.
            get { return GetPath(pathImage); }
            // Assigning a full path inside the project folder only takes effect while the stored
            // path is null or empty.
            set { SetPath(ref pathImage, value); }
        }


        /// <summary>
        /// Идентификатор гоу формы для перехода
        /// </summary>
        public Guid IdGoForm
        {
            get { return idGoForm; }
            set { idGoForm = value; }
        }
        /// <summary>
        /// Имя формы для перехода
        /// </summary>
        public string NameGoForm
        {
            get { return nameGoForm; }
            set { nameGoForm = value; }
        }
        /// <summary>
        /// Идентификатор Уст для события
        /// </summary>
        public Guid IdInDev
        {
            get { return idInDev; }
            set { idInDev = value; }
        }
        /// <summary>
        /// Имя устройства для события
        /// </summary>
        public string NameInDev
        {
            get { return nameInDev; }
            set { nameInDev = value; }
        }
         
        // Type of an object
        /// <summary>
        /// Установка Типа для разных объектов Которые наследуются от этого класса
        /// </summary>
        public TypeObjScada TypeDevice
        {
            get { return typeDevice; }
            set { typeDevice = value; }
          
        }

        //Main Fields
        /// <summary>
        /// Размер по умолчанию необходимый для создания новых объектов
        /// </summary>
        public Size Size
        {
            get { return size; }
            set { size = value; }
        }


        /// <summary>
        /// позиция объекта относительно парента
        /// </summary>
        public Point Location
        {
            get { return location; }
            set { location = value; }
        }

        /// <summary>
        /// Уникальный индификатор объекта
        /// </summary>
        public Guid FormId
        {
            get { return formId; }
            set { formId = value; }
        }


        /// <summary>
        /// Имя объекта
        /// </summary>
        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Leaves the lists null and FormId at its default; Add is the path that fills them in.
        /// </summary>
        public ScadaObjForm()
        {
        }

         /// <summary>
         /// Rebuilds the tree from the flat entries written by GetObjectData. Each form's values
         /// are read under "&lt;formGuid&gt;Suffix", and each child's under
         /// "&lt;formGuid&gt;&lt;childGuid&gt;Suffix". The result goes into a fresh root that is
         /// stored in MyClassForm; the instance under construction stays empty. Every read inside
         /// the try block counts, since any exception ends the whole load.
         /// </summary>
         protected ScadaObjForm(SerializationInfo info, StreamingContext context)
        {
                try
                {
                    
                    // GetObjectData stores the keys as a Guid[], so the cast in the loop below
                    // matches what was written.
                    Object keys = info.GetValue("keysForm", typeof(Object));
                    // A separate root collects the forms, so MyClassForm only changes if the whole
                    // loop completes.
                    ScadaObjForm scadaObjFormTmp = new ScadaObjForm();
                    foreach (Guid keyForm in (Guid[])keys)
                    {
                        // The constructor fills Size, Location and Name from the saved entries and
                        // sets TypeDevice to FormSystem; the saved TypeDevice replaces that a few
                        // lines below.
                        scadaObjFormTmp.Add(keyForm, new ScadaObjForm((Size)info.GetValue(keyForm.ToString() + "Size", typeof(Object)),
                                                                                                 (Point)info.GetValue(keyForm.ToString() + "Location", typeof(Object)),
                                                                                                 (String)info.GetValue(keyForm.ToString() + "Name", typeof(String))));
                        // Each value is read with GetValue and then cast. A missing name or a
                        // value of another type throws, which the catch block handles.
                        scadaObjFormTmp[keyForm].LoginForm = (string)info.GetValue(keyForm.ToString() + "LoginForm", typeof(string));
                        scadaObjFormTmp[keyForm].PasswordForm = (string)info.GetValue(keyForm.ToString() + "PasswordForm", typeof(string));

                        scadaObjFormTmp[keyForm].NameGoForm = (string)info.GetValue(keyForm.ToString() + "NameGoForm", typeof(string));
                        // Guid, bool and enum entries are requested as Object and unboxed by the
                        // cast, so the stored type must match exactly.
                        scadaObjFormTmp[keyForm].IdGoForm = (Guid)info.GetValue(keyForm.ToString() + "IdGoForm", typeof(Object));

                        scadaObjFormTmp[keyForm].NameInDev = (string)info.GetValue(keyForm.ToString() + "NameInDev", typeof(string));
                        scadaObjFormTmp[keyForm].IdInDev = (Guid)info.GetValue(keyForm.ToString() + "IdInDev", typeof(Object));
                        scadaObjFormTmp[keyForm].UserTextOn = (String)info.GetValue(keyForm.ToString() + "UserTextOn", typeof(string));
                        scadaObjFormTmp[keyForm].UserTextOff = (String)info.GetValue(keyForm.ToString() + "UserTextOff", typeof(string));
                        // Assigning the field directly bypasses SetPath, so the saved relative
                        // path is kept exactly as written.
                        scadaObjFormTmp[keyForm].pathImage = (String)info.GetValue(keyForm.ToString() + "pathImage", typeof(string));
                        // Same as pathImage: the raw stored string is kept and expanded later by
                        // GetPath.
                        scadaObjFormTmp[keyForm].pathSound = (String)info.GetValue(keyForm.ToString() + "pathSound", typeof(string));
                        scadaObjFormTmp[keyForm].Message = (bool)info.GetValue(keyForm.ToString() + "Message", typeof(Object));

                        scadaObjFormTmp[keyForm].TypeDevice = (TypeObjScada)info.GetValue(keyForm.ToString() + "TypeDevice", typeof(Object));
                        scadaObjFormTmp[keyForm].FormId = (Guid)info.GetValue(keyForm.ToString() + "FormId", typeof(Object));
                        scadaObjFormTmp[keyForm].StartForm = (bool)info.GetValue(keyForm.ToString() + "StartForm", typeof(Object));
                        // Restores the image object itself from the stream. A null saved value
                        // gives a null FormImage.
                        scadaObjFormTmp[keyForm].FormImage = (System.Drawing.Image)info.GetValue(keyForm.ToString() + "FormImage", typeof(Object));
                        scadaObjFormTmp[keyForm].AllSound = (bool)info.GetValue(keyForm.ToString() + "AllSound", typeof(Object));
                        scadaObjFormTmp[keyForm].LocalSound = (bool)info.GetValue(keyForm.ToString() + "LocalSound", typeof(Object));
                        
                        //Device
                        Object keysDev = info.GetValue(keyForm.ToString() + "keysDev", typeof(Object));

                        // An instance from the three-argument constructor has no device list, so
                        // one is created before devices are added.
                        if (scadaObjFormTmp[keyForm].ListDev == null) scadaObjFormTmp[keyForm].ListDev = new ScadaObjDev();
                        foreach (Guid keyDev in (Guid[])keysDev)
                        {
                                // The device key, for example "<formGuid><devGuid>SizeDev", joins
                                // both Guid strings with the suffix. The constructor receives
                                // size, location, name, type and owning FormId, matching the
                                // values GetObjectData writes.
                                scadaObjFormTmp[keyForm].ListDev.Add(keyDev, new ScadaObjDev((Size)info.GetValue(keyForm.ToString() + keyDev.ToString() + "SizeDev", typeof(Object)),
                                                                                                                  (Point)info.GetValue(keyForm.ToString() + keyDev.ToString() + "LocationDev", typeof(Object)),
                                                                                                                  (String)info.GetValue(keyForm.ToString() + keyDev.ToString() + "NameDev", typeof(String)),
                                                                                                                  (TypeObjScada)info.GetValue(keyForm.ToString() + keyDev.ToString() + "TypeDeviceDev", typeof(Object)),
                                                                                                                  (Guid)info.GetValue(keyForm.ToString() + keyDev.ToString() + "FormIdDev", typeof(Object))
                                                                                                                  ));
                                // The remaining device values are assigned after the Add call,
                                // through the dictionary entry that was just inserted.
                                scadaObjFormTmp[keyForm].ListDev[keyDev].MyId = (Guid)info.GetValue(keyForm.ToString() + keyDev.ToString() + "MyIdDev", typeof(Object));
                                scadaObjFormTmp[keyForm].ListDev[keyDev].NameGoForm = (string)info.GetValue(keyForm.ToString() + keyDev.ToString() + "NameGoFormDev", typeof(string));
                                scadaObjFormTmp[keyForm].ListDev[keyDev].IdGoForm = (Guid)info.GetValue(keyForm.ToString() + keyDev.ToString() + "IdGoFormDev", typeof(Object));

                                scadaObjFormTmp[keyForm].ListDev[keyDev].Adr = (byte)info.GetValue(keyForm.ToString() + keyDev.ToString() + "AdrDev", typeof(Object));
                                scadaObjFormTmp[keyForm].ListDev[keyDev].UserTextOn = (string)info.GetValue(keyForm.ToString() + keyDev.ToString() + "UserTextOnDev", typeof(string));
                                scadaObjFormTmp[keyForm].ListDev[keyDev].UserTextOff = (string)info.GetValue(keyForm.ToString() + keyDev.ToString() + "UserTextOffDev", typeof(string));

                                scadaObjFormTmp[keyForm].ListDev[keyDev].NameInDev = (string)info.GetValue(keyForm.ToString() + keyDev.ToString() + "NameInDevDev", typeof(string));
                                scadaObjFormTmp[keyForm].ListDev[keyDev].IdInDev = (Guid)info.GetValue(keyForm.ToString() + keyDev.ToString() + "IdInDevDev", typeof(Object));
                                scadaObjFormTmp[keyForm].ListDev[keyDev].InOutData = (bool)info.GetValue(keyForm.ToString() + keyDev.ToString() + "InOutDataDev", typeof(Object));
                                scadaObjFormTmp[keyForm].ListDev[keyDev].ValveForTheBsuke = (bool)info.GetValue(keyForm.ToString() + keyDev.ToString() + "ValveForTheBsukeDev", typeof(Object));
                                scadaObjFormTmp[keyForm].ListDev[keyDev].LightView = (bool)info.GetValue(keyForm.ToString() + keyDev.ToString() + "LightViewDev", typeof(Object));

                                // Reads the same "TypeDeviceDev" entry that was already passed to
                                // the constructor and assigns it to the property.
                                scadaObjFormTmp[keyForm].ListDev[keyDev].TypeDevice = (TypeObjScada)info.GetValue(keyForm.ToString() + keyDev.ToString() + "TypeDeviceDev", typeof(Object));


                                // The connection strings are read as Object and cast to string, so
                                // a saved null stays null.
                                scadaObjFormTmp[keyForm].ListDev[keyDev].DevEui = (string)info.GetValue(keyForm.ToString() + keyDev.ToString() + "DevEuiDev", typeof(Object));
                                scadaObjFormTmp[keyForm].ListDev[keyDev].GatewayId = (string)info.GetValue(keyForm.ToString() + keyDev.ToString() + "GatewayIdDev", typeof(Object));
                                scadaObjFormTmp[keyForm].ListDev[keyDev].Ip = (string)info.GetValue(keyForm.ToString() + keyDev.ToString() + "IpDev", typeof(Object));
                                scadaObjFormTmp[keyForm].ListDev[keyDev].Port = (string)info.GetValue(keyForm.ToString() + keyDev.ToString() + "PortDev", typeof(Object));
                                scadaObjFormTmp[keyForm].ListDev[keyDev].Login = (string)info.GetValue(keyForm.ToString() + keyDev.ToString() + "LoginDev", typeof(Object));
                                scadaObjFormTmp[keyForm].ListDev[keyDev].Pass = (string)info.GetValue(keyForm.ToString() + keyDev.ToString() + "PassDev", typeof(Object));

                                scadaObjFormTmp[keyForm].ListDev[keyDev].Sound = (bool)info.GetValue(keyForm.ToString() + keyDev.ToString() + "SoundDev", typeof(Object));
                                scadaObjFormTmp[keyForm].ListDev[keyDev].PathFire = (string)info.GetValue(keyForm.ToString() + keyDev.ToString() + "PathFireDev", typeof(Object));
                                scadaObjFormTmp[keyForm].ListDev[keyDev].PathGas1 = (string)info.GetValue(keyForm.ToString() + keyDev.ToString() + "PathGas1Dev", typeof(Object));
                                scadaObjFormTmp[keyForm].ListDev[keyDev].PathGas2 = (string)info.GetValue(keyForm.ToString() + keyDev.ToString() + "PathGas2Dev", typeof(Object));
                                scadaObjFormTmp[keyForm].ListDev[keyDev].PathValve = (string)info.GetValue(keyForm.ToString() + keyDev.ToString() + "PathValveDev", typeof(Object));
                                scadaObjFormTmp[keyForm].ListDev[keyDev].PathIn = (string)info.GetValue(keyForm.ToString() + keyDev.ToString() + "PathInDev", typeof(Object));
                                scadaObjFormTmp[keyForm].ListDev[keyDev].PathBreak = (string)info.GetValue(keyForm.ToString() + keyDev.ToString() + "PathBreakDev", typeof(Object));
                                scadaObjFormTmp[keyForm].ListDev[keyDev].PathAlert1BsuKe = (string)info.GetValue(keyForm.ToString() + keyDev.ToString() + "PathAlert1BsuKeDev", typeof(Object));
                                scadaObjFormTmp[keyForm].ListDev[keyDev].PathAlert2BsuKe = (string)info.GetValue(keyForm.ToString() + keyDev.ToString() + "PathAlert2BsuKeDev", typeof(Object));

                                // These arrays pass the binder because it checks their element
                                // types, string and byte, rather than the array type.
                                scadaObjFormTmp[keyForm].ListDev[keyDev].ArrayAdrBrvStr = (string[])info.GetValue(keyForm.ToString() + keyDev.ToString() + "ArrayAdrBrvStrDev", typeof(Object));
                                scadaObjFormTmp[keyForm].ListDev[keyDev].ArrayAdrBrv = (byte[])info.GetValue(keyForm.ToString() + keyDev.ToString() + "ArrayAdrBrvDev", typeof(Object));
                                // This name uses "IdLogLoraDev" with no extra "Dev" suffix, which
                                // is the exact key the writer uses.
                                scadaObjFormTmp[keyForm].ListDev[keyDev].IdLogLoraDev = (Guid)info.GetValue(keyForm.ToString() + keyDev.ToString() + "IdLogLoraDev", typeof(Object));
                        }
                        //Object
                        Object keysObj = info.GetValue(keyForm.ToString() + "keysObj", typeof(Object));
                        // Created for the same reason as ListDev, because a fresh instance has no
                        // object list.
                        if (scadaObjFormTmp[keyForm].ListObj == null) scadaObjFormTmp[keyForm].ListObj = new ScadaObj();
                        foreach (Guid keyObj in (Guid[])keysObj)
                        {
                            // The ScadaObj constructor receives size, location, name and owning
                            // FormId read under the "Obj" suffixes.
                            scadaObjFormTmp[keyForm].ListObj.Add(keyObj, new ScadaObj((Size)info.GetValue(keyForm.ToString() + keyObj.ToString() + "SizeObj", typeof(Object)),
                                                                                                              (Point)info.GetValue(keyForm.ToString() + keyObj.ToString() + "LocationObj", typeof(Object)),
                                                                                                              (String)info.GetValue(keyForm.ToString() + keyObj.ToString() + "NameObj", typeof(String)),
                                                                                                              (Guid)info.GetValue(keyForm.ToString() + keyObj.ToString() + "FormIdObj", typeof(Object))
                                                                                                              ));

                            scadaObjFormTmp[keyForm].ListObj[keyObj].MyId = (Guid)info.GetValue(keyForm.ToString() + keyObj.ToString() + "MyIdObj", typeof(Object));
                            scadaObjFormTmp[keyForm].ListObj[keyObj].NameGoForm = (string)info.GetValue(keyForm.ToString() + keyObj.ToString() + "NameGoFormObj", typeof(string));
                            scadaObjFormTmp[keyForm].ListObj[keyObj].IdGoForm = (Guid)info.GetValue(keyForm.ToString() + keyObj.ToString() + "IdGoFormObj", typeof(Object));

                            scadaObjFormTmp[keyForm].ListObj[keyObj].UserTextOn = (string)info.GetValue(keyForm.ToString() + keyObj.ToString() + "UserTextOnObj", typeof(string));
                            scadaObjFormTmp[keyForm].ListObj[keyObj].UserTextOff = (string)info.GetValue(keyForm.ToString() + keyObj.ToString() + "UserTextOffObj", typeof(string));

                            scadaObjFormTmp[keyForm].ListObj[keyObj].NameInDev = (string)info.GetValue(keyForm.ToString() + keyObj.ToString() + "NameInDevObj", typeof(string));
                            scadaObjFormTmp[keyForm].ListObj[keyObj].IdInDev = (Guid)info.GetValue(keyForm.ToString() + keyObj.ToString() + "IdInDevObj", typeof(Object));

                            scadaObjFormTmp[keyForm].ListObj[keyObj].TypeDevice = (TypeObjScada)info.GetValue(keyForm.ToString() + keyObj.ToString() + "TypeDeviceObj", typeof(Object));
                            // This key is "SizeText" without the "Obj" suffix, matching the
                            // writer.
                            scadaObjFormTmp[keyForm].ListObj[keyObj].SizeText = (int)info.GetValue(keyForm.ToString() + keyObj.ToString() + "SizeText", typeof(Object));
                            scadaObjFormTmp[keyForm].ListObj[keyObj].ModeBt = (bool)info.GetValue(keyForm.ToString() + keyObj.ToString() + "ModeBtObj", typeof(Object));

                            scadaObjFormTmp[keyForm].ListObj[keyObj].PathImageAlertOn = (string)info.GetValue(keyForm.ToString() + keyObj.ToString() + "PathImageAlertOnObj", typeof(string));
                            scadaObjFormTmp[keyForm].ListObj[keyObj].PathImageAlertOff = (string)info.GetValue(keyForm.ToString() + keyObj.ToString() + "PathImageAlertOffObj", typeof(string));
                        }

                        //Log
                        Object keysLog = info.GetValue(keyForm.ToString() + "keysLog", typeof(Object));

                        // Log entries are rebuilt the same way as devices and objects, with the
                        // "Log" suffix.
                        if (scadaObjFormTmp[keyForm].ListLog == null) scadaObjFormTmp[keyForm].ListLog = new ScadaLogEvent();
                        foreach (Guid keyLog in (Guid[])keysLog)
                        {
                                 // The ScadaLogEvent constructor receives size, location, name and
                                 // owning FormId.
                                 scadaObjFormTmp[keyForm].ListLog.Add(keyLog, new ScadaLogEvent((Size)info.GetValue(keyForm.ToString() + keyLog.ToString() + "SizeLog", typeof(Object)),
                                                                                                         (Point)info.GetValue(keyForm.ToString() + keyLog.ToString() + "LocationLog", typeof(Object)),
                                                                                                         (String)info.GetValue(keyForm.ToString() + keyLog.ToString() + "NameLog", typeof(String)),
                                                                                                         (Guid)info.GetValue(keyForm.ToString() + keyLog.ToString() + "FormIdLog", typeof(Object))
                                                                                                         ));
                                 scadaObjFormTmp[keyForm].ListLog[keyLog].MyId = (Guid)info.GetValue(keyForm.ToString() + keyLog.ToString() + "MyIdLog", typeof(Object));
                                 scadaObjFormTmp[keyForm].ListLog[keyLog].NameGoForm = (string)info.GetValue(keyForm.ToString() + keyLog.ToString() + "NameGoFormLog", typeof(string));
                                 scadaObjFormTmp[keyForm].ListLog[keyLog].IdGoForm = (Guid)info.GetValue(keyForm.ToString() + keyLog.ToString() + "IdGoFormLog", typeof(Object));

                                 scadaObjFormTmp[keyForm].ListLog[keyLog].UserTextOn = (string)info.GetValue(keyForm.ToString() + keyLog.ToString() + "UserTextOnLog", typeof(string));
                                 scadaObjFormTmp[keyForm].ListLog[keyLog].UserTextOff = (string)info.GetValue(keyForm.ToString() + keyLog.ToString() + "UserTextOffLog", typeof(string));

                                 scadaObjFormTmp[keyForm].ListLog[keyLog].NameInDev = (string)info.GetValue(keyForm.ToString() + keyLog.ToString() + "NameInDevLog", typeof(string));
                                 scadaObjFormTmp[keyForm].ListLog[keyLog].IdInDev = (Guid)info.GetValue(keyForm.ToString() + keyLog.ToString() + "IdInDevLog", typeof(Object));

                                 scadaObjFormTmp[keyForm].ListLog[keyLog].TypeDevice = (TypeObjScada)info.GetValue(keyForm.ToString() + keyLog.ToString() + "TypeDeviceLog", typeof(Object));
                            }
                    }
                    // Publishes the rebuilt tree. This is the point where loaded data becomes
                    // reachable outside the constructor.
                    MyClassForm = scadaObjFormTmp;
                }
                catch (Exception)
                {
                    // Any exception from a missing name, a bad cast or a constructor lands here.
                    // The user is shown a message, MyClassForm keeps its old value, and the
                    // constructor returns normally, so the formatter still produces an empty
                    // ScadaObjForm.
                    MessageService.ShowMessage("Не возможно открыть, файл поврежден или сохранен более ранней версией программы\r\n");
                }
        }

        /// <summary>
        /// Writes only the children of this dictionary, not this instance's own properties. Nested
        /// lists are written as flat values, so ScadaObjDev, ScadaObj and ScadaLogEvent never
        /// appear as types in the stream. Each name written here must match a name the
        /// serialization constructor reads.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext cotext)
        {
             // The key list is written first as a Guid[]. The reader uses it to rebuild every
             // "<formGuid>..." name.
             info.AddValue("keysForm", base.Keys.ToArray());
             foreach (Guid keyForm in base.Keys)
             {
                 // These values are written in plain text form as they are held.
                 info.AddValue(keyForm.ToString() + "LoginForm", base[keyForm].LoginForm);
                 info.AddValue(keyForm.ToString() + "PasswordForm", base[keyForm].PasswordForm);
                 info.AddValue(keyForm.ToString() + "Name", base[keyForm].Name);

                 info.AddValue(keyForm.ToString() + "NameGoForm", base[keyForm].NameGoForm);
                 info.AddValue(keyForm.ToString() + "IdGoForm", base[keyForm].IdGoForm);

                 info.AddValue(keyForm.ToString() + "NameInDev", base[keyForm].NameInDev);
                 info.AddValue(keyForm.ToString() + "UserTextOn", base[keyForm].UserTextOn);
                 info.AddValue(keyForm.ToString() + "UserTextOff", base[keyForm].UserTextOff);
                 info.AddValue(keyForm.ToString() + "IdInDev", base[keyForm].IdInDev);
                 // The raw fields are written instead of PathImage and PathSound, so a relative
                 // path is saved without the ArrayObj.PathPrj prefix.
                 info.AddValue(keyForm.ToString() + "pathImage", base[keyForm].pathImage);
                 info.AddValue(keyForm.ToString() + "pathSound", base[keyForm].pathSound);
                 info.AddValue(keyForm.ToString() + "Message", base[keyForm].Message);

                 info.AddValue(keyForm.ToString() + "TypeDevice", base[keyForm].TypeDevice);
                 // Size, Location and Name are the three values the reader passes to the
                 // constructor before it sets the rest.
                 info.AddValue(keyForm.ToString() + "Size", base[keyForm].Size);
                 info.AddValue(keyForm.ToString() + "Location", base[keyForm].Location);
                 info.AddValue(keyForm.ToString() + "FormId", base[keyForm].FormId);
                 info.AddValue(keyForm.ToString() + "StartForm", base[keyForm].StartForm);
                 // The image object itself goes into the stream, so the saved project embeds the
                 // picture as well as pathImage.
                 info.AddValue(keyForm.ToString() + "FormImage", base[keyForm].FormImage);
                 info.AddValue(keyForm.ToString() + "AllSound", base[keyForm].AllSound);
                 info.AddValue(keyForm.ToString() + "LocalSound", base[keyForm].LocalSound);
                     //Device
                 if (base[keyForm].ListDev != null)
                 {
                     // Without a device list, no "keysDev" entry is written for this form.
                     Object keysDev = base[keyForm].ListDev.Keys.ToArray();
                     info.AddValue(keyForm.ToString() + "keysDev", keysDev);
                     foreach (Guid keyDev in base[keyForm].ListDev.Keys)
                     {
                         // Every device name joins the form Guid, the device Guid and a "Dev"
                         // suffix, so devices under different forms cannot clash.
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "MyIdDev", base[keyForm].ListDev[keyDev].MyId);
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "NameDev", base[keyForm].ListDev[keyDev].Name);
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "NameGoFormDev", base[keyForm].ListDev[keyDev].NameGoForm);
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "IdGoFormDev", base[keyForm].ListDev[keyDev].IdGoForm);

                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "AdrDev", base[keyForm].ListDev[keyDev].Adr);
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "UserTextOnDev", base[keyForm].ListDev[keyDev].UserTextOn);
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "UserTextOffDev", base[keyForm].ListDev[keyDev].UserTextOff);
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "NameInDevDev", base[keyForm].ListDev[keyDev].NameInDev);
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "IdInDevDev", base[keyForm].ListDev[keyDev].IdInDev);
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "InOutDataDev", base[keyForm].ListDev[keyDev].InOutData);
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "ValveForTheBsukeDev", base[keyForm].ListDev[keyDev].ValveForTheBsuke);
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "LightViewDev", base[keyForm].ListDev[keyDev].LightView);

                         // The type is written once and read twice on load: as a constructor
                         // argument and as a property.
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "TypeDeviceDev", base[keyForm].ListDev[keyDev].TypeDevice);

                         // Size, Location and FormId are the constructor arguments the reader
                         // needs, together with Name and TypeDevice.
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "SizeDev", base[keyForm].ListDev[keyDev].Size);
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "LocationDev", base[keyForm].ListDev[keyDev].Location);
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "FormIdDev", base[keyForm].ListDev[keyDev].FormId);

                         // Connection settings and alert sound paths are written as the properties
                         // return them.
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "DevEuiDev", base[keyForm].ListDev[keyDev].DevEui);
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "GatewayIdDev", base[keyForm].ListDev[keyDev].GatewayId);
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "IpDev", base[keyForm].ListDev[keyDev].Ip);
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "PortDev", base[keyForm].ListDev[keyDev].Port);
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "LoginDev", base[keyForm].ListDev[keyDev].Login);
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "PassDev", base[keyForm].ListDev[keyDev].Pass);
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "SoundDev", base[keyForm].ListDev[keyDev].Sound);
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "PathFireDev", base[keyForm].ListDev[keyDev].PathFire);
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "PathGas1Dev", base[keyForm].ListDev[keyDev].PathGas1);
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "PathGas2Dev", base[keyForm].ListDev[keyDev].PathGas2);
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "PathValveDev", base[keyForm].ListDev[keyDev].PathValve);
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "PathInDev", base[keyForm].ListDev[keyDev].PathIn);
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "PathBreakDev", base[keyForm].ListDev[keyDev].PathBreak);
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "PathAlert1BsuKeDev", base[keyForm].ListDev[keyDev].PathAlert1BsuKe);
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "PathAlert2BsuKeDev", base[keyForm].ListDev[keyDev].PathAlert2BsuKe);

                         // Both address arrays are written whole; their element types are what the
                         // binder checks on load.
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "ArrayAdrBrvStrDev", base[keyForm].ListDev[keyDev].ArrayAdrBrvStr);
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "ArrayAdrBrvDev", base[keyForm].ListDev[keyDev].ArrayAdrBrv);
                         // Written under "IdLogLoraDev" with no extra suffix, which is the name
                         // the reader uses.
                         info.AddValue(keyForm.ToString() + keyDev.ToString() + "IdLogLoraDev", base[keyForm].ListDev[keyDev].IdLogLoraDev);
                     }
                 }
                    //Object
                 if (base[keyForm].ListObj != null)
                 {
                     // As with devices, no "keysObj" entry is written when the object list is
                     // null.
                     Object keysObj = base[keyForm].ListObj.Keys.ToArray();
                     info.AddValue(keyForm.ToString() + "keysObj", keysObj);
                     foreach (Guid keyObj in base[keyForm].ListObj.Keys)
                     {
                         info.AddValue(keyForm.ToString() + keyObj.ToString() + "MyIdObj", base[keyForm].ListObj[keyObj].MyId);
                         info.AddValue(keyForm.ToString() + keyObj.ToString() + "NameObj", base[keyForm].ListObj[keyObj].Name);
                         info.AddValue(keyForm.ToString() + keyObj.ToString() + "NameGoFormObj", base[keyForm].ListObj[keyObj].NameGoForm);
                         info.AddValue(keyForm.ToString() + keyObj.ToString() + "NameInDevObj", base[keyForm].ListObj[keyObj].NameInDev);
                         info.AddValue(keyForm.ToString() + keyObj.ToString() + "UserTextOnObj", base[keyForm].ListObj[keyObj].UserTextOn);
                         info.AddValue(keyForm.ToString() + keyObj.ToString() + "UserTextOffObj", base[keyForm].ListObj[keyObj].UserTextOff);
                         info.AddValue(keyForm.ToString() + keyObj.ToString() + "IdInDevObj", base[keyForm].ListObj[keyObj].IdInDev);
                         info.AddValue(keyForm.ToString() + keyObj.ToString() + "IdGoFormObj", base[keyForm].ListObj[keyObj].IdGoForm);

                         info.AddValue(keyForm.ToString() + keyObj.ToString() + "TypeDeviceObj", base[keyForm].ListObj[keyObj].TypeDevice);
                         info.AddValue(keyForm.ToString() + keyObj.ToString() + "SizeObj", base[keyForm].ListObj[keyObj].Size);
                         // "SizeText" carries no "Obj" suffix; the reader uses the same name.
                         info.AddValue(keyForm.ToString() + keyObj.ToString() + "SizeText", base[keyForm].ListObj[keyObj].SizeText);
                         info.AddValue(keyForm.ToString() + keyObj.ToString() + "LocationObj", base[keyForm].ListObj[keyObj].Location);
                         info.AddValue(keyForm.ToString() + keyObj.ToString() + "FormIdObj", base[keyForm].ListObj[keyObj].FormId);
                         info.AddValue(keyForm.ToString() + keyObj.ToString() + "ModeBtObj", base[keyForm].ListObj[keyObj].ModeBt);

                         // Alert image paths are written as the ScadaObj properties return them.
                         info.AddValue(keyForm.ToString() + keyObj.ToString() + "PathImageAlertOnObj", base[keyForm].ListObj[keyObj].PathImageAlertOn);
                         info.AddValue(keyForm.ToString() + keyObj.ToString() + "PathImageAlertOffObj", base[keyForm].ListObj[keyObj].PathImageAlertOff);
                     }
                     }
                     //Log
                 if (base[keyForm].ListLog != null)
                 {
                     // As with the other lists, no "keysLog" entry is written when the log list is
                     // null.
                     Object keysLog = base[keyForm].ListLog.Keys.ToArray();
                     info.AddValue(keyForm.ToString() + "keysLog", keysLog);
                     foreach (Guid keyLog in base[keyForm].ListLog.Keys)
                     {
                         info.AddValue(keyForm.ToString() + keyLog.ToString() + "MyIdLog", base[keyForm].ListLog[keyLog].MyId);
                         info.AddValue(keyForm.ToString() + keyLog.ToString() + "NameLog", base[keyForm].ListLog[keyLog].Name);
                         info.AddValue(keyForm.ToString() + keyLog.ToString() + "NameGoFormLog", base[keyForm].ListLog[keyLog].NameGoForm);
                         info.AddValue(keyForm.ToString() + keyLog.ToString() + "UserTextOnLog", base[keyForm].ListLog[keyLog].UserTextOn);
                         info.AddValue(keyForm.ToString() + keyLog.ToString() + "UserTextOffLog", base[keyForm].ListLog[keyLog].UserTextOff);
                         info.AddValue(keyForm.ToString() + keyLog.ToString() + "NameInDevLog", base[keyForm].ListLog[keyLog].NameInDev);
                         info.AddValue(keyForm.ToString() + keyLog.ToString() + "IdInDevLog", base[keyForm].ListLog[keyLog].IdInDev);
                         info.AddValue(keyForm.ToString() + keyLog.ToString() + "IdGoFormLog", base[keyForm].ListLog[keyLog].IdGoForm);

                         info.AddValue(keyForm.ToString() + keyLog.ToString() + "TypeDeviceLog", base[keyForm].ListLog[keyLog].TypeDevice);
                         // Size, Location, Name and FormId are what the reader passes to the
                         // ScadaLogEvent constructor.
                         info.AddValue(keyForm.ToString() + keyLog.ToString() + "SizeLog", base[keyForm].ListLog[keyLog].Size);
                         info.AddValue(keyForm.ToString() + keyLog.ToString() + "LocationLog", base[keyForm].ListLog[keyLog].Location);
                         info.AddValue(keyForm.ToString() + keyLog.ToString() + "FormIdLog", base[keyForm].ListLog[keyLog].FormId);

                     }
                    }
                }
           
        }
        /// <summary>
        /// Конмструктор Объекта ScadaObjForm 
        /// </summary>
        /// 
        public ScadaObjForm(Size size, Point location, String name)
        {
            // Leaves the child lists null and FormId at its default; Add(Size, Point, String) sets
            // both after calling this.
            this.Size = size;
            this.Location = location;
            this.Name = name;
            // Every form built this way starts as FormSystem, whatever the caller plans to use it
            // for.
            this.TypeDevice = TypeObjScada.FormSystem;
        }

        /// <summary>
        /// Добавление новой подчиненной Формы к локальному обьекту Form по умолчанию локация коорд 0x0 / имя form
        /// </summary>
        /// <param name="size">горизонтальный и вертикальный размер по умолчанию которые будут установлены всем дочерним объектам</param>
        public virtual void Add(Size size)
        {
            // Delegates with the name "form", so the chain ends in Add(size, new Point(0, 0),
            // "form").
            Add(size, "form");
        }

        /// <summary>
        /// Добавление новой подчиненной Формы к локальному обьекту Form по умолчанию локация коорд 0x0 
        /// </summary>
        /// <param name="size">горизонтальный и вертикальный размер по умолчанию которые будут установлены всем дочерним объектам</param>
        /// <param name="name">Новое имя проекта</param>
        public virtual void Add(Size size, String name)
        {
            // Places the new form at (0, 0) and passes on the given name.
            Add(size, new Point(0, 0), name);
        }

        /// <summary>
        /// Добавление новой подчиненной Формы к локальному обьекту Form Идентификатор нового Проекта будет сгенерирован глобально
        /// </summary>
        /// <param name="size">горизонтальный и вертикальный размер по умолчанию которые будут установлены всем дочерним объектам</param>
        /// <param name="location">позиция объекта относительно парента</param>
        /// <param name="name">имя проекта</param>
        public virtual void Add(Size size, Point location, String name)
        {
            // One Guid serves as both the dictionary key and the FormId, which keeps the two equal
            // for forms created here.
            Guid id = Guid.NewGuid(); // генерируем ID новой Формы ScadaObjForm

            Guid keyTmp = id;
            ScadaObjForm scadaObjFormTmp = new ScadaObjForm(size, location, name); //создаем форму объект

            // Empty lists are created here, so GetObjectData writes key arrays for them even when
            // they hold nothing.
            scadaObjFormTmp.ListDev = new ScadaObjDev();
            scadaObjFormTmp.ListLog = new ScadaLogEvent();
            // The field is set directly; the property would do the same.
            scadaObjFormTmp.listObj = new ScadaObj();

            // FormId has to be set before any media path is assigned, because SetPath and GetPath
            // compare paths with its string.
            scadaObjFormTmp.FormId = id;
            // Uses the base Dictionary.Add, which throws ArgumentException on a duplicate key.
            base.Add(keyTmp, scadaObjFormTmp); //Добавляем объект по ключу индификатой
        }

        /// <summary>
        /// Saves the project to path in two steps. First every form copies its own image and sound,
        /// every device its sounds, and every object its images, into a "file" folder beside path;
        /// this turns their stored paths relative. Then the tree is written with BinaryFormatter,
        /// so GetObjectData records the relative paths the copies produced. Running the write first
        /// would save the older paths.
        /// </summary>
        public void SerializeArray(String path)
        {
            foreach (Guid keyForm in this.Keys)
            {
                 // Copies this form's image and sound and rewrites pathImage and pathSound to
                 // their relative form.
                 this[keyForm].SaveFile(path);
                 //Device
                 if (this[keyForm].listDev != null && this[keyForm].listDev.Count > 0)
                  {

                     foreach (Guid formKeyDev in this[keyForm].listDev.Keys)
                      {
                          // Each device copies its own sound files against the same project path.
                          this[keyForm].ListDev[formKeyDev].SaveSound(path);
                      }
                  }
                 //Object
                  if (this[keyForm].listObj != null && this[keyForm].listObj.Count > 0)
                  {

                          foreach (Guid keyFormObj in this[keyForm].listObj.Keys)
                          {
                              // Each object copies its own images the same way.
                              this[keyForm].listObj[keyFormObj].SaveImage(path);
                          }
                   }
            }
            // Keeps the folder with its trailing separator, e.g. "D:\p\a.prj" gives "D:\p\". A
            // path with no separator gives "". Set after the copies, which read from the old
            // folder, and before writing: the elements write their media paths under it.
            ArrayObj.PathPrj = path.Substring(0, path.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            // Serializing this calls ISerializable.GetObjectData on this root, which writes its
            // children.
            BinaryFormatter binarySerializer = new BinaryFormatter();
            // FileMode.Create replaces an existing project file, and FileShare.None keeps it
            // locked until writing ends.
            using (Stream fStream = new FileStream(path,FileMode.Create,FileAccess.Write,FileShare.None))
            {
                binarySerializer.Serialize(fStream, this);
            }

        }
        /// <summary>
        /// Loads a project written by SerializeArray. Deserialize runs the serialization
        /// constructor, which stores the rebuilt forms in MyClassForm. This instance's own contents
        /// stay unchanged.
        /// </summary>
        public void DeserializeArray(String path)
        {
            BinaryFormatter binaryDeserializer = new BinaryFormatter();
            // Every type named in the stream passes through ProjectTypeBinder, which throws for
            // types outside its list.
            binaryDeserializer.Binder = new ProjectTypeBinder();
           
            // FileShare.None keeps other writers away while the stream is being read.
            using (Stream fStream = new FileStream(path,FileMode.Open,FileAccess.Read,FileShare.None))
            {
                 // Calls the protected ScadaObjForm(SerializationInfo, StreamingContext)
                 // constructor for the root object.
                 object binaryDeserializerTmp =  binaryDeserializer.Deserialize(fStream);
                 // When the constructor has caught an exception, this cast still succeeds on an
                 // empty ScadaObjForm.
                 ScadaObjForm scadaObjFormTmp = (ScadaObjForm)binaryDeserializerTmp;
            }
        }

        /// <summary>
        /// Copies both media files of this form next to pathPrj and turns the stored paths
        /// relative; the last argument names the copy.
        /// </summary>
        public void SaveFile(String pathPrj)
        {
            SaveFile(ref pathImage, pathPrj, "pathImage");
            SaveFile(ref pathSound, pathPrj, "pathSound");
        }

        /// <summary>
        /// Copies the file named by path into "&lt;project folder&gt;\file" as
        /// "&lt;FormId&gt;&lt;name&gt;&lt;extension&gt;" and rewrites path to that relative name.
        /// Nothing changes when path is empty, the expanded source does not exist, or path equals
        /// pathPrj.
        /// </summary>
        private void SaveFile(ref String path, String pathPrj, String name)
        {
            // The project's directory with its trailing separator: "C:\p\a.prj" gives "C:\p\".
            // With no separator, LastIndexOf returns -1, the result is "", and the copies go to
            // "file" under the current directory.
            String pathDir = pathPrj.Substring(0, pathPrj.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            // Expands a relative stored path to a full one, so a file copied by an earlier save is
            // found again under ArrayObj.PathPrj.
            String src = GetPath(path);
            // Compares the raw stored string, not the expanded src, with "" and with pathPrj.
            if (path != "" && System.IO.File.Exists(src) && path != pathPrj)
            {
                // DirectoryInfo.Create leaves an existing folder in place, so this line can run on
                // every save.
                if (!System.IO.File.Exists(pathDir + "file")) new System.IO.DirectoryInfo(pathDir + "file").Create();
                // The extension runs from the last dot of path, so path needs a dot. Example:
                // pathDir "C:\p\", FormId G, name "pathImage", path "D:\img\a.b.png" gives
                // "C:\p\file\GpathImage.png".
                String path2 = pathDir + "file\\" + FormId + name + path.Substring(path.LastIndexOf("."), path.Length - path.LastIndexOf("."));
                // The copy overwrites an older copy with the same name, and is skipped when
                // ArrayObj.SameFile returns true for src and path2.
                if (!ArrayObj.SameFile(src, path2)) System.IO.File.Copy(src, path2, true);
                // Keeps only the part after the project folder, e.g. "file\GpathImage.png". It
                // contains FormId, so GetPath will prefix ArrayObj.PathPrj when the path is read.
                path = path2.Substring(pathDir.Length);
            }
        }

        /// <summary>
        /// Запуск формы переход и ее закрытие
        /// </summary>
        public void StartFormClose()
        {
            // Raises EventCloseForm with this form as sender, and does nothing when there are no
            // handlers.
            if(EventCloseForm!=null)  EventCloseForm(this ,EventArgs.Empty);
        }

        /// <summary>
        /// Treats a path that contains this form's FormId string as relative to the project and
        /// prepends ArrayObj.PathPrj. Example: "file\GpathImage.png" with PathPrj "C:\p\" gives
        /// "C:\p\file\GpathImage.png". Null, "" and outside paths are returned as is.
        /// </summary>
        private String GetPath(String path)
        {
            if(path != null && path != "" && path.IndexOf(FormId.ToString()) > -1) return ArrayObj.PathPrj + path;
            else return path;
        }
        /// <summary>
        /// A non-null value without the FormId string replaces the stored path as given. A value
        /// with the FormId string is kept only when the stored path is null or empty and the value
        /// contains ArrayObj.PathPrj; it is cut to start at "file", e.g. "C:\p\file\GpathImage.png"
        /// becomes "file\GpathImage.png". In every other case, including null, nothing changes.
        /// </summary>
        private void SetPath(ref String path, String value)
        {
            if(value!=null && value.IndexOf(FormId.ToString()) ==-1) path = value;
            else if(value != null &&( path == null|| path == "") && value.IndexOf(ArrayObj.PathPrj) > -1) path = value.Substring(value.IndexOf("file"), value.Length - value.IndexOf("file"));
        }
        /// <summary>
        /// Raised only by StartFormClose.
        /// </summary>
        public event EventHandler EventCloseForm;

        /// <summary>
        /// Checks each type name in a project stream before BinaryFormatter creates it. Child lists
        /// are written as flat values, so only ScadaObjForm, its value types and images need to
        /// appear.
        /// </summary>
        private sealed class ProjectTypeBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // throwOnError is false, so a name that cannot be resolved gives null here and
                // then the exception below.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null) throw new SerializationException("Тип не найден: " + typeName);
                // Array types are judged by their innermost element, so Guid[], string[] and
                // byte[] pass as Guid, String and a primitive.
                Type element = type;
                while (element.IsArray) element = element.GetElementType();
                // The type resolved above is returned as is, including its array rank.
                if (element == typeof(ScadaObjForm) || element == typeof(TypeObjScada)
                    || element.IsPrimitive || element == typeof(String) || element == typeof(Guid)
                    || element == typeof(Size) || element == typeof(Point)
                    || typeof(System.Drawing.Image).IsAssignableFrom(element))
                    return type;
                // Any other type, for example a generic collection, stops the load here, and the
                // serialization constructor never runs for it.
                throw new SerializationException("Тип не поддерживается: " + typeName);
            }
        }
    }
}
