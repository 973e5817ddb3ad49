/*
 * Stores configuration records, each a SystemConf holding byte, flag, enum, Guid and coordinate
 * values, inside a SystemConf that also acts as the list of them. Add builds a record from sixteen
 * positional values and appends it. Serialize writes the list with BinaryFormatter's default
 * serialization, and DeSerialize reads a file back through ConfBinder, which limits the types the
 * formatter may create.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace ClassTestApp
{
    /// <summary>
    /// Without ISerializable, the formatter writes both the list items and every record's own
    /// fields, so all properties round-trip.
    /// </summary>
    [Serializable()]
    public class SystemConf : List<SystemConf>
    {
        /// <summary>
        /// With the parameterless constructor, every field keeps its default: zero, false, null or
        /// Guid.Empty.
        /// </summary>
        private byte adrLo;
        private byte adr;
        private byte adrBsu;
        private byte numR;
        private byte powerR;
        private byte slave;
        private TypeDev type;
        private string master;
        private bool focusColor;
        private bool radio;
        private bool chnRMaster;
        private byte channel;
        private byte indexBranch;
        private Guid idDevice;
        private Guid idMaster;
        private int locationGetX;
        private int locationGetY;
        public byte AdrLo
        {
            get
            {
                return adrLo;
            }

            set
            {
                adrLo = value;
            }
        }

        public byte Adr
        {
            get
            {
                return adr;
            }

            set
            {
                adr = value;
            }
        }

        public byte AdrBsu
        {
            get
            {
                return adrBsu;
            }

            set
            {
                adrBsu = value;
            }
        }

        public byte NumR
        {
            get
            {
                return numR;
            }

            set
            {
                numR = value;
            }
        }

        public byte PowerR
        {
            get
            {
                return powerR;
            }

            set
            {
                powerR = value;
            }
        }

        public byte Slave
        {
            get
            {
                return slave;
            }

            set
            {
                slave = value;
            }
        }

        public TypeDev Type
        {
            get
            {
                return type;
            }

            set
            {
                type = value;
            }
        }

        public string Master
        {
            get
            {
                return master;
            }

            set
            {
                master = value;
            }
        }

        public bool FocusColor
        {
            get
            {
                return focusColor;
            }

            set
            {
                focusColor = value;
            }
        }

        public bool Radio
        {
            get
            {
                return radio;
            }

            set
            {
                radio = value;
            }
        }

        public bool ChnRMaster
        {
            get
            {
                return chnRMaster;
            }

            set
            {
                chnRMaster = value;
            }
        }

        public byte Channel
        {
            get
            {
                return channel;
            }

            set
            {
                channel = value;
            }
        }

        public byte IndexBranch
        {
            get
            {
                return indexBranch;
            }

            set
            {
                indexBranch = value;
            }
        }

        public Guid IdDevice
        {
            get
            {
                return idDevice;
            }

            set
            {
                idDevice = value;
            }
        }

        public Guid IdMaster
        {
            get
            {
                return idMaster;
            }

            set
            {
                idMaster = value;
            }
        }

        public int LocationGetX
        {
            get
            {
                return locationGetX;
            }

            set
            {
                locationGetX = value;
            }
        }

        public int LocationGetY
        {
            get
            {
                return locationGetY;
            }

            set
            {
                locationGetY = value;
            }
        }

        /// <summary>
        /// Used for an empty list root.
        /// </summary>
        public SystemConf()
        {

        }
        /// <summary>
        /// Argument order differs from field order: locX and locY follow adrBsu, and indexB follows
        /// type. Callers must keep this order, which Add passes through unchanged.
        /// </summary>
        public SystemConf(byte adrLo, byte adr, byte adrBsu, int locX, int locY, TypeDev type, byte indexB, string master, bool radio, byte slave, byte channel, byte numR, byte powerR, bool chnRMaster,
            Guid idDevice, Guid idMaster)
        {
            AdrLo = adrLo;
            Adr = adr;
            AdrBsu = adrBsu;
            LocationGetX = locX;
            LocationGetY = locY;
            Type = type;
            IndexBranch = indexB;
            Master = master;
            Radio = radio;
            Slave = slave;
            Channel = channel;
            NumR = numR;
            PowerR = powerR;
            ChnRMaster = chnRMaster;
            IdDevice = idDevice;
            IdMaster = idMaster;
        }

        /// <summary>
        /// Appends to the end with no check for a duplicate IdDevice.
        /// </summary>
        public void Add(byte adrLo, byte adr, byte adrBsu, int locX, int locY, TypeDev type, byte indexB, string master, bool radio, byte slave, byte channel, byte numR, byte powerR, bool chnRMaster,
            Guid idDevice, Guid idMaster)
        {
            Add(new SystemConf(adrLo, adr, adrBsu, locX, locY, type, indexB, master, radio, slave, channel, numR, powerR, chnRMaster, idDevice, idMaster));
        }

        /// <summary>
        /// FileMode.Create overwrites any existing file, and FileShare.None holds the file
        /// exclusively until the stream closes.
        /// </summary>
        public void Serialize(string path)
        {            
            BinaryFormatter formatter = new BinaryFormatter();
            using (Stream stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                formatter.Serialize(stream, this);
            }
        }

        /// <summary>
        /// Returns a new list read from path and leaves this instance unchanged; the empty instance
        /// created first is replaced by the cast result. A missing file or a disallowed type
        /// throws, and nothing here catches it.
        /// </summary>
        public SystemConf DeSerialize(string path)
        {
            SystemConf clbm = new SystemConf();
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new ConfBinder();
            using (Stream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                object objs = formatter.Deserialize(stream);
                clbm = (SystemConf)objs;
            }
            return clbm;
        }

        /// <summary>
        /// Matches on the full type name alone, so the assembly name in the stream is not compared;
        /// for example, "ClassTestApp.SystemConf" binds to SystemConf from any assembly.
        /// </summary>
        private sealed class ConfBinder : SerializationBinder
        {
            private static readonly Type[] allowedTypes =
            {
                typeof(SystemConf), typeof(SystemConf[]), typeof(List<SystemConf>),
                typeof(TypeDev), typeof(Guid), typeof(string)
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                foreach (Type t in allowedTypes)
                {
                    if (t.FullName == typeName)
                        return t;
                }
                // This ends Deserialize and propagates out of DeSerialize.
                throw new SerializationException("Unexpected type in configuration: " + typeName);
            }
        }




    }
}
