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
            name = value ?? JavaString.a("");
        }
        internal JavaString b()
        {
            return id;
        }
        internal void b(JavaString value)
        {
            d(true);
            id = value ?? JavaString.a("");
        }
        internal override void read(XElement ret)
        {
            XElement element = find(ret, elementName);
            if (element != null)
            {
                id = JavaString.a((string)element.Element("ListID") ?? "");
                name = JavaString.a((string)element.Element("FullName") ?? "");
            }
        }
        internal override bool a9()
        {
            return !id.c(JavaString.a(initial)) || !name.c(JavaString.a(initial));
        }
        internal override JavaString cb()
        {
            string content = "";
            if (id.b() > 0)
            {
                content += XmlText.element("ListID", JavaString.a(id));
            }
            if (name.b() > 0)
            {
                content += XmlText.element("FullName", JavaString.a(name));
            }
            return tag(content);
        }
    }
}
