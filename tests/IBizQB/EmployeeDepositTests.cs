using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using nsoftware.core;
using nsoftware.IBizQB;
using QBServer;
using Xunit;

namespace Tests.IBizQB
{
    // Employee and Deposit begin behind the licence check as Customer does: made without their
    // constructor, given their core and the line indexers that the constructor makes over it.
    public class EmployeeDepositTests : IDisposable
    {
        readonly QBStandIn server = new QBStandIn(0);
        readonly List<string> log = new List<string>();

        public EmployeeDepositTests() { server.Start(); }
        public void Dispose() { server.Dispose(); }

        internal static void Wire(object component, object core)
        {
            foreach (PropertyInfo p in component.GetType().GetProperties().Where(p => p.PropertyType.Name.EndsWith("Indexer")))
                p.SetValue(component, Activator.CreateInstance(p.PropertyType, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { core }, null));
        }

        Employee NewEmployee()
        {
            var e = (Employee)FormatterServices.GetUninitializedObject(typeof(Employee));
            e.obj = new EmployeeRecord(e, e);
            Wire(e, e.obj);
            e.QBConnectionString = "URL=" + server.Url;
            e.OnStatus += (s, a) => log.Add("status " + a.Message);
            e.OnError += (s, a) => log.Add("error " + a.ErrorCode + " " + a.Description);
            return e;
        }

        Deposit NewDeposit()
        {
            var d = (Deposit)FormatterServices.GetUninitializedObject(typeof(Deposit));
            d.obj = new DepositRecord(d, d);
            Wire(d, d.obj);
            d.QBConnectionString = "URL=" + server.Url;
            d.OnStatus += (s, a) => log.Add("status " + a.Message);
            d.OnError += (s, a) => log.Add("error " + a.ErrorCode + " " + a.Description);
            return d;
        }

        Employee AddedEmployee()
        {
            Employee e = NewEmployee();
            e.EmployeeName = "Jane Q Public";
            e.SSN = "123-45-6789";
            e.Address = "1 Main St\r\nSpringfield";
            e.Phone = "555-0100";
            e.AltPhone = "555-0101";
            e.Email = "jane@example.com";
            e.AccountNumber = "A-7";
            e.HiredDate = "2020-01-15";
            e.ReleasedDate = "2026-06-30";
            e.EmployeeType = (EmployeeEmployeeTypes)1;
            e.Gender = (EmployeeGenders)1;
            e.PayPeriod = (EmployeePayPeriods)2;
            e.UseTimeDataToCreatePaychecks = (EmployeeUseTimeDataToCreatePaychecks)2;
            e.PayrollClassName = "Office";
            e.PayrollClassId = "80000002-1";
            e.VacationMaximumTime = "PT80H0M";
            e.SickAccrualStartDate = "2020-02-01";
            e.SickTimeAccrualPeriod = (EmployeeSickTimeAccrualPeriods)3;
            e.SickTimeAvailable = "PT8H0M";
            e.VacationTimeResetsEachYear = true;
            e.EarningsCount = 2;
            e.EarningsRate[0] = 52000;
            e.EarningsWageName[0] = "Salary";
            e.EarningsWageId[1] = "80000007-1";
            e.EarningsRatePercent[1] = 5;
            e.Add();
            return e;
        }

        Deposit AddedDeposit()
        {
            Deposit d = NewDeposit();
            d.DepositToAccountName = "Checking";
            d.TransactionDate = "2026-12-14";
            d.Memo = "Week 50";
            d.CashBackAccountName = "Petty Cash";
            d.CashBackAmount = 20;
            d.CashBackMemo = "Float";
            d.DepositLineCount = 3;
            d.DepositLineAmount[0] = 100;
            d.DepositLineEntityName[0] = "Jane's Shop";
            d.DepositLineAccountName[0] = "Sales";
            d.DepositLineCheckNumber[0] = "1001";
            d.DepositLinePaymentMethodName[0] = "Check";
            d.DepositLineAccountId[1] = "80000003-1";
            d.DepositLineClassName[1] = "East";
            d.DepositLineMemo[1] = "Rent";
            d.DepositLineAmount[1] = 250;
            d.DepositLineEntityId[2] = "80000005-1";
            d.DepositLineAccountName[2] = "Interest";
            d.DepositLineClassId[2] = "80000006-1";
            d.DepositLinePaymentMethodId[2] = "80000008-1";
            d.DepositLineAmount[2] = 5;
            d.Add();
            return d;
        }

