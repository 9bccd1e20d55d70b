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
            nl = new TextField(this, JavaString.of(""), JavaString.of("Id"), JavaString.of("TxnID"), 2, 0, 2);
            nn = new TextField(this, JavaString.of(""), JavaString.of("TimeCreated"), JavaString.of("TimeCreated"), 2, 2, 0);
            no = new TextField(this, JavaString.of(""), JavaString.of("TimeModified"), JavaString.of("TimeModified"), 2, 2, 0);
            np = new TextField(this, JavaString.of(""), JavaString.of("EditSequence"), JavaString.of("EditSequence"), 2, 0, 2, 16);
            nm = new NumberField(this, 0, JavaString.of("TxnNumber"), JavaString.of("TxnNumber"), 2, 2, 2, false);
            a = new RefField(this, JavaString.of(""), JavaString.of("Vendor"), JavaString.of("VendorRef"), 0, 1, 2);
            b = new RefField(this, JavaString.of(""), JavaString.of("APAccount"), JavaString.of("APAccountRef"), 1, 1, 2);
            nq = new DateField(this, JavaString.of(""), JavaString.of("TransactionDate"), JavaString.of("TxnDate"), 1, 1, 2);
            nt = new TextField(this, JavaString.of(""), JavaString.of("RefNumber"), JavaString.of("RefNumber"), 1, 1, 2, 20);
            nr = new TextField(this, JavaString.of(""), JavaString.of("Memo"), JavaString.of("Memo"), 1, 1, 2, 4095);
            nu = new RowList(this, JavaString.of("Expenses"), JavaString.of("ExpenseLine"), 1, 1, 2, true);
            ((ItemTransaction)this).a = new RowList(this, JavaString.of("Items"), JavaString.of("ItemLine"), 1, 1, 2, true);
            ((TransactionRecord)this).b = new RowList(this, JavaString.of("ItemGroups"), JavaString.of("ItemGroupLine"), 1, 1, 2, true);
            mx = new TextField(this, JavaString.of(""), JavaString.of("ExternalGUID"), JavaString.of("ExternalGUID"), 1, 2, 2);
            ((TransactionRecord)this).d = new TextField(this, JavaString.of(""), JavaString.of("ExchangeRate"), JavaString.of("ExchangeRate"), 1, 1, 2);
            mx.setMinimumVersion(JavaString.of("9.0"));
            ((TransactionRecord)this).d.setMinimumVersion(JavaString.of("8.0"));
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
