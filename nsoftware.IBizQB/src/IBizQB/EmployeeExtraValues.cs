using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.IBizQB{
	/// <summary>
	/// Licence provider for Employee (product code 37), following CompanyExtraValues: a saved or
	/// installed key is checked by ibq40dg, which refuses it.
	/// </summary>
	internal class EmployeeExtraValues : LicenseProvider{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions){
			int ret_code = 0;
			ibq40c0 license = null;
			// A null context gives null, not a licence object.
			if (context == null)
				return license;
			if (context.UsageMode == LicenseUsageMode.Runtime){
				string license_key = context.GetSavedLicenseKey(type, null);
				// The saved key comes first. ibq40dg is consulted only when nothing was saved and
				// GetEntryAssembly is null, as under an unmanaged host.
				if (license_key == null && Assembly.GetEntryAssembly() == null){
					license_key = ibq40dg.a(37, type, ref ret_code);
				}
				if (license_key != null)
					license = new ibq40c0(ibq40c7.b(JavaString.of(license_key + "\0")));
				// Runs whether or not a key was found, with license possibly null.
				ibq40dg.a(37, type, license);
				if (license != null) return license;
			}
			// Design time and key-less runtime both end here. Exceptions from the lookup are
			// swallowed, a found key is saved, and the result is an ibq40c0 built from null.
			string s = null;
			try { s = ibq40dg.a(37, type, ref ret_code); } catch (Exception) {}
			if (s != null){
				context.SetSavedLicenseKey(type, s);
			}
			return new ibq40c0(null);
		}
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	public class AboutEmployeeTypeEditor : System.Drawing.Design.UITypeEditor{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value){
			int ret_code = 0; string components = null;
			try { components = ibq40dg.a(37, null, ref ret_code, ref components, false); } catch(Exception) {}
			// On a nonzero ret_code, the dialog text comes from ibq40dg.a(ret_code) instead.
			if (ret_code != 0) components = ibq40dg.a(ret_code);
			new ibq40a0(components).ShowDialog();
			return "";
		}
		/// <summary>
		/// Asks for a modal editor only when both a context and an instance exist.
		/// </summary>
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context){
			if (context != null && context.Instance != null)
				return System.Drawing.Design.UITypeEditorEditStyle.Modal;
			return base.GetEditStyle(context);
		}
	}

	/// <summary>
	///  The exception that is thrown when a method call fails.
	/// </summary>
	[Serializable]
	public class IBizQBEmployeeException : IBizQBException {
		public IBizQBEmployeeException() : base() {
		}
		public IBizQBEmployeeException(string msg) : base(msg) {
		}
		public IBizQBEmployeeException(string msg, Exception e) : base(msg, e) {
		}
		protected IBizQBEmployeeException(SerializationInfo info, StreamingContext context) : base(info, context) {
		}
		internal IBizQBEmployeeException(CoreException e) : base(e) { }
	}

	public class EmployeeErrorEventArgs : EventArgs  {
		/// <summary>
		/// Set inside the assembly; callers only read these values.
		/// </summary>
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

	public class EmployeeStatusEventArgs : EventArgs  {
		internal string _Message;
		/// <summary>The QuickBooks connection status message.</summary>
		public string Message {
			get{return _Message;}
		}
	}

	public class EmployeeWarningEventArgs : EventArgs  {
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
}