        [Fact]
        public void EmployeeAddGetByIdAndByNameUpdateAndDelete()
        {
            Employee added = AddedEmployee();
            Assert.NotEqual("", added.RefId);
            Assert.Equal("Jane Q Public", added.EmployeeName);
            foreach (bool byName in new[] { false, true })
            {
                Employee e = NewEmployee();
                if (byName) e.GetByName("Jane Q Public"); else e.Get(added.RefId);
                Assert.Equal(added.RefId, e.RefId);
                Assert.Equal("Jane Q Public", e.EmployeeName);
                Assert.Equal("123-45-6789", e.SSN);
                Assert.Equal("1 Main St\r\nSpringfield", e.Address);
                Assert.Equal("555-0100", e.Phone);
                Assert.Equal("555-0101", e.AltPhone);
                Assert.Equal("jane@example.com", e.Email);
                Assert.Equal("A-7", e.AccountNumber);
                Assert.Equal("2020-01-15", e.HiredDate);
                Assert.Equal("2026-06-30", e.ReleasedDate);
                Assert.Equal(1, (int)e.EmployeeType);
                Assert.Equal(1, (int)e.Gender);
                Assert.Equal(2, (int)e.PayPeriod);
                Assert.Equal(2, (int)e.UseTimeDataToCreatePaychecks);
                Assert.Equal("Office", e.PayrollClassName);
                Assert.Equal("80000002-1", e.PayrollClassId);
                Assert.Equal("PT80H0M", e.VacationMaximumTime);
                Assert.Equal("2020-02-01", e.SickAccrualStartDate);
                Assert.Equal(3, (int)e.SickTimeAccrualPeriod);
                Assert.Equal("PT8H0M", e.SickTimeAvailable);
                Assert.True(e.VacationTimeResetsEachYear);
                Assert.False(e.SickTimeResetsEachYear);
                Assert.Equal(0, (int)e.VacationTimeAccrualPeriod);
                Assert.True(e.IsActive);
                Assert.Equal(2, e.EarningsCount);
                Assert.Equal("Salary", e.EarningsWageName[0]);
                Assert.Equal(52000, e.EarningsRate[0]);
                Assert.Equal("80000007-1", e.EarningsWageId[1]);
                Assert.Equal(5, e.EarningsRatePercent[1]);
                Assert.Equal(0, e.EarningsRate[1]);
            }

            Employee update = NewEmployee();
            update.Get(added.RefId);
            update.Phone = "555-0199";
            update.Notes = "Moved desk";
            update.EarningsRate[0] = 60000;
            update.Update();
            Employee check = NewEmployee();
            check.Get(added.RefId);
            Assert.Equal("555-0199", check.Phone);
            Assert.Equal("Moved desk", check.Notes);
            Assert.Equal("123-45-6789", check.SSN);
            Assert.Equal(2, check.EarningsCount);
            // Changing only the earnings keeps the rest of the payroll aggregate.
            Assert.Equal(60000, check.EarningsRate[0]);
            Assert.Equal(2, (int)check.PayPeriod);
            Assert.Equal("Office", check.PayrollClassName);
            Assert.Equal("PT8H0M", check.SickTimeAvailable);
            Assert.True(check.VacationTimeResetsEachYear);

            check.Delete();
            Assert.Equal(1, Assert.Throws<IBizQBEmployeeException>(() => NewEmployee().Get(added.RefId)).Code);
        }

        [Fact]
        public void AMalformedSsnIsRefusedBeforeAnyRequest()
        {
            Employee e = NewEmployee();
            Assert.Equal(102, Assert.Throws<IBizQBEmployeeException>(() => e.SSN = "12345").Code);
            Assert.Equal(102, Assert.Throws<IBizQBEmployeeException>(() => e.SSN = "123-456-789").Code);
            Assert.Equal("", e.SSN);
            e.SSN = " 12-3456789 ";
            Assert.Empty(log);
        }

