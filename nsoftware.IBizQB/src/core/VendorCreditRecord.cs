using System;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    internal class VendorCreditRecord : VendorTransaction
    {
        internal override JavaString recordType()
        {
            return JavaString.of("VendorCredit");
        }
        /// <summary>
        /// expensesIndex and itemsIndex return fixed indexes 11 and 12 for this transaction type.
        /// </summary>
        internal override int expensesIndex()
        {
            return 11;
        }
        internal override int itemsIndex()
        {
            return 12;
        }
        protected internal override void buildFields()
        {
            // The base buildFields builds the shared fields first; the table is then replaced with a
            // 17-slot one for vendor credits.
            base.buildFields();
            table = new Field[17];
            fieldCount = 17;
            // Amount and linked transactions are read-only here, built after base.buildFields so these
            // fields exist before slots 8 and 13 use them.
            amount = new NumberField(this, 0, JavaString.of("Amount"), JavaString.of("CreditAmount"), 2, 2, 0);
            linkedTxns = new RowList(this, JavaString.of("LinkedTxnList"), JavaString.of("LinkedTxn"), 2, 2, 0);
            table[0] = id;
            table[1] = created;
            table[2] = modified;
            table[3] = editSequence;
            table[4] = txnNumber;
            table[5] = vendor;
            table[6] = apAccount;
            table[7] = txnDate;
            table[8] = amount;
            table[9] = refNumber;
            table[10] = memo;
            table[12] = items;
            table[11] = expenses;
            table[13] = linkedTxns;
            table[14] = itemGroups;
            table[15] = externalGuid;
            table[16] = exchangeRate;
        }
        public VendorCreditRecord(Object owner, Object context) : base(context)
        {
            if (owner is IVendorCreditOwner)
            {
                component = owner;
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
            return base.buildRequest(action);
        }
    }
}
