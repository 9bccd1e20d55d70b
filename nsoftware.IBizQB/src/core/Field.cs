using System.Xml.Linq;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Base of every field of a record: its property name, its qbXML element name (and an
    /// alternate name used by the Canadian "CA" versions), the minimum qbXML version that knows it,
    /// and a usage code for Add, for Mod and for a third use that nothing here reads: 0 always
    /// sent, 1 sent when set (Add: differs from the default; Mod: set since the record was filled),
    /// 2 never sent, 3 asked of the record through usageFor.
    /// </summary>
    internal class Field
    {
        protected internal object owner;
        internal JavaString propertyName;
        internal JavaString elementName;
        internal JavaString alternateName;
        internal JavaString minimumVersion;
        internal int[] usage;
        private bool assigned;
        internal Field()
        {
            usage = new int[] { 2, 2, 2 };
        }
        internal Field(object owner, JavaString name, JavaString xmlName, int addUsage, int modUsage, int exportUsage)
        {
            this.owner = owner;
            propertyName = name;
            elementName = xmlName;
            usage = new int[] { addUsage, modUsage, exportUsage };
        }
        /// <summary>
        /// Sets the value from its text form (a response or an imported aggregate).
        /// </summary>
        internal virtual void parse(JavaString value)
        {
        }
        internal virtual JavaString valueText()
        {
            return JavaString.of("");
        }
        /// <summary>
        /// True when the value differs from the field's default.
        /// </summary>
        internal virtual bool differsFromDefault()
        {
            return false;
        }
        /// <summary>
        /// The field as request XML.
        /// </summary>
        internal virtual JavaString toXml()
        {
            return JavaString.of("");
        }
        /// <summary>
        /// Reads the field from a Ret element; an absent element leaves the default.
        /// </summary>
        internal virtual void read(XElement ret)
        {
            XElement element = find(ret, elementName);
            if (element != null)
            {
                parse(JavaString.of(element.Value));
            }
        }
        protected XElement find(XElement parent, JavaString name)
        {
            XElement element = parent.Element(JavaString.toText(name));
            if (element == null && alternateName != null)
            {
                element = parent.Element(JavaString.toText(alternateName));
            }
            return element;
        }
        /// <summary>
        /// Whether the caller set the field since the record was last filled.
        /// </summary>
        internal virtual bool isAssigned()
        {
            return assigned;
        }
        internal void setAssigned(bool value)
        {
            assigned = value;
        }
        internal JavaString tagName()
        {
            if (alternateName != null && record() != null && record().versionText().StartsWith("CA"))
            {
                return alternateName;
            }
            return elementName;
        }
        /// <summary>
        /// True while the record is filling its fields from a response.
        /// </summary>
        internal bool isLoading()
        {
            return record() != null && record().loading;
        }
        internal void setMinimumVersion(JavaString version)
        {
            minimumVersion = version;
        }
        internal void setAlternateName(JavaString name)
        {
            alternateName = name;
        }
        protected Record record()
        {
            return owner as Record;
        }
        protected JavaString tag(string content)
        {
            return JavaString.of("<" + JavaString.toText(tagName()) + ">" + content + "</" + JavaString.toText(tagName()) + ">");
        }
    }
}
