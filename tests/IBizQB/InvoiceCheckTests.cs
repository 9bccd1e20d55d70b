using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using nsoftware.core;
using nsoftware.IBizQB;
using QBServer;
using Xunit;

namespace Tests.IBizQB
{
    // Invoice and Check begin behind the licence check as Customer does: made without their
    // constructor, given their core and the line indexers that the constructor makes over it.
    public class InvoiceCheckTests : IDisposable
    {
        readonly QBStandIn server = new QBStandIn(0);

        public InvoiceCheckTests() { server.Start(); }
        public void Dispose() { server.Dispose(); }

        Invoice NewInvoice()
        {
            var i = (Invoice)FormatterServices.GetUninitializedObject(typeof(Invoice));
            i.obj = new InvoiceRecord(i, i);
            EmployeeDepositTests.Wire(i, i.obj);
            i.QBConnectionString = "URL=" + server.Url;
            return i;
        }

        Check NewCheck()
        {
            var c = (Check)FormatterServices.GetUninitializedObject(typeof(Check));
            c.obj = new CheckRecord(c, c);
            EmployeeDepositTests.Wire(c, c.obj);
            c.QBConnectionString = "URL=" + server.Url;
            return c;
        }

        static int[] Column(int count, Func<int, int> read) { return Enumerable.Range(0, count).Select(read).ToArray(); }
        static string[] Column(int count, Func<int, string> read) { return Enumerable.Range(0, count).Select(read).ToArray(); }

        [Fact]
        public void InvoiceIsAddedReadUpdatedCancelledAndDeleted()
        {
            Invoice inv = NewInvoice();
            inv.CustomerName = "Jane's Shop";
            inv.RefNumber = "INV-1";
            inv.TransactionDate = "2026-12-01";
            inv.Memo = "December";
            inv.ItemCount = 3;
            inv.ItemName[0] = "Widget";
            inv.ItemQuantity[0] = 2;
            inv.ItemRate[0] = 5;
            inv.ItemName[1] = "Gadget";
            inv.ItemAmount[1] = 30;
            inv.ItemDescription[1] = "Blue gadget";
            inv.ItemClassName[1] = "Retail";
            inv.ItemId[2] = "80000003-1";
            inv.ItemQuantity[2] = 4;
            inv.ItemRate[2] = 25;
            inv.ItemServiceDate[2] = "2026-12-02";
            inv.ItemTaxCodeName[2] = "Non";
            inv.Add();
            Assert.NotEqual("", inv.RefId);

            Invoice got = NewInvoice();
            got.Get(inv.RefId);
            Assert.Equal("Jane's Shop", got.CustomerName);
            Assert.Equal("INV-1", got.RefNumber);
            Assert.Equal("2026-12-01", got.TransactionDate);
            Assert.Equal(3, got.ItemCount);
            Assert.Equal(new[] { "Widget", "Gadget", "" }, Column(3, i => got.ItemName[i]));
            Assert.Equal(new[] { 10, 30, 100 }, Column(3, i => got.ItemAmount[i]));
            Assert.Equal(new[] { 2, 0, 4 }, Column(3, i => got.ItemQuantity[i]));
            Assert.Equal(new[] { 5, 0, 25 }, Column(3, i => got.ItemRate[i]));
            Assert.Equal("Blue gadget", got.ItemDescription[1]);
            Assert.Equal("Retail", got.ItemClassName[1]);
            Assert.Equal("80000003-1", got.ItemId[2]);
            Assert.Equal("2026-12-02", got.ItemServiceDate[2]);
            Assert.Equal("Non", got.ItemTaxCodeName[2]);
            Assert.Equal(140, got.Subtotal);
            Assert.Equal(140, got.BalanceRemaining);
            Assert.Equal(0, got.SalesTaxTotal);
            Assert.Equal(0, got.AppliedAmount);
            Assert.False(got.IsPaid);

            got.Memo = "Updated";
            got.ItemCount = 4;
            got.ItemName[3] = "Extra";
            got.ItemAmount[3] = 7;
            got.Update();
            Invoice again = NewInvoice();
            again.Get(inv.RefId);
            Assert.Equal("Updated", again.Memo);
            Assert.Equal(new[] { "Widget", "Gadget", "", "Extra" }, Column(4, i => again.ItemName[i]));
            Assert.Equal(147, again.Subtotal);

            again.Cancel();
            Invoice voided = NewInvoice();
            voided.Get(inv.RefId);
            Assert.Equal("VOID: Updated", voided.Memo);
            Assert.Equal(0, voided.Subtotal);
            Assert.Equal(new[] { 0, 0, 0, 0 }, Column(4, i => voided.ItemAmount[i]));
            voided.Delete();
            Assert.Equal(1, Assert.Throws<IBizQBInvoiceException>(() => NewInvoice().Get(inv.RefId)).Code);
        }

