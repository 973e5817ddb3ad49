/*
 * Keeps a tree of named nodes: each node is a dictionary of child nodes keyed by new Guids. The
 * whole tree is saved to or loaded from a file with the binary formatter. Loading goes through a
 * nested binder that admits only a fixed list of types, and the loaded tree is attached as
 * MyClass.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;


namespace ScadaProj
{
    [Serializable()]
    public class ClassTest : Dictionary<Guid, ClassTest>
    {
        public String Name { get; set; }
        public ClassTest MyClass { get; set; }
        public ClassTest()
        {
        }

        // The dictionary writes only its entries: Name and MyClass are written and read here.
        protected ClassTest(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            Name = info.GetString("Name");
            // A null MyClass written by GetObjectData comes back here as null.
            MyClass = (ClassTest)info.GetValue("MyClass", typeof(ClassTest));
        }
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Without the base call the dictionary's comparer and entries would not be written,
            // and base(info, context) would have nothing to restore.
            base.GetObjectData(info, context);
            info.AddValue("Name", Name);
            info.AddValue("MyClass", MyClass);
        }

        // XmlSerializer refuses a type that implements IDictionary, so the binary formatter is used.
        public void SerializeArray(String path)
        {
            BinaryFormatter x = new BinaryFormatter();
            // FileMode.Create replaces any existing file at path.
            using (Stream s = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                x.Serialize(s, this);
            }
        }
        public void DeserializeArray(String path)
        {
            BinaryFormatter x = new BinaryFormatter();
            x.Binder = new ClassTestBinder();
            using (Stream s = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                Object target = x.Deserialize(s);
                ClassTest cl = (ClassTest)target;
                // The current node's own entries and Name are left as they were; only MyClass
                // changes.
                this.MyClass = cl;
            }
        }

        public virtual void Add(string name)
        {
            Guid guid = Guid.NewGuid();
            ClassTest cl = new ClassTest();
            cl.Name = name;
            // Each call adds a new child under a new key, so the same name can appear more than
            // once.
            Add(guid, cl);
        }

        /// <summary>
        /// Only ClassTest, its keys and the dictionary's entry array and key comparer are read.
        /// </summary>
        private sealed class ClassTestBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Passing false makes an unknown type come back as null instead of throwing, so it
                // reaches the exception below.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type != null && (type == typeof(ClassTest) || type == typeof(Guid) || type == typeof(KeyValuePair<Guid, ClassTest>)
                    || type == typeof(KeyValuePair<Guid, ClassTest>[]) || type == EqualityComparer<Guid>.Default.GetType()))
                    return type;
                throw new SerializationException("Тип не поддерживается: " + typeName);
            }
        }
    }
}
