/*
 * Stores the placement and addressing data of one device icon, and because the type is itself a
 * List<SystemConf>, a root instance also acts as the collection of these entries. Callers build
 * the collection with the positional Add overload, write it to disk with Serialize, and read it
 * back with DeSerialize, which returns a new object rather than filling the one it is called on.
 * Reading goes through a nested binder that admits only the configuration types and Guid, so a
 * file naming any other type fails with a SerializationException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace ScadaProj
{
    /// <summary>
    /// Класс, содержащий информацию о положении значка на форме
    /// </summary>
    [Serializable]
    public class SystemConf : List<SystemConf>
    {
        /// <summary>
        /// As plain fields of a [Serializable] type, all of these fields are written by
        /// BinaryFormatter, including focusColor, which no constructor sets.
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

        public byte AdrLo { get => adrLo; set => adrLo = value; }
        public byte Adr { get => adr; set => adr = value; }
        public byte AdrBsu { get => adrBsu; set => adrBsu = value; }
        public byte NumR { get => numR; set => numR = value; }
        public byte PowerR { get => powerR; set => powerR = value; }
        public byte Slave { get => slave; set => slave = value; }
        public TypeDev Type { get => type; set => type = value; }
        public string Master { get => master; set => master = value; }
        public bool FocusColor { get => focusColor; set => focusColor = value; }
        public bool Radio { get => radio; set => radio = value; }
        public bool ChnRMaster { get => chnRMaster; set => chnRMaster = value; }
        public byte Channel { get => channel; set => channel = value; }
        public byte IndexBranch { get => indexBranch; set => indexBranch = value; }
        public Guid IdDevice { get => idDevice; set => idDevice = value; }
        public Guid IdMaster { get => idMaster; set => idMaster = value; }
        public int LocationGetX { get => locationGetX; set => locationGetX = value; }
        public int LocationGetY { get => locationGetY; set => locationGetY = value; }

        /// <summary>
        /// Leaves every field at its default value; it serves as an empty root list and as the
        /// placeholder in DeSerialize.
        /// </summary>
        public SystemConf()
        {

        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="adr"></param>
        /// <param name="locX"></param>
        /// <param name="locY"></param>
        /// <param name="type"></param>
        public SystemConf(byte adrLo, byte adr, byte adrBsu, int locX, int locY, TypeDev type, 
            byte indexB, string master, bool radio, byte slave, byte channel, byte numR, byte powerR, bool chnRMaster, Guid idDevice, Guid idMaster)
        {
            // Parameter names differ from the properties: locX and locY fill LocationGetX and
            // LocationGetY, and indexB fills IndexBranch; FocusColor is not assigned and stays
            // false.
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


        public void Add(byte adrLo, byte adr, byte adrBsu, int locX, int locY, TypeDev type, byte indexB, string master, bool radio, byte slave, byte channel, byte numR, 
            byte powerR, bool chnRMaster, Guid idDevice, Guid idMaster)
        {
            // Appends a new entry as a child of this list; the new entry's own list starts empty.
            Add(new SystemConf(adrLo, adr, adrBsu, locX, locY, type, indexB, master, radio, slave, channel, numR, powerR, chnRMaster, idDevice, idMaster));
        }


        public void Serialize(string path)
        {
            BinaryFormatter formatter = new BinaryFormatter();

            // FileMode.Create overwrites an existing file, and FileShare.None blocks other opens
            // of it until the stream is closed.
            using (Stream fStream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                // The written graph holds this instance's own fields plus every child entry at any
                // depth, since each child is also a list.
                formatter.Serialize(fStream, this);
            }
        }


        public SystemConf DeSerialize(string path)
        {
            // This placeholder is replaced by the deserialized object, so it is never returned.
            SystemConf dt = new SystemConf();
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new ConfBinder();

            using (Stream fStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                object obj = formatter.Deserialize(fStream);
                // The cast throws if the file's root object is not a SystemConf, even when the
                // binder admitted its type.
                dt = (SystemConf)obj;
            }
            return dt;
        }

        /// <summary>
        /// Допускает при чтении файла только типы конфигурации
        /// </summary>
        private sealed class ConfBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // AssemblyName drops version, culture and key token, so only the simple assembly
                // name is compared.
                string name = new AssemblyName(assemblyName).Name;
                if (name == typeof(SystemConf).Assembly.GetName().Name || name == typeof(TypeDev).Assembly.GetName().Name)
                {
                    if (typeName == typeof(SystemConf).FullName)
                        return typeof(SystemConf);
                    // The array type is required because List<T> serializes its items through an
                    // internal T[] buffer.
                    if (typeName == typeof(SystemConf[]).FullName)
                        return typeof(SystemConf[]);
                    if (typeName == typeof(TypeDev).FullName)
                        return typeof(TypeDev);
                }
                // Guid is accepted whatever assembly name the file gives for it.
                if (typeName == typeof(Guid).FullName)
                    return typeof(Guid);
                // Throwing here aborts the whole Deserialize call, so DeSerialize returns nothing
                // partial.
                throw new SerializationException("Недопустимый тип в файле конфигурации: " + typeName);
            }
        }


    }
}