        [Fact]
        public void DepositAddGetCancelAndDelete()
        {
            Deposit added = AddedDeposit();
            Assert.Equal(335, added.TotalDeposit);
            Deposit d = NewDeposit();
            d.Get(added.RefId);
            Assert.Equal("Checking", d.DepositToAccountName);
            Assert.Equal("2026-12-14", d.TransactionDate);
            Assert.Equal("Week 50", d.Memo);
            Assert.Equal("Petty Cash", d.CashBackAccountName);
            Assert.Equal(20, d.CashBackAmount);
            Assert.Equal("Float", d.CashBackMemo);
            Assert.NotEqual("", d.CashBackId);
            Assert.Equal(335, d.TotalDeposit);
            Assert.Equal(3, d.DepositLineCount);
            Assert.Equal(new[] { 100, 250, 5 }, Enumerable.Range(0, 3).Select(i => d.DepositLineAmount[i]));
            Assert.Equal(3, Enumerable.Range(0, 3).Select(i => d.DepositLineId[i]).Where(id => id != "").Distinct().Count());
            Assert.Equal("Jane's Shop", d.DepositLineEntityName[0]);
            Assert.Equal("Sales", d.DepositLineAccountName[0]);
            Assert.Equal("1001", d.DepositLineCheckNumber[0]);
            Assert.Equal("Check", d.DepositLinePaymentMethodName[0]);
            Assert.Equal("80000003-1", d.DepositLineAccountId[1]);
            Assert.Equal("East", d.DepositLineClassName[1]);
            Assert.Equal("Rent", d.DepositLineMemo[1]);
            Assert.Equal("80000005-1", d.DepositLineEntityId[2]);
            Assert.Equal("80000006-1", d.DepositLineClassId[2]);
            Assert.Equal("80000008-1", d.DepositLinePaymentMethodId[2]);
            Assert.Equal("", d.DepositLinePaymentId[2]);

            d.Cancel();
            Deposit voided = NewDeposit();
            voided.Get(added.RefId);
            Assert.Equal(0, voided.TotalDeposit);
            Assert.Equal("VOID: Week 50", voided.Memo);
            Assert.Equal(0, voided.DepositLineAmount[0]);

            voided.Delete();
            log.Clear();
            var e = Assert.Throws<IBizQBDepositException>(() => NewDeposit().Get(added.RefId));
            Assert.Equal(1, e.Code);
            Assert.Contains(log, l => l.StartsWith("error 1 A query request did not find"));
        }

        [Fact]
        public void LineIndexesOutsideTheCountAreErrors()
        {
            Deposit d = NewDeposit();
            d.DepositLineCount = 3;
            Assert.Equal(116, Assert.Throws<IBizQBDepositException>(() => d.DepositLineAmount[3]).Code);
            Assert.Equal(116, Assert.Throws<IBizQBDepositException>(() => d.DepositLineCount = -1).Code);
            Employee e = NewEmployee();
            Assert.Equal(116, Assert.Throws<IBizQBEmployeeException>(() => e.EarningsRate[0] = 1).Code);
            Assert.Equal(116, Assert.Throws<IBizQBEmployeeException>(() => e.Gender = (EmployeeGenders)2).Code);
        }

        [Fact]
        public void ShrinkingTheLineCountDropsTheLastLines()
        {
            Deposit d = NewDeposit();
            d.DepositLineCount = 2;
            d.DepositLineMemo[0] = "kept";
            d.DepositLineMemo[1] = "dropped";
            d.DepositLineCount = 1;
            d.DepositLineCount = 2;
            Assert.Equal("kept", d.DepositLineMemo[0]);
            Assert.Equal("", d.DepositLineMemo[1]);
        }

