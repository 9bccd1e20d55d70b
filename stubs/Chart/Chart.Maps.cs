// Stands in for the chart control's side of galleries and data (see Chart.cs): the active gallery
// (GalleryAttributes) paints the plot area, the data with its point labels, point and series attributes,
// titles (drawn over the plot area), the chart toolbar, the events a gallery listens to, and the ambient it
// repaints through; mouse and keys go to the gallery's hit objects (tracking, command menus) and extensions.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;
using ToolBar = DravoTec.WinForms.Internal.ToolBar;

namespace DravoTec.WinForms
{
	public partial class Chart : IDataAmbient, IPaintDCHost, IAmbient, IAmbientDisplay, IHighlightManager
	{
		private static readonly Color[] seriesColors = {
			Color.SteelBlue, Color.OrangeRed, Color.SeaGreen, Color.Goldenrod, Color.MediumPurple, Color.Sienna };
		private object galleryAttributes;
		private ChartDualData dualData;
		private SeriesAttributes allSeries;
		private PointAttributesCollection points;
		private RandomData randomData;
		private ConditionalAttributesCollection conditionalAttributes;
		private TitleCollection titles;
		private ToolBar toolBar;
		private AxisY axisY = new AxisY();
		private DataSourceSettings dataSourceSettings = new DataSourceSettings();
		private CultureInfo culture = CultureInfo.CurrentCulture;
		private int updating;

		public event EventHandler AttributesChanged;
		public event CommandUIEventHandler InternalCommand;
		public event UserZoomingEventHandler UserZooming;
		public event HighlightEventHandler Highlighted;

		private void InitializeGallery()
		{
			dualData = new ChartDualData();
			dualData.Derived.Committed += delegate { Invalidate(); };
			dualData.Raw.Changed += delegate { OnDataChanged(); };
			allSeries = new SeriesAttributes();
			allSeries.Chart = this;
			allSeries.Border.Color = Color.DimGray;
			allSeries.PointLabels.visible = false;
			points = new PointAttributesCollection(this);
			randomData = new RandomData(this);
			conditionalAttributes = new ConditionalAttributesCollection(this);
			titles = new TitleCollection();
			titles.Ambient = this;
			commands.CommandEvent += delegate(object s, CommandsEventArgs e)
			{
				if (InternalCommand != null)
					InternalCommand(this, new CommandUIEventArgs(e.nID));
			};
			// The point commands that a gallery's menus list: the label toggle, and the point and label
			// colours, whose items are the palette's colours by position.
			AddPointCommand(29466, "Point Labels", 0);
			AddPointCommand(29468, "Point Color", palette.Length);
			AddPointCommand(29469, "Label Color", palette.Length);
			commands.DrawItem += delegate(object s, DrawItemCmdEventArgs e)
			{
				if (e.Index == 29468 || e.Index == 29469)
					using (Brush b = new SolidBrush(palette[e.SubIndex]))
						e.Graphics.FillRectangle(b, e.Bounds);
			};
		}

		private void AddPointCommand(int id, string text, int items)
		{
			Command c = new Command(id);
			c.Text = text;
			for (int i = 0; i < items; i++)
				c.SubCommands.Add(i);
			commands.Add(c);
		}

		/// <summary>The active gallery. Setting it deactivates the one before and activates the new one over
		/// the chart's data.</summary>
		public object GalleryAttributes
		{
			get { return galleryAttributes; }
			set
			{
				if (galleryAttributes == value)
					return;
				IGalleryTypeEx old = galleryAttributes as IGalleryTypeEx;
				galleryAttributes = value;
				if (old != null)
					old.Activate(0, false, -1, dualData);
				IGalleryTypeEx gallery = value as IGalleryTypeEx;
				if (gallery != null && gallery.CanActivate(0, -1))
				{
					gallery.Activate(0, true, -1, dualData);
					gallery.ConvertData(0);
				}
				Invalidate();
			}
		}

		/// <summary>A built-in gallery: leaves any gallery object.</summary>
		public Gallery Gallery
		{
			get { return Gallery.Lines; }
			set { GalleryAttributes = null; }
		}

		/// <summary>The data shown: the derived set while a gallery has dual data on.</summary>
		public IData Data { get { return (IData)dualData.Data; } }
		public SeriesAttributes AllSeries { get { return allSeries; } }
		public PointAttributesCollection Points { get { return points; } }
		public RandomData RandomData { get { return randomData; } }
		public ConditionalAttributesCollection ConditionalAttributes { get { return conditionalAttributes; } }
		public TitleCollection Titles { get { return titles; } }
		public AxisY AxisY { get { return axisY; } }
		public DataSourceSettings DataSourceSettings { get { return dataSourceSettings; } }
		public object DataSource { get; set; }
		public string Palette { get; set; }
		public bool Zoom { get; set; }
		public string ToolTipFormat { get; set; }
		public object Highlight { get { return this; } }

		public CultureInfo Culture
		{
			get { return culture; }
			set { culture = value != null ? value : CultureInfo.CurrentCulture; }
		}

