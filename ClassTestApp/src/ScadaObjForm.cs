/*
 * Keeps a set of forms keyed by Guid, where each form is itself a ScadaObjForm holding layout
 * values, link values and three child collections: ScadaObjDev, ScadaObj and ScadaLogEvent. New
 * forms come from the Add overloads, which give each form a fresh Guid and empty child
 * collections. SerializeArray writes the set with BinaryFormatter, and GetObjectData flattens
 * every form and child into named entries built from their Guid text. On reading, the protected
 * constructor looks those same names up, rebuilds the set and publishes it through the static
 * MyClassForm. DeserializeArray reads a file through ProjectBinder, which limits the types the
 * formatter may create.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace ClassTestApp
{
    /// <summary>
    /// Because the class implements ISerializable, the formatter calls GetObjectData and the
    /// protected constructor instead of using field-by-field or Dictionary serialization, so both
    /// methods must agree on every entry name and stored type.
    /// </summary>
    [Serializable()]
    public class ScadaObjForm : Dictionary<Guid, ScadaObjForm>, IScadaObj, ISerializable
    {
        /// <summary>
        /// The formatter calls this when a stream written by GetObjectData is read. Entry names
        /// follow one scheme: form Guid text plus a suffix for form values, and form Guid text plus
        /// child Guid text plus a suffix for children. For example, form key F and device key D
        /// give "FSize" and "FDSizeDev". The forms are rebuilt into a new dictionary rather than
        /// into this instance.
        /// </summary>
        protected ScadaObjForm(SerializationInfo info, StreamingContext context)
        {
            // A missing entry or a failed cast throws, and the catch below shows the message.
            // MyClassForm is assigned only after every form has been read, so a failed load leaves
            // its earlier value in place.
            try
            {
                // keysForm holds the Guid[] written by GetObjectData, and its order sets the order
                // in which the rebuilt forms are inserted.
                object tempGuid = info.GetValue("keysForm", typeof(object));
                ScadaObjForm tempD = new ScadaObjForm();
                foreach (Guid u in (Guid[])tempGuid)
                {
                    // The three-argument constructor sets TypeDevice to FormSystem, but the
                    // initializer then overwrites it with the stored value. Values requested as
                    // object are unboxed, so each cast must name the exact type that AddValue
                    // stored.
                    tempD.Add(u, new ScadaObjForm((Size)info.GetValue(u.ToString() + "Size", typeof(object)),
                        (Point)info.GetValue(u.ToString() + "Location", typeof(object)), (string)info.GetValue(u.ToString() + "Name", typeof(string)))
                    { LoginForm = (string)info.GetValue(u.ToString() + "LoginForm", typeof(string)),
                    PasswordForm = (string)info.GetValue(u.ToString() + "PasswordForm", typeof(string)),                        
                        NameGoForm = (string)info.GetValue(u.ToString() + "NameGoForm", typeof(string)),
                        IdGoForm = (Guid)info.GetValue(u.ToString() + "IdGoForm", typeof(object)),
                        NameInDev = (string)info.GetValue(u.ToString() + "NameInDev", typeof(string)),
                        IdInDev = (Guid)info.GetValue(u.ToString() + "IdInDev", typeof(object)),
                        UserTextOn = (string)info.GetValue(u.ToString() + "UserTextOn", typeof(string)),
                        UserTextOff = (string)info.GetValue(u.ToString() + "UserTextOff", typeof(string)),
                        PathImage = (string)info.GetValue(u.ToString() + "PathImage", typeof(string)),
                       PathSound = (string)info.GetValue(u.ToString() + "PathSound", typeof(string)),
                        Message = (bool)info.GetValue(u.ToString() + "Message", typeof(object)),
                        TypeDevice = (TypeObjScada)info.GetValue(u.ToString() + "TypeDevice", typeof(object)),
                        FormId = (Guid)info.GetValue(u.ToString() + "FormId", typeof(object)),
                        StartForm = (bool)info.GetValue(u.ToString() + "StartForm", typeof(object)),
                        FormImage = (Image)info.GetValue(u.ToString() + "FormImage", typeof(object))
                    });

                    // Each form has its own keysDev array listing that form's device Guids.
                    object tempD1 = info.GetValue(u.ToString() + "keysDev", typeof(object));
                    // Forms built by the initializer above have no collections yet, so one is
                    // created before any children are added.
                    if (tempD[u].ListDev == null) tempD[u].ListDev = new ScadaObjDev();
                    foreach (Guid v in (Guid[])tempD1)
                    {
                        // Device entries are named by form Guid plus device Guid, so two forms
                        // that each hold a device under the same Guid still map to separate names.
                        tempD[u].ListDev.Add(v, new ScadaObjDev((Size)info.GetValue(u.ToString() + v.ToString() + "SizeDev", typeof(object)),
                            (Point)info.GetValue(u.ToString() + v.ToString() + "LocationDev", typeof(object)), (string)info.GetValue(u.ToString() + v.ToString() + "NameDev", typeof(string)),
            (TypeObjScada)info.GetValue(u.ToString() + v.ToString() + "TypeDeviceDev", typeof(object)), (Guid)info.GetValue(u.ToString() + v.ToString() + "FormIdDev", typeof(object)))
                        {
                            // Adr was written as a byte and must be unboxed as a byte; unboxing it
                            // as int would throw InvalidCastException and end the whole load in
                            // the catch block.
                            MyId = (Guid)info.GetValue(u.ToString() + v.ToString() + "MyIdDev", typeof(object)),
                            NameGoForm = (string)info.GetValue(u.ToString() + v.ToString() + "NameGoFormDev", typeof(string)),
                            IdGoForm = (Guid)info.GetValue(u.ToString() + v.ToString() + "IdGoFormDev", typeof(object)),
                            Adr = (byte)info.GetValue(u.ToString() + v.ToString() + "AdrDev", typeof(object)),
                            UserTextOn = (string)info.GetValue(u.ToString() + v.ToString() + "UserTextOnDev", typeof(string)),
                            UserTextOff = (string)info.GetValue(u.ToString() + v.ToString() + "UserTextOffDev", typeof(string)),
                            NameInDev = (string)info.GetValue(u.ToString() + v.ToString() + "NameInDevDev", typeof(string)),
                            IdInDev = (Guid)info.GetValue(u.ToString() + v.ToString() + "IdInDevDev", typeof(object)),
                            InOutData = (bool)info.GetValue(u.ToString() + v.ToString() + "InOutDataDev", typeof(object)),
                            ValveForTheBsuke = (bool)info.GetValue(u.ToString() + v.ToString() + "ValveForTheBsukeDev", typeof(object)),
                            LightView = (bool)info.GetValue(u.ToString() + v.ToString() + "LightViewDev", typeof(object)),
                            TypeDevice = (TypeObjScada)info.GetValue(u.ToString() + v.ToString() + "TypeDeviceDev", typeof(object)),

                            DevEui = (string)info.GetValue(u.ToString() + v.ToString() + "DevEuiDev", typeof(object)),
                            GatewayId = (string)info.GetValue(u.ToString() + v.ToString() + "GatewayIdDev", typeof(object)),
                            Ip = (string)info.GetValue(u.ToString() + v.ToString() + "IpDev", typeof(object)),
                            Port = (string)info.GetValue(u.ToString() + v.ToString() + "PortDev", typeof(object)),
                            Login = (string)info.GetValue(u.ToString() + v.ToString() + "LoginDev", typeof(object)),
                            Pass = (string)info.GetValue(u.ToString() + v.ToString() + "PassDev", typeof(object))
                        });
                    }

                    // keysObj lists this form's ScadaObj Guids. These entries carry no MyId, and
                    // SizeText is stored as an int.
                    object tempObj1 = info.GetValue(u.ToString() + "keysObj", typeof(object));
                    if (tempD[u].ListObj == null) tempD[u].ListObj = new ScadaObj();
                    foreach (Guid w in (Guid[])tempObj1)
                    {                        
                        tempD[u].ListObj.Add(w, new ScadaObj((Size)info.GetValue(u.ToString() + w.ToString() + "SizeObj", typeof(object)),
                            (Point)info.GetValue(u.ToString() + w.ToString() + "LocationObj", typeof(object)), (string)info.GetValue(u.ToString() + w.ToString() + "NameObj", typeof(string)),
                             (Guid)info.GetValue(u.ToString() + w.ToString() + "FormIdObj", typeof(object))){
                        NameGoForm = (string)info.GetValue(u.ToString() + w.ToString() + "NameGoFormObj", typeof(string)),
                            IdGoForm = (Guid)info.GetValue(u.ToString() + w.ToString() + "IdGoFormObj", typeof(object)),
                            UserTextOn = (string)info.GetValue(u.ToString() + w.ToString() + "UserTextOnObj", typeof(string)),
                            UserTextOff = (string)info.GetValue(u.ToString() + w.ToString() + "UserTextOffObj", typeof(string)),
                            NameInDev = (string)info.GetValue(u.ToString() + w.ToString() + "NameInDevObj", typeof(string)),
                            IdInDev = (Guid)info.GetValue(u.ToString() + w.ToString() + "IdInDevObj", typeof(object)),
                            TypeDevice = (TypeObjScada)info.GetValue(u.ToString() + w.ToString() + "TypeDeviceObj", typeof(object)),
                            SizeText = (int)info.GetValue(u.ToString() + w.ToString() + "SizeText", typeof(object))
                            });
                    }
                    
                    // keysLog lists this form's log-event Guids. They are restored the same way as
                    // devices, with MyId read back from its own entry.
                    object tempObj2 = info.GetValue(u.ToString() + "keysLog", typeof(object));
                    if (tempD[u].ListLog == null) tempD[u].ListLog = new ScadaLogEvent();
                    foreach (Guid e1 in (Guid[])tempObj2)
                    {                        
                        tempD[u].ListLog.Add(e1, new ScadaLogEvent((Size)info.GetValue(u.ToString() + e1.ToString() + "SizeLog", typeof(object)),
                        (Point)info.GetValue(u.ToString() + e1.ToString() + "LocationLog", typeof(object)), (string)info.GetValue(u.ToString() + e1.ToString() + "NameLog", typeof(string)),
                         (Guid)info.GetValue(u.ToString() + e1.ToString() + "FormIdLog", typeof(object))){MyId = (Guid)info.GetValue(u.ToString() + e1.ToString() + "MyIdLog", typeof(object)),
                            NameGoForm = (string)info.GetValue(u.ToString() + e1.ToString() + "NameGoFormLog", typeof(string)),
                            IdGoForm = (Guid)info.GetValue(u.ToString() + e1.ToString() + "IdGoFormLog", typeof(object)),
                            UserTextOn = (string)info.GetValue(u.ToString() + e1.ToString() + "UserTextOnLog", typeof(string)),
                            UserTextOff = (string)info.GetValue(u.ToString() + e1.ToString() + "UserTextOffLog", typeof(string)),
                            NameInDev = (string)info.GetValue(u.ToString() + e1.ToString() + "NameInDevLog", typeof(string)),
                            IdInDev = (Guid)info.GetValue(u.ToString() + e1.ToString() + "IdInDevLog", typeof(object)),
                            TypeDevice = (TypeObjScada)info.GetValue(u.ToString() + e1.ToString() + "TypeDeviceLog", typeof(object))
                            });
                    }

                }
                // The rebuilt set is published through the static field shared by all instances,
                // while this instance's own dictionary stays empty.
                MyClassForm = tempD;

            }
            catch (Exception ex)
            { MessageService.ShowMessage(ex.Message); }
        }

        /// <summary>
        /// Writes keysForm first. For each form it then writes 18 scalar entries, followed, for
        /// each non-null collection, by a key array and its children's entries: 22 per device, 12
        /// per object and 12 per log event. For example, a form with one device and empty object
        /// and log collections adds 18 + 1 + 22 + 1 + 1 = 43 entries. Only the stored forms are
        /// written, not this instance's own fields.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext cotext)
        {
            // Default Guid text is always 36 characters, so concatenated names keep form Guid,
            // child Guid and suffix at fixed positions.
            object tempGuid = Keys.ToArray<Guid>();
            info.AddValue("keysForm", tempGuid);
            foreach (Guid k in Keys)
            {
                // loginForm and passwordForm default to empty strings, so a form created through
                // Add writes "" here rather than null.
                info.AddValue(k.ToString() + "LoginForm", base[k].LoginForm);
                info.AddValue(k.ToString() + "PasswordForm", base[k].PasswordForm);
                
                info.AddValue(k.ToString() + "Name", base[k].Name);
                info.AddValue(k.ToString() + "NameGoForm", base[k].NameGoForm);
                info.AddValue(k.ToString() + "IdGoForm", base[k].IdGoForm);
                info.AddValue(k.ToString() + "NameInDev", base[k].NameInDev);
                info.AddValue(k.ToString() + "UserTextOn", base[k].UserTextOn);
                info.AddValue(k.ToString() + "UserTextOff", base[k].UserTextOff);
                info.AddValue(k.ToString() + "IdInDev", base[k].IdInDev);
                info.AddValue(k.ToString() + "PathImage", base[k].PathImage);
                info.AddValue(k.ToString() + "PathSound", base[k].PathSound);
                info.AddValue(k.ToString() + "Message", base[k].Message);
                info.AddValue(k.ToString() + "TypeDevice", base[k].TypeDevice);
                info.AddValue(k.ToString() + "Size", base[k].Size);
                info.AddValue(k.ToString() + "Location", base[k].Location);
                info.AddValue(k.ToString() + "FormId", base[k].FormId);
                info.AddValue(k.ToString() + "StartForm", base[k].StartForm);
                // The image is written as an object, so its concrete type must be admitted by
                // ProjectBinder when the file is read.
                info.AddValue(k.ToString() + "FormImage", base[k].FormImage);
                // When ListDev is null, no keysDev array is written, yet the reading constructor
                // looks one up for every form. Forms therefore need non-null collections, which
                // the Add overloads provide.
                if (base[k].ListDev != null)
                {
                    object tempDev = base[k].ListDev.Keys.ToArray<Guid>();
                    info.AddValue(k.ToString() + "keysDev", tempDev);
                    foreach (Guid t in base[k].ListDev.Keys)
                    {
                        // MyId is stored separately from the dictionary key t, so the two values
                        // can differ and both are kept.
                        info.AddValue(k.ToString() + t.ToString() + "MyIdDev", base[k].ListDev[t].MyId);
                        info.AddValue(k.ToString() + t.ToString() + "NameDev", base[k].ListDev[t].Name);
                        info.AddValue(k.ToString() + t.ToString() + "NameGoFormDev", base[k].ListDev[t].NameGoForm);
                        info.AddValue(k.ToString() + t.ToString() + "IdGoFormDev", base[k].ListDev[t].IdGoForm);
                        info.AddValue(k.ToString() + t.ToString() + "AdrDev", base[k].ListDev[t].Adr);
                        info.AddValue(k.ToString() + t.ToString() + "UserTextOnDev", base[k].ListDev[t].UserTextOn);
                        info.AddValue(k.ToString() + t.ToString() + "UserTextOffDev", base[k].ListDev[t].UserTextOff);
                        info.AddValue(k.ToString() + t.ToString() + "NameInDevDev", base[k].ListDev[t].NameInDev);
                        info.AddValue(k.ToString() + t.ToString() + "IdInDevDev", base[k].ListDev[t].IdInDev);
                        info.AddValue(k.ToString() + t.ToString() + "InOutDataDev", base[k].ListDev[t].InOutData);
                        info.AddValue(k.ToString() + t.ToString() + "ValveForTheBsukeDev", base[k].ListDev[t].ValveForTheBsuke);
                        info.AddValue(k.ToString() + t.ToString() + "LightViewDev", base[k].ListDev[t].LightView);
                        info.AddValue(k.ToString() + t.ToString() + "TypeDeviceDev", base[k].ListDev[t].TypeDevice);
                        info.AddValue(k.ToString() + t.ToString() + "SizeDev", base[k].ListDev[t].Size);
                        info.AddValue(k.ToString() + t.ToString() + "LocationDev", base[k].ListDev[t].Location);
                        info.AddValue(k.ToString() + t.ToString() + "FormIdDev", base[k].ListDev[t].FormId);

                        // These connection values are strings, so a null value is written as null
                        // and cast back to null on reading.
                        info.AddValue(k.ToString() + t.ToString() + "DevEuiDev", base[k].ListDev[t].DevEui);
                        info.AddValue(k.ToString() + t.ToString() + "GatewayIdDev", base[k].ListDev[t].GatewayId);
                        info.AddValue(k.ToString() + t.ToString() + "IpDev", base[k].ListDev[t].Ip);
                        info.AddValue(k.ToString() + t.ToString() + "PortDev", base[k].ListDev[t].Port);
                        info.AddValue(k.ToString() + t.ToString() + "LoginDev", base[k].ListDev[t].Login);
                        info.AddValue(k.ToString() + t.ToString() + "PassDev", base[k].ListDev[t].Pass);
                    }
                }

                // Same layout as the device block, using the Obj suffixes and the keysObj array.
                if (base[k].ListObj != null)
                {
                    object tmpObj1 = base[k].ListObj.Keys.ToArray<Guid>();
                    info.AddValue(k.ToString() + "keysObj", tmpObj1);
                    foreach (Guid w in base[k].ListObj.Keys)
                    {                        
                        info.AddValue(k.ToString() + w.ToString() + "NameObj", base[k].ListObj[w].Name);
                        info.AddValue(k.ToString() + w.ToString() + "NameGoFormObj", base[k].ListObj[w].NameGoForm);
                        info.AddValue(k.ToString() + w.ToString() + "NameInDevObj", base[k].ListObj[w].NameInDev);
                        info.AddValue(k.ToString() + w.ToString() + "UserTextOnObj", base[k].ListObj[w].UserTextOn);
                        info.AddValue(k.ToString() + w.ToString() + "UserTextOffObj", base[k].ListObj[w].UserTextOff);
                        info.AddValue(k.ToString() + w.ToString() + "IdInDevObj", base[k].ListObj[w].IdInDev);
                        info.AddValue(k.ToString() + w.ToString() + "IdGoFormObj", base[k].ListObj[w].IdGoForm);
                        info.AddValue(k.ToString() + w.ToString() + "TypeDeviceObj", base[k].ListObj[w].TypeDevice);
                        info.AddValue(k.ToString() + w.ToString() + "SizeObj", base[k].ListObj[w].Size);
                        // SizeText is an int, and the reading constructor unboxes it as int.
                        info.AddValue(k.ToString() + w.ToString() + "SizeText", base[k].ListObj[w].SizeText);
                        info.AddValue(k.ToString() + w.ToString() + "LocationObj", base[k].ListObj[w].Location);
                        info.AddValue(k.ToString() + w.ToString() + "FormIdObj", base[k].ListObj[w].FormId);

                    }
                }
                
                // Same layout again for log events, with the Log suffixes and the keysLog array.
                if (base[k].ListLog != null)
                {
                    object tmpObj2 = base[k].ListLog.Keys.ToArray<Guid>();
                    info.AddValue(k.ToString() + "keysLog", tmpObj2);
                    foreach (Guid e in base[k].ListLog.Keys)
                    {
                        info.AddValue(k.ToString() + e.ToString() + "MyIdLog", base[k].ListLog[e].MyId);
                        info.AddValue(k.ToString() + e.ToString() + "NameLog", base[k].ListLog[e].Name);
                        info.AddValue(k.ToString() + e.ToString() + "NameGoFormLog", base[k].ListLog[e].NameGoForm);
                        info.AddValue(k.ToString() + e.ToString() + "UserTextOnLog", base[k].ListLog[e].UserTextOn);
                        info.AddValue(k.ToString() + e.ToString() + "UserTextOffLog", base[k].ListLog[e].UserTextOff);
                        info.AddValue(k.ToString() + e.ToString() + "NameInDevLog", base[k].ListLog[e].NameInDev);
                        info.AddValue(k.ToString() + e.ToString() + "IdInDevLog", base[k].ListLog[e].IdInDev);
                        info.AddValue(k.ToString() + e.ToString() + "IdGoFormLog", base[k].ListLog[e].IdGoForm);
                        info.AddValue(k.ToString() + e.ToString() + "TypeDeviceLog", base[k].ListLog[e].TypeDevice);
                        info.AddValue(k.ToString() + e.ToString() + "SizeLog", base[k].ListLog[e].Size);
                        info.AddValue(k.ToString() + e.ToString() + "LocationLog", base[k].ListLog[e].Location);
                        info.AddValue(k.ToString() + e.ToString() + "FormIdLog", base[k].ListLog[e].FormId);

                    }
                }
                
            }            
        }
        /// <summary>
        /// Per-form values; the root set leaves these at their defaults because only its dictionary
        /// entries are serialized.
        /// </summary>
        private TypeObjScada typeDevice;
        private Size size;
        private Point location;
        private Guid formId;
        private string name;
        private string loginForm = "";
        private string passwordForm = "";
        private Guid idGoForm;
        private Guid idInDev;
        private string nameGoForm;
        private string nameInDev;
        private bool startForm;
        private string pathImage;
        private bool message = false;
        private string pathSound = "";
        private Image formImage;
        private byte[] wmpSound;
        private string userTextOn = "";
        private string userTextOff = "";
        /// <summary>
        /// The child collections stay null until an Add overload or the deserializing constructor
        /// assigns them.
        /// </summary>
        private ScadaObjDev listDev;
        private ScadaLogEvent listLog;
        private ScadaObj listObj;
        /// <summary>
        /// Static, so every instance sees one shared form set. Within this class it is assigned
        /// only by the deserializing constructor.
        /// </summary>
        public static ScadaObjForm MyClassForm;
        private string devEui;
        private string gatewayId;
        private string ip;
        private string port;
        private string login;
        private string pass;


        public string DevEui
        {
            get
            {
                return devEui;
            }

            set
            {
                devEui = value;
            }
        }

        public string Ip
        {
            get
            {
                return ip;
            }

            set
            {
                ip = value;
            }
        }

        public string Port
        {
            get
            {
                return port;
            }

            set
            {
                port = value;
            }
        }

        public string Login
        {
            get
            {
                return login;
            }

            set
            {
                login = value;
            }
        }

        public string Pass
        {
            get
            {
                return pass;
            }

            set
            {
                pass = value;
            }
        }

        public string GatewayId
        {
            get
            {
                return gatewayId;
            }

            set
            {
                gatewayId = value;
            }
        }

        public string UserTextOn
        {
            get
            {
                return userTextOn;
            }

            set
            {
                userTextOn = value;
            }
        }

        public string UserTextOff
        {
            get
            {
                return userTextOff;
            }

            set
            {
                userTextOff = value;
            }
        }

        public bool Message
        {
            get
            {
                return message;
            }

            set
            {
                message = value;
            }
        }

        public string PathSound
        {
            get
            {
                return pathSound;
            }

            set
            {
                pathSound = value;
            }
        }

        public string LoginForm
        {
            get
            {
                return loginForm;
            }

            set
            {
                loginForm = value;
            }
        }

        public string PasswordForm
        {
            get
            {
                return passwordForm;
            }

            set
            {
                passwordForm = value;
            }
        }

        public ScadaObjDev ListDev
        {
            get
            {
                return listDev;
            }

            set
            {
                listDev = value;
            }
        }

        public ScadaLogEvent ListLog
        {
            get
            {
                return listLog;
            }

            set
            {
                listLog = value;
            }
        }

        public ScadaObj ListObj
        {
            get
            {
                return listObj;
            }

            set
            {
                listObj = value;
            }
        }

        public Image FormImage
        {
            get
            {
                return formImage;
            }

            set
            {
                formImage = value;
            }
        }

        public bool StartForm
        {
            get
            {
                return startForm;
            }

            set
            {
                startForm = value;
            }
        }

        public string PathImage
        {
            get
            {
                return pathImage;
            }

            set
            {
                pathImage = value;
            }
        }

        public Guid IdGoForm
        {
            get
            {
                return idGoForm;
            }

            set
            {
                idGoForm = value;
            }
        }

        public string NameGoForm
        {
            get
            {
                return nameGoForm;
            }

            set
            {
                nameGoForm = value;
            }
        }

        public Guid IdInDev
        {
            get
            {
                return idInDev;
            }

            set
            {
                idInDev = value;
            }
        }

        public string NameInDev
        {
            get
            {
                return nameInDev;
            }

            set
            {
                nameInDev = value;
            }
        }

        //Информация о сохраняемом объекте
        public TypeObjScada TypeDevice
        {
            get
            {
                return typeDevice;
            }

            set
            {
                typeDevice = value;
            }
        }

        public Size Size
        {
            get
            {
                return size;
            }

            set
            {
                size = value;
            }
        }

        public Point Location
        {
            get
            {
                return location;
            }

            set
            {
                location = value;
            }
        }

        public Guid FormId
        {
            get
            {
                return formId;
            }

            set
            {
                formId = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Used for the root set and for the fresh dictionary built while reading.
        /// </summary>
        public ScadaObjForm()
        {
        }

        /// <summary>
        /// Marks a form as FormSystem. Child collections are left null here; Add and the
        /// deserializing constructor assign them afterwards.
        /// </summary>
        public ScadaObjForm(Size size, Point location, string name)
        {
            Size = size;
            Location = location;
            Name = name;
            TypeDevice = TypeObjScada.FormSystem;
        }

        /// <summary>
        /// Defaults the name to "form"; the next overload defaults the location to (0, 0).
        /// </summary>
        public virtual void Add(Size size)
        {
            Add(size, "form");
        }

        public virtual void Add(Size size, string name)
        {
            Add(size, new Point(0, 0), name);
        }

        /// <summary>
        /// The same new Guid becomes both the dictionary key and FormId, so for forms added here
        /// FormId always equals the key. The initializer writes the listObj field directly, which
        /// is the same storage the ListObj property uses.
        /// </summary>
        public virtual void Add(Size size, Point location, string name)
        {
            Guid g = Guid.NewGuid();
            this.Add(g, new ScadaObjForm(size, location, name){ ListDev = new ScadaObjDev(),
                ListLog = new ScadaLogEvent(),
                listObj = new ScadaObj(), FormId = g
            });
        }

        //Сериализация классов
        public void SerializeArray(string path)
        {           
            // FileMode.Create overwrites an existing file, and FileShare.None blocks other opens
            // until the stream closes. No binder is set when writing.
            BinaryFormatter formatter = new BinaryFormatter();
            using (Stream stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                formatter.Serialize(stream, this);
            }
        }

        /// <summary>
        /// Lets BinaryFormatter create only the root class and the non-primitive types
        /// GetObjectData stores. Bitmap and Metafile are the two Image subclasses in
        /// System.Drawing, which the FormImage entries can hold.
        /// </summary>
        private sealed class ProjectBinder : SerializationBinder
        {
            private static readonly Type[] allowed = { typeof(ScadaObjForm), typeof(Guid), typeof(Guid[]), typeof(Size), typeof(Point),
                typeof(TypeObjScada), typeof(Bitmap), typeof(System.Drawing.Imaging.Metafile) };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the simple assembly name is compared, so version, culture and public key
                // parts in the stream are ignored. For example, a full System.Drawing name reduces
                // to "System.Drawing".
                string asm = new AssemblyName(assemblyName).Name;
                foreach (Type t in allowed)
                    if (t.FullName == typeName && t.Assembly.GetName().Name == asm) return t;
                // Any other type stops the read, and the exception leaves Deserialize because
                // DeserializeArray has no catch.
                throw new SerializationException("Недопустимый тип: " + typeName);
            }
        }

        //Десериализация классов
        public void DeserializeArray(string path)
        {            
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new ProjectBinder();
            // FileMode.Open throws if the file does not exist.
            using (Stream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                // Running the formatter invokes the protected constructor, which stores the forms
                // in MyClassForm; the object returned here is the empty root.
                object objs = formatter.Deserialize(stream);
                ScadaObjForm fc = (ScadaObjForm)objs;
            }
        }
    }
}
