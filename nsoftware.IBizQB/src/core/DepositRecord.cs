using System;
using System.Xml.Linq;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// The Deposit record: a transaction whose table
    /// follows the qbXML order of DepositAdd, with its cash back and its deposit lines. A line is
    /// either a payment taken from undeposited funds (PaymentTxnID) or money from an entity
    /// into an account.
    /// </summary>
    internal class DepositRecord : TransactionRecord
    {
        /// <summary>
        /// This is the element order of a deposit line, and it is handed to RowList. Both TxnID and
        /// PaymentTxnID are listed because a line names its payment with PaymentTxnID when sent and
        /// TxnID when answered (see getLinePaymentId).
        /// </summary>
        private static readonly string[] lineOrder = { "TxnLineID", "TxnType", "TxnID", "PaymentTxnID", "EntityRef", "AccountRef", "Memo", "CheckNumber", "PaymentMethodRef", "ClassRef", "ListID", "FullName", "Amount" };
        /// <summary>
        /// The cash back aggregate: CashBackInfoAdd in a request, CashBackInfoRet (with its
        /// TxnLineID) in a response.
        /// </summary>
        private class CashBack : FieldGroup
        {
            internal TextField lineId;
            /// <summary>
            /// lineId belongs to the record but is neither a member of the group nor in table. It
            /// is only read, inside CashBackInfoRet, by read below, and is never written out.
            /// </summary>
            internal CashBack(DepositRecord owner, params Field[] members) : base(owner, JavaString.of("CashBackInfo"), 1, 1, 2, members)
            {
                lineId = new TextField(owner, JavaString.of(""), JavaString.of("CashBackId"), JavaString.of("TxnLineID"), 2, 2, 2);
            }
            internal override void read(XElement ret)
            {
                // A response carries CashBackInfoRet, so the name is switched before base.read
                // looks for it. toXml sets the name again each time, so this value does not carry
                // over into a request.
                elementName = JavaString.of("CashBackInfoRet");
                base.read(ret);
                XElement element = find(ret, elementName);
                // When the response has no cash back aggregate, lineId keeps its earlier value.
                if (element != null)
                {
                    lineId.read(element);
                }
            }
            internal override JavaString toXml()
            {
                // The aggregate name follows the record's action: 0 gives CashBackInfoAdd, 1 gives
                // CashBackInfoMod, and any other value gives CashBackInfoRet.
                int action = record().action;
                elementName = JavaString.of("CashBackInfo" + (action == 0 ? "Add" : action == 1 ? "Mod" : "Ret"));
                return base.toXml();
            }
        }
        internal TextField id;
        internal TextField created;
        internal TextField modified;
        internal TextField editSequence;
        internal NumberField txnNumber;
        internal DateField date;
        internal RefField depositTo;
        internal TextField memo;
        internal NumberField total;
        private CashBack cashBack;
        internal RefField cashBackAccount;
        internal TextField cashBackMemo;
        internal NumberField cashBackAmount;
        internal RowList lines;
        internal override JavaString recordType()
        {
            return JavaString.of("Deposit");
        }
        protected internal override void buildFields()
        {
            id = new TextField(this, JavaString.of(""), JavaString.of("Id"), JavaString.of("TxnID"), 2, 0, 2);
            created = new TextField(this, JavaString.of(""), JavaString.of("TimeCreated"), JavaString.of("TimeCreated"), 2, 2, 0);
            modified = new TextField(this, JavaString.of(""), JavaString.of("TimeModified"), JavaString.of("TimeModified"), 2, 2, 0);
            editSequence = new TextField(this, JavaString.of(""), JavaString.of("EditSequence"), JavaString.of("EditSequence"), 2, 0, 2, 16);
            txnNumber = new NumberField(this, 0, JavaString.of("TxnNumber"), JavaString.of("TxnNumber"), 2, 2, 2, false);
            date = new DateField(this, JavaString.of(""), JavaString.of("TransactionDate"), JavaString.of("TxnDate"), 1, 1, 2);
            depositTo = new RefField(this, JavaString.of(""), JavaString.of("DepositToAccount"), JavaString.of("DepositToAccountRef"), 0, 1, 2);
            memo = new TextField(this, JavaString.of(""), JavaString.of("Memo"), JavaString.of("Memo"), 1, 1, 2, 4095);
            total = new NumberField(this, 0, JavaString.of("TotalDeposit"), JavaString.of("DepositTotal"), 2, 2, 2);
            // The cash back members reuse the element names AccountRef, Memo and Amount. They sit
            // inside the CashBackInfo aggregate, so they do not clash with the record's own Memo.
            cashBackAccount = new RefField(this, JavaString.of(""), JavaString.of("CashBackAccount"), JavaString.of("AccountRef"), 1, 1, 2);
            cashBackMemo = new TextField(this, JavaString.of(""), JavaString.of("CashBackMemo"), JavaString.of("Memo"), 1, 1, 2, 4095);
            cashBackAmount = new NumberField(this, 0, JavaString.of("CashBackAmount"), JavaString.of("Amount"), 1, 1, 2);
            // cashBack is built after its three members, which reach table only through it.
            cashBack = new CashBack(this, cashBackAccount, cashBackMemo, cashBackAmount);
            lines = new RowList(this, JavaString.of("DepositLines"), JavaString.of("DepositLine"), 1, 1, 2, true, lineOrder);
            // fieldCount has to equal the length of table (11 entries); cashBack and lines count
            // as one entry each.
            base.fieldCount = 11;
            base.table = new Field[] { id, created, modified, editSequence, txnNumber, date, depositTo, memo, total, cashBack, lines };
        }
        public DepositRecord(Object owner, Object context) : base(context)
        {
            if (owner is IDepositOwner)
            {
                component = owner;
            }
            buildFields();
        }
        /// <summary>
        /// Cancel: voids the deposit.
        /// </summary>
        public void cancel()
        {
            voidTxn();
        }
        /// <summary>
        /// The payment a line takes from undeposited funds: PaymentTxnID as sent, TxnID as the
        /// accounting program answers it.
        /// </summary>
        public JavaString getLinePaymentId(int index)
        {
            // PaymentTxnID wins when it is not empty. For example, a line given PaymentTxnID "A"
            // returns "A", while a line that holds only TxnID "B" returns "B".
            JavaString payment = lines.get(index, "PaymentTxnID");
            return payment.length() > 0 ? payment : lines.get(index, "TxnID");
        }
        public JavaString getCashBackAccountId()
        {
            return cashBackAccount.getId();
        }
        public void setCashBackAccountId(JavaString value)
        {
            cashBackAccount.setId(value);
        }
        public JavaString getCashBackAccountName()
        {
            return cashBackAccount.getName();
        }
        public void setCashBackAccountName(JavaString value)
        {
            cashBackAccount.setName(value);
        }
        public int getCashBackAmount()
        {
            return cashBackAmount.getValue();
        }
        public void setCashBackAmount(int value)
        {
            cashBackAmount.setValue(value);
        }
        /// <summary>
        /// This holds its initial value until a response with CashBackInfoRet has been read.
        /// </summary>
        public JavaString getCashBackId()
        {
            return cashBack.lineId.getValue();
        }
        public JavaString getCashBackMemo()
        {
            return cashBackMemo.getValue();
        }
        public void setCashBackMemo(JavaString value)
        {
            cashBackMemo.setValue(value);
        }
        /// <summary>
        /// Line values are addressed by path, so "AccountRef/ListID" is the ListID element inside
        /// the line's AccountRef.
        /// </summary>
        public JavaString getLineAccountId(int index)
        {
            return lines.get(index, "AccountRef/ListID");
        }
        public void setLineAccountId(int index, JavaString value)
        {
            lines.set(index, "AccountRef/ListID", value);
        }
        public JavaString getLineAccountName(int index)
        {
            return lines.get(index, "AccountRef/FullName");
        }
        public void setLineAccountName(int index, JavaString value)
        {
            lines.set(index, "AccountRef/FullName", value);
        }
        public int getLineAmount(int index)
        {
            return lines.number(index, "Amount");
        }
        public void setLineAmount(int index, int value)
        {
            lines.number(index, "Amount", value, true);
        }
        public JavaString getLineCheckNumber(int index)
        {
            return lines.get(index, "CheckNumber");
        }
        public void setLineCheckNumber(int index, JavaString value)
        {
            lines.set(index, "CheckNumber", value);
        }
        public JavaString getLineClassId(int index)
        {
            return lines.get(index, "ClassRef/ListID");
        }
        public void setLineClassId(int index, JavaString value)
        {
            lines.set(index, "ClassRef/ListID", value);
        }
        public JavaString getLineClassName(int index)
        {
            return lines.get(index, "ClassRef/FullName");
        }
        public void setLineClassName(int index, JavaString value)
        {
            lines.set(index, "ClassRef/FullName", value);
        }
        public int getLineCount()
        {
            return lines.count();
        }
        public void setLineCount(int value)
        {
            lines.count(value);
        }
        public JavaString getLineEntityId(int index)
        {
            return lines.get(index, "EntityRef/ListID");
        }
        public void setLineEntityId(int index, JavaString value)
        {
            lines.set(index, "EntityRef/ListID", value);
        }
        public JavaString getLineEntityName(int index)
        {
            return lines.get(index, "EntityRef/FullName");
        }
        public void setLineEntityName(int index, JavaString value)
        {
            lines.set(index, "EntityRef/FullName", value);
        }
        /// <summary>
        /// TxnLineID has no setter here.
        /// </summary>
        public JavaString getLineId(int index)
        {
            return lines.get(index, "TxnLineID");
        }
        public JavaString getLineMemo(int index)
        {
            return lines.get(index, "Memo");
        }
        public void setLineMemo(int index, JavaString value)
        {
            lines.set(index, "Memo", value);
        }
        /// <summary>
        /// This writes only PaymentTxnID, which getLinePaymentId then prefers over TxnID.
        /// </summary>
        public void setLinePaymentId(int index, JavaString value)
        {
            lines.set(index, "PaymentTxnID", value);
        }
        public JavaString getLinePaymentMethodId(int index)
        {
            return lines.get(index, "PaymentMethodRef/ListID");
        }
        public void setLinePaymentMethodId(int index, JavaString value)
        {
            lines.set(index, "PaymentMethodRef/ListID", value);
        }
        public JavaString getLinePaymentMethodName(int index)
        {
            return lines.get(index, "PaymentMethodRef/FullName");
        }
        public void setLinePaymentMethodName(int index, JavaString value)
        {
            lines.set(index, "PaymentMethodRef/FullName", value);
        }
        public JavaString getDepositToId()
        {
            return depositTo.getId();
        }
        public void setDepositToId(JavaString value)
        {
            depositTo.setId(value);
        }
        public JavaString getDepositToName()
        {
            return depositTo.getName();
        }
        public void setDepositToName(JavaString value)
        {
            depositTo.setName(value);
        }
        public JavaString getMemo()
        {
            return memo.getValue();
        }
        public void setMemo(JavaString value)
        {
            memo.setValue(value);
        }
        public JavaString getId()
        {
            return id.getValue();
        }
        public int getTotal()
        {
            return total.getValue();
        }
        public JavaString getDate()
        {
            return date.getValue();
        }
        public void setDate(JavaString value)
        {
            date.setValue(value);
        }
    }
}
