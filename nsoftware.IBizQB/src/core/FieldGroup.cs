using System.Xml.Linq;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// An aggregate of fields under one element (such as CreditCardInfo). The members that differ
    /// from their defaults are written, and on Mod those the caller set too: the accounting
    /// program takes a modified aggregate as a whole.
    /// </summary>
    internal class FieldGroup : ibq40w
    {
        private readonly ibq40w[] members;
        internal FieldGroup(object owner, ibq40n xmlName, int addUsage, int modUsage, int exportUsage, params ibq40w[] members) : base(owner, xmlName, xmlName, addUsage, modUsage, exportUsage)
        {
            this.members = members;
        }
        internal override bool x()
        {
            if (base.x())
            {
                return true;
            }
            foreach (ibq40w member in members)
            {
                if (member.x())
                {
                    return true;
                }
            }
            return false;
        }
        internal override bool a9()
        {
            foreach (ibq40w member in members)
            {
                if (member.a9())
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
                foreach (ibq40w member in members)
                {
                    member.read(element);
                }
            }
        }
        internal override ibq40n cb()
        {
            bool modifying = record() != null && record().action == 1;
            string content = "";
            foreach (ibq40w member in members)
            {
                if (member.a9() || modifying && member.x())
                {
                    content += ibq40n.a(member.cb());
                }
            }
            return tag(content);
        }
    }
}
