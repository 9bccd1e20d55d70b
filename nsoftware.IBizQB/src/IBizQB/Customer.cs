/*
 * Exposes a core CustomerRecord, held in obj, as a designer-friendly component; properties other
 * than About and InvokeThrough, and all public methods, forward to that record. The constructor
 * writes empty or zero defaults into the record, then runs a license check whose path depends on
 * an init string, the client address of a current web request and whether an ASP.NET request is
 * active. String members convert between .NET strings and JavaString, and setters and methods turn
 * CoreException into IBizQBCustomerException. The record's errors, status and warnings arrive
 * through the IRecordEvents callbacks, which raise the public events directly or marshal them
 * through the InvokeThrough control. Dispose releases the license before the record.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Security;
using System.Threading;

namespace nsoftware.IBizQB {
  // Represents a QuickBooks Customer record.

  #pragma warning disable
  [LicenseProvider(typeof(CustomerExtraValues))][DefaultEvent("OnWarning")]public class Customer : Component , nsoftware.core.ICustomerOwner  {
    /// <summary>
    /// The record behind all customer data and requests; created by the constructor with this
    /// component passed for both arguments, and disposed by MyDispose on every Dispose call.
    /// </summary>
    internal nsoftware.core.CustomerRecord obj;

    /// <summary>
    /// License object from LicenseManager.Validate; set only by the last statement of the
    /// constructor. It stays null with an init string, for local-host web requests and on the web
    /// runtime path. MyDispose disposes it once and clears it.
    /// </summary>
    private License lob;

    /// <summary>
    /// Delegate chains behind the three public events; null means no subscribers, and each
    /// IRecordEvents callback then returns without building event arguments. They change only
    /// inside the synchronized add and remove accessors.
    /// </summary>
    private OnErrorHandler      errorHandlers;
    private OnStatusHandler     statusHandlers;
    private OnWarningHandler    warningHandlers;

    /// <summary>
    /// Backing field of InvokeThrough; it is read on every event raise, so a new value takes effect
    /// for the next event.
    /// </summary>
    private Control             invoker;
    /// <summary>
    /// Key for LicenseManager.LockContext and UnlockContext; unlocking requires the same object
    /// that locked, which one static instance guarantees across all Customer instances.
    /// </summary>
    private static readonly object licenseManagerLock = new object();

    /// <summary>
    /// Returns HttpContext.Current, which is null outside an ASP.NET request. Keeping the
    /// System.Web reference in this small method means a failure to load that assembly is thrown at
    /// the call inside GetHttpContext, where it is caught.
    /// </summary>
    private static object GetHttpContextBase() {
      object context = System.Web.HttpContext.Current;
      return context;
    }

    /// <summary>
    /// Null means either no current web request or that System.Web could not be used; callers treat
    /// both the same.
    /// </summary>
    private static object GetHttpContext() {
      try {
        return GetHttpContextBase();
      } catch {
        return null;
      }
    }

    private static bool FromLocalHostBase() {
      object httpContext = GetHttpContext();
      if (httpContext != null) {
        try {
          System.Web.HttpContext ctx = (System.Web.HttpContext)httpContext;
          // Only AddressList[0] is compared, so a machine with several addresses matches a client
          // on just the first one; an empty list throws here and the catch turns that into false.
          string hostAddress = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
          if (ctx.Request.UserHostAddress.Equals(hostAddress)) {
            return true;
          } else if (ctx.Request.UserHostAddress.StartsWith("127.0.0.")) {
            return true;
          }
        } catch (Exception) {}
      }
      return false;
    }

    /// <summary>
    /// Second guard around FromLocalHostBase, which names System.Web.HttpContext directly; any
    /// exception, including one from loading that type, yields false so the constructor goes on to
    /// the license checks.
    /// </summary>
    private static bool FromLocalHost() {
      try {
        return FromLocalHostBase();
      } catch {
      }
      return false;
    }

    /// <summary>
    /// No container and no init string, so the init-string license branch is skipped.
    /// </summary>
    public Customer() : this(null, null) {
    }

    /// <summary>
    /// The container takes ownership and disposes this component along with itself.
    /// </summary>
    public Customer(IContainer container) : this(container, null) {
    }

    /// <summary>
    /// The string is handed to the main constructor as a runtime license, which bypasses the
    /// LicenseManager branches.
    /// </summary>
    public Customer(string initstr) : this(null, initstr) {
    }

    /// <summary>
    /// Runs in three steps: join the container, create obj and write its defaults, then check the
    /// license. Because the license check comes last, obj exists whichever license branch runs or
    /// fails.
    /// </summary>
    public Customer(IContainer container, string initstr) {
      string runtimeLicense = initstr;
      // Adding to the container sites the component, so the container's Dispose later calls
      // Dispose here.
      if (container != null) {
        container.Add(this);
      }

      // Initialize configuration settings.
      try {
        // If creating the record or any setter below throws CoreException, the empty catch after
        // the list skips the remaining setters and construction continues with the license check.
        obj = new nsoftware.core.CustomerRecord(this, this);
        // These values match the DefaultValue attributes on the properties that read them back
        // (empty strings for text, 0 for numbers, true for IsActive), so the designer sees
        // untouched properties as unchanged and does not serialize them.
        obj.setAccountNumber(nsoftware.core.j2cs.JavaString.of(""));
        obj.setAltContact(nsoftware.core.j2cs.JavaString.of(""));
        obj.setAltPhone(nsoftware.core.j2cs.JavaString.of(""));
        obj.setBillAddress(nsoftware.core.j2cs.JavaString.of(""));
        obj.setCompanyName(nsoftware.core.j2cs.JavaString.of(""));
        obj.setContact(nsoftware.core.j2cs.JavaString.of(""));
        obj.setCardAddress(nsoftware.core.j2cs.JavaString.of(""));
        // Expiry month and year start at 0, which is outside the calendar range; the setters pass
        // these ints on without a range check.
        obj.setCardMonth(0);
        obj.setCardYear(0);
        obj.setCardNumber(nsoftware.core.j2cs.JavaString.of(""));
        obj.setCardPostalCode(nsoftware.core.j2cs.JavaString.of(""));
        obj.setCreditLimit(0);
        obj.setName(nsoftware.core.j2cs.JavaString.of(""));
        obj.setCustomerTypeId(nsoftware.core.j2cs.JavaString.of(""));
        obj.setCustomerTypeName(nsoftware.core.j2cs.JavaString.of(""));
        obj.setEmail(nsoftware.core.j2cs.JavaString.of(""));
        obj.setFax(nsoftware.core.j2cs.JavaString.of(""));
        obj.setIsActive(true);
        obj.setNameOnCard(nsoftware.core.j2cs.JavaString.of(""));
        obj.setNotes(nsoftware.core.j2cs.JavaString.of(""));
        obj.setParentId(nsoftware.core.j2cs.JavaString.of(""));
        obj.setParentName(nsoftware.core.j2cs.JavaString.of(""));
        obj.setPhone(nsoftware.core.j2cs.JavaString.of(""));
        // The stored response starts empty, matching QBResponseAggregate's default.
        obj.setResponse(nsoftware.core.j2cs.JavaString.of(""));
        obj.setConnectionString(nsoftware.core.j2cs.JavaString.of(""));
        ((nsoftware.core.IConnectionMode) obj).setConnectionMode(0);
        obj.setResaleNumber(nsoftware.core.j2cs.JavaString.of(""));
        obj.setSalesRepName(nsoftware.core.j2cs.JavaString.of(""));
        obj.setSalesRepId(nsoftware.core.j2cs.JavaString.of(""));
        obj.setShipAddress(nsoftware.core.j2cs.JavaString.of(""));
        obj.setTaxCodeId(nsoftware.core.j2cs.JavaString.of(""));
        obj.setTaxCodeName(nsoftware.core.j2cs.JavaString.of(""));
        obj.setTaxItemName(nsoftware.core.j2cs.JavaString.of(""));
        obj.setTaxItemId(nsoftware.core.j2cs.JavaString.of(""));
        obj.setTermsName(nsoftware.core.j2cs.JavaString.of(""));
        obj.setTermsId(nsoftware.core.j2cs.JavaString.of(""));
      } catch (nsoftware.core.CoreException) {
      }

      // Handle licensing checks.
      if (runtimeLicense != null) {
        // With an init string, the string goes to ibq40dg.a together with this type, and neither
        // the local-host test nor LicenseManager runs, leaving lob null.
        nsoftware.core.ibq40dg.a(36, typeof(Customer), runtimeLicense);
      } else if (!FromLocalHost()) {
      // Only at runtime inside a web request does Validate run under a temporarily replaced
      // license context; at design time, or with no web request, the plain Validate at the end
      // runs instead.
      if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
        LicenseContext savedContext;
        int licenseResult;
        Type lockType;
        // Locking the LicenseManager type object serializes the save, swap and restore of the
        // process-wide CurrentContext with any other code locking that same object, so two
        // Customer constructors cannot interleave their swaps.
        Monitor.Enter(lockType = typeof(LicenseManager));
        try {
          // Kept so the finally block can put back whatever context was active before.
          savedContext = LicenseManager.CurrentContext;
          try {
            try {
              // ibq40co becomes the license context only for the Validate call just below.
              LicenseManager.CurrentContext = new nsoftware.core.ibq40co();
              // While locked, other code cannot replace CurrentContext until UnlockContext is
              // called with the same key.
              LicenseManager.LockContext(licenseManagerLock);
              // The returned License is discarded on this path, so lob stays null; a failure
              // surfaces as an exception caught below.
              LicenseManager.Validate(typeof(Customer), this);
            } catch (Exception) {
              // Any exception from the three calls above leads here, not only LicenseException;
              // licenseResult starts at 0 and is passed by reference to ibq40dg.a.
              licenseResult = 0;
              nsoftware.core.ibq40dg.a(36, typeof(Customer), ref licenseResult);
            }
          } finally {
            // Unlocking must come before restoring, because assigning CurrentContext while it is
            // locked throws and would leave the temporary context installed.
            LicenseManager.UnlockContext(licenseManagerLock);
            LicenseManager.CurrentContext = savedContext;
          }
        } finally {
          // Exit runs in a finally so the type lock is released even when restoring the context
          // throws.
          Monitor.Exit(lockType);
        }
        // Returning here keeps the web runtime path from also reaching the Validate call below.
        return;
      }
      // Reached with no init string, no local-host request, and either no web request or a
      // non-runtime usage mode. Validate throws LicenseException when no valid license is found,
      // which ends construction; otherwise the License is kept in lob for MyDispose.
      lob = LicenseManager.Validate(typeof(Customer), this);
      }
    }

    /// <summary>
    /// Releases the license first, then the record. Clearing lob makes a repeated call skip the
    /// license, while obj.Dispose runs on every call.
    /// </summary>
    void MyDispose() {
      if (lob != null) {
        lob.Dispose();
        lob = null;
      }
      obj.Dispose();

    }

    /// <summary>
    /// The finally ensures base.Dispose still runs if releasing the license or the record throws;
    /// when disposing is true, base.Dispose removes the component from its container and raises
    /// Disposed.
    /// </summary>
    protected override void Dispose(bool disposing) {
      try {
        MyDispose();
      } finally {
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// The attribute makes the property grid open AboutCustomerTypeEditor for this property. The
    /// getter always returns an empty string and the setter discards any value, including the null
    /// that editor returns.
    /// </summary>
    [EditorAttribute(typeof(AboutCustomerTypeEditor), typeof(UITypeEditor))]
    [ParenthesizePropertyNameAttribute(true)]
    public string About {
      get { 
        return "";
      }
      set { }
    }

    /// <summary>
    ///  Information about errors during data delivery.
    /// </summary>
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError {
      // Synchronized on an instance accessor locks on this, so add and remove run one at a time.
      // They also wait for any event callback holding lock(this), except while that callback is
      // inside Monitor.Wait, which releases the lock.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { errorHandlers = (OnErrorHandler)Delegate.Combine(errorHandlers, value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { errorHandlers = (OnErrorHandler)Delegate.Remove(errorHandlers, value); }
    }

    /// <summary>
    ///  Shows the progress of the QuickBooks connection.
    /// </summary>
    [Description("Shows the progress of the QuickBooks connection.")]
    public event OnStatusHandler OnStatus {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { statusHandlers = (OnStatusHandler)Delegate.Combine(statusHandlers, value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { statusHandlers = (OnStatusHandler)Delegate.Remove(statusHandlers, value); }
    }

    /// <summary>
    ///  Fired when a warning occurs.
    /// </summary>
    [Description("Fired when a warning occurs.")]
    public event OnWarningHandler OnWarning {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { warningHandlers = (OnWarningHandler)Delegate.Combine(warningHandlers, value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { warningHandlers = (OnWarningHandler)Delegate.Remove(warningHandlers, value); }
    }

    /// <summary>
    ///  If set to a valid Control, all event calls are synchronized through it.
    /// </summary>
    [Browsable(true)]
    [Description("If set to a valid Control, all event calls are synchronized through it.")]
    public Control InvokeThrough {
      get { return invoker; }
      // Null, a control whose handle is not yet created, or a control owned by the raising thread
      // makes handlers run directly on the thread that raised the event.
      set { invoker = value; }
    }

    /// <summary>
    /// Called by the record to report an error. It builds the event arguments only when someone
    /// subscribes and converts the JavaString description to a .NET string. It then either calls
    /// the handlers directly or marshals them to the InvokeThrough control's thread and waits for
    /// them to finish.
    /// </summary>
    void nsoftware.core.IRecordEvents.onError(int errorCode, nsoftware.core.j2cs.JavaString description) {
      if (errorHandlers != null) {
        CustomerErrorEventArgs e = new CustomerErrorEventArgs();
        e._ErrorCode = errorCode;
        e._Description = nsoftware.core.j2cs.JavaString.toText(description);
       try {
       // Marshal only when a control is set and the current thread is not its owner; in every
       // other case the handlers run synchronously here.
       if (invoker != null && invoker.InvokeRequired) {
         lock (this) {
           // BeginInvoke queues the whole handler chain on the control's thread with (this, e) as
           // arguments. The loop that follows waits in 10 ms steps until that call completes.
           // Monitor.Wait releases lock(this) during each step, so code on the control's thread
           // that needs this lock, such as adding or removing a handler, can still run.
           IAsyncResult ar = invoker.BeginInvoke(errorHandlers, new object[] { this, e });
           while (!ar.IsCompleted) Monitor.Wait(this, 10);
           // EndInvoke completes the call and rethrows an exception thrown by a marshalled
           // handler, so that exception reaches the same catch as one from a direct call.
           invoker.EndInvoke(ar);
         }
       } else {
         // Direct call: subscribed handlers run in subscription order on the raising thread, and
         // the first one that throws stops the rest.
         errorHandlers(this, e);
       }
      } catch (Exception _ex) {
       // A handler exception is wrapped and then dropped whenever obj.dropsHandlerExceptions() returns true. Otherwise
       // it propagates to the operation that raised the event.
       nsoftware.core.CoreException wrapped = new nsoftware.core.CoreException(_ex);
       if (!obj.dropsHandlerExceptions()) throw wrapped;
      }
      }
    }

    /// <summary>
    /// Delivers a status message through the same direct or marshalled path as onError, with the
    /// JavaString message converted to text; handler exceptions follow the same wrapping rule.
    /// </summary>
    void nsoftware.core.IRecordEvents.onStatus(nsoftware.core.j2cs.JavaString message) {
      if (statusHandlers != null) {
        CustomerStatusEventArgs e = new CustomerStatusEventArgs();
        e._Message = nsoftware.core.j2cs.JavaString.toText(message);
       try {
       if (invoker != null && invoker.InvokeRequired) {
         lock (this) {
           IAsyncResult ar = invoker.BeginInvoke(statusHandlers, new object[] { this, e });
           while (!ar.IsCompleted) Monitor.Wait(this, 10);
           invoker.EndInvoke(ar);
         }
       } else {
         statusHandlers(this, e);
       }
      } catch (Exception _ex) {
       nsoftware.core.CoreException wrapped = new nsoftware.core.CoreException(_ex);
       if (!obj.dropsHandlerExceptions()) throw wrapped;
      }
      }
    }

    /// <summary>
    /// Delivers a warning code and description the same way onError delivers errors; the code is
    /// passed through unchanged.
    /// </summary>
    void nsoftware.core.IRecordEvents.onWarning(int code, nsoftware.core.j2cs.JavaString description) {
      if (warningHandlers != null) {
        CustomerWarningEventArgs e = new CustomerWarningEventArgs();
        e._Code = code;
        e._Description = nsoftware.core.j2cs.JavaString.toText(description);
       try {
       if (invoker != null && invoker.InvokeRequired) {
         lock (this) {
           IAsyncResult ar = invoker.BeginInvoke(warningHandlers, new object[] { this, e });
           while (!ar.IsCompleted) Monitor.Wait(this, 10);
           invoker.EndInvoke(ar);
         }
       } else {
         warningHandlers(this, e);
       }
      } catch (Exception _ex) {
       nsoftware.core.CoreException wrapped = new nsoftware.core.CoreException(_ex);
       if (!obj.dropsHandlerExceptions()) throw wrapped;
      }
      }
    }

    /// <summary>
    ///  Account number for this entity.
    /// </summary>
    [DefaultValue("")]
    [Description("Account number for this entity.")]
    [Browsable(true)]
    [Category("Customer")]
    public string AccountNumber {
      // Getters convert the record's JavaString with JavaString.toText and have no catch, so
      // anything they throw reaches the caller unwrapped; the other string properties follow this
      // pattern.
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getAccountNumber()); }
      // Setters convert with JavaString.of and wrap a CoreException from the record in
      // IBizQBCustomerException. That exception keeps the core Code and joins the message with any
      // inner message: message A with inner message B becomes "A: B". Every other setter in this
      // class does the same.
      set { try { obj.setAccountNumber(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  Alternate contact person for entity.
    /// </summary>
    [Category("Customer")]
    [DefaultValue("")]
    [Description("Alternate contact person for entity.")]
    [Browsable(true)]
    public string AltContactName {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getAltContact()); }
      set { try { obj.setAltContact(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  Alternate phone number of entity.
    /// </summary>
    [Description("Alternate phone number of entity.")]
    [Browsable(true)]
    [DefaultValue("")]
    [Category("Customer")]
    public string AltPhone {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getAltPhone()); }
      set { try { obj.setAltPhone(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  Money owed by this Customer , including sub-customers.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("Customer")]
    [Description("Money owed by this Customer , including sub-customers.")]
    [Browsable(true)]
    [DefaultValue(0)]
    public int Balance {
      // Read-only here; the value is whatever the record holds, and it is hidden from designer
      // serialization because there is nothing to write back.
      get { int value = obj.getBalance();
        return value; }
    }

    /// <summary>
    ///  Billing address for customer.
    /// </summary>
    [DefaultValue("")]
    [Category("Customer")]
    [Description("Billing address for customer.")]
    [Browsable(true)]
    public string BillingAddress {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getBillAddress()); }
      set { try { obj.setBillAddress(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  Company name of customer or vendor.
    /// </summary>
    [Category("Customer")]
    [Description("Company name of customer or vendor.")]
    [Browsable(true)]
    [DefaultValue("")]
    public string CompanyName {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getCompanyName()); }
      set { try { obj.setCompanyName(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  Contact person for a customer or vendor.
    /// </summary>
    [Browsable(true)]
    [Description("Contact person for a customer or vendor.")]
    [DefaultValue("")]
    [Category("Customer")]
    public string ContactName {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getContact()); }
      set { try { obj.setContact(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  The address associated with the address for this credit card.
    /// </summary>
    [Category("Customer")]
    [Description("The address associated with the address for this credit card.")]
    [Browsable(true)]
    [DefaultValue("")]
    public string CreditCardAddress {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getCardAddress()); }
      set { try { obj.setCardAddress(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  The month when the credit card expires.
    /// </summary>
    [DefaultValue(0)]
    [Category("Customer")]
    [Description("The month when the credit card expires.")]
    [Browsable(true)]
    public int CreditCardExpMonth {
      get { int value = obj.getCardMonth();
        return value; }
      // The month goes to the record with no check here, so a value such as 13 is rejected only if
      // setCardMonth itself throws, which then surfaces as IBizQBCustomerException.
      set { try { obj.setCardMonth(value); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  The year when the credit card expires.
    /// </summary>
    [Category("Customer")]
    [Browsable(true)]
    [DefaultValue(0)]
    [Description("The year when the credit card expires.")]
    public int CreditCardExpYear {
      get { int value = obj.getCardYear();
        return value; }
      set { try { obj.setCardYear(value); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  The credit card number on file for this customer.
    /// </summary>
    [DefaultValue("")]
    [Browsable(true)]
    [Description("The credit card number on file for this customer.")]
    [Category("Customer")]
    public string CreditCardNumber {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getCardNumber()); }
      set { try { obj.setCardNumber(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  The postal code associated with the address for this credit card.
    /// </summary>
    [DefaultValue("")]
    [Category("Customer")]
    [Description("The postal code associated with the address for this credit card.")]
    [Browsable(true)]
    public string CreditCardPostalCode {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getCardPostalCode()); }
      set { try { obj.setCardPostalCode(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  Credit limit for this entity.
    /// </summary>
    [Description("Credit limit for this entity.")]
    [Browsable(true)]
    [DefaultValue(0)]
    [Category("Customer")]
    public int CreditLimit {
      get { int value = obj.getCreditLimit();
        return value; }
      // The limit is a plain int with no conversion or range check in the wrapper.
      set { try { obj.setCreditLimit(value); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  Customer's name.
    /// </summary>
    [Browsable(true)]
    [DefaultValue("")]
    [Description("Customer's name.")]
    [Category("Customer")]
    public string CustomerName {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getName()); }
      set { try { obj.setName(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  Reference to type of customer.
    /// </summary>
    [Browsable(true)]
    [Description("Reference to type of customer.")]
    [Category("Customer")]
    [DefaultValue("")]
    public string CustomerTypeId {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getCustomerTypeId()); }
      set { try { obj.setCustomerTypeId(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  Reference to type of customer.
    /// </summary>
    [DefaultValue("")]
    [Category("Customer")]
    [Description("Reference to type of customer.")]
    [Browsable(true)]
    public string CustomerTypeName {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getCustomerTypeName()); }
      set { try { obj.setCustomerTypeName(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  Email address of entity.
    /// </summary>
    [Browsable(true)]
    [Description("Email address of entity.")]
    [DefaultValue("")]
    [Category("Customer")]
    public string Email {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getEmail()); }
      set { try { obj.setEmail(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  Fax number of entity.
    /// </summary>
    [Category("Customer")]
    [Description("Fax number of entity.")]
    [Browsable(true)]
    [DefaultValue("")]
    public string Fax {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getFax()); }
      set { try { obj.setFax(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  Whether or not entity is active.
    /// </summary>
    [Description("Whether or not entity is active.")]
    [Browsable(true)]
    [DefaultValue(true)]
    [Category("Customer")]
    public bool IsActive {
      get { bool value = obj.getIsActive();
        return value; }
      // IsActive defaults to true, the only default written by the constructor that is neither
      // empty nor zero.
      set { try { obj.setIsActive(value); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  The name as it appears on the customer's credit card
    /// </summary>
    [Description("The name as it appears on the customer's credit card")]
    [DefaultValue("")]
    [Browsable(true)]
    [Category("Customer")]
    public string NameOnCard {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getNameOnCard()); }
      set { try { obj.setNameOnCard(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  Notes for this transaction.
    /// </summary>
    [Browsable(true)]
    [Category("Customer")]
    [Description("Notes for this transaction.")]
    [DefaultValue("")]
    public string Notes {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getNotes()); }
      set { try { obj.setNotes(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  Reference to parent Customer .
    /// </summary>
    [Browsable(true)]
    [Category("Customer")]
    [Description("Reference to parent Customer .")]
    [DefaultValue("")]
    public string ParentId {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getParentId()); }
      set { try { obj.setParentId(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  Reference to parent Customer .
    /// </summary>
    [Category("Customer")]
    [Browsable(true)]
    [Description("Reference to parent Customer .")]
    [DefaultValue("")]
    public string ParentName {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getParentName()); }
      set { try { obj.setParentName(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  Phone number of entity.
    /// </summary>
    [DefaultValue("")]
    [Category("Customer")]
    [Description("Phone number of entity.")]
    [Browsable(true)]
    public string Phone {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getPhone()); }
      set { try { obj.setPhone(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  Request aggregate for an Add.
    /// </summary>
    [Browsable(true)]
    [DefaultValue("")]
    [Category("Customer")]
    [Description("Request aggregate for an Add.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string QBAddRequestAggregate {
      // No setter and no stored value in the wrapper: every read calls obj.addRequest(), so the
      // text reflects the field values at the moment of reading.
      get { return nsoftware.core.j2cs.JavaString.toText(obj.addRequest()); }
    }

    /// <summary>
    ///  The last XML response aggregate received from QuickBooks.
    /// </summary>
    [Category("Customer")]
    [Description("The last XML response aggregate received from QuickBooks.")]
    [Browsable(true)]
    [DefaultValue("")]
    public string QBResponseAggregate {
      // Returns whatever the record holds as its response; the setter places a response aggregate
      // directly into the record.
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getResponse()); }
      set { try { obj.setResponse(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  An aggregate consisting of various QuickBooks connection properties.
    /// </summary>
    [Category("Customer")]
    [Description("An aggregate consisting of various QuickBooks connection properties.")]
    [Browsable(true)]
    [DefaultValue("")]
    public string QBConnectionString {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getConnectionString()); }
      // The connection string goes to the record as given; the wrapper does not parse it.
      set { try { obj.setConnectionString(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  The file currently open in QuickBooks.
    /// </summary>
    [DefaultValue("")]
    [Description("The file currently open in QuickBooks.")]
    [Browsable(false)]
    [Category("Customer")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string QBOpenCompanyFile {
      // Read-only and hidden from the property grid; the value comes straight from the record.
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getOpenCompanyFile()); }
    }

    /// <summary>
    ///  The mode of connection to QuickBooks.
    /// </summary>
    [Description("The mode of connection to QuickBooks.")]
    [DefaultValue(0)]
    [Browsable(true)]
    [Category("Customer")]
    public CustomerQBConnectionModes QBConnectionMode {
      // The int from the record is cast to the enum without a check, so a value outside 0 to 2
      // comes back as an unnamed enum value rather than an exception.
      get { CustomerQBConnectionModes value = (CustomerQBConnectionModes) obj.getConnectionMode();
        return value; }
      // The enum is passed as its int (for example, qmMultiUser becomes 2) through the
      // IConnectionMode interface, as in the constructor.
      set { try { ((nsoftware.core.IConnectionMode) obj).setConnectionMode((int) value); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  The Id of the next message to be sent to QuickBooks.
    /// </summary>
    [Browsable(false)]
    [Category("Customer")]
    [Description("The Id of the next message to be sent to QuickBooks.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    public string QBRequestId {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getRequestId()); }
      // The constructor does not write this value, so it starts with whatever the record holds.
      set { try { obj.setRequestId(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  The version of QBXML used in the outgoing message.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("1.1")]
    [Browsable(false)]
    [Category("Customer")]
    [Description("The version of QBXML used in the outgoing message.")]
    public string QBXMLVersion {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getVersion()); }
      set { try { obj.setVersion(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  Request aggregate for an Update.
    /// </summary>
    [Description("Request aggregate for an Update.")]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(true)]
    [Category("Customer")]
    public string QBUpdateRequestAggregate {
      // Like QBAddRequestAggregate, rebuilt on each read, here by obj.modRequest().
      get { return nsoftware.core.j2cs.JavaString.toText(obj.modRequest()); }
    }

    /// <summary>
    ///  An alphanumerical identifier generated by the server.
    /// </summary>
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [Description("An alphanumerical identifier generated by the server.")]
    [Category("Customer")]
    public string RefId {
      // Read-only; the wrapper offers no way to change the record's identifier.
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getId()); }
    }

    /// <summary>
    ///  Resale number.
    /// </summary>
    [Description("Resale number.")]
    [Category("Customer")]
    [Browsable(true)]
    [DefaultValue("")]
    public string ResaleNumber {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getResaleNumber()); }
      set { try { obj.setResaleNumber(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  Reference to (initials of) sales rep.
    /// </summary>
    [Category("Customer")]
    [Description("Reference to (initials of) sales rep.")]
    [DefaultValue("")]
    [Browsable(true)]
    public string SalesRepName {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getSalesRepName()); }
      set { try { obj.setSalesRepName(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  Reference to (initials of) sales rep.
    /// </summary>
    [Category("Customer")]
    [Description("Reference to (initials of) sales rep.")]
    [Browsable(true)]
    [DefaultValue("")]
    public string SalesRepId {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getSalesRepId()); }
      set { try { obj.setSalesRepId(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  Shipping address for customer.
    /// </summary>
    [Browsable(true)]
    [Description("Shipping address for customer.")]
    [Category("Customer")]
    [DefaultValue("")]
    public string ShippingAddress {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getShipAddress()); }
      set { try { obj.setShipAddress(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  Whether or not transactions with customer are taxable.
    /// </summary>
    [DefaultValue("")]
    [Category("Customer")]
    [Description("Whether or not transactions with customer are taxable.")]
    [Browsable(true)]
    public string TaxCodeId {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getTaxCodeId()); }
      set { try { obj.setTaxCodeId(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  Whether or not transactions with customer are taxable.
    /// </summary>
    [DefaultValue("")]
    [Description("Whether or not transactions with customer are taxable.")]
    [Category("Customer")]
    [Browsable(true)]
    public string TaxCodeName {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getTaxCodeName()); }
      set { try { obj.setTaxCodeName(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  Reference to detailed taxation information.
    /// </summary>
    [Category("Customer")]
    [Description("Reference to detailed taxation information.")]
    [Browsable(true)]
    [DefaultValue("")]
    public string TaxItemName {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getTaxItemName()); }
      set { try { obj.setTaxItemName(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  Reference to detailed taxation information.
    /// </summary>
    [Browsable(true)]
    [Description("Reference to detailed taxation information.")]
    [DefaultValue("")]
    [Category("Customer")]
    public string TaxItemId {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getTaxItemId()); }
      set { try { obj.setTaxItemId(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  Reference to terms of payment.
    /// </summary>
    [Browsable(true)]
    [Description("Reference to terms of payment.")]
    [DefaultValue("")]
    [Category("Customer")]
    public string TermsName {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getTermsName()); }
      set { try { obj.setTermsName(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }

    /// <summary>
    ///  Reference to terms of payment.
    /// </summary>
    [Browsable(true)]
    [Description("Reference to terms of payment.")]
    [DefaultValue("")]
    [Category("Customer")]
    public string TermsId {
      get { return nsoftware.core.j2cs.JavaString.toText(obj.getTermsId()); }
      set { try { obj.setTermsId(nsoftware.core.j2cs.JavaString.of(value)); } catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }
    }


    /// <summary>
    ///  This method allows you to set the different configurations available on the component.
    /// </summary>
    public string Config(string configurationString) { try { return nsoftware.core.j2cs.JavaString.toText(obj.config(nsoftware.core.j2cs.JavaString.of(configurationString)));} catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }


    /// <summary>
    ///  Sends the add request message.
    /// </summary>
    public void Add() { try {obj.add();} catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);}
    }

    /// <summary>
    ///  Sends the delete request message.
    /// </summary>
    public void Delete() { try {obj.delete();} catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);}
    }

    /// <summary>
    ///  Sends the get request message.
    /// </summary>
    public void Get(string id) { try {obj.get(nsoftware.core.j2cs.JavaString.of(id));} catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);}
    }

    /// <summary>
    /// Forwards to obj.reset(); as with every public method here, a CoreException comes back as
    /// IBizQBCustomerException with the core error code in Code.
    /// </summary>
    public void Reset() { try {obj.reset();} catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);}
    }

    /// <summary>
    ///  Opens the QuickBooks application.
    /// </summary>
    public void OpenQBConnection() { try {obj.openConnection();} catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);}
    }

    /// <summary>
    ///  Closes the QuickBooks application.
    /// </summary>
    public void CloseQBConnection() { try {obj.closeConnection();} catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);}
    }

    /// <summary>
    /// The XML text is converted with JavaString.of and handed to obj.importXml; nothing is parsed
    /// here.
    /// </summary>
    public void AXMImport(string XMLData) { try {obj.importXml(nsoftware.core.j2cs.JavaString.of(XMLData));} catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);}
    }

    /// <summary>
    /// Returns the record's exportXml result converted to a .NET string.
    /// </summary>
    public string AXMExport() { try {return nsoftware.core.j2cs.JavaString.toText(obj.exportXml());} catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }

    /// <summary>
    /// Forwards to obj.webExport with no arguments and returns nothing.
    /// </summary>
    public void WebExport() { try {obj.webExport();} catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);}
    }

    /// <summary>
    /// Passes the request id to obj.requestStatus and returns its answer as text.
    /// </summary>
    public string CheckRequestStatus(string requestId) { try {return nsoftware.core.j2cs.JavaString.toText(obj.requestStatus(nsoftware.core.j2cs.JavaString.of(requestId)));} catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }

    /// <summary>
    /// Looks up one custom field by name in the record; the result is converted from JavaString.
    /// </summary>
    public string GetCustomField(string fieldName) { try {return nsoftware.core.j2cs.JavaString.toText(obj.getCustomField(nsoftware.core.j2cs.JavaString.of(fieldName)));} catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);} }

    /// <summary>
    /// The name and the value are both converted with JavaString.of before the record receives
    /// them.
    /// </summary>
    public void SetCustomField(string fieldName, string fieldValue) { try {obj.setCustomField(nsoftware.core.j2cs.JavaString.of(fieldName), nsoftware.core.j2cs.JavaString.of(fieldValue));} catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);}
    }

    /// <summary>
    /// Counterpart of Get that hands obj.getByName a full name instead of an id.
    /// </summary>
    public void GetByName(string fullName) { try {obj.getByName(nsoftware.core.j2cs.JavaString.of(fullName));} catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);}
    }

    /// <summary>
    ///  Sends the update request message.
    /// </summary>
    public void Update() { try {obj.update();} catch (nsoftware.core.CoreException _ex) { throw new IBizQBCustomerException(_ex);}
    }

    /// <summary>
    /// The handler types are nested in Customer, so outside code names them Customer.OnErrorHandler
    /// and so on; the sender is always the raising Customer, since each callback passes this.
    /// </summary>
    public delegate void OnErrorHandler(object sender, CustomerErrorEventArgs e);
    public delegate void OnStatusHandler(object sender, CustomerStatusEventArgs e);
    public delegate void OnWarningHandler(object sender, CustomerWarningEventArgs e);

  }
  #pragma warning restore
}
