/*
 * Exposes an EmployeeRecord as a designer-friendly component, translating between .NET strings and
 * JavaString on every string property, indexer and method. The constructor creates the record and
 * binds four earnings indexers to it. It then writes empty or zero defaults and runs a license
 * step chosen by whether a web request is present, whether that request is local and whether the
 * code runs at design time. Setters, indexers and methods turn CoreException into
 * IBizQBEmployeeException. Events arriving through the three IRecordEvents callbacks go to
 * handlers directly or are marshalled through the InvokeThrough control. Disposal releases any
 * license obtained and then the record.
 */
using System;
namespace nsoftware.IBizQB{
using nsoftware.core;
using nsoftware.core.j2cs;
using j2cs = nsoftware.core.j2cs;


using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

/// <summary>
/// DefaultEvent names the event a designer opens when the component is double-clicked.
/// LicenseProvider names EmployeeExtraValues as the provider that LicenseManager.Validate consults
/// for this type in the constructor.
/// </summary>
[DefaultEvent("OnWarning")]
[LicenseProvider(typeof(IBizQB.EmployeeExtraValues))]
public class Employee : System.ComponentModel.Component, IEmployeeOwner {

/// <summary>
/// Set only by the non-web branch of the constructor; it stays null on every other path, and
/// MyDispose checks for that before disposing.
/// </summary>
private License lob;

/// <summary>
/// The single record behind every property, indexer and method; the four indexer objects hold their
/// own reference to this same instance.
/// </summary>
internal EmployeeRecord obj;
/// <summary>
/// Handler chains behind the three public events; a null chain means no subscriber, and the
/// callbacks then skip building event arguments.
/// </summary>
private OnErrorHandler errorHandler;
private OnStatusHandler statusHandler;
private OnWarningHandler warningHandler;
/// <summary>
/// When non-null and on another thread, callbacks are marshalled through this control; otherwise
/// handlers run on the raising thread.
/// </summary>
private Control invoker;

/// <summary>
/// Returns the current ASP.NET request context, which is null outside a request.
/// </summary>
private static object GetHttpContextBase() {
object context = System.Web.HttpContext.Current;
return context;
}

/// <summary>
/// Any exception from the lookup is turned into null, so callers see "no web context" instead of an
/// error.
/// </summary>
private static object GetHttpContext() {
try {
return GetHttpContextBase();
}
catch {
return null;
}
}

/// <summary>
/// Answers true only inside a web request whose client address matches this machine. Resolution
/// failures, an empty address list or a null client address all end in the catch and give false.
/// </summary>
private static bool FromLocalHostBase() {
object context = GetHttpContext();
if (context != null) {
try {
System.Web.HttpContext ctx = (System.Web.HttpContext)context;
// Takes only the first address the machine's own host name resolves to; a client reaching the
// server on any other local address fails this test.
string localIP = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
if (ctx.Request.UserHostAddress.Equals(localIP)) {
  return true;
}
if (ctx.Request.UserHostAddress.StartsWith("127.0.0.")) {
  return true;
}
}
catch (Exception ex) {}
}

return false;
}

/// <summary>
/// Second guard so that nothing escaping FromLocalHostBase reaches the constructor; any exception
/// yields false.
/// </summary>
private static bool FromLocalHost() {
try {
return FromLocalHostBase();
}
catch {}
return false;
}

  /// <summary>
  /// The three shorter constructors all forward to the two-argument one, passing null for whatever
  /// they lack.
  /// </summary>
  public Employee() : this(null, null) {}

  public Employee(System.ComponentModel.IContainer container) : this(container, null) {}

