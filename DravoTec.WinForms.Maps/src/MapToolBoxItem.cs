using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.Serialization;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Maps
{
	/// <summary>
	/// Toolbox entry for Map: dropping it on a form creates a chart together with the map.
	/// </summary>
	[Serializable]
	public class MapToolBoxItem : ToolboxItem
	{
		public MapToolBoxItem()
			: base(typeof(Map))
		{
		}

		protected MapToolBoxItem(SerializationInfo info, StreamingContext context)
		{
			Deserialize(info, context);
		}

		protected override IComponent[] CreateComponentsCore(IDesignerHost host)
		{
			return LinkedExtensionDesigner.CreateComponentsCore(host, typeof(Map));
		}
	}
}
