/*
 * Holds user texts for one device address and object type and, as a list of itself, also serves as
 * the collection of such entries. The constructor and Add both go through the clamping setters, so
 * every stored value obeys their limits.
 */
using System.Collections.Generic;

namespace ClassTestApp
{
    public class ListUserText : List<ListUserText>, IListUserText
    {
        private byte adr = 1;
        public byte Adr
        {
            get { return adr; }
            set
            {
                // Addresses above 250 fall back to 1 instead of throwing; 0 through 250 are stored
                // as given.
                if (value > 250)
                    adr = 1;
                else
                    adr = value;
            }
        }
        private TypeObjScada thisType = TypeObjScada.Rei;
        public TypeObjScada ThisType
        {
            get { return thisType; }
            set { thisType = value; }
        }
        private string userTextOn = "";
        public string UserTextOn
        {
            get { return userTextOn; }
            set
            {
                // Texts are cut to their first 150 characters, and a null value throws
                // NullReferenceException; UserTextOff follows the same rule.
                if (value.Length < 151)
                    userTextOn = value;
                else
                    userTextOn = value.Substring(0, 150);
            }
        }
        private string userTextOff = "";
        public string UserTextOff
        {
            get { return userTextOff; }
            set
            {
                if (value.Length < 151)
                    userTextOff = value;
                else
                    userTextOff = value.Substring(0, 150);
            }
        }
        public ListUserText()
        { }
        public ListUserText(byte adr, TypeObjScada thisType, string userTextOn, string userTextOff)
        {
            Adr = adr;
            ThisType = thisType;
            UserTextOn = userTextOn;
            UserTextOff = userTextOff;
        }

        public void Add(byte adr, TypeObjScada thisType, string userTextOn, string UserTextOff)
        {            
            this.Add(new ListUserText(adr, thisType, userTextOn, UserTextOff));
        }

    }
}
