using System;
using System.Collections.Generic;
using System.Xml.Serialization;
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

        public void SerializeArray(String path)
        {
            XmlSerializer x = new XmlSerializer(typeof(ClassTest));
            // FileMode.Create overwrites an existing file. FileShare.None blocks other access
            // while writing.
            using (Stream s = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                x.Serialize(s, this);
            }
        }
        public void DeserializeArray(String path)
        {
            XmlSerializer x = new XmlSerializer(typeof(ClassTest));
            using (Stream s = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                Object target = x.Deserialize(s);
                ClassTest cl = (ClassTest)target;
                // The loaded object goes into MyClass; this instance's own entries are left
                // unchanged.
                this.MyClass = cl;
            }
        }

        public virtual void Add(string name)
        {
            // A fresh Guid per call, so adding the same name twice gives two entries.
            Guid guid = Guid.NewGuid();
            ClassTest cl = new ClassTest();
            cl.Name = name;
            Add(guid, cl);
        }
    }
}
