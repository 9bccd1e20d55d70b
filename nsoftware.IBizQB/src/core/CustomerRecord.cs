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
        internal override JavaString recordType()
        {
            return JavaString.of("Customer");
        }
        protected internal override void buildFields()
        {
            // The card fields are built first because creditCard takes them as members. They are
            // not in table, so they are read and written only through the CreditCardInfo group.
            cardNumber = new TextField(this, JavaString.of(""), JavaString.of("CreditCardNumber"), JavaString.of("CreditCardNumber"), 1, 1, 2, 25);
            cardMonth = new NumberField(this, 0, JavaString.of("CreditCardExpMonth"), JavaString.of("ExpirationMonth"), 1, 1, 2, false);
            cardYear = new NumberField(this, 0, JavaString.of("CreditCardExpYear"), JavaString.of("ExpirationYear"), 1, 1, 2, false);
            nameOnCard = new TextField(this, JavaString.of(""), JavaString.of("NameOnCard"), JavaString.of("NameOnCard"), 1, 1, 2, 41);
            cardAddress = new TextField(this, JavaString.of(""), JavaString.of("CreditCardAddress"), JavaString.of("CreditCardAddress"), 1, 1, 2, 41);
            cardPostalCode = new TextField(this, JavaString.of(""), JavaString.of("CreditCardPostalCode"), JavaString.of("CreditCardPostalCode"), 1, 1, 2, 18);
            // Id, TimeCreated, TimeModified and EditSequence head the table, so they are built
            // first to match the CustomerAdd order.
            id = new TextField(this, JavaString.of(""), JavaString.of("Id"), JavaString.of("ListID"), 2, 0, 2);
            created = new TextField(this, JavaString.of(""), JavaString.of("TimeCreated"), JavaString.of("TimeCreated"), 2, 2, 0);
            modified = new TextField(this, JavaString.of(""), JavaString.of("TimeModified"), JavaString.of("TimeModified"), 2, 2, 0);
            editSequence = new TextField(this, JavaString.of(""), JavaString.of("EditSequence"), JavaString.of("EditSequence"), 2, 0, 2, 16);
            // Several property names differ from their element names: CustomerName/Name,
            // MiddleInitial/MiddleName, ContactName/Contact and AltContactName/AltContact. The
            // accessors below go by the field variable, not by either name.
            name = new TextField(this, JavaString.of(""), JavaString.of("CustomerName"), JavaString.of("Name"), 0, 1, 2, 41);
            // IsActive starts as true, so a new customer is active unless it is cleared.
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
            // creditCard has to come after its six members, and the whole group counts as one
            // entry of table.
            creditCard = new FieldGroup(this, JavaString.of("CreditCardInfo"), 1, 1, 2, cardNumber, cardMonth, cardYear, nameOnCard, cardAddress, cardPostalCode);
            notes = new TextField(this, JavaString.of(""), JavaString.of("Notes"), JavaString.of("Notes"), 1, 1, 2, 4095);
            // contact is not a field and is not in table. It only links contactName to salutation,
            // firstName, middleName and lastName so that setContact fills the parts, so it must be
            // built after those five fields.
            contact = new ContactName(contactName, salutation, firstName, middleName, lastName);
            // fieldCount has to equal the length of table (31 entries). The table follows the
            // CustomerAdd order, so moving an entry breaks that order.
            base.fieldCount = 31;
            base.table = new Field[] { id, created, modified, editSequence, name, isActive, parent, companyName, salutation, firstName, middleName, lastName, billAddress, shipAddress, phone, altPhone, fax, email, contactName, altContact, customerType, terms, salesRep, balance, taxCode, taxItem, resaleNumber, accountNumber, creditLimit, creditCard, notes };
        }
        /// <summary>
        /// The fields are built after the base constructor. An owner that is not an ICustomerOwner,
        /// null included, leaves component as the base set it.
        /// </summary>
        public CustomerRecord(Object owner, Object context) : base(context)
        {
            if (owner is ICustomerOwner)
            {
                component = owner;
            }
            buildFields();
        }
        public JavaString getAccountNumber()
        {
            return accountNumber.getValue();
        }
        public void setAccountNumber(JavaString value)
        {
            accountNumber.setValue(value);
        }
        public JavaString getAltContact()
        {
            return altContact.getValue();
        }
        public void setAltContact(JavaString value)
        {
            altContact.setValue(value);
        }
        public JavaString getAltPhone()
        {
            return altPhone.getValue();
        }
        public void setAltPhone(JavaString value)
        {
            altPhone.setValue(value);
        }
        /// <summary>
        /// This record offers no setter for Balance, only this getter.
        /// </summary>
        public int getBalance()
        {
            return balance.getValue();
        }
        public JavaString getBillAddress()
        {
            return billAddress.getValue();
        }
        public void setBillAddress(JavaString value)
        {
            billAddress.setValue(value);
        }
        public JavaString getCompanyName()
        {
            return companyName.getValue();
        }
        public void setCompanyName(JavaString value)
        {
            companyName.setValue(value);
        }
        /// <summary>
        /// This reads through ContactName, which holds the same contactName field that is in table.
        /// </summary>
        public JavaString getContact()
        {
            return contact.getContact();
        }
        /// <summary>
        /// Besides the contact, this overwrites Salutation, FirstName, MiddleInitial and LastName
        /// with whatever the parser makes of value. Set those parts after the contact to keep your
        /// own values.
        /// </summary>
        public void setContact(JavaString value)
        {
            contact.setContact(value);
        }
        public JavaString getCardAddress()
        {
            return cardAddress.getValue();
        }
        public void setCardAddress(JavaString value)
        {
            cardAddress.setValue(value);
        }
        /// <summary>
        /// Month and year are plain numbers inside CreditCardInfo, and both start at 0.
        /// </summary>
        public int getCardMonth()
        {
            return cardMonth.getValue();
        }
        public void setCardMonth(int value)
        {
            cardMonth.setValue(value);
        }
        public int getCardYear()
        {
            return cardYear.getValue();
        }
        public void setCardYear(int value)
        {
            cardYear.setValue(value);
        }
        public JavaString getCardNumber()
        {
            return cardNumber.getValue();
        }
        public void setCardNumber(JavaString value)
        {
            cardNumber.setValue(value);
        }
        public JavaString getCardPostalCode()
        {
            return cardPostalCode.getValue();
        }
        public void setCardPostalCode(JavaString value)
        {
            cardPostalCode.setValue(value);
        }
        public int getCreditLimit()
        {
            return creditLimit.getValue();
        }
        public void setCreditLimit(int value)
        {
            creditLimit.setValue(value);
        }
        public JavaString getName()
        {
            return name.getValue();
        }
        public void setName(JavaString value)
        {
            name.setValue(value);
        }
        /// <summary>
        /// Each reference (customer type, parent, sales rep, tax code, tax item, terms) is exposed
        /// as an Id and a Name pair, and both halves of a pair go to the same RefField.
        /// </summary>
        public JavaString getCustomerTypeId()
        {
            return customerType.getId();
        }
        public void setCustomerTypeId(JavaString value)
        {
            customerType.setId(value);
        }
        public JavaString getCustomerTypeName()
        {
            return customerType.getName();
        }
        public void setCustomerTypeName(JavaString value)
        {
            customerType.setName(value);
        }
        public JavaString getEmail()
        {
            return email.getValue();
        }
        public void setEmail(JavaString value)
        {
            email.setValue(value);
        }
        public JavaString getFax()
        {
            return fax.getValue();
        }
        public void setFax(JavaString value)
        {
            fax.setValue(value);
        }
        public bool getIsActive()
        {
            return isActive.getValue();
        }
        public void setIsActive(bool value)
        {
            isActive.setValue(value);
        }
        public JavaString getNameOnCard()
        {
            return nameOnCard.getValue();
        }
        public void setNameOnCard(JavaString value)
        {
            nameOnCard.setValue(value);
        }
        public JavaString getNotes()
        {
            return notes.getValue();
        }
        public void setNotes(JavaString value)
        {
            notes.setValue(value);
        }
        public JavaString getParentId()
        {
            return parent.getId();
        }
        public void setParentId(JavaString value)
        {
            parent.setId(value);
        }
        public JavaString getParentName()
        {
            return parent.getName();
        }
        public void setParentName(JavaString value)
        {
            parent.setName(value);
        }
        public JavaString getPhone()
        {
            return phone.getValue();
        }
        public void setPhone(JavaString value)
        {
            phone.setValue(value);
        }
        /// <summary>
        /// There is no setter for Id (ListID) here.
        /// </summary>
        public JavaString getId()
        {
            return id.getValue();
        }
        public JavaString getResaleNumber()
        {
            return resaleNumber.getValue();
        }
        public void setResaleNumber(JavaString value)
        {
            resaleNumber.setValue(value);
        }
        public JavaString getSalesRepId()
        {
            return salesRep.getId();
        }
        public void setSalesRepId(JavaString value)
        {
            salesRep.setId(value);
        }
        public JavaString getSalesRepName()
        {
            return salesRep.getName();
        }
        public void setSalesRepName(JavaString value)
        {
            salesRep.setName(value);
        }
        public JavaString getShipAddress()
        {
            return shipAddress.getValue();
        }
        public void setShipAddress(JavaString value)
        {
            shipAddress.setValue(value);
        }
        public JavaString getTaxCodeId()
        {
            return taxCode.getId();
        }
        public void setTaxCodeId(JavaString value)
        {
            taxCode.setId(value);
        }
        public JavaString getTaxCodeName()
        {
            return taxCode.getName();
        }
        public void setTaxCodeName(JavaString value)
        {
            taxCode.setName(value);
        }
        public JavaString getTaxItemId()
        {
            return taxItem.getId();
        }
        public void setTaxItemId(JavaString value)
        {
            taxItem.setId(value);
        }
        public JavaString getTaxItemName()
        {
            return taxItem.getName();
        }
        public void setTaxItemName(JavaString value)
        {
            taxItem.setName(value);
        }
        public JavaString getTermsId()
        {
            return terms.getId();
        }
        public void setTermsId(JavaString value)
        {
            terms.setId(value);
        }
        public JavaString getTermsName()
        {
            return terms.getName();
        }
        public void setTermsName(JavaString value)
        {
            terms.setName(value);
        }
    }
}
