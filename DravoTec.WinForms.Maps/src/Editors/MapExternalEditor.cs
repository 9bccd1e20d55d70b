/*
 * A UITypeEditor that shows a drop-down picker in the property grid for a property named
 * MapSource. EditValue needs a context with an instance, a provider and an
 * IWindowsFormsEditorService; without them the value comes back untouched. It builds the picker,
 * fills it and shows it with DropDownControl, which blocks until the drop-down closes, then asks
 * the picker for the result. GetProjectPath separately finds the folder of the project holding the
 * active designer document, through late-bound calls into the Visual Studio automation model.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace DravoTec.WinForms.Maps.Editors
{
	public sealed class MapExternalEditor : UITypeEditor
	{
		private IWindowsFormsEditorService editorService;

		private IMapLibraryPicker GetPicker(object control)
		{
			return control as IMapLibraryPicker;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context == null || context.Instance == null || provider == null)
			{
				return value;
			}
			editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (editorService == null)
			{
				return value;
			}
			PropertyDescriptor propertyDescriptor = context.PropertyDescriptor;
			Control control = null;
			string name = propertyDescriptor.Name;
			if (name == "MapSource")
			{
				control = new MapLibraryListEditor();
			}
			// Any other property name leaves control null and falls back to the base editor.
			if (control == null)
			{
				return base.EditValue(context, provider, value);
			}
			IMapLibraryPicker picker = GetPicker(control);
			if (picker == null)
			{
				return base.EditValue(context, provider, value);
			}
			picker.Fill(context, editorService, value);
			control.Height = 200;
			control.Width = 200;
			control.Visible = true;
			editorService.DropDownControl(control);
			return picker.GetPickedValue(context, provider, value);
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if (context != null && context.Instance != null)
			{
				return UITypeEditorEditStyle.DropDown;
			}
			return base.GetEditStyle(context);
		}

		public static string GetProjectPath(ISite site)
		{
			string projectFile = string.Empty;
			Assembly assembly;
			try
			{
				// Only IOException is caught, which covers FileNotFoundException, so a missing
				// assembly yields an empty string.
				assembly = Assembly.Load("EnvDTE");
			}
			catch (System.IO.IOException)
			{
				return string.Empty;
			}
			if (assembly != null)
			{
				Type type = assembly.GetType("EnvDTE.DTE");
				if (type != null)
				{
					object service = site.GetService(type);
					if (service != null)
					{
						object value = type.InvokeMember("ActiveDocument", BindingFlags.GetProperty, null, service, null);
						if (value != null)
						{
							value = value.GetType().InvokeMember("ProjectItem", BindingFlags.GetProperty, null, value, null);
							if (value != null)
							{
								value = value.GetType().InvokeMember("ContainingProject", BindingFlags.GetProperty, null, value, null);
								if (value != null)
								{
									projectFile = (string)value.GetType().InvokeMember("FullName", BindingFlags.GetProperty, null, value, null);
									if (projectFile.Length > 0)
									{
										// Cuts the file name off the project path; for example
										// "C:\src\App\App.csproj" gives "C:\src\App". A path with
										// no backslash yields an empty string.
										int lastSlash = projectFile.LastIndexOf('\\');
										if (lastSlash >= 0)
										{
											return projectFile.Substring(0, lastSlash);
										}
									}
								}
							}
						}
					}
				}
			}
			return string.Empty;
		}
	}
}
