using System;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// The Customer record: a list record whose table follows the qbXML order of CustomerAdd.
    /// The contact name is tied to its parts, and the credit card fields sit in CreditCardInfo.
    /// </summary>
    internal class CustomerRecord : ListRecord
    {
        internal TextField id;
        internal TextField created;
        internal TextField modified;
        internal TextField editSequence;
        internal TextField name;
        internal BoolField isActive;
        internal RefField parent;
        internal TextField companyName;
        internal TextField salutation;
        internal TextField firstName;
        internal TextField middleName;
        internal TextField lastName;
        internal AddressField billAddress;
        internal AddressField shipAddress;
        internal TextField phone;
        internal TextField altPhone;
        internal TextField fax;
        internal TextField email;
        internal TextField contactName;
        internal TextField altContact;
        internal RefField customerType;
        internal RefField terms;
        internal RefField salesRep;
        internal NumberField balance;
        internal RefField taxCode;
        internal RefField taxItem;
        internal TextField resaleNumber;
        internal TextField accountNumber;
        internal NumberField creditLimit;
        internal FieldGroup creditCard;
        internal TextField notes;
        internal TextField cardNumber;
        internal NumberField cardMonth;
        internal NumberField cardYear;
        internal TextField nameOnCard;
        internal TextField cardAddress;
        internal TextField cardPostalCode;
        internal ContactName contact;
        internal override JavaString c2()
        {
            return JavaString.of("Customer");
        }
        protected internal override void c7()
        {
            cardNumber = new TextField(this, JavaString.of(""), JavaString.of("CreditCardNumber"), JavaString.of("CreditCardNumber"), 1, 1, 2, 25);
            cardMonth = new NumberField(this, 0, JavaString.of("CreditCardExpMonth"), JavaString.of("ExpirationMonth"), 1, 1, 2, false);
            cardYear = new NumberField(this, 0, JavaString.of("CreditCardExpYear"), JavaString.of("ExpirationYear"), 1, 1, 2, false);
            nameOnCard = new TextField(this, JavaString.of(""), JavaString.of("NameOnCard"), JavaString.of("NameOnCard"), 1, 1, 2, 41);
            cardAddress = new TextField(this, JavaString.of(""), JavaString.of("CreditCardAddress"), JavaString.of("CreditCardAddress"), 1, 1, 2, 41);
            cardPostalCode = new TextField(this, JavaString.of(""), JavaString.of("CreditCardPostalCode"), JavaString.of("CreditCardPostalCode"), 1, 1, 2, 18);
            id = new TextField(this, JavaString.of(""), JavaString.of("Id"), JavaString.of("ListID"), 2, 0, 2);
            created = new TextField(this, JavaString.of(""), JavaString.of("TimeCreated"), JavaString.of("TimeCreated"), 2, 2, 0);
            modified = new TextField(this, JavaString.of(""), JavaString.of("TimeModified"), JavaString.of("TimeModified"), 2, 2, 0);
            editSequence = new TextField(this, JavaString.of(""), JavaString.of("EditSequence"), JavaString.of("EditSequence"), 2, 0, 2, 16);
            name = new TextField(this, JavaString.of(""), JavaString.of("CustomerName"), JavaString.of("Name"), 0, 1, 2, 41);
            isActive = new BoolField(this, true, JavaString.of("IsActive"), JavaString.of("IsActive"), 1, 1, 2);
            parent = new RefField(this, JavaString.of(""), JavaString.of("Parent"), JavaString.of("ParentRef"), 1, 1, 2);
            companyName = new TextField(this, JavaString.of(""), JavaString.of("CompanyName"), JavaString.of("CompanyName"), 1, 1, 2, 41);
            salutation = new TextField(this, JavaString.of(""), JavaString.of("Salutation"), JavaString.of("Salutation"), 1, 1, 2, 15);
            firstName = new TextField(this, JavaString.of(""), JavaString.of("FirstName"), JavaString.of("FirstName"), 1, 1, 2, 25);
            middleName = new TextField(this, JavaString.of(""), JavaString.of("MiddleInitial"), JavaString.of("MiddleName"), 1, 1, 2, 5);
            lastName = new TextField(this, JavaString.of(""), JavaString.of("LastName"), JavaString.of("LastName"), 1, 1, 2, 25);
            billAddress = new AddressField(this, JavaString.of(""), JavaString.of("BillingAddress"), JavaString.of("BillAddress"), 1, 1, 2);
            shipAddress = new AddressField(this, JavaString.of(""), JavaString.of("ShippingAddress"), JavaString.of("ShipAddress"), 1, 1, 2);
            phone = new TextField(this, JavaString.of(""), JavaString.of("Phone"), JavaString.of("Phone"), 1, 1, 2, 21);
            altPhone = new TextField(this, JavaString.of(""), JavaString.of("AltPhone"), JavaString.of("AltPhone"), 1, 1, 2, 21);
            fax = new TextField(this, JavaString.of(""), JavaString.of("Fax"), JavaString.of("Fax"), 1, 1, 2, 21);
            email = new TextField(this, JavaString.of(""), JavaString.of("Email"), JavaString.of("Email"), 1, 1, 2, 99);
            contactName = new TextField(this, JavaString.of(""), JavaString.of("ContactName"), JavaString.of("Contact"), 1, 1, 2, 41);
            altContact = new TextField(this, JavaString.of(""), JavaString.of("AltContactName"), JavaString.of("AltContact"), 1, 1, 2, 41);
            customerType = new RefField(this, JavaString.of(""), JavaString.of("CustomerType"), JavaString.of("CustomerTypeRef"), 1, 1, 2);
            terms = new RefField(this, JavaString.of(""), JavaString.of("Terms"), JavaString.of("TermsRef"), 1, 1, 2);
            salesRep = new RefField(this, JavaString.of(""), JavaString.of("SalesRep"), JavaString.of("SalesRepRef"), 1, 1, 2);
            balance = new NumberField(this, 0, JavaString.of("Balance"), JavaString.of("Balance"), 2, 2, 2);
            taxCode = new RefField(this, JavaString.of(""), JavaString.of("TaxCode"), JavaString.of("SalesTaxCodeRef"), 1, 1, 2);
            taxItem = new RefField(this, JavaString.of(""), JavaString.of("TaxItem"), JavaString.of("ItemSalesTaxRef"), 1, 1, 2);
            resaleNumber = new TextField(this, JavaString.of(""), JavaString.of("ResaleNumber"), JavaString.of("ResaleNumber"), 1, 1, 2, 15);
            accountNumber = new TextField(this, JavaString.of(""), JavaString.of("AccountNumber"), JavaString.of("AccountNumber"), 1, 1, 2, 99);
            creditLimit = new NumberField(this, 0, JavaString.of("CreditLimit"), JavaString.of("CreditLimit"), 1, 1, 2);
            creditCard = new FieldGroup(this, JavaString.of("CreditCardInfo"), 1, 1, 2, cardNumber, cardMonth, cardYear, nameOnCard, cardAddress, cardPostalCode);
            notes = new TextField(this, JavaString.of(""), JavaString.of("Notes"), JavaString.of("Notes"), 1, 1, 2, 4095);
            contact = new ContactName(contactName, salutation, firstName, middleName, lastName);
            base.l = 31;
            base.k = new Field[] { id, created, modified, editSequence, name, isActive, parent, companyName, salutation, firstName, middleName, lastName, billAddress, shipAddress, phone, altPhone, fax, email, contactName, altContact, customerType, terms, salesRep, balance, taxCode, taxItem, resaleNumber, accountNumber, creditLimit, creditCard, notes };
        }
        public CustomerRecord(Object owner, Object context) : base(context)
        {
            if (owner is ICustomerOwner)
            {
                ku = owner;
            }
            c7();
        }
        public JavaString w()
        {
            return accountNumber.a();
        }
        public void f(JavaString value)
        {
            accountNumber.b(value);
        }
        public JavaString a()
        {
            return altContact.a();
        }
        public void i(JavaString value)
        {
            altContact.b(value);
        }
        public JavaString h()
        {
            return altPhone.a();
        }
        public void ag(JavaString value)
        {
            altPhone.b(value);
        }
        public int r()
        {
            return balance.a();
        }
        public JavaString n()
        {
            return billAddress.c();
        }
        public void y(JavaString value)
        {
            billAddress.m(value);
        }
        public JavaString v()
        {
            return companyName.a();
        }
        public void m(JavaString value)
        {
            companyName.b(value);
        }
        public JavaString g()
        {
            return contact.a();
        }
        public void n(JavaString value)
        {
            contact.a(value);
        }
        public JavaString ag()
        {
            return cardAddress.a();
        }
        public void t(JavaString value)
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
        public JavaString j()
        {
            return cardNumber.a();
        }
        public void v(JavaString value)
        {
            cardNumber.b(value);
        }
        public JavaString ao()
        {
            return cardPostalCode.a();
        }
        public void s(JavaString value)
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
        public JavaString an()
        {
            return name.a();
        }
        public void ae(JavaString value)
        {
            name.b(value);
        }
        public JavaString u()
        {
            return customerType.b();
        }
        public void q(JavaString value)
        {
            customerType.b(value);
        }
        public JavaString s()
        {
            return customerType.a();
        }
        public void d(JavaString value)
        {
            customerType.a(value);
        }
        public JavaString q()
        {
            return email.a();
        }
        public void z(JavaString value)
        {
            email.b(value);
        }
        public JavaString aa()
        {
            return fax.a();
        }
        public void ab(JavaString value)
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
        public JavaString d()
        {
            return nameOnCard.a();
        }
        public void o(JavaString value)
        {
            nameOnCard.b(value);
        }
        public JavaString f()
        {
            return notes.a();
        }
        public void e(JavaString value)
        {
            notes.b(value);
        }
        public JavaString ap()
        {
            return parent.b();
        }
        public void r(JavaString value)
        {
            parent.b(value);
        }
        public JavaString am()
        {
            return parent.a();
        }
        public void u(JavaString value)
        {
            parent.a(value);
        }
        public JavaString z()
        {
            return phone.a();
        }
        public void h(JavaString value)
        {
            phone.b(value);
        }
        public JavaString e()
        {
            return id.a();
        }
        public JavaString ak()
        {
            return resaleNumber.a();
        }
        public void l(JavaString value)
        {
            resaleNumber.b(value);
        }
        public JavaString o()
        {
            return salesRep.b();
        }
        public void a(JavaString value)
        {
            salesRep.b(value);
        }
        public JavaString i()
        {
            return salesRep.a();
        }
        public void g(JavaString value)
        {
            salesRep.a(value);
        }
        public JavaString c()
        {
            return shipAddress.c();
        }
        public void x(JavaString value)
        {
            shipAddress.m(value);
        }
        public JavaString y()
        {
            return taxCode.b();
        }
        public void af(JavaString value)
        {
            taxCode.b(value);
        }
        public JavaString ab()
        {
            return taxCode.a();
        }
        public void j(JavaString value)
        {
            taxCode.a(value);
        }
        public JavaString b()
        {
            return taxItem.b();
        }
        public void ac(JavaString value)
        {
            taxItem.b(value);
        }
        public JavaString m()
        {
            return taxItem.a();
        }
        public void w(JavaString value)
        {
            taxItem.a(value);
        }
        public JavaString k()
        {
            return terms.b();
        }
        public void k(JavaString value)
        {
            terms.b(value);
        }
        public JavaString t()
        {
            return terms.a();
        }
        public void aa(JavaString value)
        {
            terms.a(value);
        }
    }
}