  public Employee(string initstr) : this(null, initstr) {}

  
/// <summary>
/// Order matters: register with the container, build the record and indexers, write defaults, then
/// run the license step. A CoreException anywhere in the try block stops the remaining default
/// writes, but construction still goes on to the license step.
/// </summary>
public Employee(System.ComponentModel.IContainer container, string initstr) {
string initdata = initstr;

// A component added to a container is disposed along with that container, so Dispose below can run
// without an explicit call.
if (container != null) {
container.Add(this);
}
try {
// The indexers capture the record in their constructors, so they must be created after this line;
// built earlier, they would hold null.
obj = new EmployeeRecord(this, this);
       EarningsRate = new EarningsRateIndexer(obj);
       EarningsRatePercent = new EarningsRatePercentIndexer(obj);
       EarningsWageId = new EarningsWageIdIndexer(obj);
       EarningsWageName = new EarningsWageNameIndexer(obj);

// These writes fix what a new instance reports. The designer compares each value against its
// DefaultValue attribute to decide what to serialize, so a change to a default here or in an
// attribute changes generated code.
obj.setAccountNumber(j2cs.JavaString.of(""));
obj.setAddress(j2cs.JavaString.of(""));
obj.setAltPhone(j2cs.JavaString.of(""));
obj.setEarningsCount(0);
obj.setEmail(j2cs.JavaString.of(""));
obj.setContact(j2cs.JavaString.of(""));
obj.setEmployeeType(0);
obj.setGender(0);
obj.setHiredDate(j2cs.JavaString.of(""));
obj.setIsActive(true);
obj.setNotes(j2cs.JavaString.of(""));
obj.setPayPeriod(0);
obj.setPayrollClassId(j2cs.JavaString.of(""));
obj.setPayrollClassName(j2cs.JavaString.of(""));
obj.setPhone(j2cs.JavaString.of(""));
obj.setResponse(j2cs.JavaString.of(""));
obj.setConnectionString(j2cs.JavaString.of(""));
((IConnectionMode)obj).setConnectionMode(0);
obj.setReleasedDate(j2cs.JavaString.of(""));
obj.setSickStart(j2cs.JavaString.of(""));
obj.setSickMaximum(j2cs.JavaString.of(""));
obj.setSickPeriod(0);
obj.setSickAccrued(j2cs.JavaString.of(""));
obj.setSickAvailable(j2cs.JavaString.of(""));
obj.setSickResets(false);
obj.setSickUsed(j2cs.JavaString.of(""));
obj.setSsn(j2cs.JavaString.of(""));
obj.setUseTimeData(0);
obj.setVacationStart(j2cs.JavaString.of(""));
obj.setVacationMaximum(j2cs.JavaString.of(""));
obj.setVacationPeriod(0);
obj.setVacationAccrued(j2cs.JavaString.of(""));
obj.setVacationAvailable(j2cs.JavaString.of(""));
obj.setVacationResets(false);
obj.setVacationUsed(j2cs.JavaString.of(""));

} catch (CoreException ex) {
}

// With an init string, it is handed to ibq40dg.a together with 37 and this type, and none of the
// LicenseManager calls below run.
if (initdata != null) {
ibq40dg.a(37, typeof(IBizQB.Employee), initdata);
}
else {
// A request from this machine gets no validation at all, and lob stays null.
if (FromLocalHost()) {
}
else {
// Remote web requests at run time take the swapped-context path; everything else, including design
// time and non-web hosts, falls to the plain Validate at the bottom.
if ((GetHttpContext() != null) && (System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime)) {
// CurrentContext is process-wide static state, so locking on the LicenseManager type keeps two
// constructions from interleaving their swap and restore.
lock(typeof(System.ComponentModel.LicenseManager)) {
System.ComponentModel.LicenseContext oldcontext = System.ComponentModel.LicenseManager.CurrentContext;
try {
// The old context is saved first so the finally block can put it back whatever Validate does.
System.ComponentModel.LicenseManager.CurrentContext = new ibq40co();
// While locked, CurrentContext cannot be changed by code that does not hold the same key object.
System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
System.ComponentModel.LicenseManager.Validate(typeof(IBizQB.Employee), this);
}
catch(Exception e) {
// Any exception from the swap, the lock or Validate is passed to ibq40dg.a with 37, this type and
// a zero-initialized int by reference. The license returned by Validate in this branch is not kept
// in lob.
int gca = 0;
ibq40dg.a(37, typeof(IBizQB.Employee), ref gca);
}
finally {
// Unlocking must come before the restore: LicenseManager refuses to change CurrentContext while it
// is locked, so reversing these two lines would throw here.
System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
  System.ComponentModel.LicenseManager.CurrentContext = oldcontext;
}
}
}
else {
// Validate throws LicenseException when the provider grants no valid license, so construction
// fails on this path. A granted license is kept so MyDispose can release it.
lob = System.ComponentModel.LicenseManager.Validate(typeof(IBizQB.Employee), this);
}
}
}
}

  /// <summary>
  /// Nulling lob after disposing it keeps a second call from disposing the same license twice; the
  /// record's Dispose is still called on every call.
  /// </summary>
  private void MyDispose() {
    if (lob != null) {
      lob.Dispose();
      lob = null;
    }

    obj.Dispose();
  }

  /// <summary>
  /// MyDispose runs whether disposing is true or false. The base call sits in finally so the
  /// component's own disposal, such as leaving its container, still happens if MyDispose throws.
  /// </summary>
  protected override void Dispose(bool disposing) {
    try {
      MyDispose();
    } finally { base.Dispose(disposing); }
  }

  