		/// <summary>The chart's own toolbar over its commands (not shown here).</summary>
		public ToolBar ToolBar
		{
			get
			{
				if (toolBar == null)
				{
					toolBar = new ToolBar();
					((IToolBar)toolBar).Commands = commands;
				}
				return toolBar;
			}
		}

		/// <summary>Where a gallery paints: the plot area within the control, at the device's resolution.</summary>
		public ScaleInfoBase ScaleInfo
		{
			get
			{
				ScaleInfoBase si = new ScaleInfoBase();
				si.m_rcChart = new RECT(PlotArea);
				si.m_rcControl = ClientRectangle;
				return si;
			}
		}

		/// <summary>While updating, repaint requests are dropped; CancelUpdate ends it without a repaint.</summary>
		public void BeginUpdate()
		{
			updating++;
		}

		public void CancelUpdate()
		{
			if (updating > 0)
				updating--;
		}

		/// <summary>The active gallery converts the chart's data again after each change.</summary>
		private void OnDataChanged()
		{
			IGalleryTypeEx gallery = galleryAttributes as IGalleryTypeEx;
			if (gallery != null)
				gallery.ConvertData(0);
			Invalidate();
		}

		internal void OnAttributesChanged()
		{
			if (AttributesChanged != null)
				AttributesChanged(this, EventArgs.Empty);
			Invalidate();
		}

		/// <summary>%v the value, %l the point label, %s the series number.</summary>
		public string ExpandMacros(string format, int series, int point, bool b)
		{
			if (format == null)
				return null;
			IData data = Data;
			string value = series >= 0 && point >= 0 && series < data.Series && point < data.Points ? data.Y[series, point].ToString(axisY.DataFormat.Format, culture) : string.Empty;
			string label = point >= 0 ? data.Labels[point] : null;
			return format.Replace("%v", value).Replace("%l", label ?? string.Empty).Replace("%s", series.ToString(culture));
		}

		private IUIObjectTrack tracking;
		private IUIObject hover;
		private SeriesPointResolver highlighted;
		private Point dragStart;
		private bool dragging;

		/// <summary>The UI object of the active gallery under a point, or null.</summary>
		private IUIObject HitGallery(int x, int y)
		{
			IGalleryTypeHitTest gallery = galleryAttributes as IGalleryTypeHitTest;
			if (gallery == null)
				return null;
			PaintMarkBase pmb = new PaintMarkBase();
			pmb.m_scaleInfo = ScaleInfo;
			IUIObject result;
			return gallery.HitTest(0, pmb, x, y, out result) ? result : null;
		}

		/// <summary>A press on a trackable object (a scroll bar) tracks it; with Zoom on, a drag elsewhere over
		/// the plot area asks to zoom to the dragged rectangle.</summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Right)
			{
				IUIObject target = HitGallery(e.X, e.Y);
				int menu = target != null ? target.GetCommandMenu() : -1;
				if (menu >= 0)
					commands.ShowObjectMenu(target, menu, this, e.Location);
			}
			if (e.Button != MouseButtons.Left)
				return;
			IUIObjectTrack track = HitGallery(e.X, e.Y) as IUIObjectTrack;
			if (track != null && track.MouseTrack(e.X, e.Y))
			{
				tracking = track;
				track.BeginMouseTrack(e.X, e.Y);
			}
			else if (Zoom && PlotArea.Contains(e.Location))
			{
				dragStart = e.Location;
				dragging = true;
			}
		}

