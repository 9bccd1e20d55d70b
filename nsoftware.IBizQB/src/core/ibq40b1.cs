using System;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// The Invoice record: a customer transaction whose table follows the qbXML order of
    /// InvoiceRet. The totals, the paid and finance-charge flags and the linked transactions are
    /// worked out by the accounting program and only read; a Get returns the linked transactions
    /// when IncludeLinkedTxns is set.
    /// </summary>
    internal class ibq40b1 : ibq40e4
    {
        internal ibq40a8 id;
        internal ibq40a8 created;
        internal ibq40a8 modified;
        internal ibq40a8 editSequence;
        internal ibq40cq txnNumber;
        internal ibq40ae customer;
        internal ibq40ae arAccount;
        internal ibq40b6 txnDate;
        internal ibq40a8 refNumber;
        internal ibq40ar billAddress;
        internal ibq40ar shipAddress;
        internal ibq40dw isPending;
        internal ibq40dw isFinanceCharge;
        internal ibq40a8 poNumber;
        internal ibq40ae terms;
        internal ibq40b6 dueDate;
        internal ibq40ae salesRep;
        internal ibq40b6 shipDate;
        internal ibq40ae shipMethod;
        internal ibq40cq subtotal;
        internal ibq40ae taxItem;
        internal ibq40cq salesTaxTotal;
        internal ibq40cq appliedAmount;
        internal ibq40cq balanceRemaining;
        internal ibq40a8 memo;
        internal ibq40dw isPaid;
        internal ibq40ae customerMessage;
        internal ibq40dw isToBePrinted;
        private bool includeLinked;
        internal override ibq40n c2()
        {
            return ibq40n.a("Invoice");
        }
        protected internal override void c7()
        {
            id = new ibq40a8(this, ibq40n.a(""), ibq40n.a("Id"), ibq40n.a("TxnID"), 2, 0, 2);
            created = new ibq40a8(this, ibq40n.a(""), ibq40n.a("TimeCreated"), ibq40n.a("TimeCreated"), 2, 2, 0);
            modified = new ibq40a8(this, ibq40n.a(""), ibq40n.a("TimeModified"), ibq40n.a("TimeModified"), 2, 2, 0);
            editSequence = new ibq40a8(this, ibq40n.a(""), ibq40n.a("EditSequence"), ibq40n.a("EditSequence"), 2, 0, 2, 16);
            txnNumber = new ibq40cq(this, 0, ibq40n.a("TxnNumber"), ibq40n.a("TxnNumber"), 2, 2, 2, false);
            customer = new ibq40ae(this, ibq40n.a(""), ibq40n.a("Customer"), ibq40n.a("CustomerRef"), 0, 1, 2);
            arAccount = new ibq40ae(this, ibq40n.a(""), ibq40n.a("ARAccount"), ibq40n.a("ARAccountRef"), 1, 1, 2);
            txnDate = new ibq40b6(this, ibq40n.a(""), ibq40n.a("TransactionDate"), ibq40n.a("TxnDate"), 1, 1, 2);
            refNumber = new ibq40a8(this, ibq40n.a(""), ibq40n.a("RefNumber"), ibq40n.a("RefNumber"), 1, 1, 2, 11);
            billAddress = new ibq40ar(this, ibq40n.a(""), ibq40n.a("BillingAddress"), ibq40n.a("BillAddress"), 1, 1, 2);
            shipAddress = new ibq40ar(this, ibq40n.a(""), ibq40n.a("ShippingAddress"), ibq40n.a("ShipAddress"), 1, 1, 2);
            isPending = new ibq40dw(this, false, ibq40n.a("IsPending"), ibq40n.a("IsPending"), 1, 1, 2);
            isFinanceCharge = new ibq40dw(this, false, ibq40n.a("IsFinanceCharge"), ibq40n.a("IsFinanceCharge"), 2, 2, 0);
            poNumber = new ibq40a8(this, ibq40n.a(""), ibq40n.a("PONumber"), ibq40n.a("PONumber"), 1, 1, 2, 25);
            terms = new ibq40ae(this, ibq40n.a(""), ibq40n.a("Terms"), ibq40n.a("TermsRef"), 1, 1, 2);
            dueDate = new ibq40b6(this, ibq40n.a(""), ibq40n.a("DueDate"), ibq40n.a("DueDate"), 1, 1, 2);
            salesRep = new ibq40ae(this, ibq40n.a(""), ibq40n.a("SalesRep"), ibq40n.a("SalesRepRef"), 1, 1, 2);
            shipDate = new ibq40b6(this, ibq40n.a(""), ibq40n.a("ShipDate"), ibq40n.a("ShipDate"), 1, 1, 2);
            shipMethod = new ibq40ae(this, ibq40n.a(""), ibq40n.a("ShipMethod"), ibq40n.a("ShipMethodRef"), 1, 1, 2);
            subtotal = new ibq40cq(this, 0, ibq40n.a("Subtotal"), ibq40n.a("Subtotal"), 2, 2, 0);
            taxItem = new ibq40ae(this, ibq40n.a(""), ibq40n.a("TaxItem"), ibq40n.a("ItemSalesTaxRef"), 1, 1, 2);
            salesTaxTotal = new ibq40cq(this, 0, ibq40n.a("SalesTaxTotal"), ibq40n.a("SalesTaxTotal"), 2, 2, 0);
            appliedAmount = new ibq40cq(this, 0, ibq40n.a("AppliedAmount"), ibq40n.a("AppliedAmount"), 2, 2, 0);
            balanceRemaining = new ibq40cq(this, 0, ibq40n.a("BalanceRemaining"), ibq40n.a("BalanceRemaining"), 2, 2, 0);
            memo = new ibq40a8(this, ibq40n.a(""), ibq40n.a("Memo"), ibq40n.a("Memo"), 1, 1, 2, 4095);
            isPaid = new ibq40dw(this, false, ibq40n.a("IsPaid"), ibq40n.a("IsPaid"), 2, 2, 0);
            customerMessage = new ibq40ae(this, ibq40n.a(""), ibq40n.a("CustomerMessage"), ibq40n.a("CustomerMsgRef"), 1, 1, 2);
            isToBePrinted = new ibq40dw(this, false, ibq40n.a("IsToBePrinted"), ibq40n.a("IsToBePrinted"), 1, 1, 2);
            nj = new ibq40ct(this, ibq40n.a("LinkedTxnList"), ibq40n.a("LinkedTxn"), 2, 2, 0);
            ((ibq40e4)this).a = new LineList(this, ibq40n.a("Items"), ibq40n.a("InvoiceLine"), "InvoiceLineGroup", "ItemRef", "ItemGroupRef", "Desc", "Quantity", "UnitOfMeasure", "Rate", "RatePercent", "PriceLevelRef", "ClassRef", "Amount", "ServiceDate", "SalesTaxCodeRef");
            ((ibq40a2)this).l = 30;
            ((ibq40a2)this).k = new ibq40w[] { id, created, modified, editSequence, txnNumber, customer, arAccount, txnDate, refNumber, billAddress, shipAddress, isPending, isFinanceCharge, poNumber, terms, dueDate, salesRep, shipDate, shipMethod, subtotal, taxItem, salesTaxTotal, appliedAmount, balanceRemaining, memo, isPaid, customerMessage, isToBePrinted, nj, ((ibq40e4)this).a };
        }
        public ibq40b1(Object owner, Object context) : base(context)
        {
            if (owner is ibq40e)
            {
                ku = owner;
            }
            c7();
        }
        /// <summary>
        /// A Get asks for the linked transactions when IncludeLinkedTxns is set.
        /// </summary>
        internal override string queryOptions()
        {
            return base.queryOptions() + (includeLinked ? "<IncludeLinkedTxns>true</IncludeLinkedTxns>" : "");
        }
        public bool ar()
        {
            return includeLinked;
        }
        public void c(bool value)
        {
            includeLinked = value;
        }
        public ibq40n j()
        {
            return arAccount.b();
        }
        public void f(ibq40n value)
        {
            arAccount.b(value);
        }
        public ibq40n h()
        {
            return arAccount.a();
        }
        public void a(ibq40n value)
        {
            arAccount.a(value);
        }
        public int d()
        {
            return appliedAmount.a();
        }
        public int a()
        {
            return balanceRemaining.a();
        }
        public ibq40n q()
        {
            return billAddress.c();
        }
        public void r(ibq40n value)
        {
            billAddress.m(value);
        }
        public ibq40n n()
        {
            return customer.b();
        }
        public void n(ibq40n value)
        {
            customer.b(value);
        }
        public ibq40n ab()
        {
            return customer.a();
        }
        public void j(ibq40n value)
        {
            customer.a(value);
        }
        public ibq40n v()
        {
            return customerMessage.b();
        }
        public void v(ibq40n value)
        {
            customerMessage.b(value);
        }
        public ibq40n z()
        {
            return customerMessage.a();
        }
        public void l(ibq40n value)
        {
            customerMessage.a(value);
        }
        public ibq40n p()
        {
            return dueDate.a();
        }
        public void y(ibq40n value)
        {
            dueDate.b(value);
        }
        public bool c()
        {
            return isFinanceCharge.a();
        }
        public bool b()
        {
            return isPaid.a();
        }
        public bool i()
        {
            return isPending.a();
        }
        public void a(bool value)
        {
            isPending.a(value);
        }
        public bool m()
        {
            return isToBePrinted.a();
        }
        public void b(bool value)
        {
            isToBePrinted.a(value);
        }
        public ibq40n t()
        {
            return memo.a();
        }
        public void s(ibq40n value)
        {
            memo.b(value);
        }
        public ibq40n e()
        {
            return poNumber.a();
        }
        public void d(ibq40n value)
        {
            poNumber.b(value);
        }
        public ibq40n y()
        {
            return id.a();
        }
        public ibq40n u()
        {
            return refNumber.a();
        }
        public void q(ibq40n value)
        {
            refNumber.b(value);
        }
        public ibq40n x()
        {
            return salesRep.b();
        }
        public void t(ibq40n value)
        {
            salesRep.b(value);
        }
        public ibq40n w()
        {
            return salesRep.a();
        }
        public void z(ibq40n value)
        {
            salesRep.a(value);
        }
        public int r()
        {
            return salesTaxTotal.a();
        }
        public ibq40n k()
        {
            return shipDate.a();
        }
        public void w(ibq40n value)
        {
            shipDate.b(value);
        }
        public ibq40n ad()
        {
            return shipMethod.b();
        }
        public void x(ibq40n value)
        {
            shipMethod.b(value);
        }
        public ibq40n o()
        {
            return shipMethod.a();
        }
        public void k(ibq40n value)
        {
            shipMethod.a(value);
        }
        public ibq40n ak()
        {
            return shipAddress.c();
        }
        public void m(ibq40n value)
        {
            shipAddress.m(value);
        }
        public int l()
        {
            return subtotal.a();
        }
        public ibq40n ag()
        {
            return taxItem.b();
        }
        public void i(ibq40n value)
        {
            taxItem.b(value);
        }
        public ibq40n aa()
        {
            return taxItem.a();
        }
        public void o(ibq40n value)
        {
            taxItem.a(value);
        }
        public ibq40n g()
        {
            return terms.b();
        }
        public void g(ibq40n value)
        {
            terms.b(value);
        }
        public ibq40n f()
        {
            return terms.a();
        }
        public void e(ibq40n value)
        {
            terms.a(value);
        }
        public ibq40n s()
        {
            return txnDate.a();
        }
        public void u(ibq40n value)
        {
            txnDate.b(value);
        }
    }
}
