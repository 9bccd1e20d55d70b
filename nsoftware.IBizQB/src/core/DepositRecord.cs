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
        private static readonly string[] lineOrder = { "TxnLineID", "TxnType", "TxnID", "PaymentTxnID", "EntityRef", "AccountRef", "Memo", "CheckNumber", "PaymentMethodRef", "ClassRef", "ListID", "FullName", "Amount" };
        /// <summary>
        /// The cash back aggregate: CashBackInfoAdd in a request, CashBackInfoRet (with its
        /// TxnLineID) in a response.
        /// </summary>
        private class CashBack : FieldGroup
        {
            internal TextField lineId;
            internal CashBack(DepositRecord owner, params Field[] members) : base(owner, JavaString.of("CashBackInfo"), 1, 1, 2, members)
            {
                lineId = new TextField(owner, JavaString.of(""), JavaString.of("CashBackId"), JavaString.of("TxnLineID"), 2, 2, 2);
            }
            internal override void read(XElement ret)
            {
                elementName = JavaString.of("CashBackInfoRet");
                base.read(ret);
                XElement element = find(ret, elementName);
                if (element != null)
                {
                    lineId.read(element);
                }
            }
            internal override JavaString toXml()
            {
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
            cashBackAccount = new RefField(this, JavaString.of(""), JavaString.of("CashBackAccount"), JavaString.of("AccountRef"), 1, 1, 2);
            cashBackMemo = new TextField(this, JavaString.of(""), JavaString.of("CashBackMemo"), JavaString.of("Memo"), 1, 1, 2, 4095);
            cashBackAmount = new NumberField(this, 0, JavaString.of("CashBackAmount"), JavaString.of("Amount"), 1, 1, 2);
            cashBack = new CashBack(this, cashBackAccount, cashBackMemo, cashBackAmount);
            lines = new RowList(this, JavaString.of("DepositLines"), JavaString.of("DepositLine"), 1, 1, 2, true, lineOrder);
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
        public void ao()
        {
            voidTxn();
        }
        /// <summary>
        /// The payment a line takes from undeposited funds: PaymentTxnID as sent, TxnID as the
        /// accounting program answers it.
        /// </summary>
        public JavaString e(int index)
        {
            JavaString payment = lines.get(index, "PaymentTxnID");
            return payment.length() > 0 ? payment : lines.get(index, "TxnID");
        }
        public JavaString f()
        {
            return cashBackAccount.getId();
        }
        public void g(JavaString value)
        {
            cashBackAccount.setId(value);
        }
        public JavaString k()
        {
            return cashBackAccount.getName();
        }
        public void d(JavaString value)
        {
            cashBackAccount.setName(value);
        }
        public int h()
        {
            return cashBackAmount.getValue();
        }
        public void i(int value)
        {
            cashBackAmount.setValue(value);
        }
        public JavaString j()
        {
            return cashBack.lineId.getValue();
        }
        public JavaString l()
        {
            return cashBackMemo.getValue();
        }
        public void f(JavaString value)
        {
            cashBackMemo.setValue(value);
        }
        public JavaString k(int index)
        {
            return lines.get(index, "AccountRef/ListID");
        }
        public void i(int index, JavaString value)
        {
            lines.set(index, "AccountRef/ListID", value);
        }
        public JavaString m(int index)
        {
            return lines.get(index, "AccountRef/FullName");
        }
        public void b(int index, JavaString value)
        {
            lines.set(index, "AccountRef/FullName", value);
        }
        public int o(int index)
        {
            return lines.number(index, "Amount");
        }
        public void a(int index, int value)
        {
            lines.number(index, "Amount", value, true);
        }
        public JavaString c(int index)
        {
            return lines.get(index, "CheckNumber");
        }
        public void g(int index, JavaString value)
        {
            lines.set(index, "CheckNumber", value);
        }
        public JavaString a(int index)
        {
            return lines.get(index, "ClassRef/ListID");
        }
        public void k(int index, JavaString value)
        {
            lines.set(index, "ClassRef/ListID", value);
        }
        public JavaString n(int index)
        {
            return lines.get(index, "ClassRef/FullName");
        }
        public void d(int index, JavaString value)
        {
            lines.set(index, "ClassRef/FullName", value);
        }
        public int i()
        {
            return lines.count();
        }
        public void j(int value)
        {
            lines.count(value);
        }
        public JavaString f(int index)
        {
            return lines.get(index, "EntityRef/ListID");
        }
        public void c(int index, JavaString value)
        {
            lines.set(index, "EntityRef/ListID", value);
        }
        public JavaString h(int index)
        {
            return lines.get(index, "EntityRef/FullName");
        }
        public void h(int index, JavaString value)
        {
            lines.set(index, "EntityRef/FullName", value);
        }
        public JavaString g(int index)
        {
            return lines.get(index, "TxnLineID");
        }
        public JavaString l(int index)
        {
            return lines.get(index, "Memo");
        }
        public void j(int index, JavaString value)
        {
            lines.set(index, "Memo", value);
        }
        public void e(int index, JavaString value)
        {
            lines.set(index, "PaymentTxnID", value);
        }
        public JavaString d(int index)
        {
            return lines.get(index, "PaymentMethodRef/ListID");
        }
        public void f(int index, JavaString value)
        {
            lines.set(index, "PaymentMethodRef/ListID", value);
        }
        public JavaString b(int index)
        {
            return lines.get(index, "PaymentMethodRef/FullName");
        }
        public void a(int index, JavaString value)
        {
            lines.set(index, "PaymentMethodRef/FullName", value);
        }
        public JavaString c()
        {
            return depositTo.getId();
        }
        public void a(JavaString value)
        {
            depositTo.setId(value);
        }
        public JavaString g()
        {
            return depositTo.getName();
        }
        public void i(JavaString value)
        {
            depositTo.setName(value);
        }
        public JavaString e()
        {
            return memo.getValue();
        }
        public void e(JavaString value)
        {
            memo.setValue(value);
        }
        public JavaString m()
        {
            return id.getValue();
        }
        public int b()
        {
            return total.getValue();
        }
        public JavaString d()
        {
            return date.getValue();
        }
        public void h(JavaString value)
        {
            date.setValue(value);
        }
    }
}
