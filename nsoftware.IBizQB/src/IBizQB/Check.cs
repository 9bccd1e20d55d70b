/*
 * Exposes one Check transaction as a designer-friendly component over a single CheckRecord. Scalar
 * properties, per-line indexer objects and operation methods convert between .NET strings and
 * j2cs.JavaString, forward to that shared record, and turn CoreException into
 * IBizQBCheckException. The constructor creates the record, builds the Expense and Item indexers
 * over the same reference, and seeds the header fields. It then runs LicenseManager validation
 * unless an initialization string was given or the web request comes from the local machine. The
 * explicit IRecordEvents methods raise the public events, marshalling them through InvokeThrough
 * when that control requires it. Dispose releases the license and then the record.
 */
using System;
using System.Net;
using System.ComponentModel;
using System.Web;
using System.Threading;
using nsoftware.core;
using j2cs = nsoftware.core.j2cs;
using IBizQBCheckException = nsoftware.IBizQB.IBizQBCreditmemoException;
using CheckErrorEventArgs = nsoftware.IBizQB.CreditmemoErrorEventArgs;
using CheckStatusEventArgs = nsoftware.IBizQB.CreditmemoStatusEventArgs;
using CheckWarningEventArgs = nsoftware.IBizQB.CreditmemoWarningEventArgs;

namespace nsoftware.IBizQB {
	/// <summary>
	///   The Check component is used to add or update a Check transaction in QuickBooks.
	///   
	///   <para> A Check is a generic form that represents money that is owed by the company.</para>
	/// </summary>
	[System.ComponentModel.LicenseProvider(typeof(CheckExtraValues))]
	[System.ComponentModel.DefaultEvent("OnWarning")]
	public class Check : System.ComponentModel.Component, ICheckOwner {
		/// <summary>
		/// The one record that every property, indexer and method reads and writes. Each indexer
		/// keeps its own copy of this reference from the constructor, so assigning a different
		/// record here afterwards would leave the indexers on the old one.
		/// </summary>
		internal CheckRecord obj;
		/// <summary>
		/// Holds a license only when the plain LicenseManager.Validate branch in the constructor
		/// runs; it stays null on the init-string, local-host and web-runtime paths. MyDispose
		/// disposes it once and clears it.
		/// </summary>
		private System.ComponentModel.License lob;
	

		
		// Attempt to resolve the current HttpContext.
		private static object GetHttpContextBase() {
			// HttpContext.Current is null when no web request is being served on this thread,
			// which is how the constructor tells desktop use from web use.
			object currentHttpContext;
			currentHttpContext = System.Web.HttpContext.Current;
			return currentHttpContext;
		}

		/// <summary>
		/// Any exception thrown while reading the context is turned into null, so callers only ever
		/// test for null.
		/// </summary>
		private static object GetHttpContext() {
			try {
				return GetHttpContextBase();
			}
			catch {
				return null;
			}
		}
		
		// Returns true if the user is coming from the Local Host.
		private static bool FromLocalHostBase() {
			// With no web context this skips straight to false, so desktop callers are never
			// treated as local-host requests.
			object currentHttpContext = GetHttpContext();
			if (currentHttpContext != null) {
				try {
					System.Web.HttpContext o = (System.Web.HttpContext)currentHttpContext;
					// Only the first address of the resolved host name is compared. For example,
					// if AddressList[0] is a network address and the client connects from another
					// address of the same machine, that first test fails and only the loopback
					// prefix below can still match.
					string strLocalHostIP = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
	
					// A null UserHostAddress makes this throw; the catch below then leads to
					// false.
					if (o.Request.UserHostAddress.Equals(strLocalHostIP)) return true;
	
					// Considering all addresses on loopback device
					if (o.Request.UserHostAddress.StartsWith("127.0.0.")) return true;
				}
				catch (Exception ex) {}
			}
	
				// Reached when there is no context, when neither test matched, or when resolving
				// or comparing threw.
				return false;
		}
		/// <summary>
		/// A second catch layer, so the constructor's call can never throw from here; any failure
		/// counts as "not local".
		/// </summary>
		private static bool FromLocalHost() {
			try {			
				return FromLocalHostBase();
			}
			catch {}
	
				return false;
		}
		/// <summary>
		/// Creates a new Check object.
		/// </summary>
		public Check() : this(null, null) {
		}
		
		/// <summary>
		/// Creates a new Check object with the given container.
		/// </summary>
		public Check(IContainer container) : this(container, null) {
		}
		
		/// <summary>
		/// Creates a new Check object, with the initial configuration string given.
		/// </summary>
		/// <param name="initstr">
		/// The configuration string that will be applied to the component before any other statements are executed.
		/// </param>
		public Check(string initstr) : this(null, initstr) {
		}
		
