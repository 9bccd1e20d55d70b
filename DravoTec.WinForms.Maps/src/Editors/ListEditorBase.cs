/*
 * Drop-down list controls for a property-grid editor. ListEditorBase hosts a borderless ListBox
 * that fills the control. Once BeginEdit has stored the editor service, it closes the drop-down
 * whenever the selection changes. MapLibraryListEditor fills the list with the relative paths of
 * the .svg files in the library directory and, recursively, its subdirectories. It preselects the
 * entry equal to the current value and afterwards reports a new path only if the selection moved.
 */
using DravoTec.WinForms.Internal;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace DravoTec.WinForms.Maps.Editors
{
	internal class ListEditorBase : Control
	{
		protected ListBox listBox;

		protected IWindowsFormsEditorService editorService;

		protected int selectedIndex = 0;

		protected string displayText = string.Empty;

		public ListEditorBase(bool sorted)
		{
			listBox = new ListBox();
			listBox.Parent = this;
			ConfigureListBox(listBox, false);
		}

		internal void ConfigureListBox(ListBox list, bool sorted)
		{
			list.Visible = true;
			list.Dock = DockStyle.Fill;
			list.IntegralHeight = false;
			list.BorderStyle = BorderStyle.None;
			list.Sorted = sorted;
		}

		internal void OnSelectionChanged(object sender, EventArgs e)
		{
			if (editorService != null)
			{
				editorService.CloseDropDown();
			}
		}

		protected bool BeginEdit(object context, object service, object value)
		{
			editorService = (service as IWindowsFormsEditorService);
			listBox.SelectedIndexChanged += OnSelectionChanged;
			return true;
		}
	}
	internal sealed class MapLibraryListEditor : ListEditorBase, IMapLibraryPicker
	{
		private static string libraryDirectory = ProductInfo.GetSubdirectory("Extensions\\Maps\\Library");

		public MapLibraryListEditor()
			: base(true)
		{
		}

		bool IMapLibraryPicker.Fill(ITypeDescriptorContext context, IWindowsFormsEditorService service, object value)
		{
			ListBox.ObjectCollection objectCollection = listBox.Items;
			// prefixLength is the library path length plus one for the separator, so each file is
			// stored relative to the library folder.
			AddSvgFiles(libraryDirectory.Length + 1, libraryDirectory, objectCollection);
			selectedIndex = 0;
			int count = objectCollection.Count;
			for (int i = 0; i < count; i++)
			{
				if ((string)objectCollection[i] == (string)value)
				{
					selectedIndex = i;
					break;
				}
			}
			// The preselection is made before BeginEdit subscribes the handler, so setting it does
			// not close the drop-down.
			listBox.SelectedIndex = selectedIndex;
			return BeginEdit(context, service, value);
		}

		private void AddSvgFiles(int prefixLength, string directory, ListBox.ObjectCollection items)
		{
			string[] directories = Directory.GetDirectories(directory);
			string[] files = Directory.GetFiles(directory, "*.svg");
			foreach (string file in files)
			{
				items.Add(file.Substring(prefixLength));
			}
			foreach (string subdirectory in directories)
			{
				AddSvgFiles(prefixLength, subdirectory, items);
			}
		}

		object IMapLibraryPicker.GetPickedValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// An unchanged index means the user kept the preselection, so the original value is
			// returned as is, even when it matched no entry.
			if (selectedIndex == listBox.SelectedIndex)
			{
				return value;
			}
			return (string)listBox.SelectedItem;
		}
	}
}
