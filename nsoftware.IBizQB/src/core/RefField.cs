using System.Xml.Linq;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Reference to another record: a() is its FullName, b() its ListID. Written as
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
            id = defaultValue;
        }
        internal JavaString a()
        {
            return name;
        }
        internal void a(JavaString value)
        {
            d(true);
            name = value ?? JavaString.of("");
        }
        internal JavaString b()
        {
            return id;
        }
        internal void b(JavaString value)
        {
            d(true);
            id = value ?? JavaString.of("");
        }
        internal override void read(XElement ret)
        {
            XElement element = find(ret, elementName);
            if (element != null)
            {
                id = JavaString.of((string)element.Element("ListID") ?? "");
                name = JavaString.of((string)element.Element("FullName") ?? "");
            }
        }
        internal override bool a9()
        {
            return !id.equals(JavaString.toText(initial)) || !name.equals(JavaString.toText(initial));
        }
        internal override JavaString cb()
        {
            string content = "";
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
