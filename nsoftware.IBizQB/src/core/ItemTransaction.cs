using System.Linq;
using System.Xml.Linq;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Transactions with item lines; items is the item line list, linkedTxns the linked transactions (read
    /// only). The per-line accessors serve Invoice and Check alike: a line keeps its parts under
    /// their qbXML element names (ItemRef/FullName, Quantity...).
    /// </summary>
    internal class ItemTransaction : TransactionRecord
    {
        /// <summary>
        /// The count methods give 0 when a list is null or not a RowList, but the per-line
        /// accessors cast it, so every index call needs a RowList here.
        /// </summary>
        internal Field items;
        internal Field linkedTxns;
        internal ItemTransaction(object context) : base(context)
        {
        }
        /// <summary>
        /// Number of item lines.
        /// </summary>
        internal int itemCount()
        {
            RowList lines = items as RowList;
            return lines == null ? 0 : lines.count();
        }
        /// <summary>
        /// Queries of transactions ask for their lines.
        /// </summary>
        internal override string queryOptions()
        {
            // qbXML leaves line items out of query responses unless IncludeLineItems is true, so
            // without this items would read back with no lines.
            return "<IncludeLineItems>true</IncludeLineItems>";
        }
        /// <summary>
        /// Cancel: voids the transaction.
        /// </summary>
        internal void cancel()
        {
            voidTxn();
        }
        /// <summary>
        /// The line lists check the count and the indexes (error 116).
        /// </summary>
        protected static void resize(Field list, int count)
        {
            ((RowList)list).count(count);
        }
        protected static JavaString text(Field list, int index, string path)
        {
            return ((RowList)list).get(index, path);
        }
        protected static void text(Field list, int index, string path, JavaString value)
        {
            ((RowList)list).set(index, path, value);
        }
        protected static int number(Field list, int index, string path)
        {
            return ((RowList)list).number(index, path);
        }
        /// <summary>
        /// Callers pass amount true for money parts (Amount, Rate, Cost) and false for Quantity and
        /// RatePercent; a new part should follow the same split.
        /// </summary>
        protected static void number(Field list, int index, string path, int value, bool amount)
        {
            ((RowList)list).number(index, path, value, amount);
        }
        internal JavaString getItemName(int index)
        {
            return text(items, index, "ItemRef/FullName");
        }
        internal void setItemName(int index, JavaString value)
        {
            text(items, index, "ItemRef/FullName", value);
        }
        internal JavaString getItemId(int index)
        {
            return text(items, index, "ItemRef/ListID");
        }
        internal void setItemId(int index, JavaString value)
        {
            text(items, index, "ItemRef/ListID", value);
        }
        internal int getItemAmount(int index)
        {
            return number(items, index, "Amount");
        }
        internal void setItemAmount(int index, int value)
        {
            number(items, index, "Amount", value, true);
        }
        internal JavaString getItemClassName(int index)
        {
            return text(items, index, "ClassRef/FullName");
        }
        internal void setItemClassName(int index, JavaString value)
        {
            text(items, index, "ClassRef/FullName", value);
        }
        internal JavaString getItemClassId(int index)
        {
            return text(items, index, "ClassRef/ListID");
        }
        internal void setItemClassId(int index, JavaString value)
        {
            text(items, index, "ClassRef/ListID", value);
        }
        /// <summary>
        /// ItemCount: lines past the count are dropped, new lines are empty.
        /// </summary>
        internal void setItemCount(int count)
        {
            resize(items, count);
        }
        internal JavaString getItemDescription(int index)
        {
            return text(items, index, "Desc");
        }
        internal void setItemDescription(int index, JavaString value)
        {
            text(items, index, "Desc", value);
        }
        /// <summary>
        /// A line given an item group is written as a group line.
        /// </summary>
        internal JavaString getItemGroupName(int index)
        {
            return text(items, index, "ItemGroupRef/FullName");
        }
        internal void setItemGroupName(int index, JavaString value)
        {
            // When items is a LineList built with a group name, a line holding ItemGroupRef is
            // written as a group line that keeps only TxnLineID, ItemGroupRef, Quantity and
            // UnitOfMeasure, so its Desc, Rate, Amount and other parts are not sent.
            text(items, index, "ItemGroupRef/FullName", value);
        }
        internal JavaString getItemGroupId(int index)
        {
            return text(items, index, "ItemGroupRef/ListID");
        }
        internal void setItemGroupId(int index, JavaString value)
        {
            text(items, index, "ItemGroupRef/ListID", value);
        }
        internal int getItemQuantity(int index)
        {
            return number(items, index, "Quantity");
        }
        internal void setItemQuantity(int index, int value)
        {
            number(items, index, "Quantity", value, false);
        }
        internal int getItemRate(int index)
        {
            return number(items, index, "Rate");
        }
        internal void setItemRate(int index, int value)
        {
            number(items, index, "Rate", value, true);
        }
        internal int getItemRatePercent(int index)
        {
            return number(items, index, "RatePercent");
        }
        internal void setItemRatePercent(int index, int value)
        {
            number(items, index, "RatePercent", value, false);
        }
        internal JavaString getItemPriceLevelId(int index)
        {
            return text(items, index, "PriceLevelRef/ListID");
        }
        internal void setItemPriceLevelId(int index, JavaString value)
        {
            text(items, index, "PriceLevelRef/ListID", value);
        }
        internal JavaString getItemPriceLevelName(int index)
        {
            return text(items, index, "PriceLevelRef/FullName");
        }
        internal void setItemPriceLevelName(int index, JavaString value)
        {
            text(items, index, "PriceLevelRef/FullName", value);
        }
        internal JavaString getItemTaxCodeId(int index)
        {
            return text(items, index, "SalesTaxCodeRef/ListID");
        }
        internal void setItemTaxCodeId(int index, JavaString value)
        {
            text(items, index, "SalesTaxCodeRef/ListID", value);
        }
        internal JavaString getItemTaxCodeName(int index)
        {
            return text(items, index, "SalesTaxCodeRef/FullName");
        }
        internal void setItemTaxCodeName(int index, JavaString value)
        {
            text(items, index, "SalesTaxCodeRef/FullName", value);
        }
        internal JavaString getItemServiceDate(int index)
        {
            return text(items, index, "ServiceDate");
        }
        internal void setItemServiceDate(int index, JavaString value)
        {
            text(items, index, "ServiceDate", value);
        }
        internal JavaString getItemBillableStatus(int index)
        {
            return text(items, index, "BillableStatus");
        }
        internal void setItemBillableStatus(int index, JavaString value)
        {
            text(items, index, "BillableStatus", value);
        }
        internal int getItemCost(int index)
        {
            return number(items, index, "Cost");
        }
        internal void setItemCost(int index, int value)
        {
            number(items, index, "Cost", value, true);
        }
        internal JavaString getItemCustomerId(int index)
        {
            return text(items, index, "CustomerRef/ListID");
        }
        internal void setItemCustomerId(int index, JavaString value)
        {
            text(items, index, "CustomerRef/ListID", value);
        }
        internal JavaString getItemCustomerName(int index)
        {
            return text(items, index, "CustomerRef/FullName");
        }
        internal void setItemCustomerName(int index, JavaString value)
        {
            text(items, index, "CustomerRef/FullName", value);
        }
        /// <summary>
        /// Number of linked transactions.
        /// </summary>
        internal int linkedTxnCount()
        {
            RowList linked = linkedTxns as RowList;
            return linked == null ? 0 : linked.count();
        }
        internal JavaString getLinkedTxnId(int index)
        {
            return text(linkedTxns, index, "TxnID");
        }
        internal JavaString getLinkedTxnType(int index)
        {
            return text(linkedTxns, index, "TxnType");
        }
        internal JavaString getLinkedTxnDate(int index)
        {
            return text(linkedTxns, index, "TxnDate");
        }
        internal JavaString getLinkedTxnRefNumber(int index)
        {
            return text(linkedTxns, index, "RefNumber");
        }
        internal JavaString getLinkedTxnLinkType(int index)
        {
            return text(linkedTxns, index, "LinkType");
        }
        internal JavaString getLinkedTxnAmount(int index)
        {
            // Unlike getItemAmount, this gives the amount as the text read, not as a number.
            return text(linkedTxns, index, "Amount");
        }
    }
    /// <summary>
    /// A list of transaction lines written in qbXML order: the parts of each line are sorted by
    /// the order given (a reference's ListID before its FullName). With a group element name, a
    /// line that names an item group is a group line, read from and written as that element with
    /// only its group parts.
    /// </summary>
    internal class LineList : RowList
    {
        /// <summary>
        /// Parts a group line keeps, both when read and when written; anything else on a group line
        /// is dropped.
        /// </summary>
        private static readonly string[] groupParts = { "TxnLineID", "ItemGroupRef", "Quantity", "UnitOfMeasure" };
        private readonly string group;
        /// <summary>
        /// TxnLineID, ListID and FullName go ahead of order, so each line starts with its TxnLineID
        /// and each reference gives ListID before FullName; order lists the line's other parts in
        /// qbXML order.
        /// </summary>
        internal LineList(object owner, JavaString name, JavaString xmlName, string groupName, params string[] order) : base(owner, name, xmlName, 1, 1, 2, true, new[] { "TxnLineID", "ListID", "FullName" }.Concat(order).ToArray())
        {
            group = groupName;
        }
        private bool grouped(XElement row)
        {
            // Always false without a group name, so such a list writes every line as a plain line
            // even if it has an ItemGroupRef.
            return group != null && row.Element("ItemGroupRef") != null;
        }
        internal override void read(XElement ret)
        {
            // With elementName InvoiceLine and group InvoiceLineGroup, both InvoiceLineRet and
            // InvoiceLineGroupRet are read and each becomes an InvoiceLine row; a group row keeps
            // only groupParts, and grouped() later tells it apart by its ItemGroupRef.
            string line = JavaString.toText(elementName) + "Ret";
            rows = ret.Elements().Where(e => e.Name == line || e.Name == group + "Ret")
                .Select(e => new XElement(JavaString.toText(elementName), e.Elements().Where(c => e.Name == line || groupParts.Contains(c.Name.LocalName)))).ToList();
        }
        internal override JavaString toXml()
        {
            // Without a record the lines are written as for an add; action 0 gives XxxAdd
            // elements, 1 gives XxxMod.
            int action = record() == null ? 0 : record().action;
            string suffix = action == 0 ? "Add" : action == 1 ? "Mod" : "Ret";
            string text = "";
            foreach (XElement row in rows)
            {
                bool isGroup = grouped(row);
                // A group line is written under the group name (InvoiceLineGroupMod, say) with
                // only groupParts; a plain line keeps all its parts, sorted.
                XElement copy = new XElement((isGroup ? group : JavaString.toText(elementName)) + suffix, sorted(row.Elements().Where(c => !isGroup || groupParts.Contains(c.Name.LocalName))));
                if (action == 0)
                {
                    // Lines read from QuickBooks carry a TxnLineID, which an add may not send, so
                    // rows copied from a queried transaction can still be added.
                    copy.Elements("TxnLineID").Remove();
                }
                else if (action == 1 && copy.Element("TxnLineID") == null)
                {
                    // In a qbXML mod a TxnLineID of -1 marks a new line; lines set up after the
                    // query have none, so they get -1, placed first in the line where the schema
                    // expects it.
                    copy.AddFirst(new XElement("TxnLineID", "-1"));
                }
                // Lines are joined with no whitespace between them, and the result has no wrapping
                // element.
                text += copy.ToString(SaveOptions.DisableFormatting);
            }
            return JavaString.of(text);
        }
    }
}
