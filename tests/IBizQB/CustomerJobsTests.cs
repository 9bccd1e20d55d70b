using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Linq;
using nsoftware.core;
using nsoftware.IBizQB;
using QBServer;
using Xunit;

namespace Tests.IBizQB
{
    // The components' constructors end in the licence check, which refuses; tests begin behind it
    // by making the component without its constructor and giving it its core as the constructor does.
    public class CustomerJobsTests : IDisposable
    {
        readonly QBStandIn server = new QBStandIn(0);
        readonly List<string> log = new List<string>();

        public CustomerJobsTests() { server.Start(); }
        public void Dispose() { server.Dispose(); }

        Customer NewCustomer()
        {
            var c = (Customer)FormatterServices.GetUninitializedObject(typeof(Customer));
            c.obj = new CustomerRecord(c, c);
            c.QBConnectionString = "URL=" + server.Url;
            c.OnStatus += (s, e) => log.Add("status " + e.Message);
            c.OnError += (s, e) => log.Add("error " + e.ErrorCode + " " + e.Description);
            c.OnWarning += (s, e) => log.Add("warning " + e.Code + " " + e.Description);
            return c;
        }

        Customer Added(string name)
        {
            Customer c = NewCustomer();
            c.CustomerName = name;
            c.CompanyName = "Acme Ltd";
            c.ContactName = "Jane Q. Public";
            c.Phone = "555-0100";
            c.Email = "jane@example.com";
            c.BillingAddress = "1 Main St\r\nSpringfield";
            c.ShippingAddress = "2 Dock Rd";
            c.CreditLimit = 1500;
            c.TermsName = "Net 30";
            c.SalesRepId = "80000009-1";
            c.CreditCardNumber = "4111111111111111";
            c.CreditCardExpMonth = 12;
            c.Add();
            return c;
        }

        [Fact]
        public void ConstructorsAreRefusedByTheLicenceCheck()
        {
            Assert.Throws<LicenseException>(() => new Customer());
            Assert.Throws<LicenseException>(() => new Customer("runtime licence"));
            Assert.Throws<LicenseException>(() => new Company());
            Assert.Throws<LicenseException>(() => new Company("runtime licence"));
            Assert.Throws<LicenseException>(() => new Employee());
            Assert.Throws<LicenseException>(() => new Deposit("runtime licence"));
            Assert.Throws<LicenseException>(() => new Invoice());
            Assert.Throws<LicenseException>(() => new Check("runtime licence"));
        }

        [Fact]
        public void AddGetByIdAndByNameGiveEveryFieldBack()
        {
            Customer added = Added("Jane's Shop");
            Assert.NotEqual("", added.RefId);
            foreach (bool byName in new[] { false, true })
            {
                Customer c = NewCustomer();
                if (byName) c.GetByName("jane's shop"); else c.Get(added.RefId);
                Assert.Equal(added.RefId, c.RefId);
                Assert.Equal("Jane's Shop", c.CustomerName);
                Assert.Equal("Acme Ltd", c.CompanyName);
                Assert.Equal("Jane Q. Public", c.ContactName);
                Assert.Equal("555-0100", c.Phone);
                Assert.Equal("jane@example.com", c.Email);
                Assert.Equal("1 Main St\r\nSpringfield", c.BillingAddress);
                Assert.Equal("2 Dock Rd", c.ShippingAddress);
                Assert.Equal(1500, c.CreditLimit);
                Assert.Equal("Net 30", c.TermsName);
                Assert.Equal("80000009-1", c.SalesRepId);
                Assert.Equal("4111111111111111", c.CreditCardNumber);
                Assert.Equal(12, c.CreditCardExpMonth);
                Assert.True(c.IsActive);
            }
        }

        [Fact]
        public void UpdateChangesFieldsAndAStaleEditSequenceIsAnError()
        {
            Customer first = Added("Bob");
            Customer second = NewCustomer();
            second.Get(first.RefId);
            second.Phone = "555-0199";
            second.CreditCardExpYear = 2040;
            second.Update();
            Customer check = NewCustomer();
            check.Get(first.RefId);
            Assert.Equal("555-0199", check.Phone);
            Assert.Equal("Acme Ltd", check.CompanyName);
            // A partial update of an aggregate keeps its other members.
            Assert.Equal(2040, check.CreditCardExpYear);
            Assert.Equal("4111111111111111", check.CreditCardNumber);
            Assert.Equal(12, check.CreditCardExpMonth);

            first.Phone = "555-0000";
            var e = Assert.Throws<IBizQBCustomerException>(() => first.Update());
            Assert.Equal(3200, e.Code);
            Assert.Contains("out-of-date", e.Message);
            Assert.Contains(log, l => l.StartsWith("error 3200 "));
        }

        [Fact]
        public void DeleteThenGetFails()
        {
            Customer c = Added("Gone");
            string id = c.RefId;
            c.Delete();
            var e = Assert.Throws<IBizQBCustomerException>(() => NewCustomer().Get(id));
            Assert.Equal(1, e.Code);
            Assert.Throws<IBizQBCustomerException>(() => c.Delete());
        }