		/// <summary>
		/// Creates a new Check object, with the given container and initial configuration string.
		/// </summary>
		public Check(IContainer container, string initstr) {
			// Copied before use; a null here later selects the license-validation branch instead
			// of the init-string branch.
			string initializationString = initstr;
			if (container != null) {
				// Registering with the container makes the container responsible for calling
				// Dispose on this component when it is disposed.
				container.Add(this);
			}


			// A CoreException thrown while the fields are set up is swallowed, so construction still
			// finishes. Later calls then work on whatever state was reached.
			try {
				// Must come before the indexers, because each indexer captures this reference. If
				// this line throws, obj and every indexer field stay null.
				obj = new CheckRecord(this, this);
				// Each indexer wraps the same record. If any step in this block throws
				// CoreException, the fields assigned after it remain null.
				_ExpenseAccountName = new ExpenseAccountNameIndexer(obj);
				_ExpenseAccountId = new ExpenseAccountIdIndexer(obj);
				_ExpenseAmount = new ExpenseAmountIndexer(obj);
				_ExpenseClassName = new ExpenseClassNameIndexer(obj);
				_ExpenseClassId = new ExpenseClassIdIndexer(obj);
				_ExpenseCustomerName = new ExpenseCustomerNameIndexer(obj);
				_ExpenseCustomerId = new ExpenseCustomerIdIndexer(obj);
				_ExpenseMemo = new ExpenseMemoIndexer(obj);
				_ExpenseBillableStatus = new ExpenseBillableStatusIndexer(obj);

				// The Item indexers follow the same pattern as the Expense ones and share the same
				// record.
				_ItemName = new ItemNameIndexer(obj);
				_ItemId = new ItemIdIndexer(obj);
				_ItemAmount = new ItemAmountIndexer(obj);
				_ItemClassName = new ItemClassNameIndexer(obj);
				_ItemClassId = new ItemClassIdIndexer(obj);
				_ItemCost = new ItemCostIndexer(obj);
				_ItemCustomerName = new ItemCustomerNameIndexer(obj);
				_ItemCustomerId = new ItemCustomerIdIndexer(obj);
				_ItemDescription = new ItemDescriptionIndexer(obj);
				_ItemGroupName = new ItemGroupNameIndexer(obj);
				_ItemGroupId = new ItemGroupIdIndexer(obj);
				_ItemQuantity = new ItemQuantityIndexer(obj);
				_ItemBillableStatus = new ItemBillableStatusIndexer(obj);
				// Seeds the header fields with empty strings that match their [DefaultValue("")]
				// attributes, so a fresh component shows as unchanged in the property grid.
				obj.setAccountId(j2cs.JavaString.of(""));
				obj.setAccountName(j2cs.JavaString.of(""));
				obj.setAddress(j2cs.JavaString.of(""));
				// False matches the [DefaultValue(false)] on IsToBePrinted.
				obj.setIsToBePrinted(false);
				obj.setMemo(j2cs.JavaString.of(""));
				obj.setPayeeId(j2cs.JavaString.of(""));
				obj.setPayeeName(j2cs.JavaString.of(""));
				obj.setResponse(j2cs.JavaString.of(""));
				obj.setConnectionString(j2cs.JavaString.of(""));
				((IConnectionMode)obj).setConnectionMode(0);
				// Connection mode 0, set just above through IConnectionMode, matches
				// [DefaultValue(0)] on QBConnectionMode. RefNumber and TxnDate are seeded last;
				// the version and request id are not seeded here.
				obj.setRefNumber(j2cs.JavaString.of(""));
				obj.setTxnDate(j2cs.JavaString.of(""));
			}
			catch(CoreException e) {}
			
			// With an initialization string, the string goes to ibq40dg.a and none of the
			// LicenseManager code below runs, so lob stays null.
			if (initializationString != null) {
				nsoftware.core.ibq40dg.a(32, typeof(Check), initializationString);
			}
			else {
				// A local-host web request skips validation entirely. Outside a web request
				// FromLocalHost returns false, so validation does run.
				if (!FromLocalHost()) {
					// Inside a web request at runtime, validation runs under a temporarily swapped
					// license context. Otherwise (no HttpContext, or a non-runtime usage mode) the
					// else branch calls Validate directly and keeps the returned license in lob.
					if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
						// LicenseManager.CurrentContext is process-wide, so locking on its type
						// serializes this swap across all Check instances and any other code that
						// locks the same type.
						Monitor.Enter(typeof(LicenseManager));
						try {
							// Saved outside the inner try so the finally can put it back whether
							// validation succeeds or fails.
							LicenseContext originalContext = LicenseManager.CurrentContext;
							try {
								try {
									// The replacement context lives only for this one Validate
									// call.
									LicenseManager.CurrentContext = new nsoftware.core.ibq40co();
									// Locks the context with this class's private key;
									// UnlockContext below must receive the same object.
									LicenseManager.LockContext(licenseManagerLock);
									// The returned license is discarded on this path, so lob
									// remains null for web runtime use.
									LicenseManager.Validate(typeof(Check), this);
								} catch (Exception e1) {
									// A validation failure is not rethrown here; control passes to
									// ibq40dg.a with len, which starts at zero, passed by
									// reference.
									int len = 0;
									nsoftware.core.ibq40dg.a(32, typeof(Check), ref len);
								}
							}
							finally {
								// Unlocking has to come before restoring, because LicenseManager
								// refuses to change CurrentContext while it is locked.
								LicenseManager.UnlockContext(licenseManagerLock);
								// Restores the context saved above so later license checks in the
								// process see the usual context.
								LicenseManager.CurrentContext = originalContext;
							}
						}
						finally {
							// Released only after the context has been restored, so no other
							// thread sees the swapped context.
							Monitor.Exit(typeof(LicenseManager));
						}

					} else lob = LicenseManager.Validate(typeof(Check), this);
				}
			}
			
		}
		
		/// <summary>
		/// Static, so every instance locks and unlocks the license context with the same key
		/// object.
		/// </summary>
		private static readonly object licenseManagerLock = new object();
		
		/// <summary>
		/// Releases the license before the record. Clearing lob makes a repeated call skip the
		/// license disposal.
		/// </summary>
		private void MyDispose() {
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			obj.Dispose();
			
		}
		
