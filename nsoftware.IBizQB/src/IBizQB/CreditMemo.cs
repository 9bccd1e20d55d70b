/*
 * Declares the license provider, about-dialog editor, exception type and error, status and warning
 * event argument types used for credit memo work. They follow the same layout as their Company.cs
 * counterparts, with 32 in place of 91 in each ibq40dg.a call.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.IBizQB{
	/// <summary>
	/// Works exactly like CompanyExtraValues: at runtime a saved or fetched key yields an ibq40c0;
	/// otherwise a key is fetched, saved when non-null, and an ibq40c0 built from null is returned.
	/// </summary>
	internal class CheckExtraValues : LicenseProvider{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions){
			int ret_code = 0;
			ibq40c0 license = null;

			if (context == null)
				return license;
			
			if (context.UsageMode == LicenseUsageMode.Runtime){
			  string license_key = context.GetSavedLicenseKey(type, null);
			  if (license_key == null && Assembly.GetEntryAssembly() == null){
			    license_key = ibq40dg.a(32, type, ref ret_code);
			  }
			  if (license_key != null)
			    license = new ibq40c0(ibq40c7.b(JavaString.of(license_key + "\0")));
			  // Called even when license is null, as in the Company provider.
			  ibq40dg.a(32, type, license);
			  if (license != null) return license;
			}
			if (license == null){
			  string s = null;
			  // A thrown exception leaves s null, so no key is saved.
			  try { s = ibq40dg.a(32, type, ref ret_code); } catch (Exception e) {}
			  if (s != null){
			    context.SetSavedLicenseKey(type, s);
			  }
			}
			// Never null on this path, so LicenseManager.Validate receives a license object.
			return new ibq40c0(null);
		}
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	public class AboutCheckTypeEditor : System.Drawing.Design.UITypeEditor{
			public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, 
            	System.IServiceProvider provider, object value)
			{
			  int ret_code = 0; string components = null;
				
			  // Failures are ignored; a nonzero ret_code replaces components with text from
			  // ibq40dg.a(ret_code) before the dialog opens.
			  try { components = ibq40dg.a(32, null, ref ret_code, ref components, false); } catch(Exception e) { ;}
			  if (ret_code != 0) components = ibq40dg.a(ret_code);
			  new ibq40a0(components).ShowDialog();
			  return "";
			}

			public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
				// Modal editing, with the ellipsis button, is offered only when an instance is
				// being edited.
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
	public class IBizQBCreditmemoException : IBizQBException {

		/// <summary>
		///  Simple exception constructor.
		/// </summary>
		public IBizQBCreditmemoException() : base() {
		}

		/// <summary>
		///  Simple exception constructor.
		/// </summary>
		public IBizQBCreditmemoException(string msg) : base(msg) {
		}

		/// <summary>
		///  Simple exception constructor.
		/// </summary>
		public IBizQBCreditmemoException(string msg, Exception e) : base(msg, e) {
		}

		/// <summary>
		///  Simple exception constructor.
		/// </summary>
		protected IBizQBCreditmemoException(SerializationInfo info, StreamingContext context) : base(info, context) {
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
		}

		// internal constructor
		internal IBizQBCreditmemoException(CoreException e) : base(e) { }
	}

	#region EventArg Classes

	/// <summary>
	/// The fields are internal, so code in this assembly fills them before the event is raised;
	/// handlers only read them.
	/// </summary>
	public class CreditmemoErrorEventArgs : EventArgs  {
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
		/// <summary>Creates a new CreditmemoErrorEventArgs.</summary>
		public CreditmemoErrorEventArgs() {}
	}

	public class CreditmemoStatusEventArgs : EventArgs  {
		internal string _Message;
		/// <summary>The QuickBooks connection status message.</summary>
		public string Message {
			get{return _Message;}
		}
		/// <summary>Creates a new CreditmemoStatusEventArgs.</summary>
		public CreditmemoStatusEventArgs() {}
	}

	public class CreditmemoWarningEventArgs : EventArgs  {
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
		/// <summary>Creates a new CreditmemoWarningEventArgs.</summary>
		public CreditmemoWarningEventArgs() {}
	}

	#endregion

}