        [Fact]
        public void CompanyGetFillsTheCompanyFields()
        {
            server.Put("Company", XElement.Parse("<CompanyRet><CompanyName>Seed Co</CompanyName><LegalCompanyName>Seed Company Inc</LegalCompanyName>"
                + "<Address><Addr1>9 High St</Addr1><City>Bath</City><State>ME</State><PostalCode>04530</PostalCode></Address>"
                + "<Phone>555-0111</Phone><EIN>12-3456789</EIN><CompanyWebSite>seed.example</CompanyWebSite><FirstMonthFiscalYear>January</FirstMonthFiscalYear></CompanyRet>"));
            var company = (Company)FormatterServices.GetUninitializedObject(typeof(Company));
            company.obj = new CompanyRecord(company, company);
            company.QBConnectionString = "URL=" + server.Url;
            company.Get();
            Assert.Equal("Seed Co", company.CompanyName);
            Assert.Equal("Seed Company Inc", company.LegalName);
            Assert.Equal("9 High St\r\nBath, ME 04530", company.Address);
            Assert.Equal("555-0111", company.Phone);
            Assert.Equal("12-3456789", company.EIN);
            Assert.Equal("seed.example", company.Website);
            Assert.Equal("January", company.FirstMonthFiscal);
            Assert.Equal("", company.SSN);
        }

        [Fact]
        public void OpenAndCloseReportTheirStatus()
        {
            Customer c = NewCustomer();
            c.QBConnectionString = "URL=" + server.Url + ";CompanyFile=C:\\books.qbw";
            c.OpenQBConnection();
            Assert.Equal("C:\\books.qbw", c.QBOpenCompanyFile);
            c.CloseQBConnection();
            Assert.Equal("", c.QBOpenCompanyFile);
            Assert.Equal(new[] { "status Connected to " + server.Url, "status Connection closed" }, log);
            c.QBConnectionString = "";
            Assert.Equal(110, Assert.Throws<IBizQBCustomerException>(() => c.OpenQBConnection()).Code);
        }

        [Fact]
        public void RequestAggregatesFollowTheUsageOfEachField()
        {
            Customer c = NewCustomer();
            c.QBRequestId = "7";
            c.CustomerName = "Tom & Co";
            c.Fax = "555-0123";
            Assert.Equal("<CustomerAddRq requestID=\"7\"><CustomerAdd><Name>Tom &amp; Co</Name><Fax>555-0123</Fax></CustomerAdd></CustomerAddRq>", c.QBAddRequestAggregate);
            c.QBRequestId = "";
            c.QBResponseAggregate = "<CustomerRet><ListID>1-1</ListID><EditSequence>5</EditSequence><Name>Tom</Name><Phone>1</Phone></CustomerRet>";
            Assert.Equal("<CustomerModRq><CustomerMod><ListID>1-1</ListID><EditSequence>5</EditSequence></CustomerMod></CustomerModRq>", c.QBUpdateRequestAggregate);
            c.Phone = "";
            c.CreditCardExpYear = 2030;
            Assert.Equal("<CustomerModRq><CustomerMod><ListID>1-1</ListID><EditSequence>5</EditSequence><Phone></Phone>"
                + "<CreditCardInfo><ExpirationYear>2030</ExpirationYear></CreditCardInfo></CustomerMod></CustomerModRq>", c.QBUpdateRequestAggregate);
            c.ContactName = "Smith, mrs";
            Assert.Contains("<Salutation></Salutation><FirstName>mrs</FirstName><MiddleName></MiddleName><LastName>Smith</LastName>", c.QBUpdateRequestAggregate);
            c.ContactName = "mr";
            Assert.Contains("<FirstName>mr</FirstName><MiddleName></MiddleName><LastName></LastName>", c.QBUpdateRequestAggregate);
        }

        [Fact]
        public void ResponseAggregateFillsFieldsAndReportsWarningsAndErrors()
        {
            Customer c = Added("Ann");
            Assert.Contains("<CustomerAddRs", c.QBResponseAggregate);
            Customer other = NewCustomer();
            other.QBResponseAggregate = c.QBResponseAggregate;
            Assert.Equal("Ann", other.CustomerName);
            Assert.Equal(c.RefId, other.RefId);

            other.QBResponseAggregate = "<CustomerModRs statusCode=\"530\" statusSeverity=\"Warn\" statusMessage=\"Check the data\"><CustomerRet><Name>Warned</Name></CustomerRet></CustomerModRs>";
            Assert.Equal("Warned", other.CustomerName);
            Assert.Contains("warning 530 Check the data", log);
            var e = Assert.Throws<IBizQBCustomerException>(() => other.QBResponseAggregate = "<CustomerAddRs statusCode=\"3100\" statusSeverity=\"Error\" statusMessage=\"In use\"/>");
            Assert.Equal(3100, e.Code);
            Assert.Equal("In use", e.Message);
            Assert.Equal("Warned", other.CustomerName);
        }

