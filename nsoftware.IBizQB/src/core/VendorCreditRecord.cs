using System;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    internal class VendorCreditRecord : VendorTransaction
    {
        internal override JavaString recordType()
        {
            JavaString value = JavaString.of("VendorCredit");
            return value;
        }
        /// <summary>
        /// expensesIndex and itemsIndex return fixed indexes 11 and 12 for this transaction type.
        /// </summary>
        internal override int expensesIndex()
        {
            int value = 11;
            return value;
        }
        internal override int itemsIndex()
        {
            int value = 12;
            return value;
        }
        protected internal override void buildFields()
        {
            // The base buildFields builds the shared fields first; the table is then replaced with a
            // 17-slot one for vendor credits.
            base.buildFields();
            ((Record)this).table = new Field[17];
            ((Record)this).fieldCount = 17;
            // Amount and linked transactions are read-only here, built after base.buildFields so these
            // fields exist before slots 8 and 13 use them.
            amount = new NumberField((object)(this), 0, JavaString.of("Amount"), JavaString.of("CreditAmount"), 2, 2, 0);
            linkedTxns = new RowList(this, JavaString.of("LinkedTxnList"), JavaString.of("LinkedTxn"), 2, 2, 0);
            ((Record)this).table[0] = id;
            ((Record)this).table[1] = created;
            ((Record)this).table[2] = modified;
            ((Record)this).table[3] = editSequence;
            ((Record)this).table[4] = txnNumber;
            ((Record)this).table[5] = vendor;
            ((Record)this).table[6] = apAccount;
            ((Record)this).table[7] = txnDate;
            ((Record)this).table[8] = amount;
            ((Record)this).table[9] = refNumber;
            ((Record)this).table[10] = memo;
            ((Record)this).table[12] = ((ItemTransaction)this).items;
            ((Record)this).table[11] = expenses;
            ((Record)this).table[13] = linkedTxns;
            ((Record)this).table[14] = ((TransactionRecord)this).itemGroups;
            ((Record)this).table[15] = externalGuid;
            ((Record)this).table[16] = ((TransactionRecord)this).exchangeRate;
        }
        public VendorCreditRecord(Object owner, Object context) : base(context)
        {
            if (owner is IVendorCreditOwner)
            {
                component = (IVendorCreditOwner)owner;
            }
            buildFields();
        }
        /// <summary>
        /// A vendor credit must have at least one item or expense line; the check runs before the
        /// base request is built.
        /// </summary>
        protected internal override JavaString buildRequest(int action)
        {
            if (itemCount() == 0 && expenseCount() == 0)
            {
                throw new CodedException(999, JavaString.of("You must include Items or Expenses in a Vendor Credit."));
            }
            JavaString request = base.buildRequest(action);
            return request;
        }
    }
}
