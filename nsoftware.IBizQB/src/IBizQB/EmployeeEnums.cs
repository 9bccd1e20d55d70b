namespace nsoftware.IBizQB{
	/// <summary>
	/// The Employee component's enumerations; each value is the index of a qbXML value in the
	/// Employee core's tables (EmployeeRecord), and 0 is the default.
	/// </summary>
	public enum EmployeeQBConnectionModes {
		qcmModeAuto = 0
	}
	public enum EmployeeEmployeeTypes {
		etRegular = 0
	}
	public enum EmployeeGenders {
		gsMale = 0
	}
	public enum EmployeePayPeriods {
		ppWeekly = 0
	}
	public enum EmployeeSickTimeAccrualPeriods {
		ptAnnuallyOnHireDate = 0
	}
	public enum EmployeeVacationTimeAccrualPeriods {
		ptAnnuallyOnHireDate = 0
	}
	public enum EmployeeUseTimeDataToCreatePaychecks {
		utpNotSet = 0
	}
}