        [Fact]
        public void LinkedTransactionsAreReadOnlyWhenAskedFor()
        {
            server.Put("Invoice", XElement.Parse("<InvoiceRet><TxnID>T-9</TxnID><CustomerRef><FullName>Ann</FullName></CustomerRef>"
                + "<LinkedTxn><TxnID>P-1</TxnID><TxnType>ReceivePayment</TxnType><TxnDate>2026-12-10</TxnDate><RefNumber>PAY1</RefNumber><LinkType>AMTTYPE</LinkType><Amount>-40.00</Amount></LinkedTxn>"
                + "<LinkedTxn><TxnID>C-2</TxnID><TxnType>CreditMemo</TxnType></LinkedTxn></InvoiceRet>"));
            Invoice inv = NewInvoice();
            inv.Get("T-9");
            Assert.Equal(0, inv.LinkedTxnCount);
            inv.IncludeLinkedTxns = true;
            inv.Get("T-9");
            Assert.Equal(2, inv.LinkedTxnCount);
            Assert.Equal(new[] { "P-1", "C-2" }, Column(2, i => inv.LinkedTxnId[i]));
            Assert.Equal(new[] { "ReceivePayment", "CreditMemo" }, Column(2, i => inv.LinkedTxnType[i]));
            Assert.Equal("2026-12-10", inv.LinkedTxnDate[0]);
            Assert.Equal("PAY1", inv.LinkedTxnRefNumber[0]);
            Assert.Equal("AMTTYPE", inv.LinkedTxnLinkType[0]);
            Assert.Equal("-40.00", inv.LinkedTxnAmount[0]);
            Assert.Equal("", inv.LinkedTxnAmount[1]);
        }

        [Fact]
        public void CheckIsAddedReadCancelledAndDeleted()
        {
            Check chk = NewCheck();
            chk.AccountName = "Checking";
            chk.PayeeName = "Office Supply Co";
            chk.RefNumber = "1001";
            chk.TransactionDate = "2026-12-03";
            chk.Memo = "Supplies";
            chk.Address = "Office Supply Co\r\n5 Side St";
            chk.IsToBePrinted = true;
            chk.ItemCount = 2;
            chk.ItemName[0] = "Paper";
            chk.ItemQuantity[0] = 10;
            chk.ItemCost[0] = 3;
            chk.ItemAmount[0] = 30;
            chk.ItemId[1] = "80000011-1";
            chk.ItemAmount[1] = 45;
            chk.ItemCustomerName[1] = "Jane's Shop";
            chk.ItemBillableStatus[1] = "Billable";
            chk.ExpenseCount = 2;
            chk.ExpenseAccountName[0] = "Rent";
            chk.ExpenseAmount[0] = 500;
            chk.ExpenseMemo[0] = "December rent";
            chk.ExpenseAccountId[1] = "80000005-1";
            chk.ExpenseAmount[1] = 25;
            chk.ExpenseClassName[1] = "Admin";
            chk.ExpenseCustomerId[1] = "80000001-1";
            chk.Add();

            Check got = NewCheck();
            got.Get(chk.RefId);
            Assert.Equal("Checking", got.AccountName);
            Assert.Equal("Office Supply Co", got.PayeeName);
            Assert.Equal("1001", got.RefNumber);
            Assert.Equal("2026-12-03", got.TransactionDate);
            Assert.Equal("Office Supply Co\r\n5 Side St", got.Address);
            Assert.True(got.IsToBePrinted);
            Assert.Equal(600, got.Amount);
            Assert.Equal(2, got.ItemCount);
            Assert.Equal(new[] { "Paper", "" }, Column(2, i => got.ItemName[i]));
            Assert.Equal(new[] { 30, 45 }, Column(2, i => got.ItemAmount[i]));
            Assert.Equal(10, got.ItemQuantity[0]);
            Assert.Equal(3, got.ItemCost[0]);
            Assert.Equal("80000011-1", got.ItemId[1]);
            Assert.Equal("Jane's Shop", got.ItemCustomerName[1]);
            Assert.Equal("Billable", got.ItemBillableStatus[1]);
            Assert.Equal(2, got.ExpenseCount);
            Assert.Equal(new[] { "Rent", "" }, Column(2, i => got.ExpenseAccountName[i]));
            Assert.Equal(new[] { "", "80000005-1" }, Column(2, i => got.ExpenseAccountId[i]));
            Assert.Equal(new[] { 500, 25 }, Column(2, i => got.ExpenseAmount[i]));
            Assert.Equal("December rent", got.ExpenseMemo[0]);
            Assert.Equal("Admin", got.ExpenseClassName[1]);
            Assert.Equal("80000001-1", got.ExpenseCustomerId[1]);

            got.Cancel();
            Check voided = NewCheck();
            voided.Get(chk.RefId);
            Assert.Equal("VOID: Supplies", voided.Memo);
            Assert.Equal(0, voided.Amount);
            Assert.Equal(new[] { 0, 0 }, Column(2, i => voided.ExpenseAmount[i]));
            voided.Delete();
            Assert.Equal(1, Assert.Throws<IBizQBCreditmemoException>(() => NewCheck().Get(chk.RefId)).Code);
        }

