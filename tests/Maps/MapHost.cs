using System.Drawing;
using System.IO;
using System.Reflection;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Maps;

namespace Tests.Maps
{
	/// <summary>
	/// Puts a Map on a chart behind the licence check: the steps IExtensionX.Attach and the
	/// Map.Chart setter take once the check has passed (PARTS.md).
	/// </summary>
	internal static class MapHost
	{
		/// <summary>Writes a test map or link file to a folder of its own and returns its path.</summary>
		internal static string Write(string name, string text)
		{
			string dir = Path.Combine(Path.GetTempPath(), "maps-" + System.Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string path = Path.Combine(dir, name);
			File.WriteAllText(path, text);
			return path;
		}

		internal static Chart NewChart(string[] labels, params double[][] series)
		{
			return NewChart<Chart>(labels, series);
		}

		internal static T NewChart<T>(string[] labels, params double[][] series) where T : Chart, new()
		{
			T chart = new T();
			chart.Size = new Size(500, 400);
			chart.AllSeries.PointLabels.Visible = true;
			chart.Data.Series = series.Length;
			chart.Data.Points = labels.Length;
			for (int p = 0; p < labels.Length; p++)
			{
				chart.Data.Labels[p] = labels[p];
				for (int s = 0; s < series.Length; s++)
					chart.Data.Y[s, p] = series[s][p];
			}
			return chart;
		}

		internal static Map Attach(Chart chart, Map map)
		{
			((IRequiresAmbient)map).SetAmbient(chart);
			typeof(Map).GetField("chart", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(map, chart);
			chart.RandomData.Style |= RandomDataStyles.AutoEmptyMaps;
			map.MapGallery.AttachMap(map);
			((IExtensionX)map).InitializeCommands(chart.Commands);
			// The map sits in the chart's extensions (for keys) without a second Attach.
			((System.Collections.IList)typeof(System.Collections.CollectionBase).GetProperty("InnerList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(chart.Extensions)).Add(map);
			chart.Extensions.Add(map.MapGallery);
			map.AttachChart();
			return map;
		}

		internal static Bitmap Render(Chart chart)
		{
			Bitmap bmp = new Bitmap(chart.Width, chart.Height);
			chart.DrawToBitmap(bmp, new Rectangle(0, 0, chart.Width, chart.Height));
			return bmp;
		}
	}
}
