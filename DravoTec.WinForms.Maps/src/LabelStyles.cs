/*
 * Label display options as bit flags, combinable with bitwise or.
 */
using System;

namespace DravoTec.WinForms.Maps
{
	[Flags]
	public enum LabelStyles
	{
		ShowThisLevelOnly = 0x1,
		DontShowParentLevels = 0x2,
		ShowRegionBorders = 0x4,
		ShowNothing = 0x8
	}
}
