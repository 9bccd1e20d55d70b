using System;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// The Check record: a vendor-side transaction whose table follows the qbXML order of CheckAdd
    /// (the account paid from, the payee, the printed address, then the expense and item lines).
    /// Amount is worked out by the accounting program.
    /// </summary>
    internal class CheckRecord : ExpenseTransaction
    {
        internal RefField account;
        internal RefField payee;
        internal AddressField address;
        internal BoolField isToBePrinted;
        internal override JavaString recordType()
        {
            return JavaString.of("Check");
        }
        protected internal override void buildFields()
        {
            base.buildFields();
            account = new RefField(this, JavaString.of(""), JavaString.of("Account"), JavaString.of("AccountRef"), 0, 1, 2);
            payee = new RefField(this, JavaString.of(""), JavaString.of("Payee"), JavaString.of("PayeeEntityRef"), 1, 1, 2);
            amount = new NumberField(this, 0, JavaString.of("Amount"), JavaString.of("Amount"), 2, 2, 0);
            address = new AddressField(this, JavaString.of(""), JavaString.of("Address"), JavaString.of("Address"), 1, 1, 2);
            isToBePrinted = new BoolField(this, false, JavaString.of("IsToBePrinted"), JavaString.of("IsToBePrinted"), 1, 1, 2);
            expenses = new LineList(this, JavaString.of("Expenses"), JavaString.of("ExpenseLine"), null, "AccountRef", "Amount", "Memo", "CustomerRef", "ClassRef", "SalesTaxCodeRef", "BillableStatus");
            ((ItemTransaction)this).items = new LineList(this, JavaString.of("Items"), JavaString.of("ItemLine"), "ItemGroupLine", "ItemRef", "ItemGroupRef", "Desc", "Quantity", "UnitOfMeasure", "Cost", "Amount", "CustomerRef", "ClassRef", "SalesTaxCodeRef", "BillableStatus");
            ((Record)this).fieldCount = 15;
            ((Record)this).table = new Field[] { id, created, modified, editSequence, txnNumber, account, payee, refNumber, txnDate, amount, memo, address, isToBePrinted, expenses, ((ItemTransaction)this).items };
        }
        public CheckRecord(Object owner, Object context) : base(context)
        {
            if (owner is ICheckOwner)
            {
                component = owner;
            }
            buildFields();
        }
        public JavaString b()
        {
            return account.getId();
        }
        public void g(JavaString value)
        {
            account.setId(value);
        }
        public JavaString e()
        {
            return account.getName();
        }
        public void a(JavaString value)
        {
            account.setName(value);
        }
        public JavaString a()
        {
            return address.getValue();
        }
        public void f(JavaString value)
        {
            address.setValue(value);
        }
        public int k()
        {
            return ((NumberField)amount).getValue();
        }
        public bool f()
        {
            return isToBePrinted.getValue();
        }
        public void a(bool value)
        {
            isToBePrinted.setValue(value);
        }
        public JavaString i()
        {
            return ((TextField)memo).getValue();
        }
        public void k(JavaString value)
        {
            ((TextField)memo).setValue(value);
        }
        public JavaString d()
        {
            return payee.getId();
        }
        public void d(JavaString value)
        {
            payee.setId(value);
        }
        public JavaString c()
        {
            return payee.getName();
        }
        public void e(JavaString value)
        {
            payee.setName(value);
        }
        public JavaString m()
        {
            return ((TextField)id).getValue();
        }
        public JavaString j()
        {
            return ((TextField)refNumber).getValue();
        }
        public void j(JavaString value)
        {
            ((TextField)refNumber).setValue(value);
        }
        public JavaString n()
        {
            return ((TextField)txnDate).getValue();
        }
        public void l(JavaString value)
        {
            ((TextField)txnDate).setValue(value);
        }
    }
}
