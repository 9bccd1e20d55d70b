using System;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// The Employee record: a list record whose table follows the qbXML order of EmployeeAdd. The
    /// employee's name is tied to its parts (the accounting program makes Name from them), and the
    /// payroll fields sit in EmployeePayrollInfo with the earnings lines and the sick and vacation
    /// hours.
    /// </summary>
    internal class ibq40an : ibq40aj
    {
        private static readonly string[] earningsOrder = { "PayrollItemWageRef", "ListID", "FullName", "Rate", "RatePercent" };
        internal ibq40a8 id;
        internal ibq40a8 created;
        internal ibq40a8 modified;
        internal ibq40a8 editSequence;
        internal ibq40a8 name;
        internal ibq40dw isActive;
        internal ibq40a8 salutation;
        internal ibq40a8 firstName;
        internal ibq40a8 middleName;
        internal ibq40a8 lastName;
        internal ibq40ar address;
        internal ibq40a8 phone;
        internal ibq40a8 altPhone;
        internal ibq40bs ssn;
        internal ibq40a8 email;
        internal EnumField employeeType;
        internal EnumField gender;
        internal ibq40b6 hiredDate;
        internal ibq40b6 releasedDate;
        internal ibq40a8 accountNumber;
        internal ibq40a8 notes;
        internal FieldGroup payroll;
        internal EnumField payPeriod;
        internal ibq40ae payrollClass;
        internal ibq40ct earnings;
        internal EnumField useTimeData;
        internal FieldGroup sick;
        internal ibq40a8 sickAvailable;
        internal EnumField sickPeriod;
        internal ibq40a8 sickAccrued;
        internal ibq40a8 sickMaximum;
        internal ibq40dw sickResets;
        internal ibq40a8 sickUsed;
        internal ibq40b6 sickStart;
        internal FieldGroup vacation;
        internal ibq40a8 vacationAvailable;
        internal EnumField vacationPeriod;
        internal ibq40a8 vacationAccrued;
        internal ibq40a8 vacationMaximum;
        internal ibq40dw vacationResets;
        internal ibq40a8 vacationUsed;
        internal ibq40b6 vacationStart;
        internal ibq40dn contact;
        internal override ibq40n c2()
        {
            return ibq40n.a("Employee");
        }
        private ibq40a8 text(string name, string xmlName, int maxLength)
        {
            return new ibq40a8(this, ibq40n.a(""), ibq40n.a(name), ibq40n.a(xmlName), 1, 1, 2, maxLength);
        }
        private FieldGroup hours(string xmlName, out ibq40a8 available, out EnumField period, out ibq40a8 accrued, out ibq40a8 maximum, out ibq40dw resets, out ibq40a8 used, out ibq40b6 start)
        {
            string prefix = xmlName.StartsWith("Sick") ? "Sick" : "Vacation";
            available = text(prefix + "TimeAvailable", "HoursAvailable", 0);
            period = new EnumField(this, 0, ibq40n.a(prefix + "TimeAccrualPeriod"), ibq40n.a("AccrualPeriod"), 1, 1, 2, "AnnuallyOnHireDate", "BeginningOfYear", "EveryHourOnPaycheck", "EveryPaycheck");
            accrued = text(prefix + "TimeAccrued", "HoursAccrued", 0);
            maximum = text(prefix + "MaximumTime", "MaximumHours", 0);
            resets = new ibq40dw(this, false, ibq40n.a(prefix + "TimeResetsEachYear"), ibq40n.a("IsResettingHoursEachNewYear"), 1, 1, 2);
            used = text(prefix + "TimeUsed", "HoursUsed", 0);
            start = new ibq40b6(this, ibq40n.a(""), ibq40n.a(prefix + "AccrualStartDate"), ibq40n.a("AccrualStartDate"), 1, 1, 2);
            return new FieldGroup(this, ibq40n.a(xmlName), 1, 1, 2, available, period, accrued, maximum, resets, used, start);
        }
        protected internal override void c7()
        {
            id = new ibq40a8(this, ibq40n.a(""), ibq40n.a("Id"), ibq40n.a("ListID"), 2, 0, 2);
            created = new ibq40a8(this, ibq40n.a(""), ibq40n.a("TimeCreated"), ibq40n.a("TimeCreated"), 2, 2, 0);
            modified = new ibq40a8(this, ibq40n.a(""), ibq40n.a("TimeModified"), ibq40n.a("TimeModified"), 2, 2, 0);
            editSequence = new ibq40a8(this, ibq40n.a(""), ibq40n.a("EditSequence"), ibq40n.a("EditSequence"), 2, 0, 2, 16);
            name = new ibq40a8(this, ibq40n.a(""), ibq40n.a("EmployeeName"), ibq40n.a("Name"), 2, 2, 2);
            isActive = new ibq40dw(this, true, ibq40n.a("IsActive"), ibq40n.a("IsActive"), 1, 1, 2);
            salutation = text("Salutation", "Salutation", 15);
            firstName = text("FirstName", "FirstName", 25);
            middleName = text("MiddleInitial", "MiddleName", 5);
            lastName = text("LastName", "LastName", 25);
            address = new ibq40ar(this, ibq40n.a(""), ibq40n.a("Address"), ibq40n.a("EmployeeAddress"), 1, 1, 2);
            phone = text("Phone", "Phone", 21);
            altPhone = text("AltPhone", "AltPhone", 21);
            ssn = new ibq40bs(this, ibq40n.a(""), ibq40n.a("SSN"), ibq40n.a("SSN"), 1, 1, 2);
            email = text("Email", "Email", 99);
            employeeType = new EnumField(this, 0, ibq40n.a("EmployeeType"), ibq40n.a("EmployeeType"), 1, 1, 2, "Regular", "Officer", "Statutory", "Owner");
            gender = new EnumField(this, 0, ibq40n.a("Gender"), ibq40n.a("Gender"), 1, 1, 2, "Male", "Female");
            hiredDate = new ibq40b6(this, ibq40n.a(""), ibq40n.a("HiredDate"), ibq40n.a("HiredDate"), 1, 1, 2);
            releasedDate = new ibq40b6(this, ibq40n.a(""), ibq40n.a("ReleasedDate"), ibq40n.a("ReleasedDate"), 1, 1, 2);
            accountNumber = text("AccountNumber", "AccountNumber", 99);
            notes = text("Notes", "Notes", 4095);
            payPeriod = new EnumField(this, 0, ibq40n.a("PayPeriod"), ibq40n.a("PayPeriod"), 1, 1, 2, "Weekly", "Biweekly", "Semimonthly", "Monthly", "Quarterly", "Yearly", "Daily");
            payrollClass = new ibq40ae(this, ibq40n.a(""), ibq40n.a("PayrollClass"), ibq40n.a("ClassRef"), 1, 1, 2);
            earnings = new ibq40ct(this, ibq40n.a("Earnings"), ibq40n.a("Earnings"), 1, 1, 2, false, earningsOrder);
            useTimeData = new EnumField(this, 0, ibq40n.a("UseTimeDataToCreatePaychecks"), ibq40n.a("UseTimeDataToCreatePaychecks"), 1, 1, 2, "NotSet", "UseTimeData", "DoNotUseTimeData");
            sick = hours("SickHours", out sickAvailable, out sickPeriod, out sickAccrued, out sickMaximum, out sickResets, out sickUsed, out sickStart);
            vacation = hours("VacationHours", out vacationAvailable, out vacationPeriod, out vacationAccrued, out vacationMaximum, out vacationResets, out vacationUsed, out vacationStart);
            payroll = new FieldGroup(this, ibq40n.a("EmployeePayrollInfo"), 1, 1, 2, payPeriod, payrollClass, earnings, useTimeData, sick, vacation);
            contact = new ibq40dn(name, salutation, firstName, middleName, lastName);
            base.l = 22;
            base.k = new ibq40w[] { id, created, modified, editSequence, name, isActive, salutation, firstName, middleName, lastName, address, phone, altPhone, ssn, email, employeeType, gender, hiredDate, releasedDate, accountNumber, notes, payroll };
        }
        public ibq40an(Object owner, Object context) : base(context)
        {
            if (owner is ibq40dd)
            {
                ku = owner;
            }
            c7();
        }
        public ibq40n n()
        {
            return accountNumber.a();
        }
        public void d(ibq40n value)
        {
            accountNumber.b(value);
        }
        public ibq40n l()
        {
            return address.c();
        }
        public void e(ibq40n value)
        {
            address.m(value);
        }
        public ibq40n h()
        {
            return altPhone.a();
        }
        public void x(ibq40n value)
        {
            altPhone.b(value);
        }
        public int a()
        {
            return earnings.count();
        }
        public void d(int value)
        {
            earnings.count(value);
        }
        public int a(int index)
        {
            return earnings.number(index, "RatePercent");
        }
        public void a(int index, int value)
        {
            earnings.number(index, "RatePercent", value, true);
        }
        public int c(int index)
        {
            return earnings.number(index, "Rate");
        }
        public void b(int index, int value)
        {
            earnings.number(index, "Rate", value, true);
        }
        public ibq40n b(int index)
        {
            return earnings.get(index, "PayrollItemWageRef/ListID");
        }
        public void a(int index, ibq40n value)
        {
            earnings.set(index, "PayrollItemWageRef/ListID", value);
        }
        public ibq40n j(int index)
        {
            return earnings.get(index, "PayrollItemWageRef/FullName");
        }
        public void b(int index, ibq40n value)
        {
            earnings.set(index, "PayrollItemWageRef/FullName", value);
        }
        public ibq40n k()
        {
            return email.a();
        }
        public void q(ibq40n value)
        {
            email.b(value);
        }
        public ibq40n c()
        {
            return contact.a();
        }
        public void j(ibq40n value)
        {
            contact.a(value);
        }
        public int d()
        {
            return employeeType.a();
        }
        public void i(int value)
        {
            employeeType.a(value);
        }
        public int u()
        {
            return gender.a();
        }
        public void f(int value)
        {
            gender.a(value);
        }
        public ibq40n x()
        {
            return hiredDate.a();
        }
        public void n(ibq40n value)
        {
            hiredDate.b(value);
        }
        public bool p()
        {
            return isActive.a();
        }
        public void c(bool value)
        {
            isActive.a(value);
        }
        public ibq40n g()
        {
            return notes.a();
        }
        public void a(ibq40n value)
        {
            notes.b(value);
        }
        public int t()
        {
            return payPeriod.a();
        }
        public void h(int value)
        {
            payPeriod.a(value);
        }
        public ibq40n v()
        {
            return payrollClass.b();
        }
        public void w(ibq40n value)
        {
            payrollClass.b(value);
        }
        public ibq40n s()
        {
            return payrollClass.a();
        }
        public void y(ibq40n value)
        {
            payrollClass.a(value);
        }
        public ibq40n ab()
        {
            return phone.a();
        }
        public void g(ibq40n value)
        {
            phone.b(value);
        }
        public ibq40n ad()
        {
            return id.a();
        }
        public ibq40n aa()
        {
            return releasedDate.a();
        }
        public void i(ibq40n value)
        {
            releasedDate.b(value);
        }
        public ibq40n am()
        {
            return ssn.a();
        }
        public void v(ibq40n value)
        {
            ssn.b(value);
        }
        public ibq40n j()
        {
            return sickStart.a();
        }
        public void f(ibq40n value)
        {
            sickStart.b(value);
        }
        public ibq40n w()
        {
            return sickMaximum.a();
        }
        public void u(ibq40n value)
        {
            sickMaximum.b(value);
        }
        public int r()
        {
            return sickPeriod.a();
        }
        public void g(int value)
        {
            sickPeriod.a(value);
        }
        public ibq40n i()
        {
            return sickAccrued.a();
        }
        public void o(ibq40n value)
        {
            sickAccrued.b(value);
        }
        public ibq40n z()
        {
            return sickAvailable.a();
        }
        public void t(ibq40n value)
        {
            sickAvailable.b(value);
        }
        public bool e()
        {
            return sickResets.a();
        }
        public void a(bool value)
        {
            sickResets.a(value);
        }
        public ibq40n y()
        {
            return sickUsed.a();
        }
        public void h(ibq40n value)
        {
            sickUsed.b(value);
        }
        public int f()
        {
            return useTimeData.a();
        }
        public void e(int value)
        {
            useTimeData.a(value);
        }
        public ibq40n ag()
        {
            return vacationStart.a();
        }
        public void r(ibq40n value)
        {
            vacationStart.b(value);
        }
        public ibq40n ak()
        {
            return vacationMaximum.a();
        }
        public void k(ibq40n value)
        {
            vacationMaximum.b(value);
        }
        public int q()
        {
            return vacationPeriod.a();
        }
        public void k(int value)
        {
            vacationPeriod.a(value);
        }
        public ibq40n o()
        {
            return vacationAccrued.a();
        }
        public void l(ibq40n value)
        {
            vacationAccrued.b(value);
        }
        public ibq40n m()
        {
            return vacationAvailable.a();
        }
        public void s(ibq40n value)
        {
            vacationAvailable.b(value);
        }
        public bool b()
        {
            return vacationResets.a();
        }
        public void b(bool value)
        {
            vacationResets.a(value);
        }
        public ibq40n an()
        {
            return vacationUsed.a();
        }
        public void m(ibq40n value)
        {
            vacationUsed.b(value);
        }
    }
}
