using System;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    internal class VendorRecord : ListRecord
    {
        internal ContactName contact;
        internal TextField id;
        internal TextField created;
        internal TextField modified;
        internal TextField editSequence;
        internal TextField name;
        internal BoolField isActive;
        internal TextField companyName;
        internal TextField salutation;
        internal TextField firstName;
        internal TextField middleName;
        internal TextField lastName;
        internal AddressField address;
        internal TextField phone;
        internal TextField altPhone;
        internal TextField fax;
        internal TextField email;
        internal TextField contactName;
        internal TextField altContact;
        internal TextField nameOnCheck;
        internal TextField accountNumber;
        internal TextField notes;
        internal RefField vendorType;
        internal RefField terms;
        internal NumberField creditLimit;
        internal TaxIdField taxIdentity;
        internal BoolField eligibleFor1099;
        internal NumberField balance;
        internal NumberField openingBalance;
        internal DateField openingBalanceDate;
        internal override JavaString recordType()
        {
            return JavaString.of("Vendor");
        }
        protected internal override void buildFields()
        {
            // The field table has 29 slots and every index from 0 to 28 is filled below; fieldCount must
            // match the array length.
            base.table = new Field[29];
            base.fieldCount = 29;
            // Trailing numbers are the usage codes for Add, Mod and export, plus an optional maximum length
            // where a fourth is given; 0 means no limit.
            id = new TextField(this, JavaString.of(""), JavaString.of("Id"), JavaString.of("ListID"), 2, 0, 2);
            created = new TextField(this, JavaString.of(""), JavaString.of("TimeCreated"), JavaString.of("TimeCreated"), 2, 2, 0);
            modified = new TextField(this, JavaString.of(""), JavaString.of("TimeModified"), JavaString.of("TimeModified"), 2, 2, 0);
            editSequence = new TextField(this, JavaString.of(""), JavaString.of("EditSequence"), JavaString.of("EditSequence"), 2, 0, 2, 16);
            // The property is VendorName but the XML element is Name; the two name arguments
            // differ on purpose for several fields.
            name = new TextField(this, JavaString.of(""), JavaString.of("VendorName"), JavaString.of("Name"), 0, 1, 2, 41);
            isActive = new BoolField(this, true, JavaString.of("IsActive"), JavaString.of("IsActive"), 1, 1, 2);
            companyName = new TextField(this, JavaString.of(""), JavaString.of("CompanyName"), JavaString.of("CompanyName"), 1, 1, 2, 41);
            salutation = new TextField(this, JavaString.of(""), JavaString.of("Salutation"), JavaString.of("Salutation"), 1, 1, 2, 15);
            firstName = new TextField(this, JavaString.of(""), JavaString.of("FirstName"), JavaString.of("FirstName"), 1, 1, 2, 25);
            // MiddleInitial maps to the MiddleName element and is capped at 5 characters.
            middleName = new TextField(this, JavaString.of(""), JavaString.of("MiddleInitial"), JavaString.of("MiddleName"), 1, 1, 2, 5);
            lastName = new TextField(this, JavaString.of(""), JavaString.of("LastName"), JavaString.of("LastName"), 1, 1, 2, 25);
            address = new AddressField(this, JavaString.of(""), JavaString.of("Address"), JavaString.of("VendorAddress"), 3, 1, 2);
            phone = new TextField(this, JavaString.of(""), JavaString.of("Phone"), JavaString.of("Phone"), 1, 1, 2, 21);
            altPhone = new TextField(this, JavaString.of(""), JavaString.of("AltPhone"), JavaString.of("AltPhone"), 1, 1, 2, 21);
            fax = new TextField(this, JavaString.of(""), JavaString.of("Fax"), JavaString.of("Fax"), 1, 1, 2, 21);
            email = new TextField(this, JavaString.of(""), JavaString.of("Email"), JavaString.of("Email"), 1, 1, 2, 99);
            contactName = new TextField(this, JavaString.of(""), JavaString.of("SeparateContact"), JavaString.of("Contact"), 1, 1, 2, 41);
            altContact = new TextField(this, JavaString.of(""), JavaString.of("AltContactName"), JavaString.of("AltContact"), 1, 1, 2, 41);
            nameOnCheck = new TextField(this, JavaString.of(""), JavaString.of("NameOnCheck"), JavaString.of("NameOnCheck"), 1, 1, 2, 41);
            accountNumber = new TextField(this, JavaString.of(""), JavaString.of("AccountNumber"), JavaString.of("AccountNumber"), 1, 1, 2, 99);
            vendorType = new RefField(this, JavaString.of(""), JavaString.of("VendorType"), JavaString.of("VendorTypeRef"), 1, 1, 2);
            terms = new RefField(this, JavaString.of(""), JavaString.of("Terms"), JavaString.of("TermsRef"), 1, 1, 2);
            creditLimit = new NumberField(this, 0, JavaString.of("CreditLimit"), JavaString.of("CreditLimit"), 1, 1, 2);
            taxIdentity = new TaxIdField(this, JavaString.of(""), JavaString.of("TaxIdentity"), JavaString.of("VendorTaxIdent"), 3, 1, 2);
            eligibleFor1099 = new BoolField(this, false, JavaString.of("EligibleFor1099"), JavaString.of("IsVendorEligibleFor1099"), 1, 1, 2);
            balance = new NumberField(this, 0, JavaString.of("Balance"), JavaString.of("Balance"), 2, 2, 2);
            openingBalance = new NumberField(this, 0, JavaString.of("OpeningBalance"), JavaString.of("OpenBalance"), 1, 2, 2);
            openingBalanceDate = new DateField(this, JavaString.of(""), JavaString.of("OpeningBalanceDate"), JavaString.of("OpenBalanceDate"), 1, 2, 2);
            notes = new TextField(this, JavaString.of(""), JavaString.of("Notes"), JavaString.of("Notes"), 1, 1, 2);
            // The separate contact and the four name parts are tied together here so the full
            // contact name and its parts stay consistent.
            contact = new ContactName(contactName, salutation, firstName, middleName, lastName);
            // These fields carry a "3.0" marker passed to setMinimumVersion; they are the ones added after the
            // base field set.
            isActive.setMinimumVersion(JavaString.of("3.0"));
            vendorType.setMinimumVersion(JavaString.of("3.0"));
            terms.setMinimumVersion(JavaString.of("3.0"));
            creditLimit.setMinimumVersion(JavaString.of("3.0"));
            taxIdentity.setMinimumVersion(JavaString.of("3.0"));
            eligibleFor1099.setMinimumVersion(JavaString.of("3.0"));
            // The 1099 flag gets an alternate element name, IsVendorEligibleForT4A, passed to setAlternateName.
            eligibleFor1099.setAlternateName(JavaString.of("IsVendorEligibleForT4A"));
            base.table[0] = id;
            base.table[1] = created;
            base.table[2] = modified;
            base.table[3] = editSequence;
            base.table[4] = name;
            base.table[5] = isActive;
            base.table[6] = companyName;
            base.table[7] = salutation;
            base.table[8] = firstName;
            base.table[9] = middleName;
            base.table[10] = lastName;
            base.table[11] = address;
            base.table[12] = phone;
            base.table[13] = altPhone;
            base.table[14] = fax;
            base.table[15] = email;
            base.table[16] = contactName;
            base.table[17] = altContact;
            base.table[18] = nameOnCheck;
            base.table[19] = accountNumber;
            // Slot 20 is left for Notes, which is assigned last; the order of these assignments
            // does not matter, only the indexes do.
            base.table[21] = vendorType;
            base.table[22] = terms;
            base.table[23] = creditLimit;
            base.table[24] = taxIdentity;
            base.table[25] = eligibleFor1099;
            base.table[26] = balance;
            base.table[27] = openingBalance;
            base.table[28] = openingBalanceDate;
            base.table[20] = notes;
        }
        /// <summary>
        /// The owner is kept only when it is an IVendorOwner; any other owner is ignored. Fields are
        /// built after the base constructor runs.
        /// </summary>
        public VendorRecord(Object owner, Object context) : base(context)
        {
            if (owner is IVendorOwner)
            {
                component = owner;
            }
            buildFields();
        }
        public JavaString getId()
        {
            return id.getValue();
        }
        public JavaString getName()
        {
            return name.getValue();
        }
        public bool getIsActive()
        {
            return isActive.getValue();
        }
        public JavaString getCompanyName()
        {
            return companyName.getValue();
        }
        public JavaString getContact()
        {
            // Reads the combined contact name from contact rather than a single field.
            return contact.getContact();
        }
        public JavaString getAltContact()
        {
            return altContact.getValue();
        }
        public JavaString getNameOnCheck()
        {
            return nameOnCheck.getValue();
        }
        public JavaString getAddress()
        {
            return address.getValue();
        }
        public JavaString getPhone()
        {
            return phone.getValue();
        }
        public JavaString getAltPhone()
        {
            return altPhone.getValue();
        }
        public JavaString getFax()
        {
            return fax.getValue();
        }
        public JavaString getEmail()
        {
            return email.getValue();
        }
        /// <summary>
        /// Balance is read as an integer value from balance.
        /// </summary>
        public int getBalance()
        {
            return balance.getValue();
        }
        public JavaString getTaxIdentity()
        {
            return taxIdentity.getValue();
        }
        public bool getEligibleFor1099()
        {
            return eligibleFor1099.getValue();
        }
        public JavaString getAccountNumber()
        {
            return accountNumber.getValue();
        }
        public int getCreditLimit()
        {
            return creditLimit.getValue();
        }
        public JavaString getVendorTypeName()
        {
            return vendorType.getName();
        }
        public JavaString getVendorTypeId()
        {
            return vendorType.getId();
        }
        public JavaString getTermsName()
        {
            return terms.getName();
        }
        public JavaString getTermsId()
        {
            return terms.getId();
        }
        public JavaString getNotes()
        {
            return notes.getValue();
        }
        public void setName(JavaString value)
        {
            name.setValue(value);
        }
        public void setIsActive(bool value)
        {
            isActive.setValue(value);
        }
        public void setCompanyName(JavaString value)
        {
            companyName.setValue(value);
        }
        public void setContact(JavaString value)
        {
            // Setting the contact goes through contact so the name parts are updated with it.
            contact.setContact(value);
        }
        public void setAltContact(JavaString value)
        {
            altContact.setValue(value);
        }
        public void setNameOnCheck(JavaString value)
        {
            nameOnCheck.setValue(value);
        }
        public void setAddress(JavaString value)
        {
            address.setValue(value);
        }
        public void setPhone(JavaString value)
        {
            phone.setValue(value);
        }
        public void setAltPhone(JavaString value)
        {
            altPhone.setValue(value);
        }
        public void setFax(JavaString value)
        {
            fax.setValue(value);
        }
        public void setEmail(JavaString value)
        {
            email.setValue(value);
        }
        public void setTaxIdentity(JavaString value)
        {
            taxIdentity.setValue(value);
        }
        public void setEligibleFor1099(bool value)
        {
            eligibleFor1099.setValue(value);
        }
        public void setAccountNumber(JavaString value)
        {
            accountNumber.setValue(value);
        }
        public void setCreditLimit(int value)
        {
            creditLimit.setValue(value);
        }
        public void setVendorTypeId(JavaString value)
        {
            vendorType.setId(value);
        }
        public void setVendorTypeName(JavaString value)
        {
            vendorType.setName(value);
        }
        public void setTermsId(JavaString value)
        {
            terms.setId(value);
        }
        public void setTermsName(JavaString value)
        {
            terms.setName(value);
        }
        public void setNotes(JavaString value)
        {
            // Notes is set with store directly, so unlike the other setters it does not call setAssigned(true)
            // first.
            notes.store(value);
        }
        /// <summary>
        /// A vendor marked eligible for 1099 must have an address; otherwise error 109 is thrown.
        /// </summary>
        protected internal override void check(int action)
        {
            if (eligibleFor1099.getValue() && !address.isGiven())
            {
                throw new CodedException(109);
            }
        }
        /// <summary>
        /// Only field 11 (Address) and field 24 (TaxIdentity) have conditional usage; asking for
        /// any other field is an internal error 904.
        /// </summary>
        protected internal override int usageFor(int field, int action)
        {
            int usage;
            switch (field)
            {
                case 11:
                    // Address usage is 0 when the vendor is 1099-eligible, else 1.
                    usage = eligibleFor1099.getValue() ? 0 : 1;
                    break;
                case 24:
                    // Tax identity usage is 0 only when the vendor is 1099-eligible and the tax ID
                    // differs from its default.
                    usage = eligibleFor1099.getValue() && taxIdentity.differsFromDefault() ? 0 : 1;
                    break;
                default:
                    throw new CodedException(904, JavaString.of("Internal error: Unknown usage for field " + field));
            }
            return usage;
        }
    }
}
