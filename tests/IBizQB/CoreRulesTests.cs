using nsoftware.core;
using nsoftware.core.j2cs;
using Xunit;

namespace Tests.IBizQB
{
    // Rules of the record bases that the components rest on, tried on the Vendor and VendorCredit
    // records of the core, which have no component here.
    public class CoreRulesTests
    {
        static string S(JavaString s) { return JavaString.toText(s); }

        [Fact]
        public void VersionsAndConditionalUsageChooseTheVendorFields()
        {
            var v = new VendorRecord(null, null);
            v.setName(JavaString.of("Vend"));
            v.setIsActive(false);
            Assert.Equal("<VendorAddRq><VendorAdd><Name>Vend</Name></VendorAdd></VendorAddRq>", S(v.addRequest()));
            v.setVersion(JavaString.of("3.0"));
            Assert.Equal("<VendorAddRq><VendorAdd><Name>Vend</Name><IsActive>false</IsActive></VendorAdd></VendorAddRq>", S(v.addRequest()));
            v.setEligibleFor1099(true);
            Assert.Equal(109, Assert.Throws<CodedException>(() => v.addRequest()).Code);
            v.setAddress(JavaString.of("1 Road"));
            Assert.Contains("<VendorAddress><Addr1>1 Road</Addr1></VendorAddress>", S(v.addRequest()));
            Assert.DoesNotContain("VendorTaxIdent", S(v.addRequest()));
            Assert.Contains("<IsVendorEligibleFor1099>true</IsVendorEligibleFor1099>", S(v.addRequest()));
            v.setVersion(JavaString.of("CA3.0"));
            Assert.Contains("<IsVendorEligibleForT4A>true</IsVendorEligibleForT4A>", S(v.addRequest()));
        }

        [Fact]
        public void VendorCreditLinesAreWrittenAndReadAsLineAggregates()
        {
            var vc = new VendorCreditRecord(null, null);
            Assert.Equal(999, Assert.Throws<CodedException>(() => vc.addRequest()).Code);
            ((RefField)vc.vendor).setName(JavaString.of("Vend"));
            var items = (RowList)((ItemTransaction)vc).items;
            items.count(1);
            items.set(0, "ItemRef/FullName", JavaString.of("Widget"));
            items.set(0, "Amount", JavaString.of("5.00"));
            Assert.Equal("<VendorCreditAddRq><VendorCreditAdd><VendorRef><FullName>Vend</FullName></VendorRef><ItemLineAdd><ItemRef><FullName>Widget</FullName></ItemRef>"
                + "<Amount>5.00</Amount></ItemLineAdd></VendorCreditAdd></VendorCreditAddRq>", S(vc.addRequest()));

            vc.setResponse(JavaString.of("<VendorCreditRet><TxnID>T1</TxnID><EditSequence>2</EditSequence><CreditAmount>5.00</CreditAmount><LinkedTxn><TxnID>X</TxnID></LinkedTxn>"
                + "<ExpenseLineRet><TxnLineID>L2</TxnLineID></ExpenseLineRet><ItemLineRet><TxnLineID>L1</TxnLineID><Amount>5.00</Amount></ItemLineRet></VendorCreditRet>"));
            Assert.Equal(1, vc.itemCount());
            Assert.Equal(1, vc.expenseCount());
            ((RowList)((ItemTransaction)vc).items).count(2);
            Assert.Equal("<VendorCreditModRq><VendorCreditMod><TxnID>T1</TxnID><EditSequence>2</EditSequence><ItemLineMod><TxnLineID>L1</TxnLineID><Amount>5.00</Amount></ItemLineMod>"
                + "<ItemLineMod><TxnLineID>-1</TxnLineID></ItemLineMod></VendorCreditMod></VendorCreditModRq>", S(vc.modRequest()));
        }
    }
}
