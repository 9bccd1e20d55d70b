// Stands in for the chart host's gallery, data and ambient contracts that the map extension plugs into:
// the gallery interfaces, the data and label interfaces, the paint and scale info the chart hands over,
// an embedded scroll bar, titles, validation and the small settings types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DravoTec.WinForms.Internal
{
	public interface IUIObjectTrack : IUIObject
	{
		UITrackDirection BeginMouseTrack(int x, int y);
		void MouseTracking(int x, int y);
		void EndMouseTrack(int x, int y);
	}

	public enum UITrackDirection
	{
		None,
		Horizontal,
		Vertical
	}

	/// <summary>A chart gallery: the chart asks it for its properties and lets it paint the plot area.</summary>
	public interface IGalleryType
	{
		int GetNumSeries(int type);
		GalleryProp GetProperties(int type);
		object GetAttr(int type, GalleryAttribute attr, object param, PaintMarkBase p);
		void Paint(int type, PaintMarkBase p, out int nSeries, out int nPoints);
		void Reset();
	}

	public interface IGalleryTypeEx : IGalleryType
	{
		void Activate(int type, bool activate, int zoommode, IDualData data);
		bool CanActivate(int type, int zoommode);
		bool ScaleResize(int type, IGraphicsEx gx, ref Rectangle rect, bool init);
		bool ConvertData(int type);
		void OverrideWizardValidation(ValidationInfo vi);
	}

	public interface IGalleryTypeHitTest
	{
		bool HitTest(int strategy, PaintMarkBase pmb, int x, int y, out IUIObject result);
	}

	public interface IGalleryDesign
	{
		int DesiredSeries { get; }
		int DesiredPoints { get; }
		void GetRandomData(double[] values, Random random, int series, int count, int option1, int option2);
		void SetRange(double min, double max);
		string GetLabel(int index);
	}

	public interface IScrollBarContainer
	{
		void UpdateScrollPosition(EmbeddedScrollBar scrollBar);
	}

	public interface IKeyboardX
	{
		bool KeyDown(KeyEventArgs e);
		bool KeyUp(KeyEventArgs e);
		bool SetFocus(bool focus);
	}

	public interface IAmbient
	{
		void Repaint(RepaintFlags flags);
	}

	public interface IAmbientDisplay
	{
		Font AmbientFont { get; }
		Color GetElementColor(ElementColor element);
	}

	public interface IRequiresAmbient
	{
		void SetAmbient(IAmbient ambient);
	}

	/// <summary>A set of values: Y[series, point], one label per point and the series attributes.</summary>
	public interface IData
	{
		int Points { get; set; }
		int Series { get; set; }
		IDataArrayEx Y { get; }
		ILabelCollection Labels { get; }
		SeriesAttributesCollection GetSeriesAttributes();
	}

	public interface IDataEx
	{
		void CommitChanges();
	}

	/// <summary>1e108 marks an empty cell.</summary>
	public interface IDataArray
	{
		double this[int series, int point] { get; set; }
		bool HasData { get; }
	}

	public interface IDataArrayEx : IDataArray
	{
		IData Data { get; }
	}

	/// <summary>The chart's own data (RawData) and, while DualData is on, a derived set the chart shows instead.
	/// Data is the set shown.</summary>
	public interface IDualData
	{
		bool DualData { get; set; }
		IData RawData { get; }
		IDataEx Data { get; }
	}

	public interface IDataAmbient
	{
		PropertyDescriptorCollection GetCurrentDataSourceColumns();
	}

	public interface ILabelCollection
	{
		int Count { get; }
		void Clear();
		string this[int index] { get; set; }
	}

	public interface IPaintDCHost
	{
		IUIObject BuildUIObject(SeriesPointIndex index);
	}

	[Flags]
	public enum RepaintFlags
	{
		FullSeries = 1,
		Update = 2,
		Smart = 4,
		Xml_Gallery = 8,
		Image = 16,
		Scroll = 32,
		RepaintAll = 64,
		SeriesDataResized = 128,
		DirtyDataChart = 256
	}

	[Flags]
	public enum FileContents
	{
		None = 0,
		Extensions = 512,
		State = 262144
	}

	[Flags]
	public enum GalleryProp
	{
		Borders = 1,
		ExplodedLegendSupported = 2,
		DotReferenceValuesSupported = 4,
		LinesReferenceValuesSupported = 8,
		XAxisLabelAreaSupported = 16,
		CustomDesignTime = 32,
		CustomBindings = 64,
		CustomScaleSupported = 128,
		XAxisSupported = 256,
		YAxisSupported = 512,
		MultiAxesSupported = 1024,
		XYSeriesSeparationLineSupported = 2048,
		SeriesLegendValuesSupported = 4096
	}

	public enum GalleryAttribute
	{
		WizardType,
		Picture,
		Depth3D,
		HitTip,
		Extensions,
		HighlightAttributes
	}

	/// <summary>The low byte holds a HitType.</summary>
	[Flags]
	public enum GalleryAttrFlag
	{
		None = 0
	}

	[Flags]
	public enum RandomDataStyles
	{
		None = 0,
		AutoEmptyMaps = 1
	}

	[Flags]
	public enum LicenseTypes
	{
		None = 0,
		NoLicense = 1
	}

	/// <summary>Normal fills with the colour; Solid and Pattern paint the alternate colour over the pattern.</summary>
	public enum FillMode
	{
		Normal = 0,
		Solid = 1,
		Pattern = 2
	}

	[Flags]
	public enum AttributesFlags
	{
		None = 0,
		KeepBorder = 67108864
	}

	public enum FieldUsage
	{
		Value,
		Label,
		XValue
	}

	public struct RECT
	{
		public int left, top, right, bottom;

		public RECT(Rectangle r)
		{
			left = r.Left;
			top = r.Top;
			right = r.Right;
			bottom = r.Bottom;
		}

		public int Width { get { return right - left; } }
		public int Height { get { return bottom - top; } }
	}

	/// <summary>Where the chart paints: the plot area (m_rcChart), the control, the target resolution (0 = the
	/// device's) and flags (bit 64: painting for an image, no scroll bars).</summary>
	public class ScaleInfoBase
	{
		public RECT m_rcChart;
		public Rectangle m_rcControl;
		public int m_nLogX, m_nLogY;
		public int m_flags;
	}

	/// <summary>What the chart hands a gallery to paint with.</summary>
	public class PaintMarkBase
	{
		public IGraphicsEx m_gx;
		public ScaleInfoBase m_scaleInfo;
		public int m_modeHighlight;
		public AttributesBase m_attributesThis;
		public DravoTec.WinForms.Internal.Highlight.IHighlightManager m_highlightManager;
		internal DravoTec.WinForms.Internal.Highlight.SeriesPointResolver m_highlighted;

		/// <summary>True when the point is not the highlighted one (nor in the highlighted series, when the
		/// highlight names a whole series).</summary>
		public bool DimOrHighlight(int series, int point, bool dim)
		{
			DravoTec.WinForms.Internal.Highlight.SeriesPointResolver h = m_highlighted;
			return h == null || series != h.Series || (h.Point != -1 && point != h.Point);
		}
	}

	/// <summary>A scroll bar the chart paints inside a gallery's plot area; dragging its thumb moves Position
	/// (0..count) and tells the container.</summary>
	public class EmbeddedScrollBar
	{
		[Flags]
		public enum Flags
		{
			Vertical = 1,
			Reverse = 2,
			Horizontal = 4
		}

		private bool horizontal;
		private IScrollBarContainer container;
		private int length, count = 1, trackStart, trackPosition;
		private double ratio = 1.0;
		private Rectangle bounds;

		public EmbeddedScrollBar(bool horizontal, IScrollBarContainer container)
		{
			this.horizontal = horizontal;
			this.container = container;
		}

		public bool Horizontal { get { return horizontal; } }

		public int Position { get; set; }

		public void Initialize(int length, double ratio, int count, Flags flags)
		{
			this.length = length;
			this.ratio = Math.Max(0.05, Math.Min(1.0, ratio));
			this.count = Math.Max(1, count);
		}

		private Rectangle Thumb
		{
			get
			{
				int size = horizontal ? bounds.Width : bounds.Height;
				int thumb = (int)(size * ratio), at = (size - thumb) * Math.Min(Position, count) / count;
				return horizontal ? new Rectangle(bounds.X + at, bounds.Y, thumb, bounds.Height) : new Rectangle(bounds.X, bounds.Y + at, bounds.Width, thumb);
			}
		}

		public void Paint(IGraphicsEx gx, Color back, Color border, ref Rectangle r)
		{
			bounds = r;
			using (Brush b = new SolidBrush(back))
				gx.FillRectangle(b, r);
			using (Pen p = new Pen(border))
			{
				gx.DrawRectangle(p, r);
				Rectangle t = Thumb;
				t.Inflate(-2, -2);
				gx.FillRectangle(SystemBrushes.ControlDark, t);
			}
		}

		public bool IsHit(int x, int y)
		{
			return bounds.Contains(x, y);
		}

		public UITrackDirection BeginTrack(int x, int y)
		{
			trackStart = horizontal ? x : y;
			trackPosition = Position;
			return horizontal ? UITrackDirection.Horizontal : UITrackDirection.Vertical;
		}

		public void Track(int x, int y)
		{
			int size = horizontal ? bounds.Width : bounds.Height;
			int free = Math.Max(1, size - (int)(size * ratio));
			Position = Math.Max(0, Math.Min(count, trackPosition + ((horizontal ? x : y) - trackStart) * count / free));
			container.UpdateScrollPosition(this);
		}

		public void EndTrack()
		{
		}
	}

	public class CommandUIEventArgs : EventArgs
	{
		public int CommandId;

		public CommandUIEventArgs(int id)
		{
			CommandId = id;
		}
	}

	public delegate void CommandUIEventHandler(object sender, CommandUIEventArgs e);

	public class ToolBarItem
	{
		public int CommandId;

		public ToolBarItem(int commandId)
		{
			CommandId = commandId;
		}
	}

	/// <summary>A collection whose items get the chart's ambient.</summary>
	public class RequiresAmbientCollection : CollectionBase
	{
		internal IAmbient Ambient;

		protected override void OnInsertComplete(int index, object value)
		{
			IRequiresAmbient r = value as IRequiresAmbient;
			if (r != null && Ambient != null)
				r.SetAmbient(Ambient);
		}
	}

	public class TitleDockable : IPersistable
	{
		public string Text;
		public Font Font;

		void IPersistable.Serialize(bool saving, IPersistBase pers)
		{
			pers.Serialize("Text", ref Text);
			pers.Serialize("Font", ref Font);
		}
	}

	public class TitleCollection : RequiresAmbientCollection
	{
		public TitleDockable this[int index] { get { return (TitleDockable)List[index]; } }

		public void Add(TitleDockable title)
		{
			List.Add(title);
		}
	}

	public class FieldMap
	{
		public string Name;
		public FieldUsage Usage;
	}

	public class FieldMapCollection : List<FieldMap>
	{
		public static bool IsNullOrEmpty(FieldMapCollection fields)
		{
			return fields == null || fields.Count == 0;
		}
	}

	public class DataSourceSettings
	{
		public readonly FieldMapCollection Fields = new FieldMapCollection();
	}

	/// <summary>How values are written (a .NET format string).</summary>
	public class ValueFormat
	{
		public string Format = "G";
	}

	public class AxisY
	{
		public readonly ValueFormat DataFormat = new ValueFormat();
	}

	public class ColumnCounts
	{
		public int Dates, Strings, Integrals, Numerics;
	}

	/// <summary>The data wizard's check of the columns for a gallery; Styles bits 1 and 2: X from values.</summary>
	public class ValidationInfo
	{
		public readonly ColumnCounts Columns = new ColumnCounts();
		public bool IsStillValid = true;
		public string ErrorMessageProblem, ErrorMessageSolution, SeriesConfigPath;
		public int Styles;
		public bool TryCrosstab = true;
	}

	public class UserZoomingEventArgs : EventArgs
	{
		public int X1, Y1, X2, Y2;
		public bool Handled;
	}

	public delegate void UserZoomingEventHandler(object sender, UserZoomingEventArgs e);

	public struct SeriesPointIndex
	{
		public int Series, Point;

		public SeriesPointIndex(int series, int point)
		{
			Series = series;
			Point = point;
		}
	}

	/// <summary>Where the chart's program files are: the application's folder, beside its assemblies.</summary>
	public static class ProductInfo
	{
		public static string GetSubdirectory(string relative)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, relative);
		}
	}
}

namespace DravoTec.WinForms.Internal.Highlight
{
	public class HighlightEventArgs : EventArgs
	{
		public object Resolver { get; set; }
	}

	public delegate void HighlightEventHandler(object sender, HighlightEventArgs e);

	public interface IHighlightManager
	{
		event HighlightEventHandler Highlighted;
		void ApplyHighlight(AttributesBase attributes);
	}

	public interface IHighlightObject
	{
		bool IsHighlight(Chart chart, object sender, HighlightEventArgs args);
	}

	/// <summary>Names the point (or, with point -1, the whole series) to highlight.</summary>
	public class SeriesPointResolver
	{
		public readonly Chart Chart;
		public readonly int Series, Point;

		public SeriesPointResolver(Chart chart, int series, int point)
		{
			Chart = chart;
			Series = series;
			Point = point;
		}
	}
}
