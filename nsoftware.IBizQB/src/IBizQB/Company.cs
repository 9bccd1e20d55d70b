/*
 * Wraps a CompanyRecord held in obj to expose basic QuickBooks company details as a
 * designer-friendly component. The constructor creates the record with this instance passed twice
 * and resets its response, connection string and mode. It then handles licensing according to
 * whether an init string was given, whether the request comes from the local host, and whether it
 * runs under an HTTP context. Get asks the record for company data, and the read-only properties
 * read values back from the record as strings. The record reports errors, status and warnings
 * through the IRecordEvents methods, which raise the public events, marshalled through
 * InvokeThrough when it is set.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.IBizQB{
	/// <summary>
	/// License provider named in Company's LicenseProvider attribute, so LicenseManager.Validate
	/// for Company calls GetLicense here.
	/// </summary>
	internal class CompanyExtraValues : LicenseProvider{
		/// <summary>
		/// Returns null only when context is null. At runtime it builds an ibq40c0 from the saved
		/// key, or from a key returned by ibq40dg.a when no key is saved and there is no entry
		/// assembly, and returns that license if one was built. Otherwise it fetches a string from
		/// ibq40dg.a, saves it when non-null, and returns an ibq40c0 built from null.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions){
			int ret_code = 0;
			ibq40c0 license = null;

			if (context == null)
				return license;
			
			if (context.UsageMode == LicenseUsageMode.Runtime){
			  string license_key = context.GetSavedLicenseKey(type, null);
			  // Assembly.GetEntryAssembly is null when the process did not start from a managed
			  // executable; only in that case is a key fetched instead of read from the context.
			  if (license_key == null && Assembly.GetEntryAssembly() == null){
			    license_key = ibq40dg.a(91, type, ref ret_code);
			  }
			  if (license_key != null)
			    license = new ibq40c0(ibq40c7.b(JavaString.of(license_key + "\0")));
			  // Runs whether or not a license was built, so ibq40dg.a also receives a null
			  // license.
			  ibq40dg.a(91, type, license);
			  if (license != null) return license;
			}
			if (license == null){
			  string s = null;
			  // Any exception is caught and ignored, which leaves s null, so nothing is saved.
			  try { s = ibq40dg.a(91, type, ref ret_code); } catch (Exception e) {}
			  if (s != null){
			    // Stored in the context so that a later GetSavedLicenseKey call for this type
			    // returns it.
			    context.SetSavedLicenseKey(type, s);
			  }
			}
			// This path never returns null, so LicenseManager.Validate gets a license object from
			// it and does not throw.
			return new ibq40c0(null);
		}
	}


	/// <summary>
	/// Designer editor bound to the About property; choosing the property opens a dialog instead of
	/// editing text.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class AboutCompanyTypeEditor : System.Drawing.Design.UITypeEditor{
			public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, 
            	System.IServiceProvider provider, object value)
			{
			  int ret_code = 0; string components = null;
				
			  // Any exception is ignored; ret_code then decides whether components is replaced
			  // with the text that ibq40dg.a(ret_code) returns.
			  try { components = ibq40dg.a(91, null, ref ret_code, ref components, false); } catch(Exception e) { ;}
			  if (ret_code != 0) components = ibq40dg.a(ret_code);
			  new ibq40a0(components).ShowDialog();
			  // Returns an empty string, which matches the About getter.
			  return "";
			}

			public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
				// Modal style, which shows the ellipsis button, is offered only when a component
				// instance is being edited; otherwise the base style applies.
				if(context != null && context.Instance != null)
				{
					return System.Drawing.Design.UITypeEditorEditStyle.Modal;
				}
				return base.GetEditStyle (context);
			}
	}
	/// <summary>
	///  The exception that is thrown when a method call fails.
	/// </summary>
	[Serializable]
	public class IBizQBCompanyException : IBizQBException {

		/// <summary>
		///  Simple exception constructor.
		/// </summary>
		public IBizQBCompanyException() : base() {
		}

		/// <summary>
		///  Simple exception constructor.
		/// </summary>
		public IBizQBCompanyException(string msg) : base(msg) {
		}

		/// <summary>
		///  Simple exception constructor.
		/// </summary>
		public IBizQBCompanyException(string msg, Exception e) : base(msg, e) {
		}

		/// <summary>
		///  Simple exception constructor.
		/// </summary>
		protected IBizQBCompanyException(SerializationInfo info, StreamingContext context) : base(info, context) {
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
		}

		// internal constructor
		internal IBizQBCompanyException(CoreException e) : base(e) { }
	}

	#region EventArg Classes

	/// <summary>
	/// The fields are internal, so only this assembly fills them, and Company's onError does so
	/// before raising OnError; handlers see read-only properties.
	/// </summary>
	public class CompanyErrorEventArgs : EventArgs  {
		internal int _ErrorCode;
		/// <summary>The error code.</summary>
		public int ErrorCode {
			get{return _ErrorCode;}
		}
		internal string _Description;
		/// <summary>A description of the error.</summary>
		public string Description {
			get{return _Description;}
		}
		/// <summary>Creates a new CompanyErrorEventArgs.</summary>
		public CompanyErrorEventArgs() {}
	}

	/// <summary>
	/// Filled by onStatus with the converted message text before OnStatus is raised.
	/// </summary>
	public class CompanyStatusEventArgs : EventArgs  {
		internal string _Message;
		/// <summary>The QuickBooks connection status message.</summary>
		public string Message {
			get{return _Message;}
		}
		/// <summary>Creates a new CompanyStatusEventArgs.</summary>
		public CompanyStatusEventArgs() {}
	}

	/// <summary>
	/// Filled by onWarning with the code and the converted description before OnWarning is raised.
	/// </summary>
	public class CompanyWarningEventArgs : EventArgs  {
		internal int _Code;
		/// <summary>A numeric warning code.</summary>
		public int Code {
			get{return _Code;}
		}
		internal string _Description;
		/// <summary>A description of the warning.</summary>
		public string Description {
			get{return _Description;}
		}
		/// <summary>Creates a new CompanyWarningEventArgs.</summary>
		public CompanyWarningEventArgs() {}
	}

	#endregion
	/// <summary>
	///  The Company component is used to get basic information about a company in QuickBooks.
	/// </summary>
	[LicenseProvider(typeof(CompanyExtraValues))]
	[DefaultEvent("OnWarning")]
	public class Company: System.ComponentModel.Component, ICompanyOwner{
		public delegate void OnErrorHandler(object sender, CompanyErrorEventArgs e);
		public delegate void OnStatusHandler(object sender, CompanyStatusEventArgs e);
		public delegate void OnWarningHandler(object sender, CompanyWarningEventArgs e);
		#region Shared methods

		/// <summary>
		/// Set in the constructor; every property, Get, Config, Dispose and the handler-exception
		/// checks go through this record.
		/// </summary>
		internal CompanyRecord obj;

		/// <summary>
		/// Design-time hook for the about dialog: the getter returns an empty string and the setter
		/// ignores its value.
		/// </summary>
		[EditorAttribute(typeof(AboutCompanyTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[ParenthesizePropertyName(true)]
		public string About {
			get { string retval = "";        
							return retval; }
			set { }
		}
		/// <summary>
		/// Private token for LicenseManager.LockContext and UnlockContext. It is static, so all
		/// Company instances share one token.
		/// </summary>
		private static readonly object licenseManagerLock = new object();

		/// <summary>
		/// Holds the license from LicenseManager.Validate on the default constructor path. It stays
		/// null on the other paths and is released in MyDispose.
		/// </summary>
		private License lob = null;
		protected override void Dispose(bool disposing) {
			// MyDispose runs inside try so that base.Dispose still runs if it throws.
			try {
				MyDispose();
			} finally {
				base.Dispose(disposing);
			}
		}

		#endregion
		#region SmartView handling
		private OnErrorHandler _OnError;
		/// <summary>
		///  Information about errors during data delivery.
		/// </summary>
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError {
			// Synchronized accessors lock the instance during add and remove, so concurrent
			// subscriptions do not overwrite each other's delegate.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { _OnError += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { _OnError -= value; }
		}
		/// <summary>
		///  Shows the progress of the QuickBooks connection.
		/// </summary>
		private OnStatusHandler _OnStatus;
		[Description("Shows the progress of the QuickBooks connection.")]
		public event OnStatusHandler OnStatus {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { _OnStatus += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { _OnStatus -= value; }
		}
		/// <summary>
		///  Fired when a warning occurs.
		/// </summary>
		private OnWarningHandler _OnWarning;
		[Description("Fired when a warning occurs.")]
		public event OnWarningHandler OnWarning {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { _OnWarning += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { _OnWarning -= value; }
		}
		/// <summary>
		/// Optional control used to marshal event handlers onto its thread; it is checked on each
		/// event.
		/// </summary>
		private System.Windows.Forms.Control invoker;

		/// <summary>
		///  If set to a valid Control, all event calls are synchronized through it.
		/// </summary>
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		[Browsable(true)]
		public System.Windows.Forms.Control InvokeThrough {
			get {return invoker;}
			set {invoker=value;}
		}
		/// <summary>
		/// Does nothing when OnError has no subscribers. When InvokeThrough is set and the caller
		/// is not on its thread, the handler is queued with BeginInvoke and this thread waits for
		/// completion before calling EndInvoke. Otherwise the handler runs directly on the calling
		/// thread.
		/// </summary>
		void IRecordEvents.onError(int errorCode, JavaString description) {
		  if (_OnError != null) {
		    CompanyErrorEventArgs e = new CompanyErrorEventArgs();
		    e._ErrorCode = errorCode;
		    e._Description = JavaString.toText(description);
		    try {
				if (invoker != null && invoker.InvokeRequired) {
					IAsyncResult async = invoker.BeginInvoke(_OnError, new object[] {this, e});
					// Monitor.Wait requires the lock on this instance and releases it while
					// waiting, waking after at most 10 ms to recheck IsCompleted.
					lock(this) while (!async.IsCompleted) System.Threading.Monitor.Wait(this, 10);
					invoker.EndInvoke(async);
				} else {
		    		_OnError(this, e);
				}
		    }
		    catch (Exception x) {
		      CoreException ex = new CoreException(x);
		      // A handler exception is wrapped and rethrown unless obj.dropsHandlerExceptions() returns true, in which
		      // case it is dropped.
		      if (!obj.dropsHandlerExceptions()) throw ex;
		    }
		  }
		}
		/// <summary>
		/// Uses the same dispatch and exception handling as onError, carrying only the message
		/// text.
		/// </summary>
		void IRecordEvents.onStatus(JavaString message) {
		  if (_OnStatus != null) {
		    CompanyStatusEventArgs e = new CompanyStatusEventArgs();
		    e._Message = JavaString.toText(message);
		    try {
				if (invoker != null && invoker.InvokeRequired) {
					IAsyncResult async = invoker.BeginInvoke(_OnStatus, new object[] {this, e});
					lock(this) while (!async.IsCompleted) System.Threading.Monitor.Wait(this, 10);
					invoker.EndInvoke(async);
				} else {
		    		_OnStatus(this, e);
				}
		    }
		    catch (Exception x) {
		      CoreException ex = new CoreException(x);
		      // Same rule as in onError: the wrapped exception is rethrown unless the record drops
		      // handler exceptions.
		      if (!obj.dropsHandlerExceptions()) throw ex;
		    }
		  }
		}
		/// <summary>
		/// Uses the same dispatch and exception handling as onError, carrying the warning code and
		/// text.
		/// </summary>
		void IRecordEvents.onWarning(int code, JavaString description) {
		  if (_OnWarning != null) {
		    CompanyWarningEventArgs e = new CompanyWarningEventArgs();
		    e._Code = code;
		    e._Description = JavaString.toText(description);
		    try {
				if (invoker != null && invoker.InvokeRequired) {
					IAsyncResult async = invoker.BeginInvoke(_OnWarning, new object[] {this, e});
					lock(this) while (!async.IsCompleted) System.Threading.Monitor.Wait(this, 10);
					invoker.EndInvoke(async);
				} else {
		    		_OnWarning(this, e);
				}
		    }
		    catch (Exception x) {
		      CoreException ex = new CoreException(x);
		      if (!obj.dropsHandlerExceptions()) throw ex;
		    }
		  }
		}
		#endregion
		#region Public Properties

		/// <summary>
		///  Company address.
		/// </summary>
		[Category("Company")]
		[Description("Company address.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string Address {
			get {
			  // Read from the record on each access and converted from JavaString to string; this
			  // class caches nothing, and the other read-only properties work the same way.
			  return JavaString.toText(obj.getAddress());
			}
		}

		/// <summary>
		/// 	Company name.
		/// </summary>
		[Category("Company")]
		[Description("Company name.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string CompanyName {
			get {
			  return JavaString.toText(obj.getCompanyName());
			}
		}

		/// <summary>
		///  The type of company.
		/// </summary>
		[Category("Company")]
		[Description("The type of company.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string CompanyType {
			get {
			  return JavaString.toText(obj.getCompanyType());
			}
		}

		/// <summary>
		///  The EIN of the company.
		/// </summary>
		[Category("Company")]
		[Description("The EIN of the company.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string EIN {
			get {
			  return JavaString.toText(obj.getEin());
			}
		}

		/// <summary>
		///  Company email address.
		/// </summary>
		[Category("Company")]
		[Description("Company email address.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string Email {
			get {
			  return JavaString.toText(obj.getEmail());
			}
		}

		/// <summary>
		///  Company fax number.
		/// </summary>
		[Category("Company")]
		[Description("Company fax number.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string Fax {
			get {
			  return JavaString.toText(obj.getFax());
			}
		}

		/// <summary>
		///  The first month in the company's fiscal year.
		/// </summary>
		[Category("Company")]
		[Description("The first month in the company's fiscal year.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string FirstMonthFiscal {
			get {
			  return JavaString.toText(obj.getFirstMonthFiscal());
			}
		}

		/// <summary>
		///  The first month in the company's tax year.
		/// </summary>
		[Category("Company")]
		[Description("The first month in the company's tax year.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string FirstMonthTax {
			get {
			  return JavaString.toText(obj.getFirstMonthTax());
			}
		}

		[Category("Company")]
		[Description("Legal company address.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string LegalAddress {
			get {
			  return JavaString.toText(obj.getLegalAddress());
			}
		}

		[Category("Company")]
		[Description("Legal company name.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string LegalName {
			get {
			  return JavaString.toText(obj.getLegalName());
			}
		}

		/// <summary>
		///  Company phone number.
		/// </summary>
		[Category("Company")]
		[Description("Company phone number.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string Phone {
			get {
			  return JavaString.toText(obj.getPhone());
			}
		}
		/// <summary>
		///  The last XML response aggregate received from QuickBooks.
		/// </summary>
		[Category("Company")]
		[Description("The last XML response aggregate received from QuickBooks.")]
		[Browsable(true)]
		[DefaultValue("")]
		public string QBResponseAggregate {
			get {
			  return JavaString.toText(obj.getResponse());
			}
			set {
			  try {
			    // A CoreException from the record is rethrown as IBizQBCompanyException; the other
			    // setters, Config and Get follow the same pattern.
			    obj.setResponse(JavaString.of(value));
			  }
			  catch (CoreException e) {
			    throw new IBizQBCompanyException(e);
			  }
			}
		}

		/// <summary>
		///  An aggregate consisting of various QuickBooks connection properties.
		/// </summary>
		[Category("Company")]
		[Description("An aggregate consisting of various QuickBooks connection properties.")]
		[Browsable(true)]
		[DefaultValue("")]
		public string QBConnectionString {
			get {
			  return JavaString.toText(obj.getConnectionString());
			}
			set {
			  try {
			    obj.setConnectionString(JavaString.of(value));
			  }
			  catch (CoreException e) {
			    throw new IBizQBCompanyException(e);
			  }
			}
		}

		/// <summary>
		///  The file currently open in QuickBooks.
		/// </summary>
		[Category("Company")]
		[Description("The file currently open in QuickBooks.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string QBOpenCompanyFile {
			get {
			  return JavaString.toText(obj.getOpenCompanyFile());
			}
		}

		/// <summary>
		///  The mode of connection to QuickBooks.
		/// </summary>
		[Category("Company")]
		[Description("The mode of connection to QuickBooks.")]
		[Browsable(true)]
		[DefaultValue(0)]
		public CompanyQBConnectionModes QBConnectionMode {
			get {
			  // Cast from the record's int; a value with no matching CompanyQBConnectionModes
			  // member still casts without an error.
			  return (CompanyQBConnectionModes) obj.getConnectionMode();
			}
			set {
			  try {
			    ((IConnectionMode) obj).setConnectionMode((int) value);
			  }
			  catch (CoreException e) {
			    throw new IBizQBCompanyException(e);
			  }
			}
		}

		/// <summary>
		///  The Id of the next message to be sent to QuickBooks.
		/// </summary>
		[Category("Company")]
		[Description("The Id of the next message to be sent to QuickBooks.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string QBRequestId {
			get {
			  return JavaString.toText(obj.getRequestId());
			}
			set {
			  try {
			    obj.setRequestId(JavaString.of(value));
			  }
			  catch (CoreException e) {
			    throw new IBizQBCompanyException(e);
			  }
			}
		}

		/// <summary>
		///  The version of QBXML used in the outgoing message.
		/// </summary>
		[Category("Company")]
		[Description("The version of QBXML used in the outgoing message.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("1.1")]
		public string QBXMLVersion {
			// The DefaultValue of "1.1" is designer metadata only; the value actually returned
			// always comes from the record.
			get {
			  return JavaString.toText(obj.getVersion());
			}
			set {
			  try {
			    obj.setVersion(JavaString.of(value));
			  }
			  catch (CoreException e) {
			    throw new IBizQBCompanyException(e);
			  }
			}
		}

		[Category("Company")]
		[Description("Company shipping address.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string ShipToAddress {
			get {
			  return JavaString.toText(obj.getShipToAddress());
			}
		}

		/// <summary>
		///  The SSN of the company.
		/// </summary>
		[Category("Company")]
		[Description("The SSN of the company.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string SSN {
			get {
			  return JavaString.toText(obj.getSsn());
			}
		}

		/// <summary>
		///  The tax form used by the company.
		/// </summary>
		[Category("Company")]
		[Description("The tax form used by the company.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string TaxForm {
			get {
			  return JavaString.toText(obj.getTaxForm());
			}
		}

		/// <summary>
		///  Company website URL.
		/// </summary>
		[Category("Company")]
		[Description("Company website URL.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string Website {
			get {
			  return JavaString.toText(obj.getWebsite());
			}
		}
		/// <summary>
		///  Sets a special configuration property or opens a configuration dialog.
		/// </summary>
		public string Config(string configurationString) {
		  try {
		    return JavaString.toText(obj.config(JavaString.of(configurationString)));
		  }
		  catch (CoreException e) {
		    throw new IBizQBCompanyException(e);
		  }
		}
		#endregion

		#region Public Methods

		/// <summary>
		///  Get basic company data.
		/// </summary>
		public void Get() {
		  try {
		    // This is the only call to obj.queryCompany here; reading the properties does not
		    // start a query.
		    obj.queryCompany();
		  }
		  catch (CoreException e) {
		    throw new IBizQBCompanyException(e);
		  }
		}

		#endregion

		#region Lifecycle control and helper methods

		/// <summary>
		///  Creates an instance of Company.
		/// </summary>
		public Company() : this(null, null) {}
		/// <summary>
		///  Creates an instance of Company with the given container.
		/// </summary>
		public Company(System.ComponentModel.IContainer container) : this(container, null) { }
		/// <summary>
		///  Creates an instance of Company with the given initialization string.
		/// </summary>
		public Company(string initstr) : this(null, initstr) { }
		/// <summary>
		///  Creates an instance of Company with the given container and initialization string.
		/// </summary>
		public Company(System.ComponentModel.IContainer container, string initstr) {
		  // All shorter constructors chain here, passing null for whichever argument they lack.
		  string  initStringValue = initstr;
		  // Adding this component to the container lets the container dispose it along with
		  // itself.
		  if (container != null) container.Add(this);
		  // A CoreException thrown while setting these initial values is caught and ignored, and
		  // construction goes on to licensing.
		  try {
		    obj = new CompanyRecord(this, this);
		    obj.setResponse(JavaString.of(""));
		    obj.setConnectionString(JavaString.of(""));
		    ((IConnectionMode) obj).setConnectionMode(0);
		  }
		  catch (CoreException e) {}

		  // With an init string, ibq40dg.a receives it and the constructor returns without calling
		  // LicenseManager, so lob stays null.
		  if (initStringValue != null) { ibq40dg.a(91, typeof(Company), initStringValue); return; };
		  // When FromLocalHost is true, the constructor returns here and lob stays null.
		  if (FromLocalHost()) return;

		  // Under an HTTP context at runtime, validation runs with a temporary ibq40co context,
		  // and the license that Validate returns is not kept.
		  if (GetHttpContext() != null &&
		      LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)
		  {
		    // Locking on the LicenseManager type serializes the swap of the process-wide
		    // CurrentContext with other code that locks on the same type.
		    lock(typeof(LicenseManager))
		    {
		      LicenseContext savedLicenseContext = LicenseManager.CurrentContext;
		      try
		      {
		        LicenseManager.CurrentContext = new ibq40co();
		        // While locked with this token, LicenseManager refuses changes to CurrentContext
		        // until UnlockContext is called with the same token.
		        LicenseManager.LockContext(licenseManagerLock);
		        LicenseManager.Validate(typeof(Company), this);
		      }
		      catch (Exception e)
		      {
				// A validation failure is caught and ibq40dg.a is called instead, so the
				// constructor still completes.
				int ret_code = 0;
		        ibq40dg.a(91, typeof(Company), ref ret_code);
		      }

		      finally
		      {
		        // Unlock comes before the restore, because CurrentContext cannot be set while the
		        // context is locked.
		        LicenseManager.UnlockContext(licenseManagerLock);
		        LicenseManager.CurrentContext = savedLicenseContext;
		      }
		    }
		    return;
		  }

		  // Default path: Validate throws LicenseException if the provider returns null; otherwise
		  // the license is kept in lob for disposal.
		  lob = LicenseManager.Validate(typeof(Company), this);
		}

		static object GetHttpContextBase(){
		  // System.Web is referenced only in this method, so a missing System.Web assembly fails
		  // when this method is compiled on first call, and the try in GetHttpContext catches
		  // that.
		  return System.Web.HttpContext.Current;
		}


		static object GetHttpContext()
		{
		  // Returns null outside ASP.NET requests and on any failure, including a missing
		  // System.Web.
		  try {
		    return GetHttpContextBase();
		  } catch {
		    return null;
		  }
		}

		static bool FromLocalHostBase() {
		  object context = GetHttpContext();
		  if (context != null){
		    try {
		      System.Web.HttpContext cont = (System.Web.HttpContext) context;
		      // Compares the client address with the first address resolved for this machine's
		      // host name.
		      string addr = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
		      if (cont.Request.UserHostAddress.Equals(addr)) return true;
		      if (cont.Request.UserHostAddress.StartsWith("127.0.0.")) return true;
		    }
		    catch(Exception ex) {;}
		  }
		  // Returns false when there is no HTTP context or when either comparison throws.
		  return false;
		}

		static bool FromLocalHost() {
		  // Wraps FromLocalHostBase the same way GetHttpContext wraps its base, so any exception
		  // gives false.
		  try {
		    return FromLocalHostBase();
		  } catch {
		    ;
		  }
		  return false;
		}


		private void MyDispose() {
		  // Setting lob to null after disposing it means a second call skips it; the record is
		  // disposed on every call.
		  if (lob != null){ lob.Dispose(); lob = null; }
		  obj.Dispose();
		}

		#endregion

	}
}
