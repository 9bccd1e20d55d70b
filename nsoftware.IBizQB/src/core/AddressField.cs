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
    internal class AddressField : Field
    {
        private static readonly string[] parts = { "Addr1", "Addr2", "Addr3", "Addr4", "Addr5" };
        private JavaString text;
        private readonly JavaString initial;
        internal AddressField(object owner, JavaString defaultValue, JavaString name, JavaString xmlName, int addUsage, int modUsage, int exportUsage) : base(owner, name, xmlName, addUsage, modUsage, exportUsage)
        {
            initial = defaultValue;
            text = defaultValue;
        }
        internal JavaString getValue()
        {
            return text;
        }
        internal void setValue(JavaString value)
        {
            setAssigned(true);
            // setValue and parse both store null as empty text.
            text = value ?? JavaString.of("");
        }
        /// <summary>
        /// True when an address is given.
        /// </summary>
        internal bool isGiven()
        {
            return JavaString.toText(text).Trim().Length > 0;
        }
        internal override void parse(JavaString value)
        {
            text = value ?? JavaString.of("");
        }
        internal override JavaString valueText()
        {
            return text;
        }
        internal override bool differsFromDefault()
        {
            return !text.equals(JavaString.toText(initial));
        }
        internal override void read(XElement ret)
        {
            XElement element = find(ret, elementName);
            if (element == null)
            {
                // Without an address element, the current text is kept.
                return;
            }
            List<string> lines = new List<string>();
            foreach (string part in parts)
            {
                string line = (string)element.Element(part);
                // Empty Addr elements are skipped, so missing lines leave no blank rows.
                if (!string.IsNullOrEmpty(line))
                {
                    lines.Add(line);
                }
            }
            string city = (string)element.Element("City") ?? "";
            string state = (string)element.Element("State") ?? "";
            string postalCode = (string)element.Element("PostalCode") ?? "";
            // City "Springfield", State "IL", PostalCode "62701" gives "Springfield, IL 62701".
            // Without State it gives "Springfield 62701", and with only PostalCode it gives
            // "62701".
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
            // Lines are joined with CRLF, which toXml splits back apart.
            text = JavaString.of(string.Join("\r\n", lines.ToArray()));
        }
        internal override JavaString toXml()
        {
            // CRLF is turned into LF first, so text with either ending splits into the same lines.
            // Empty text yields a single empty Addr1.
            string[] lines = JavaString.toText(text).Replace("\r\n", "\n").Split('\n');
            string content = "";
            for (int i = 0; i < lines.Length && i < parts.Length; i++)
            {
                // With seven lines, the first four become Addr1..Addr4 and lines five to seven are
                // joined with spaces into Addr5. With three lines, only Addr1..Addr3 are written.
                string line = i == parts.Length - 1 ? string.Join(" ", lines, i, lines.Length - i) : lines[i];
                content += XmlText.element(parts[i], line);
            }
            return tag(content);
        }
    }
}
