/*
 * Supplies a drop-down property editor that lists the Chart components found in the same design
 * container as the edited component. EditValue builds a DropDownChartList, which fills its ListBox
 * from the component's site container and preselects the current value. The editor service then
 * shows the list, and picking an item closes the drop-down through HandleSelectionChanged. The
 * chosen item is returned as the new property value, or the original value when nothing is
 * selected.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace DravoTec.WinForms.Internal
{
	#region Class 'DropDownChartList'
	internal sealed class DropDownChartList : Control
	{
		#region Fields (4) 

		/// <summary>
		/// Value passed in at population time; GetSelectedValue returns it when no list item is
		/// selected.
		/// </summary>
		object originalValue;
		ListBox listBox;
		IWindowsFormsEditorService editorService;
		IComponent component;

		#endregion Fields 

		#region Constructors (1) 

		public DropDownChartList(IComponent component)
		{
			listBox = new ListBox();
			listBox.Parent = this;
			this.component = component;
			InitializeListBox();
		}

		#endregion Constructors 

		#region Methods (4) 

		// Internal Methods (3) 

		internal void HandleSelectionChanged(object sender, EventArgs e)
		{
			if (editorService != null)
			{
				editorService.CloseDropDown();
			}
		}

		/// <summary>
		/// Returns false after showing a warning when the container holds no Chart. A component
		/// whose type has Chart's full name but is not that Chart type is not listed; it only sets
		/// the flag that picks the warning text.
		/// </summary>
		internal bool PopulateChartItems(ITypeDescriptorContext context, IWindowsFormsEditorService service, object value)
		{
			ListBox.ObjectCollection items = listBox.Items;
			ComponentCollection components = component.Site.Container.Components;
			string chartTypeName = typeof(DravoTec.WinForms.Chart).FullName;
			bool foreignChartFound = false;

			foreach (object candidate in components)
			{
				if (candidate is DravoTec.WinForms.Chart)
				{
					items.Add(candidate);
				}
				else if (candidate.GetType().FullName == chartTypeName)
				{
					foreignChartFound = true;
				}
			}

			int selectedIndex = -1;
			originalValue = value;
			int index = 0;

			// Matching is by reference, so a value such as the placeholder string matches nothing
			// and leaves the index at -1.
			foreach (object item in items)
			{
				if (item == originalValue)
				{
					selectedIndex = index;
				}
				index++;
			}

			listBox.SelectedIndex = selectedIndex;

			if (listBox.Items.Count == 0)
			{
				LinkedExtensionDesigner.ShowChartWarning(foreignChartFound);
				return false;
			}

			editorService = service;
			// Subscribed only after the initial SelectedIndex is set, so preselecting the current
			// chart does not close the drop-down.
			listBox.SelectedIndexChanged += new EventHandler(this.HandleSelectionChanged);
			return true;
		}

		internal object GetSelectedValue(ITypeDescriptorContext context, object value)
		{
			if (listBox.SelectedIndex == -1)
			{
				return originalValue;
			}

			return listBox.SelectedItem;
		}

		// Private Methods (1) 

		private void InitializeListBox()
		{
			listBox.Visible = true;
			listBox.Dock = DockStyle.Fill;
			listBox.IntegralHeight = false;
			listBox.BorderStyle = BorderStyle.None;
			listBox.Sorted = false;
		}

		#endregion Methods 
	}
	#endregion
	/// <summary>
	/// Defines an editor (used e.g. by the LinkedExtensionDesigner.Chart property)
	/// that allows the user to select a chart, available in the current design, 
	/// from a drop down menu.
	/// </summary>
	public sealed class DropDownEditor : UITypeEditor
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService service = null;
			DropDownChartList control;

			if (context == null || context.Instance == null || provider == null)
			{
				return value;
			}

			service = (IWindowsFormsEditorService) provider.GetService(typeof(IWindowsFormsEditorService));
			if (service == null)
			{
				return value;
			}

			control = new DropDownChartList((IComponent) context.Instance);
			if (!control.PopulateChartItems(context, service, value))
			{
				return value;
			}

			control.Height = 80;
			control.Visible = true;
			// DropDownControl blocks until the drop-down closes, so the selection is read only
			// after the user picks an item or dismisses the list.
			service.DropDownControl(control);
			value = control.GetSelectedValue(context, value);
			control.Dispose();

			return value;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// Without a context instance there is no component whose container could be searched,
			// so the base style is used.
			if (context != null && context.Instance != null)
			{
				return UITypeEditorEditStyle.DropDown;
			}

			return base.GetEditStyle(context);
		}
	}
}
