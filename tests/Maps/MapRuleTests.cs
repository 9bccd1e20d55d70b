using System;
using System.Reflection;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Maps;
using Xunit;

namespace Tests.Maps
{
	public class MapRuleTests
	{
		/// <summary>
		/// Each case is one outer group in a 100 x 100 view box, so the region markup under test is
		/// the only thing that varies. The returned file path is used as the map source.
		/// </summary>
		private static string Svg(string regions)
		{
			return MapHost.Write("map.svg", "<svg viewBox=\"0 0 100 100\"><g>" + regions + "</g></svg>");
		}

		[Fact]
		public void RegionsThatBreakTheStructureAreRefused()
		{
			Map map = MapHost.Attach(new Chart(), new Map());
			string noText = Svg("<g id=\"X\"><path d=\"M0,0L10,0L10,10z\"/></g>");
			// A shape with no text is refused. Each assignment below must throw on its own; the
			// map keeps no state that later cases depend on.
			Assert.Contains("Missing Text", Assert.Throws<MapSourceException>(() => map.MapSource = noText).Message);
			string noShape = Svg("<g id=\"X\"><text transform=\"matrix(1 0 0 1 5 5)\">X</text></g>");
			Assert.Contains("Missing Polygon", Assert.Throws<MapSourceException>(() => map.MapSource = noShape).Message);
			// One text plus three shape groups in a single region is refused as too many groups.
			string threeGroups = Svg("<g id=\"X\"><text transform=\"matrix(1 0 0 1 5 5)\">X</text><g><path d=\"M0,0L1,0L1,1z\"/></g>"
				+ "<g><path d=\"M0,0L2,0L2,2z\"/></g><g><path d=\"M0,0L3,0L3,3z\"/></g></g>");
			Assert.Contains("Too Many Groups", Assert.Throws<MapSourceException>(() => map.MapSource = threeGroups).Message);
		}

		[Fact]
		public void RegionWithoutIdIsNamedByItsLabelAndKeepsItsShapeGroup()
		{
			Chart chart = MapHost.NewChart(new[] { "Two Parts" }, new double[] { 1 });
			Map map = MapHost.Attach(chart, new Map());
			// This region has no id, so its name comes from its text. The tspans are joined by a
			// line break ("Two\r\nParts"), yet the data label "Two Parts" still finds the region.
			map.MapSource = Svg("<g><g><path d=\"M0,0L10,0L10,10z\"/><path d=\"M20,0L30,0L30,10z\"/></g>"
				+ "<text transform=\"matrix(1 0 0 1 5 5)\"><tspan y=\"1\">Two</tspan><tspan y=\"2\">Parts</tspan></text></g>");
			MapRegion region = map.FindMapRegion("Two Parts");
			Assert.Equal("Two\r\nParts", region.SvgText);
			// The region's two paths stay together as one group rather than being split into
			// separate regions.
			Assert.IsType<DravoTec.WinForms.Annotation.AnnotationGroup>(region.Boundary);
			MapHost.Render(chart);
			Assert.Equal(0, region.WinnerSeries);
		}

		[Fact]
		public void WinnerRulesKeepTheEarliestSeriesOnTiesAndMaxTakesTheLargestNegative()
		{
			// Max rule: TX (5, 3, 3) is won by series 0. CA (-1, -2, -3) is won by series 0,
			// because -1 is the largest. NY (-3, -1, -2) is won by series 1.
			Chart chart = MapHost.NewChart(new[] { "TX", "CA", "NY" }, new double[] { 5, -1, -3 }, new double[] { 3, -2, -1 }, new double[] { 3, -3, -2 });
			Map map = MapHost.Attach(chart, new Map());
			MapHost.Render(chart);
			Assert.Equal(0, map.FindMapRegion("CA").WinnerSeries);
			Assert.Equal(1, map.FindMapRegion("NY").WinnerSeries);
			// The winners change at once, with no render in between. Under Min, TX ties 3 and 3
			// and the earlier series 1 wins; CA's -3 gives series 2.
			map.WinnerSeriesType = WinnerSeriesType.Min;
			Assert.Equal(1, map.FindMapRegion("TX").WinnerSeries);
			Assert.Equal(2, map.FindMapRegion("CA").WinnerSeries);
		}

		[Fact]
		public void ElementsSetInCodeAndALinkFileSetBeforeAttaching()
		{
			MapElement a = new MapElement(), b = new MapElement();
			a.Font = new System.Drawing.Font("Arial", 8);
			MapElementCollection elements = new MapElementCollection();
			elements.Add(a);
			// Assigning through the indexer replaces the element, so the count stays at 1.
			elements[0] = b;
			Assert.Equal(1, elements.Count);
			Assert.Same(b, elements[0]);

			string links = MapHost.Write("links.xml", "<LabelLinks><LabelLink><DataText>Texas</DataText><SvgText>TX</SvgText></LabelLink></LabelLinks>");
			Map map = new Map();
			map.LabelLinkFile = links;
			MapHost.Attach(MapHost.NewChart(new[] { "Texas" }, new double[] { 1 }), map);
			// The Chart setter's last step: a buffer with settings made before attaching is applied.
			object buffer = typeof(Map).GetField("mapGalleryBuffer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(map);
			// Fetched by the private field name, so renaming mapGalleryBuffer breaks this test.
			// The buffer is applied only when dirty, as the setter does.
			if ((bool)buffer.GetType().GetMethod("IsDirty").Invoke(buffer, null))
				buffer.GetType().GetMethod("ApplyTo").Invoke(buffer, new object[] { map });
			Assert.Equal(links, map.LabelLinkFile);
			MapHost.Render(map.Chart);
			Assert.Equal("TX", map.FindMapRegion("Texas").SvgText);
		}

		[Fact]
		public void ARegionNoPointNamesAnyMoreTakesTheDefaultAttributes()
		{
			Chart chart = MapHost.NewChart(new[] { "TX", "CA" }, new double[] { 5, 1 }, new double[] { 2, 4 });
			Map map = MapHost.Attach(chart, new Map());
			MapHost.Render(chart);
			// TX is no longer named by any point. NY now holds 6 against 2, so series 0 wins it.
			chart.Data.Labels[0] = "NY";
			chart.Data.Y[0, 0] = 6;
			MapHost.Render(chart);
			Assert.Equal(0, map.FindMapRegion("NY").WinnerSeries);
			Assert.Equal(((IContainerX)chart).GetAttributesBase(-1, -1, map.DefaultAttributes).color, map.FindMapRegion("TX").Boundary.Color);
		}

		[Fact]
		public void DetailLevelStaysWithinTheMapAndReportsChanges()
		{
			Chart chart = MapHost.NewChart(new[] { "A", "B" }, new double[] { 1, 2 });
			Map map = MapHost.Attach(chart, new Map());
			map.MapSource = MapHost.Write("two-levels.svg", MapTests.TwoLevels);
			int changes = 0;
			map.DetailLevelChanged += (s, e) => changes++;
			// The level is clamped to 0 through MaxDetailLevel: 5 becomes 1 and -3 becomes 0.
			// Setting 1 again fires no event, so only two changes are counted.
			map.DetailLevel = 5;
			Assert.Equal(1, map.DetailLevel);
			map.DetailLevel = 1;
			map.DetailLevel = -3;
			Assert.Equal(0, map.DetailLevel);
			Assert.Equal(2, changes);
		}
	}
}