        [Fact]
        public void AxmExportImportsIntoAFreshComponent()
        {
            Customer c = Added("Axm & Sons");
            c.SetCustomField("Region", "North");
            Customer copy = NewCustomer();
            copy.AXMImport(c.AXMExport());
            foreach (string p in new[] { "RefId", "CustomerName", "CompanyName", "ContactName", "BillingAddress", "CreditLimit", "TermsName", "SalesRepId", "CreditCardExpMonth", "IsActive" })
                Assert.Equal(typeof(Customer).GetProperty(p).GetValue(c), typeof(Customer).GetProperty(p).GetValue(copy));
            Assert.Equal("North", copy.GetCustomField("Region"));
        }

        [Fact]
        public void DesignerMetadataDescribesEachListedProperty()
        {
            var meta = new CustomerExtraValues();
            Func<string, object> field = n => typeof(ibq42hm).GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(meta);
            string[] names = ((string)field("_PropertyNames")).TrimEnd(';').Split(';');
            for (int i = 0; i < names.Length; i++)
            {
                Type t = typeof(Customer).GetProperty(names[i]).PropertyType;
                Assert.Equal(t.IsEnum ? typeof(int) : t.IsValueType ? t : typeof(string), ((Type[])field("_TypeofValues"))[i]);
            }
            Assert.Equal(Array.IndexOf(names, "QBConnectionMode"), Array.FindIndex((string[])field("_EnumeratedTypes"), e => e == "CustomerQBConnectionModes"));
            Assert.Equal(Array.IndexOf(names, "QBXMLVersion"), Array.IndexOf((string[])field("_DefaultValues"), "1.1"));
        }

        [Fact]
        public void CustomFieldsAreKeptByTheAccountingProgram()
        {
            Customer c = NewCustomer();
            c.CustomerName = "Custom";
            c.SetCustomField("Color", "Blue");
            c.Add();
            c.SetCustomField("Size", "L");
            c.Update();
            Customer read = NewCustomer();
            read.Get(c.RefId);
            Assert.Equal("Blue", read.GetCustomField("Color"));
            Assert.Equal("L", read.GetCustomField("Size"));
            Assert.Equal("", read.GetCustomField("Missing"));
        }

        [Fact]
        public void ConfigAndReset()
        {
            Customer c = NewCustomer();
            Assert.Equal("60", c.Config("Timeout"));
            Assert.Equal("", c.Config("Timeout=5"));
            Assert.Equal("5", c.Config("timeout"));
            Assert.Equal(115, Assert.Throws<IBizQBCustomerException>(() => c.Config("NoSuchSetting")).Code);
            c.CustomerName = "Reset me";
            c.SetCustomField("A", "1");
            c.Reset();
            Assert.Equal("", c.CustomerName);
            Assert.Equal("", c.GetCustomField("A"));
            Assert.Equal("URL=" + server.Url, c.QBConnectionString);
        }

        [Fact]
        public void WebExportKeepsTheAnswerForCheckRequestStatus()
        {
            Customer c = NewCustomer();
            c.CustomerName = "Web";
            c.QBRequestId = "42";
            c.WebExport();
            Assert.Equal("", c.RefId);
            Assert.Equal("Status OK", c.CheckRequestStatus("42"));
            c.WebExport();
            Assert.Contains("already in use", c.CheckRequestStatus("42"));
            Assert.Equal(114, Assert.Throws<IBizQBCustomerException>(() => c.CheckRequestStatus("9")).Code);
        }

        [Fact]
        public void HostAndLengthErrorsReachTheCallerWithCodeAndMessage()
        {
            Customer c = NewCustomer();
            var e = Assert.Throws<IBizQBCustomerException>(() => c.Get("80000099-1"));
            Assert.Equal(1, e.Code);
            Assert.Contains("did not find", e.Message);
            c.QBResponseAggregate = "<CustomerRet><ListID>nope</ListID><EditSequence>1</EditSequence></CustomerRet>";
            e = Assert.Throws<IBizQBCustomerException>(() => c.Delete());
            Assert.Equal(3120, e.Code);
            Assert.Equal("Object \"nope\" specified in the request cannot be found.", e.Message);
            Assert.Contains("error 3120 Object \"nope\" specified in the request cannot be found.", log);
            e = Assert.Throws<IBizQBCustomerException>(() => c.Phone = "0123456789012345678901");
            Assert.Equal(101, e.Code);
            Assert.Equal("String 0123456789012345678901 too long. Maximum length: 21", e.Message);
            Assert.Contains(log, l => l.StartsWith("status Connecting to "));
        }

        [Fact]
        public void AHandlerExceptionReachesTheCaller()
        {
            Customer c = NewCustomer();
            c.OnStatus += (s, e) => { throw new InvalidOperationException("boom"); };
            c.CustomerName = "X";
            var e2 = Assert.Throws<IBizQBCustomerException>(() => c.Add());
            Assert.Contains("boom", e2.Message);
        }

        [Fact]
        public void ConnectionFailuresAreReported()
        {
            Customer c = NewCustomer();
            server.Dispose();
            c.CustomerName = "Nobody";
            Assert.Equal(112, Assert.Throws<IBizQBCustomerException>(() => c.Add()).Code);
        }
    }
}
