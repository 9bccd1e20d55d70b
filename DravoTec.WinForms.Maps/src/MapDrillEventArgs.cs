using System;

namespace DravoTec.WinForms.Maps
{
	/// <summary>
	/// Raised before a drill-down or its cancel; setting Handled stops it.
	/// </summary>
	public class MapDrillEventArgs : EventArgs
	{
		private MapRegion region;

		public MapDrillEventArgs(MapRegion region)
		{
			this.region = region;
		}

		public MapRegion Region
		{
			get { return region; }
		}

		public bool Handled { get; set; }
	}
}
