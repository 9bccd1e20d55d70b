namespace DravoTec.WinForms.Maps
{
	/// <summary>
	/// Which series wins a region: the one with the highest or the lowest value.
	/// </summary>
	public enum WinnerSeriesType
	{
		Max,
		Min
	}
}
