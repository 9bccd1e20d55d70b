using System.Xml.Linq;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Reference to another record: getName() is its FullName, getId() its ListID. Written as
    /// &lt;XxxRef&gt;&lt;ListID/&gt;&lt;FullName/&gt;&lt;/XxxRef&gt; with the parts that are set.
    /// </summary>
    internal class RefField : Field
    {
        private JavaString name;
        private JavaString id;
        private readonly JavaString initial;
        internal RefField(object owner, JavaString defaultValue, JavaString propertyName, JavaString xmlName, int addUsage, int modUsage, int exportUsage) : base(owner, propertyName, xmlName, addUsage, modUsage, exportUsage)
        {
            initial = defaultValue;
            name = defaultValue;
            // Both parts start at the default, and differsFromDefault compares each of them with
            // it.
            id = defaultValue;
        }
        internal JavaString getName()
        {
            return name;
        }
        internal void setName(JavaString value)
        {
            setAssigned(true);
            // Null is kept as an empty string, which toXml leaves out.
            name = value ?? JavaString.of("");
        }
        internal JavaString getId()
        {
            return id;
        }
        internal void setId(JavaString value)
        {
            setAssigned(true);
            id = value ?? JavaString.of("");
        }
        internal override void read(XElement ret)
        {
            XElement element = find(ret, elementName);
            // A response without this element leaves both parts as they were; otherwise both are
            // replaced and a missing part becomes empty.
            if (element != null)
            {
                id = JavaString.of((string)element.Element("ListID") ?? "");
                name = JavaString.of((string)element.Element("FullName") ?? "");
            }
        }
        internal override bool differsFromDefault()
        {
            return !id.equals(JavaString.toText(initial)) || !name.equals(JavaString.toText(initial));
        }
        internal override JavaString toXml()
        {
            string content = "";
            // Empty parts are left out, so with neither set the tag gets no content.
            if (id.length() > 0)
            {
                content += XmlText.element("ListID", JavaString.toText(id));
            }
            if (name.length() > 0)
            {
                content += XmlText.element("FullName", JavaString.toText(name));
            }
            return tag(content);
        }
    }
}
