using System.Xml.Linq;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// An aggregate of fields under one element (such as CreditCardInfo). The members that differ
    /// from their defaults are written, and on Mod those the caller set too: the accounting
    /// program takes a modified aggregate as a whole.
    /// </summary>
    internal class FieldGroup : Field
    {
        private readonly Field[] members;
        internal FieldGroup(object owner, JavaString xmlName, int addUsage, int modUsage, int exportUsage, params Field[] members) : base(owner, xmlName, xmlName, addUsage, modUsage, exportUsage)
        {
            this.members = members;
        }
        internal override bool isAssigned()
        {
            if (base.isAssigned())
            {
                return true;
            }
            foreach (Field member in members)
            {
                if (member.isAssigned())
                {
                    return true;
                }
            }
            return false;
        }
        internal override bool differsFromDefault()
        {
            foreach (Field member in members)
            {
                if (member.differsFromDefault())
                {
                    return true;
                }
            }
            return false;
        }
        internal override void read(XElement ret)
        {
            XElement element = find(ret, elementName);
            if (element != null)
            {
                foreach (Field member in members)
                {
                    member.read(element);
                }
            }
        }
        internal override JavaString toXml()
        {
            bool modifying = record() != null && record().action == 1;
            string content = "";
            foreach (Field member in members)
            {
                if (member.differsFromDefault() || modifying && member.isAssigned())
                {
                    content += JavaString.toText(member.toXml());
                }
            }
            return tag(content);
        }
    }
}
