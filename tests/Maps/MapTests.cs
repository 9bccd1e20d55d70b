using System.ComponentModel;
using System.Drawing;
using DravoTec.WinForms;
using DravoTec.WinForms.Annotation;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Maps;
using Xunit;

namespace Tests.Maps
{
	public class MapTests
	{
		// Parents North (regions A, B) and South (C, D): a map of two levels.
		internal const string TwoLevels = @"<svg viewBox=""0 0 200 100""><g style=""font-family:Arial;font-size:8"">
<g id=""North""><text transform=""matrix(1 0 0 1 100 8)"">North</text><g>
<g id=""A""><path d=""M0,0L100,0L100,50L0,50z""/><text transform=""matrix(1 0 0 1 50 25)"">A</text></g>
<g id=""B""><polygon points=""100,0 200,0 200,50 100,50""/><text transform=""matrix(1 0 0 1 150 25)"">B</text></g></g></g>
<g id=""South""><text transform=""matrix(1 0 0 1 100 92)"">South</text><g>
<g id=""C""><rect x=""0"" y=""50"" width=""100"" height=""50""/><text transform=""matrix(1 0 0 1 50 75)"">C</text></g>
<g id=""D""><path d=""M100,50L200,50L200,100L100,100z""/><text transform=""matrix(1 0 0 1 150 75)"">D</text></g></g></g>
</g></svg>";

		/// <summary>
		/// With point -1 and no defaults, this is the series colour a winning region is filled
		/// with.
		/// </summary>
		private static Color SeriesColor(Chart chart, int series)
		{
			return ((IContainerX)chart).GetAttributesBase(series, -1, null).color;
		}

		/// <summary>
		/// A quarter of the width in and half the height down, in map units, converted to chart
		/// pixels. For TwoLevels this stays off the label drawn at each region's centre.
		/// </summary>
		internal static Color PixelInside(Map map, Bitmap bmp, MapRegion region)
		{
			Rectangle b = region.Boundary.ObjectBounds;
			Point p = map.ConvertPointToScale(new Point(b.X + b.Width / 4, b.Y + b.Height / 2));
			return bmp.GetPixel(p.X, p.Y);
		}

		private static Map TwoLevelMap(Chart chart)
		{
			Map map = MapHost.Attach(chart, new Map());
			map.MapSource = MapHost.Write("two-levels.svg", TwoLevels);
			return map;
		}

		[Fact]
		public void AttachingToAChartIsRefusedByTheLicenceCheck()
		{
			Chart chart = new Chart();
			Map map = new Map();
			// After the refusal neither side refers to the other. A failed attach must leave no
			// half-made link.
			Assert.Throws<LicenseException>(() => map.Chart = chart);
			Assert.Null(map.Chart);
			Assert.Empty(chart.Extensions);
		}

		[Fact]
		public void DefaultMapColoursEachRegionByItsMaxWinnerSeries()
		{
			Chart chart = MapHost.NewChart(new[] { "TX", "CA" }, new double[] { 5, 1 }, new double[] { 2, 4 });
			Map map = MapHost.Attach(chart, new Map());
			MapHost.Render(chart);
			// The default map source gives 48 regions at the finest level.
			Assert.Equal(48, map.MaxDetailRegions.Count);
			Assert.Equal(0, map.FindMapRegion("TX").WinnerSeries);
			Assert.Equal(SeriesColor(chart, 0), map.FindMapRegion("TX").Boundary.Color);
			// TX is 5 against 2, so series 0 wins; CA is 1 against 4, so series 1 wins.
			Assert.Equal(SeriesColor(chart, 1), map.FindMapRegion("CA").Boundary.Color);
			// A region no point names takes the default attributes.
			Assert.Equal(-1, map.FindMapRegion("ME").WinnerSeries);
			Assert.Equal(((IContainerX)chart).GetAttributesBase(-1, -1, map.DefaultAttributes).color, map.FindMapRegion("ME").Boundary.Color);
		}

