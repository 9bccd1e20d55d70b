using System;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// The Customer record: a list record whose table follows the qbXML order of CustomerAdd.
    /// The contact name is tied to its parts, and the credit card fields sit in CreditCardInfo.
    /// </summary>
    internal class ibq40b9 : ibq40aj
    {
        internal ibq40a8 id;
        internal ibq40a8 created;
        internal ibq40a8 modified;
        internal ibq40a8 editSequence;
        internal ibq40a8 name;
        internal ibq40dw isActive;
        internal ibq40ae parent;
        internal ibq40a8 companyName;
        internal ibq40a8 salutation;
        internal ibq40a8 firstName;
        internal ibq40a8 middleName;
        internal ibq40a8 lastName;
        internal ibq40ar billAddress;
        internal ibq40ar shipAddress;
        internal ibq40a8 phone;
        internal ibq40a8 altPhone;
        internal ibq40a8 fax;
        internal ibq40a8 email;
        internal ibq40a8 contactName;
        internal ibq40a8 altContact;
        internal ibq40ae customerType;
        internal ibq40ae terms;
        internal ibq40ae salesRep;
        internal ibq40cq balance;
        internal ibq40ae taxCode;
        internal ibq40ae taxItem;
        internal ibq40a8 resaleNumber;
        internal ibq40a8 accountNumber;
        internal ibq40cq creditLimit;
        internal FieldGroup creditCard;
        internal ibq40a8 notes;
        internal ibq40a8 cardNumber;
        internal ibq40cq cardMonth;
        internal ibq40cq cardYear;
        internal ibq40a8 nameOnCard;
        internal ibq40a8 cardAddress;
        internal ibq40a8 cardPostalCode;
        internal ibq40dn contact;
        internal override ibq40n c2()
        {
            return ibq40n.a("Customer");
        }
        protected internal override void c7()
        {
            cardNumber = new ibq40a8(this, ibq40n.a(""), ibq40n.a("CreditCardNumber"), ibq40n.a("CreditCardNumber"), 1, 1, 2, 25);
            cardMonth = new ibq40cq(this, 0, ibq40n.a("CreditCardExpMonth"), ibq40n.a("ExpirationMonth"), 1, 1, 2, false);
            cardYear = new ibq40cq(this, 0, ibq40n.a("CreditCardExpYear"), ibq40n.a("ExpirationYear"), 1, 1, 2, false);
            nameOnCard = new ibq40a8(this, ibq40n.a(""), ibq40n.a("NameOnCard"), ibq40n.a("NameOnCard"), 1, 1, 2, 41);
            cardAddress = new ibq40a8(this, ibq40n.a(""), ibq40n.a("CreditCardAddress"), ibq40n.a("CreditCardAddress"), 1, 1, 2, 41);
            cardPostalCode = new ibq40a8(this, ibq40n.a(""), ibq40n.a("CreditCardPostalCode"), ibq40n.a("CreditCardPostalCode"), 1, 1, 2, 18);
            id = new ibq40a8(this, ibq40n.a(""), ibq40n.a("Id"), ibq40n.a("ListID"), 2, 0, 2);
            created = new ibq40a8(this, ibq40n.a(""), ibq40n.a("TimeCreated"), ibq40n.a("TimeCreated"), 2, 2, 0);
            modified = new ibq40a8(this, ibq40n.a(""), ibq40n.a("TimeModified"), ibq40n.a("TimeModified"), 2, 2, 0);
            editSequence = new ibq40a8(this, ibq40n.a(""), ibq40n.a("EditSequence"), ibq40n.a("EditSequence"), 2, 0, 2, 16);
            name = new ibq40a8(this, ibq40n.a(""), ibq40n.a("CustomerName"), ibq40n.a("Name"), 0, 1, 2, 41);
            isActive = new ibq40dw(this, true, ibq40n.a("IsActive"), ibq40n.a("IsActive"), 1, 1, 2);
            parent = new ibq40ae(this, ibq40n.a(""), ibq40n.a("Parent"), ibq40n.a("ParentRef"), 1, 1, 2);
            companyName = new ibq40a8(this, ibq40n.a(""), ibq40n.a("CompanyName"), ibq40n.a("CompanyName"), 1, 1, 2, 41);
            salutation = new ibq40a8(this, ibq40n.a(""), ibq40n.a("Salutation"), ibq40n.a("Salutation"), 1, 1, 2, 15);
            firstName = new ibq40a8(this, ibq40n.a(""), ibq40n.a("FirstName"), ibq40n.a("FirstName"), 1, 1, 2, 25);
            middleName = new ibq40a8(this, ibq40n.a(""), ibq40n.a("MiddleInitial"), ibq40n.a("MiddleName"), 1, 1, 2, 5);
            lastName = new ibq40a8(this, ibq40n.a(""), ibq40n.a("LastName"), ibq40n.a("LastName"), 1, 1, 2, 25);
            billAddress = new ibq40ar(this, ibq40n.a(""), ibq40n.a("BillingAddress"), ibq40n.a("BillAddress"), 1, 1, 2);
            shipAddress = new ibq40ar(this, ibq40n.a(""), ibq40n.a("ShippingAddress"), ibq40n.a("ShipAddress"), 1, 1, 2);
            phone = new ibq40a8(this, ibq40n.a(""), ibq40n.a("Phone"), ibq40n.a("Phone"), 1, 1, 2, 21);
            altPhone = new ibq40a8(this, ibq40n.a(""), ibq40n.a("AltPhone"), ibq40n.a("AltPhone"), 1, 1, 2, 21);
            fax = new ibq40a8(this, ibq40n.a(""), ibq40n.a("Fax"), ibq40n.a("Fax"), 1, 1, 2, 21);
            email = new ibq40a8(this, ibq40n.a(""), ibq40n.a("Email"), ibq40n.a("Email"), 1, 1, 2, 99);
            contactName = new ibq40a8(this, ibq40n.a(""), ibq40n.a("ContactName"), ibq40n.a("Contact"), 1, 1, 2, 41);
            altContact = new ibq40a8(this, ibq40n.a(""), ibq40n.a("AltContactName"), ibq40n.a("AltContact"), 1, 1, 2, 41);
            customerType = new ibq40ae(this, ibq40n.a(""), ibq40n.a("CustomerType"), ibq40n.a("CustomerTypeRef"), 1, 1, 2);
            terms = new ibq40ae(this, ibq40n.a(""), ibq40n.a("Terms"), ibq40n.a("TermsRef"), 1, 1, 2);
            salesRep = new ibq40ae(this, ibq40n.a(""), ibq40n.a("SalesRep"), ibq40n.a("SalesRepRef"), 1, 1, 2);
            balance = new ibq40cq(this, 0, ibq40n.a("Balance"), ibq40n.a("Balance"), 2, 2, 2);
            taxCode = new ibq40ae(this, ibq40n.a(""), ibq40n.a("TaxCode"), ibq40n.a("SalesTaxCodeRef"), 1, 1, 2);
            taxItem = new ibq40ae(this, ibq40n.a(""), ibq40n.a("TaxItem"), ibq40n.a("ItemSalesTaxRef"), 1, 1, 2);
            resaleNumber = new ibq40a8(this, ibq40n.a(""), ibq40n.a("ResaleNumber"), ibq40n.a("ResaleNumber"), 1, 1, 2, 15);
            accountNumber = new ibq40a8(this, ibq40n.a(""), ibq40n.a("AccountNumber"), ibq40n.a("AccountNumber"), 1, 1, 2, 99);
            creditLimit = new ibq40cq(this, 0, ibq40n.a("CreditLimit"), ibq40n.a("CreditLimit"), 1, 1, 2);
            creditCard = new FieldGroup(this, ibq40n.a("CreditCardInfo"), 1, 1, 2, cardNumber, cardMonth, cardYear, nameOnCard, cardAddress, cardPostalCode);
            notes = new ibq40a8(this, ibq40n.a(""), ibq40n.a("Notes"), ibq40n.a("Notes"), 1, 1, 2, 4095);
            contact = new ibq40dn(contactName, salutation, firstName, middleName, lastName);
            base.l = 31;
            base.k = new ibq40w[] { id, created, modified, editSequence, name, isActive, parent, companyName, salutation, firstName, middleName, lastName, billAddress, shipAddress, phone, altPhone, fax, email, contactName, altContact, customerType, terms, salesRep, balance, taxCode, taxItem, resaleNumber, accountNumber, creditLimit, creditCard, notes };
        }
        public ibq40b9(Object owner, Object context) : base(context)
        {
            if (owner is ibq40ey)
            {
                ku = owner;
            }
            c7();
        }
        public ibq40n w()
        {
            return accountNumber.a();
        }
        public void f(ibq40n value)
        {
            accountNumber.b(value);
        }
        public ibq40n a()
        {
            return altContact.a();
        }
        public void i(ibq40n value)
        {
            altContact.b(value);
        }
        public ibq40n h()
        {
            return altPhone.a();
        }
        public void ag(ibq40n value)
        {
            altPhone.b(value);
        }
        public int r()
        {
            return balance.a();
        }
        public ibq40n n()
        {
            return billAddress.c();
        }
        public void y(ibq40n value)
        {
            billAddress.m(value);
        }
        public ibq40n v()
        {
            return companyName.a();
        }
        public void m(ibq40n value)
        {
            companyName.b(value);
        }
        public ibq40n g()
        {
            return contact.a();
        }
        public void n(ibq40n value)
        {
            contact.a(value);
        }
        public ibq40n ag()
        {
            return cardAddress.a();
        }
        public void t(ibq40n value)
        {
            cardAddress.b(value);
        }
        public int l()
        {
            return cardMonth.a();
        }
        public void b(int value)
        {
            cardMonth.a(value);
        }
        public int x()
        {
            return cardYear.a();
        }
        public void a(int value)
        {
            cardYear.a(value);
        }
        public ibq40n j()
        {
            return cardNumber.a();
        }
        public void v(ibq40n value)
        {
            cardNumber.b(value);
        }
        public ibq40n ao()
        {
            return cardPostalCode.a();
        }
        public void s(ibq40n value)
        {
            cardPostalCode.b(value);
        }
        public int p()
        {
            return creditLimit.a();
        }
        public void c(int value)
        {
            creditLimit.a(value);
        }
        public ibq40n an()
        {
            return name.a();
        }
        public void ae(ibq40n value)
        {
            name.b(value);
        }
        public ibq40n u()
        {
            return customerType.b();
        }
        public void q(ibq40n value)
        {
            customerType.b(value);
        }
        public ibq40n s()
        {
            return customerType.a();
        }
        public void d(ibq40n value)
        {
            customerType.a(value);
        }
        public ibq40n q()
        {
            return email.a();
        }
        public void z(ibq40n value)
        {
            email.b(value);
        }
        public ibq40n aa()
        {
            return fax.a();
        }
        public void ab(ibq40n value)
        {
            fax.b(value);
        }
        public bool ad()
        {
            return isActive.a();
        }
        public void a(bool value)
        {
            isActive.a(value);
        }
        public ibq40n d()
        {
            return nameOnCard.a();
        }
        public void o(ibq40n value)
        {
            nameOnCard.b(value);
        }
        public ibq40n f()
        {
            return notes.a();
        }
        public void e(ibq40n value)
        {
            notes.b(value);
        }
        public ibq40n ap()
        {
            return parent.b();
        }
        public void r(ibq40n value)
        {
            parent.b(value);
        }
        public ibq40n am()
        {
            return parent.a();
        }
        public void u(ibq40n value)
        {
            parent.a(value);
        }
        public ibq40n z()
        {
            return phone.a();
        }
        public void h(ibq40n value)
        {
            phone.b(value);
        }
        public ibq40n e()
        {
            return id.a();
        }
        public ibq40n ak()
        {
            return resaleNumber.a();
        }
        public void l(ibq40n value)
        {
            resaleNumber.b(value);
        }
        public ibq40n o()
        {
            return salesRep.b();
        }
        public void a(ibq40n value)
        {
            salesRep.b(value);
        }
        public ibq40n i()
        {
            return salesRep.a();
        }
        public void g(ibq40n value)
        {
            salesRep.a(value);
        }
        public ibq40n c()
        {
            return shipAddress.c();
        }
        public void x(ibq40n value)
        {
            shipAddress.m(value);
        }
        public ibq40n y()
        {
            return taxCode.b();
        }
        public void af(ibq40n value)
        {
            taxCode.b(value);
        }
        public ibq40n ab()
        {
            return taxCode.a();
        }
        public void j(ibq40n value)
        {
            taxCode.a(value);
        }
        public ibq40n b()
        {
            return taxItem.b();
        }
        public void ac(ibq40n value)
        {
            taxItem.b(value);
        }
        public ibq40n m()
        {
            return taxItem.a();
        }
        public void w(ibq40n value)
        {
            taxItem.a(value);
        }
        public ibq40n k()
        {
            return terms.b();
        }
        public void k(ibq40n value)
        {
            terms.b(value);
        }
        public ibq40n t()
        {
            return terms.a();
        }
        public void aa(ibq40n value)
        {
            terms.a(value);
        }
    }
}
