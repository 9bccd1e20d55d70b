using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.IBizQB{
	/// <summary>
	/// Licence provider for Invoice (code 38), the same flow as the Company and Check providers.
	/// </summary>
	internal class InvoiceExtraValues : LicenseProvider{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions){
			int ret_code = 0;
			ibq40c0 license = null;

			// Returns null when there is no context.
			if (context == null)
				return license;

			if (context.UsageMode == LicenseUsageMode.Runtime){
			  string license_key = context.GetSavedLicenseKey(type, null);
			  // Without a saved key, ibq40dg is asked only when there is no entry assembly, as
			  // when loaded by unmanaged code.
			  if (license_key == null && Assembly.GetEntryAssembly() == null){
			    license_key = ibq40dg.a(38, type, ref ret_code);
			  }
			  if (license_key != null)
			    license = new ibq40c0(ibq40c7.b(JavaString.of(license_key + "\0")));
			  // Called with license even when it is null.
			  ibq40dg.a(38, type, license);
			  if (license != null) return license;
			}
			// license is always null here, because a non-null one returned above.
			if (license == null){
			  string s = null;
			  try { s = ibq40dg.a(38, type, ref ret_code); } catch (Exception e) {}
			  if (s != null){
			    // Only a key that was found is saved to the context. An exception from the lookup
			    // is swallowed and leaves s null.
			    context.SetSavedLicenseKey(type, s);
			  }
			}
			// The same empty ibq40c0 is returned whether or not a key was saved.
			return new ibq40c0(null);
		}
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	public class AboutInvoiceTypeEditor : System.Drawing.Design.UITypeEditor{
			public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, 
            	System.IServiceProvider provider, object value)
			{
			  int ret_code = 0; string components = null;
				
			  try { components = ibq40dg.a(38, null, ref ret_code, ref components, false); } catch(Exception e) { ;}
			  // A nonzero ret_code swaps in the text from ibq40dg.a(ret_code) for the dialog.
			  if (ret_code != 0) components = ibq40dg.a(ret_code);
			  new ibq40a0(components).ShowDialog();
			  return "";
			}

			public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
				// Modal only with a context that has an instance; otherwise the base class
				// decides.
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
	public class IBizQBInvoiceException : IBizQBException {
		public IBizQBInvoiceException() : base() {
		}
		public IBizQBInvoiceException(string msg) : base(msg) {
		}
		public IBizQBInvoiceException(string msg, Exception e) : base(msg, e) {
		}
		protected IBizQBInvoiceException(SerializationInfo info, StreamingContext context) : base(info, context) {
		}
		// internal constructor
		internal IBizQBInvoiceException(CoreException e) : base(e) { }
	}

	#region EventArg Classes

	public class InvoiceErrorEventArgs : EventArgs  {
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
	}

	public class InvoiceStatusEventArgs : EventArgs  {
		internal string _Message;
		/// <summary>The QuickBooks connection status message.</summary>
		public string Message {
			get{return _Message;}
		}
	}

	public class InvoiceWarningEventArgs : EventArgs  {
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
	}

	#endregion
}
