// Stands in for the chart's design-time support: the chart's designer, which linked extensions ask to rebuild
// the chart's smart-tag actions when they link to it or unlink from it.
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

namespace DravoTec.WinForms
{
	[Designer(typeof(DravoTec.WinForms.Internal.ChartDesigner))]
	public partial class Chart
	{
	}
}

namespace DravoTec.WinForms.Internal
{
	public class ChartDesigner : ControlDesigner
	{
		/// <summary>Rebuilds the chart's smart-tag actions (the linked extensions add theirs).</summary>
		public void RefreshActionList()
		{
			DesignerActionUIService service = (DesignerActionUIService)GetService(typeof(DesignerActionUIService));
			if (service != null)
				service.Refresh(Component);
		}
	}
}
