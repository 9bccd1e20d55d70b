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
    internal class InvoiceRecord : ItemTransaction
    {
        internal TextField id;
        internal TextField created;
        internal TextField modified;
        internal TextField editSequence;
        internal NumberField txnNumber;
        internal RefField customer;
        internal RefField arAccount;
        internal DateField txnDate;
        internal TextField refNumber;
        internal AddressField billAddress;
        internal AddressField shipAddress;
        internal BoolField isPending;
        internal BoolField isFinanceCharge;
        internal TextField poNumber;
        internal RefField terms;
        internal DateField dueDate;
        internal RefField salesRep;
        internal DateField shipDate;
        internal RefField shipMethod;
        internal NumberField subtotal;
        internal RefField taxItem;
        internal NumberField salesTaxTotal;
        internal NumberField appliedAmount;
        internal NumberField balanceRemaining;
        internal TextField memo;
        internal BoolField isPaid;
        internal RefField customerMessage;
        internal BoolField isToBePrinted;
        private bool includeLinked;
        internal override JavaString c2()
        {
            return JavaString.of("Invoice");
        }
        protected internal override void c7()
        {
            id = new TextField(this, JavaString.of(""), JavaString.of("Id"), JavaString.of("TxnID"), 2, 0, 2);
            created = new TextField(this, JavaString.of(""), JavaString.of("TimeCreated"), JavaString.of("TimeCreated"), 2, 2, 0);
            modified = new TextField(this, JavaString.of(""), JavaString.of("TimeModified"), JavaString.of("TimeModified"), 2, 2, 0);
            editSequence = new TextField(this, JavaString.of(""), JavaString.of("EditSequence"), JavaString.of("EditSequence"), 2, 0, 2, 16);
            txnNumber = new NumberField(this, 0, JavaString.of("TxnNumber"), JavaString.of("TxnNumber"), 2, 2, 2, false);
            customer = new RefField(this, JavaString.of(""), JavaString.of("Customer"), JavaString.of("CustomerRef"), 0, 1, 2);
            arAccount = new RefField(this, JavaString.of(""), JavaString.of("ARAccount"), JavaString.of("ARAccountRef"), 1, 1, 2);
            txnDate = new DateField(this, JavaString.of(""), JavaString.of("TransactionDate"), JavaString.of("TxnDate"), 1, 1, 2);
            refNumber = new TextField(this, JavaString.of(""), JavaString.of("RefNumber"), JavaString.of("RefNumber"), 1, 1, 2, 11);
            billAddress = new AddressField(this, JavaString.of(""), JavaString.of("BillingAddress"), JavaString.of("BillAddress"), 1, 1, 2);
            shipAddress = new AddressField(this, JavaString.of(""), JavaString.of("ShippingAddress"), JavaString.of("ShipAddress"), 1, 1, 2);
            isPending = new BoolField(this, false, JavaString.of("IsPending"), JavaString.of("IsPending"), 1, 1, 2);
            isFinanceCharge = new BoolField(this, false, JavaString.of("IsFinanceCharge"), JavaString.of("IsFinanceCharge"), 2, 2, 0);
            poNumber = new TextField(this, JavaString.of(""), JavaString.of("PONumber"), JavaString.of("PONumber"), 1, 1, 2, 25);
            terms = new RefField(this, JavaString.of(""), JavaString.of("Terms"), JavaString.of("TermsRef"), 1, 1, 2);
            dueDate = new DateField(this, JavaString.of(""), JavaString.of("DueDate"), JavaString.of("DueDate"), 1, 1, 2);
            salesRep = new RefField(this, JavaString.of(""), JavaString.of("SalesRep"), JavaString.of("SalesRepRef"), 1, 1, 2);
            shipDate = new DateField(this, JavaString.of(""), JavaString.of("ShipDate"), JavaString.of("ShipDate"), 1, 1, 2);
            shipMethod = new RefField(this, JavaString.of(""), JavaString.of("ShipMethod"), JavaString.of("ShipMethodRef"), 1, 1, 2);
            subtotal = new NumberField(this, 0, JavaString.of("Subtotal"), JavaString.of("Subtotal"), 2, 2, 0);
            taxItem = new RefField(this, JavaString.of(""), JavaString.of("TaxItem"), JavaString.of("ItemSalesTaxRef"), 1, 1, 2);
            salesTaxTotal = new NumberField(this, 0, JavaString.of("SalesTaxTotal"), JavaString.of("SalesTaxTotal"), 2, 2, 0);
            appliedAmount = new NumberField(this, 0, JavaString.of("AppliedAmount"), JavaString.of("AppliedAmount"), 2, 2, 0);
            balanceRemaining = new NumberField(this, 0, JavaString.of("BalanceRemaining"), JavaString.of("BalanceRemaining"), 2, 2, 0);
            memo = new TextField(this, JavaString.of(""), JavaString.of("Memo"), JavaString.of("Memo"), 1, 1, 2, 4095);
            isPaid = new BoolField(this, false, JavaString.of("IsPaid"), JavaString.of("IsPaid"), 2, 2, 0);
            customerMessage = new RefField(this, JavaString.of(""), JavaString.of("CustomerMessage"), JavaString.of("CustomerMsgRef"), 1, 1, 2);
            isToBePrinted = new BoolField(this, false, JavaString.of("IsToBePrinted"), JavaString.of("IsToBePrinted"), 1, 1, 2);
            nj = new RowList(this, JavaString.of("LinkedTxnList"), JavaString.of("LinkedTxn"), 2, 2, 0);
            ((ItemTransaction)this).a = new LineList(this, JavaString.of("Items"), JavaString.of("InvoiceLine"), "InvoiceLineGroup", "ItemRef", "ItemGroupRef", "Desc", "Quantity", "UnitOfMeasure", "Rate", "RatePercent", "PriceLevelRef", "ClassRef", "Amount", "ServiceDate", "SalesTaxCodeRef");
            ((Record)this).l = 30;
            ((Record)this).k = new Field[] { id, created, modified, editSequence, txnNumber, customer, arAccount, txnDate, refNumber, billAddress, shipAddress, isPending, isFinanceCharge, poNumber, terms, dueDate, salesRep, shipDate, shipMethod, subtotal, taxItem, salesTaxTotal, appliedAmount, balanceRemaining, memo, isPaid, customerMessage, isToBePrinted, nj, ((ItemTransaction)this).a };
        }
        public InvoiceRecord(Object owner, Object context) : base(context)
        {
            if (owner is IInvoiceOwner)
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
        public JavaString j()
        {
            return arAccount.b();
        }
        public void f(JavaString value)
        {
            arAccount.b(value);
        }
        public JavaString h()
        {
            return arAccount.a();
        }
        public void a(JavaString value)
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
        public JavaString q()
        {
            return billAddress.c();
        }
        public void r(JavaString value)
        {
            billAddress.m(value);
        }
        public JavaString n()
        {
            return customer.b();
        }
        public void n(JavaString value)
        {
            customer.b(value);
        }
        public JavaString ab()
        {
            return customer.a();
        }
        public void j(JavaString value)
        {
            customer.a(value);
        }
        public JavaString v()
        {
            return customerMessage.b();
        }
        public void v(JavaString value)
        {
            customerMessage.b(value);
        }
        public JavaString z()
        {
            return customerMessage.a();
        }
        public void l(JavaString value)
        {
            customerMessage.a(value);
        }
        public JavaString p()
        {
            return dueDate.a();
        }
        public void y(JavaString value)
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
        public JavaString t()
        {
            return memo.a();
        }
        public void s(JavaString value)
        {
            memo.b(value);
        }
        public JavaString e()
        {
            return poNumber.a();
        }
        public void d(JavaString value)
        {
            poNumber.b(value);
        }
        public JavaString y()
        {
            return id.a();
        }
        public JavaString u()
        {
            return refNumber.a();
        }
        public void q(JavaString value)
        {
            refNumber.b(value);
        }
        public JavaString x()
        {
            return salesRep.b();
        }
        public void t(JavaString value)
        {
            salesRep.b(value);
        }
        public JavaString w()
        {
            return salesRep.a();
        }
        public void z(JavaString value)
        {
            salesRep.a(value);
        }
        public int r()
        {
            return salesTaxTotal.a();
        }
        public JavaString k()
        {
            return shipDate.a();
        }
        public void w(JavaString value)
        {
            shipDate.b(value);
        }
        public JavaString ad()
        {
            return shipMethod.b();
        }
        public void x(JavaString value)
        {
            shipMethod.b(value);
        }
        public JavaString o()
        {
            return shipMethod.a();
        }
        public void k(JavaString value)
        {
            shipMethod.a(value);
        }
        public JavaString ak()
        {
            return shipAddress.c();
        }
        public void m(JavaString value)
        {
            shipAddress.m(value);
        }
        public int l()
        {
            return subtotal.a();
        }
        public JavaString ag()
        {
            return taxItem.b();
        }
        public void i(JavaString value)
        {
            taxItem.b(value);
        }
        public JavaString aa()
        {
            return taxItem.a();
        }
        public void o(JavaString value)
        {
            taxItem.a(value);
        }
        public JavaString g()
        {
            return terms.b();
        }
        public void g(JavaString value)
        {
            terms.b(value);
        }
        public JavaString f()
        {
            return terms.a();
        }
        public void e(JavaString value)
        {
            terms.a(value);
        }
        public JavaString s()
        {
            return txnDate.a();
        }
        public void u(JavaString value)
        {
            txnDate.b(value);
        }
    }
}
