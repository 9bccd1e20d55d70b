/*
 * Design-time editor for the About property: the property grid shows a button that opens a
 * customer form as a modal dialog, disposes the form afterward and returns null.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

  public class AboutCustomerTypeEditor : UITypeEditor {
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
        using (IBizQB_Customer.IBizQB_CustomerForm form = new IBizQB_Customer.IBizQB_CustomerForm())
          form.ShowDialog();
        return null;
    }

    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
      return UITypeEditorEditStyle.Modal;
    }
  }
