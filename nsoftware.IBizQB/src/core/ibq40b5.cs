using System;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// The Company record: read-only fields filled by a CompanyQuery (the file has one company).
    /// </summary>
    internal class ibq40b5 : ibq40a2
    {
        internal ibq40ar address;
        internal ibq40a8 companyName;
        internal ibq40a8 companyType;
        internal ibq40a8 ein;
        internal ibq40a8 email;
        internal ibq40a8 fax;
        internal ibq40a8 firstMonthFiscal;
        internal ibq40a8 firstMonthTax;
        internal ibq40ar legalAddress;
        internal ibq40a8 legalName;
        internal ibq40a8 phone;
        internal ibq40a8 ssn;
        internal ibq40ar shipToAddress;
        internal ibq40a8 taxForm;
        internal ibq40a8 website;
        internal override ibq40n c2()
        {
            return ibq40n.a("Company");
        }
        protected internal override void c7()
        {
            address = new ibq40ar(this, ibq40n.a(""), ibq40n.a("Address"), ibq40n.a("Address"), 2, 2, 2);
            companyName = new ibq40a8(this, ibq40n.a(""), ibq40n.a("CompanyName"), ibq40n.a("CompanyName"), 2, 2, 2);
            companyType = new ibq40a8(this, ibq40n.a(""), ibq40n.a("CompanyType"), ibq40n.a("CompanyType"), 2, 2, 2);
            ein = new ibq40a8(this, ibq40n.a(""), ibq40n.a("EIN"), ibq40n.a("EIN"), 2, 2, 2);
            email = new ibq40a8(this, ibq40n.a(""), ibq40n.a("Email"), ibq40n.a("Email"), 2, 2, 2);
            fax = new ibq40a8(this, ibq40n.a(""), ibq40n.a("Fax"), ibq40n.a("Fax"), 2, 2, 2);
            firstMonthFiscal = new ibq40a8(this, ibq40n.a(""), ibq40n.a("FirstMonthFiscal"), ibq40n.a("FirstMonthFiscalYear"), 2, 2, 2);
            firstMonthTax = new ibq40a8(this, ibq40n.a(""), ibq40n.a("FirstMonthTax"), ibq40n.a("FirstMonthIncomeTaxYear"), 2, 2, 2);
            legalAddress = new ibq40ar(this, ibq40n.a(""), ibq40n.a("LegalAddress"), ibq40n.a("LegalAddress"), 2, 2, 2);
            legalName = new ibq40a8(this, ibq40n.a(""), ibq40n.a("LegalName"), ibq40n.a("LegalCompanyName"), 2, 2, 2);
            phone = new ibq40a8(this, ibq40n.a(""), ibq40n.a("Phone"), ibq40n.a("Phone"), 2, 2, 2);
            ssn = new ibq40a8(this, ibq40n.a(""), ibq40n.a("SSN"), ibq40n.a("SSN"), 2, 2, 2);
            shipToAddress = new ibq40ar(this, ibq40n.a(""), ibq40n.a("ShipToAddress"), ibq40n.a("CompanyAddressForCustomer"), 2, 2, 2);
            taxForm = new ibq40a8(this, ibq40n.a(""), ibq40n.a("TaxForm"), ibq40n.a("TaxForm"), 2, 2, 2);
            website = new ibq40a8(this, ibq40n.a(""), ibq40n.a("Website"), ibq40n.a("CompanyWebSite"), 2, 2, 2);
            base.l = 15;
            base.k = new ibq40w[] { companyName, legalName, address, legalAddress, shipToAddress, phone, fax, email, website, firstMonthFiscal, firstMonthTax, companyType, ein, ssn, taxForm };
        }
        public ibq40b5(Object owner, Object context) : base(context)
        {
            if (owner is ibq40do)
            {
                ku = owner;
            }
            c7();
        }
        /// <summary>
        /// Get: queries the company record.
        /// </summary>
        public void n()
        {
            queryAll();
        }
        public ibq40n h()
        {
            return address.c();
        }
        public ibq40n j()
        {
            return companyName.a();
        }
        public ibq40n k()
        {
            return companyType.a();
        }
        public ibq40n c()
        {
            return ein.a();
        }
        public ibq40n g()
        {
            return email.a();
        }
        public ibq40n e()
        {
            return fax.a();
        }
        public ibq40n m()
        {
            return firstMonthFiscal.a();
        }
        public ibq40n a()
        {
            return firstMonthTax.a();
        }
        public ibq40n b()
        {
            return legalAddress.c();
        }
        public ibq40n o()
        {
            return legalName.a();
        }
        public ibq40n f()
        {
            return phone.a();
        }
        public ibq40n p()
        {
            return ssn.a();
        }
        public ibq40n d()
        {
            return shipToAddress.c();
        }
        public ibq40n i()
        {
            return taxForm.a();
        }
        public ibq40n l()
        {
            return website.a();
        }
    }
}
