/*
 * A file-name editor for picking a LabelLink XML file. EditValue finds the designer site, from the
 * provider or else from the edited component, and stores the project folder before the base editor
 * opens the dialog. This lets InitializeDialog start the dialog in that folder.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DravoTec.WinForms.Maps.Editors;

namespace DravoTec.WinForms.Maps.Internal
{
	public class LabelLinkEditor : FileNameEditor
	{
		private string projectPath;

		private OpenFileDialog dialog;

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			ISite site = provider.GetService(typeof(ISite)) as ISite;
			if (site == null && context.Instance is IComponent)
			{
				site = ((IComponent)context.Instance).Site;
			}
			if (site != null)
			{
				projectPath = MapExternalEditor.GetProjectPath(site);
			}
			return base.EditValue(context, provider, value);
		}

		protected override void InitializeDialog(OpenFileDialog openFileDialog)
		{
			openFileDialog.Title = "Select a LabelLink File";
			openFileDialog.Filter = "Xml Files (*.xml)|*.xml";
			openFileDialog.FilterIndex = 0;
			openFileDialog.InitialDirectory = projectPath;
			dialog = openFileDialog;
		}
	}
}