        [Fact]
        public void EventsThroughInvokeThroughReachTheirHandlersOnTheControlsThread()
        {
            // The control lives on the test thread, which pumps its messages while a worker uses the components.
            var control = new Control();
            _ = control.Handle;
            Thread ui = Thread.CurrentThread;
            var threads = new List<string>();
            Exception failure = null;
            var worker = new Thread(() =>
            {
                try
                {
                    Invoice inv = NewInvoice();
                    inv.InvokeThrough = control;
                    inv.OnStatus += (s, e) => threads.Add("status " + (Thread.CurrentThread == ui));
                    inv.OnWarning += (s, e) => threads.Add("warning " + e.Code + " " + (Thread.CurrentThread == ui));
                    inv.OnError += (s, e) => threads.Add("invoice " + e.ErrorCode + " " + (Thread.CurrentThread == ui));
                    inv.CustomerName = "Ann";
                    inv.Add();
                    inv.QBResponseAggregate = "<InvoiceModRs statusCode=\"530\" statusSeverity=\"Warn\" statusMessage=\"Check\"/>";
                    Assert.Equal(1, Assert.Throws<IBizQBInvoiceException>(() => inv.Get("missing")).Code);
                    Check chk = NewCheck();
                    chk.InvokeThrough = control;
                    chk.OnError += (s, e) => threads.Add("error " + e.ErrorCode + " " + (Thread.CurrentThread == ui));
                    chk.OnStatus += (s, e) => threads.Add("check status " + (Thread.CurrentThread == ui));
                    chk.OnWarning += (s, e) => threads.Add("check warning " + (Thread.CurrentThread == ui));
                    Assert.Equal(1, Assert.Throws<IBizQBCreditmemoException>(() => chk.Get("missing")).Code);
                    chk.QBResponseAggregate = "<CheckModRs statusCode=\"530\" statusSeverity=\"Warn\" statusMessage=\"Check\"/>";
                    var dep = (Deposit)FormatterServices.GetUninitializedObject(typeof(Deposit));
                    dep.obj = new DepositRecord(dep, dep);
                    EmployeeDepositTests.Wire(dep, dep.obj);
                    dep.QBConnectionString = "URL=" + server.Url;
                    dep.InvokeThrough = control;
                    dep.OnError += (s, e) => threads.Add("deposit " + e.ErrorCode + " " + (Thread.CurrentThread == ui));
                    dep.OnStatus += (s, e) => threads.Add("deposit status " + (Thread.CurrentThread == ui));
                    dep.OnWarning += (s, e) => threads.Add("deposit warning " + (Thread.CurrentThread == ui));
                    Assert.Equal(1, Assert.Throws<IBizQBDepositException>(() => dep.Get("missing")).Code);
                    dep.QBResponseAggregate = "<DepositModRs statusCode=\"530\" statusSeverity=\"Warn\" statusMessage=\"Check\"/>";
                }
                catch (Exception ex) { failure = ex; }
            });
            worker.Start();
            while (worker.IsAlive) { Application.DoEvents(); Thread.Sleep(1); }
            control.Dispose();
            Assert.Null(failure);
            Assert.Equal(new[] { "status True", "status True", "warning 530 True", "status True", "status True", "invoice 1 True", "check status True", "check status True", "error 1 True", "check warning True",
                "deposit status True", "deposit status True", "deposit 1 True", "deposit warning True" }, threads);
        }

