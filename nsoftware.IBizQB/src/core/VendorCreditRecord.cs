using System;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    internal class VendorCreditRecord : VendorTransaction
    {
        internal override JavaString c2()
        {
            JavaString value = JavaString.of("VendorCredit");
            return value;
        }
        /// <summary>
        /// b7 and b8 return fixed indexes 11 and 12 for this transaction type.
        /// </summary>
        internal override int b7()
        {
            int value = 11;
            return value;
        }
        internal override int b8()
        {
            int value = 12;
            return value;
        }
        protected internal override void c7()
        {
            // The base c7 builds the shared fields first; the table is then replaced with a
            // 17-slot one for vendor credits.
            base.c7();
            ((Record)this).k = new Field[17];
            ((Record)this).l = 17;
            // Amount and linked transactions are read-only here, built after base.c7 so these
            // fields exist before slots 8 and 13 use them.
            ns = new NumberField((object)(this), 0, JavaString.of("Amount"), JavaString.of("CreditAmount"), 2, 2, 0);
            nj = new RowList(this, JavaString.of("LinkedTxnList"), JavaString.of("LinkedTxn"), 2, 2, 0);
            ((Record)this).k[0] = nl;
            ((Record)this).k[1] = nn;
            ((Record)this).k[2] = no;
            ((Record)this).k[3] = np;
            ((Record)this).k[4] = nm;
            ((Record)this).k[5] = a;
            ((Record)this).k[6] = b;
            ((Record)this).k[7] = nq;
            ((Record)this).k[8] = ns;
            ((Record)this).k[9] = nt;
            ((Record)this).k[10] = nr;
            ((Record)this).k[12] = ((ItemTransaction)this).a;
            ((Record)this).k[11] = nu;
            ((Record)this).k[13] = nj;
            ((Record)this).k[14] = ((TransactionRecord)this).b;
            ((Record)this).k[15] = mx;
            ((Record)this).k[16] = ((TransactionRecord)this).d;
        }
        public VendorCreditRecord(Object owner, Object context) : base(context)
        {
            if (owner is IVendorCreditOwner)
            {
                ku = (IVendorCreditOwner)owner;
            }
            c7();
        }
        /// <summary>
        /// A vendor credit must have at least one item or expense line; the check runs before the
        /// base request is built.
        /// </summary>
        protected internal override JavaString da(int action)
        {
            if (am() == 0 && l() == 0)
            {
                throw new CodedException(999, JavaString.of("You must include Items or Expenses in a Vendor Credit."));
            }
            JavaString request = base.da(action);
            return request;
        }
    }
}