		/// <summary>Tracks, or tells the highlight listeners when the mouse comes over another element and
		/// repaints with the point or series that element names highlighted (none off the elements).</summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (tracking != null)
			{
				tracking.MouseTracking(e.X, e.Y);
				return;
			}
			IUIObject hit = HitGallery(e.X, e.Y);
			if (hit == hover)
				return;
			hover = hit;
			HighlightEventArgs args = new HighlightEventArgs();
			IHighlightObject h = hit as IHighlightObject;
			bool highlight = h == null || h.IsHighlight(this, hit, args);
			highlighted = args.Resolver as SeriesPointResolver;
			Invalidate();
			if (highlight && Highlighted != null)
				Highlighted(this, args);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (tracking != null)
			{
				tracking.EndMouseTrack(e.X, e.Y);
				tracking = null;
			}
			else if (dragging)
			{
				dragging = false;
				UserZoomingEventArgs z = new UserZoomingEventArgs();
				z.X1 = dragStart.X;
				z.Y1 = dragStart.Y;
				z.X2 = e.X;
				z.Y2 = e.Y;
				if (z.X1 != z.X2 && z.Y1 != z.Y2 && UserZooming != null)
					UserZooming(this, z);
				Invalidate();
			}
		}

		/// <summary>The arrow keys are input keys: they reach OnKeyDown instead of moving the focus.</summary>
		protected override bool IsInputKey(Keys keyData)
		{
			Keys key = keyData & Keys.KeyCode;
			return key == Keys.Left || key == Keys.Right || key == Keys.Up || key == Keys.Down || base.IsInputKey(keyData);
		}

		/// <summary>The arrow and other keys go to each extension that takes keys.</summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			foreach (object ext in extensions)
				if (ext is IKeyboardX && ((IKeyboardX)ext).KeyDown(e))
					e.Handled = true;
		}

		/// <summary>The titles, one under the other, centred over the plot area.</summary>
		private void PaintTitles(Graphics g)
		{
			int y = PlotArea.Top;
			foreach (TitleDockable t in titles)
			{
				if (string.IsNullOrEmpty(t.Text))
					continue;
				Font f = t.Font != null ? t.Font : Font;
				SizeF size = g.MeasureString(t.Text, f);
				g.DrawString(t.Text, f, Brushes.Black, PlotArea.Left + (PlotArea.Width - size.Width) / 2, y);
				y += (int)size.Height;
			}
		}

		/// <summary>Gives the active gallery the plot area to paint; false when there is none.</summary>
		private bool PaintGallery(GraphicsEx gx)
		{
			IGalleryType gallery = galleryAttributes as IGalleryType;
			if (gallery == null)
				return false;
			PaintMarkBase pmb = new PaintMarkBase();
			pmb.m_gx = gx;
			pmb.m_scaleInfo = ScaleInfo;
			pmb.m_highlightManager = this;
			pmb.m_highlighted = highlighted;
			if (highlighted != null)
				pmb.m_modeHighlight |= 1;
			int nSeries, nPoints;
			gallery.Paint(0, pmb, out nSeries, out nPoints);
			PaintTitles(gx.Graphics);
			return true;
		}

		LicenseTypes IContainerX.CheckExtension(string name, out string message)
		{
			message = "The " + name + " extension is not licensed.";
			return LicenseTypes.NoLicense;
		}

		/// <summary>Resolves a point's attributes: all series, the series' palette colour and attributes, the
		/// defaults given, then the point's own.</summary>
		AttributesBase IContainerX.GetAttributesBase(int series, int point, PointAttributes defaults)
		{
			AttributesBase a = new AttributesBase();
			a.color = series >= 0 ? seriesColors[series % seriesColors.Length] : Color.Silver;
			a.border.width = 1;
			allSeries.ApplyTo(a);
			SeriesAttributesCollection sa = Data.GetSeriesAttributes();
			if (series >= 0 && series < sa.Count)
				sa[series].ApplyTo(a);
			if (defaults != null)
				defaults.ApplyTo(a);
			PointAttributes pa;
			if (points.TryGet(series, point, out pa))
				pa.ApplyTo(a);
			return a;
		}

		PropertyDescriptorCollection IDataAmbient.GetCurrentDataSourceColumns()
		{
			return DataSource != null ? TypeDescriptor.GetProperties(DataSource) : null;
		}

		IUIObject IPaintDCHost.BuildUIObject(SeriesPointIndex index)
		{
			return new PointUIObject(this, index);
		}

		void IAmbient.Repaint(RepaintFlags flags)
		{
			if (updating == 0)
				Invalidate();
		}

		Font IAmbientDisplay.AmbientFont { get { return Font; } }

		Color IAmbientDisplay.GetElementColor(ElementColor element)
		{
			switch (element)
			{
				case ElementColor.RegionAlternateText: return Color.White;
				case ElementColor.RegionBorder: return Color.DimGray;
				case ElementColor.Legend: return Color.LightYellow;
				case ElementColor.ScrollBarBorder: return Color.Gray;
				default: return Color.Black;
			}
		}

		void IHighlightManager.ApplyHighlight(AttributesBase attributes)
		{
			attributes.color = ControlPaint.Light(attributes.color);
		}
	}

	/// <summary>A data point as a UI object: its menu commands toggle its label and set its colours.</summary>
	internal class PointUIObject : IUIObject
	{
		private Chart chart;
		private SeriesPointIndex index;

		internal PointUIObject(Chart chart, SeriesPointIndex index)
		{
			this.chart = chart;
			this.index = index;
		}

		HitType IHitTestElement.HitType { get { return HitType.Point; } }
		object IHitTestElement.ContextData { get { return null; } }

		object IUIObject.GetValue(UIValue value)
		{
			return value == UIValue.Series ? index.Series : value == UIValue.Point ? (object)index.Point : null;
		}

		int IUIObject.GetCommandMenu() { return -1; }
		string IUIObject.GetString(UIString s) { return null; }
		bool IUIObject.MouseTrack(int x, int y) { return false; }

		void IUIObject.OnCommandEvent(object sender, CommandsEventArgs e, ref bool handled)
		{
			PointAttributes pa = chart.Points[index.Series, index.Point];
			Color[] palette = ((IContainerX)chart).GetPaletteColors();
			if (e.nID == 29466)
				pa.PointLabels.Visible = !pa.PointLabels.Visible;
			else if (e.nID == 29468 && e.nID2 < palette.Length)
				pa.Color = palette[e.nID2];
			else if (e.nID == 29469 && e.nID2 < palette.Length)
				pa.PointLabels.TextColor = palette[e.nID2];
			else
				return;
			handled = true;
		}
	}
}
