/*
 * Holds a user-entered note pair for one device: its address, object type and the texts for the on
 * and off states, with setters that bound the address and the text length. The class is also a
 * List of itself, so one instance serves as the collection, and its Add overload builds and
 * appends a new entry.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Soap;

namespace ScadaProj
{
        #region Класс пользовательские комментарии
        ///<summary>
        /// Класс пользовательские комментарии -вносятся пользователем
        ///</summary>
        public class ListUserText : List<ListUserText>, IListUserText
        {
            #region Data members
            /// <summary>
            /// A fresh entry starts with address 1, type Rei and empty texts.
            /// </summary>
            private byte adr = 1;
            private TypeObjScada thisType = TypeObjScada.Rei;
            private string userTextOn = "";
            private string userTextOff = "";
            #endregion
            #region Constructors
            public ListUserText() { }
            public ListUserText(byte adr, TypeObjScada thisType, string userTextOn, string userTextOff)
            {
                // Assigning through the properties makes the address and length limits apply to
                // constructed entries too.
                Adr = adr;
                ThisType = thisType;
                UserTextOn = userTextOn;
                UserTextOff = userTextOff;
            }
            #endregion
            #region Properties
            ///<summary>
            /// Адрес устройства
            ///</summary>
            public byte Adr
            {
                get { return adr; }
                // Values above 250 fall back to 1 rather than being rejected, e.g. 251 becomes 1;
                // 0 is stored as given.
                set { if (value > 250) adr = 1; else adr = value; }
            }
            ///<summary>
            /// Тип класса объекта
            ///</summary>
            public TypeObjScada ThisType
            {
                get { return thisType; }
                set { thisType = value; }
            }
            ///<summary>
            /// Текст пользователя ON
            ///</summary>
            public string UserTextOn
            {
                get { return userTextOn; }
                // Keeps at most 150 characters, e.g. 200 characters are cut to the first 150; the
                // value must not be null, because its Length is read.
                set { if (value.Length < 151) userTextOn = value; else userTextOn = value.Substring(0, 150); }
            }
            ///<summary>
            /// Текст пользователя OFF
            ///</summary>
            public string UserTextOff
            {
                get { return userTextOff; }
                // Same 150-character limit as UserTextOn.
                set { if (value.Length < 151) userTextOff = value; else userTextOff = value.Substring(0, 150); }
            }
            #endregion
            #region Methods

            ///<summary>
            /// Метод добавления позиции в массив !!
            ///</summary>
            public void Add(byte adr, TypeObjScada thisType, string userTextOn, string UserTextOff)
            {
                // Appends to this instance; the new entry's own list stays empty.
                Add(new ListUserText(adr, thisType, userTextOn, UserTextOff));
            }
            #endregion

        }
        #endregion
}