		[Fact]
		public void MinWinnerSeriesAndTheWinnerCallbackChooseTheColour()
		{
			Chart chart = MapHost.NewChart(new[] { "TX", "CA" }, new double[] { 5, 1 }, new double[] { 2, 4 });
			Map map = MapHost.Attach(chart, new Map());
			// Under Min, TX's 2 gives series 1 and CA's 1 gives series 0.
			map.WinnerSeriesType = WinnerSeriesType.Min;
			MapHost.Render(chart);
			Assert.Equal(SeriesColor(chart, 1), map.FindMapRegion("TX").Boundary.Color);
			Assert.Equal(SeriesColor(chart, 0), map.FindMapRegion("CA").Boundary.Color);

			// Values are indexed by series. The callback only takes effect after Recalculate, and
			// TX keeps its Min winner.
			map.WinnerCallback += (s, e) => { if (e.Label == "CA" && e.Values[1] == 4) e.WinnerSeries = 1; };
			map.Recalculate();
			MapHost.Render(chart);
			Assert.Equal(1, map.FindMapRegion("CA").WinnerSeries);
			Assert.Equal(1, map.FindMapRegion("TX").WinnerSeries);
		}

		[Fact]
		public void TwoLevelMapSumsChildrenIntoParentsAtTheCoarserLevel()
		{
			// North holds A + B: (1 + 2, 4 + 1) = (3, 5), won by series 1. South holds C + D: (12,
			// 2), won by series 0. Series 0 totals 3 + 12 = 15, and everything totals 15 + 7 = 22.
			Chart chart = MapHost.NewChart(new[] { "A", "B", "C", "D" }, new double[] { 1, 2, 5, 7 }, new double[] { 4, 1, 1, 1 });
			Map map = TwoLevelMap(chart);
			Assert.Equal(1, map.MaxDetailLevel);
			Assert.Equal(0, map.DetailLevel);
			Bitmap bmp = MapHost.Render(chart);
			// One point per parent region: North = A + B, South = C + D; a finer region answers as its parent.
			MapRegion north = map.FindMapRegion("North");
			Assert.Same(north, map.FindMapRegion("A"));
			Assert.Equal(2, map.Data.NValues);
			Assert.Equal(3, north[0]);
			Assert.Equal(5, north[1]);
			Assert.Equal(15, map.Data.GetSeriesTotal(0));
			Assert.Equal(22, map.Data.GetAllTotal());
			// The parent's winner colours every shape in it.
			Assert.Equal(1, north.WinnerSeries);
			foreach (AnnotationObject shape in ((AnnotationGroup)north.Boundary).List)
				if (shape is AnnotationPolygon)
					Assert.Equal(SeriesColor(chart, 1), shape.Color);
			// The parents' shapes are drawn where the map is fitted into the plot area.
			Assert.Equal(SeriesColor(chart, 1).ToArgb(), PixelInside(map, bmp, north).ToArgb());
			Assert.Equal(SeriesColor(chart, 0).ToArgb(), PixelInside(map, bmp, map.FindMapRegion("South")).ToArgb());

			// At level 1 each region has its own point: A (1, 4) goes to series 1 and B (2, 1) to
			// series 0.
			map.DetailLevel = 1;
			MapHost.Render(chart);
			Assert.Equal(4, map.Data.NValues);
			Assert.Equal(SeriesColor(chart, 1), map.FindMapRegion("A").Boundary.Color);
			Assert.Equal(SeriesColor(chart, 0), map.FindMapRegion("B").Boundary.Color);
		}

		[Fact]
		public void LabelsFollowLabelStyles()
		{
			Chart chart = MapHost.NewChart(new[] { "A", "B", "C", "D" }, new double[] { 1, 2, 5, 7 });
			Map map = TwoLevelMap(chart);
			map.DetailLevel = 1;
			MapHost.Render(chart);
			Assert.True(map.FindMapRegion("A").Text.Visible);
			Assert.True(map.FindMapRegion("North").Text.Visible);

			// At the finer level, parent labels are hidden while child labels stay. ShowNothing
			// hides every label.
			map.LabelStylesSettings.DontShowParentLevels = true;
			MapHost.Render(chart);
			Assert.True(map.FindMapRegion("A").Text.Visible);
			Assert.False(map.FindMapRegion("North").Text.Visible);

			map.LabelStylesSettings.ShowNothing = true;
			MapHost.Render(chart);
			Assert.False(map.FindMapRegion("A").Text.Visible);

			// A paint with no room for the map still ends the chart's update: a change repaints.
			chart.Size = new Size(50, 30);
			MapHost.Render(chart);
			bool repainted = false;
			chart.Invalidated += (s, e) => repainted = true;
			map.LabelStylesSettings.ShowNothing = false;
			Assert.True(repainted);
		}

