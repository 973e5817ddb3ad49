/*
 * Keeps parallel lists that pair input devices with their names and types, and forms with their
 * names. Entries at one index in IdInDev, NameInDev and TypeObjDev describe one device, and
 * IdGoForm and NameGoForm do the same for forms. AddDev and AddForm append to each of their lists
 * together, so the indexes stay aligned.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ScadaProj
{
    [Serializable]
    public struct InDevAndForm
    {
        public List<Guid> IdInDev;
        public List<Guid> IdGoForm;
        public List<string> NameInDev;
        public List<string> NameGoForm;
        public List<TypeObjScada> TypeObjDev;

        /// <summary>
        /// The first device gets a default TypeObjScada so that the three device lists start at the
        /// same length.
        /// </summary>
        public InDevAndForm(Guid idDev, string nameDev)
        {
            this.IdInDev = new List<Guid>();
            this.IdInDev.Add(idDev);

            this.IdGoForm = new List<Guid>();

            this.NameInDev = new List<string>();
            this.NameInDev.Add(nameDev);

            this.NameGoForm = new List<string>();
            this.TypeObjDev = new List<TypeObjScada>();
            this.TypeObjDev.Add(default(TypeObjScada));
        }

        public void AddDev(Guid id, string name, TypeObjScada typeDev)
        {
            // A struct made with default has null lists, so each list is created on first use.
            if(this.IdInDev == null) this.IdInDev = new List<Guid>();
            if (this.NameInDev == null) this.NameInDev = new List<string>();
            if (this.TypeObjDev == null) this.TypeObjDev = new List<TypeObjScada>();
            this.IdInDev.Add(id);
            this.NameInDev.Add(name);
            this.TypeObjDev.Add(typeDev);
        }

        public void AddForm(Guid id, string name)
        {
            if (this.IdGoForm == null) this.IdGoForm = new List<Guid>();
            if (this.NameGoForm == null) this.NameGoForm = new List<string>();

            this.IdGoForm.Add(id);
            this.NameGoForm.Add(name);
        }
    }
}
