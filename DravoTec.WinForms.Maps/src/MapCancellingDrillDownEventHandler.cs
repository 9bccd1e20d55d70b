/*
 * Delegate signature taking a sender and MapDrillEventArgs.
 */
namespace DravoTec.WinForms.Maps
{
	public delegate void MapCancellingDrillDownEventHandler(object sender, MapDrillEventArgs e);
}
