/*
 * Identifiers for map commands, numbered from 0 in declaration order.
 */
namespace DravoTec.WinForms.Maps
{
	public enum MapCommandId
	{
		ZoomTo,
		DrillDown,
		CancelDrillDown,
		DetailLevel,
		LessDetailed,
		MoreDetailed,
		ContextMenuMap
	}
}
