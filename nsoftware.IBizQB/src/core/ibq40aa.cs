using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Vendor-side transactions (such as vendor credits): the ids and stamps, the vendor and
    /// account references, date, reference number, memo, expense lines (nu), item lines, item group
    /// lines (b of ibq40ew), external GUID (mx) and exchange rate (d of ibq40ew). The derived record
    /// adds its amount (ns) and linked transactions (nj of ibq40e4) and lays out the table.
    /// </summary>
    internal class ibq40aa : ibq40e4
    {
        internal new ibq40w a;
        internal new ibq40w b;
        internal ibq40w nl;
        internal ibq40w nm;
        internal ibq40w nn;
        internal ibq40w no;
        internal ibq40w np;
        internal ibq40w nq;
        internal ibq40w nr;
        internal ibq40w ns;
        internal ibq40w nt;
        internal ibq40w nu;
        internal ibq40w mx;
        internal ibq40aa(object context) : base(context)
        {
        }
        protected internal override void c7()
        {
            nl = new ibq40a8(this, ibq40n.a(""), ibq40n.a("Id"), ibq40n.a("TxnID"), 2, 0, 2);
            nn = new ibq40a8(this, ibq40n.a(""), ibq40n.a("TimeCreated"), ibq40n.a("TimeCreated"), 2, 2, 0);
            no = new ibq40a8(this, ibq40n.a(""), ibq40n.a("TimeModified"), ibq40n.a("TimeModified"), 2, 2, 0);
            np = new ibq40a8(this, ibq40n.a(""), ibq40n.a("EditSequence"), ibq40n.a("EditSequence"), 2, 0, 2, 16);
            nm = new ibq40cq(this, 0, ibq40n.a("TxnNumber"), ibq40n.a("TxnNumber"), 2, 2, 2, false);
            a = new ibq40ae(this, ibq40n.a(""), ibq40n.a("Vendor"), ibq40n.a("VendorRef"), 0, 1, 2);
            b = new ibq40ae(this, ibq40n.a(""), ibq40n.a("APAccount"), ibq40n.a("APAccountRef"), 1, 1, 2);
            nq = new ibq40b6(this, ibq40n.a(""), ibq40n.a("TransactionDate"), ibq40n.a("TxnDate"), 1, 1, 2);
            nt = new ibq40a8(this, ibq40n.a(""), ibq40n.a("RefNumber"), ibq40n.a("RefNumber"), 1, 1, 2, 20);
            nr = new ibq40a8(this, ibq40n.a(""), ibq40n.a("Memo"), ibq40n.a("Memo"), 1, 1, 2, 4095);
            nu = new ibq40ct(this, ibq40n.a("Expenses"), ibq40n.a("ExpenseLine"), 1, 1, 2, true);
            ((ibq40e4)this).a = new ibq40ct(this, ibq40n.a("Items"), ibq40n.a("ItemLine"), 1, 1, 2, true);
            ((ibq40ew)this).b = new ibq40ct(this, ibq40n.a("ItemGroups"), ibq40n.a("ItemGroupLine"), 1, 1, 2, true);
            mx = new ibq40a8(this, ibq40n.a(""), ibq40n.a("ExternalGUID"), ibq40n.a("ExternalGUID"), 1, 2, 2);
            ((ibq40ew)this).d = new ibq40a8(this, ibq40n.a(""), ibq40n.a("ExchangeRate"), ibq40n.a("ExchangeRate"), 1, 1, 2);
            mx.p(ibq40n.a("9.0"));
            ((ibq40ew)this).d.p(ibq40n.a("8.0"));
        }
        /// <summary>
        /// Number of expense lines.
        /// </summary>
        internal int l()
        {
            ibq40ct lines = nu as ibq40ct;
            return lines == null ? 0 : lines.count();
        }
    }
}
