using System;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    internal class ibq40eq : ibq40aa
    {
        internal override ibq40n c2()
        {
            ibq40n value = ibq40n.a("VendorCredit");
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
            ((ibq40a2)this).k = new ibq40w[17];
            ((ibq40a2)this).l = 17;
            // Amount and linked transactions are read-only here, built after base.c7 so these
            // fields exist before slots 8 and 13 use them.
            ns = new ibq40cq((object)(this), 0, ibq40n.a("Amount"), ibq40n.a("CreditAmount"), 2, 2, 0);
            nj = new ibq40ct(this, ibq40n.a("LinkedTxnList"), ibq40n.a("LinkedTxn"), 2, 2, 0);
            ((ibq40a2)this).k[0] = nl;
            ((ibq40a2)this).k[1] = nn;
            ((ibq40a2)this).k[2] = no;
            ((ibq40a2)this).k[3] = np;
            ((ibq40a2)this).k[4] = nm;
            ((ibq40a2)this).k[5] = a;
            ((ibq40a2)this).k[6] = b;
            ((ibq40a2)this).k[7] = nq;
            ((ibq40a2)this).k[8] = ns;
            ((ibq40a2)this).k[9] = nt;
            ((ibq40a2)this).k[10] = nr;
            ((ibq40a2)this).k[12] = ((ibq40e4)this).a;
            ((ibq40a2)this).k[11] = nu;
            ((ibq40a2)this).k[13] = nj;
            ((ibq40a2)this).k[14] = ((ibq40ew)this).b;
            ((ibq40a2)this).k[15] = mx;
            ((ibq40a2)this).k[16] = ((ibq40ew)this).d;
        }
        public ibq40eq(Object owner, Object context) : base(context)
        {
            if (owner is ibq40dl)
            {
                ku = (ibq40dl)owner;
            }
            c7();
        }
        /// <summary>
        /// A vendor credit must have at least one item or expense line; the check runs before the
        /// base request is built.
        /// </summary>
        protected internal override ibq40n da(int action)
        {
            if (am() == 0 && l() == 0)
            {
                throw new ibq40ao(999, ibq40n.a("You must include Items or Expenses in a Vendor Credit."));
            }
            ibq40n request = base.da(action);
            return request;
        }
    }
}