        [Fact]
        public void LinesAreWrittenInQbXmlOrderAndItemGroupsAsGroupLines()
        {
            Invoice inv = NewInvoice();
            inv.CustomerName = "Ann";
            inv.ItemCount = 2;
            inv.ItemAmount[0] = 10;
            inv.ItemClassName[0] = "Retail";
            inv.ItemName[0] = "Widget";
            inv.ItemId[0] = "I-1";
            inv.ItemQuantity[0] = 2;
            inv.ItemGroupName[1] = "Kit";
            inv.ItemDescription[1] = "not part of a group line";
            inv.ItemQuantity[1] = 1;
            Assert.Equal("<InvoiceAddRq><InvoiceAdd><CustomerRef><FullName>Ann</FullName></CustomerRef><InvoiceLineAdd><ItemRef><ListID>I-1</ListID><FullName>Widget</FullName></ItemRef>"
                + "<Quantity>2</Quantity><ClassRef><FullName>Retail</FullName></ClassRef><Amount>10.00</Amount></InvoiceLineAdd>"
                + "<InvoiceLineGroupAdd><ItemGroupRef><FullName>Kit</FullName></ItemGroupRef><Quantity>1</Quantity></InvoiceLineGroupAdd></InvoiceAdd></InvoiceAddRq>", inv.QBAddRequestAggregate);

            inv.QBResponseAggregate = "<InvoiceRet><TxnID>T1</TxnID><EditSequence>3</EditSequence><InvoiceLineRet><TxnLineID>L1</TxnLineID><ItemRef><FullName>Widget</FullName></ItemRef><Amount>12.50</Amount></InvoiceLineRet>"
                + "<InvoiceLineGroupRet><TxnLineID>L2</TxnLineID><ItemGroupRef><FullName>Kit</FullName></ItemGroupRef><TotalAmount>9.00</TotalAmount><InvoiceLineRet><TxnLineID>L3</TxnLineID></InvoiceLineRet></InvoiceLineGroupRet></InvoiceRet>";
            Assert.Equal(13, inv.ItemAmount[0]);
            Assert.Equal(new[] { "Widget", "" }, Column(2, i => inv.ItemName[i]));
            Assert.Equal("Kit", inv.ItemGroupName[1]);
            inv.ItemCount = 3;
            Assert.Equal("<InvoiceModRq><InvoiceMod><TxnID>T1</TxnID><EditSequence>3</EditSequence><InvoiceLineMod><TxnLineID>L1</TxnLineID><ItemRef><FullName>Widget</FullName></ItemRef><Amount>12.50</Amount></InvoiceLineMod>"
                + "<InvoiceLineGroupMod><TxnLineID>L2</TxnLineID><ItemGroupRef><FullName>Kit</FullName></ItemGroupRef></InvoiceLineGroupMod><InvoiceLineMod><TxnLineID>-1</TxnLineID></InvoiceLineMod></InvoiceMod></InvoiceModRq>", inv.QBUpdateRequestAggregate);

            Check chk = NewCheck();
            chk.ItemCount = 1;
            chk.ItemBillableStatus[0] = "NotBillable";
            chk.ItemCost[0] = 4;
            chk.ItemName[0] = "Paper";
            chk.ExpenseCount = 1;
            chk.ExpenseMemo[0] = "m";
            chk.ExpenseAmount[0] = 5;
            chk.ExpenseAccountName[0] = "Rent";
            Assert.Equal("<CheckAddRq><CheckAdd><AccountRef></AccountRef><ExpenseLineAdd><AccountRef><FullName>Rent</FullName></AccountRef><Amount>5.00</Amount><Memo>m</Memo></ExpenseLineAdd>"
                + "<ItemLineAdd><ItemRef><FullName>Paper</FullName></ItemRef><Cost>4.00</Cost><BillableStatus>NotBillable</BillableStatus></ItemLineAdd></CheckAdd></CheckAddRq>", chk.QBAddRequestAggregate);
        }
    }
}
