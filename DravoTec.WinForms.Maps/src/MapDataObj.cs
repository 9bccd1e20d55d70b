using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Maps
{
	/// <summary>
	/// Wraps one of two chart data arrays. The extended array is read first when both paths could
	/// apply. Totals and NValues always read the extended array.
	/// </summary>
	public class MapDataObj
	{
		internal IDataArrayEx ExtendedArray;

		internal IDataArray PlainArray;

		public int NValues
		{
			get
			{
				return ExtendedArray.Data.Points;
			}
		}

		public double this[int series, int point]
		{
			get
			{
				if (ExtendedArray != null)
				{
					return ExtendedArray[series, point];
				}
				return PlainArray[series, point];
			}
		}

		internal MapDataObj(IDataArrayEx dataArray)
		{
			ExtendedArray = dataArray;
		}

		internal MapDataObj(IDataArray dataArray)
		{
			PlainArray = dataArray;
		}

		/// <summary>
		/// Returns -1 when the series index is negative or at or above the series count. Cells equal to
		/// 1E+108 are skipped, so a series with only such cells totals 0.
		/// </summary>
		public double GetSeriesTotal(int series)
		{
			if (series < 0 || series >= ExtendedArray.Data.Series)
			{
				return -1.0;
			}
			double total = 0.0;
			for (int i = 0; i < NValues; i++)
			{
				double value = this[series, i];
				// 1E+108 marks a cell with no value; adding it would swamp the sum.
				if (value != 1E+108)
				{
					total += value;
				}
			}
			return total;
		}

		/// <summary>
		/// Returns -1 for a negative point or one at or above the point count. Each series' cell at that
		/// point is summed, skipping 1E+108.
		/// </summary>
		public double GetPointTotal(int point)
		{
			if (point < 0 || point >= ExtendedArray.Data.Points)
			{
				return -1.0;
			}
			double total = 0.0;
			for (int i = 0; i < ExtendedArray.Data.Series; i++)
			{
				double value = this[i, point];
				if (value != 1E+108)
				{
					total += value;
				}
			}
			return total;
		}

		/// <summary>
		/// Sums every series over every point, skipping 1E+108 cells. With zero series or points
		/// the result is 0.
		/// </summary>
		public double GetAllTotal()
		{
			double total = 0.0;
			for (int i = 0; i < ExtendedArray.Data.Series; i++)
			{
				for (int j = 0; j < NValues; j++)
				{
					double value = this[i, j];
					if (value != 1E+108)
					{
						total += value;
					}
				}
			}
			return total;
		}
	}
}
