using System;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    internal class ibq40e2 : ibq40aj
    {
        internal ibq40dn acl;
        internal ibq40a8 acm;
        internal ibq40a8 acn;
        internal ibq40a8 aco;
        internal ibq40a8 acp;
        internal ibq40a8 acq;
        internal ibq40dw acr;
        internal ibq40a8 acs;
        internal ibq40a8 act;
        internal ibq40a8 acu;
        internal ibq40a8 acv;
        internal ibq40a8 acw;
        internal ibq40ar acx;
        internal ibq40a8 acy;
        internal ibq40a8 acz;
        internal ibq40a8 ada;
        internal ibq40a8 adb;
        internal ibq40a8 adc;
        internal ibq40a8 ade;
        internal ibq40a8 adf;
        internal ibq40a8 adg;
        internal ibq40a8 adh;
        internal ibq40ae w;
        internal ibq40ae x;
        internal ibq40cq y;
        internal ibq40bs z;
        internal ibq40dw aa;
        internal ibq40cq ab;
        internal ibq40cq ac;
        internal ibq40b6 ad;
        internal override ibq40n c2()
        {
            ibq40n value = ibq40n.a("Vendor");
            return value;
        }
        protected internal override void c7()
        {
            // The field table has 29 slots and every index from 0 to 28 is filled below; l must
            // match the array length.
            base.k = new ibq40w[29];
            base.l = 29;
            // Trailing numbers are kind, read mode and write mode, plus an optional maximum length
            // where a fourth is given; 0 means no limit.
            acm = new ibq40a8((object)(this), ibq40n.a(""), ibq40n.a("Id"), ibq40n.a("ListID"), 2, 0, 2);
            acn = new ibq40a8((object)(this), ibq40n.a(""), ibq40n.a("TimeCreated"), ibq40n.a("TimeCreated"), 2, 2, 0);
            aco = new ibq40a8((object)(this), ibq40n.a(""), ibq40n.a("TimeModified"), ibq40n.a("TimeModified"), 2, 2, 0);
            acp = new ibq40a8((object)(this), ibq40n.a(""), ibq40n.a("EditSequence"), ibq40n.a("EditSequence"), 2, 0, 2, 16);
            // The property is VendorName but the XML element is Name; the two name arguments
            // differ on purpose for several fields.
            acq = new ibq40a8((object)(this), ibq40n.a(""), ibq40n.a("VendorName"), ibq40n.a("Name"), 0, 1, 2, 41);
            acr = new ibq40dw(this, true, ibq40n.a("IsActive"), ibq40n.a("IsActive"), 1, 1, 2);
            acs = new ibq40a8((object)(this), ibq40n.a(""), ibq40n.a("CompanyName"), ibq40n.a("CompanyName"), 1, 1, 2, 41);
            act = new ibq40a8((object)(this), ibq40n.a(""), ibq40n.a("Salutation"), ibq40n.a("Salutation"), 1, 1, 2, 15);
            acu = new ibq40a8((object)(this), ibq40n.a(""), ibq40n.a("FirstName"), ibq40n.a("FirstName"), 1, 1, 2, 25);
            // MiddleInitial maps to the MiddleName element and is capped at 5 characters.
            acv = new ibq40a8((object)(this), ibq40n.a(""), ibq40n.a("MiddleInitial"), ibq40n.a("MiddleName"), 1, 1, 2, 5);
            acw = new ibq40a8((object)(this), ibq40n.a(""), ibq40n.a("LastName"), ibq40n.a("LastName"), 1, 1, 2, 25);
            acx = new ibq40ar((object)(this), ibq40n.a(""), ibq40n.a("Address"), ibq40n.a("VendorAddress"), 3, 1, 2);
            acy = new ibq40a8((object)(this), ibq40n.a(""), ibq40n.a("Phone"), ibq40n.a("Phone"), 1, 1, 2, 21);
            acz = new ibq40a8((object)(this), ibq40n.a(""), ibq40n.a("AltPhone"), ibq40n.a("AltPhone"), 1, 1, 2, 21);
            ada = new ibq40a8((object)(this), ibq40n.a(""), ibq40n.a("Fax"), ibq40n.a("Fax"), 1, 1, 2, 21);
            adb = new ibq40a8((object)(this), ibq40n.a(""), ibq40n.a("Email"), ibq40n.a("Email"), 1, 1, 2, 99);
            adc = new ibq40a8((object)(this), ibq40n.a(""), ibq40n.a("SeparateContact"), ibq40n.a("Contact"), 1, 1, 2, 41);
            ade = new ibq40a8((object)(this), ibq40n.a(""), ibq40n.a("AltContactName"), ibq40n.a("AltContact"), 1, 1, 2, 41);
            adf = new ibq40a8((object)(this), ibq40n.a(""), ibq40n.a("NameOnCheck"), ibq40n.a("NameOnCheck"), 1, 1, 2, 41);
            adg = new ibq40a8((object)(this), ibq40n.a(""), ibq40n.a("AccountNumber"), ibq40n.a("AccountNumber"), 1, 1, 2, 99);
            w = new ibq40ae(this, ibq40n.a(""), ibq40n.a("VendorType"), ibq40n.a("VendorTypeRef"), 1, 1, 2);
            x = new ibq40ae(this, ibq40n.a(""), ibq40n.a("Terms"), ibq40n.a("TermsRef"), 1, 1, 2);
            y = new ibq40cq((object)(this), 0, ibq40n.a("CreditLimit"), ibq40n.a("CreditLimit"), 1, 1, 2);
            z = new ibq40bs(this, ibq40n.a(""), ibq40n.a("TaxIdentity"), ibq40n.a("VendorTaxIdent"), 3, 1, 2);
            aa = new ibq40dw(this, false, ibq40n.a("EligibleFor1099"), ibq40n.a("IsVendorEligibleFor1099"), 1, 1, 2);
            ab = new ibq40cq((object)(this), 0, ibq40n.a("Balance"), ibq40n.a("Balance"), 2, 2, 2);
            ac = new ibq40cq((object)(this), 0, ibq40n.a("OpeningBalance"), ibq40n.a("OpenBalance"), 1, 2, 2);
            ad = new ibq40b6((object)(this), ibq40n.a(""), ibq40n.a("OpeningBalanceDate"), ibq40n.a("OpenBalanceDate"), 1, 2, 2);
            adh = new ibq40a8((object)(this), ibq40n.a(""), ibq40n.a("Notes"), ibq40n.a("Notes"), 1, 1, 2);
            // The separate contact and the four name parts are tied together here so the full
            // contact name and its parts stay consistent.
            acl = new ibq40dn(adc, act, acu, acv, acw);
            // These fields carry a "3.0" marker passed to p; they are the ones added after the
            // base field set.
            acr.p(ibq40n.a("3.0"));
            w.p(ibq40n.a("3.0"));
            x.p(ibq40n.a("3.0"));
            y.p(ibq40n.a("3.0"));
            z.p(ibq40n.a("3.0"));
            aa.p(ibq40n.a("3.0"));
            // The 1099 flag gets an alternate element name, IsVendorEligibleForT4A, passed to n.
            aa.n(ibq40n.a("IsVendorEligibleForT4A"));
            base.k[0] = acm;
            base.k[1] = acn;
            base.k[2] = aco;
            base.k[3] = acp;
            base.k[4] = acq;
            base.k[5] = acr;
            base.k[6] = acs;
            base.k[7] = act;
            base.k[8] = acu;
            base.k[9] = acv;
            base.k[10] = acw;
            base.k[11] = acx;
            base.k[12] = acy;
            base.k[13] = acz;
            base.k[14] = ada;
            base.k[15] = adb;
            base.k[16] = adc;
            base.k[17] = ade;
            base.k[18] = adf;
            base.k[19] = adg;
            // Slot 20 is left for Notes, which is assigned last; the order of these assignments
            // does not matter, only the indexes do.
            base.k[21] = w;
            base.k[22] = x;
            base.k[23] = y;
            base.k[24] = z;
            base.k[25] = aa;
            base.k[26] = ab;
            base.k[27] = ac;
            base.k[28] = ad;
            base.k[20] = adh;
        }
        /// <summary>
        /// The owner is kept only when it is an ibq40cw; any other owner is ignored. Fields are
        /// built after the base constructor runs.
        /// </summary>
        public ibq40e2(Object owner, Object context) : base(context)
        {
            if (owner is ibq40cw)
            {
                ku = (ibq40cw)owner;
            }
            c7();
        }
        public ibq40n v()
        {
            ibq40n value = acm.a();
            return value;
        }
        public ibq40n d()
        {
            ibq40n value = acq.a();
            return value;
        }
        public bool s()
        {
            bool value = acr.a();
            return value;
        }
        public ibq40n q()
        {
            ibq40n value = acs.a();
            return value;
        }
        public ibq40n f()
        {
            // Reads the combined contact name from acl rather than a single field.
            ibq40n value = acl.a();
            return value;
        }
        public ibq40n a()
        {
            ibq40n value = ade.a();
            return value;
        }
        public ibq40n i()
        {
            ibq40n value = adf.a();
            return value;
        }
        public ibq40n l()
        {
            ibq40n value = acx.c();
            return value;
        }
        public ibq40n u()
        {
            ibq40n value = acy.a();
            return value;
        }
        public ibq40n g()
        {
            ibq40n value = acz.a();
            return value;
        }
        public ibq40n t()
        {
            ibq40n value = ada.a();
            return value;
        }
        public ibq40n k()
        {
            ibq40n value = adb.a();
            return value;
        }
        /// <summary>
        /// Balance is read as an integer value from ab.
        /// </summary>
        public int m()
        {
            int value = ab.a();
            return value;
        }
        public ibq40n b()
        {
            ibq40n value = z.a();
            return value;
        }
        public bool c()
        {
            bool value = aa.a();
            return value;
        }
        public ibq40n r()
        {
            ibq40n value = adg.a();
            return value;
        }
        public int j()
        {
            int value = y.a();
            return value;
        }
        public ibq40n o()
        {
            ibq40n value = w.a();
            return value;
        }
        public ibq40n p()
        {
            ibq40n value = w.b();
            return value;
        }
        public ibq40n n()
        {
            ibq40n value = x.a();
            return value;
        }
        public ibq40n h()
        {
            ibq40n value = x.b();
            return value;
        }
        public ibq40n e()
        {
            ibq40n value = adh.a();
            return value;
        }
        public void a(ibq40n value)
        {
            acq.b(value);
        }
        public void b(bool value)
        {
            acr.a(value);
        }
        public void l(ibq40n value)
        {
            acs.b(value);
        }
        public void m(ibq40n value)
        {
            // Setting the contact goes through acl so the name parts are updated with it.
            acl.a(value);
        }
        public void h(ibq40n value)
        {
            ade.b(value);
        }
        public void i(ibq40n value)
        {
            adf.b(value);
        }
        public void f(ibq40n value)
        {
            acx.m(value);
        }
        public void o(ibq40n value)
        {
            acy.b(value);
        }
        public void t(ibq40n value)
        {
            acz.b(value);
        }
        public void s(ibq40n value)
        {
            ada.b(value);
        }
        public void q(ibq40n value)
        {
            adb.b(value);
        }
        public void g(ibq40n value)
        {
            z.b(value);
        }
        public void a(bool value)
        {
            aa.a(value);
        }
        public void e(ibq40n value)
        {
            adg.b(value);
        }
        public void a(int value)
        {
            y.a(value);
        }
        public void j(ibq40n value)
        {
            w.b(value);
        }
        public void n(ibq40n value)
        {
            w.a(value);
        }
        public void r(ibq40n value)
        {
            x.b(value);
        }
        public void k(ibq40n value)
        {
            x.a(value);
        }
        public void d(ibq40n value)
        {
            // Notes is set with ab directly, so unlike the other setters it does not call d(true)
            // first.
            adh.ab(value);
        }
        /// <summary>
        /// A vendor marked eligible for 1099 must have an address; otherwise error 109 is thrown.
        /// </summary>
        protected internal override void cf(int action)
        {
            if (aa.a() && !acx.k())
            {
                throw new ibq40ao(109);
            }
        }
        /// <summary>
        /// Only field 11 (Address) and field 24 (TaxIdentity) have conditional usage; asking for
        /// any other field is an internal error 904.
        /// </summary>
        protected internal override int cg(int field, int action)
        {
            int usage;
            int index = field;
            switch (index)
            {
                case 11:
                    // Address usage is 0 when the vendor is 1099-eligible, else 1.
                    usage = aa.a() ? 0 : 1;
                    break;
                case 24:
                    // Tax identity usage is 0 only when the vendor is 1099-eligible and the tax ID
                    // differs from its default.
                    usage = aa.a() && z.a9() ? 0 : 1;
                    break;
                default:
                    throw new ibq40ao(904, ibq40n.a("Internal error: Unknown usage for field " + field));
            }
            return usage;
        }
    }
}
