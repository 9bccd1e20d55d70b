using System;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    internal class VendorRecord : ListRecord
    {
        internal ContactName acl;
        internal TextField acm;
        internal TextField acn;
        internal TextField aco;
        internal TextField acp;
        internal TextField acq;
        internal BoolField acr;
        internal TextField acs;
        internal TextField act;
        internal TextField acu;
        internal TextField acv;
        internal TextField acw;
        internal AddressField acx;
        internal TextField acy;
        internal TextField acz;
        internal TextField ada;
        internal TextField adb;
        internal TextField adc;
        internal TextField ade;
        internal TextField adf;
        internal TextField adg;
        internal TextField adh;
        internal RefField w;
        internal RefField x;
        internal NumberField y;
        internal TaxIdField z;
        internal BoolField aa;
        internal NumberField ab;
        internal NumberField ac;
        internal DateField ad;
        internal override JavaString recordType()
        {
            JavaString value = JavaString.of("Vendor");
            return value;
        }
        protected internal override void buildFields()
        {
            // The field table has 29 slots and every index from 0 to 28 is filled below; l must
            // match the array length.
            base.table = new Field[29];
            base.fieldCount = 29;
            // Trailing numbers are kind, read mode and write mode, plus an optional maximum length
            // where a fourth is given; 0 means no limit.
            acm = new TextField((object)(this), JavaString.of(""), JavaString.of("Id"), JavaString.of("ListID"), 2, 0, 2);
            acn = new TextField((object)(this), JavaString.of(""), JavaString.of("TimeCreated"), JavaString.of("TimeCreated"), 2, 2, 0);
            aco = new TextField((object)(this), JavaString.of(""), JavaString.of("TimeModified"), JavaString.of("TimeModified"), 2, 2, 0);
            acp = new TextField((object)(this), JavaString.of(""), JavaString.of("EditSequence"), JavaString.of("EditSequence"), 2, 0, 2, 16);
            // The property is VendorName but the XML element is Name; the two name arguments
            // differ on purpose for several fields.
            acq = new TextField((object)(this), JavaString.of(""), JavaString.of("VendorName"), JavaString.of("Name"), 0, 1, 2, 41);
            acr = new BoolField(this, true, JavaString.of("IsActive"), JavaString.of("IsActive"), 1, 1, 2);
            acs = new TextField((object)(this), JavaString.of(""), JavaString.of("CompanyName"), JavaString.of("CompanyName"), 1, 1, 2, 41);
            act = new TextField((object)(this), JavaString.of(""), JavaString.of("Salutation"), JavaString.of("Salutation"), 1, 1, 2, 15);
            acu = new TextField((object)(this), JavaString.of(""), JavaString.of("FirstName"), JavaString.of("FirstName"), 1, 1, 2, 25);
            // MiddleInitial maps to the MiddleName element and is capped at 5 characters.
            acv = new TextField((object)(this), JavaString.of(""), JavaString.of("MiddleInitial"), JavaString.of("MiddleName"), 1, 1, 2, 5);
            acw = new TextField((object)(this), JavaString.of(""), JavaString.of("LastName"), JavaString.of("LastName"), 1, 1, 2, 25);
            acx = new AddressField((object)(this), JavaString.of(""), JavaString.of("Address"), JavaString.of("VendorAddress"), 3, 1, 2);
            acy = new TextField((object)(this), JavaString.of(""), JavaString.of("Phone"), JavaString.of("Phone"), 1, 1, 2, 21);
            acz = new TextField((object)(this), JavaString.of(""), JavaString.of("AltPhone"), JavaString.of("AltPhone"), 1, 1, 2, 21);
            ada = new TextField((object)(this), JavaString.of(""), JavaString.of("Fax"), JavaString.of("Fax"), 1, 1, 2, 21);
            adb = new TextField((object)(this), JavaString.of(""), JavaString.of("Email"), JavaString.of("Email"), 1, 1, 2, 99);
            adc = new TextField((object)(this), JavaString.of(""), JavaString.of("SeparateContact"), JavaString.of("Contact"), 1, 1, 2, 41);
            ade = new TextField((object)(this), JavaString.of(""), JavaString.of("AltContactName"), JavaString.of("AltContact"), 1, 1, 2, 41);
            adf = new TextField((object)(this), JavaString.of(""), JavaString.of("NameOnCheck"), JavaString.of("NameOnCheck"), 1, 1, 2, 41);
            adg = new TextField((object)(this), JavaString.of(""), JavaString.of("AccountNumber"), JavaString.of("AccountNumber"), 1, 1, 2, 99);
            w = new RefField(this, JavaString.of(""), JavaString.of("VendorType"), JavaString.of("VendorTypeRef"), 1, 1, 2);
            x = new RefField(this, JavaString.of(""), JavaString.of("Terms"), JavaString.of("TermsRef"), 1, 1, 2);
            y = new NumberField((object)(this), 0, JavaString.of("CreditLimit"), JavaString.of("CreditLimit"), 1, 1, 2);
            z = new TaxIdField(this, JavaString.of(""), JavaString.of("TaxIdentity"), JavaString.of("VendorTaxIdent"), 3, 1, 2);
            aa = new BoolField(this, false, JavaString.of("EligibleFor1099"), JavaString.of("IsVendorEligibleFor1099"), 1, 1, 2);
            ab = new NumberField((object)(this), 0, JavaString.of("Balance"), JavaString.of("Balance"), 2, 2, 2);
            ac = new NumberField((object)(this), 0, JavaString.of("OpeningBalance"), JavaString.of("OpenBalance"), 1, 2, 2);
            ad = new DateField((object)(this), JavaString.of(""), JavaString.of("OpeningBalanceDate"), JavaString.of("OpenBalanceDate"), 1, 2, 2);
            adh = new TextField((object)(this), JavaString.of(""), JavaString.of("Notes"), JavaString.of("Notes"), 1, 1, 2);
            // The separate contact and the four name parts are tied together here so the full
            // contact name and its parts stay consistent.
            acl = new ContactName(adc, act, acu, acv, acw);
            // These fields carry a "3.0" marker passed to setMinimumVersion; they are the ones added after the
            // base field set.
            acr.setMinimumVersion(JavaString.of("3.0"));
            w.setMinimumVersion(JavaString.of("3.0"));
            x.setMinimumVersion(JavaString.of("3.0"));
            y.setMinimumVersion(JavaString.of("3.0"));
            z.setMinimumVersion(JavaString.of("3.0"));
            aa.setMinimumVersion(JavaString.of("3.0"));
            // The 1099 flag gets an alternate element name, IsVendorEligibleForT4A, passed to setAlternateName.
            aa.setAlternateName(JavaString.of("IsVendorEligibleForT4A"));
            base.table[0] = acm;
            base.table[1] = acn;
            base.table[2] = aco;
            base.table[3] = acp;
            base.table[4] = acq;
            base.table[5] = acr;
            base.table[6] = acs;
            base.table[7] = act;
            base.table[8] = acu;
            base.table[9] = acv;
            base.table[10] = acw;
            base.table[11] = acx;
            base.table[12] = acy;
            base.table[13] = acz;
            base.table[14] = ada;
            base.table[15] = adb;
            base.table[16] = adc;
            base.table[17] = ade;
            base.table[18] = adf;
            base.table[19] = adg;
            // Slot 20 is left for Notes, which is assigned last; the order of these assignments
            // does not matter, only the indexes do.
            base.table[21] = w;
            base.table[22] = x;
            base.table[23] = y;
            base.table[24] = z;
            base.table[25] = aa;
            base.table[26] = ab;
            base.table[27] = ac;
            base.table[28] = ad;
            base.table[20] = adh;
        }
        /// <summary>
        /// The owner is kept only when it is an IVendorOwner; any other owner is ignored. Fields are
        /// built after the base constructor runs.
        /// </summary>
        public VendorRecord(Object owner, Object context) : base(context)
        {
            if (owner is IVendorOwner)
            {
                component = (IVendorOwner)owner;
            }
            buildFields();
        }
        public JavaString v()
        {
            JavaString value = acm.getValue();
            return value;
        }
        public JavaString d()
        {
            JavaString value = acq.getValue();
            return value;
        }
        public bool s()
        {
            bool value = acr.getValue();
            return value;
        }
        public JavaString q()
        {
            JavaString value = acs.getValue();
            return value;
        }
        public JavaString f()
        {
            // Reads the combined contact name from acl rather than a single field.
            JavaString value = acl.getContact();
            return value;
        }
        public JavaString a()
        {
            JavaString value = ade.getValue();
            return value;
        }
        public JavaString i()
        {
            JavaString value = adf.getValue();
            return value;
        }
        public JavaString l()
        {
            JavaString value = acx.getValue();
            return value;
        }
        public JavaString u()
        {
            JavaString value = acy.getValue();
            return value;
        }
        public JavaString g()
        {
            JavaString value = acz.getValue();
            return value;
        }
        public JavaString t()
        {
            JavaString value = ada.getValue();
            return value;
        }
        public JavaString k()
        {
            JavaString value = adb.getValue();
            return value;
        }
        /// <summary>
        /// Balance is read as an integer value from ab.
        /// </summary>
        public int m()
        {
            int value = ab.getValue();
            return value;
        }
        public JavaString b()
        {
            JavaString value = z.getValue();
            return value;
        }
        public bool c()
        {
            bool value = aa.getValue();
            return value;
        }
        public JavaString r()
        {
            JavaString value = adg.getValue();
            return value;
        }
        public int j()
        {
            int value = y.getValue();
            return value;
        }
        public JavaString o()
        {
            JavaString value = w.getName();
            return value;
        }
        public JavaString p()
        {
            JavaString value = w.getId();
            return value;
        }
        public JavaString n()
        {
            JavaString value = x.getName();
            return value;
        }
        public JavaString h()
        {
            JavaString value = x.getId();
            return value;
        }
        public JavaString e()
        {
            JavaString value = adh.getValue();
            return value;
        }
        public void a(JavaString value)
        {
            acq.setValue(value);
        }
        public void b(bool value)
        {
            acr.setValue(value);
        }
        public void l(JavaString value)
        {
            acs.setValue(value);
        }
        public void m(JavaString value)
        {
            // Setting the contact goes through acl so the name parts are updated with it.
            acl.setContact(value);
        }
        public void h(JavaString value)
        {
            ade.setValue(value);
        }
        public void i(JavaString value)
        {
            adf.setValue(value);
        }
        public void f(JavaString value)
        {
            acx.setValue(value);
        }
        public void o(JavaString value)
        {
            acy.setValue(value);
        }
        public void t(JavaString value)
        {
            acz.setValue(value);
        }
        public void s(JavaString value)
        {
            ada.setValue(value);
        }
        public void q(JavaString value)
        {
            adb.setValue(value);
        }
        public void g(JavaString value)
        {
            z.setValue(value);
        }
        public void a(bool value)
        {
            aa.setValue(value);
        }
        public void e(JavaString value)
        {
            adg.setValue(value);
        }
        public void a(int value)
        {
            y.setValue(value);
        }
        public void j(JavaString value)
        {
            w.setId(value);
        }
        public void n(JavaString value)
        {
            w.setName(value);
        }
        public void r(JavaString value)
        {
            x.setId(value);
        }
        public void k(JavaString value)
        {
            x.setName(value);
        }
        public void d(JavaString value)
        {
            // Notes is set with store directly, so unlike the other setters it does not call setAssigned(true)
            // first.
            adh.store(value);
        }
        /// <summary>
        /// A vendor marked eligible for 1099 must have an address; otherwise error 109 is thrown.
        /// </summary>
        protected internal override void check(int action)
        {
            if (aa.getValue() && !acx.isGiven())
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
            int index = field;
            switch (index)
            {
                case 11:
                    // Address usage is 0 when the vendor is 1099-eligible, else 1.
                    usage = aa.getValue() ? 0 : 1;
                    break;
                case 24:
                    // Tax identity usage is 0 only when the vendor is 1099-eligible and the tax ID
                    // differs from its default.
                    usage = aa.getValue() && z.differsFromDefault() ? 0 : 1;
                    break;
                default:
                    throw new CodedException(904, JavaString.of("Internal error: Unknown usage for field " + field));
            }
            return usage;
        }
    }
}
