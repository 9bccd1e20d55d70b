using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;
using DravoTec.WinForms.Maps;
using DravoTec.WinForms.Maps.Editors;
using Xunit;

namespace Tests.Maps
{
	/// <summary>
	/// Exposes the protected input handlers so mouse and key input can be driven without a user.
	/// </summary>
	public class MapChart : Chart
	{
		public void Press(int x, int y, MouseButtons b = MouseButtons.Left) { OnMouseDown(new MouseEventArgs(b, 1, x, y, 0)); }
		public void Move(int x, int y) { OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, y, 0)); }
		public void Release(int x, int y) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
		public void Key(Keys key) { OnKeyDown(new KeyEventArgs(key)); }
		/// <summary>A key as a window gets it: dialog keys (such as focus moves) first, then the control.</summary>
		public void WindowKey(Keys key)
		{
			// Reading Handle creates the window. If PreProcessMessage takes the key as a dialog
			// key, WndProc never sees it.
			Message m = Message.Create(Handle, 0x100, (IntPtr)key, IntPtr.Zero);
			if (!PreProcessMessage(ref m))
				WndProc(ref m);
		}
	}

	public class MapUiTests
	{
		private static Map TwoLevelMap(Chart chart)
		{
			Map map = MapHost.Attach(chart, new Map());
			map.MapSource = MapHost.Write("two-levels.svg", MapTests.TwoLevels);
			return map;
		}

		private static MapChart NewChart()
		{
			// North holds (3, 5) and is won by series 1; South holds (12, 2) and is won by series
			// 0.
			return MapHost.NewChart<MapChart>(new[] { "A", "B", "C", "D" }, new double[] { 1, 2, 5, 7 }, new double[] { 4, 1, 1, 1 });
		}

		private static Point Centre(Map map, string region)
		{
			Rectangle b = map.FindMapRegion(region).Boundary.ObjectBounds;
			// The region's bounds centre, in chart pixels.
			return map.ConvertPointToScale(new Point(b.X + b.Width / 2, b.Y + b.Height / 2));
		}

		[Fact]
		public void DetailLevelFollowsTheToolbarButtonsAndMenuCommands()
		{
			MapChart chart = NewChart();
			Map map = TwoLevelMap(chart);
			int less = map.GetMapCommandID(MapCommandId.LessDetailed), more = map.GetMapCommandID(MapCommandId.MoreDetailed);
			int n = chart.ToolBar.Length;
			// The toolbar ends with a separator (-1), then less, then more. At level 0 "less"
			// starts disabled.
			Assert.Equal(new[] { -1, less, more }, new[] { chart.ToolBar[n - 3].CommandId, chart.ToolBar[n - 2].CommandId, chart.ToolBar[n - 1].CommandId });
			Assert.False(chart.Commands[less].Enabled);
			int changes = 0;
			map.DetailLevelChanged += (s, e) => changes++;
			chart.Commands.Execute(chart.ToolBar, more, -1);
			Assert.Equal(1, map.DetailLevel);
			// Level 1 equals MaxDetailLevel, so "more" turns off.
			Assert.False(chart.Commands[more].Enabled);
			Assert.True(chart.Commands[less].Enabled);
			chart.Commands.Execute(chart.ToolBar, less, -1);
			Assert.Equal(0, map.DetailLevel);
			Assert.Equal(2, changes);
		}

		[Fact]
		public void DrillDownShowsTheChildrenWithATitleTrailAndCancelGoesBack()
		{
			MapChart chart = NewChart();
			Map map = TwoLevelMap(chart);
			MapRegion north = map.FindMapRegion("North");
			MapHost.Render(chart);
			Point home = Centre(map, "North");
			List<string> log = new List<string>();
			map.DrillingDown += (s, e) => log.Add("DrillingDown " + e.Region.DataText);
			map.DrilledDown += (s, e) => log.Add("DrilledDown");
			map.CancellingDrillDown += (s, e) => log.Add("CancellingDrillDown " + e.Region.DataText);
			map.CancelledDrillDown += (s, e) => log.Add("CancelledDrillDown");
			north.DrillDownTo();
			MapHost.Render(chart);
			Assert.Same(north, map.DrillDownMapRegion);
			Assert.Equal(1, map.DetailLevel);
			Assert.Equal("North", chart.Titles[0].Text);
			// The children fill the view; the other parent's regions are hidden.
			Assert.True(Centre(map, "A").X < home.X && Centre(map, "B").X > home.X);
			Assert.True(map.FindMapRegion("A").Boundary.Visible);
			Assert.False(map.FindMapRegion("C").Boundary.Visible);
			Assert.Equal(2, map.VisibleMapRegions.Count);

			map.CancelDrillDown();
			Assert.Null(map.DrillDownMapRegion);
			Assert.Equal(0, map.DetailLevel);
			Assert.Empty(chart.Titles);
			Assert.True(map.FindMapRegion("C").Boundary.Visible);
			MapHost.Render(chart);
			// Cancelling restores the exact former position.
			Assert.Equal(home, Centre(map, "North"));
			Assert.Equal(new[] { "DrillingDown North", "DrilledDown", "CancellingDrillDown North", "CancelledDrillDown" }, log);
		}

		[Fact]
		public void HandledDrillingDownAndCancellingEventsStopTheChange()
		{
			Map map = TwoLevelMap(NewChart());
			// In Hide mode, a handled DrillingDown leaves no drill-down region, and a handled
			// CancellingDrillDown keeps the drill.
			map.DrillDownMode = DrillDownMode.Hide;
			bool refuse = true;
			map.DrillingDown += (s, e) => e.Handled = refuse;
			map.CancellingDrillDown += (s, e) => e.Handled = true;
			map.FindMapRegion("South").DrillDownTo();
			Assert.Null(map.DrillDownMapRegion);
			refuse = false;
			map.FindMapRegion("South").DrillDownTo();
			Assert.Equal("South", map.DrillDownMapRegion.DataText);
			// Hide leaves the other regions drawn.
			Assert.True(map.FindMapRegion("A").Boundary.Visible);
			map.CancelDrillDown();
			Assert.Equal("South", map.DrillDownMapRegion.DataText);
			// A region of the finest level has nothing to drill into.
			Assert.False(((MapRegion)map.FindMapRegion("C")).Level < map.MaxDetailLevel);
		}

		[Fact]
		public void ARegionHiddenByADrillDownKeepsItsLabel()
		{
			// Builds one region: its id, a label at (x, 50), then the inner markup.
			Func<string, int, string, string> g = (id, x, inner) => "<g id=\"" + id + "\"><text transform=\"matrix(1 0 0 1 " + x + " 50)\">" + id + "</text>" + inner + "</g>";
			// Three levels: West > NW > A and East > NE > B.
			string svg = "<svg viewBox=\"0 0 200 100\"><g>" + g("West", 50, "<g>" + g("NW", 50, "<g>" + g("A", 50, "<rect x=\"0\" y=\"0\" width=\"100\" height=\"100\"/>") + "</g>") + "</g>")
				+ g("East", 150, "<g>" + g("NE", 150, "<g>" + g("B", 150, "<rect x=\"100\" y=\"0\" width=\"100\" height=\"100\"/>") + "</g>") + "</g>") + "</g></svg>";
			MapChart chart = MapHost.NewChart<MapChart>(new[] { "A", "B" }, new double[] { 1, 2 });
			Map map = MapHost.Attach(chart, new Map());
			map.MapSource = MapHost.Write("three-levels.svg", svg);
			map.DrillDownMode = DrillDownMode.Hide;
			// Each level is rendered once before the format changes.
			map.DetailLevel = 1;
			MapHost.Render(chart);
			map.DetailLevel = 0;
			MapHost.Render(chart);
			chart.AllSeries.PointLabels.Format = "%v";
			map.FindMapRegion("West").DrillDownTo();
			MapHost.Render(chart);
			// NE is hidden by the drill into West, and under "%v" it still shows its own name.
			Assert.Equal("NE", ((DravoTec.WinForms.Annotation.AnnotationText)map.FindMapRegion("NE").Text).Text);
		}

		[Fact]
		public void ZoomToFillsTheViewAndCancelZoomReturns()
		{
			MapChart chart = NewChart();
			Map map = TwoLevelMap(chart);
			map.DetailLevel = 1;
			MapHost.Render(chart);
			Point home = Centre(map, "B");
			map.FindMapRegion("B").ZoomTo();
			MapHost.Render(chart);
			Rectangle b = map.FindMapRegion("B").Boundary.ObjectBounds;
			Point topLeft = map.ConvertPointToScale(b.Location), bottomRight = map.ConvertPointToScale(new Point(b.Right, b.Bottom));
			Rectangle plot = chart.PlotArea;
			// B is fitted by its width into the plot area.
			Assert.InRange(topLeft.X, plot.Left - 6, plot.Left + 6);
			Assert.InRange(bottomRight.X, plot.Right - 20, plot.Right);
			Assert.InRange(topLeft.Y, plot.Top - 6, plot.Top + 6);
			Assert.Equal(1, map.DetailLevel);
			map.CancelZoom();
			MapHost.Render(chart);
			Assert.Equal(home, Centre(map, "B"));
		}

		[Fact]
		public void RubberBandScrollBarDragAndArrowKeysMoveTheView()
		{
			MapChart chart = NewChart();
			// Zoom enables the rubber band that Press and Release draw.
			chart.Zoom = true;
			Map map = TwoLevelMap(chart);
			map.DetailLevel = 1;
			MapHost.Render(chart);
			Point a = Centre(map, "A");
			// Drag a band around A's middle: A is shown larger.
			chart.Press(a.X - 20, a.Y - 10);
			chart.Release(a.X + 20, a.Y + 10);
			// The first paint reserves the scroll bars' room, the next fits the band within it.
			MapHost.Render(chart);
			MapHost.Render(chart);
			Rectangle ab = map.FindMapRegion("A").Boundary.ObjectBounds;
			int width = map.ConvertPointToScale(new Point(ab.Right, ab.Y)).X - map.ConvertPointToScale(ab.Location).X;
			Assert.True(width > chart.PlotArea.Width, "zoomed width " + width);

			// The vertical bar at the plot area's right edge scrolls the view up as it is dragged down.
			Rectangle plot = chart.PlotArea;
			Point before = Centre(map, "A");
			// Eight pixels inside the right edge is on the vertical bar; the drag is 40 pixels
			// down.
			chart.Press(plot.Right - 8, plot.Top + 20);
			chart.Move(plot.Right - 8, plot.Top + 60);
			chart.Release(plot.Right - 8, plot.Top + 60);
			MapHost.Render(chart);
			Point scrolled = Centre(map, "A");
			Assert.True(scrolled.Y < before.Y, before + " -> " + scrolled);
			Assert.Equal(before.X, scrolled.X);

			// Up moves the content down, and Right moves it left.
			chart.Key(Keys.Up);
			MapHost.Render(chart);
			Assert.True(Centre(map, "A").Y > scrolled.Y);
			chart.Key(Keys.Right);
			MapHost.Render(chart);
			Assert.True(Centre(map, "A").X < scrolled.X);
		}

		[Fact]
		public void HitTestTooltipMenuAndHighlightWorkOnTheRegionUnderTheMouse()
		{
			MapChart chart = NewChart();
			chart.ToolTipFormat = "%l: %v";
			Map map = TwoLevelMap(chart);
			MapHost.Render(chart);
			Point south = Centre(map, "South");
			IUIObject hit;
			// HitTest reads the scale from this; series 0 is tested.
			PaintMarkBase pmb = new PaintMarkBase();
			pmb.m_scaleInfo = chart.ScaleInfo;
			Assert.True(((IGalleryTypeHitTest)map.MapGallery).HitTest(0, pmb, south.X, south.Y, out hit));
			Assert.Same(map.FindMapRegion("South"), hit);
			// South's series 0 value is 5 + 7 = 12.
			Assert.Equal("South: 12", hit.GetString(UIString.ToolTip));
			// Map units to chart pixels: the 266 x 133 map is fitted by width into the plot area and centred.
			Assert.Equal(new[] { new Point(chart.PlotArea.Left + 167, chart.PlotArea.Top + 72 + 83), Point.Empty }, map.ConvertPointsToScale(new[] { new Point(100, 50), Point.Empty }));

			HighlightEventArgs highlight = null;
			((DravoTec.WinForms.Internal.Highlight.IHighlightManager)chart.Highlight).Highlighted += (s, e) => highlight = e;
			chart.Move(south.X, south.Y);
			Assert.NotNull(highlight.Resolver);

			// Right click: the menu's "drill down to" drills into the region.
			chart.Press(south.X, south.Y, MouseButtons.Right);
			ToolStripItem drill = null;
			foreach (ToolStripItem item in chart.Commands.ShownMenu.Items)
				if (item.Text.EndsWith("South") && item.Text.StartsWith("Drill"))
					drill = item;
			drill.PerformClick();
			Assert.Equal("South", map.DrillDownMapRegion.DataText);

			// A region's link expands its macros.
			Link link = new Link();
			// $DataText and $Value expand to C and its value 5. The link is set through a
			// non-public property.
			link.Url = "http://x/?r=$DataText&v=$Value";
			MapRegion c = map.FindMapRegion("C");
			c.GetType().GetProperty("Link", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(c, link);
			Assert.Equal("http://x/?r=C&v=5", ((Link)((IUIObject)c).GetValue(UIValue.Link)).Url);
		}

		[Fact]
		public void TheRegionUnderTheMousePaintsLighterUntilTheMouseLeavesIt()
		{
			MapChart chart = NewChart();
			Map map = TwoLevelMap(chart);
			map.DetailLevel = 1;
			MapRegion a = map.FindMapRegion("A"), b = map.FindMapRegion("B");
			Bitmap plain = MapHost.Render(chart);
			Point pa = Centre(map, "A"), pb = Centre(map, "B");
			chart.Move(pa.X, pa.Y);
			Bitmap lit = MapHost.Render(chart);
			Assert.True(MapTests.PixelInside(map, lit, a).GetBrightness() > MapTests.PixelInside(map, plain, a).GetBrightness());
			// Only the region under the mouse changes; B's pixel is the same.
			Assert.Equal(MapTests.PixelInside(map, plain, b), MapTests.PixelInside(map, lit, b));
			chart.Move(pb.X, pb.Y);
			lit = MapHost.Render(chart);
			Assert.Equal(MapTests.PixelInside(map, plain, a), MapTests.PixelInside(map, lit, a));
			Assert.NotEqual(MapTests.PixelInside(map, plain, b), MapTests.PixelInside(map, lit, b));
			// (1, 1) lies off every region, so B returns to its plain colour.
			chart.Move(1, 1);
			lit = MapHost.Render(chart);
			Assert.Equal(MapTests.PixelInside(map, plain, b), MapTests.PixelInside(map, lit, b));
		}

		[Fact]
		public void ArrowKeysInAWindowScrollTheZoomedMap()
		{
			using (Form form = new Form())
			{
				MapChart chart = NewChart();
				// The button lets arrow keys move focus away. The test checks that the chart keeps
				// focus and the Down key scrolls instead.
				form.Controls.Add(new Button());
				form.Controls.Add(chart);
				form.Show();
				Map map = TwoLevelMap(chart);
				map.DetailLevel = 1;
				map.FindMapRegion("B").ZoomTo();
				MapHost.Render(chart);
				Point before = Centre(map, "B");
				chart.Focus();
				chart.WindowKey(Keys.Down);
				MapHost.Render(chart);
				Assert.True(chart.Focused);
				Assert.True(Centre(map, "B").Y < before.Y);
			}
		}

		[Fact]
		public void RegionMenuTogglesItsPointLabelAndSetsItsColoursFromThePalette()
		{
			MapChart chart = NewChart();
			Map map = TwoLevelMap(chart);
			map.DetailLevel = 1;
			MapHost.Render(chart);
			Point a = Centre(map, "A");
			MapRegion region = map.FindMapRegion("A");
			// A is point 0, so these are the attributes of A's winning series.
			PointAttributes point = chart.Points[region.WinnerSeries, 0];
			Color[] palette = ((IContainerX)chart).GetPaletteColors();
			Func<string, ToolStripMenuItem> item = text =>
			{
				// Each lookup right-clicks again, so every item is taken from a freshly shown
				// menu.
				chart.Press(a.X, a.Y, MouseButtons.Right);
				foreach (ToolStripItem i in chart.Commands.ShownMenu.Items)
					if (i.Text == text)
						return (ToolStripMenuItem)i;
				return null;
			};
			bool labels = point.PointLabels.Visible;
			item("Point Labels").PerformClick();
			Assert.NotEqual(labels, point.PointLabels.Visible);
			ToolStripMenuItem colour = item("Point Color");
			// One item per palette colour.
			Assert.Equal(palette.Length, colour.DropDownItems.Count);
			colour.DropDownItems[3].PerformClick();
			Assert.Equal(palette[3], point.Color);
			item("Label Color").DropDownItems[5].PerformClick();
			Assert.Equal(palette[5], point.PointLabels.TextColor);
		}

		[Fact]
		public void ExportedMapImportsIntoANewMapWithItsRegionsAndSettings()
		{
			MapChart chart = NewChart();
			Map map = TwoLevelMap(chart);
			map.DrillDownMode = DrillDownMode.Hide;
			map.TitleSeparator = " / ";
			map.WinnerSeriesType = WinnerSeriesType.Min;
			map.LabelLinks.Add(new LabelLink("Alpha", "A", "First", null));
			MemoryStream stream = new MemoryStream();
			Assert.True(map.ExportMap(stream));

			MapChart other = NewChart();
			Map copy = MapHost.Attach(other, new Map());
			// The stream is rewound before import.
			stream.Position = 0;
			copy.ImportMap(stream);
			MapHost.Render(other);
			Assert.Equal(1, copy.MaxDetailLevel);
			// The link makes region A's data text "Alpha"; its SVG text stays "A".
			Assert.Equal(new[] { "Alpha", "B", "C", "D" }, Texts(copy.MaxDetailRegions));
			Assert.Equal(DrillDownMode.Hide, copy.DrillDownMode);
			Assert.Equal(" / ", copy.TitleSeparator);
			Assert.Equal(WinnerSeriesType.Min, copy.WinnerSeriesType);
			Assert.Equal("A", copy.MaxDetailRegions[0].SvgText);
			// Min is carried over: North (3, 5) is won by series 0.
			Assert.Equal(0, copy.FindMapRegion("North").WinnerSeries);
		}

		private static string[] Texts(VisibleMapRegions regions)
		{
			List<string> texts = new List<string>();
			foreach (MapRegion r in regions)
				texts.Add(r.DataText);
			return texts.ToArray();
		}

		/// <summary>
		/// Acts as editor context, service provider and editor service. DropDownControl selects
		/// Pick in the list instead of showing it, and dialogs return Cancel.
		/// </summary>
		private class EditorHost : ITypeDescriptorContext, IServiceProvider, IWindowsFormsEditorService
		{
			private readonly object instance;
			internal string Pick;
			internal EditorHost(object instance) { this.instance = instance; }
			public IContainer Container { get { return null; } }
			public object Instance { get { return instance; } }
			public PropertyDescriptor PropertyDescriptor { get { return TypeDescriptor.GetProperties(instance)["MapSource"]; } }
			public bool OnComponentChanging() { return true; }
			public void OnComponentChanged() { }
			public object GetService(Type t) { return t == typeof(IWindowsFormsEditorService) ? this : null; }
			public void CloseDropDown() { }
			public DialogResult ShowDialog(Form f) { return DialogResult.Cancel; }
			public void DropDownControl(Control c)
			{
				ListBox list = (ListBox)c.Controls[0];
				list.SelectedIndex = list.Items.IndexOf(Pick);
			}
		}

		private class LinkFileEditor : DravoTec.WinForms.Maps.Internal.LabelLinkEditor
		{
			/// <summary>
			/// Exposes the protected InitializeDialog so the filter can be read.
			/// </summary>
			internal OpenFileDialog Dialog() { OpenFileDialog d = new OpenFileDialog(); InitializeDialog(d); return d; }
		}

		[Fact]
		public void DesignTimeEditorsAndDesignData()
		{
			// The Test folder is created in the map library and is always deleted in finally.
			string library = ProductInfo.GetSubdirectory(Path.Combine("Extensions", "Maps", "Library"));
			Directory.CreateDirectory(Path.Combine(library, "Test"));
			File.WriteAllText(Path.Combine(library, "Test", "two-levels.svg"), MapTests.TwoLevels);
			try
			{
				Chart chart = NewChart();
				Map map = MapHost.Attach(chart, new Map());
				EditorHost host = new EditorHost(map);
				host.Pick = Path.Combine("Test", "two-levels.svg");
				// The current value is passed in; the relative path of the picked file is
				// returned.
				object picked = new MapExternalEditor().EditValue(host, host, Path.Combine("US", "Continental-USA-StatesAbrev.svg"));
				Assert.Equal(host.Pick, picked);
				host.PropertyDescriptor.SetValue(map, picked);
				Assert.Equal(1, map.MaxDetailLevel);

				// LabelLinkFile's editor picks an XML file.
				Assert.IsType<DravoTec.WinForms.Maps.Internal.LabelLinkEditor>(TypeDescriptor.GetProperties(map)["LabelLinkFile"].GetEditor(typeof(System.Drawing.Design.UITypeEditor)));
				Assert.Equal("Xml Files (*.xml)|*.xml", new LinkFileEditor().Dialog().Filter);
				// Outside Visual Studio there is no project folder; an object that is no component has no
				// site, and the editor goes on to the base file picker (which Mono leaves unwritten).
				Component component = new Component();
				new Container().Add(component);
				Assert.Equal(string.Empty, MapExternalEditor.GetProjectPath(component.Site));
				// Only a NullReferenceException fails this; any other exception passes.
				Assert.IsNotType<NullReferenceException>(Record.Exception(() => new DravoTec.WinForms.Maps.Internal.LabelLinkEditor().EditValue(new EditorHost(new object()), new System.ComponentModel.Design.ServiceContainer(), "a.xml")));

				// The starter link file lists every finest region; the wizard only names the file.
				string links = MapHost.Write("links.xml", map.DummyLabelLinkFile.OuterXml);
				map.SetLabelLinkFileWizard(links);
				Assert.Equal(links, map.LabelLinkFile);
				map.LabelLinkFile = links;
				Assert.Equal(4, map.LabelLinks.Count);

				IGalleryDesign design = (IGalleryDesign)((IGalleryType)map.MapGallery).GetAttr(0, GalleryAttribute.WizardType, null, null);
				// The design data asks for one point per finest region, labelled in SVG order, so
				// index 2 is C.
				Assert.Equal(4, design.DesiredPoints);
				Assert.Equal("C", design.GetLabel(2));
			}
			finally
			{
				Directory.Delete(Path.Combine(library, "Test"), true);
			}
		}
	}
}
