using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Vendor-side transactions (such as vendor credits): the ids and stamps, the vendor and
    /// account references, date, reference number, memo, expense lines (nu), item lines, item group
    /// lines (b of TransactionRecord), external GUID (mx) and exchange rate (d of TransactionRecord). The derived record
    /// adds its amount (ns) and linked transactions (nj of ItemTransaction) and lays out the table.
    /// </summary>
    internal class VendorTransaction : ItemTransaction
    {
        internal new Field a;
        internal new Field b;
        internal Field nl;
        internal Field nm;
        internal Field nn;
        internal Field no;
        internal Field np;
        internal Field nq;
        internal Field nr;
        internal Field ns;
        internal Field nt;
        internal Field nu;
        internal Field mx;
        internal VendorTransaction(object context) : base(context)
        {
        }
        protected internal override void c7()
        {
            nl = new TextField(this, JavaString.a(""), JavaString.a("Id"), JavaString.a("TxnID"), 2, 0, 2);
            nn = new TextField(this, JavaString.a(""), JavaString.a("TimeCreated"), JavaString.a("TimeCreated"), 2, 2, 0);
            no = new TextField(this, JavaString.a(""), JavaString.a("TimeModified"), JavaString.a("TimeModified"), 2, 2, 0);
            np = new TextField(this, JavaString.a(""), JavaString.a("EditSequence"), JavaString.a("EditSequence"), 2, 0, 2, 16);
            nm = new NumberField(this, 0, JavaString.a("TxnNumber"), JavaString.a("TxnNumber"), 2, 2, 2, false);
            a = new RefField(this, JavaString.a(""), JavaString.a("Vendor"), JavaString.a("VendorRef"), 0, 1, 2);
            b = new RefField(this, JavaString.a(""), JavaString.a("APAccount"), JavaString.a("APAccountRef"), 1, 1, 2);
            nq = new DateField(this, JavaString.a(""), JavaString.a("TransactionDate"), JavaString.a("TxnDate"), 1, 1, 2);
            nt = new TextField(this, JavaString.a(""), JavaString.a("RefNumber"), JavaString.a("RefNumber"), 1, 1, 2, 20);
            nr = new TextField(this, JavaString.a(""), JavaString.a("Memo"), JavaString.a("Memo"), 1, 1, 2, 4095);
            nu = new RowList(this, JavaString.a("Expenses"), JavaString.a("ExpenseLine"), 1, 1, 2, true);
            ((ItemTransaction)this).a = new RowList(this, JavaString.a("Items"), JavaString.a("ItemLine"), 1, 1, 2, true);
            ((TransactionRecord)this).b = new RowList(this, JavaString.a("ItemGroups"), JavaString.a("ItemGroupLine"), 1, 1, 2, true);
            mx = new TextField(this, JavaString.a(""), JavaString.a("ExternalGUID"), JavaString.a("ExternalGUID"), 1, 2, 2);
            ((TransactionRecord)this).d = new TextField(this, JavaString.a(""), JavaString.a("ExchangeRate"), JavaString.a("ExchangeRate"), 1, 1, 2);
            mx.p(JavaString.a("9.0"));
            ((TransactionRecord)this).d.p(JavaString.a("8.0"));
        }
        /// <summary>
        /// Number of expense lines.
        /// </summary>
        internal int l()
        {
            RowList lines = nu as RowList;
            return lines == null ? 0 : lines.count();
        }
    }
}
