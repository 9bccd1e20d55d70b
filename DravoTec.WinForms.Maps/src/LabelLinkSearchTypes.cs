/*
 * Flags for label link search sources; FromData is the zero value.
 */
using System;

namespace DravoTec.WinForms.Maps
{
	[Flags]
	public enum LabelLinkSearchTypes
	{
		FromData = 0x0,
		FromSvg = 0x1,
		FromDisplay = 0x2
	}
}