		[Fact]
		public void PointLabelFormatWritesTheRegionLabels()
		{
			Chart chart = MapHost.NewChart(new[] { "TX" }, new double[] { 5 });
			// %l is the point label and %v its value, giving "TX=5".
			chart.AllSeries.PointLabels.Format = "%l=%v";
			Map map = MapHost.Attach(chart, new Map());
			MapHost.Render(chart);
			Assert.Equal("TX=5", ((AnnotationText)map.FindMapRegion("TX").Text).Text);
		}

		[Fact]
		public void LabelLinkFileMatchesDataLabelsToRegions()
		{
			// The "Nowhere" link has no SVG text and is not kept, so only two links count.
			string file = MapHost.Write("links.xml", @"<LabelLinks>
<LabelLink><DataText>Texas</DataText><SvgText>TX</SvgText><DisplayText>Lone Star</DisplayText></LabelLink>
<LabelLink><DataText>California</DataText><SvgText>CA</SvgText><DisplayText/></LabelLink>
<LabelLink><DataText>Nowhere</DataText></LabelLink></LabelLinks>");
			Chart chart = MapHost.NewChart(new[] { "Texas", "California" }, new double[] { 5, 1 }, new double[] { 2, 4 });
			Map map = MapHost.Attach(chart, new Map());
			map.LabelLinkFile = file;
			Assert.Equal(2, map.LabelLinks.Count);
			MapHost.Render(chart);
			MapRegion texas = map.FindMapRegion("Texas");
			Assert.Equal("TX", texas.SvgText);
			Assert.Equal(SeriesColor(chart, 0), texas.Boundary.Color);
			Assert.Equal(SeriesColor(chart, 1), map.FindMapRegion("California").Boundary.Color);
			Assert.Same(texas, map.FindMapRegion("TX", LabelLinkSearchTypes.FromSvg));
			Assert.Same(texas, map.FindMapRegion("Lone Star", LabelLinkSearchTypes.FromDisplay));
			// The display text replaces the label drawn on the region.
			Assert.Equal("Lone Star", ((AnnotationText)texas.Text).Text);

			// A region already linked is matched by its SVG text when the links change.
			map.LabelLinks.Clear();
			// California now links to TX, so the name Texas finds no region.
			map.LabelLinks.Add(new LabelLink("California", "TX", null, null));
			MapHost.Render(chart);
			Assert.Equal("TX", map.FindMapRegion("California").SvgText);
			Assert.Null(map.FindMapRegion("Texas"));
		}

		[Fact]
		public void LabelLinksAddedInCodeLinkARegion()
		{
			Chart chart = MapHost.NewChart(new[] { "Oregon" }, new double[] { 3 });
			Map map = MapHost.Attach(chart, new Map());
			// The indexer replaces the first link, so one link remains. A region no link names
			// keeps its SVG text as its data text.
			map.LabelLinks.Add(new LabelLink("Texas", "TX", null, null));
			map.LabelLinks[0] = new LabelLink("Oregon", "OR", null, null);
			MapHost.Render(chart);
			Assert.Single(map.LabelLinks);
			Assert.Equal("OR", map.FindMapRegion("Oregon").SvgText);
			Assert.Equal(0, map.FindMapRegion("Oregon").WinnerSeries);
			Assert.Equal("TX", map.FindMapRegion("TX").DataText);
		}

		[Fact]
		public void DataTotalsAndRecalculateFollowTheChartData()
		{
			// Series 0 totals 5 + 1 + 3 = 9; point 2 totals 3 + 9 = 12; all values total 24. A
			// series or point out of range gives -1.
			Chart chart = MapHost.NewChart(new[] { "TX", "CA", "NY" }, new double[] { 5, 1, 3 }, new double[] { 2, 4, 9 });
			Map map = MapHost.Attach(chart, new Map());
			MapHost.Render(chart);
			Assert.Equal(3, map.Data.NValues);
			Assert.Equal(9, map.Data.GetSeriesTotal(0));
			Assert.Equal(12, map.Data.GetPointTotal(2));
			Assert.Equal(24, map.Data.GetAllTotal());
			Assert.Equal(-1, map.Data.GetSeriesTotal(2));
			Assert.Equal(-1, map.Data.GetPointTotal(3));
			Assert.Equal(0, map.FindMapRegion("TX").WinnerSeries);

			// Y[1, 0] is series 1 of TX. Its 8 beats 5, and Recalculate shows this without a
			// render.
			chart.Data.Y[1, 0] = 8;
			map.Recalculate();
			Assert.Equal(1, map.FindMapRegion("TX").WinnerSeries);
			Assert.Equal(8, map.FindMapRegion("TX")[1]);
		}

		[Fact]
		public void RegionWithTwoTextsReachesTheCallerAsMapSourceException()
		{
			string bad = MapHost.Write("two-texts.svg", @"<svg viewBox=""0 0 100 100""><g>
<g id=""X""><path d=""M0,0L10,0L10,10z""/><text transform=""matrix(1 0 0 1 5 5)"">X</text><text transform=""matrix(1 0 0 1 5 8)"">Y</text></g></g></svg>");
			Map map = MapHost.Attach(new Chart(), new Map());
			MapSourceException e = Assert.Throws<MapSourceException>(() => map.MapSource = bad);
			// The message names the region by its id.
			Assert.Contains("Region Name : X", e.Message);
			// So does a file that is no XML.
			Assert.Throws<MapSourceException>(() => map.MapSource = MapHost.Write("broken.svg", "<svg><g>"));
		}

		[Fact]
		public void SvgShapesInTheirCommonFormsLoadInAnyCulture()
		{
			// Ids, a parent with a plain shape group, Z-closed subpaths and spaces in path data, a three-digit
			// fill, points split by spaces, a rect with no x or y, a fractional font size with a unit.
			string file = MapHost.Write("forms.svg", @"<svg viewBox=""0 0 200 100""><g style=""font-family:Arial;font-size:7.5px"">
<path style=""fill:#f00"" d=""M 0 0 L 5 0 L 5 5 Z M 6 0 L 9 0 L 9 3 Z""/>
<g id=""North""><text transform=""matrix(1 0 0 1 100 8)"">N</text><g><path d=""M0,0L9,0L9,9z""/></g><g>
<g id=""A""><path d=""M 0 0 L 90 0 L 90 50 Z""/><text transform=""matrix(1 0 0 1 50 25)"">Alpha</text></g>
<g id=""B""><polyline points=""100 0  200 0  200 50 100 50""/><text transform=""matrix(1 0 0 1 150 25)"">Beta</text></g></g></g>
<g id=""C""><rect width=""100"" height=""50""/><text transform=""matrix(1 0 0 1 50 75)"">Gamma</text></g>
</g></svg>");
			Map map = MapHost.Attach(new Chart(), new Map());
			// A culture with a decimal comma: "7.5px" must still read as 7.5.
			map.Culture = new System.Globalization.CultureInfo("tr-TR");
			map.MapSource = file;
			// The loose top-level path comes first. Its two Z-closed subpaths become two polygons,
			// and the first has three vertices because Z adds none. #f00 expands to 255, 0, 0.
			AnnotationGroup loose = (AnnotationGroup)map.AnnotationObjectsList[0];
			Assert.Equal(2, loose.List.Count);
			Assert.Equal(3, ((AnnotationPolygon)loose.List[0]).Vertices.Count);
			Assert.Equal(Color.FromArgb(255, 0, 0), loose.Color);
			map.DetailLevel = 1;
			// The double spaces between the polyline pairs must not break the pairing: four
			// vertices, read in order.
			Point[] b = (Point[])((AnnotationPolygon)map.FindMapRegion("B").Boundary).Vertices;
			Assert.Equal(4, b.Length);
			Assert.True(b[1].X > b[0].X);
			Assert.Equal(7.5f, ((AnnotationText)map.FindMapRegion("C").Text).Font.Size);
			// The file is closed once read.
			System.IO.File.Open(file, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None).Close();
		}
	}
}