  /// <summary>
  /// Always reads as empty and ignores writes; its only behaviour in a designer comes from the
  /// attached editor, and ParenthesizePropertyName shows it in parentheses in the grid.
  /// </summary>
  [ParenthesizePropertyName(true)]
  [Editor(typeof(nsoftware.IBizQB.AboutEmployeeTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
  public string About {
    get {
      return "";
    }
    set {}
  }


  [Description("Information about errors during data delivery.")]
  public event OnErrorHandler OnError {
    // Synchronized accessors take the monitor of this instance, the same object the callbacks
    // below lock while waiting on a marshalled handler.
    [MethodImpl(MethodImplOptions.Synchronized)]
    add { errorHandler += value; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove { errorHandler -= value; }
  }

  [Description("Shows the progress of the QuickBooks connection.")]
  public event OnStatusHandler OnStatus {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add { statusHandler += value; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove { statusHandler -= value; }
  }

  [Description("Fired when a warning occurs.")]
  public event OnWarningHandler OnWarning {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add { warningHandler += value; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove { warningHandler -= value; }
  }


  /// <summary>
  /// Used only when a handler is present and the control reports InvokeRequired; a control on the
  /// calling thread, or none, means a direct call.
  /// </summary>
  [Browsable(true)]
  [Description("If set to a valid Control, all event calls are synchronized through it.")]
  public Control InvokeThrough {
    get { return invoker; }
    set { invoker = value; }
  }


  /// <summary>
  /// Builds EmployeeErrorEventArgs from the code and the converted description, then delivers them
  /// either synchronously or via the invoker as described below.
  /// </summary>
  void IRecordEvents.onError(int errorCode, j2cs.JavaString description) {
    // With no subscriber the callback returns at once; nothing is converted or raised.
    if (errorHandler != null) {
      EmployeeErrorEventArgs e = new EmployeeErrorEventArgs();
      
      e._ErrorCode = errorCode;
      e._Description = j2cs.JavaString.toText(description);
      try {
        // InvokeRequired is checked on every event, so the same component can raise events from
        // the control's own thread and from worker threads.
        if ((invoker != null) && (invoker.InvokeRequired)) {
          // BeginInvoke queues the handler on the control's thread; the calling thread then blocks
          // below until that queued call has finished, so the call is asynchronous in form only.
          IAsyncResult result = invoker.BeginInvoke(errorHandler, new object[] { this, e });
          Object obj = this;
          lock (obj) {
            // Monitor.Wait releases the lock on this for up to 10 ms per pass, letting event
            // subscription proceed meanwhile. Example: a handler that runs for 35 ms on the
            // control's thread is seen complete on about the fourth pass.
            while (!result.IsCompleted) { 
              System.Threading.Monitor.Wait(obj, 10);
            }
          }
          
          // EndInvoke completes the asynchronous call started above, after the loop has already
          // seen it complete.
          invoker.EndInvoke(result);
        } else {
          // Direct path: the handler runs on whatever thread the record raised the event from.
          errorHandler(this, e);
        }
      } catch (Exception ex) {
        // The catch covers every exception here, whether thrown by the handler itself or by
        // BeginInvoke, the wait or EndInvoke.
        CoreException wrapped = new CoreException(ex);
        // A handler exception is wrapped and rethrown unless obj.dropsHandlerExceptions() returns true, in which case
        // it is dropped.
        if (!(obj.dropsHandlerExceptions())) {
          throw wrapped;
        }
      }

    }
    
  }

  /// <summary>
  /// Same delivery and exception rules as onError, carrying only the converted message text.
  /// </summary>
  void IRecordEvents.onStatus(j2cs.JavaString message) {
    if (statusHandler != null) {
      EmployeeStatusEventArgs e = new EmployeeStatusEventArgs();
      
      e._Message = j2cs.JavaString.toText(message);
      try {
        if ((invoker != null) && (invoker.InvokeRequired)) {
          IAsyncResult result = invoker.BeginInvoke(statusHandler, new object[] { this, e });
          Object obj = this;
          lock (obj) {
            while (!result.IsCompleted) { 
              System.Threading.Monitor.Wait(obj, 10);
            }
          }
          
          invoker.EndInvoke(result);
        } else {
          statusHandler(this, e);
        }
      } catch (Exception ex) {
        CoreException wrapped = new CoreException(ex);
        if (!(obj.dropsHandlerExceptions())) {
          throw wrapped;
        }
      }

    }
    
  }

  /// <summary>
  /// Same delivery and exception rules as onError, with the warning code and converted description.
  /// </summary>
  void IRecordEvents.onWarning(int code, j2cs.JavaString description) {
    if (warningHandler != null) {
      EmployeeWarningEventArgs e = new EmployeeWarningEventArgs();
      
      e._Code = code;
      e._Description = j2cs.JavaString.toText(description);
      try {
        if ((invoker != null) && (invoker.InvokeRequired)) {
          IAsyncResult result = invoker.BeginInvoke(warningHandler, new object[] { this, e });
          Object obj = this;
          lock (obj) {
            while (!result.IsCompleted) { 
              System.Threading.Monitor.Wait(obj, 10);
            }
          }
          
          invoker.EndInvoke(result);
        } else {
          warningHandler(this, e);
        }
      } catch (Exception ex) {
        CoreException wrapped = new CoreException(ex);
        if (!(obj.dropsHandlerExceptions())) {
          throw wrapped;
        }
      }

    }
    
  }








/*
 *  AccountNumber 
 */
[Category("Employee")]
[Description("Account number for this entity.")]
[DefaultValue("")]
[Browsable(true)]                
public string AccountNumber {
  // String getters convert back through JavaString.toText; setters wrap any CoreException failure in
  // IBizQBEmployeeException, and every property below follows this pattern.
  get {
    // Getters have no try block, so anything the record's getter throws reaches the caller
    // unwrapped.
    string accountNumber = j2cs.JavaString.toText(obj.getAccountNumber());
      
    return accountNumber;
  }
  set {
    try {
      
      obj.setAccountNumber(j2cs.JavaString.of(value));
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  Address 
 */
[Category("Employee")]
[Description("Address of employee.")]
[DefaultValue("")]
[Browsable(true)]                
public string Address {
  get {
    string address = j2cs.JavaString.toText(obj.getAddress());
      
    return address;
  }
  set {
    try {
      
      obj.setAddress(j2cs.JavaString.of(value));
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  AltPhone 
 */
[Category("Employee")]
[Description("Alternate phone number of entity.")]
[DefaultValue("")]
[Browsable(true)]                
public string AltPhone {
  get {
    string altPhone = j2cs.JavaString.toText(obj.getAltPhone());
      
    return altPhone;
  }
  set {
    try {
      
      obj.setAltPhone(j2cs.JavaString.of(value));
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  EarningsCount 
 */
[Category("Employee")]
[Description("Payroll property: Number of Earnings elements.")]
[DefaultValue(0)]
[Browsable(true)]                
public int EarningsCount {
  // Integer and boolean properties pass values straight through with no conversion.
  get {
    int earningsCount = obj.getEarningsCount();
      
    return earningsCount;
  }
  set {
    try {
      
      obj.setEarningsCount(value);
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}
/*
 *  EarningsRate 
 */
EarningsRateIndexer _EarningsRate;
/// <summary>
/// Hands out the indexer bound in the constructor; reads go to that object, not to a fresh one.
/// </summary>
public EarningsRateIndexer EarningsRate {
    get { return _EarningsRate; }
    set { _EarningsRate = value; }
}
/// <summary>
/// Each indexer class has an internal constructor, so code outside this assembly can use the
/// instances handed out but cannot create its own.
/// </summary>
public class EarningsRateIndexer {
    EmployeeRecord obj;
    /// <summary>
    /// The argument is typed object and cast on entry, so anything other than an EmployeeRecord
    /// fails here with InvalidCastException.
    /// </summary>
    internal EarningsRateIndexer(object obj){
        this.obj = (EmployeeRecord)obj;
    }
    /// <summary>
    /// The index is passed unchanged to the record; no bounds check happens here, so out-of-range
    /// handling belongs to the record. A CoreException it raises arrives wrapped.
    /// </summary>
    public int this[int index] 
    {
        get { 
            try {
                return obj.getEarningsRate(index);
            } catch (CoreException e) {
                throw new IBizQBEmployeeException(e);
            }
        }
 set { 
            try {
                obj.setEarningsRate(index, value);
            } catch (CoreException e) {
                throw new IBizQBEmployeeException(e);
            }
        }
    }
}

/*
 *  EarningsRatePercent 
 */
EarningsRatePercentIndexer _EarningsRatePercent;
public EarningsRatePercentIndexer EarningsRatePercent {
    get { return _EarningsRatePercent; }
    set { _EarningsRatePercent = value; }
}
public class EarningsRatePercentIndexer {
    EmployeeRecord obj;
    internal EarningsRatePercentIndexer(object obj){
        this.obj = (EmployeeRecord)obj;
    }
    public int this[int index] 
    {
        get { 
            try {
                return obj.getEarningsRatePercent(index);
            } catch (CoreException e) {
                throw new IBizQBEmployeeException(e);
            }
        }
 set { 
            try {
                obj.setEarningsRatePercent(index, value);
            } catch (CoreException e) {
                throw new IBizQBEmployeeException(e);
            }
        }
    }
}

/*
 *  EarningsWageId 
 */
EarningsWageIdIndexer _EarningsWageId;
public EarningsWageIdIndexer EarningsWageId {
    get { return _EarningsWageId; }
    set { _EarningsWageId = value; }
}
public class EarningsWageIdIndexer {
    EmployeeRecord obj;
    internal EarningsWageIdIndexer(object obj){
        this.obj = (EmployeeRecord)obj;
    }
    /// <summary>
    /// String indexers convert in both directions, like the string properties: JavaString.of on
    /// write and JavaString.toText on read.
    /// </summary>
    public string this[int index] 
    {
        get { 
            try {
                return j2cs.JavaString.toText(obj.getEarningsWageId(index));
            } catch (CoreException e) {
                throw new IBizQBEmployeeException(e);
            }
        }
 set { 
            try {
                obj.setEarningsWageId(index, j2cs.JavaString.of(value));
            } catch (CoreException e) {
                throw new IBizQBEmployeeException(e);
            }
        }
    }
}

/*
 *  EarningsWageName 
 */
EarningsWageNameIndexer _EarningsWageName;
public EarningsWageNameIndexer EarningsWageName {
    get { return _EarningsWageName; }
    set { _EarningsWageName = value; }
}
public class EarningsWageNameIndexer {
    EmployeeRecord obj;
    internal EarningsWageNameIndexer(object obj){
        this.obj = (EmployeeRecord)obj;
    }
    public string this[int index] 
    {
        get { 
            try {
                return j2cs.JavaString.toText(obj.getEarningsWageName(index));
            } catch (CoreException e) {
                throw new IBizQBEmployeeException(e);
            }
        }
 set { 
            try {
                obj.setEarningsWageName(index, j2cs.JavaString.of(value));
            } catch (CoreException e) {
                throw new IBizQBEmployeeException(e);
            }
        }
    }
}

/*
 *  Email 
 */
[Category("Employee")]
[Description("Email address of entity.")]
[DefaultValue("")]
[Browsable(true)]                
public string Email {
  get {
    string email = j2cs.JavaString.toText(obj.getEmail());
      
    return email;
  }
  set {
    try {
      
      obj.setEmail(j2cs.JavaString.of(value));
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  EmployeeName 
 */
[Category("Employee")]
[Description("Employee's name.")]
[DefaultValue("")]
[Browsable(true)]                
public string EmployeeName {
  // EmployeeName reads and writes the record's contact field, the same field the constructor
  // clears with setContact.
  get {
    string employeeName = j2cs.JavaString.toText(obj.getContact());
      
    return employeeName;
  }
  set {
    try {
      
      obj.setContact(j2cs.JavaString.of(value));
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  EmployeeType 
 */
[Category("Employee")]
[Description("Type of employee.")]
[DefaultValue(EmployeeEmployeeTypes.etRegular)]
[Browsable(true)]                
public EmployeeEmployeeTypes EmployeeType {
  // The record's int is cast with no range check, so a number with no declared member still comes
  // back as that raw enum value.
  get {
    EmployeeEmployeeTypes employeeType = (EmployeeEmployeeTypes)obj.getEmployeeType();
      
    return employeeType;
  }
  set {
    try {
      
      obj.setEmployeeType((int)value);
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  Gender 
 */
[Category("Employee")]
[Description("Gender of Employee .")]
[DefaultValue(EmployeeGenders.gsMale)]
[Browsable(true)]                
public EmployeeGenders Gender {
  get {
    EmployeeGenders gender = (EmployeeGenders)obj.getGender();
      
    return gender;
  }
  set {
    try {
      
      obj.setGender((int)value);
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  HiredDate 
 */
[Category("Employee")]
[Description("Date employee was hired.")]
[DefaultValue("")]
[Browsable(true)]                
public string HiredDate {
  get {
    string hiredDate = j2cs.JavaString.toText(obj.getHiredDate());
      
    return hiredDate;
  }
  set {
    try {
      
      obj.setHiredDate(j2cs.JavaString.of(value));
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  IsActive 
 */
[Category("Employee")]
[Description("Whether or not entity is active.")]
[DefaultValue(true)]
[Browsable(true)]                
public bool IsActive {
  get {
    bool isActive = obj.getIsActive();
      
    return isActive;
  }
  set {
    try {
      
      obj.setIsActive(value);
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  Notes 
 */
[Category("Employee")]
[Description("Notes for this transaction.")]
[DefaultValue("")]
[Browsable(true)]                
public string Notes {
  get {
    string notes = j2cs.JavaString.toText(obj.getNotes());
      
    return notes;
  }
  set {
    try {
      
      obj.setNotes(j2cs.JavaString.of(value));
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  PayPeriod 
 */
[Category("Employee")]
[Description("Payroll property: Indicates how often employees are paid.")]
[DefaultValue(EmployeePayPeriods.ppWeekly)]
[Browsable(true)]                
public EmployeePayPeriods PayPeriod {
  get {
    EmployeePayPeriods payPeriod = (EmployeePayPeriods)obj.getPayPeriod();
      
    return payPeriod;
  }
  set {
    try {
      
      obj.setPayPeriod((int)value);
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  PayrollClassId 
 */
[Category("Employee")]
[Description("Payroll property: class of the employee payroll info.")]
[DefaultValue("")]
[Browsable(true)]                
public string PayrollClassId {
  get {
    string payrollClassId = j2cs.JavaString.toText(obj.getPayrollClassId());
      
    return payrollClassId;
  }
  set {
    try {
      
      obj.setPayrollClassId(j2cs.JavaString.of(value));
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  PayrollClassName 
 */
[Category("Employee")]
[Description("Payroll property: class of the employee payroll info.")]
[DefaultValue("")]
[Browsable(true)]                
public string PayrollClassName {
  get {
    string payrollClassName = j2cs.JavaString.toText(obj.getPayrollClassName());
      
    return payrollClassName;
  }
  set {
    try {
      
      obj.setPayrollClassName(j2cs.JavaString.of(value));
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  Phone 
 */
[Category("Employee")]
[Description("Phone number of entity.")]
[DefaultValue("")]
[Browsable(true)]                
public string Phone {
  get {
    string phone = j2cs.JavaString.toText(obj.getPhone());
      
    return phone;
  }
  set {
    try {
      
      obj.setPhone(j2cs.JavaString.of(value));
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  QBAddRequestAggregate 
 */
[Category("Employee")]
[Description("Request aggregate for an Add.")]
[DefaultValue("")]
[Browsable(true)]                
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public string QBAddRequestAggregate {
  // Read-only, and recomputed by calling addRequest on every read, so two reads can differ if the
  // record changes between them.
  get {
    string qBAddRequestAggregate = j2cs.JavaString.toText(obj.addRequest());
      
    return qBAddRequestAggregate;
  }
}

/*
 *  QBResponseAggregate 
 */
[Category("Employee")]
[Description("The last XML response aggregate received from QuickBooks.")]
[DefaultValue("")]
[Browsable(true)]                
public string QBResponseAggregate {
  get {
    string qBResponseAggregate = j2cs.JavaString.toText(obj.getResponse());
      
    return qBResponseAggregate;
  }
  set {
    try {
      
      obj.setResponse(j2cs.JavaString.of(value));
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  QBConnectionString 
 */
[Category("Employee")]
[Description("An aggregate consisting of various QuickBooks connection properties.")]
[DefaultValue("")]
[Browsable(true)]                
public string QBConnectionString {
  get {
    string qBConnectionString = j2cs.JavaString.toText(obj.getConnectionString());
      
    return qBConnectionString;
  }
  set {
    try {
      
      obj.setConnectionString(j2cs.JavaString.of(value));
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  QBOpenCompanyFile 
 */
[Category("Employee")]
[Description("The file currently open in QuickBooks.")]
[DefaultValue("")]
[Browsable(false)]                
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public string QBOpenCompanyFile {
  // Read-only and hidden from the property grid; each read asks the record again.
  get {
    string qBOpenCompanyFile = j2cs.JavaString.toText(obj.getOpenCompanyFile());
      
    return qBOpenCompanyFile;
  }
}

/*
 *  QBConnectionMode 
 */
[Category("Employee")]
[Description("The mode of connection to QuickBooks.")]
[DefaultValue(EmployeeQBConnectionModes.qcmModeAuto)]
[Browsable(true)]                
public EmployeeQBConnectionModes QBConnectionMode {
  get {
    EmployeeQBConnectionModes qBConnectionMode = (EmployeeQBConnectionModes)obj.getConnectionMode();
      
    return qBConnectionMode;
  }
  // The setter and the constructor both reach setConnectionMode through the IConnectionMode
  // interface, while the getter calls getConnectionMode on the record directly.
  set {
    try {
      
      ((IConnectionMode)obj).setConnectionMode((int)value);
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  QBRequestId 
 */
[Category("Employee")]
[Description("The Id of the next message to be sent to QuickBooks.")]
[DefaultValue("")]
[Browsable(false)]                
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public string QBRequestId {
  // The constructor never sets this value, so a new instance reports whatever the record starts
  // with; it is hidden from the grid and from designer serialization.
  get {
    string qBRequestId = j2cs.JavaString.toText(obj.getRequestId());
      
    return qBRequestId;
  }
  set {
    try {
      
      obj.setRequestId(j2cs.JavaString.of(value));
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  QBXMLVersion 
 */
[Category("Employee")]
[Description("The version of QBXML used in the outgoing message.")]
[DefaultValue("1.1")]
[Browsable(false)]                
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public string QBXMLVersion {
  // The constructor does not write a version either, so the initial value comes from the record,
  // not from the DefaultValue of "1.1" declared above.
  get {
    string qBXMLVersion = j2cs.JavaString.toText(obj.getVersion());
      
    return qBXMLVersion;
  }
  set {
    try {
      
      obj.setVersion(j2cs.JavaString.of(value));
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  QBUpdateRequestAggregate 
 */
[Category("Employee")]
[Description("Request aggregate for an Update.")]
[DefaultValue("")]
[Browsable(true)]                
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public string QBUpdateRequestAggregate {
  // Like the add aggregate, rebuilt by modRequest on every read and never serialized by the
  // designer.
  get {
    string qBUpdateRequestAggregate = j2cs.JavaString.toText(obj.modRequest());
      
    return qBUpdateRequestAggregate;
  }
}

/*
 *  RefId 
 */
[Category("Employee")]
[Description("An alphanumerical identifier generated by the server.")]
[DefaultValue("")]
[Browsable(false)]                
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public string RefId {
  // No setter, so this value changes only through the record, which the Get, GetByName, Add,
  // Update and import methods all call into.
  get {
    string refId = j2cs.JavaString.toText(obj.getId());
      
    return refId;
  }
}

/*
 *  ReleasedDate 
 */
[Category("Employee")]
[Description("Date employee was released.")]
[DefaultValue("")]
[Browsable(true)]                
public string ReleasedDate {
  get {
    string releasedDate = j2cs.JavaString.toText(obj.getReleasedDate());
      
    return releasedDate;
  }
  set {
    try {
      
      obj.setReleasedDate(j2cs.JavaString.of(value));
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  SickAccrualStartDate 
 */
[Category("Employee")]
[Description("Payroll property: Date sick time is accrued from")]
[DefaultValue("")]
[Browsable(true)]                
public string SickAccrualStartDate {
  get {
    string sickAccrualStartDate = j2cs.JavaString.toText(obj.getSickStart());
      
    return sickAccrualStartDate;
  }
  set {
    try {
      
      obj.setSickStart(j2cs.JavaString.of(value));
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  SickMaximumTime 
 */
[Category("Employee")]
[Description("Payroll property: The maximum amount of sick time which can be accrued.")]
[DefaultValue("")]
[Browsable(true)]                
public string SickMaximumTime {
  get {
    string sickMaximumTime = j2cs.JavaString.toText(obj.getSickMaximum());
      
    return sickMaximumTime;
  }
  set {
    try {
      
      obj.setSickMaximum(j2cs.JavaString.of(value));
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  SickTimeAccrualPeriod 
 */
[Category("Employee")]
[Description("Payroll property: How an employee accrues sick time.")]
[DefaultValue(EmployeeSickTimeAccrualPeriods.ptAnnuallyOnHireDate)]
[Browsable(true)]                
public EmployeeSickTimeAccrualPeriods SickTimeAccrualPeriod {
  get {
    EmployeeSickTimeAccrualPeriods sickTimeAccrualPeriod = (EmployeeSickTimeAccrualPeriods)obj.getSickPeriod();
      
    return sickTimeAccrualPeriod;
  }
  set {
    try {
      
      obj.setSickPeriod((int)value);
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  SickTimeAccrued 
 */
[Category("Employee")]
[Description("Payroll property: Sick time employee will accrue per period.")]
[DefaultValue("")]
[Browsable(true)]                
public string SickTimeAccrued {
  get {
    string sickTimeAccrued = j2cs.JavaString.toText(obj.getSickAccrued());
      
    return sickTimeAccrued;
  }
  set {
    try {
      
      obj.setSickAccrued(j2cs.JavaString.of(value));
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  SickTimeAvailable 
 */
[Category("Employee")]
[Description("Payroll property: Sick time available for this employee.")]
[DefaultValue("")]
[Browsable(true)]                
public string SickTimeAvailable {
  get {
    string sickTimeAvailable = j2cs.JavaString.toText(obj.getSickAvailable());
      
    return sickTimeAvailable;
  }
  set {
    try {
      
      obj.setSickAvailable(j2cs.JavaString.of(value));
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  SickTimeResetsEachYear 
 */
[Category("Employee")]
[Description("Payroll property: Indicates whether sick time resets or carries over each year.")]
[DefaultValue(false)]
[Browsable(true)]                
public bool SickTimeResetsEachYear {
  // Boolean properties cross without conversion; only the setter is wrapped.
  get {
    bool sickTimeResetsEachYear = obj.getSickResets();
      
    return sickTimeResetsEachYear;
  }
  set {
    try {
      
      obj.setSickResets(value);
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  SickTimeUsed 
 */
[Category("Employee")]
[Description("Payroll property: Sick time employee has used.")]
[DefaultValue("")]
[Browsable(true)]                
public string SickTimeUsed {
  get {
    string sickTimeUsed = j2cs.JavaString.toText(obj.getSickUsed());
      
    return sickTimeUsed;
  }
  set {
    try {
      
      obj.setSickUsed(j2cs.JavaString.of(value));
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  SSN 
 */
[Category("Employee")]
[Description("Social security number.")]
[DefaultValue("")]
[Browsable(true)]                
public string SSN {
  get {
    string ssn = j2cs.JavaString.toText(obj.getSsn());
      
    return ssn;
  }
  set {
    try {
      
      obj.setSsn(j2cs.JavaString.of(value));
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  UseTimeDataToCreatePaychecks 
 */
[Category("Employee")]
[Description("Payroll property: Indicates whether time data is used to create paychecks for this employee.")]
[DefaultValue(EmployeeUseTimeDataToCreatePaychecks.utpNotSet)]
[Browsable(true)]                
public EmployeeUseTimeDataToCreatePaychecks UseTimeDataToCreatePaychecks {
  // Enum casts in both directions are unchecked: any int value of the enum type is passed to the
  // record as is.
  get {
    EmployeeUseTimeDataToCreatePaychecks useTimeDataToCreatePaychecks = (EmployeeUseTimeDataToCreatePaychecks)obj.getUseTimeData();
      
    return useTimeDataToCreatePaychecks;
  }
  set {
    try {
      
      obj.setUseTimeData((int)value);
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  VacationAccrualStartDate 
 */
[Category("Employee")]
[Description("Payroll property: Date vacation time is accrued from")]
[DefaultValue("")]
[Browsable(true)]                
public string VacationAccrualStartDate {
  get {
    string vacationAccrualStartDate = j2cs.JavaString.toText(obj.getVacationStart());
      
    return vacationAccrualStartDate;
  }
  set {
    try {
      
      obj.setVacationStart(j2cs.JavaString.of(value));
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  VacationMaximumTime 
 */
[Category("Employee")]
[Description("Payroll property: The maximum amount of vacation time which can be accrued.")]
[DefaultValue("")]
[Browsable(true)]                
public string VacationMaximumTime {
  get {
    string vacationMaximumTime = j2cs.JavaString.toText(obj.getVacationMaximum());
      
    return vacationMaximumTime;
  }
  set {
    try {
      
      obj.setVacationMaximum(j2cs.JavaString.of(value));
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  VacationTimeAccrualPeriod 
 */
[Category("Employee")]
[Description("Payroll property: How an employee acrrues vacation time.")]
[DefaultValue(EmployeeVacationTimeAccrualPeriods.ptAnnuallyOnHireDate)]
[Browsable(true)]                
public EmployeeVacationTimeAccrualPeriods VacationTimeAccrualPeriod {
  get {
    EmployeeVacationTimeAccrualPeriods vacationTimeAccrualPeriod = (EmployeeVacationTimeAccrualPeriods)obj.getVacationPeriod();
      
    return vacationTimeAccrualPeriod;
  }
  set {
    try {
      
      obj.setVacationPeriod((int)value);
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  VacationTimeAccrued 
 */
[Category("Employee")]
[Description("Payroll property: Vacation time employee will accrue per period.")]
[DefaultValue("")]
[Browsable(true)]                
public string VacationTimeAccrued {
  get {
    string vacationTimeAccrued = j2cs.JavaString.toText(obj.getVacationAccrued());
      
    return vacationTimeAccrued;
  }
  set {
    try {
      
      obj.setVacationAccrued(j2cs.JavaString.of(value));
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  VacationTimeAvailable 
 */
[Category("Employee")]
[Description("Payroll property: Vacation time available for this employee.")]
[DefaultValue("")]
[Browsable(true)]                
public string VacationTimeAvailable {
  get {
    string vacationTimeAvailable = j2cs.JavaString.toText(obj.getVacationAvailable());
      
    return vacationTimeAvailable;
  }
  set {
    try {
      
      obj.setVacationAvailable(j2cs.JavaString.of(value));
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  VacationTimeResetsEachYear 
 */
[Category("Employee")]
[Description("Payroll property: Indicates whether vacation time resets or carries over each year.")]
[DefaultValue(false)]
[Browsable(true)]                
public bool VacationTimeResetsEachYear {
  get {
    bool vacationTimeResetsEachYear = obj.getVacationResets();
      
    return vacationTimeResetsEachYear;
  }
  set {
    try {
      
      obj.setVacationResets(value);
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}

/*
 *  VacationTimeUsed 
 */
[Category("Employee")]
[Description("Payroll property: Vacation time employee has used.")]
[DefaultValue("")]
[Browsable(true)]                
public string VacationTimeUsed {
  get {
    string vacationTimeUsed = j2cs.JavaString.toText(obj.getVacationUsed());
      
    return vacationTimeUsed;
  }
  set {
    try {
      
      obj.setVacationUsed(j2cs.JavaString.of(value));
    } catch (CoreException e) {
      throw new IBizQBEmployeeException(e);
    }
  }
}





/*
 *  Config
 */
public string Config ( string configurationString) {
  // The input string is converted to JavaString and the record's answer converted back to text; a
  // CoreException becomes IBizQBEmployeeException.
  try {
    return j2cs.JavaString.toText(obj.config(j2cs.JavaString.of(configurationString)));
  } catch (CoreException e) {
    throw new IBizQBEmployeeException(e);
  }
}

/*
 *  Add
 */
public void Add () {
  // The parameterless operations (Add, Delete, Reset, connection open and close, WebExport,
  // Update) each make one record call and differ only in which call they make.
  try {
    obj.add();
  } catch (CoreException e) {
    throw new IBizQBEmployeeException(e);
  }
}

/*
 *  Delete
 */
public void Delete () {
  try {
    obj.delete();
  } catch (CoreException e) {
    throw new IBizQBEmployeeException(e);
  }
}

/*
 *  Get
 */
public void Get ( string id) {
  // The id string goes to the record unchanged apart from the JavaString conversion.
  try {
    obj.get(j2cs.JavaString.of(id));
  } catch (CoreException e) {
    throw new IBizQBEmployeeException(e);
  }
}

/*
 *  Reset
 */
public void Reset () {
  try {
    obj.reset();
  } catch (CoreException e) {
    throw new IBizQBEmployeeException(e);
  }
}

/*
 *  OpenQBConnection
 */
public void OpenQBConnection () {
  try {
    obj.openConnection();
  } catch (CoreException e) {
    throw new IBizQBEmployeeException(e);
  }
}

/*
 *  CloseQBConnection
 */
public void CloseQBConnection () {
  try {
    obj.closeConnection();
  } catch (CoreException e) {
    throw new IBizQBEmployeeException(e);
  }
}

/*
 *  AXMImport
 */
public void AXMImport ( string XMLData) {
  // Import and export move XML text across the same conversion layer; AXMExport returns the
  // record's result as a .NET string.
  try {
    obj.importXml(j2cs.JavaString.of(XMLData));
  } catch (CoreException e) {
    throw new IBizQBEmployeeException(e);
  }
}

/*
 *  AXMExport
 */
public string AXMExport () {
  try {
    return j2cs.JavaString.toText(obj.exportXml());
  } catch (CoreException e) {
    throw new IBizQBEmployeeException(e);
  }
}

/*
 *  WebExport
 */
public void WebExport () {
  try {
    obj.webExport();
  } catch (CoreException e) {
    throw new IBizQBEmployeeException(e);
  }
}

/*
 *  CheckRequestStatus
 */
public string CheckRequestStatus ( string requestId) {
  // The given request id is converted for the record and the status it returns comes back as text.
  try {
    return j2cs.JavaString.toText(obj.requestStatus(j2cs.JavaString.of(requestId)));
  } catch (CoreException e) {
    throw new IBizQBEmployeeException(e);
  }
}

/*
 *  GetCustomField
 */
public string GetCustomField ( string fieldName) {
  // Custom fields are addressed by name on both reads and writes, each name converted to
  // JavaString before reaching the record.
  try {
    return j2cs.JavaString.toText(obj.getCustomField(j2cs.JavaString.of(fieldName)));
  } catch (CoreException e) {
    throw new IBizQBEmployeeException(e);
  }
}

/*
 *  SetCustomField
 */
public void SetCustomField ( string fieldName,  string fieldValue) {
  try {
    obj.setCustomField(j2cs.JavaString.of(fieldName), j2cs.JavaString.of(fieldValue));
  } catch (CoreException e) {
    throw new IBizQBEmployeeException(e);
  }
}

/*
 *  GetByName
 */
public void GetByName ( string fullName) {
  // Looks the record up by full name rather than by id; the same exception wrapping applies.
  try {
    obj.getByName(j2cs.JavaString.of(fullName));
  } catch (CoreException e) {
    throw new IBizQBEmployeeException(e);
  }
}

/*
 *  Update
 */
public void Update () {
  // Like every method here, an Update failure reported as CoreException surfaces as
  // IBizQBEmployeeException, and any other exception type passes through unwrapped.
  try {
    obj.update();
  } catch (CoreException e) {
    throw new IBizQBEmployeeException(e);
  }
}




  /// <summary>
  /// The delegates are nested in Employee, so outside code refers to them as
  /// Employee.OnErrorHandler and the like.
  /// </summary>
  public delegate void OnErrorHandler(object sender, EmployeeErrorEventArgs e);

  public delegate void OnStatusHandler(object sender, EmployeeStatusEventArgs e);

  public delegate void OnWarningHandler(object sender, EmployeeWarningEventArgs e);

  /// <summary>
  /// One key shared by all instances; UnlockContext must receive the same object that was passed to
  /// LockContext.
  /// </summary>
  private static readonly object licenseManagerLock = new object();
}




}
