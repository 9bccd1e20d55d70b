using System;

namespace DravoTec.WinForms.Maps
{
	public delegate void WinnerCallbackEventHandler(object sender, WinnerDelegateEventArgs e);

	public delegate void MapDetailLevelChangedEventHandler(object sender, EventArgs e);

	/// <summary>
	/// Carries MapDrillEventArgs, unlike MapDrilledDownEventHandler, which passes only EventArgs.
	/// </summary>
	public delegate void MapDrillingDownEventHandler(object sender, MapDrillEventArgs e);

	public delegate void MapDrilledDownEventHandler(object sender, EventArgs e);
}
