using System;
using DravoTec.WinForms;
using DravoTec.WinForms.Maps;
using Xunit;

namespace Tests.Maps
{
	public class MapRuleTests
	{
		private static string Svg(string regions)
		{
			return MapHost.Write("map.svg", "<svg viewBox=\"0 0 100 100\"><g>" + regions + "</g></svg>");
		}

		[Fact]
		public void RegionsThatBreakTheStructureAreRefused()
		{
			Map map = MapHost.Attach(new Chart(), new Map());
			string noText = Svg("<g id=\"X\"><path d=\"M0,0L10,0L10,10z\"/></g>");
			Assert.Contains("Missing Text", Assert.Throws<MapSourceException>(() => map.MapSource = noText).Message);
			string noShape = Svg("<g id=\"X\"><text transform=\"matrix(1 0 0 1 5 5)\">X</text></g>");
			Assert.Contains("Missing Polygon", Assert.Throws<MapSourceException>(() => map.MapSource = noShape).Message);
			string threeGroups = Svg("<g id=\"X\"><text transform=\"matrix(1 0 0 1 5 5)\">X</text><g><path d=\"M0,0L1,0L1,1z\"/></g>"
				+ "<g><path d=\"M0,0L2,0L2,2z\"/></g><g><path d=\"M0,0L3,0L3,3z\"/></g></g>");
			Assert.Contains("Too Many Groups", Assert.Throws<MapSourceException>(() => map.MapSource = threeGroups).Message);
		}

		[Fact]
		public void RegionWithoutIdIsNamedByItsLabelAndKeepsItsShapeGroup()
		{
			Chart chart = MapHost.NewChart(new[] { "Two Parts" }, new double[] { 1 });
			Map map = MapHost.Attach(chart, new Map());
			map.MapSource = Svg("<g><g><path d=\"M0,0L10,0L10,10z\"/><path d=\"M20,0L30,0L30,10z\"/></g>"
				+ "<text transform=\"matrix(1 0 0 1 5 5)\"><tspan y=\"1\">Two</tspan><tspan y=\"2\">Parts</tspan></text></g>");
			MapRegion region = map.FindMapRegion("Two Parts");
			Assert.Equal("Two\r\nParts", region.SvgText);
			Assert.IsType<DravoTec.WinForms.Annotation.AnnotationGroup>(region.Boundary);
			MapHost.Render(chart);
			Assert.Equal(0, region.WinnerSeries);
		}

		[Fact]
		public void WinnerRulesKeepTheEarliestSeriesOnTiesAndMaxStartsFromZero()
		{
			Chart chart = MapHost.NewChart(new[] { "TX", "CA" }, new double[] { 5, -1 }, new double[] { 3, -2 }, new double[] { 3, -3 });
			Map map = MapHost.Attach(chart, new Map());
			MapHost.Render(chart);
			Assert.Equal(0, map.FindMapRegion("CA").WinnerSeries);
			map.WinnerSeriesType = WinnerSeriesType.Min;
			Assert.Equal(1, map.FindMapRegion("TX").WinnerSeries);
			Assert.Equal(2, map.FindMapRegion("CA").WinnerSeries);
		}

		[Fact]
		public void DetailLevelStaysWithinTheMapAndReportsChanges()
		{
			Chart chart = MapHost.NewChart(new[] { "A", "B" }, new double[] { 1, 2 });
			Map map = MapHost.Attach(chart, new Map());
			map.MapSource = MapHost.Write("two-levels.svg", MapTests.TwoLevels);
			int changes = 0;
			map.DetailLevelChanged += (s, e) => changes++;
			map.DetailLevel = 5;
			Assert.Equal(1, map.DetailLevel);
			map.DetailLevel = 1;
			map.DetailLevel = -3;
			Assert.Equal(0, map.DetailLevel);
			Assert.Equal(2, changes);
		}
	}
}
