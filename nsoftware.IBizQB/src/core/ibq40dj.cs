using System;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// The Check record: a vendor-side transaction whose table follows the qbXML order of CheckAdd
    /// (the account paid from, the payee, the printed address, then the expense and item lines).
    /// Amount is worked out by the accounting program.
    /// </summary>
    internal class ibq40dj : ibq40bl
    {
        internal ibq40ae account;
        internal ibq40ae payee;
        internal ibq40ar address;
        internal ibq40dw isToBePrinted;
        internal override ibq40n c2()
        {
            return ibq40n.a("Check");
        }
        protected internal override void c7()
        {
            base.c7();
            account = new ibq40ae(this, ibq40n.a(""), ibq40n.a("Account"), ibq40n.a("AccountRef"), 0, 1, 2);
            payee = new ibq40ae(this, ibq40n.a(""), ibq40n.a("Payee"), ibq40n.a("PayeeEntityRef"), 1, 1, 2);
            ns = new ibq40cq(this, 0, ibq40n.a("Amount"), ibq40n.a("Amount"), 2, 2, 0);
            address = new ibq40ar(this, ibq40n.a(""), ibq40n.a("Address"), ibq40n.a("Address"), 1, 1, 2);
            isToBePrinted = new ibq40dw(this, false, ibq40n.a("IsToBePrinted"), ibq40n.a("IsToBePrinted"), 1, 1, 2);
            nu = new LineList(this, ibq40n.a("Expenses"), ibq40n.a("ExpenseLine"), null, "AccountRef", "Amount", "Memo", "CustomerRef", "ClassRef", "SalesTaxCodeRef", "BillableStatus");
            ((ibq40e4)this).a = new LineList(this, ibq40n.a("Items"), ibq40n.a("ItemLine"), "ItemGroupLine", "ItemRef", "ItemGroupRef", "Desc", "Quantity", "UnitOfMeasure", "Cost", "Amount", "CustomerRef", "ClassRef", "SalesTaxCodeRef", "BillableStatus");
            ((ibq40a2)this).l = 15;
            ((ibq40a2)this).k = new ibq40w[] { nl, nn, no, np, nm, account, payee, nt, nq, ns, nr, address, isToBePrinted, nu, ((ibq40e4)this).a };
        }
        public ibq40dj(Object owner, Object context) : base(context)
        {
            if (owner is ibq40ex)
            {
                ku = owner;
            }
            c7();
        }
        public ibq40n b()
        {
            return account.b();
        }
        public void g(ibq40n value)
        {
            account.b(value);
        }
        public ibq40n e()
        {
            return account.a();
        }
        public void a(ibq40n value)
        {
            account.a(value);
        }
        public ibq40n a()
        {
            return address.c();
        }
        public void f(ibq40n value)
        {
            address.m(value);
        }
        public int k()
        {
            return ((ibq40cq)ns).a();
        }
        public bool f()
        {
            return isToBePrinted.a();
        }
        public void a(bool value)
        {
            isToBePrinted.a(value);
        }
        public ibq40n i()
        {
            return ((ibq40a8)nr).a();
        }
        public void k(ibq40n value)
        {
            ((ibq40a8)nr).b(value);
        }
        public ibq40n d()
        {
            return payee.b();
        }
        public void d(ibq40n value)
        {
            payee.b(value);
        }
        public ibq40n c()
        {
            return payee.a();
        }
        public void e(ibq40n value)
        {
            payee.a(value);
        }
        public ibq40n m()
        {
            return ((ibq40a8)nl).a();
        }
        public ibq40n j()
        {
            return ((ibq40a8)nt).a();
        }
        public void j(ibq40n value)
        {
            ((ibq40a8)nt).b(value);
        }
        public ibq40n n()
        {
            return ((ibq40a8)nq).a();
        }
        public void l(ibq40n value)
        {
            ((ibq40a8)nq).b(value);
        }
    }
}
