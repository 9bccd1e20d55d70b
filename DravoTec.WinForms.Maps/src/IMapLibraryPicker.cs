using System;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace DravoTec.WinForms.Maps
{
	/// <summary>
	/// A drop-down that lists the map library: Fill fills it and selects the current value,
	/// GetPickedValue returns the value picked.
	/// </summary>
	internal interface IMapLibraryPicker
	{
		bool Fill(ITypeDescriptorContext context, IWindowsFormsEditorService service, object value);
		object GetPickedValue(ITypeDescriptorContext context, IServiceProvider provider, object value);
	}
}
