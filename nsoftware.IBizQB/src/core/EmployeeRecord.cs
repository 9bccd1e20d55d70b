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
    internal class EmployeeRecord : ListRecord
    {
        /// <summary>
        /// Column paths for each earnings row. The accessors below reach the wage reference as
        /// "PayrollItemWageRef/ListID" and "PayrollItemWageRef/FullName", so the reference and its
        /// two children are listed together. Keep this order in step with the qbXML element order
        /// of the earnings line.
        /// </summary>
        private static readonly string[] earningsOrder = { "PayrollItemWageRef", "ListID", "FullName", "Rate", "RatePercent" };
        internal TextField id;
        internal TextField created;
        internal TextField modified;
        internal TextField editSequence;
        internal TextField name;
        internal BoolField isActive;
        internal TextField salutation;
        internal TextField firstName;
        internal TextField middleName;
        internal TextField lastName;
        internal AddressField address;
        internal TextField phone;
        internal TextField altPhone;
        internal TaxIdField ssn;
        internal TextField email;
        internal EnumField employeeType;
        internal EnumField gender;
        internal DateField hiredDate;
        internal DateField releasedDate;
        internal TextField accountNumber;
        internal TextField notes;
        /// <summary>
        /// This group holds the payroll fields, and the group itself is the only one of them placed
        /// in the table. Pay period, class, earnings, time data and the sick and vacation groups
        /// are reached only through it.
        /// </summary>
        internal FieldGroup payroll;
        internal EnumField payPeriod;
        internal RefField payrollClass;
        internal RowList earnings;
        internal EnumField useTimeData;
        internal FieldGroup sick;
        internal TextField sickAvailable;
        internal EnumField sickPeriod;
        internal TextField sickAccrued;
        internal TextField sickMaximum;
        internal BoolField sickResets;
        internal TextField sickUsed;
        internal DateField sickStart;
        internal FieldGroup vacation;
        internal TextField vacationAvailable;
        internal EnumField vacationPeriod;
        internal TextField vacationAccrued;
        internal TextField vacationMaximum;
        internal BoolField vacationResets;
        internal TextField vacationUsed;
        internal DateField vacationStart;
        /// <summary>
        /// Joins Name with its parts, so the contact accessors work on the name fields themselves
        /// rather than on a copy of their values.
        /// </summary>
        internal ContactName contact;
        internal override JavaString recordType()
        {
            return JavaString.of("Employee");
        }
        /// <summary>
        /// Shared builder for the plain text fields. Each gets an empty default and the same 1, 1,
        /// 2 arguments as most editable fields here. The caller supplies only the two names and the
        /// last argument.
        /// </summary>
        private TextField text(string name, string xmlName, int maxLength)
        {
            return new TextField(this, JavaString.of(""), JavaString.of(name), JavaString.of(xmlName), 1, 1, 2, maxLength);
        }
        /// <summary>
        /// Builds one hours group and hands back its seven fields through the out parameters, so
        /// the record can expose each of them directly. Sick and vacation groups use the same inner
        /// XML names ("HoursAvailable", "AccrualPeriod" and so on), and only the group element
        /// tells them apart.
        /// </summary>
        private FieldGroup hours(string xmlName, out TextField available, out EnumField period, out TextField accrued, out TextField maximum, out BoolField resets, out TextField used, out DateField start)
        {
            // The field names take their prefix from the group's XML name. "SickHours" gives
            // "SickTimeAvailable" and "SickAccrualStartDate". Any other name gives the "Vacation"
            // prefix, for example "VacationTimeAvailable".
            string prefix = xmlName.StartsWith("Sick") ? "Sick" : "Vacation";
            available = text(prefix + "TimeAvailable", "HoursAvailable", 0);
            // The getters and setters for this field pass ints while the constructor lists names,
            // so keep the listed order stable. The same holds for the other EnumFields.
            period = new EnumField(this, 0, JavaString.of(prefix + "TimeAccrualPeriod"), JavaString.of("AccrualPeriod"), 1, 1, 2, "AnnuallyOnHireDate", "BeginningOfYear", "EveryHourOnPaycheck", "EveryPaycheck");
            accrued = text(prefix + "TimeAccrued", "HoursAccrued", 0);
            maximum = text(prefix + "MaximumTime", "MaximumHours", 0);
            resets = new BoolField(this, false, JavaString.of(prefix + "TimeResetsEachYear"), JavaString.of("IsResettingHoursEachNewYear"), 1, 1, 2);
            used = text(prefix + "TimeUsed", "HoursUsed", 0);
            start = new DateField(this, JavaString.of(""), JavaString.of(prefix + "AccrualStartDate"), JavaString.of("AccrualStartDate"), 1, 1, 2);
            return new FieldGroup(this, JavaString.of(xmlName), 1, 1, 2, available, period, accrued, maximum, resets, used, start);
        }
        /// <summary>
        /// Order matters. The hours groups and the other payroll fields are built before the
        /// payroll group that takes them as members. The name parts are built before ContactName
        /// receives them. Table is filled last, from fields that already exist.
        /// </summary>
        protected internal override void buildFields()
        {
            id = new TextField(this, JavaString.of(""), JavaString.of("Id"), JavaString.of("ListID"), 2, 0, 2);
            created = new TextField(this, JavaString.of(""), JavaString.of("TimeCreated"), JavaString.of("TimeCreated"), 2, 2, 0);
            modified = new TextField(this, JavaString.of(""), JavaString.of("TimeModified"), JavaString.of("TimeModified"), 2, 2, 0);
            editSequence = new TextField(this, JavaString.of(""), JavaString.of("EditSequence"), JavaString.of("EditSequence"), 2, 0, 2, 16);
            // Name has no setter on this record and is changed through the contact accessors. Per
            // the class summary, the accounting program makes it from the parts.
            name = new TextField(this, JavaString.of(""), JavaString.of("EmployeeName"), JavaString.of("Name"), 2, 2, 2);
            isActive = new BoolField(this, true, JavaString.of("IsActive"), JavaString.of("IsActive"), 1, 1, 2);
            salutation = text("Salutation", "Salutation", 15);
            firstName = text("FirstName", "FirstName", 25);
            middleName = text("MiddleInitial", "MiddleName", 5);
            lastName = text("LastName", "LastName", 25);
            address = new AddressField(this, JavaString.of(""), JavaString.of("Address"), JavaString.of("EmployeeAddress"), 1, 1, 2);
            phone = text("Phone", "Phone", 21);
            altPhone = text("AltPhone", "AltPhone", 21);
            ssn = new TaxIdField(this, JavaString.of(""), JavaString.of("SSN"), JavaString.of("SSN"), 1, 1, 2);
            email = text("Email", "Email", 99);
            employeeType = new EnumField(this, 0, JavaString.of("EmployeeType"), JavaString.of("EmployeeType"), 1, 1, 2, "Regular", "Officer", "Statutory", "Owner");
            gender = new EnumField(this, 0, JavaString.of("Gender"), JavaString.of("Gender"), 1, 1, 2, "Male", "Female");
            hiredDate = new DateField(this, JavaString.of(""), JavaString.of("HiredDate"), JavaString.of("HiredDate"), 1, 1, 2);
            releasedDate = new DateField(this, JavaString.of(""), JavaString.of("ReleasedDate"), JavaString.of("ReleasedDate"), 1, 1, 2);
            accountNumber = text("AccountNumber", "AccountNumber", 99);
            notes = text("Notes", "Notes", 4095);
            // Accessors pass the position in this list. For example, 1 stands for "Biweekly" and 6
            // for "Daily".
            payPeriod = new EnumField(this, 0, JavaString.of("PayPeriod"), JavaString.of("PayPeriod"), 1, 1, 2, "Weekly", "Biweekly", "Semimonthly", "Monthly", "Quarterly", "Yearly", "Daily");
            payrollClass = new RefField(this, JavaString.of(""), JavaString.of("PayrollClass"), JavaString.of("ClassRef"), 1, 1, 2);
            earnings = new RowList(this, JavaString.of("Earnings"), JavaString.of("Earnings"), 1, 1, 2, false, earningsOrder);
            // Unlike the other enums here, this one lists "NotSet" at position 0, which is also
            // the default passed in.
            useTimeData = new EnumField(this, 0, JavaString.of("UseTimeDataToCreatePaychecks"), JavaString.of("UseTimeDataToCreatePaychecks"), 1, 1, 2, "NotSet", "UseTimeData", "DoNotUseTimeData");
            sick = hours("SickHours", out sickAvailable, out sickPeriod, out sickAccrued, out sickMaximum, out sickResets, out sickUsed, out sickStart);
            vacation = hours("VacationHours", out vacationAvailable, out vacationPeriod, out vacationAccrued, out vacationMaximum, out vacationResets, out vacationUsed, out vacationStart);
            payroll = new FieldGroup(this, JavaString.of("EmployeePayrollInfo"), 1, 1, 2, payPeriod, payrollClass, earnings, useTimeData, sick, vacation);
            contact = new ContactName(name, salutation, firstName, middleName, lastName);
            // Matches the 22 entries of table, counting payroll as one. Change the count and the
            // array together.
            base.fieldCount = 22;
            // Follows the qbXML order of EmployeeAdd, so insert new fields at their schema
            // position rather than at the end.
            base.table = new Field[] { id, created, modified, editSequence, name, isActive, salutation, firstName, middleName, lastName, address, phone, altPhone, ssn, email, employeeType, gender, hiredDate, releasedDate, accountNumber, notes, payroll };
        }
        /// <summary>
        /// The owner becomes the component only when it implements IEmployeeOwner; otherwise
        /// component keeps whatever the base constructor left. Fields are built after the base
        /// constructor, so the base constructor cannot use them.
        /// </summary>
        public EmployeeRecord(Object owner, Object context) : base(context)
        {
            if (owner is IEmployeeOwner)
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
        public JavaString getAddress()
        {
            return address.getValue();
        }
        public void setAddress(JavaString value)
        {
            address.setValue(value);
        }
        public JavaString getAltPhone()
        {
            return altPhone.getValue();
        }
        public void setAltPhone(JavaString value)
        {
            altPhone.setValue(value);
        }
        public int getEarningsCount()
        {
            return earnings.count();
        }
        /// <summary>
        /// Lines past the new count are dropped, and new lines are empty. The other earnings
        /// accessors index into the rows kept here.
        /// </summary>
        public void setEarningsCount(int value)
        {
            earnings.count(value);
        }
        public int getEarningsRatePercent(int index)
        {
            return earnings.number(index, "RatePercent");
        }
        public void setEarningsRatePercent(int index, int value)
        {
            earnings.number(index, "RatePercent", value, true);
        }
        public int getEarningsRate(int index)
        {
            return earnings.number(index, "Rate");
        }
        public void setEarningsRate(int index, int value)
        {
            earnings.number(index, "Rate", value, true);
        }
        public JavaString getEarningsWageId(int index)
        {
            // The ListID and FullName children of one wage reference are read and written
            // separately, so setting one does not change the other.
            return earnings.get(index, "PayrollItemWageRef/ListID");
        }
        public void setEarningsWageId(int index, JavaString value)
        {
            earnings.set(index, "PayrollItemWageRef/ListID", value);
        }
        public JavaString getEarningsWageName(int index)
        {
            return earnings.get(index, "PayrollItemWageRef/FullName");
        }
        public void setEarningsWageName(int index, JavaString value)
        {
            earnings.set(index, "PayrollItemWageRef/FullName", value);
        }
        public JavaString getEmail()
        {
            return email.getValue();
        }
        public void setEmail(JavaString value)
        {
            email.setValue(value);
        }
        public JavaString getContact()
        {
            return contact.getContact();
        }
        public void setContact(JavaString value)
        {
            contact.setContact(value);
        }
        public int getEmployeeType()
        {
            return employeeType.getValue();
        }
        public void setEmployeeType(int value)
        {
            employeeType.setValue(value);
        }
        public int getGender()
        {
            return gender.getValue();
        }
        public void setGender(int value)
        {
            gender.setValue(value);
        }
        public JavaString getHiredDate()
        {
            return hiredDate.getValue();
        }
        public void setHiredDate(JavaString value)
        {
            hiredDate.setValue(value);
        }
        public bool getIsActive()
        {
            return isActive.getValue();
        }
        public void setIsActive(bool value)
        {
            isActive.setValue(value);
        }
        public JavaString getNotes()
        {
            return notes.getValue();
        }
        public void setNotes(JavaString value)
        {
            notes.setValue(value);
        }
        public int getPayPeriod()
        {
            return payPeriod.getValue();
        }
        public void setPayPeriod(int value)
        {
            payPeriod.setValue(value);
        }
        public JavaString getPayrollClassId()
        {
            return payrollClass.getId();
        }
        public void setPayrollClassId(JavaString value)
        {
            payrollClass.setId(value);
        }
        public JavaString getPayrollClassName()
        {
            return payrollClass.getName();
        }
        public void setPayrollClassName(JavaString value)
        {
            payrollClass.setName(value);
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
        /// Id has no setter: the ListID is only read back.
        /// </summary>
        public JavaString getId()
        {
            return id.getValue();
        }
        public JavaString getReleasedDate()
        {
            return releasedDate.getValue();
        }
        public void setReleasedDate(JavaString value)
        {
            releasedDate.setValue(value);
        }
        public JavaString getSsn()
        {
            return ssn.getValue();
        }
        public void setSsn(JavaString value)
        {
            ssn.setValue(value);
        }
        public JavaString getSickStart()
        {
            return sickStart.getValue();
        }
        public void setSickStart(JavaString value)
        {
            sickStart.setValue(value);
        }
        public JavaString getSickMaximum()
        {
            return sickMaximum.getValue();
        }
        public void setSickMaximum(JavaString value)
        {
            sickMaximum.setValue(value);
        }
        public int getSickPeriod()
        {
            return sickPeriod.getValue();
        }
        public void setSickPeriod(int value)
        {
            sickPeriod.setValue(value);
        }
        public JavaString getSickAccrued()
        {
            return sickAccrued.getValue();
        }
        public void setSickAccrued(JavaString value)
        {
            sickAccrued.setValue(value);
        }
        public JavaString getSickAvailable()
        {
            return sickAvailable.getValue();
        }
        public void setSickAvailable(JavaString value)
        {
            sickAvailable.setValue(value);
        }
        public bool getSickResets()
        {
            return sickResets.getValue();
        }
        public void setSickResets(bool value)
        {
            sickResets.setValue(value);
        }
        public JavaString getSickUsed()
        {
            return sickUsed.getValue();
        }
        public void setSickUsed(JavaString value)
        {
            sickUsed.setValue(value);
        }
        public int getUseTimeData()
        {
            return useTimeData.getValue();
        }
        public void setUseTimeData(int value)
        {
            useTimeData.setValue(value);
        }
        public JavaString getVacationStart()
        {
            return vacationStart.getValue();
        }
        public void setVacationStart(JavaString value)
        {
            vacationStart.setValue(value);
        }
        public JavaString getVacationMaximum()
        {
            return vacationMaximum.getValue();
        }
        public void setVacationMaximum(JavaString value)
        {
            vacationMaximum.setValue(value);
        }
        public int getVacationPeriod()
        {
            return vacationPeriod.getValue();
        }
        public void setVacationPeriod(int value)
        {
            vacationPeriod.setValue(value);
        }
        public JavaString getVacationAccrued()
        {
            return vacationAccrued.getValue();
        }
        public void setVacationAccrued(JavaString value)
        {
            vacationAccrued.setValue(value);
        }
        public JavaString getVacationAvailable()
        {
            return vacationAvailable.getValue();
        }
        public void setVacationAvailable(JavaString value)
        {
            vacationAvailable.setValue(value);
        }
        public bool getVacationResets()
        {
            return vacationResets.getValue();
        }
        public void setVacationResets(bool value)
        {
            vacationResets.setValue(value);
        }
        public JavaString getVacationUsed()
        {
            return vacationUsed.getValue();
        }
        public void setVacationUsed(JavaString value)
        {
            vacationUsed.setValue(value);
        }
    }
}
