using System.Xml.Linq;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Reference to another record: a() is its FullName, b() its ListID. Written as
    /// &lt;XxxRef&gt;&lt;ListID/&gt;&lt;FullName/&gt;&lt;/XxxRef&gt; with the parts that are set.
    /// </summary>
    internal class ibq40ae : ibq40w
    {
        private ibq40n name;
        private ibq40n id;
        private readonly ibq40n initial;
        internal ibq40ae(object owner, ibq40n defaultValue, ibq40n propertyName, ibq40n xmlName, int addUsage, int modUsage, int exportUsage) : base(owner, propertyName, xmlName, addUsage, modUsage, exportUsage)
        {
            initial = defaultValue;
            name = defaultValue;
            id = defaultValue;
        }
        internal ibq40n a()
        {
            return name;
        }
        internal void a(ibq40n value)
        {
            d(true);
            name = value ?? ibq40n.a("");
        }
        internal ibq40n b()
        {
            return id;
        }
        internal void b(ibq40n value)
        {
            d(true);
            id = value ?? ibq40n.a("");
        }
        internal override void read(XElement ret)
        {
            XElement element = find(ret, elementName);
            if (element != null)
            {
                id = ibq40n.a((string)element.Element("ListID") ?? "");
                name = ibq40n.a((string)element.Element("FullName") ?? "");
            }
        }
        internal override bool a9()
        {
            return !id.c(ibq40n.a(initial)) || !name.c(ibq40n.a(initial));
        }
        internal override ibq40n cb()
        {
            string content = "";
            if (id.b() > 0)
            {
                content += ibq40o.element("ListID", ibq40n.a(id));
            }
            if (name.b() > 0)
            {
                content += ibq40o.element("FullName", ibq40n.a(name));
            }
            return tag(content);
        }
    }
}