		/// <summary>
		/// The finally makes sure base.Dispose still runs, and the component leaves its container,
		/// even if releasing the record throws.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try {
				MyDispose();
			}
			finally {
				base.Dispose(disposing);
			}
		}
		
		// About
		[Editor(typeof(AboutCheckTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[ParenthesizePropertyName(true)]
		public string About {
			// The getter always returns an empty string and the setter discards its value. The
			// property carries the AboutCheckTypeEditor attribute for the property grid.
			get {
				return "";
			}
			set {}
		}
		
		/// <summary>
		/// Information about errors during data delivery.
		/// </summary>
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;
		public delegate void OnErrorHandler(object sender, CheckErrorEventArgs e);
		
		/// <summary>
		/// Shows the progress of the QuickBooks connection.
		/// </summary>
		[Description("Shows the progress of the QuickBooks connection.")]
		public event OnStatusHandler OnStatus;
		public delegate void OnStatusHandler(object sender, CheckStatusEventArgs e);
		
		/// <summary>
		/// Fired when a warning occurs.
		/// </summary>
		[Description("Fired when a warning occurs.")]
		public event OnWarningHandler OnWarning;
		public delegate void OnWarningHandler(object sender, CheckWarningEventArgs e);
		
		/// <summary>
		/// When this is null, or when the caller is already on the control's thread, handlers run
		/// directly on the raising thread.
		/// </summary>
		private System.Windows.Forms.Control invoker;
		/// <summary>
		/// If set to a valid Control, all event calls are synchronized through it.
		/// </summary>
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		[Browsable(true)]
		public System.Windows.Forms.Control InvokeThrough {
			get{ return invoker; }
			set{ invoker = value; }
		}
		/// <summary>
		/// The event arguments are built only when a handler is attached, so with no subscribers
		/// nothing is allocated or converted.
		/// </summary>
		void IRecordEvents.onError(int errorCode, j2cs.JavaString description) {
			if (OnError != null) {
				CheckErrorEventArgs e = new CheckErrorEventArgs();
				e._ErrorCode = errorCode;
				e._Description = j2cs.JavaString.toText(description);

				try {
					// BeginInvoke queues the handler on the control's thread instead of calling it
					// from this worker thread.
					if (invoker != null && invoker.InvokeRequired) {
						IAsyncResult ar = (IAsyncResult)invoker.BeginInvoke(OnError, new object[] { this, e });
						object src = this;
						// Monitor.Wait with a 10 ms timeout releases the lock and wakes every 10
						// ms to poll IsCompleted. The raising thread therefore blocks until the
						// handler finishes, so from the record's point of view the event is
						// synchronous.
						lock (src) while (!ar.IsCompleted) {
							Monitor.Wait(src, 10);
						}
						// EndInvoke rethrows any exception the handler raised on the control's
						// thread, so it reaches the catch below just like a direct call would.
						invoker.EndInvoke(ar);
					} else {
						// A direct call on the current thread when no invoker is set or no
						// marshalling is needed.
						OnError(this, e);
					}
				} catch (Exception _ex) {
					// A handler exception is wrapped and rethrown into the operation that raised
					// the event, unless obj.dropsHandlerExceptions() returns true.
					CoreException wrapped = new CoreException(_ex);
					if (!obj.dropsHandlerExceptions()) throw (wrapped);
				}
			}
		}
		
		/// <summary>
		/// Same dispatch and wrapping as onError, with the message text as the only payload.
		/// </summary>
		void IRecordEvents.onStatus(j2cs.JavaString message) {
			if (OnStatus != null) {
				CheckStatusEventArgs e = new CheckStatusEventArgs();
				e._Message = j2cs.JavaString.toText(message);

				try {
					// Marshals through InvokeThrough and polls for completion exactly as in
					// onError.
					if (invoker != null && invoker.InvokeRequired) {
						IAsyncResult ar = (IAsyncResult)invoker.BeginInvoke(OnStatus, new object[] { this, e });
						object src = this;
						lock (src) while (!ar.IsCompleted) {
							Monitor.Wait(src, 10);
						}
						invoker.EndInvoke(ar);
					} else {
						OnStatus(this, e);
					}
				} catch (Exception _ex) {
					CoreException wrapped = new CoreException(_ex);
					// Same rule as onError: the wrapped handler exception is rethrown unless the
					// record reports that it drops handler exceptions.
					if (!obj.dropsHandlerExceptions()) throw (wrapped);
				}
			}
		}
		
		/// <summary>
		/// Same dispatch pattern as onError, carrying the warning code and its description.
		/// </summary>
		void IRecordEvents.onWarning(int code, j2cs.JavaString description) {
			if (OnWarning != null) {
				CheckWarningEventArgs e = new CheckWarningEventArgs();
				e._Code = code;
				e._Description = j2cs.JavaString.toText(description);

				try {
					// Marshals and waits in 10 ms steps as in onError, so the raising code resumes
					// only after the handler returns.
					if (invoker != null && invoker.InvokeRequired) {
						IAsyncResult ar = (IAsyncResult)invoker.BeginInvoke(OnWarning, new object[] { this, e });
						object src = this;
						lock (src) while (!ar.IsCompleted) {
							Monitor.Wait(src, 10);
						}
						invoker.EndInvoke(ar);
					} else {
						OnWarning(this, e);
					}
				} catch (Exception _ex) {
					CoreException wrapped = new CoreException(_ex);
					// A handler exception is wrapped and rethrown unless
					// obj.dropsHandlerExceptions() returns true, as in the other two events.
					if (!obj.dropsHandlerExceptions()) throw (wrapped);
				}
			}
		}
		
		/// <summary>
		/// Reference to account from which funds are being drawn.
		/// </summary>
		[Category("Check")]
		[Description("Reference to account from which funds are being drawn.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string AccountId {
			get {
				// Getters turn the record's JavaString into a .NET string. Unlike the setters,
				// this getter has no try block.
				return j2cs.JavaString.toText(obj.getAccountId());
			}
			set {
				// Every setter in this class converts the inner CoreException into IBizQBCheckException,
				// so callers only ever see that type from these setters.
				try {
					obj.setAccountId(j2cs.JavaString.of(value));
				}
				catch(CoreException e) {
					throw new IBizQBCheckException(e);
				}
			}
		}
		
		/// <summary>
		/// Reference to account from which funds are being drawn.
		/// </summary>
		[Category("Check")]
		[Description("Reference to account from which funds are being drawn.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string AccountName {
			get {
				// Getter only converts text; whether the account id or the account name wins when
				// both are set is decided inside the record.
				return j2cs.JavaString.toText(obj.getAccountName());
			}
			set {
				try {
					obj.setAccountName(j2cs.JavaString.of(value));
				}
				catch(CoreException e) {
					throw new IBizQBCheckException(e);
				}
			}
		}
		
		/// <summary>
		/// Address printed on the check.
		/// </summary>
		[Category("Check")]
		[Description("Address printed on the check.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string Address {
			get {
				// Returns whatever the record last stored, starting from the empty string seeded
				// in the constructor.
				return j2cs.JavaString.toText(obj.getAddress());
			}
			set {
				try {
					obj.setAddress(j2cs.JavaString.of(value));
				}
				catch(CoreException e) {
					throw new IBizQBCheckException(e);
				}
			}
		}
		
		/// <summary>
		/// Amount of transaction.
		/// </summary>
		[Category("Check")]
		[Description("Amount of transaction.")]
		[DefaultValue(0)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Amount {
			get {
				// Read-only here: the value comes from obj.getAmount, and the component offers no
				// way to set it directly.
				return obj.getAmount();
			}
		}
		
		/// <summary>
		/// Expense line property: BillableStatus.
		/// </summary>
		public class ExpenseBillableStatusIndexer {
			/// <summary>
			/// Shares the component's record; each indexer class in this file is a thin per-field
			/// view over it.
			/// </summary>
			private CheckRecord obj;
			internal ExpenseBillableStatusIndexer(object obj) {
				// The cast throws InvalidCastException for any argument that is not a CheckRecord.
				// The only instances are created in the Check constructor with obj.
				this.obj = (CheckRecord)obj;
			}
			
			/// <summary>
			/// The index goes to the record unchanged; any range check and its CoreException come
			/// from the record, and the CoreException surfaces here as IBizQBCheckException.
			/// </summary>
			public string this[int index] {
				get {
					try {
						return j2cs.JavaString.toText(obj.getExpenseBillableStatus(index));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				} set {
					try {
						obj.setExpenseBillableStatus(index, j2cs.JavaString.of(value));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				}
			}
		}
		/// <summary>
		/// The setter swaps only the wrapper object. The record's data is unchanged, and a null
		/// assignment leaves this property without an indexer.
		/// </summary>
		public ExpenseBillableStatusIndexer ExpenseBillableStatus {
			get { return _ExpenseBillableStatus; }
			set { _ExpenseBillableStatus = value; }
		}
		private ExpenseBillableStatusIndexer _ExpenseBillableStatus;
		
		/// <summary>
		/// Expense line property: Memo.
		/// </summary>
		public class ExpenseMemoIndexer {
			private CheckRecord obj;
			internal ExpenseMemoIndexer(object obj) {
				this.obj = (CheckRecord)obj;
			}
			
			public string this[int index] {
				get {
					try {
						// The getter reaches the record through its ExpenseTransaction interface
						// while the setter calls the record directly; both touch the same object.
						return j2cs.JavaString.toText(((ExpenseTransaction)(obj)).getExpenseMemo(index));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				} set {
					try {
						obj.setExpenseMemo(index, j2cs.JavaString.of(value));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				}
			}
		}
		public ExpenseMemoIndexer ExpenseMemo {
			get { return _ExpenseMemo; }
			set { _ExpenseMemo = value; }
		}
		private ExpenseMemoIndexer _ExpenseMemo;
		
		/// <summary>
		/// Expense line property: CustomerId.
		/// </summary>
		public class ExpenseCustomerIdIndexer {
			private CheckRecord obj;
			internal ExpenseCustomerIdIndexer(object obj) {
				this.obj = (CheckRecord)obj;
			}
			
			public string this[int index] {
				get {
					try {
						return j2cs.JavaString.toText(obj.getExpenseCustomerId(index));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				} set {
					try {
						obj.setExpenseCustomerId(index, j2cs.JavaString.of(value));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				}
			}
		}
		public ExpenseCustomerIdIndexer ExpenseCustomerId {
			get { return _ExpenseCustomerId; }
			set { _ExpenseCustomerId = value; }
		}
		private ExpenseCustomerIdIndexer _ExpenseCustomerId;
		
		/// <summary>
		/// Expense line property: CustomerName.
		/// </summary>
		public class ExpenseCustomerNameIndexer {
			private CheckRecord obj;
			internal ExpenseCustomerNameIndexer(object obj) {
				this.obj = (CheckRecord)obj;
			}
			
			public string this[int index] {
				get {
					try {
						// Reads through the ExpenseTransaction cast like ExpenseMemo; the setter
						// writes through the record directly.
						return j2cs.JavaString.toText(((ExpenseTransaction)(obj)).getExpenseCustomerName(index));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				} set {
					try {
						obj.setExpenseCustomerName(index, j2cs.JavaString.of(value));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				}
			}
		}
		public ExpenseCustomerNameIndexer ExpenseCustomerName {
			get { return _ExpenseCustomerName; }
			set { _ExpenseCustomerName = value; }
		}
		private ExpenseCustomerNameIndexer _ExpenseCustomerName;
		
		/// <summary>
		/// Expense line property: ClassId.
		/// </summary>
		public class ExpenseClassIdIndexer {
			private CheckRecord obj;
			internal ExpenseClassIdIndexer(object obj) {
				this.obj = (CheckRecord)obj;
			}
			
			public string this[int index] {
				get {
					try {
						// Uses the ExpenseTransaction cast for reading and the direct record call
						// for writing.
						return j2cs.JavaString.toText(((ExpenseTransaction)(obj)).getExpenseClassId(index));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				} set {
					try {
						obj.setExpenseClassId(index, j2cs.JavaString.of(value));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				}
			}
		}
		public ExpenseClassIdIndexer ExpenseClassId {
			get { return _ExpenseClassId; }
			set { _ExpenseClassId = value; }
		}
		private ExpenseClassIdIndexer _ExpenseClassId;
		
		/// <summary>
		/// Expense line property: ClassName.
		/// </summary>
		public class ExpenseClassNameIndexer {
			private CheckRecord obj;
			internal ExpenseClassNameIndexer(object obj) {
				this.obj = (CheckRecord)obj;
			}
			
			public string this[int index] {
				get {
					try {
						// The getter calls the record directly, unlike the Id indexers above that
						// cast to ExpenseTransaction.
						return j2cs.JavaString.toText(obj.getExpenseClassName(index));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				} set {
					try {
						obj.setExpenseClassName(index, j2cs.JavaString.of(value));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				}
			}
		}
		public ExpenseClassNameIndexer ExpenseClassName {
			get { return _ExpenseClassName; }
			set { _ExpenseClassName = value; }
		}
		private ExpenseClassNameIndexer _ExpenseClassName;
		
		/// <summary>
		/// Expense line property: Amount.
		/// </summary>
		public class ExpenseAmountIndexer {
			private CheckRecord obj;
			internal ExpenseAmountIndexer(object obj) {
				this.obj = (CheckRecord)obj;
			}
			
			public int this[int index] {
				get {
					try {
						// Amounts are ints here and pass through with no scaling or conversion.
						return ((ExpenseTransaction)(obj)).getExpenseAmount(index);
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				} set {
					try {
						// Setting one expense amount stores it in the record; whether the
						// component's total Amount changes with it is decided inside the record.
						obj.setExpenseAmount(index, value);
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				}
			}
		}
		public ExpenseAmountIndexer ExpenseAmount {
			get { return _ExpenseAmount; }
			set { _ExpenseAmount = value; }
		}
		private ExpenseAmountIndexer _ExpenseAmount;
		
		/// <summary>
		/// Expense line property: AccountId.
		/// </summary>
		public class ExpenseAccountIdIndexer {
			private CheckRecord obj;
			internal ExpenseAccountIdIndexer(object obj) {
				this.obj = (CheckRecord)obj;
			}
			
			public string this[int index] {
				get {
					try {
						// Reads through the ExpenseTransaction cast like the other Expense Id
						// getters.
						return j2cs.JavaString.toText(((ExpenseTransaction)(obj)).getExpenseAccountId(index));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				} set {
					try {
						obj.setExpenseAccountId(index, j2cs.JavaString.of(value));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				}
			}
		}
		public ExpenseAccountIdIndexer ExpenseAccountId {
			get { return _ExpenseAccountId; }
			set { _ExpenseAccountId = value; }
		}
		private ExpenseAccountIdIndexer _ExpenseAccountId;
		
		/// <summary>
		/// Expense line property: AccountName.
		/// </summary>
		public class ExpenseAccountNameIndexer {
			private CheckRecord obj;
			internal ExpenseAccountNameIndexer(object obj) {
				this.obj = (CheckRecord)obj;
			}
			
			public string this[int index] {
				get {
					try {
						// A direct record call, like ExpenseClassName.
						return j2cs.JavaString.toText(obj.getExpenseAccountName(index));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				} set {
					try {
						obj.setExpenseAccountName(index, j2cs.JavaString.of(value));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				}
			}
		}
		public ExpenseAccountNameIndexer ExpenseAccountName {
			get { return _ExpenseAccountName; }
			set { _ExpenseAccountName = value; }
		}
		private ExpenseAccountNameIndexer _ExpenseAccountName;
		
		/// <summary>
		/// Expense line property: Number of expenses.
		/// </summary>
		[Category("Check")]
		[Description("Expense line property: Number of expenses.")]
		[DefaultValue(0)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ExpenseCount {
			get {
				// The getter has no try block, so a CoreException from expenseCount reaches the
				// caller as CoreException, not IBizQBCheckException.
				return obj.expenseCount();
			}
			set {
				try {
					// The count is stored by the record. The Expense indexers use their index as
					// given, so any limit set by this count is enforced by the record, not here.
					obj.setExpenseCount(value);
				}
				catch(CoreException e) {
					throw new IBizQBCheckException(e);
				}
			}
		}
		
		/// <summary>
		/// Whether this transaction is to be printed.
		/// </summary>
		[Category("Check")]
		[Description("Whether this transaction is to be printed.")]
		[DefaultValue(false)]
		[Browsable(true)]
		public bool IsToBePrinted {
			get {
				// Seeded to false by the constructor.
				return obj.getIsToBePrinted();
			}
			set {
				try {
					obj.setIsToBePrinted(value);
				}
				catch(CoreException e) {
					throw new IBizQBCheckException(e);
				}
			}
		}
		
		/// <summary>
		/// Memo to appear on internal reports only.
		/// </summary>
		[Category("Check")]
		[Description("Memo to appear on internal reports only.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string Memo {
			get {
				// Text passes through unchanged in both directions apart from the JavaString
				// conversion.
				return j2cs.JavaString.toText(obj.getMemo());
			}
			set {
				try {
					obj.setMemo(j2cs.JavaString.of(value));
				}
				catch(CoreException e) {
					throw new IBizQBCheckException(e);
				}
			}
		}
		
		/// <summary>
		/// Reference to payee of check.
		/// </summary>
		[Category("Check")]
		[Description("Reference to payee of check.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string PayeeId {
			get {
				// Payee id and name are kept as separate record fields; how they combine in a
				// request is decided by the record.
				return j2cs.JavaString.toText(obj.getPayeeId());
			}
			set {
				try {
					obj.setPayeeId(j2cs.JavaString.of(value));
				}
				catch(CoreException e) {
					throw new IBizQBCheckException(e);
				}
			}
		}
		
		/// <summary>
		/// Reference to payee of check.
		/// </summary>
		[Category("Check")]
		[Description("Reference to payee of check.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string PayeeName {
			get {
				// Seeded to an empty string in the constructor, like PayeeId.
				return j2cs.JavaString.toText(obj.getPayeeName());
			}
			set {
				try {
					obj.setPayeeName(j2cs.JavaString.of(value));
				}
				catch(CoreException e) {
					throw new IBizQBCheckException(e);
				}
			}
		}
		
		/// <summary>
		/// Request aggregate for an Add.
		/// </summary>
		[Category("Check")]
		[Description("Request aggregate for an Add.")]
		[DefaultValue("")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string QBAddRequestAggregate {
			get {
				// Rebuilt by obj.addRequest on every read, without a try block. A CoreException
				// while building the request therefore escapes unconverted, and the result
				// reflects the current property values at read time.
				return j2cs.JavaString.toText(obj.addRequest());
			}
		}
		
		/// <summary>
		/// The last XML response aggregate received from QuickBooks.
		/// </summary>
		[Category("Check")]
		[Description("The last XML response aggregate received from QuickBooks.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string QBResponseAggregate {
			get {
				// Writable: a value assigned here replaces the stored response that later reads of
				// this property return.
				return j2cs.JavaString.toText(obj.getResponse());
			}
			set {
				try {
					obj.setResponse(j2cs.JavaString.of(value));
				}
				catch(CoreException e) {
					throw new IBizQBCheckException(e);
				}
			}
		}
		
		/// <summary>
		/// An aggregate consisting of various QuickBooks connection properties.
		/// </summary>
		[Category("Check")]
		[Description("An aggregate consisting of various QuickBooks connection properties.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string QBConnectionString {
			get {
				// Stored as one text value; the record decides how to use it.
				return j2cs.JavaString.toText(obj.getConnectionString());
			}
			set {
				try {
					obj.setConnectionString(j2cs.JavaString.of(value));
				}
				catch(CoreException e) {
					throw new IBizQBCheckException(e);
				}
			}
		}
		
		/// <summary>
		/// The file currently open in QuickBooks.
		/// </summary>
		[Category("Check")]
		[Description("The file currently open in QuickBooks.")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string QBOpenCompanyFile {
			get {
				// Read-only; only the record updates it.
				return j2cs.JavaString.toText(obj.getOpenCompanyFile());
			}
		}
		
		/// <summary>
		/// The mode of connection to QuickBooks.
		/// </summary>
		[Category("Check")]
		[Description("The mode of connection to QuickBooks.")]
		[DefaultValue(0)]
		[Browsable(true)]
		public CheckQBConnectionModes QBConnectionMode {
			get {
				// The int is cast straight to the enum, so a value the record returns is kept even
				// if CheckQBConnectionModes has no name for it.
				return (CheckQBConnectionModes)obj.getConnectionMode();
			}
			set {
				// The enum's underlying int is written through IConnectionMode, the same call the
				// constructor uses to seed 0.
				try {
					((IConnectionMode)(obj)).setConnectionMode((int)(value));
				}
				catch(CoreException e) {
					throw new IBizQBCheckException(e);
				}
			}
		}
		
		/// <summary>
		/// The Id of the next message to be sent to QuickBooks.
		/// </summary>
		[Category("Check")]
		[Description("The Id of the next message to be sent to QuickBooks.")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string QBRequestId {
			get {
				// Not seeded by the constructor, so its first value comes from the record.
				return j2cs.JavaString.toText(obj.getRequestId());
			}
			set {
				try {
					obj.setRequestId(j2cs.JavaString.of(value));
				}
				catch(CoreException e) {
					throw new IBizQBCheckException(e);
				}
			}
		}
		
		/// <summary>
		/// The version of QBXML used in the outgoing message.
		/// </summary>
		[Category("Check")]
		[Description("The version of QBXML used in the outgoing message.")]
		[DefaultValue("1.1")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string QBXMLVersion {
			get {
				// The constructor never sets the version, so the value behind the "1.1" default
				// comes from the record.
				return j2cs.JavaString.toText(obj.getVersion());
			}
			set {
				try {
					obj.setVersion(j2cs.JavaString.of(value));
				}
				catch(CoreException e) {
					throw new IBizQBCheckException(e);
				}
			}
		}
		
		/// <summary>
		/// An alphanumerical identifier generated by the server.
		/// </summary>
		[Category("Check")]
		[Description("An alphanumerical identifier generated by the server.")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string RefId {
			get {
				// Read-only here; only the record changes this id.
				return j2cs.JavaString.toText(obj.getId());
			}
		}
		
		/// <summary>
		/// Reference number for the transaction.
		/// </summary>
		[Category("Check")]
		[Description("Reference number for the transaction.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string RefNumber {
			get {
				return j2cs.JavaString.toText(obj.getRefNumber());
			}
			set {
				try {
					// Seeded to an empty string by the constructor.
					obj.setRefNumber(j2cs.JavaString.of(value));
				}
				catch(CoreException e) {
					throw new IBizQBCheckException(e);
				}
			}
		}
		
		/// <summary>
		/// Line item property: BillableStatus.
		/// </summary>
		public class ItemBillableStatusIndexer {
			private CheckRecord obj;
			internal ItemBillableStatusIndexer(object obj) {
				this.obj = (CheckRecord)obj;
			}
			
			public string this[int index] {
				get {
					try {
						// Line item indexers follow the Expense pattern: the index is passed as is
						// and the record checks it.
						return j2cs.JavaString.toText(obj.getItemBillableStatus(index));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				} set {
					try {
						obj.setItemBillableStatus(index, j2cs.JavaString.of(value));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				}
			}
		}
		public ItemBillableStatusIndexer ItemBillableStatus {
			get { return _ItemBillableStatus; }
			set { _ItemBillableStatus = value; }
		}
		private ItemBillableStatusIndexer _ItemBillableStatus;
		
		/// <summary>
		/// Line item property: Quantity.
		/// </summary>
		public class ItemQuantityIndexer {
			private CheckRecord obj;
			internal ItemQuantityIndexer(object obj) {
				this.obj = (CheckRecord)obj;
			}
			
			public int this[int index] {
				get {
					try {
						// The quantity is an int and is read directly from the record.
						return obj.getItemQuantity(index);
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				} set {
					try {
						((ItemTransaction)(obj)).setItemQuantity(index, value);
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				}
			}
		}
		public ItemQuantityIndexer ItemQuantity {
			get { return _ItemQuantity; }
			set { _ItemQuantity = value; }
		}
		private ItemQuantityIndexer _ItemQuantity;
		
		/// <summary>
		/// Line item property: GroupId.
		/// </summary>
		public class ItemGroupIdIndexer {
			private CheckRecord obj;
			internal ItemGroupIdIndexer(object obj) {
				this.obj = (CheckRecord)obj;
			}
			
			public string this[int index] {
				get {
					try {
						// Group id and group name have separate indexers; the record decides which
						// one a request uses.
						return j2cs.JavaString.toText(obj.getItemGroupId(index));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				} set {
					try {
						obj.setItemGroupId(index, j2cs.JavaString.of(value));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				}
			}
		}
		public ItemGroupIdIndexer ItemGroupId {
			get { return _ItemGroupId; }
			set { _ItemGroupId = value; }
		}
		private ItemGroupIdIndexer _ItemGroupId;
		
		/// <summary>
		/// Line item property: GroupName.
		/// </summary>
		public class ItemGroupNameIndexer {
			private CheckRecord obj;
			internal ItemGroupNameIndexer(object obj) {
				this.obj = (CheckRecord)obj;
			}
			
			public string this[int index] {
				get {
					try {
						// Reads through the ItemTransaction cast; the setter writes through the
						// record directly.
						return j2cs.JavaString.toText(((ItemTransaction)(obj)).getItemGroupName(index));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				} set {
					try {
						obj.setItemGroupName(index, j2cs.JavaString.of(value));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				}
			}
		}
		public ItemGroupNameIndexer ItemGroupName {
			get { return _ItemGroupName; }
			set { _ItemGroupName = value; }
		}
		private ItemGroupNameIndexer _ItemGroupName;
		
		/// <summary>
		/// Line item property: Description.
		/// </summary>
		public class ItemDescriptionIndexer {
			private CheckRecord obj;
			internal ItemDescriptionIndexer(object obj) {
				this.obj = (CheckRecord)obj;
			}
			
			public string this[int index] {
				get {
					try {
						// A plain text round trip through the record.
						return j2cs.JavaString.toText(obj.getItemDescription(index));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				} set {
					try {
						obj.setItemDescription(index, j2cs.JavaString.of(value));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				}
			}
		}
		public ItemDescriptionIndexer ItemDescription {
			get { return _ItemDescription; }
			set { _ItemDescription = value; }
		}
		private ItemDescriptionIndexer _ItemDescription;
		
		/// <summary>
		/// Line item property: CustomerId.
		/// </summary>
		public class ItemCustomerIdIndexer {
			private CheckRecord obj;
			internal ItemCustomerIdIndexer(object obj) {
				this.obj = (CheckRecord)obj;
			}
			
			public string this[int index] {
				get {
					try {
						// Item customer fields are separate from the Expense customer fields
						// above.
						return j2cs.JavaString.toText(obj.getItemCustomerId(index));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				} set {
					try {
						obj.setItemCustomerId(index, j2cs.JavaString.of(value));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				}
			}
		}
		public ItemCustomerIdIndexer ItemCustomerId {
			get { return _ItemCustomerId; }
			set { _ItemCustomerId = value; }
		}
		private ItemCustomerIdIndexer _ItemCustomerId;
		
		/// <summary>
		/// Line item property: CustomerName.
		/// </summary>
		public class ItemCustomerNameIndexer {
			private CheckRecord obj;
			internal ItemCustomerNameIndexer(object obj) {
				this.obj = (CheckRecord)obj;
			}
			
			public string this[int index] {
				get {
					try {
						// Writes go to the item line at the given index, not to an expense line.
						return j2cs.JavaString.toText(obj.getItemCustomerName(index));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				} set {
					try {
						obj.setItemCustomerName(index, j2cs.JavaString.of(value));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				}
			}
		}
		public ItemCustomerNameIndexer ItemCustomerName {
			get { return _ItemCustomerName; }
			set { _ItemCustomerName = value; }
		}
		private ItemCustomerNameIndexer _ItemCustomerName;
		
		/// <summary>
		/// Line item property: Cost.
		/// </summary>
		public class ItemCostIndexer {
			private CheckRecord obj;
			internal ItemCostIndexer(object obj) {
				this.obj = (CheckRecord)obj;
			}
			
			public int this[int index] {
				get {
					try {
						// Cost is an int, read directly without conversion.
						return obj.getItemCost(index);
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				} set {
					try {
						((ItemTransaction)(obj)).setItemCost(index, value);
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				}
			}
		}
		public ItemCostIndexer ItemCost {
			get { return _ItemCost; }
			set { _ItemCost = value; }
		}
		private ItemCostIndexer _ItemCost;
		
		/// <summary>
		/// Line item property: ClassId.
		/// </summary>
		public class ItemClassIdIndexer {
			private CheckRecord obj;
			internal ItemClassIdIndexer(object obj) {
				this.obj = (CheckRecord)obj;
			}
			
			public string this[int index] {
				get {
					try {
						// Class id and class name use separate storage in the record, each indexed
						// by the same line index.
						return j2cs.JavaString.toText(obj.getItemClassId(index));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				} set {
					try {
						obj.setItemClassId(index, j2cs.JavaString.of(value));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				}
			}
		}
		public ItemClassIdIndexer ItemClassId {
			get { return _ItemClassId; }
			set { _ItemClassId = value; }
		}
		private ItemClassIdIndexer _ItemClassId;
		
		/// <summary>
		/// Line item property: ClassName.
		/// </summary>
		public class ItemClassNameIndexer {
			private CheckRecord obj;
			internal ItemClassNameIndexer(object obj) {
				this.obj = (CheckRecord)obj;
			}
			
			public string this[int index] {
				get {
					try {
						// A direct record call in both directions.
						return j2cs.JavaString.toText(obj.getItemClassName(index));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				} set {
					try {
						obj.setItemClassName(index, j2cs.JavaString.of(value));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				}
			}
		}
		public ItemClassNameIndexer ItemClassName {
			get { return _ItemClassName; }
			set { _ItemClassName = value; }
		}
		private ItemClassNameIndexer _ItemClassName;
		
		/// <summary>
		/// Line item property: Amount.
		/// </summary>
		public class ItemAmountIndexer {
			private CheckRecord obj;
			internal ItemAmountIndexer(object obj) {
				this.obj = (CheckRecord)obj;
			}
			
			public int this[int index] {
				get {
					try {
						// Item amounts are ints, read without scaling.
						return obj.getItemAmount(index);
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				} set {
					try {
						((ItemTransaction)(obj)).setItemAmount(index, value);
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				}
			}
		}
		public ItemAmountIndexer ItemAmount {
			get { return _ItemAmount; }
			set { _ItemAmount = value; }
		}
		private ItemAmountIndexer _ItemAmount;
		
		/// <summary>
		/// Line item property: ItemId.
		/// </summary>
		public class ItemIdIndexer {
			private CheckRecord obj;
			internal ItemIdIndexer(object obj) {
				this.obj = (CheckRecord)obj;
			}
			
			public string this[int index] {
				get {
					try {
						// Item id and item name are independent text values at the same index.
						return j2cs.JavaString.toText(obj.getItemId(index));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				} set {
					try {
						obj.setItemId(index, j2cs.JavaString.of(value));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				}
			}
		}
		public ItemIdIndexer ItemId {
			get { return _ItemId; }
			set { _ItemId = value; }
		}
		private ItemIdIndexer _ItemId;
		
		/// <summary>
		/// Line item property: ItemName.
		/// </summary>
		public class ItemNameIndexer {
			private CheckRecord obj;
			internal ItemNameIndexer(object obj) {
				this.obj = (CheckRecord)obj;
			}
			
			public string this[int index] {
				get {
					try {
						// A direct record call, like ItemId.
						return j2cs.JavaString.toText(obj.getItemName(index));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				} set {
					try {
						obj.setItemName(index, j2cs.JavaString.of(value));
					}
					catch(CoreException e) {
						throw new IBizQBCheckException(e);
					}
				}
			}
		}
		public ItemNameIndexer ItemName {
			get { return _ItemName; }
			set { _ItemName = value; }
		}
		private ItemNameIndexer _ItemName;
		
		/// <summary>
		/// Number of line items.
		/// </summary>
		[Category("Check")]
		[Description("Number of line items.")]
		[DefaultValue(0)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ItemCount {
			get {
				// The getter has no try block, so a CoreException from itemCount is not converted.
				return obj.itemCount();
			}
			set {
				try {
					// Stored by the record; the Item indexers do not check their index against it
					// themselves.
					obj.setItemCount(value);
				}
				catch(CoreException e) {
					throw new IBizQBCheckException(e);
				}
			}
		}
		
		/// <summary>
		/// Date of transaction.
		/// </summary>
		[Category("Check")]
		[Description("Date of transaction.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string TransactionDate {
			get {
				// The date text is passed through without parsing, so any format check is left to
				// the record.
				return j2cs.JavaString.toText(obj.getTxnDate());
			}
			set {
				try {
					obj.setTxnDate(j2cs.JavaString.of(value));
				}
				catch(CoreException e) {
					throw new IBizQBCheckException(e);
				}
			}
		}
		
		public string Config(string configurationString) {
			try {
				// The configuration text goes to the record as is, and the record's reply comes
				// back converted to a .NET string.
				return j2cs.JavaString.toText(obj.config(j2cs.JavaString.of(configurationString)));
			}
			catch(CoreException e) {
				throw new IBizQBCheckException(e);
			}
		}
		
		/// <summary>
		/// This and the following operations share one pattern. Each delegates to the shared
		/// instance and converts only CoreException into IBizQBCheckException; other exception types pass
		/// through unchanged.
		/// </summary>
		public void Add() {
			try {
				// The request is built from whatever the properties and indexers currently hold in
				// the shared record.
				obj.add();
			}
			catch(CoreException e) {
				throw new IBizQBCheckException(e);
			}
		}
		
		public void Delete() {
			try {
				// Uses the record's current state to choose what to delete; no id is passed here.
				obj.delete();
			}
			catch(CoreException e) {
				throw new IBizQBCheckException(e);
			}
		}
		
		public void Get(string id) {
			try {
				// The id string is converted with JavaString.of, like the property setters.
				obj.get(j2cs.JavaString.of(id));
			}
			catch(CoreException e) {
				throw new IBizQBCheckException(e);
			}
		}
		
		public void Reset() {
			try {
				// Only obj.reset runs here; the header defaults seeded by the constructor are not
				// applied again by this method.
				obj.reset();
			}
			catch(CoreException e) {
				throw new IBizQBCheckException(e);
			}
		}
		
		public void OpenQBConnection() {
			try {
				// If an event handler throws during this call and the record lets the wrapped
				// CoreException through, it is converted to IBizQBCheckException here like any
				// other CoreException.
				obj.openConnection();
			}
			catch(CoreException e) {
				throw new IBizQBCheckException(e);
			}
		}
		
		public void CloseQBConnection() {
			try {
				// Like the other operations, it converts only CoreException.
				obj.closeConnection();
			}
			catch(CoreException e) {
				throw new IBizQBCheckException(e);
			}
		}
		
		public void AXMImport(string XMLData) {
			try {
				// The XML text is handed to the record's importXml after conversion; its parsing
				// and validation happen inside the record.
				obj.importXml(j2cs.JavaString.of(XMLData));
			}
			catch(CoreException e) {
				throw new IBizQBCheckException(e);
			}
		}
		
		public string AXMExport() {
			try {
				// Returns the record's exportXml output as a .NET string.
				return j2cs.JavaString.toText(obj.exportXml());
			}
			catch(CoreException e) {
				throw new IBizQBCheckException(e);
			}
		}
		
		public void WebExport() {
			try {
				// Returns nothing; any output is handled inside the record.
				obj.webExport();
			}
			catch(CoreException e) {
				throw new IBizQBCheckException(e);
			}
		}
		
		public string CheckRequestStatus(string requestId) {
			try {
				// The request id goes in as text, and the record's status reply comes back as
				// text.
				return j2cs.JavaString.toText(obj.requestStatus(j2cs.JavaString.of(requestId)));
			}
			catch(CoreException e) {
				throw new IBizQBCheckException(e);
			}
		}
		
		public string GetCustomField(string fieldName) {
			try {
				// The field name is converted and looked up by the record; the returned value is
				// converted back.
				return j2cs.JavaString.toText(obj.getCustomField(j2cs.JavaString.of(fieldName)));
			}
			catch(CoreException e) {
				throw new IBizQBCheckException(e);
			}
		}
		
		public void SetCustomField(string fieldName, string fieldValue) {
			try {
				// Both the name and the value are converted with JavaString.of before being passed
				// to the record.
				obj.setCustomField(j2cs.JavaString.of(fieldName), j2cs.JavaString.of(fieldValue));
			}
			catch(CoreException e) {
				throw new IBizQBCheckException(e);
			}
		}
		
		public void Cancel() {
			try {
				// Converts a CoreException from the record like the other operations.
				obj.cancel();
			}
			catch(CoreException e) {
				throw new IBizQBCheckException(e);
			}
		}
		
	}
}
