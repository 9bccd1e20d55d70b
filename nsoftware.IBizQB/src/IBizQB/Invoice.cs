using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.IBizQB{
	[DefaultEventAttribute("OnWarning")]
	[LicenseProvider(typeof(InvoiceExtraValues))]
	public class Invoice : Component, IInvoiceOwner{
	internal InvoiceRecord obj;

	private License lob;
	static private readonly object licenseManagerLock = new Object();
	/// <summary>
	/// HttpContext.Current is read in its own method so that any exception raised while reaching
	/// System.Web is thrown out of this call, where GetHttpContext can catch it.
	/// </summary>
	static private Object GetHttpContextBase() {
		Object context = System.Web.HttpContext.Current;
		return context;
	}

	/// <summary>
	/// Returns null both outside a web request and when the web context cannot be read at all.
	/// Callers treat null as "not a web host".
	/// </summary>
	static private Object GetHttpContext() {
		try {
			return GetHttpContextBase();
		} catch {
			return null;
		}
	}

	/// <summary>
	/// A request counts as local when its client address equals the first resolved address of this
	/// machine, or begins with "127.0.0.". Any failure along the way yields false.
	/// </summary>
	static private bool FromLocalHostBase(){
		Object context = GetHttpContext();
		if (context != null) {
			try {
				System.Web.HttpContext httpContext = (System.Web.HttpContext)context;
				// Only AddressList[0] is compared. A request arriving on any other address of the
				// same host does not match this test and relies on the loopback prefix check
				// instead.
				String localIpAddress = System.Net.Dns.Resolve (System.Net.Dns.GetHostName ()).AddressList [0].ToString ();
				if (httpContext.Request.UserHostAddress.Equals (localIpAddress)) {
					return true;
				}
				if (httpContext.Request.UserHostAddress.StartsWith ("127.0.0.")) {
					return true;
				}
			} catch (System.Exception e) {}
		}
		return false;
	}

	/// <summary>
	/// A second catch-all around FromLocalHostBase, so that any exception, including one from the
	/// HttpContext cast, becomes false rather than stopping construction.
	/// </summary>
	static private bool FromLocalHost(){
		try {
			return FromLocalHostBase ();
		} catch {
		}
		return false;
	}

	[EditorAttribute(typeof(AboutInvoiceTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
  	[ParenthesizePropertyNameAttribute(true)]
  	public string About{ //object getter & setter for property
		// The getter always returns an empty string and the setter discards its value. The
		// property exists so the designer can show its About type editor.
		get {
			return "";
		}
		set { }
	}

	public Invoice() : this(null, null) {}

	public Invoice(IContainer container) : this(container, null) {}

	public Invoice(String initstr) : this(null, initstr) {}

	/// <summary>
	/// Every constructor overload funnels into this one. The order is: join the container, create
	/// obj and the indexers that share it, set defaults, and then run the licence check last.
	/// </summary>
	public Invoice(IContainer container, String initstr) {
		String initstr_ = initstr;
		// Adding to the container happens before anything can fail, so a designer-hosted instance
		// is registered even if the later steps throw.
		if(container != null) container.Add(this);
		try {
			// Every property, indexer and method of this class forwards to this single obj
			// instance. It is also passed in twice as `this`, which ties its callbacks (the
			// IRecordEvents members below) back to this component.
			obj = new InvoiceRecord(this, this);
			// Each indexer object receives the same obj reference. Replacing obj later would leave
			// the indexers pointing at the old instance.
			this.ItemName = new ItemNameIndexer(obj);
			this.ItemId = new ItemIdIndexer(obj);
			this.ItemAmount = new ItemAmountIndexer(obj);
			this.ItemClassName = new ItemClassNameIndexer(obj);
			this.ItemClassId = new ItemClassIdIndexer(obj);
			this.ItemDescription = new ItemDescriptionIndexer(obj);
			this.ItemGroupName = new ItemGroupNameIndexer(obj);
			this.ItemGroupId = new ItemGroupIdIndexer(obj);
			this.ItemQuantity = new ItemQuantityIndexer(obj);
			this.ItemRate = new ItemRateIndexer(obj);
			this.ItemRatePercent = new ItemRatePercentIndexer(obj);
			this.ItemPriceLevelId = new ItemPriceLevelIdIndexer(obj);
			this.ItemPriceLevelName = new ItemPriceLevelNameIndexer(obj);
			this.ItemTaxCodeId = new ItemTaxCodeIdIndexer(obj);
			this.ItemTaxCodeName = new ItemTaxCodeNameIndexer(obj);
			this.ItemServiceDate = new ItemServiceDateIndexer(obj);
			this.LinkedTxnAmount = new LinkedTxnAmountIndexer(obj);
			this.LinkedTxnDate = new LinkedTxnDateIndexer(obj);
			this.LinkedTxnId = new LinkedTxnIdIndexer(obj);
			this.LinkedTxnLinkType = new LinkedTxnLinkTypeIndexer(obj);
			this.LinkedTxnRefNumber = new LinkedTxnRefNumberIndexer(obj);
			this.LinkedTxnType = new LinkedTxnTypeIndexer(obj);
			// The defaults are written through the same calls the public setters use. For example,
			// obj.setArAccountName(...) is what ARAccountName uses and setConnectionMode(0) is what QBConnectionMode uses, so a
			// new component starts with empty strings, false flags and connection mode 0.
			unchecked { 
				obj.setArAccountName(JavaString.of(""));
				obj.setArAccountId(JavaString.of(""));
				obj.setBillAddress(JavaString.of(""));
				obj.setCustomerName(JavaString.of(""));
				obj.setCustomerId(JavaString.of(""));
				obj.setCustomerMessageName(JavaString.of(""));
				obj.setCustomerMessageId(JavaString.of(""));
				obj.setDueDate(JavaString.of(""));
				obj.setIsPending(((bool)false));
				obj.setIsToBePrinted(((bool)false));
				obj.setIncludeLinked(((bool)false));
				obj.setMemo(JavaString.of(""));
				obj.setPoNumber(JavaString.of(""));
				obj.setResponse(JavaString.of(""));
				obj.setConnectionString(JavaString.of(""));
				((IConnectionMode)obj).setConnectionMode(0);
				obj.setRefNumber(JavaString.of(""));
				obj.setSalesRepName(JavaString.of(""));
				obj.setSalesRepId(JavaString.of(""));
				obj.setShipDate(JavaString.of(""));
				obj.setShipMethodName(JavaString.of(""));
				obj.setShipMethodId(JavaString.of(""));
				obj.setShipAddress(JavaString.of(""));
				obj.setTaxItemName(JavaString.of(""));
				obj.setTaxItemId(JavaString.of(""));
				obj.setTermsName(JavaString.of(""));
				obj.setTermsId(JavaString.of(""));
				obj.setTxnDate(JavaString.of(""));
			}
		}
		catch (CoreException e) { }

		// When an init string is supplied, it is handed to ibq40dg.a and the constructor returns
		// at once. None of the LicenseManager checks below run on that path.
		if(initstr_ != null) {
			ibq40dg.a(38, typeof(Invoice), initstr_);
			return;
		}
		// Requests that FromLocalHost reports as local return before any licence validation.
		if(FromLocalHost()) {
			return;
		}
		// Web requests that are in runtime mode are validated against a substitute licence
		// context. All other callers, including design time and non-web hosts, go through the
		// plain Validate call at the else branch and keep the returned licence in lob.
		if(GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
			// LicenseManager.CurrentContext is process-wide, so the swap, validate and restore
			// sequence is serialized on the LicenseManager type. This keeps two instances built on
			// different request threads from seeing each other's substitute context.
			lock (typeof(LicenseManager))
			{
				// The current context is saved before it is replaced so the finally block can put
				// it back whatever Validate does.
				LicenseContext temp_licenseContext = System.ComponentModel.LicenseManager.CurrentContext;
				try
				{
					// The substitute context has to be installed before LockContext. Once the
					// context is locked, CurrentContext cannot be reassigned until UnlockContext
					// is called with the same key.
					LicenseManager.CurrentContext = new ibq40co();
					// The static licenseManagerLock object is the key. UnlockContext in the
					// finally block must pass this same object, or the context stays locked for
					// the rest of the process.
					LicenseManager.LockContext(licenseManagerLock);
					// The licence returned here is not stored, so lob stays null on this path and
					// MyDispose has no licence to release.
					LicenseManager.Validate(typeof(Invoice), this);
				}
				catch (Exception exc)
				{
					// A failed validation does not escape the constructor. The status, starting at
					// 0, is passed by reference to ibq40dg.a along with the same 38 and type used
					// for the init-string path.
					int licenseCheckStatus = 0;
					ibq40dg.a(38, typeof(Invoice), ref licenseCheckStatus);
				}
				finally
				{
					// Unlocking comes before restoring the saved context, because CurrentContext
					// cannot be assigned while it is locked.
					LicenseManager.UnlockContext(licenseManagerLock);
					LicenseManager.CurrentContext = temp_licenseContext;
				}
			}
		}
		else {
			// Outside the web-runtime case, validation failures from LicenseManager propagate out
			// of the constructor. The licence is kept in lob so that Dispose can release it.
			lob = LicenseManager.Validate(typeof(Invoice), this);
		}
	}

	/// <summary>
	/// lob is nulled after its first disposal, so a repeated Dispose releases the licence only
	/// once. obj.Dispose, however, is called on every Dispose.
	/// </summary>
	private void MyDispose() {
		if(lob != null) {
			lob.Dispose();
			lob = null;
		}
		obj.Dispose();
	}

	/// <summary>
	/// The finally block guarantees Component's own disposal, including removal from its container,
	/// even when releasing the licence or obj throws.
	/// </summary>
	protected override void Dispose(bool disposing){
		try {
			MyDispose();
		}
		finally {
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// Information about errors during data delivery.
	/// </summary>
	public delegate void OnErrorHandler(object sender, InvoiceErrorEventArgs e);

	/// <summary>
	/// Fired when information is available about errors during data delivery.
	/// </summary>
	[Description("Information about errors during data delivery.")]
	public event OnErrorHandler OnError;
	/// <summary>
	/// Shows the progress of the QuickBooks connection.
	/// </summary>
	public delegate void OnStatusHandler(object sender, InvoiceStatusEventArgs e);

	/// <summary>
	/// Fired to indicate changes in the state of the connection.
	/// </summary>
	[Description("Shows the progress of the QuickBooks connection.")]
	public event OnStatusHandler OnStatus;
	/// <summary>
	/// Fired when a warning occurs.
	/// </summary>
	public delegate void OnWarningHandler(object sender, InvoiceWarningEventArgs e);

	/// <summary>
	/// Fired when a warning occurs.
	/// </summary>
	[Description("Fired when a warning occurs.")]
	public event OnWarningHandler OnWarning;

	/// <summary>
	/// When invoker is null, or when no marshaling is required, handlers run synchronously on
	/// whichever thread obj raises the event from.
	/// </summary>
	Control invoker = null;
	/// <summary>
	/// If set to a valid Control, all event calls are synchronized through it.
	/// </summary>
	[Browsable(true)]
	[Description("If set to a valid Control, all event calls are synchronized through it.")]
	public Control InvokeThrough  {
		get { return invoker; }
		set { invoker = value; }
	}


	/// <summary>
	/// Error callback from obj. It does nothing when no handler is attached, so no event args are
	/// built in that case.
	/// </summary>
	void IRecordEvents.onError(int errorCode, JavaString description) {
		if (OnError != null) {
		InvoiceErrorEventArgs ae = new InvoiceErrorEventArgs();
		ae._ErrorCode = errorCode;
		ae._Description = JavaString.toText(description);
		try {
			// When the control reports InvokeRequired, the handler is queued on the control's
			// thread. The calling thread then waits in 10 ms slices until the handler has
			// finished, so the call stays synchronous from obj's point of view.
			if (invoker != null && invoker.InvokeRequired) {
				IAsyncResult ar = invoker.BeginInvoke(OnError , new object[] {this, ae});
				lock (this) while (!ar.IsCompleted) {
					Monitor.Wait(this, 10);
				}
				// EndInvoke rethrows any exception from the handler on this thread, which is what
				// lets the catch below see handler failures from the marshaled path too.
				invoker.EndInvoke(ar);
			} else {
				OnError(this, ae);
			}
		} catch (Exception ex) {
			// Any handler exception is wrapped in CoreException. It is thrown back into obj only when
			// obj.dropsHandlerExceptions() is false; otherwise it is dropped.
			CoreException wrapped = new CoreException(ex);
			if (!obj.dropsHandlerExceptions()) throw wrapped;
		}
		}
	}
	/// <summary>
	/// Status callback from obj. It uses the same dispatch rules as the error event: skip when
	/// there is no handler, marshal through invoker when required, and wrap exceptions subject to
	/// obj.dropsHandlerExceptions().
	/// </summary>
	void IRecordEvents.onStatus(JavaString message) {
		if (OnStatus != null) {
		InvoiceStatusEventArgs ae = new InvoiceStatusEventArgs();
		ae._Message = JavaString.toText(message);
		try {
			if (invoker != null && invoker.InvokeRequired) {
				IAsyncResult ar = invoker.BeginInvoke(OnStatus , new object[] {this, ae});
				lock (this) while (!ar.IsCompleted) {
					Monitor.Wait(this, 10);
				}
				invoker.EndInvoke(ar);
			} else {
				OnStatus(this, ae);
			}
		} catch (Exception ex) {
			CoreException wrapped = new CoreException(ex);
			if (!obj.dropsHandlerExceptions()) throw wrapped;
		}
		}
	}
	/// <summary>
	/// Warning callback from obj, dispatched the same way as the error and status events.
	/// </summary>
	void IRecordEvents.onWarning(int code, JavaString description) {
		if (OnWarning != null) {
		InvoiceWarningEventArgs ae = new InvoiceWarningEventArgs();
		ae._Code = code;
		ae._Description = JavaString.toText(description);
		try {
			if (invoker != null && invoker.InvokeRequired) {
				IAsyncResult ar = invoker.BeginInvoke(OnWarning , new object[] {this, ae});
				lock (this) while (!ar.IsCompleted) {
					Monitor.Wait(this, 10);
				}
				invoker.EndInvoke(ar);
			} else {
				OnWarning(this, ae);
			}
		} catch (Exception ex) {
			CoreException wrapped = new CoreException(ex);
			if (!obj.dropsHandlerExceptions()) throw wrapped;
		}
		}
	}
		/// <summary>
		/// Amount customer has paid on this invoice.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Invoice")]
		[DefaultValue(0)]
		[Description("Amount customer has paid on this invoice.")]
		public int AppliedAmount {
			// AppliedAmount, BalanceRemaining, IsFinanceCharge, IsPaid, SalesTaxTotal and Subtotal
			// are getters only. Their values come from obj and have no setter here.
			get {
				return obj.getAppliedAmount();
			}
		}

		/// <summary>
		/// Reference to the Accounts Receivable account where money goes.
		/// </summary>
		[Browsable(true)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("Reference to the Accounts Receivable account where money goes.")]
		public string ARAccountName {
			// Header string properties convert in both directions through JavaString.of and JavaString.toText. The getters do
			// not catch, so only the setters translate CoreException into IBizQBInvoiceException.
			get { 
				return JavaString.toText(obj.getArAccountName());
			}
			set {
				try { 
				obj.setArAccountName(JavaString.of(value));
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		/// Reference to the Accounts Receivable account where money goes.
		/// </summary>
		[Browsable(true)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("Reference to the Accounts Receivable account where money goes.")]
		public string ARAccountId {
			get { 
				return JavaString.toText(obj.getArAccountId());
			}
			set {
				try { 
				obj.setArAccountId(JavaString.of(value));
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		///  Name of item. 
		/// </summary>
		public ItemNameIndexer ItemName { 
			get { return this._ItemName; }
			set { this._ItemName = value; }
		}
		private ItemNameIndexer _ItemName;

		/// <summary>
		/// The Item*Indexer classes map a line index straight to obj, without checking bounds here.
		/// Errors raised by obj surface as IBizQBInvoiceException.
		/// </summary>
		public class ItemNameIndexer{
			public string this[int index] { 
				get { 
					try { 
					return JavaString.toText(obj.getItemName(index));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
				set {
					try { 
					obj.setItemName(index, JavaString.of(value));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
			}
			private InvoiceRecord obj;
			/// <summary>
			/// The constructor takes object and casts it. Passing anything but an InvoiceRecord throws
			/// InvalidCastException at construction, not at first use.
			/// </summary>
			internal ItemNameIndexer(object obj) { this.obj = (InvoiceRecord)obj; } 
		}

		/// <summary>
		///  Reference Id to list item. 
		/// </summary>
		public ItemIdIndexer ItemId { 
			get { return this._ItemId; }
			set { this._ItemId = value; }
		}
		private ItemIdIndexer _ItemId;

		public class ItemIdIndexer{
			public string this[int index] { 
				get { 
					try { 
					return JavaString.toText(obj.getItemId(index));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
				set {
					try { 
					obj.setItemId(index, JavaString.of(value));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
			}
			private InvoiceRecord obj;
			internal ItemIdIndexer(object obj) { this.obj = (InvoiceRecord)obj; } 
		}

		/// <summary>
		///  Amount of item. 
		/// </summary>
		public ItemAmountIndexer ItemAmount { 
			get { return this._ItemAmount; }
			set { this._ItemAmount = value; }
		}
		private ItemAmountIndexer _ItemAmount;

		public class ItemAmountIndexer{
			/// <summary>
			/// Amounts, quantities and rates on lines are exposed as int, unlike the linked
			/// transaction amount, which is a string.
			/// </summary>
			public int this[int index] { 
				get { 
					try { 
					return obj.getItemAmount(index);
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
				set {
					try { 
					obj.setItemAmount(index, value);
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
			}
			private InvoiceRecord obj;
			internal ItemAmountIndexer(object obj) { this.obj = (InvoiceRecord)obj; } 
		}

		/// <summary>
		///  Reference to name of list item class 
		/// </summary>
		public ItemClassNameIndexer ItemClassName { 
			get { return this._ItemClassName; }
			set { this._ItemClassName = value; }
		}
		private ItemClassNameIndexer _ItemClassName;

		public class ItemClassNameIndexer{
			public string this[int index] { 
				get { 
					try { 
					return JavaString.toText(obj.getItemClassName(index));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
				set {
					try { 
					obj.setItemClassName(index, JavaString.of(value));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
			}
			private InvoiceRecord obj;
			internal ItemClassNameIndexer(object obj) { this.obj = (InvoiceRecord)obj; } 
		}

		/// <summary>
		///  Reference to Id of list item class 
		/// </summary>
		public ItemClassIdIndexer ItemClassId { 
			get { return this._ItemClassId; }
			set { this._ItemClassId = value; }
		}
		private ItemClassIdIndexer _ItemClassId;

		public class ItemClassIdIndexer{
			public string this[int index] { 
				get { 
					try { 
					return JavaString.toText(obj.getItemClassId(index));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
				set {
					try { 
					obj.setItemClassId(index, JavaString.of(value));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
			}
			private InvoiceRecord obj;
			internal ItemClassIdIndexer(object obj) { this.obj = (InvoiceRecord)obj; } 
		}

		/// <summary>
		///  Number of line items. 
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Invoice")]
		[DefaultValue(0)]
		[Description("Number of line items.")]
		public int ItemCount {
			get {
				return obj.itemCount();
			}
			// Setting ItemCount goes to obj. The per-line indexers are expected to be used with
			// indices below this count.
			set {
				try { 
				obj.setItemCount(value);
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		///  Description; what the item is. 
		/// </summary>
		public ItemDescriptionIndexer ItemDescription { 
			get { return this._ItemDescription; }
			set { this._ItemDescription = value; }
		}
		private ItemDescriptionIndexer _ItemDescription;

		public class ItemDescriptionIndexer{
			public string this[int index] { 
				get { 
					try { 
					return JavaString.toText(obj.getItemDescription(index));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
				set {
					try { 
					obj.setItemDescription(index, JavaString.of(value));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
			}
			private InvoiceRecord obj;
			internal ItemDescriptionIndexer(object obj) { this.obj = (InvoiceRecord)obj; } 
		}

		/// <summary>
		///  Reference to name of list item group 
		/// </summary>
		public ItemGroupNameIndexer ItemGroupName { 
			get { return this._ItemGroupName; }
			set { this._ItemGroupName = value; }
		}
		private ItemGroupNameIndexer _ItemGroupName;

		public class ItemGroupNameIndexer{
			public string this[int index] { 
				get { 
					try { 
					return JavaString.toText(obj.getItemGroupName(index));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
				set {
					try { 
					obj.setItemGroupName(index, JavaString.of(value));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
			}
			private InvoiceRecord obj;
			internal ItemGroupNameIndexer(object obj) { this.obj = (InvoiceRecord)obj; } 
		}

		/// <summary>
		///  Reference to list item group 
		/// </summary>
		public ItemGroupIdIndexer ItemGroupId { 
			get { return this._ItemGroupId; }
			set { this._ItemGroupId = value; }
		}
		private ItemGroupIdIndexer _ItemGroupId;

		public class ItemGroupIdIndexer{
			public string this[int index] { 
				get { 
					try { 
					return JavaString.toText(obj.getItemGroupId(index));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
				set {
					try { 
					obj.setItemGroupId(index, JavaString.of(value));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
			}
			private InvoiceRecord obj;
			internal ItemGroupIdIndexer(object obj) { this.obj = (InvoiceRecord)obj; } 
		}

		/// <summary>
		///  Quantity of item. 
		/// </summary>
		public ItemQuantityIndexer ItemQuantity { 
			get { return this._ItemQuantity; }
			set { this._ItemQuantity = value; }
		}
		private ItemQuantityIndexer _ItemQuantity;

		public class ItemQuantityIndexer{
			public int this[int index] { 
				get { 
					try { 
					return obj.getItemQuantity(index);
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
				set {
					try { 
					obj.setItemQuantity(index, value);
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
			}
			private InvoiceRecord obj;
			internal ItemQuantityIndexer(object obj) { this.obj = (InvoiceRecord)obj; } 
		}

		/// <summary>
		///  Rate to charge per item. 
		/// </summary>
		public ItemRateIndexer ItemRate { 
			get { return this._ItemRate; }
			set { this._ItemRate = value; }
		}
		private ItemRateIndexer _ItemRate;

		public class ItemRateIndexer{
			public int this[int index] { 
				get { 
					try { 
					return obj.getItemRate(index);
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
				set {
					try { 
					obj.setItemRate(index, value);
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
			}
			private InvoiceRecord obj;
			internal ItemRateIndexer(object obj) { this.obj = (InvoiceRecord)obj; } 
		}

		/// <summary>
		///  Percent rate to charge per item. 
		/// </summary>
		public ItemRatePercentIndexer ItemRatePercent { 
			get { return this._ItemRatePercent; }
			set { this._ItemRatePercent = value; }
		}
		private ItemRatePercentIndexer _ItemRatePercent;

		public class ItemRatePercentIndexer{
			public int this[int index] { 
				get { 
					try { 
					return obj.getItemRatePercent(index);
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
				set {
					try { 
					obj.setItemRatePercent(index, value);
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
			}
			private InvoiceRecord obj;
			internal ItemRatePercentIndexer(object obj) { this.obj = (InvoiceRecord)obj; } 
		}

		/// <summary>
		///  Reference Id to a price level associated with item line. 
		/// </summary>
		public ItemPriceLevelIdIndexer ItemPriceLevelId { 
			get { return this._ItemPriceLevelId; }
			set { this._ItemPriceLevelId = value; }
		}
		private ItemPriceLevelIdIndexer _ItemPriceLevelId;

		public class ItemPriceLevelIdIndexer{
			public string this[int index] { 
				get { 
					try { 
					return JavaString.toText(obj.getItemPriceLevelId(index));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
				set {
					try { 
					obj.setItemPriceLevelId(index, JavaString.of(value));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
			}
			private InvoiceRecord obj;
			internal ItemPriceLevelIdIndexer(object obj) { this.obj = (InvoiceRecord)obj; } 
		}

		/// <summary>
		///  Reference name of a price level associated with item line. 
		/// </summary>
		public ItemPriceLevelNameIndexer ItemPriceLevelName { 
			get { return this._ItemPriceLevelName; }
			set { this._ItemPriceLevelName = value; }
		}
		private ItemPriceLevelNameIndexer _ItemPriceLevelName;

		public class ItemPriceLevelNameIndexer{
			public string this[int index] { 
				get { 
					try { 
					return JavaString.toText(obj.getItemPriceLevelName(index));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
				set {
					try { 
					obj.setItemPriceLevelName(index, JavaString.of(value));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
			}
			private InvoiceRecord obj;
			internal ItemPriceLevelNameIndexer(object obj) { this.obj = (InvoiceRecord)obj; } 
		}

		/// <summary>
		///  Reference Id of the tax code for this line item. 
		/// </summary>
		public ItemTaxCodeIdIndexer ItemTaxCodeId { 
			get { return this._ItemTaxCodeId; }
			set { this._ItemTaxCodeId = value; }
		}
		private ItemTaxCodeIdIndexer _ItemTaxCodeId;

		public class ItemTaxCodeIdIndexer{
			public string this[int index] { 
				get { 
					try { 
					return JavaString.toText(obj.getItemTaxCodeId(index));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
				set {
					try { 
					obj.setItemTaxCodeId(index, JavaString.of(value));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
			}
			private InvoiceRecord obj;
			internal ItemTaxCodeIdIndexer(object obj) { this.obj = (InvoiceRecord)obj; } 
		}

		/// <summary>
		///  Reference name of the tax code for this line item. 
		/// </summary>
		public ItemTaxCodeNameIndexer ItemTaxCodeName { 
			get { return this._ItemTaxCodeName; }
			set { this._ItemTaxCodeName = value; }
		}
		private ItemTaxCodeNameIndexer _ItemTaxCodeName;

		public class ItemTaxCodeNameIndexer{
			public string this[int index] { 
				get { 
					try { 
					return JavaString.toText(obj.getItemTaxCodeName(index));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
				set {
					try { 
					obj.setItemTaxCodeName(index, JavaString.of(value));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
			}
			private InvoiceRecord obj;
			internal ItemTaxCodeNameIndexer(object obj) { this.obj = (InvoiceRecord)obj; } 
		}

		/// <summary>
		///  Service date of this line item. 
		/// </summary>
		public ItemServiceDateIndexer ItemServiceDate { 
			get { return this._ItemServiceDate; }
			set { this._ItemServiceDate = value; }
		}
		private ItemServiceDateIndexer _ItemServiceDate;

		public class ItemServiceDateIndexer{
			public string this[int index] { 
				get { 
					try { 
					return JavaString.toText(obj.getItemServiceDate(index));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
				set {
					try { 
					obj.setItemServiceDate(index, JavaString.of(value));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
			}
			private InvoiceRecord obj;
			internal ItemServiceDateIndexer(object obj) { this.obj = (InvoiceRecord)obj; } 
		}

		/// <summary>
		/// Balance remaining.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Invoice")]
		[DefaultValue(0)]
		[Description("Balance remaining.")]
		public int BalanceRemaining {
			get {
				return obj.getBalanceRemaining();
			}
		}

		/// <summary>
		/// Address to bill to.
		/// </summary>
		[Browsable(true)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("Address to bill to.")]
		public string BillingAddress {
			get { 
				return JavaString.toText(obj.getBillAddress());
			}
			set {
				try { 
				obj.setBillAddress(JavaString.of(value));
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		/// A reference to the customer or customer job.
		/// </summary>
		[Browsable(true)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("A reference to the customer or customer job.")]
		public string CustomerName {
			get { 
				return JavaString.toText(obj.getCustomerName());
			}
			set {
				try { 
				obj.setCustomerName(JavaString.of(value));
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		/// A reference to the customer or customer job.
		/// </summary>
		[Browsable(true)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("A reference to the customer or customer job.")]
		public string CustomerId {
			get { 
				return JavaString.toText(obj.getCustomerId());
			}
			set {
				try { 
				obj.setCustomerId(JavaString.of(value));
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		/// Reference to message to appear to customer.
		/// </summary>
		[Browsable(true)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("Reference to message to appear to customer.")]
		public string CustomerMessageName {
			get { 
				return JavaString.toText(obj.getCustomerMessageName());
			}
			set {
				try { 
				obj.setCustomerMessageName(JavaString.of(value));
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		/// Reference to message to appear to customer.
		/// </summary>
		[Browsable(true)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("Reference to message to appear to customer.")]
		public string CustomerMessageId {
			get { 
				return JavaString.toText(obj.getCustomerMessageId());
			}
			set {
				try { 
				obj.setCustomerMessageId(JavaString.of(value));
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		/// Date when payment is due.
		/// </summary>
		[Browsable(true)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("Date when payment is due.")]
		public string DueDate {
			get { 
				return JavaString.toText(obj.getDueDate());
			}
			set {
				try { 
				obj.setDueDate(JavaString.of(value));
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		/// If true, this invoice includes a finance charge.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Invoice")]
		[DefaultValue(false)]
		[Description("If true, this invoice includes a finance charge.")]
		public bool IsFinanceCharge {
			get {
				return obj.getIsFinanceCharge();
			}
		}

		/// <summary>
		/// Indicates whether this invoice has been paid.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Invoice")]
		[DefaultValue(false)]
		[Description("Indicates whether this invoice has been paid.")]
		public bool IsPaid {
			get {
				return obj.getIsPaid();
			}
		}

		/// <summary>
		/// If true, this transaction has not been completed.
		/// </summary>
		[Browsable(true)]
		[Category("Invoice")]
		[DefaultValue(false)]
		[Description("If true, this transaction has not been completed.")]
		public bool IsPending {
			get {
				return obj.getIsPending();
			}
			set {
				try { 
				obj.setIsPending(value);
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		/// Whether this transaction is to be printed.
		/// </summary>
		[Browsable(true)]
		[Category("Invoice")]
		[DefaultValue(false)]
		[Description("Whether this transaction is to be printed.")]
		public bool IsToBePrinted {
			get {
				return obj.getIsToBePrinted();
			}
			set {
				try { 
				obj.setIsToBePrinted(value);
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		///  Number of linked transactions. 
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Invoice")]
		[DefaultValue(0)]
		[Description("Linked Transaction property: Number of linked transactions.")]
		public int LinkedTxnCount {
			// The count has no setter. It reflects only what obj holds, for example after Get or
			// AXMImport.
			get {
				return obj.linkedTxnCount();
			}
		}

		/// <summary>
		///  Amount of linked transaction. 
		/// </summary>
		public LinkedTxnAmountIndexer LinkedTxnAmount { 
			get { return this._LinkedTxnAmount; }
			set { this._LinkedTxnAmount = value; }
		}
		private LinkedTxnAmountIndexer _LinkedTxnAmount;

		/// <summary>
		/// The linked transaction indexers have getters only. Their values can be read but not set
		/// through this class.
		/// </summary>
		public class LinkedTxnAmountIndexer{
			public string this[int index] { 
				get { 
					try { 
					return JavaString.toText(obj.getLinkedTxnAmount(index));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
			}
			private InvoiceRecord obj;
			internal LinkedTxnAmountIndexer(object obj) { this.obj = (InvoiceRecord)obj; } 
		}

		/// <summary>
		///  Date of linked transaction. 
		/// </summary>
		public LinkedTxnDateIndexer LinkedTxnDate { 
			get { return this._LinkedTxnDate; }
			set { this._LinkedTxnDate = value; }
		}
		private LinkedTxnDateIndexer _LinkedTxnDate;

		public class LinkedTxnDateIndexer{
			public string this[int index] { 
				get { 
					try { 
					return JavaString.toText(obj.getLinkedTxnDate(index));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
			}
			private InvoiceRecord obj;
			internal LinkedTxnDateIndexer(object obj) { this.obj = (InvoiceRecord)obj; } 
		}

		/// <summary>
		///  Returns the Id of the linked transaction. 
		/// </summary>
		public LinkedTxnIdIndexer LinkedTxnId { 
			get { return this._LinkedTxnId; }
			set { this._LinkedTxnId = value; }
		}
		private LinkedTxnIdIndexer _LinkedTxnId;

		public class LinkedTxnIdIndexer{
			public string this[int index] { 
				get { 
					try { 
					return JavaString.toText(obj.getLinkedTxnId(index));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
			}
			private InvoiceRecord obj;
			internal LinkedTxnIdIndexer(object obj) { this.obj = (InvoiceRecord)obj; } 
		}

		/// <summary>
		///  Link type of the linked transaction. 
		/// </summary>
		public LinkedTxnLinkTypeIndexer LinkedTxnLinkType { 
			get { return this._LinkedTxnLinkType; }
			set { this._LinkedTxnLinkType = value; }
		}
		private LinkedTxnLinkTypeIndexer _LinkedTxnLinkType;

		public class LinkedTxnLinkTypeIndexer{
			public string this[int index] { 
				get { 
					try { 
					return JavaString.toText(obj.getLinkedTxnLinkType(index));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
			}
			private InvoiceRecord obj;
			internal LinkedTxnLinkTypeIndexer(object obj) { this.obj = (InvoiceRecord)obj; } 
		}

		/// <summary>
		///  Reference number of the linked transaction. 
		/// </summary>
		public LinkedTxnRefNumberIndexer LinkedTxnRefNumber { 
			get { return this._LinkedTxnRefNumber; }
			set { this._LinkedTxnRefNumber = value; }
		}
		private LinkedTxnRefNumberIndexer _LinkedTxnRefNumber;

		public class LinkedTxnRefNumberIndexer{
			public string this[int index] { 
				get { 
					try { 
					return JavaString.toText(obj.getLinkedTxnRefNumber(index));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
			}
			private InvoiceRecord obj;
			internal LinkedTxnRefNumberIndexer(object obj) { this.obj = (InvoiceRecord)obj; } 
		}

		/// <summary>
		///  Type of the linked transaction. 
		/// </summary>
		public LinkedTxnTypeIndexer LinkedTxnType { 
			get { return this._LinkedTxnType; }
			set { this._LinkedTxnType = value; }
		}
		private LinkedTxnTypeIndexer _LinkedTxnType;

		public class LinkedTxnTypeIndexer{
			public string this[int index] { 
				get { 
					try { 
					return JavaString.toText(obj.getLinkedTxnType(index));
					}
					catch (CoreException e)
					{ throw new IBizQBInvoiceException(e); }
				}
			}
			private InvoiceRecord obj;
			internal LinkedTxnTypeIndexer(object obj) { this.obj = (InvoiceRecord)obj; } 
		}

		/// <summary>
		/// Indicates whether to include linked transactions in the response.
		/// </summary>
		[Browsable(true)]
		[Category("Invoice")]
		[DefaultValue(false)]
		[Description("Indicates whether to include linked transactions in the response.")]
		public bool IncludeLinkedTxns {
			// This setting is passed to obj and read back from obj. The class itself keeps no
			// copy.
			get {
				return obj.getIncludeLinked();
			}
			set {
				try { 
				obj.setIncludeLinked(value);
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		/// Memo to appear on internal reports only.
		/// </summary>
		[Browsable(true)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("Memo to appear on internal reports only.")]
		public string Memo {
			get { 
				return JavaString.toText(obj.getMemo());
			}
			set {
				try { 
				obj.setMemo(JavaString.of(value));
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		/// P.O. number.
		/// </summary>
		[Browsable(true)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("P.O. number.")]
		public string PONumber {
			get { 
				return JavaString.toText(obj.getPoNumber());
			}
			set {
				try { 
				obj.setPoNumber(JavaString.of(value));
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		/// Request aggregate for an Add.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("Request aggregate for an Add.")]
		public string QBAddRequestAggregate {
			// The add and update request aggregates are read-only, and their values are produced
			// by obj.
			get {
				return JavaString.toText(obj.addRequest());
			}
		}

		/// <summary>
		/// The last XML response aggregate received from QuickBooks.
		/// </summary>
		[Browsable(true)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("The last XML response aggregate received from QuickBooks.")]
		public string QBResponseAggregate {
			get { 
				return JavaString.toText(obj.getResponse());
			}
			// A value written here is stored through the same dc call the constructor uses to
			// clear it.
			set {
				try { 
				obj.setResponse(JavaString.of(value));
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		/// An aggregate consisting of various QuickBooks connection properties.
		/// </summary>
		[Browsable(true)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("An aggregate consisting of various QuickBooks connection properties.")]
		public string QBConnectionString {
			get { 
				return JavaString.toText(obj.getConnectionString());
			}
			set {
				try { 
				obj.setConnectionString(JavaString.of(value));
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		/// The file currently open in QuickBooks.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("The file currently open in QuickBooks.")]
		public string QBOpenCompanyFile {
			get {
				return JavaString.toText(obj.getOpenCompanyFile());
			}
		}

		/// <summary>
		/// The mode of connection to QuickBooks.
		/// </summary>
		[Browsable(true)]
		[Category("Invoice")]
		[DefaultValue(0)]
		[Description("The mode of connection to QuickBooks.")]
		public InvoiceQBConnectionModes QBConnectionMode {
			// The stored int is cast to the enum without range checking, so an unlisted value
			// comes back as an undefined enum member. The setter passes the enum's int value to
			// the same an call the constructor uses with 0.
			get { 
				return (InvoiceQBConnectionModes) obj.getConnectionMode();
			}
			set {
				try { 
				((IConnectionMode)obj).setConnectionMode((int)value);
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		/// The Id of the next message to be sent to QuickBooks.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("The Id of the next message to be sent to QuickBooks.")]
		public string QBRequestId {
			get { 
				return JavaString.toText(obj.getRequestId());
			}
			set {
				try { 
				obj.setRequestId(JavaString.of(value));
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		/// The version of QBXML used in the outgoing message.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Invoice")]
		[DefaultValue("1.1")]
		[Description("The version of QBXML used in the outgoing message.")]
		public string QBXMLVersion {
			get { 
				return JavaString.toText(obj.getVersion());
			}
			set {
				try { 
				obj.setVersion(JavaString.of(value));
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		/// Request aggregate for an Update.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("Request aggregate for an Update.")]
		public string QBUpdateRequestAggregate {
			get {
				return JavaString.toText(obj.modRequest());
			}
		}

		/// <summary>
		/// An alphanumerical identifier generated by the server.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("An alphanumerical identifier generated by the server.")]
		public string RefId {
			get {
				return JavaString.toText(obj.getId());
			}
		}

		/// <summary>
		/// Reference number for the transaction.
		/// </summary>
		[Browsable(true)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("Reference number for the transaction.")]
		public string RefNumber {
			get { 
				return JavaString.toText(obj.getRefNumber());
			}
			set {
				try { 
				obj.setRefNumber(JavaString.of(value));
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		/// Reference to (initials of) sales rep.
		/// </summary>
		[Browsable(true)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("Reference to (initials of) sales rep.")]
		public string SalesRepName {
			get { 
				return JavaString.toText(obj.getSalesRepName());
			}
			set {
				try { 
				obj.setSalesRepName(JavaString.of(value));
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		/// Reference to (initials of) sales rep.
		/// </summary>
		[Browsable(true)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("Reference to (initials of) sales rep.")]
		public string SalesRepId {
			get { 
				return JavaString.toText(obj.getSalesRepId());
			}
			set {
				try { 
				obj.setSalesRepId(JavaString.of(value));
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		/// Total amount of sales tax.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Invoice")]
		[DefaultValue(0)]
		[Description("Total amount of sales tax.")]
		public int SalesTaxTotal {
			get {
				return obj.getSalesTaxTotal();
			}
		}

		/// <summary>
		/// Date of shipping.
		/// </summary>
		[Browsable(true)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("Date of shipping.")]
		public string ShipDate {
			get { 
				return JavaString.toText(obj.getShipDate());
			}
			set {
				try { 
				obj.setShipDate(JavaString.of(value));
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		/// Reference to preferred method of shipping.
		/// </summary>
		[Browsable(true)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("Reference to preferred method of shipping.")]
		public string ShipMethodName {
			get { 
				return JavaString.toText(obj.getShipMethodName());
			}
			set {
				try { 
				obj.setShipMethodName(JavaString.of(value));
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		/// Reference to preferred method of shipping.
		/// </summary>
		[Browsable(true)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("Reference to preferred method of shipping.")]
		public string ShipMethodId {
			get { 
				return JavaString.toText(obj.getShipMethodId());
			}
			set {
				try { 
				obj.setShipMethodId(JavaString.of(value));
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		/// Address to ship to.
		/// </summary>
		[Browsable(true)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("Address to ship to.")]
		public string ShippingAddress {
			get { 
				return JavaString.toText(obj.getShipAddress());
			}
			set {
				try { 
				obj.setShipAddress(JavaString.of(value));
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		/// Gross subtotal; doesn't count taxes/amount already paid.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Invoice")]
		[DefaultValue(0)]
		[Description("Gross subtotal; doesn\'t count taxes/amount already paid.")]
		public int Subtotal {
			get {
				return obj.getSubtotal();
			}
		}

		/// <summary>
		/// Reference to detailed taxation information.
		/// </summary>
		[Browsable(true)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("Reference to detailed taxation information.")]
		public string TaxItemName {
			get { 
				return JavaString.toText(obj.getTaxItemName());
			}
			set {
				try { 
				obj.setTaxItemName(JavaString.of(value));
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		/// Reference to detailed taxation information.
		/// </summary>
		[Browsable(true)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("Reference to detailed taxation information.")]
		public string TaxItemId {
			get { 
				return JavaString.toText(obj.getTaxItemId());
			}
			set {
				try { 
				obj.setTaxItemId(JavaString.of(value));
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		/// Reference to terms of payment.
		/// </summary>
		[Browsable(true)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("Reference to terms of payment.")]
		public string TermsName {
			get { 
				return JavaString.toText(obj.getTermsName());
			}
			set {
				try { 
				obj.setTermsName(JavaString.of(value));
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		/// Reference to terms of payment.
		/// </summary>
		[Browsable(true)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("Reference to terms of payment.")]
		public string TermsId {
			get { 
				return JavaString.toText(obj.getTermsId());
			}
			set {
				try { 
				obj.setTermsId(JavaString.of(value));
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		/// Date of transaction.
		/// </summary>
		[Browsable(true)]
		[Category("Invoice")]
		[DefaultValue("")]
		[Description("Date of transaction.")]
		public string TransactionDate {
			get { 
				return JavaString.toText(obj.getTxnDate());
			}
			set {
				try { 
				obj.setTxnDate(JavaString.of(value));
				}
				catch (CoreException e)
				{ throw new IBizQBInvoiceException(e); }
			}
		}

		/// <summary>
		///  Set or reset one of the component's advanced configuration settings. 
		/// </summary>
		/// <param name="configurationString">  A string containing a configuration command. 
		/// </param>
		/// <returns>
		///  A string containing a configuration setting or null 
		/// </returns>
		public string Config(string configurationString){
			// The configuration string is passed to obj unchanged, and the result is converted
			// back. Per the summary, the result may be null.
			try{
				return JavaString.toText(obj.config(JavaString.of(configurationString)));
			}
			catch (CoreException e){ throw new IBizQBInvoiceException(e); }
		}

		/// <summary>
		///  Sends an Add Request to the QuickBooks
		/// </summary>
		public void Add(){
			// The public methods from here on forward to obj. Any CoreException is rethrown as
			// IBizQBInvoiceException, and other exception types pass through unchanged.
			try {
				 obj.add();
			}
			catch (CoreException e){ throw new IBizQBInvoiceException(e); }
		}

		/// <summary>
		///  Sends a Delete Request to the QuickBooks
		/// </summary>
		public void Delete(){
			try {
				 obj.delete();
			}
			catch (CoreException e){ throw new IBizQBInvoiceException(e); }
		}

		/// <summary>
		///  Sends a Get Request to QuickBooks
		/// </summary>
		public void Get(string id){
			try {
				 // The id is converted with JavaString.of like every other string, and no check for
				 // null or empty is made here.
				 obj.get(JavaString.of(id));
			}
			catch (CoreException e){ throw new IBizQBInvoiceException(e); }
		}

		/// <summary>
		///  Reinitializes all properties to their default values. 
		/// </summary>
		public void Reset(){
			try {
				 // Reset goes through obj.db rather than replaying the constructor's default
				 // calls.
				 obj.reset();
			}
			catch (CoreException e){ throw new IBizQBInvoiceException(e); }
		}

		/// <summary>
		///  Opens a connection to the QuickBooks. 
		/// </summary>
		public void OpenQBConnection(){
			try {
				 obj.openConnection();
			}
			catch (CoreException e){ throw new IBizQBInvoiceException(e); }
		}

		/// <summary>
		///  Closes the connection to the QuickBooks. 
		/// </summary>
		public void CloseQBConnection(){
			try {
				 obj.closeConnection();
			}
			catch (CoreException e){ throw new IBizQBInvoiceException(e); }
		}

		/// <summary>
		///  Imports the invoice from an XML aggregate. 
		/// </summary>
		/// <param name="XMLData">  The XML aggregate to be parsed. 
		/// </param>
		public void AXMImport(string XMLData){
			try {
				 obj.importXml(JavaString.of(XMLData));
			}
			catch (CoreException e){ throw new IBizQBInvoiceException(e); }
		}

		/// <summary>
		///  Returns the information about the invoice as XML. 
		/// </summary>
		public string AXMExport(){
			try {
				return JavaString.toText(obj.exportXml());
			}
			catch (CoreException e){ throw new IBizQBInvoiceException(e); }
		}

		/// <summary>
		///  Exports the invoice. 
		/// </summary>
		public void WebExport(){
			try {
				 obj.webExport();
			}
			catch (CoreException e){ throw new IBizQBInvoiceException(e); }
		}

		/// <summary>
		///  Returns the status of the request that has been sent to the QuickBooks. 
		/// </summary>
		/// <param name="requestId">  The Id of the qbXML request. 
		/// </param>
		public string CheckRequestStatus(string requestId){
			try{
				return JavaString.toText(obj.requestStatus(JavaString.of(requestId)));
			}
			catch (CoreException e){ throw new IBizQBInvoiceException(e); }
		}

		/// <summary>
		///  Gets the value of the custom field. 
		/// </summary>
		/// <param name="fieldName">  The name of the field. 
		/// </param>
		public string GetCustomField(string fieldName){
			try{
				return JavaString.toText(obj.getCustomField(JavaString.of(fieldName)));
			}
			catch (CoreException e){ throw new IBizQBInvoiceException(e); }
		}

		/// <summary>
		///  Sets the value of the custom field. 
		/// </summary>
		/// <param name="fieldName">  The name of the field. 
		/// </param>
		/// <param name="fieldValue">  The value of the custom field. 
		/// </param>
		public void SetCustomField(string fieldName, string fieldValue){
			try {
				 // Both the name and the value are converted before the call, so a failed
				 // conversion of either one stops the whole call.
				 obj.setCustomField(JavaString.of(fieldName), JavaString.of(fieldValue));
			}
			catch (CoreException e){ throw new IBizQBInvoiceException(e); }
		}

		/// <summary>
		///  Cancels the invoice currently being edited. 
		/// </summary>
		public void Cancel(){
			try {
				 obj.cancel();
			}
			catch (CoreException e){ throw new IBizQBInvoiceException(e); }
		}

		/// <summary>
		///  Sends the invoice currently being edited to QuickBooks as an Update Request. 
		/// </summary>
		public void Update(){
			try {
				 // Update and Cancel act on the invoice currently held in obj, so they depend on
				 // earlier Get or AXMImport calls having filled it.
				 obj.update();
			}
			catch (CoreException e){ throw new IBizQBInvoiceException(e); }
		}
	}
}
