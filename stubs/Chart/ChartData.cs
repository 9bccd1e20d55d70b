// Stands in for the chart host's data and attribute model: values per series and point with a label per
// point (and the derived set a gallery may show instead), point and series attributes, and the attributes
// the chart resolves for a point when it is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Internal
{
	public class LabelCollection : ILabelCollection
	{
		private List<string> items = new List<string>();

		public int Count { get { return items.Count; } }

		public void Clear()
		{
			items.Clear();
		}

		/// <summary>Reading past the end gives null; setting past the end grows the list.</summary>
		public string this[int index]
		{
			get { return index < items.Count ? items[index] : null; }
			set
			{
				while (items.Count <= index)
					items.Add(null);
				items[index] = value;
			}
		}

		public void CopyTo(string[] array, int index)
		{
			items.CopyTo(array, index);
		}
	}

	public class SeriesAttributesCollection : List<SeriesAttributes>
	{
	}

	/// <summary>Values Y[series, point] (1e108 = empty), point labels and series attributes.</summary>
	public class ChartData : IData, IDataEx, IDataArrayEx
	{
		public const double Empty = 1e108;
		private double[,] values = new double[0, 0];
		private LabelCollection labels = new LabelCollection();
		private SeriesAttributesCollection series = new SeriesAttributesCollection();
		internal event EventHandler Committed, Changed;

		public int Series
		{
			get { return values.GetLength(0); }
			set { Resize(value, Points); }
		}

		public int Points
		{
			get { return values.GetLength(1); }
			set { Resize(Series, value); }
		}

		private void Resize(int s, int p)
		{
			double[,] v = new double[s, p];
			for (int i = 0; i < s; i++)
				for (int j = 0; j < p; j++)
					v[i, j] = i < Series && j < Points ? values[i, j] : Empty;
			values = v;
			OnChanged();
		}

		private void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		public IDataArrayEx Y { get { return this; } }

		public ILabelCollection Labels { get { return labels; } }

		public SeriesAttributesCollection GetSeriesAttributes()
		{
			return series;
		}

		public double this[int s, int p]
		{
			get { return values[s, p]; }
			set
			{
				values[s, p] = value;
				OnChanged();
			}
		}

		public bool HasData { get { return Series > 0 && Points > 0; } }

		IData IDataArrayEx.Data { get { return this; } }

		void IDataEx.CommitChanges()
		{
			if (Committed != null)
				Committed(this, EventArgs.Empty);
		}
	}

	public class ChartDualData : IDualData
	{
		private ChartData raw = new ChartData(), derived = new ChartData();

		public bool DualData { get; set; }
		public IData RawData { get { return raw; } }
		public IDataEx Data { get { return DualData ? derived : raw; } }
		internal ChartData Raw { get { return raw; } }
		internal ChartData Derived { get { return derived; } }
	}

	/// <summary>The attributes the chart resolves for one point when it draws it.</summary>
	public class AttributesBase
	{
		public struct LabelInfo
		{
			public bool visible;
			public Font font;
			public Color textColor;
			public string format;
		}

		public struct BorderInfo
		{
			public Color color;
			public float width;
			public DashStyle dashStyle;
		}

		public LabelInfo pointLabels;
		public BorderInfo border;
		public FillMode fillMode;
		public HatchStyle pattern = (HatchStyle)(-1);
		public Color color, alternateColor;
		public Link link;
		public Font markerFont;
		public AttributesFlags flags;

		public bool IsFlag(AttributesFlags flag)
		{
			return (flags & flag) != 0;
		}
	}
}

namespace DravoTec.WinForms
{
	public class PointLabelAttributes
	{
		internal PointAttributes Owner;
		internal bool? visible;
		private Color textColor = Color.Empty;
		private Font font;
		private string format;

		public bool Visible { get { return visible ?? false; } set { visible = value; Owner.Changed(); } }
		public Color TextColor { get { return textColor; } set { textColor = value; Owner.Changed(); } }
		public Font Font { get { return font; } set { font = value; Owner.Changed(); } }
		public string Format { get { return format; } set { format = value; Owner.Changed(); } }
	}

	/// <summary>Attributes of a point, a series or all series; a colour left empty is taken from the next
	/// level out (point, series, all series, palette).</summary>
	public class PointAttributes : IRequiresAmbient, IPersistable
	{
		internal Chart Chart;
		private Color color = Color.Empty;
		private PointLabelAttributes pointLabels = new PointLabelAttributes();
		private Line border = new Line();
		private IAmbient ambient;

		public PointAttributes()
		{
			pointLabels.Owner = this;
			border.Color = Color.Empty;
		}

		public Color Color { get { return color; } set { color = value; Changed(); } }
		public PointLabelAttributes PointLabels { get { return pointLabels; } }
		public Line Border { get { return border; } }

		protected IAmbient Ambient { get { return ambient; } }

		internal void Changed()
		{
			OnChanged();
		}

		protected virtual void OnChanged()
		{
			if (Chart != null)
				Chart.OnAttributesChanged();
		}

		void IRequiresAmbient.SetAmbient(IAmbient ambient)
		{
			this.ambient = ambient;
		}

		/// <summary>Lays the values set here over a.</summary>
		internal void ApplyTo(AttributesBase a)
		{
			if (!color.IsEmpty)
				a.color = color;
			if (pointLabels.visible.HasValue)
				a.pointLabels.visible = pointLabels.visible.Value;
			if (!pointLabels.TextColor.IsEmpty)
				a.pointLabels.textColor = pointLabels.TextColor;
			if (pointLabels.Font != null)
				a.pointLabels.font = pointLabels.Font;
			if (pointLabels.Format != null)
				a.pointLabels.format = pointLabels.Format;
			if (!border.Color.IsEmpty)
				a.border.color = border.Color;
		}

		void IPersistable.Serialize(bool saving, IPersistBase pers)
		{
			pers.Serialize("Color", ref color);
		}
	}

	public class SeriesAttributes : PointAttributes
	{
		private Line line = new Line();

		public Line Line { get { return line; } }
	}

	/// <summary>Points[series, point]: the attributes of one point, made on first use.</summary>
	public class PointAttributesCollection
	{
		private Chart chart;
		private Dictionary<long, PointAttributes> items = new Dictionary<long, PointAttributes>();

		internal PointAttributesCollection(Chart chart)
		{
			this.chart = chart;
		}

		public PointAttributes this[int series, int point]
		{
			get
			{
				long key = ((long)series << 32) | (uint)point;
				PointAttributes a;
				if (!items.TryGetValue(key, out a))
				{
					a = new PointAttributes();
					a.Chart = chart;
					items[key] = a;
				}
				return a;
			}
		}

		internal bool TryGet(int series, int point, out PointAttributes a)
		{
			return items.TryGetValue(((long)series << 32) | (uint)point, out a);
		}
	}

	public class RandomData
	{
		private Chart chart;
		public RandomDataStyles Style;
		public int Series;

		internal RandomData(Chart chart)
		{
			this.chart = chart;
		}

		/// <summary>Shows the data again after a change of gallery.</summary>
		public void Update()
		{
			chart.Invalidate();
		}
	}

	/// <summary>Rules that set attributes from values; none is defined here, so Recalculate only reports the
	/// attributes as changed.</summary>
	public class ConditionalAttributesCollection : CollectionBase
	{
		private Chart chart;

		internal ConditionalAttributesCollection(Chart chart)
		{
			this.chart = chart;
		}

		public void Recalculate()
		{
			chart.OnAttributesChanged();
		}
	}

	public enum Gallery
	{
		Lines
	}
}
