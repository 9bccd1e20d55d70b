using System;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace DravoTec.WinForms.Maps
{
	/// <summary>
	/// A drop-down that lists the map library: the first a() fills it and selects the current
	/// value, the second returns the value picked.
	/// </summary>
	internal interface IMapLibraryPicker
	{
		bool a(ITypeDescriptorContext context, IWindowsFormsEditorService service, object value);
		object a(ITypeDescriptorContext context, IServiceProvider provider, object value);
	}
}
