using System;
using System.Collections.Generic;
using System.Xml.Linq;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Address field. The caller sees one text with a line per part; the request carries the
    /// lines as Addr1..Addr5 (lines past the fifth are joined into Addr5). A response's City,
    /// State, PostalCode and Country are added as lines "City, State PostalCode" and "Country".
    /// </summary>
    internal class ibq40ar : ibq40w
    {
        private static readonly string[] parts = { "Addr1", "Addr2", "Addr3", "Addr4", "Addr5" };
        private ibq40n text;
        private readonly ibq40n initial;
        internal ibq40ar(object owner, ibq40n defaultValue, ibq40n name, ibq40n xmlName, int addUsage, int modUsage, int exportUsage) : base(owner, name, xmlName, addUsage, modUsage, exportUsage)
        {
            initial = defaultValue;
            text = defaultValue;
        }
        internal ibq40n c()
        {
            return text;
        }
        internal void m(ibq40n value)
        {
            d(true);
            text = value ?? ibq40n.a("");
        }
        /// <summary>
        /// True when an address is given.
        /// </summary>
        internal bool k()
        {
            return ibq40n.a(text).Trim().Length > 0;
        }
        internal override void cc(ibq40n value)
        {
            text = value ?? ibq40n.a("");
        }
        internal override ibq40n az()
        {
            return text;
        }
        internal override bool a9()
        {
            return !text.c(ibq40n.a(initial));
        }
        internal override void read(XElement ret)
        {
            XElement element = find(ret, elementName);
            if (element == null)
            {
                return;
            }
            List<string> lines = new List<string>();
            foreach (string part in parts)
            {
                string line = (string)element.Element(part);
                if (!string.IsNullOrEmpty(line))
                {
                    lines.Add(line);
                }
            }
            string city = (string)element.Element("City") ?? "";
            string state = (string)element.Element("State") ?? "";
            string postalCode = (string)element.Element("PostalCode") ?? "";
            string place = city + (city.Length > 0 && state.Length > 0 ? ", " : "") + state;
            place += (place.Length > 0 && postalCode.Length > 0 ? " " : "") + postalCode;
            if (place.Length > 0)
            {
                lines.Add(place);
            }
            string country = (string)element.Element("Country");
            if (!string.IsNullOrEmpty(country))
            {
                lines.Add(country);
            }
            text = ibq40n.a(string.Join("\r\n", lines.ToArray()));
        }
        internal override ibq40n cb()
        {
            string[] lines = ibq40n.a(text).Replace("\r\n", "\n").Split('\n');
            string content = "";
            for (int i = 0; i < lines.Length && i < parts.Length; i++)
            {
                string line = i == parts.Length - 1 ? string.Join(" ", lines, i, lines.Length - i) : lines[i];
                content += ibq40o.element(parts[i], line);
            }
            return tag(content);
        }
    }
}
