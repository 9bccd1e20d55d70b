using System;

namespace DravoTec.WinForms.Maps
{
	/// <summary>
	/// Lets a WinnerCallback handler choose the series that colours a region. WinnerSeries stays -1
	/// when the handler leaves the choice to WinnerSeriesType.
	/// </summary>
	public class WinnerDelegateEventArgs : EventArgs
	{
		private int point;
		private string label;
		private double[] values;

		internal WinnerDelegateEventArgs(int point, string label, ValueArray values)
		{
			this.point = point;
			this.label = label;
			this.values = values != null ? values.Values : new double[0];
			WinnerSeries = -1;
		}

		public int Point
		{
			get { return point; }
		}

		public string Label
		{
			get { return label; }
		}

		/// <summary>
		/// The region's total per series.
		/// </summary>
		public double[] Values
		{
			get { return values; }
		}

		public int WinnerSeries { get; set; }
	}
}
