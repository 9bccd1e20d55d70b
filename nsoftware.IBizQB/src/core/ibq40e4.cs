using System.Linq;
using System.Xml.Linq;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Transactions with item lines; a is the item line list, nj the linked transactions (read
    /// only). The per-line accessors serve Invoice and Check alike: a line keeps its parts under
    /// their qbXML element names (ItemRef/FullName, Quantity...).
    /// </summary>
    internal class ibq40e4 : ibq40ew
    {
        internal ibq40w a;
        internal ibq40w nj;
        internal ibq40e4(object context) : base(context)
        {
        }
        /// <summary>
        /// Number of item lines.
        /// </summary>
        internal int am()
        {
            ibq40ct lines = a as ibq40ct;
            return lines == null ? 0 : lines.count();
        }
        /// <summary>
        /// Queries of transactions ask for their lines.
        /// </summary>
        internal override string queryOptions()
        {
            return "<IncludeLineItems>true</IncludeLineItems>";
        }
        /// <summary>
        /// Cancel: voids the transaction.
        /// </summary>
        internal void ao()
        {
            voidTxn();
        }
        /// <summary>
        /// The line lists check the count and the indexes (error 116).
        /// </summary>
        protected static void resize(ibq40w list, int count)
        {
            ((ibq40ct)list).count(count);
        }
        protected static ibq40n text(ibq40w list, int index, string path)
        {
            return ((ibq40ct)list).get(index, path);
        }
        protected static void text(ibq40w list, int index, string path, ibq40n value)
        {
            ((ibq40ct)list).set(index, path, value);
        }
        protected static int number(ibq40w list, int index, string path)
        {
            return ((ibq40ct)list).number(index, path);
        }
        protected static void number(ibq40w list, int index, string path, int value, bool amount)
        {
            ((ibq40ct)list).number(index, path, value, amount);
        }
        internal ibq40n u(int index)
        {
            return text(a, index, "ItemRef/FullName");
        }
        internal void t(int index, ibq40n value)
        {
            text(a, index, "ItemRef/FullName", value);
        }
        internal ibq40n p(int index)
        {
            return text(a, index, "ItemRef/ListID");
        }
        internal void l(int index, ibq40n value)
        {
            text(a, index, "ItemRef/ListID", value);
        }
        internal int ak(int index)
        {
            return number(a, index, "Amount");
        }
        internal void e(int index, int value)
        {
            number(a, index, "Amount", value, true);
        }
        internal ibq40n w(int index)
        {
            return text(a, index, "ClassRef/FullName");
        }
        internal void k(int index, ibq40n value)
        {
            text(a, index, "ClassRef/FullName", value);
        }
        internal ibq40n ag(int index)
        {
            return text(a, index, "ClassRef/ListID");
        }
        internal void n(int index, ibq40n value)
        {
            text(a, index, "ClassRef/ListID", value);
        }
        /// <summary>
        /// ItemCount: lines past the count are dropped, new lines are empty.
        /// </summary>
        internal void m(int count)
        {
            resize(a, count);
        }
        internal ibq40n am(int index)
        {
            return text(a, index, "Desc");
        }
        internal void j(int index, ibq40n value)
        {
            text(a, index, "Desc", value);
        }
        /// <summary>
        /// A line given an item group is written as a group line.
        /// </summary>
        internal ibq40n k(int index)
        {
            return text(a, index, "ItemGroupRef/FullName");
        }
        internal void w(int index, ibq40n value)
        {
            text(a, index, "ItemGroupRef/FullName", value);
        }
        internal ibq40n r(int index)
        {
            return text(a, index, "ItemGroupRef/ListID");
        }
        internal void o(int index, ibq40n value)
        {
            text(a, index, "ItemGroupRef/ListID", value);
        }
        internal int al(int index)
        {
            return number(a, index, "Quantity");
        }
        internal void b(int index, int value)
        {
            number(a, index, "Quantity", value, false);
        }
        internal int aj(int index)
        {
            return number(a, index, "Rate");
        }
        internal void c(int index, int value)
        {
            number(a, index, "Rate", value, true);
        }
        internal int l(int index)
        {
            return number(a, index, "RatePercent");
        }
        internal void f(int index, int value)
        {
            number(a, index, "RatePercent", value, false);
        }
        internal ibq40n z(int index)
        {
            return text(a, index, "PriceLevelRef/ListID");
        }
        internal void i(int index, ibq40n value)
        {
            text(a, index, "PriceLevelRef/ListID", value);
        }
        internal ibq40n ad(int index)
        {
            return text(a, index, "PriceLevelRef/FullName");
        }
        internal void p(int index, ibq40n value)
        {
            text(a, index, "PriceLevelRef/FullName", value);
        }
        internal ibq40n ai(int index)
        {
            return text(a, index, "SalesTaxCodeRef/ListID");
        }
        internal void v(int index, ibq40n value)
        {
            text(a, index, "SalesTaxCodeRef/ListID", value);
        }
        internal ibq40n v(int index)
        {
            return text(a, index, "SalesTaxCodeRef/FullName");
        }
        internal void q(int index, ibq40n value)
        {
            text(a, index, "SalesTaxCodeRef/FullName", value);
        }
        internal ibq40n x(int index)
        {
            return text(a, index, "ServiceDate");
        }
        internal void s(int index, ibq40n value)
        {
            text(a, index, "ServiceDate", value);
        }
        internal ibq40n ab(int index)
        {
            return text(a, index, "BillableStatus");
        }
        internal void r(int index, ibq40n value)
        {
            text(a, index, "BillableStatus", value);
        }
        internal int ac(int index)
        {
            return number(a, index, "Cost");
        }
        internal void g(int index, int value)
        {
            number(a, index, "Cost", value, true);
        }
        internal ibq40n y(int index)
        {
            return text(a, index, "CustomerRef/ListID");
        }
        internal void u(int index, ibq40n value)
        {
            text(a, index, "CustomerRef/ListID", value);
        }
        internal ibq40n ah(int index)
        {
            return text(a, index, "CustomerRef/FullName");
        }
        internal void m(int index, ibq40n value)
        {
            text(a, index, "CustomerRef/FullName", value);
        }
        /// <summary>
        /// Number of linked transactions.
        /// </summary>
        internal int an()
        {
            ibq40ct linked = nj as ibq40ct;
            return linked == null ? 0 : linked.count();
        }
        internal ibq40n ae(int index)
        {
            return text(nj, index, "TxnID");
        }
        internal ibq40n af(int index)
        {
            return text(nj, index, "TxnType");
        }
        internal ibq40n aa(int index)
        {
            return text(nj, index, "TxnDate");
        }
        internal ibq40n o(int index)
        {
            return text(nj, index, "RefNumber");
        }
        internal ibq40n n(int index)
        {
            return text(nj, index, "LinkType");
        }
        internal ibq40n s(int index)
        {
            return text(nj, index, "Amount");
        }
    }
    /// <summary>
    /// A list of transaction lines written in qbXML order: the parts of each line are sorted by
    /// the order given (a reference's ListID before its FullName). With a group element name, a
    /// line that names an item group is a group line, read from and written as that element with
    /// only its group parts.
    /// </summary>
    internal class LineList : ibq40ct
    {
        private static readonly string[] groupParts = { "TxnLineID", "ItemGroupRef", "Quantity", "UnitOfMeasure" };
        private readonly string group;
        internal LineList(object owner, ibq40n name, ibq40n xmlName, string groupName, params string[] order) : base(owner, name, xmlName, 1, 1, 2, true, new[] { "TxnLineID", "ListID", "FullName" }.Concat(order).ToArray())
        {
            group = groupName;
        }
        private bool grouped(XElement row)
        {
            return group != null && row.Element("ItemGroupRef") != null;
        }
        internal override void read(XElement ret)
        {
            string line = ibq40n.a(elementName) + "Ret";
            rows = ret.Elements().Where(e => e.Name == line || e.Name == group + "Ret")
                .Select(e => new XElement(ibq40n.a(elementName), e.Elements().Where(c => e.Name == line || groupParts.Contains(c.Name.LocalName)))).ToList();
        }
        internal override ibq40n cb()
        {
            int action = record() == null ? 0 : record().action;
            string suffix = action == 0 ? "Add" : action == 1 ? "Mod" : "Ret";
            string text = "";
            foreach (XElement row in rows)
            {
                bool isGroup = grouped(row);
                XElement copy = new XElement((isGroup ? group : ibq40n.a(elementName)) + suffix, sorted(row.Elements().Where(c => !isGroup || groupParts.Contains(c.Name.LocalName))));
                if (action == 0)
                {
                    copy.Elements("TxnLineID").Remove();
                }
                else if (action == 1 && copy.Element("TxnLineID") == null)
                {
                    copy.AddFirst(new XElement("TxnLineID", "-1"));
                }
                text += copy.ToString(SaveOptions.DisableFormatting);
            }
            return ibq40n.a(text);
        }
    }
}
