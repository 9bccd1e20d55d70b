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
        internal override JavaString recordType()
        {
            return JavaString.of("Invoice");
        }
        protected internal override void buildFields()
        {
            id = new TextField(this, JavaString.of(""), JavaString.of("Id"), JavaString.of("TxnID"), 2, 0, 2);
            created = new TextField(this, JavaString.of(""), JavaString.of("TimeCreated"), JavaString.of("TimeCreated"), 2, 2, 0);
            modified = new TextField(this, JavaString.of(""), JavaString.of("TimeModified"), JavaString.of("TimeModified"), 2, 2, 0);
            editSequence = new TextField(this, JavaString.of(""), JavaString.of("EditSequence"), JavaString.of("EditSequence"), 2, 0, 2, 16);
            // The transaction number is only read back; this class has no accessor for it.
            txnNumber = new NumberField(this, 0, JavaString.of("TxnNumber"), JavaString.of("TxnNumber"), 2, 2, 2, false);
            // The customer is the one reference built with 0 as its first mode argument instead of
            // 1.
            customer = new RefField(this, JavaString.of(""), JavaString.of("Customer"), JavaString.of("CustomerRef"), 0, 1, 2);
            arAccount = new RefField(this, JavaString.of(""), JavaString.of("ARAccount"), JavaString.of("ARAccountRef"), 1, 1, 2);
            txnDate = new DateField(this, JavaString.of(""), JavaString.of("TransactionDate"), JavaString.of("TxnDate"), 1, 1, 2);
            // The last argument is the length limit, as with the other text fields: 11 for
            // RefNumber, 25 for PONumber and 4095 for Memo.
            refNumber = new TextField(this, JavaString.of(""), JavaString.of("RefNumber"), JavaString.of("RefNumber"), 1, 1, 2, 11);
            billAddress = new AddressField(this, JavaString.of(""), JavaString.of("BillingAddress"), JavaString.of("BillAddress"), 1, 1, 2);
            shipAddress = new AddressField(this, JavaString.of(""), JavaString.of("ShippingAddress"), JavaString.of("ShipAddress"), 1, 1, 2);
            isPending = new BoolField(this, false, JavaString.of("IsPending"), JavaString.of("IsPending"), 1, 1, 2);
            // The finance-charge flag, the totals, the applied amount, the balance and the paid
            // flag are all built with 2, 2, 0. They have getters only, because the accounting
            // program works them out.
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
            // Linked transactions and items are inherited lists that are built here. The linked
            // list uses 2, 2, 0 like the other fields that have only getters, and this class gives
            // it no accessors.
            linkedTxns = new RowList(this, JavaString.of("LinkedTxnList"), JavaString.of("LinkedTxn"), 2, 2, 0);
            // "InvoiceLine" is the element of one line and "InvoiceLineGroup" the element of a
            // group line. The remaining names are the line elements in the order they are written.
            items = new LineList(this, JavaString.of("Items"), JavaString.of("InvoiceLine"), "InvoiceLineGroup", "ItemRef", "ItemGroupRef", "Desc", "Quantity", "UnitOfMeasure", "Rate", "RatePercent", "PriceLevelRef", "ClassRef", "Amount", "ServiceDate", "SalesTaxCodeRef");
            // Matches the 30 entries of table, counting linkedTxns and items. Change the count and
            // the array together.
            fieldCount = 30;
            // Follows the qbXML order of InvoiceRet, so insert new fields at their schema
            // position. includeLinked is not a field and stays out of the table.
            table = new Field[] { id, created, modified, editSequence, txnNumber, customer, arAccount, txnDate, refNumber, billAddress, shipAddress, isPending, isFinanceCharge, poNumber, terms, dueDate, salesRep, shipDate, shipMethod, subtotal, taxItem, salesTaxTotal, appliedAmount, balanceRemaining, memo, isPaid, customerMessage, isToBePrinted, linkedTxns, items };
        }
        /// <summary>
        /// The owner becomes the component only when it implements IInvoiceOwner. Fields are built
        /// only after the base constructor has run.
        /// </summary>
        public InvoiceRecord(Object owner, Object context) : base(context)
        {
            if (owner is IInvoiceOwner)
            {
                component = owner;
            }
            buildFields();
        }
        /// <summary>
        /// A Get asks for the linked transactions when IncludeLinkedTxns is set.
        /// </summary>
        internal override string queryOptions()
        {
            // Adds the element only when the flag is set, so the base options stay unchanged
            // otherwise. For example, if the base returns "", a set flag yields
            // "<IncludeLinkedTxns>true</IncludeLinkedTxns>" and a cleared flag yields "".
            return base.queryOptions() + (includeLinked ? "<IncludeLinkedTxns>true</IncludeLinkedTxns>" : "");
        }
        public bool getIncludeLinked()
        {
            return includeLinked;
        }
        public void setIncludeLinked(bool value)
        {
            // Affects only the query options of later Gets. It is not sent with an add or modify,
            // because it is not in the table.
            includeLinked = value;
        }
        public JavaString getArAccountId()
        {
            return arAccount.getId();
        }
        public void setArAccountId(JavaString value)
        {
            arAccount.setId(value);
        }
        public JavaString getArAccountName()
        {
            return arAccount.getName();
        }
        public void setArAccountName(JavaString value)
        {
            arAccount.setName(value);
        }
        public int getAppliedAmount()
        {
            return appliedAmount.getValue();
        }
        public int getBalanceRemaining()
        {
            return balanceRemaining.getValue();
        }
        public JavaString getBillAddress()
        {
            return billAddress.getValue();
        }
        public void setBillAddress(JavaString value)
        {
            billAddress.setValue(value);
        }
        public JavaString getCustomerId()
        {
            return customer.getId();
        }
        public void setCustomerId(JavaString value)
        {
            customer.setId(value);
        }
        public JavaString getCustomerName()
        {
            return customer.getName();
        }
        public void setCustomerName(JavaString value)
        {
            customer.setName(value);
        }
        public JavaString getCustomerMessageId()
        {
            return customerMessage.getId();
        }
        public void setCustomerMessageId(JavaString value)
        {
            customerMessage.setId(value);
        }
        public JavaString getCustomerMessageName()
        {
            return customerMessage.getName();
        }
        public void setCustomerMessageName(JavaString value)
        {
            customerMessage.setName(value);
        }
        public JavaString getDueDate()
        {
            return dueDate.getValue();
        }
        public void setDueDate(JavaString value)
        {
            dueDate.setValue(value);
        }
        public bool getIsFinanceCharge()
        {
            return isFinanceCharge.getValue();
        }
        public bool getIsPaid()
        {
            return isPaid.getValue();
        }
        public bool getIsPending()
        {
            return isPending.getValue();
        }
        public void setIsPending(bool value)
        {
            isPending.setValue(value);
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
            return memo.getValue();
        }
        public void setMemo(JavaString value)
        {
            memo.setValue(value);
        }
        public JavaString getPoNumber()
        {
            return poNumber.getValue();
        }
        public void setPoNumber(JavaString value)
        {
            poNumber.setValue(value);
        }
        /// <summary>
        /// Id has no setter: the TxnID is only read back.
        /// </summary>
        public JavaString getId()
        {
            return id.getValue();
        }
        public JavaString getRefNumber()
        {
            return refNumber.getValue();
        }
        public void setRefNumber(JavaString value)
        {
            refNumber.setValue(value);
        }
        public JavaString getSalesRepId()
        {
            return salesRep.getId();
        }
        public void setSalesRepId(JavaString value)
        {
            salesRep.setId(value);
        }
        public JavaString getSalesRepName()
        {
            return salesRep.getName();
        }
        public void setSalesRepName(JavaString value)
        {
            salesRep.setName(value);
        }
        public int getSalesTaxTotal()
        {
            return salesTaxTotal.getValue();
        }
        public JavaString getShipDate()
        {
            return shipDate.getValue();
        }
        public void setShipDate(JavaString value)
        {
            shipDate.setValue(value);
        }
        public JavaString getShipMethodId()
        {
            return shipMethod.getId();
        }
        public void setShipMethodId(JavaString value)
        {
            shipMethod.setId(value);
        }
        public JavaString getShipMethodName()
        {
            return shipMethod.getName();
        }
        public void setShipMethodName(JavaString value)
        {
            shipMethod.setName(value);
        }
        public JavaString getShipAddress()
        {
            return shipAddress.getValue();
        }
        public void setShipAddress(JavaString value)
        {
            shipAddress.setValue(value);
        }
        public int getSubtotal()
        {
            return subtotal.getValue();
        }
        public JavaString getTaxItemId()
        {
            return taxItem.getId();
        }
        public void setTaxItemId(JavaString value)
        {
            taxItem.setId(value);
        }
        public JavaString getTaxItemName()
        {
            return taxItem.getName();
        }
        public void setTaxItemName(JavaString value)
        {
            taxItem.setName(value);
        }
        public JavaString getTermsId()
        {
            return terms.getId();
        }
        public void setTermsId(JavaString value)
        {
            terms.setId(value);
        }
        public JavaString getTermsName()
        {
            return terms.getName();
        }
        public void setTermsName(JavaString value)
        {
            terms.setName(value);
        }
        public JavaString getTxnDate()
        {
            return txnDate.getValue();
        }
        public void setTxnDate(JavaString value)
        {
            txnDate.setValue(value);
        }
    }
}
