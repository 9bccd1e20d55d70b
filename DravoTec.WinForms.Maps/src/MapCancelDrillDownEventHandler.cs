/*
 * Delegate signature taking a sender and plain EventArgs.
 */
using System;

namespace DravoTec.WinForms.Maps
{
	public delegate void MapCancelDrillDownEventHandler(object sender, EventArgs e);
}
