using nsoftware.core;
using nsoftware.core.j2cs;
using Xunit;

namespace Tests.IBizQB
{
    // Rules of the record bases that the components rest on, tried on the Vendor and VendorCredit
    // records of the core, which have no component here.
    public class CoreRulesTests
    {
        static string S(ibq40n s) { return ibq40n.a(s); }

        [Fact]
        public void VersionsAndConditionalUsageChooseTheVendorFields()
        {
            var v = new ibq40e2(null, null);
            v.a(ibq40n.a("Vend"));
            v.b(false);
            Assert.Equal("<VendorAddRq><VendorAdd><Name>Vend</Name></VendorAdd></VendorAddRq>", S(v.a0()));
            v.ak(ibq40n.a("3.0"));
            Assert.Equal("<VendorAddRq><VendorAdd><Name>Vend</Name><IsActive>false</IsActive></VendorAdd></VendorAddRq>", S(v.a0()));
            v.a(true);
            Assert.Equal(109, Assert.Throws<ibq40ao>(() => v.a0()).Code);
            v.f(ibq40n.a("1 Road"));
            Assert.Contains("<VendorAddress><Addr1>1 Road</Addr1></VendorAddress>", S(v.a0()));
            Assert.DoesNotContain("VendorTaxIdent", S(v.a0()));
            Assert.Contains("<IsVendorEligibleFor1099>true</IsVendorEligibleFor1099>", S(v.a0()));
            v.ak(ibq40n.a("CA3.0"));
            Assert.Contains("<IsVendorEligibleForT4A>true</IsVendorEligibleForT4A>", S(v.a0()));
        }

        [Fact]
        public void VendorCreditLinesAreWrittenAndReadAsLineAggregates()
        {
            var vc = new ibq40eq(null, null);
            Assert.Equal(999, Assert.Throws<ibq40ao>(() => vc.a0()).Code);
            ((ibq40ae)vc.a).a(ibq40n.a("Vend"));
            var items = (ibq40ct)((ibq40e4)vc).a;
            items.count(1);
            items.set(0, "ItemRef/FullName", ibq40n.a("Widget"));
            items.set(0, "Amount", ibq40n.a("5.00"));
            Assert.Equal("<VendorCreditAddRq><VendorCreditAdd><VendorRef><FullName>Vend</FullName></VendorRef><ItemLineAdd><ItemRef><FullName>Widget</FullName></ItemRef>"
                + "<Amount>5.00</Amount></ItemLineAdd></VendorCreditAdd></VendorCreditAddRq>", S(vc.a0()));

            vc.dc(ibq40n.a("<VendorCreditRet><TxnID>T1</TxnID><EditSequence>2</EditSequence><CreditAmount>5.00</CreditAmount><LinkedTxn><TxnID>X</TxnID></LinkedTxn>"
                + "<ExpenseLineRet><TxnLineID>L2</TxnLineID></ExpenseLineRet><ItemLineRet><TxnLineID>L1</TxnLineID><Amount>5.00</Amount></ItemLineRet></VendorCreditRet>"));
            Assert.Equal(1, vc.am());
            Assert.Equal(1, vc.l());
            ((ibq40ct)((ibq40e4)vc).a).count(2);
            Assert.Equal("<VendorCreditModRq><VendorCreditMod><TxnID>T1</TxnID><EditSequence>2</EditSequence><ItemLineMod><TxnLineID>L1</TxnLineID><Amount>5.00</Amount></ItemLineMod>"
                + "<ItemLineMod><TxnLineID>-1</TxnLineID></ItemLineMod></VendorCreditMod></VendorCreditModRq>", S(vc.a3()));
        }
    }
}
