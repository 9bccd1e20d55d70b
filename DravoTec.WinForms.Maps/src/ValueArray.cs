/*
 * Fixed-length array of doubles whose setter ignores indices at or beyond the length. FormatValues
 * joins the values with commas, formatted for the given culture.
 */
using System.Globalization;

namespace DravoTec.WinForms.Maps
{
	internal class ValueArray
	{
		internal double[] Values;

		internal ValueArray(int length)
		{
			Values = new double[length];
		}

		public double this[int index]
		{
			get
			{
				return Values[index];
			}
			set
			{
				if (index < Values.Length)
				{
					Values[index] = value;
				}
			}
		}

		public int GetLength()
		{
			return Values.Length;
		}

		internal string FormatValues(CultureInfo culture)
		{
			// Starts as null, so an empty array gives null rather than an empty string.
			string text = null;
			for (int i = 0; i < Values.Length; i++)
			{
				double d = Values[i];
				if (text == null)
				{
					text = d.ToString(culture);
				}
				else
				{
					text = text + "," + d.ToString(culture);
				}
			}
			return text;
		}
	}
}
