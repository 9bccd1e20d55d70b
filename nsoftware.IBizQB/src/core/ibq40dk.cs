using System;
using System.Xml.Linq;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// The Deposit record (Deposit.cs knows it under the name ibq40n): a transaction whose table
    /// follows the qbXML order of DepositAdd, with its cash back and its deposit lines. A line is
    /// either a payment taken from undeposited funds (PaymentTxnID) or money from an entity
    /// into an account.
    /// </summary>
    internal class ibq40dk : ibq40ew
    {
        private static readonly string[] lineOrder = { "TxnLineID", "TxnType", "TxnID", "PaymentTxnID", "EntityRef", "AccountRef", "Memo", "CheckNumber", "PaymentMethodRef", "ClassRef", "ListID", "FullName", "Amount" };
        /// <summary>
        /// The cash back aggregate: CashBackInfoAdd in a request, CashBackInfoRet (with its
        /// TxnLineID) in a response.
        /// </summary>
        private class CashBack : FieldGroup
        {
            internal ibq40a8 lineId;
            internal CashBack(ibq40dk owner, params ibq40w[] members) : base(owner, ibq40n.a("CashBackInfo"), 1, 1, 2, members)
            {
                lineId = new ibq40a8(owner, ibq40n.a(""), ibq40n.a("CashBackId"), ibq40n.a("TxnLineID"), 2, 2, 2);
            }
            internal override void read(XElement ret)
            {
                elementName = ibq40n.a("CashBackInfoRet");
                base.read(ret);
                XElement element = find(ret, elementName);
                if (element != null)
                {
                    lineId.read(element);
                }
            }
            internal override ibq40n cb()
            {
                int action = record().action;
                elementName = ibq40n.a("CashBackInfo" + (action == 0 ? "Add" : action == 1 ? "Mod" : "Ret"));
                return base.cb();
            }
        }
        internal ibq40a8 id;
        internal ibq40a8 created;
        internal ibq40a8 modified;
        internal ibq40a8 editSequence;
        internal ibq40cq txnNumber;
        internal ibq40b6 date;
        internal ibq40ae depositTo;
        internal ibq40a8 memo;
        internal ibq40cq total;
        private CashBack cashBack;
        internal ibq40ae cashBackAccount;
        internal ibq40a8 cashBackMemo;
        internal ibq40cq cashBackAmount;
        internal ibq40ct lines;
        internal override ibq40n c2()
        {
            return ibq40n.a("Deposit");
        }
        protected internal override void c7()
        {
            id = new ibq40a8(this, ibq40n.a(""), ibq40n.a("Id"), ibq40n.a("TxnID"), 2, 0, 2);
            created = new ibq40a8(this, ibq40n.a(""), ibq40n.a("TimeCreated"), ibq40n.a("TimeCreated"), 2, 2, 0);
            modified = new ibq40a8(this, ibq40n.a(""), ibq40n.a("TimeModified"), ibq40n.a("TimeModified"), 2, 2, 0);
            editSequence = new ibq40a8(this, ibq40n.a(""), ibq40n.a("EditSequence"), ibq40n.a("EditSequence"), 2, 0, 2, 16);
            txnNumber = new ibq40cq(this, 0, ibq40n.a("TxnNumber"), ibq40n.a("TxnNumber"), 2, 2, 2, false);
            date = new ibq40b6(this, ibq40n.a(""), ibq40n.a("TransactionDate"), ibq40n.a("TxnDate"), 1, 1, 2);
            depositTo = new ibq40ae(this, ibq40n.a(""), ibq40n.a("DepositToAccount"), ibq40n.a("DepositToAccountRef"), 0, 1, 2);
            memo = new ibq40a8(this, ibq40n.a(""), ibq40n.a("Memo"), ibq40n.a("Memo"), 1, 1, 2, 4095);
            total = new ibq40cq(this, 0, ibq40n.a("TotalDeposit"), ibq40n.a("DepositTotal"), 2, 2, 2);
            cashBackAccount = new ibq40ae(this, ibq40n.a(""), ibq40n.a("CashBackAccount"), ibq40n.a("AccountRef"), 1, 1, 2);
            cashBackMemo = new ibq40a8(this, ibq40n.a(""), ibq40n.a("CashBackMemo"), ibq40n.a("Memo"), 1, 1, 2, 4095);
            cashBackAmount = new ibq40cq(this, 0, ibq40n.a("CashBackAmount"), ibq40n.a("Amount"), 1, 1, 2);
            cashBack = new CashBack(this, cashBackAccount, cashBackMemo, cashBackAmount);
            lines = new ibq40ct(this, ibq40n.a("DepositLines"), ibq40n.a("DepositLine"), 1, 1, 2, true, lineOrder);
            base.l = 11;
            base.k = new ibq40w[] { id, created, modified, editSequence, txnNumber, date, depositTo, memo, total, cashBack, lines };
        }
        public ibq40dk(Object owner, Object context) : base(context)
        {
            if (owner is ibq40ea)
            {
                ku = owner;
            }
            c7();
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
        public ibq40n e(int index)
        {
            ibq40n payment = lines.get(index, "PaymentTxnID");
            return payment.b() > 0 ? payment : lines.get(index, "TxnID");
        }
        public ibq40n f()
        {
            return cashBackAccount.b();
        }
        public void g(ibq40n value)
        {
            cashBackAccount.b(value);
        }
        public ibq40n k()
        {
            return cashBackAccount.a();
        }
        public void d(ibq40n value)
        {
            cashBackAccount.a(value);
        }
        public int h()
        {
            return cashBackAmount.a();
        }
        public void i(int value)
        {
            cashBackAmount.a(value);
        }
        public ibq40n j()
        {
            return cashBack.lineId.a();
        }
        public ibq40n l()
        {
            return cashBackMemo.a();
        }
        public void f(ibq40n value)
        {
            cashBackMemo.b(value);
        }
        public ibq40n k(int index)
        {
            return lines.get(index, "AccountRef/ListID");
        }
        public void i(int index, ibq40n value)
        {
            lines.set(index, "AccountRef/ListID", value);
        }
        public ibq40n m(int index)
        {
            return lines.get(index, "AccountRef/FullName");
        }
        public void b(int index, ibq40n value)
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
        public ibq40n c(int index)
        {
            return lines.get(index, "CheckNumber");
        }
        public void g(int index, ibq40n value)
        {
            lines.set(index, "CheckNumber", value);
        }
        public ibq40n a(int index)
        {
            return lines.get(index, "ClassRef/ListID");
        }
        public void k(int index, ibq40n value)
        {
            lines.set(index, "ClassRef/ListID", value);
        }
        public ibq40n n(int index)
        {
            return lines.get(index, "ClassRef/FullName");
        }
        public void d(int index, ibq40n value)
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
        public ibq40n f(int index)
        {
            return lines.get(index, "EntityRef/ListID");
        }
        public void c(int index, ibq40n value)
        {
            lines.set(index, "EntityRef/ListID", value);
        }
        public ibq40n h(int index)
        {
            return lines.get(index, "EntityRef/FullName");
        }
        public void h(int index, ibq40n value)
        {
            lines.set(index, "EntityRef/FullName", value);
        }
        public ibq40n g(int index)
        {
            return lines.get(index, "TxnLineID");
        }
        public ibq40n l(int index)
        {
            return lines.get(index, "Memo");
        }
        public void j(int index, ibq40n value)
        {
            lines.set(index, "Memo", value);
        }
        public void e(int index, ibq40n value)
        {
            lines.set(index, "PaymentTxnID", value);
        }
        public ibq40n d(int index)
        {
            return lines.get(index, "PaymentMethodRef/ListID");
        }
        public void f(int index, ibq40n value)
        {
            lines.set(index, "PaymentMethodRef/ListID", value);
        }
        public ibq40n b(int index)
        {
            return lines.get(index, "PaymentMethodRef/FullName");
        }
        public void a(int index, ibq40n value)
        {
            lines.set(index, "PaymentMethodRef/FullName", value);
        }
        public ibq40n c()
        {
            return depositTo.b();
        }
        public void a(ibq40n value)
        {
            depositTo.b(value);
        }
        public ibq40n g()
        {
            return depositTo.a();
        }
        public void i(ibq40n value)
        {
            depositTo.a(value);
        }
        public ibq40n e()
        {
            return memo.a();
        }
        public void e(ibq40n value)
        {
            memo.b(value);
        }
        public ibq40n m()
        {
            return id.a();
        }
        public int b()
        {
            return total.a();
        }
        public ibq40n d()
        {
            return date.a();
        }
        public void h(ibq40n value)
        {
            date.b(value);
        }
    }
}
