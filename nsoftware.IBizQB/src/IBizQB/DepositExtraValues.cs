using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.IBizQB {
 /// <summary>
 /// Licence provider for Deposit (product code 90), following CompanyExtraValues: a saved or
 /// installed key is checked by ibq40dg, which refuses it.
 /// </summary>
 internal class DepositExtraValues : LicenseProvider{
  public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions){
   int ret_code = 0;
   ibq40c0 license = null;
   // With no context, null is returned rather than a licence.
   if (context == null)
    return license;
   if (context.UsageMode == LicenseUsageMode.Runtime){
    string license_key = context.GetSavedLicenseKey(type, null);
    // ibq40dg is asked for a key only when none was saved and there is no entry assembly, as when
    // the runtime is hosted by unmanaged code.
    if (license_key == null && Assembly.GetEntryAssembly() == null){
     license_key = ibq40dg.a(90, type, ref ret_code);
    }
    if (license_key != null)
     license = new ibq40c0(ibq40c7.b(JavaString.of(license_key + "\0")));
    // Called even when license is null.
    ibq40dg.a(90, type, license);
    if (license != null) return license;
   }
   // Reached at design time, or at runtime without a key. A key found here is saved to the
   // context, but an empty ibq40c0 is returned either way.
   string s = null;
   try { s = ibq40dg.a(90, type, ref ret_code); } catch (Exception) {}
   if (s != null){
    context.SetSavedLicenseKey(type, s);
   }
   return new ibq40c0(null);
  }
 }

 [System.Runtime.InteropServices.ComVisible(false)]
 public class AboutDepositTypeEditor : System.Drawing.Design.UITypeEditor{
  public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value){
   int ret_code = 0; string components = null;
   try { components = ibq40dg.a(90, null, ref ret_code, ref components, false); } catch(Exception) {}
   // A nonzero ret_code replaces the text the dialog shows.
   if (ret_code != 0) components = ibq40dg.a(ret_code);
   new ibq40a0(components).ShowDialog();
   // The returned empty string is what the property grid receives as the edited value.
   return "";
  }
  public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context){
   // Modal only when there is an instance to edit; otherwise the base style applies.
   if (context != null && context.Instance != null)
    return System.Drawing.Design.UITypeEditorEditStyle.Modal;
   return base.GetEditStyle(context);
  }
 }

 /// <summary>
 ///  The exception that is thrown when a method call fails.
 /// </summary>
 [Serializable]
 public class IBizQBDepositException : IBizQBException {
  public IBizQBDepositException() : base() {
  }
  public IBizQBDepositException(string msg) : base(msg) {
  }
  public IBizQBDepositException(string msg, Exception e) : base(msg, e) {
  }
  protected IBizQBDepositException(SerializationInfo info, StreamingContext context) : base(info, context) {
  }
  internal IBizQBDepositException(CoreException e) : base(e) { }
 }
}
