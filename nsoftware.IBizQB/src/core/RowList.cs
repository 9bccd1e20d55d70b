using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// A repeating aggregate, one row per element: linked transactions (read only) or the lines
    /// of a transaction. Rows of a line list are read from "XxxRet" and written as "XxxAdd" or
    /// "XxxMod" (a new row in a Mod gets TxnLineID -1).
    /// </summary>
    internal class RowList : Field
    {
        private readonly bool lines;
        private readonly string[] order;
        internal List<XElement> rows = new List<XElement>();
        internal RowList(object owner, JavaString name, JavaString xmlName, int addUsage, int modUsage, int exportUsage) : this(owner, name, xmlName, addUsage, modUsage, exportUsage, false)
        {
        }
        /// <summary>
        /// With an order, each row's parts are written in it (qbXML order), whatever the order of setting.
        /// </summary>
        internal RowList(object owner, JavaString name, JavaString xmlName, int addUsage, int modUsage, int exportUsage, bool isLineList, params string[] partOrder) : base(owner, name, xmlName, addUsage, modUsage, exportUsage)
        {
            lines = isLineList;
            order = partOrder.Length == 0 ? null : partOrder;
        }
        internal int count()
        {
            return rows.Count;
        }
        /// <summary>
        /// Sets the number of rows; new rows are empty, rows past the count are dropped.
        /// </summary>
        internal void count(int value)
        {
            if (value < 0)
            {
                throw new CodedException(116, JavaString.of("Invalid count: " + value));
            }
            setAssigned(true);
            while (rows.Count < value)
            {
                rows.Add(new XElement(JavaString.toText(elementName)));
            }
            rows.RemoveRange(value, rows.Count - value);
        }
        /// <summary>
        /// The row at an index; an index outside 0..count-1 is error 116.
        /// </summary>
        private XElement at(int row)
        {
            if (row < 0 || row >= rows.Count)
            {
                throw new CodedException(116, JavaString.of("Index out of range: " + row));
            }
            return rows[row];
        }
        internal JavaString get(int row, string path)
        {
            XElement element = at(row);
            foreach (string name in path.Split('/'))
            {
                element = element == null ? null : element.Element(name);
            }
            return JavaString.of(element == null ? "" : element.Value);
        }
        internal void set(int row, string path, JavaString value)
        {
            setAssigned(true);
            XElement element = at(row);
            foreach (string name in path.Split('/'))
            {
                if (element.Element(name) == null)
                {
                    element.Add(new XElement(name));
                }
                element = element.Element(name);
            }
            element.Value = JavaString.toText(value) ?? "";
        }
        /// <summary>
        /// A whole number from a row's part ("12.50" rounds to 13); an absent part is 0.
        /// </summary>
        internal int number(int row, string path)
        {
            string value = JavaString.toText(get(row, path)).Trim();
            decimal result;
            if (value.Length == 0)
            {
                return 0;
            }
            if (!decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out result))
            {
                throw new CodedException(103);
            }
            return (int)Math.Round(result, MidpointRounding.AwayFromZero);
        }
        /// <summary>
        /// Amounts and prices are written with two decimals, quantities and percentages without.
        /// </summary>
        internal void number(int row, string path, int value, bool amount)
        {
            set(row, path, JavaString.of(value.ToString(amount ? "0.00" : "0", CultureInfo.InvariantCulture)));
        }
        /// <summary>
        /// A row's parts, nested ones too, in the order of this list (unknown parts last).
        /// </summary>
        protected IEnumerable<XElement> sorted(IEnumerable<XElement> parts)
        {
            if (order == null)
            {
                return parts;
            }
            return parts.Select(p => p.HasElements ? new XElement(p.Name, sorted(p.Elements())) : new XElement(p)).OrderBy(p => rank(p.Name.LocalName)).ToList();
        }
        private int rank(string name)
        {
            int position = Array.IndexOf(order, name);
            return position < 0 ? order.Length : position;
        }
        private string suffix()
        {
            return !lines ? "" : record() == null || record().action == 0 ? "Add" : record().action == 1 ? "Mod" : "Ret";
        }
        internal override void read(XElement ret)
        {
            string name = JavaString.toText(elementName) + (lines ? "Ret" : "");
            rows = ret.Elements(name).Select(e => new XElement(JavaString.toText(elementName), e.Elements())).ToList();
        }
        internal override bool differsFromDefault()
        {
            return rows.Count > 0;
        }
        internal override JavaString toXml()
        {
            string name = JavaString.toText(elementName) + suffix();
            string text = "";
            foreach (XElement row in rows)
            {
                XElement copy = new XElement(name, sorted(row.Elements()));
                XElement lineId = copy.Element("TxnLineID");
                if (lines && suffix() == "Add" && lineId != null)
                {
                    lineId.Remove();
                }
                else if (lines && suffix() == "Mod" && lineId == null)
                {
                    copy.AddFirst(new XElement("TxnLineID", "-1"));
                }
                text += copy.ToString(SaveOptions.DisableFormatting);
            }
            return JavaString.of(text);
        }
    }
}
