namespace DravoTec.WinForms.Maps
{
	/// <summary>
	/// Where a region label's font comes from: the chart, the SVG file or the point attributes.
	/// </summary>
	public enum ElementFontKind
	{
		MarkerFont,
		LabelFont,
		AttributesFont
	}
}
