/*
 * Wraps one DepositRecord, held in obj, as a component for forms and designers. Each property and
 * method forwards to that record, converting strings through JavaString and turning CoreException
 * into IBizQBDepositException. Per-line fields are reached through nested indexer objects. The
 * constructor builds each indexer once, and all of them share the same record. The constructor
 * then seeds default values and runs a license check, whose path depends on an init string, a
 * local-host web request or an HTTP context. Events raised by the record come back through the
 * IRecordEvents methods, which build event args and, when InvokeThrough is set, marshal the
 * handlers onto that control's thread.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime;
using System.Threading;
using System.Windows.Forms;
using nsoftware.core;
using nsoftware.core.j2cs;

using nsoftware.IBizQB;

namespace nsoftware.IBizQB {
 /// <summary>
 /// LicenseManager.Validate reads this attribute to use DepositExtraValues as the provider that
 /// checks each Deposit instance. DefaultEvent makes OnWarning the event a designer opens by
 /// default.
 /// </summary>
 [LicenseProvider(typeof(DepositExtraValues))]
 [DefaultEvent("OnWarning")]
 public class Deposit : System.ComponentModel.Component, IDepositOwner {
 /// <summary>
 /// Indexed view over one field of the deposit lines. Every indexer below forwards the index
 /// unchanged to the shared obj and turns CoreException failures into IBizQBDepositException, so callers
 /// only ever catch the public exception type.
 /// </summary>
 public class DepositLineAccountIdIndexer
 {
  private DepositRecord obj;
  /// <summary>
  /// The cast fails at once if anything other than a DepositRecord is passed, rather than on the first
  /// index access.
  /// </summary>
  internal DepositLineAccountIdIndexer(object obj) {
   this.obj = (DepositRecord) obj;
  }
  public  string this[int index]
  {
   get {
    try {
     return JavaString.toText(obj.getLineAccountId(index));
    } catch(CoreException _e) {
     throw new IBizQBDepositException(_e);
    }
   }
   set {
    try {
     obj.setLineAccountId(index, JavaString.of(value));
    } catch(CoreException _e) {
     throw new IBizQBDepositException(_e);
    }
   }
  }
 }
 public class DepositLineAccountNameIndexer
 {
  private DepositRecord obj;
  internal DepositLineAccountNameIndexer(object obj) {
   this.obj = (DepositRecord) obj;
  }
  public  string this[int index]
  {
   get {
    try {
     return JavaString.toText(obj.getLineAccountName(index));
    } catch(CoreException _e) {
     throw new IBizQBDepositException(_e);
    }
   }
   set {
    try {
     obj.setLineAccountName(index, JavaString.of(value));
    } catch(CoreException _e) {
     throw new IBizQBDepositException(_e);
    }
   }
  }
 }
 /// <summary>
 /// Amounts are plain ints, passed to and from the record with no JavaString conversion.
 /// </summary>
 public class DepositLineAmountIndexer
 {
  private DepositRecord obj;
  internal DepositLineAmountIndexer(object obj) {
   this.obj = (DepositRecord) obj;
  }
  public  int this[int index]
  {
   get {
    try {
     return obj.getLineAmount(index);
    } catch(CoreException _e) {
     throw new IBizQBDepositException(_e);
    }
   }
   set {
    try {
     obj.setLineAmount(index, value);
    } catch(CoreException _e) {
     throw new IBizQBDepositException(_e);
    }
   }
  }
 }
 public class DepositLineCheckNumberIndexer
 {
  private DepositRecord obj;
  internal DepositLineCheckNumberIndexer(object obj) {
   this.obj = (DepositRecord) obj;
  }
  public  string this[int index]
  {
   get {
    try {
     return JavaString.toText(obj.getLineCheckNumber(index));
    } catch(CoreException _e) {
     throw new IBizQBDepositException(_e);
    }
   }
   set {
    try {
     obj.setLineCheckNumber(index, JavaString.of(value));
    } catch(CoreException _e) {
     throw new IBizQBDepositException(_e);
    }
   }
  }
 }
 public class DepositLineClassIdIndexer
 {
  private DepositRecord obj;
  internal DepositLineClassIdIndexer(object obj) {
   this.obj = (DepositRecord) obj;
  }
  public  string this[int index]
  {
   get {
    try {
     return JavaString.toText(obj.getLineClassId(index));
    } catch(CoreException _e) {
     throw new IBizQBDepositException(_e);
    }
   }
   set {
    try {
     obj.setLineClassId(index, JavaString.of(value));
    } catch(CoreException _e) {
     throw new IBizQBDepositException(_e);
    }
   }
  }
 }
 public class DepositLineClassNameIndexer
 {
  private DepositRecord obj;
  internal DepositLineClassNameIndexer(object obj) {
   this.obj = (DepositRecord) obj;
  }
  public  string this[int index]
  {
   get {
    try {
     return JavaString.toText(obj.getLineClassName(index));
    } catch(CoreException _e) {
     throw new IBizQBDepositException(_e);
    }
   }
   set {
    try {
     obj.setLineClassName(index, JavaString.of(value));
    } catch(CoreException _e) {
     throw new IBizQBDepositException(_e);
    }
   }
  }
 }
 public class DepositLineEntityIdIndexer
 {
  private DepositRecord obj;
  internal DepositLineEntityIdIndexer(object obj) {
   this.obj = (DepositRecord) obj;
  }
  public  string this[int index]
  {
   get {
    try {
     return JavaString.toText(obj.getLineEntityId(index));
    } catch(CoreException _e) {
     throw new IBizQBDepositException(_e);
    }
   }
   set {
    try {
     obj.setLineEntityId(index, JavaString.of(value));
    } catch(CoreException _e) {
     throw new IBizQBDepositException(_e);
    }
   }
  }
 }
 public class DepositLineEntityNameIndexer
 {
  private DepositRecord obj;
  internal DepositLineEntityNameIndexer(object obj) {
   this.obj = (DepositRecord) obj;
  }
  public  string this[int index]
  {
   get {
    try {
     return JavaString.toText(obj.getLineEntityName(index));
    } catch(CoreException _e) {
     throw new IBizQBDepositException(_e);
    }
   }
   set {
    try {
     obj.setLineEntityName(index, JavaString.of(value));
    } catch(CoreException _e) {
     throw new IBizQBDepositException(_e);
    }
   }
  }
 }
 /// <summary>
 /// This indexer has a getter only, so line ids can be read but not assigned through it.
 /// </summary>
 public class DepositLineIdIndexer
 {
  private DepositRecord obj;
  internal DepositLineIdIndexer(object obj) {
   this.obj = (DepositRecord) obj;
  }
  public  string this[int index]
  {
   get {
    try {
     return JavaString.toText(obj.getLineId(index));
    } catch(CoreException _e) {
     throw new IBizQBDepositException(_e);
    }
   }
  }
 }
 public class DepositLineMemoIndexer
 {
  private DepositRecord obj;
  internal DepositLineMemoIndexer(object obj) {
   this.obj = (DepositRecord) obj;
  }
  public  string this[int index]
  {
   get {
    try {
     return JavaString.toText(obj.getLineMemo(index));
    } catch(CoreException _e) {
     throw new IBizQBDepositException(_e);
    }
   }
   set {
    try {
     obj.setLineMemo(index, JavaString.of(value));
    } catch(CoreException _e) {
     throw new IBizQBDepositException(_e);
    }
   }
  }
 }
 public class DepositLinePaymentIdIndexer
 {
  private DepositRecord obj;
  internal DepositLinePaymentIdIndexer(object obj) {
   this.obj = (DepositRecord) obj;
  }
  public  string this[int index]
  {
   get {
    try {
     return JavaString.toText(obj.getLinePaymentId(index));
    } catch(CoreException _e) {
     throw new IBizQBDepositException(_e);
    }
   }
   set {
    try {
     obj.setLinePaymentId(index, JavaString.of(value));
    } catch(CoreException _e) {
     throw new IBizQBDepositException(_e);
    }
   }
  }
 }
 public class DepositLinePaymentMethodIdIndexer
 {
  private DepositRecord obj;
  internal DepositLinePaymentMethodIdIndexer(object obj) {
   this.obj = (DepositRecord) obj;
  }
  public  string this[int index]
  {
   get {
    try {
     return JavaString.toText(obj.getLinePaymentMethodId(index));
    } catch(CoreException _e) {
     throw new IBizQBDepositException(_e);
    }
   }
   set {
    try {
     obj.setLinePaymentMethodId(index, JavaString.of(value));
    } catch(CoreException _e) {
     throw new IBizQBDepositException(_e);
    }
   }
  }
 }
 public class DepositLinePaymentMethodNameIndexer
 {
  private DepositRecord obj;
  internal DepositLinePaymentMethodNameIndexer(object obj) {
   this.obj = (DepositRecord) obj;
  }
  public  string this[int index]
  {
   get {
    try {
     return JavaString.toText(obj.getLinePaymentMethodName(index));
    } catch(CoreException _e) {
     throw new IBizQBDepositException(_e);
    }
   }
   set {
    try {
     obj.setLinePaymentMethodName(index, JavaString.of(value));
    } catch(CoreException _e) {
     throw new IBizQBDepositException(_e);
    }
   }
  }
 }
  /// <summary>
  /// Key object passed to LicenseManager.LockContext and UnlockContext. Only a caller holding this
  /// same object can unlock the context while the web-path check runs.
  /// </summary>
  private static readonly object licenseManagerLock = new object();
  /// <summary>
  /// The single record that every property, indexer and method delegates to. It is created in the
  /// constructor and disposed in MyDispose.
  /// </summary>
  internal DepositRecord obj;
  /// <summary>
  /// Holds the license returned by the plain LicenseManager.Validate path. It stays null on the
  /// other license paths and is disposed before the record.
  /// </summary>
  License lob;
  /// <summary>
  /// Control used to marshal event handlers. While it is null, handlers run on whatever thread the
  /// record raises events from.
  /// </summary>
  System.Windows.Forms.Control invoker;
  public delegate void OnErrorHandler(object sender, DepositErrorEventArgs e);
  public delegate void OnStatusHandler(object sender, DepositStatusEventArgs e);
  public delegate void OnWarningHandler(object sender, DepositWarningEventArgs e);
  /// <summary>
  /// Because this access sits in its own method, an exception raised while reaching System.Web
  /// surfaces at the call in GetHttpContext, whose catch turns it into null.
  /// </summary>
  private static object GetHttpContextBase() {
   object context = System.Web.HttpContext.Current;
   return context;
  }

  /// <summary>
  /// Returns null outside a web request, where HttpContext.Current is null, and also when reaching
  /// System.Web throws.
  /// </summary>
  private static object GetHttpContext() {
   try {
    return GetHttpContextBase();
   }
   catch(System.Exception) {
    return null;
   }
  }

  private static bool FromLocalHostBase() {
   object context = GetHttpContext();
   if(context != null) {
    try {
     System.Web.HttpContext ctx = (System.Web.HttpContext)context;
     string hostAddr = (System.Net.Dns.Resolve(System.Net.Dns.GetHostName())).AddressList[0].ToString();
     if(ctx.Request.UserHostAddress.Equals(hostAddr)) {
      return true;
     }
     else if(ctx.Request.UserHostAddress.StartsWith("127.0.0.")) {
      return true;
     }
    }
    catch(System.Exception) {
    }
   }
   return false;
  }

  /// <summary>
  /// Second guard, so that any exception escaping FromLocalHostBase, including one raised while
  /// calling it, yields false instead of failing the constructor.
  /// </summary>
  private static bool FromLocalHost() {
   try {
    return FromLocalHostBase();
   }
   catch(System.Exception) {
   }
   return false;
  }
  /// <summary>
  /// The three shorter constructors all chain into the two-argument one, passing null for whatever
  /// they lack.
  /// </summary>
  public Deposit() : this(null, null) {
  }
  public Deposit(IContainer container) : this(container, null) {
  }
  public Deposit(string initstr) : this(null, initstr) {
  }
  /// <summary>
  /// Adds itself to the container first, builds the record and the thirteen indexers that share it,
  /// and seeds defaults. It then picks a license path. A non-null init string goes to ibq40dg.a.
  /// Otherwise, local-host web requests skip validation, and web requests at run time validate
  /// under a temporary license context. Everything else calls LicenseManager.Validate, whose
  /// LicenseException, if thrown, leaves the constructor.
  /// </summary>
  public Deposit(IContainer container, string initstr) {
   string initalfabet = initstr;
   if(container != null) {
    container.Add(this);
   }
   try {
    // The record must exist before the indexers, since each indexer casts and stores this same
    // record when it is built.
    obj = new DepositRecord(this, this);
    _DepositLineAccountId = new DepositLineAccountIdIndexer(obj);
    _DepositLineAccountName = new DepositLineAccountNameIndexer(obj);
    _DepositLineAmount = new DepositLineAmountIndexer(obj);
    _DepositLineCheckNumber = new DepositLineCheckNumberIndexer(obj);
    _DepositLineClassId = new DepositLineClassIdIndexer(obj);
    _DepositLineClassName = new DepositLineClassNameIndexer(obj);
    _DepositLineEntityId = new DepositLineEntityIdIndexer(obj);
    _DepositLineEntityName = new DepositLineEntityNameIndexer(obj);
    _DepositLineId = new DepositLineIdIndexer(obj);
    _DepositLineMemo = new DepositLineMemoIndexer(obj);
    _DepositLinePaymentId = new DepositLinePaymentIdIndexer(obj);
    _DepositLinePaymentMethodId = new DepositLinePaymentMethodIdIndexer(obj);
    _DepositLinePaymentMethodName = new DepositLinePaymentMethodNameIndexer(obj);
    // Gives each settable property its empty or zero starting value. A CoreException thrown here is
    // swallowed, so construction still goes on to the license check.
    obj.setCashBackAccountId(JavaString.of(""));
    obj.setCashBackAccountName(JavaString.of(""));
    obj.setCashBackAmount(0);
    obj.setCashBackMemo(JavaString.of(""));
    obj.setDepositToId(JavaString.of(""));
    obj.setDepositToName(JavaString.of(""));
    obj.setMemo(JavaString.of(""));
    obj.setResponse(JavaString.of(""));
    obj.setConnectionString(JavaString.of(""));
    ((IConnectionMode)obj).setConnectionMode(0);
    obj.setDate(JavaString.of(""));

   }catch(CoreException ie) {}
   if (initalfabet != null) {
    ibq40dg.a(90, typeof(Deposit), initalfabet);
   } else {
    if (FromLocalHost()) {
    }else if(GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode==System.ComponentModel.LicenseUsageMode.Runtime) {
     // Locking on the LicenseManager type serializes this swap of the process-wide CurrentContext
     // with any other code that locks the same type.
     lock (typeof(LicenseManager)) {
      LicenseContext currentContext = LicenseManager.CurrentContext;
      try {
       // Installs an ibq40co instance as the context for this one validation. LockContext then
       // stops other code from replacing it until the matching UnlockContext in finally.
       LicenseManager.CurrentContext = new ibq40co();
       LicenseManager.LockContext(licenseManagerLock);
       // The returned license is not stored, so lob stays null on this path.
       LicenseManager.Validate(typeof(Deposit), (object)this);
      }
      catch(Exception) {
       // A validation failure on this path is caught and not rethrown. Instead, t, starting at 0,
       // is passed by reference to ibq40dg.a.
       int t = 0;
       ibq40dg.a(90, typeof(Deposit), ref t);
      }
      finally {
       // The unlock must come before restoring the previous context, because setting
       // CurrentContext while the context is locked throws InvalidOperationException.
       LicenseManager.UnlockContext(licenseManagerLock);
       LicenseManager.CurrentContext = currentContext;
      }
     }
    }else {
     lob = LicenseManager.Validate(typeof(Deposit), this);
    }
   }
  }
  /// <summary>
  /// Disposes the license before the record. lob is nulled, so a repeated call skips the license.
  /// </summary>
  void MyDispose() {
   if (lob != null) {
    lob.Dispose();
    lob = null;
   }
   obj.Dispose();
  }
  /// <summary>
  /// The disposing flag is not checked, so MyDispose runs on every Dispose(bool) call. base.Dispose
  /// sits in finally, so it still runs if MyDispose throws.
  /// </summary>
  protected override void Dispose(bool disposing) {
   try {
    MyDispose();
   }finally {
    base.Dispose(disposing);
   }
  }
  [DescriptionAttribute("Information about errors during data delivery.")]
  public event OnErrorHandler OnError;
  [DescriptionAttribute("Shows the progress of the QuickBooks connection.")]
  public event OnStatusHandler OnStatus;
  [DescriptionAttribute("Fired when a warning occurs.")]
  public event OnWarningHandler OnWarning;
  [BrowsableAttribute(true)]
  [DescriptionAttribute("If set to a valid Control, all event calls are synchronized through it.")]
  public System.Windows.Forms.Control InvokeThrough {
   get {
    System.Windows.Forms.Control result;
    result = invoker;
    return result;
   }
   set {
    invoker = value;
   }
  }
  /// <summary>
  /// Called by the record to report an error, and does nothing without subscribers. When
  /// InvokeThrough is set and this thread is not that control's thread, the handler is queued with
  /// BeginInvoke, and this thread polls until the call completes, then calls EndInvoke. Any
  /// exception from the handler or the marshaling is wrapped in CoreException. It is rethrown to
  /// the record unless obj.dropsHandlerExceptions() returns true, in which case it is discarded.
  /// </summary>
  void IRecordEvents.onError(int errorCode, JavaString description) {
   if (OnError != null) {
    DepositErrorEventArgs e = new DepositErrorEventArgs();
    e._ErrorCode = errorCode;
    e._Description = JavaString.toText(description);
    try {
     if (invoker != null && invoker.InvokeRequired) {
      IAsyncResult ar = invoker.BeginInvoke(OnError, new object[]{this, e});
      object syncobj = this;
      // Monitor.Wait releases the lock on this component during each wait of up to 10 ms, then
      // IsCompleted is checked again.
      lock (syncobj) while(!ar.IsCompleted) {
       Monitor.Wait(syncobj, 10);
      }
      invoker.EndInvoke(ar);
     }
     else {
      OnError(this, e);
     }
    }
    catch(System.Exception excep) {
     CoreException wrapped = new CoreException(excep);
     if (!obj.dropsHandlerExceptions()) {
      throw wrapped;
     }
    }
   }
  }
  /// <summary>
  /// Uses the same dispatch and exception rules as onError, carrying only the status message.
  /// </summary>
  void IRecordEvents.onStatus(JavaString message) {
   if (OnStatus != null) {
    DepositStatusEventArgs e = new DepositStatusEventArgs();
    e._Message = JavaString.toText(message);
    try {
     if (invoker != null && invoker.InvokeRequired) {
      IAsyncResult ar = invoker.BeginInvoke(OnStatus, new object[]{this, e});
      object syncobj = this;
      lock (syncobj) while(!ar.IsCompleted) {
       Monitor.Wait(syncobj, 10);
      }
      invoker.EndInvoke(ar);
     }
     else {
      OnStatus(this, e);
     }
    }
    catch(System.Exception excep) {
     CoreException wrapped = new CoreException(excep);
     if (!obj.dropsHandlerExceptions()) {
      throw wrapped;
     }
    }
   }
  }
  /// <summary>
  /// Uses the same dispatch and exception rules as onError, carrying the warning code and
  /// description.
  /// </summary>
  void IRecordEvents.onWarning(int code, JavaString description) {
   if (OnWarning != null) {
    DepositWarningEventArgs e = new DepositWarningEventArgs();
    e._Code = code;
    e._Description = JavaString.toText(description);
    try {
     if (invoker != null && invoker.InvokeRequired) {
      IAsyncResult ar = invoker.BeginInvoke(OnWarning, new object[]{this, e});
      object syncobj = this;
      lock (syncobj) while(!ar.IsCompleted) {
       Monitor.Wait(syncobj, 10);
      }
      invoker.EndInvoke(ar);
     }
     else {
      OnWarning(this, e);
     }
    }
    catch(System.Exception excep) {
     CoreException wrapped = new CoreException(excep);
     if (!obj.dropsHandlerExceptions()) {
      throw wrapped;
     }
    }
   }
  }
  [EditorAttribute(typeof(AboutDepositTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
  [ParenthesizePropertyNameAttribute(true)]
  public string About
 { 
  // Always reads as empty and discards writes. The attributes attach AboutDepositTypeEditor to
  // this property and show its name in parentheses in a property grid.
  get {
   return "";
  } 
  set {        }
  }
  [DefaultValue("")]
  [BrowsableAttribute(true)]
  [CategoryAttribute("Deposit")]
  [DescriptionAttribute("Reference to the bank or credit card company.")]
  public string CashBackAccountId
  { 
   // Getters here call the record without a try, so only the setters translate CoreException into
   // IBizQBDepositException.
   get {
    return JavaString.toText(obj.getCashBackAccountId());
   } 
   set {
    try {
     obj.setCashBackAccountId(JavaString.of(value));
    }catch(CoreException e) {
     throw new IBizQBDepositException(e);
    }
   }
  }
  [DefaultValue("")]
  [BrowsableAttribute(true)]
  [CategoryAttribute("Deposit")]
  [DescriptionAttribute("Reference to the bank or credit card company.")]
  public string CashBackAccountName
  { 
   get {
    return JavaString.toText(obj.getCashBackAccountName());
   } 
   set {
    try {
     obj.setCashBackAccountName(JavaString.of(value));
    }catch(CoreException e) {
     throw new IBizQBDepositException(e);
    }
   }
  }
  [DefaultValue(0)]
  [BrowsableAttribute(true)]
  [CategoryAttribute("Deposit")]
  [DescriptionAttribute("Cash Back Amount")]
  public int CashBackAmount
  { 
   get {
    return obj.getCashBackAmount();
   } 
   set {
    try {
     obj.setCashBackAmount(value);
    }catch(CoreException e) {
     throw new IBizQBDepositException(e);
    }
   }
  }
  [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
  [DefaultValue("")]
  [BrowsableAttribute(true)]
  [CategoryAttribute("Deposit")]
  [DescriptionAttribute("Id of the cash back transaction.")]
  public string CashBackId
  { 
   // Read-only: there is no setter, and the value is whatever getCashBackId returns.
   get {
    return JavaString.toText(obj.getCashBackId());
   } 
   }
  [DefaultValue("")]
  [BrowsableAttribute(true)]
  [CategoryAttribute("Deposit")]
  [DescriptionAttribute("Additional info for the cash back transaction.")]
  public string CashBackMemo
  { 
   get {
    return JavaString.toText(obj.getCashBackMemo());
   } 
   set {
    try {
     obj.setCashBackMemo(JavaString.of(value));
    }catch(CoreException e) {
     throw new IBizQBDepositException(e);
    }
   }
  }
  /// <summary>
  /// The setter stores whatever indexer it is given, including null or one built over another
  /// Deposit's record. Later element access goes through that stored instance.
  /// </summary>
  DepositLineAccountIdIndexer _DepositLineAccountId;
  public DepositLineAccountIdIndexer DepositLineAccountId
 { 
   get {
    return _DepositLineAccountId;
   } 
   set {
    _DepositLineAccountId = value;
   }
  }
  DepositLineAccountNameIndexer _DepositLineAccountName;
  public DepositLineAccountNameIndexer DepositLineAccountName
 { 
   get {
    return _DepositLineAccountName;
   } 
   set {
    _DepositLineAccountName = value;
   }
  }
  DepositLineAmountIndexer _DepositLineAmount;
  public DepositLineAmountIndexer DepositLineAmount
 { 
   get {
    return _DepositLineAmount;
   } 
   set {
    _DepositLineAmount = value;
   }
  }
  DepositLineCheckNumberIndexer _DepositLineCheckNumber;
  public DepositLineCheckNumberIndexer DepositLineCheckNumber
 { 
   get {
    return _DepositLineCheckNumber;
   } 
   set {
    _DepositLineCheckNumber = value;
   }
  }
  DepositLineClassIdIndexer _DepositLineClassId;
  public DepositLineClassIdIndexer DepositLineClassId
 { 
   get {
    return _DepositLineClassId;
   } 
   set {
    _DepositLineClassId = value;
   }
  }
  DepositLineClassNameIndexer _DepositLineClassName;
  public DepositLineClassNameIndexer DepositLineClassName
 { 
   get {
    return _DepositLineClassName;
   } 
   set {
    _DepositLineClassName = value;
   }
  }
  [DefaultValue(0)]
  [BrowsableAttribute(false)]
  [CategoryAttribute("Deposit")]
  [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
  [DescriptionAttribute("Deposit line property: number of deposit lines.")]
  public int DepositLineCount
  { 
   // The getter returns getLineCount unwrapped. The setter passes the count straight to
   // setLineCount, and the indexers do no range check of their own.
   get {
    return obj.getLineCount();
   } 
   set {
    try {
     obj.setLineCount(value);
    }catch(CoreException e) {
     throw new IBizQBDepositException(e);
    }
   }
  }
  DepositLineEntityIdIndexer _DepositLineEntityId;
  public DepositLineEntityIdIndexer DepositLineEntityId
 { 
   get {
    return _DepositLineEntityId;
   } 
   set {
    _DepositLineEntityId = value;
   }
  }
  DepositLineEntityNameIndexer _DepositLineEntityName;
  public DepositLineEntityNameIndexer DepositLineEntityName
 { 
   get {
    return _DepositLineEntityName;
   } 
   set {
    _DepositLineEntityName = value;
   }
  }
  DepositLineIdIndexer _DepositLineId;
  public DepositLineIdIndexer DepositLineId
 { 
   get {
    return _DepositLineId;
   } 
   set {
    _DepositLineId = value;
   }
  }
  DepositLineMemoIndexer _DepositLineMemo;
  public DepositLineMemoIndexer DepositLineMemo
 { 
   get {
    return _DepositLineMemo;
   } 
   set {
    _DepositLineMemo = value;
   }
  }
  DepositLinePaymentIdIndexer _DepositLinePaymentId;
  public DepositLinePaymentIdIndexer DepositLinePaymentId
 { 
   get {
    return _DepositLinePaymentId;
   } 
   set {
    _DepositLinePaymentId = value;
   }
  }
  DepositLinePaymentMethodIdIndexer _DepositLinePaymentMethodId;
  public DepositLinePaymentMethodIdIndexer DepositLinePaymentMethodId
 { 
   get {
    return _DepositLinePaymentMethodId;
   } 
   set {
    _DepositLinePaymentMethodId = value;
   }
  }
  DepositLinePaymentMethodNameIndexer _DepositLinePaymentMethodName;
  public DepositLinePaymentMethodNameIndexer DepositLinePaymentMethodName
 { 
   get {
    return _DepositLinePaymentMethodName;
   } 
   set {
    _DepositLinePaymentMethodName = value;
   }
  }
  [DefaultValue("")]
  [BrowsableAttribute(true)]
  [CategoryAttribute("Deposit")]
  [DescriptionAttribute("Account to deposit funds to.")]
  public string DepositToAccountId
  { 
   get {
    // The public name says Account, but this reads and writes the record's DepositTo id.
    // DepositToAccountName likewise maps to the DepositTo name.
    return JavaString.toText(obj.getDepositToId());
   } 
   set {
    try {
     obj.setDepositToId(JavaString.of(value));
    }catch(CoreException e) {
     throw new IBizQBDepositException(e);
    }
   }
  }
  [DefaultValue("")]
  [BrowsableAttribute(true)]
  [CategoryAttribute("Deposit")]
  [DescriptionAttribute("Account to deposit funds to.")]
  public string DepositToAccountName
  { 
   get {
    return JavaString.toText(obj.getDepositToName());
   } 
   set {
    try {
     obj.setDepositToName(JavaString.of(value));
    }catch(CoreException e) {
     throw new IBizQBDepositException(e);
    }
   }
  }
  [DefaultValue("")]
  [BrowsableAttribute(true)]
  [CategoryAttribute("Deposit")]
  [DescriptionAttribute("Memo to appear on internal reports only.")]
  public string Memo
  { 
   get {
    return JavaString.toText(obj.getMemo());
   } 
   set {
    try {
     obj.setMemo(JavaString.of(value));
    }catch(CoreException e) {
     throw new IBizQBDepositException(e);
    }
   }
  }
  [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
  [DefaultValue("")]
  [BrowsableAttribute(true)]
  [CategoryAttribute("Deposit")]
  [DescriptionAttribute("Request aggregate for an Add.")]
  public string QBAddRequestAggregate
  { 
   // Calls obj.addRequest on every read. Nothing is cached on this side, and the property has no
   // setter.
   get {
    return JavaString.toText(obj.addRequest());
   } 
   }
  [DefaultValue("")]
  [BrowsableAttribute(true)]
  [CategoryAttribute("Deposit")]
  [DescriptionAttribute("The last XML response aggregate received from QuickBooks.")]
  public string QBResponseAggregate
  { 
   get {
    // Seeded to empty by the constructor. A value set here replaces whatever the record holds as
    // its response.
    return JavaString.toText(obj.getResponse());
   } 
   set {
    try {
     obj.setResponse(JavaString.of(value));
    }catch(CoreException e) {
     throw new IBizQBDepositException(e);
    }
   }
  }
  [DefaultValue("")]
  [BrowsableAttribute(true)]
  [CategoryAttribute("Deposit")]
  [DescriptionAttribute("An aggregate consisting of various QuickBooks connection properties.")]
  public string QBConnectionString
  { 
   get {
    return JavaString.toText(obj.getConnectionString());
   } 
   set {
    try {
     obj.setConnectionString(JavaString.of(value));
    }catch(CoreException e) {
     throw new IBizQBDepositException(e);
    }
   }
  }
  [DefaultValue("")]
  [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
  [BrowsableAttribute(false)]
  [CategoryAttribute("Deposit")]
  [DescriptionAttribute("The file currently open in QuickBooks.")]
  public string QBOpenCompanyFile
  { 
   // Read-only, and hidden from both the property grid and designer serialization.
   get {
    return JavaString.toText(obj.getOpenCompanyFile());
   } 
   }
  [DefaultValue(0)]
  [BrowsableAttribute(true)]
  [CategoryAttribute("Deposit")]
  [DescriptionAttribute("The mode of connection to QuickBooks.")]
  public DepositQBConnectionModes QBConnectionMode
  { 
   get {
    // Casts the record's int straight to the enum. Values 0 to 3 map to the four members in
    // declared order, and any other int yields an unnamed enum value without error. The
    // constructor seeds 0, which is mqcmLOCALDATABASE.
    return (DepositQBConnectionModes)obj.getConnectionMode();
   } 
   set {
    // Reaches setConnectionMode through the IConnectionMode cast, as the constructor does, passing
    // the enum's int value.
    try {
     ((IConnectionMode)obj).setConnectionMode((int)value);
    }catch(CoreException e) {
     throw new IBizQBDepositException(e);
    }
   }
  }
  [DefaultValue("")]
  [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
  [BrowsableAttribute(false)]
  [CategoryAttribute("Deposit")]
  [DescriptionAttribute("The Id of the next message to be sent to QuickBooks.")]
  public string QBRequestId
  { 
   get {
    return JavaString.toText(obj.getRequestId());
   } 
   set {
    try {
     obj.setRequestId(JavaString.of(value));
    }catch(CoreException e) {
     throw new IBizQBDepositException(e);
    }
   }
  }
  [DefaultValue("1.1")]
  [BrowsableAttribute(false)]
  [CategoryAttribute("Deposit")]
  [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
  [DescriptionAttribute("The version of QBXML used in the outgoing message.")]
  public string QBXMLVersion
  { 
   get {
    return JavaString.toText(obj.getVersion());
   } 
   set {
    try {
     obj.setVersion(JavaString.of(value));
    }catch(CoreException e) {
     throw new IBizQBDepositException(e);
    }
   }
  }
  [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
  [DefaultValue("")]
  [BrowsableAttribute(false)]
  [CategoryAttribute("Deposit")]
  [DescriptionAttribute("An alphanumerical identifier generated by the server.")]
  public string RefId
  { 
   get {
    return JavaString.toText(obj.getId());
   } 
   }
  [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
  [DefaultValue(0)]
  [BrowsableAttribute(true)]
  [CategoryAttribute("Deposit")]
  [DescriptionAttribute("The total of the deposit.")]
  public int TotalDeposit
  { 
   // Read-only. The total is whatever getTotal returns, an int like the line amounts.
   get {
    return obj.getTotal();
   } 
   }
  [DefaultValue("")]
  [BrowsableAttribute(true)]
  [CategoryAttribute("Deposit")]
  [DescriptionAttribute("Date of transaction.")]
  public string TransactionDate
  { 
   get {
    return JavaString.toText(obj.getDate());
   } 
   set {
    try {
     obj.setDate(JavaString.of(value));
    }catch(CoreException e) {
     throw new IBizQBDepositException(e);
    }
   }
  }
  /// <summary>
  /// Passes the configuration string to the record and returns the record's reply as text.
  /// </summary>
  public  string Config(string configurationString)
  {
   try {
    return JavaString.toText(obj.config(JavaString.of(configurationString)));
   }catch(CoreException e) {
    throw new IBizQBDepositException(e);
   }
  }
  /// <summary>
  /// Like every method below, this forwards to obj and converts CoreException into
  /// IBizQBDepositException.
  /// </summary>
  public void Add()
  {
   try {
   obj.add();
   }catch(CoreException e) {
    throw new IBizQBDepositException(e);
   }
  }
  public void Delete()
  {
   try {
   obj.delete();
   }catch(CoreException e) {
    throw new IBizQBDepositException(e);
   }
  }
  /// <summary>
  /// The id string is converted with JavaString.of and handed to the record's get.
  /// </summary>
  public void Get(string id)
  {
   try {
   obj.get(JavaString.of(id));
   }catch(CoreException e) {
    throw new IBizQBDepositException(e);
   }
  }
  public void Reset()
  {
   try {
   obj.reset();
   }catch(CoreException e) {
    throw new IBizQBDepositException(e);
   }
  }
  /// <summary>
  /// OpenQBConnection and CloseQBConnection forward to openConnection and closeConnection. Nothing
  /// here tracks whether a connection is open.
  /// </summary>
  public void OpenQBConnection()
  {
   try {
   obj.openConnection();
   }catch(CoreException e) {
    throw new IBizQBDepositException(e);
   }
  }
  public void CloseQBConnection()
  {
   try {
   obj.closeConnection();
   }catch(CoreException e) {
    throw new IBizQBDepositException(e);
   }
  }
  /// <summary>
  /// AXMImport hands XML text to importXml. AXMExport returns whatever exportXml produces, as text.
  /// </summary>
  public void AXMImport(string XMLData)
  {
   try {
   obj.importXml(JavaString.of(XMLData));
   }catch(CoreException e) {
    throw new IBizQBDepositException(e);
   }
  }
  public  string AXMExport()
  {
   try {
    return JavaString.toText(obj.exportXml());
   }catch(CoreException e) {
    throw new IBizQBDepositException(e);
   }
  }
  public void WebExport()
  {
   try {
   obj.webExport();
   }catch(CoreException e) {
    throw new IBizQBDepositException(e);
   }
  }
  /// <summary>
  /// Converts requestId, asks the record for its status, and returns the reply as text.
  /// </summary>
  public  string CheckRequestStatus(string requestId)
  {
   try {
    return JavaString.toText(obj.requestStatus(JavaString.of(requestId)));
   }catch(CoreException e) {
    throw new IBizQBDepositException(e);
   }
  }
  /// <summary>
  /// Custom fields are addressed by name. GetCustomField and SetCustomField convert both name and
  /// value through JavaString.
  /// </summary>
  public  string GetCustomField(string fieldName)
  {
   try {
    return JavaString.toText(obj.getCustomField(JavaString.of(fieldName)));
   }catch(CoreException e) {
    throw new IBizQBDepositException(e);
   }
  }
  public void SetCustomField(string fieldName, string fieldValue)
  {
   try {
   obj.setCustomField(JavaString.of(fieldName), JavaString.of(fieldValue));
   }catch(CoreException e) {
    throw new IBizQBDepositException(e);
   }
  }
  public void Cancel()
  {
   try {
   obj.cancel();
   }catch(CoreException e) {
    throw new IBizQBDepositException(e);
   }
  }

 }
}