        [Fact]
        public void LinesAreWrittenInQbxmlOrderWhateverTheOrderOfSetting()
        {
            Deposit d = NewDeposit();
            d.DepositToAccountId = "80000001-1";
            d.DepositLineCount = 1;
            d.DepositLineAmount[0] = 12;
            d.DepositLineAccountName[0] = "Sales";
            d.DepositLineAccountId[0] = "80000002-1";
            d.DepositLineEntityName[0] = "Ann";
            d.CashBackAmount = 2;
            Assert.Equal("<DepositAddRq><DepositAdd><DepositToAccountRef><ListID>80000001-1</ListID></DepositToAccountRef><CashBackInfoAdd><Amount>2.00</Amount></CashBackInfoAdd>"
                + "<DepositLineAdd><EntityRef><FullName>Ann</FullName></EntityRef><AccountRef><ListID>80000002-1</ListID><FullName>Sales</FullName></AccountRef>"
                + "<Amount>12.00</Amount></DepositLineAdd></DepositAdd></DepositAddRq>", d.QBAddRequestAggregate);

            Employee e = NewEmployee();
            e.EmployeeName = "Ann Lee";
            e.SickTimeUsed = "PT1H";
            e.EarningsCount = 1;
            e.EarningsRate[0] = 20;
            e.EarningsWageName[0] = "Hourly";
            Assert.Equal("<EmployeeAddRq><EmployeeAdd><FirstName>Ann</FirstName><LastName>Lee</LastName><EmployeePayrollInfo><Earnings><PayrollItemWageRef><FullName>Hourly</FullName>"
                + "</PayrollItemWageRef><Rate>20.00</Rate></Earnings><SickHours><HoursUsed>PT1H</HoursUsed></SickHours></EmployeePayrollInfo></EmployeeAdd></EmployeeAddRq>", e.QBAddRequestAggregate);
        }

        [Fact]
        public void LinesReadFromAResponseKeepTheirIdsOutOfAnAddAndUpdateOnlyWhatChanged()
        {
            Deposit d = NewDeposit();
            d.QBResponseAggregate = "<DepositRet><TxnID>T1</TxnID><DepositLineRet><TxnType>ReceivePayment</TxnType><TxnID>P9</TxnID><TxnLineID>L1</TxnLineID>"
                + "<Amount>7.00</Amount></DepositLineRet></DepositRet>";
            Assert.Equal("L1", d.DepositLineId[0]);
            Assert.Equal("P9", d.DepositLinePaymentId[0]);
            Assert.DoesNotContain("TxnLineID", d.QBAddRequestAggregate);

            Employee e = NewEmployee();
            e.QBResponseAggregate = "<EmployeeRet><ListID>E1</ListID><EditSequence>3</EditSequence><Name>Ann Lee</Name><Gender>Unknown</Gender><EmployeePayrollInfo>"
                + "<PayPeriod>Monthly</PayPeriod><Earnings><PayrollItemWageRef><FullName>Hourly</FullName></PayrollItemWageRef><Rate>20.00</Rate></Earnings></EmployeePayrollInfo></EmployeeRet>";
            Assert.Equal(3, (int)e.PayPeriod);
            Assert.Equal(0, (int)e.Gender);
            e.EarningsCount = 2;
            e.EarningsRatePercent[1] = 3;
            Assert.Equal("<EmployeeModRq><EmployeeMod><ListID>E1</ListID><EditSequence>3</EditSequence><EmployeePayrollInfo><PayPeriod>Monthly</PayPeriod><Earnings><PayrollItemWageRef><FullName>Hourly</FullName>"
                + "</PayrollItemWageRef><Rate>20.00</Rate></Earnings><Earnings><RatePercent>3.00</RatePercent></Earnings></EmployeePayrollInfo></EmployeeMod></EmployeeModRq>", e.QBUpdateRequestAggregate);
        }

        [Fact]
        public void AxmExportImportCarriesLinesAndGroups()
        {
            Deposit d = AddedDeposit();
            Deposit copy = NewDeposit();
            copy.AXMImport(d.AXMExport());
            Assert.Equal(d.RefId, copy.RefId);
            Assert.Equal(335, copy.TotalDeposit);
            Assert.Equal(20, copy.CashBackAmount);
            Assert.Equal("Petty Cash", copy.CashBackAccountName);
            Assert.Equal(3, copy.DepositLineCount);
            Assert.Equal("East", copy.DepositLineClassName[1]);
            Assert.Equal(d.DepositLineId[2], copy.DepositLineId[2]);

            Employee e = AddedEmployee();
            Employee ecopy = NewEmployee();
            ecopy.AXMImport(e.AXMExport());
            Assert.Equal("Jane Q Public", ecopy.EmployeeName);
            Assert.Equal(3, (int)ecopy.SickTimeAccrualPeriod);
            Assert.Equal("80000007-1", ecopy.EarningsWageId[1]);
            Assert.Equal(e.RefId, ecopy.RefId);
        }
    }
}
