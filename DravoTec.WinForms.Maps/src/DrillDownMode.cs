/*
 * Two drill-down display choices: hide, or show the default.
 */
namespace DravoTec.WinForms.Maps
{
	public enum DrillDownMode
	{
		Hide,
		ShowDefault
	}
}
