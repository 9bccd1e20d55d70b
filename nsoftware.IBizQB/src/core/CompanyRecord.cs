using System;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// The Company record: read-only fields filled by a CompanyQuery (the file has one company).
    /// </summary>
    internal class CompanyRecord : Record
    {
        /// <summary>
        /// The fields are declared alphabetically, but the order that counts is the one given to
        /// table in buildFields.
        /// </summary>
        internal AddressField address;
        internal TextField companyName;
        internal TextField companyType;
        internal TextField ein;
        internal TextField email;
        internal TextField fax;
        internal TextField firstMonthFiscal;
        internal TextField firstMonthTax;
        internal AddressField legalAddress;
        internal TextField legalName;
        internal TextField phone;
        internal TextField ssn;
        internal AddressField shipToAddress;
        internal TextField taxForm;
        internal TextField website;
        internal override JavaString recordType()
        {
            return JavaString.of("Company");
        }
        protected internal override void buildFields()
        {
            // Each field gets its property name first and its qbXML element name second. They
            // differ for FirstMonthFiscal, FirstMonthTax, LegalName, ShipToAddress and Website, so
            // a rename has to touch the right one of the two.
            address = new AddressField(this, JavaString.of(""), JavaString.of("Address"), JavaString.of("Address"), 2, 2, 2);
            companyName = new TextField(this, JavaString.of(""), JavaString.of("CompanyName"), JavaString.of("CompanyName"), 2, 2, 2);
            companyType = new TextField(this, JavaString.of(""), JavaString.of("CompanyType"), JavaString.of("CompanyType"), 2, 2, 2);
            ein = new TextField(this, JavaString.of(""), JavaString.of("EIN"), JavaString.of("EIN"), 2, 2, 2);
            email = new TextField(this, JavaString.of(""), JavaString.of("Email"), JavaString.of("Email"), 2, 2, 2);
            fax = new TextField(this, JavaString.of(""), JavaString.of("Fax"), JavaString.of("Fax"), 2, 2, 2);
            firstMonthFiscal = new TextField(this, JavaString.of(""), JavaString.of("FirstMonthFiscal"), JavaString.of("FirstMonthFiscalYear"), 2, 2, 2);
            firstMonthTax = new TextField(this, JavaString.of(""), JavaString.of("FirstMonthTax"), JavaString.of("FirstMonthIncomeTaxYear"), 2, 2, 2);
            legalAddress = new AddressField(this, JavaString.of(""), JavaString.of("LegalAddress"), JavaString.of("LegalAddress"), 2, 2, 2);
            legalName = new TextField(this, JavaString.of(""), JavaString.of("LegalName"), JavaString.of("LegalCompanyName"), 2, 2, 2);
            phone = new TextField(this, JavaString.of(""), JavaString.of("Phone"), JavaString.of("Phone"), 2, 2, 2);
            ssn = new TextField(this, JavaString.of(""), JavaString.of("SSN"), JavaString.of("SSN"), 2, 2, 2);
            shipToAddress = new AddressField(this, JavaString.of(""), JavaString.of("ShipToAddress"), JavaString.of("CompanyAddressForCustomer"), 2, 2, 2);
            taxForm = new TextField(this, JavaString.of(""), JavaString.of("TaxForm"), JavaString.of("TaxForm"), 2, 2, 2);
            website = new TextField(this, JavaString.of(""), JavaString.of("Website"), JavaString.of("CompanyWebSite"), 2, 2, 2);
            // fieldCount has to equal the length of table (15 here), so adding or dropping a field
            // means changing both. The record keeps the table order, not the declaration order
            // above.
            base.fieldCount = 15;
            base.table = new Field[] { companyName, legalName, address, legalAddress, shipToAddress, phone, fax, email, website, firstMonthFiscal, firstMonthTax, companyType, ein, ssn, taxForm };
        }
        /// <summary>
        /// The fields are built in the body, after the base constructor has run, so base code that
        /// runs during construction cannot reach them.
        /// </summary>
        public CompanyRecord(Object owner, Object context) : base(context)
        {
            // An owner that is not an ICompanyOwner, null included, is ignored, and component
            // keeps whatever the base left in it.
            if (owner is ICompanyOwner)
            {
                component = owner;
            }
            buildFields();
        }
        /// <summary>
        /// Get: queries the company record.
        /// </summary>
        public void queryCompany()
        {
            // The company is only read. This record has no setters, and every field is filled by
            // queryAll.
            queryAll();
        }
        public JavaString getAddress()
        {
            return address.getValue();
        }
        public JavaString getCompanyName()
        {
            return companyName.getValue();
        }
        public JavaString getCompanyType()
        {
            return companyType.getValue();
        }
        public JavaString getEin()
        {
            return ein.getValue();
        }
        public JavaString getEmail()
        {
            return email.getValue();
        }
        public JavaString getFax()
        {
            return fax.getValue();
        }
        public JavaString getFirstMonthFiscal()
        {
            return firstMonthFiscal.getValue();
        }
        public JavaString getFirstMonthTax()
        {
            return firstMonthTax.getValue();
        }
        public JavaString getLegalAddress()
        {
            return legalAddress.getValue();
        }
        public JavaString getLegalName()
        {
            return legalName.getValue();
        }
        public JavaString getPhone()
        {
            return phone.getValue();
        }
        public JavaString getSsn()
        {
            return ssn.getValue();
        }
        public JavaString getShipToAddress()
        {
            return shipToAddress.getValue();
        }
        public JavaString getTaxForm()
        {
            return taxForm.getValue();
        }
        public JavaString getWebsite()
        {
            return website.getValue();
        }
    }
}
