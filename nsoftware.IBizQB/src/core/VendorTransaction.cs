using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Vendor-side transactions (such as vendor credits): the ids and stamps, the vendor and
    /// account references, date, reference number, memo, expense lines, item lines, item group
    /// lines (itemGroups of TransactionRecord), external GUID and exchange rate (exchangeRate of TransactionRecord). The derived record
    /// adds its amount and linked transactions (linkedTxns of ItemTransaction) and lays out the table.
    /// </summary>
    internal class VendorTransaction : ItemTransaction
    {
        internal Field vendor;
        internal Field apAccount;
        internal Field id;
        internal Field txnNumber;
        internal Field created;
        internal Field modified;
        internal Field editSequence;
        internal Field txnDate;
        internal Field memo;
        internal Field amount;
        internal Field refNumber;
        internal Field expenses;
        internal Field externalGuid;
        internal VendorTransaction(object context) : base(context)
        {
        }
        protected internal override void buildFields()
        {
            id = new TextField(this, JavaString.of(""), JavaString.of("Id"), JavaString.of("TxnID"), 2, 0, 2);
            created = new TextField(this, JavaString.of(""), JavaString.of("TimeCreated"), JavaString.of("TimeCreated"), 2, 2, 0);
            modified = new TextField(this, JavaString.of(""), JavaString.of("TimeModified"), JavaString.of("TimeModified"), 2, 2, 0);
            editSequence = new TextField(this, JavaString.of(""), JavaString.of("EditSequence"), JavaString.of("EditSequence"), 2, 0, 2, 16);
            txnNumber = new NumberField(this, 0, JavaString.of("TxnNumber"), JavaString.of("TxnNumber"), 2, 2, 2, false);
            vendor = new RefField(this, JavaString.of(""), JavaString.of("Vendor"), JavaString.of("VendorRef"), 0, 1, 2);
            apAccount = new RefField(this, JavaString.of(""), JavaString.of("APAccount"), JavaString.of("APAccountRef"), 1, 1, 2);
            txnDate = new DateField(this, JavaString.of(""), JavaString.of("TransactionDate"), JavaString.of("TxnDate"), 1, 1, 2);
            refNumber = new TextField(this, JavaString.of(""), JavaString.of("RefNumber"), JavaString.of("RefNumber"), 1, 1, 2, 20);
            memo = new TextField(this, JavaString.of(""), JavaString.of("Memo"), JavaString.of("Memo"), 1, 1, 2, 4095);
            expenses = new RowList(this, JavaString.of("Expenses"), JavaString.of("ExpenseLine"), 1, 1, 2, true);
            items = new RowList(this, JavaString.of("Items"), JavaString.of("ItemLine"), 1, 1, 2, true);
            itemGroups = new RowList(this, JavaString.of("ItemGroups"), JavaString.of("ItemGroupLine"), 1, 1, 2, true);
            externalGuid = new TextField(this, JavaString.of(""), JavaString.of("ExternalGUID"), JavaString.of("ExternalGUID"), 1, 2, 2);
            exchangeRate = new TextField(this, JavaString.of(""), JavaString.of("ExchangeRate"), JavaString.of("ExchangeRate"), 1, 1, 2);
            externalGuid.setMinimumVersion(JavaString.of("9.0"));
            exchangeRate.setMinimumVersion(JavaString.of("8.0"));
        }
        /// <summary>
        /// Number of expense lines.
        /// </summary>
        internal int expenseCount()
        {
            RowList lines = expenses as RowList;
            return lines == null ? 0 : lines.count();
        }
    }
}
