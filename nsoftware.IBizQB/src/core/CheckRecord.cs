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
            // id, refNumber, txnDate, memo, amount and the other shared fields come from
            // ExpenseTransaction. They must exist before the table below refers to them.
            base.buildFields();
            account = new RefField(this, JavaString.of(""), JavaString.of("Account"), JavaString.of("AccountRef"), 0, 1, 2);
            payee = new RefField(this, JavaString.of(""), JavaString.of("Payee"), JavaString.of("PayeeEntityRef"), 1, 1, 2);
            amount = new NumberField(this, 0, JavaString.of("Amount"), JavaString.of("Amount"), 2, 2, 0);
            address = new AddressField(this, JavaString.of(""), JavaString.of("Address"), JavaString.of("Address"), 1, 1, 2);
            isToBePrinted = new BoolField(this, false, JavaString.of("IsToBePrinted"), JavaString.of("IsToBePrinted"), 1, 1, 2);
            expenses = new LineList(this, JavaString.of("Expenses"), JavaString.of("ExpenseLine"), null, "AccountRef", "Amount", "Memo", "CustomerRef", "ClassRef", "SalesTaxCodeRef", "BillableStatus");
            items = new LineList(this, JavaString.of("Items"), JavaString.of("ItemLine"), "ItemGroupLine", "ItemRef", "ItemGroupRef", "Desc", "Quantity", "UnitOfMeasure", "Cost", "Amount", "CustomerRef", "ClassRef", "SalesTaxCodeRef", "BillableStatus");
            // fieldCount equals the 15 entries of the table. Keep the two in step when adding a
            // field.
            fieldCount = 15;
            // Each entry keeps its place in this order, with the two line lists last.
            table = new Field[] { id, created, modified, editSequence, txnNumber, account, payee, refNumber, txnDate, amount, memo, address, isToBePrinted, expenses, items };
        }
        public CheckRecord(Object owner, Object context) : base(context)
        {
            // component is set only for an ICheckOwner. The fields still take this record as their
            // owner either way.
            if (owner is ICheckOwner)
            {
                component = owner;
            }
            buildFields();
        }
        public JavaString getAccountId()
        {
            return account.getId();
        }
        public void setAccountId(JavaString value)
        {
            account.setId(value);
        }
        public JavaString getAccountName()
        {
            return account.getName();
        }
        public void setAccountName(JavaString value)
        {
            account.setName(value);
        }
        public JavaString getAddress()
        {
            return address.getValue();
        }
        public void setAddress(JavaString value)
        {
            address.setValue(value);
        }
        public int getAmount()
        {
            // The cast relies on buildFields having stored a NumberField in amount. There is no
            // matching setter.
            return ((NumberField)amount).getValue();
        }
        public bool getIsToBePrinted()
        {
            return isToBePrinted.getValue();
        }
        public void setIsToBePrinted(bool value)
        {
            isToBePrinted.setValue(value);
        }
        public JavaString getMemo()
        {
            return ((TextField)memo).getValue();
        }
        public void setMemo(JavaString value)
        {
            ((TextField)memo).setValue(value);
        }
        public JavaString getPayeeId()
        {
            return payee.getId();
        }
        public void setPayeeId(JavaString value)
        {
            payee.setId(value);
        }
        public JavaString getPayeeName()
        {
            return payee.getName();
        }
        public void setPayeeName(JavaString value)
        {
            payee.setName(value);
        }
        public JavaString getId()
        {
            return ((TextField)id).getValue();
        }
        public JavaString getRefNumber()
        {
            return ((TextField)refNumber).getValue();
        }
        public void setRefNumber(JavaString value)
        {
            ((TextField)refNumber).setValue(value);
        }
        public JavaString getTxnDate()
        {
            return ((TextField)txnDate).getValue();
        }
        public void setTxnDate(JavaString value)
        {
            ((TextField)txnDate).setValue(value);
        }
    }
}
