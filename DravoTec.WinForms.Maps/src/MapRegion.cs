using System.Drawing;
using DravoTec.WinForms;
using DravoTec.WinForms.Annotation;

namespace DravoTec.WinForms.Maps
{
	/// <summary>
	/// Represents a region of a chart representation of a map.
	/// </summary>
	public abstract class MapRegion
	{
		/// <summary>
		/// Indexer access to the value of the given series for the data point represented by the map region.
		/// </summary>
		/// <param name="series">The zero-based series index.</param>
		/// <returns></returns>
		public abstract double this[int series]{get;}

		/// <summary>
		/// Returns the point attributes of the data point represented by the region.
		/// </summary>
		public abstract PointAttributes PointAttributes {get;}
		/// <summary>
		/// Returns the drilldown level at which the region is currently visible.
		/// </summary>
		public abstract int Level {get;}

		/// <summary>
		/// Returns the point index of the point that the region belongs to.
		/// </summary>
		public abstract int Point {get;}

		/// <summary>
		/// Returns the index of the series for which the point displayed by the region is the winner.
		/// </summary>
		public abstract int WinnerSeries {get;}

		/// <summary>
		/// Returns an AnnotationObject wrapping the group of shapes composing the region geometries.
		/// </summary>
		public abstract AnnotationObject Boundary {get;}

		/// <summary>
		/// Returns an AnnotationObject wrapping the text used to label the region.
		/// </summary>
		public abstract AnnotationObject Text {get;}

		/// <summary>
		/// Gets or sets the font used to label the map region.
		/// </summary>
		public abstract Font Font {get;set;}

		/// <summary>
		/// The SVG text of the Element
		/// </summary>
		public abstract string SvgText {get;}

		/// <summary>
		/// The association text of the data point
		/// </summary>
		public abstract string DataText {get;}

		/// <summary>
		/// The text used to display the element or an empty string to hide the element text
		/// </summary>
		public abstract string DisplayText {get;set;}

		/// <summary>
		/// Zooms to the given region. As a result, the map view is zoomed so as to contain all the geometries composing the region.
		/// </summary>
		public abstract void ZoomTo();

		/// <summary>
		/// Drills down to the given region.
		/// </summary>
		public abstract void DrillDownTo();
	}

	/// <summary>
	/// Represents a collection of visible map regions.
	/// </summary>
	public class VisibleMapRegions : System.Collections.IEnumerable
	{
		/// <summary>
		/// The specified map region in the collection
		/// </summary>
		public MapRegion this[int i]
		{
			get
			{
				// Only the upper bound is checked: an index at or past Count gives null, but a
				// negative index makes the ArrayList throw ArgumentOutOfRangeException.
				return (i < list.Count ? (MapRegion)list[i] : null);
			}
		}
		/// <summary>
		/// Internal so that only the map code fills the collection; callers see it read-only, and
		/// regions keep the order in which they were added.
		/// </summary>
		internal void Add(MapRegion region)
		{
			list.Add(region);
		}
		/// <summary>
		/// Determines the number of regions in the collection.
		/// </summary>
		public int Count
		{
			get
			{
				return list.Count;
			}
		}
		/// <summary>
		/// Explicit implementation: foreach works, but items come back typed as object.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return list.GetEnumerator();
		}
		/// <summary>
		/// Untyped list, so the indexer casts each item back to MapRegion.
		/// </summary>
		private System.Collections.ArrayList list = new System.Collections.ArrayList();
	}

	/// <summary>
	/// Orders map elements by DataText so that sorting groups elements by the data text that
	/// associates them with data points.
	/// </summary>
	class MapElementDataTextComparer : System.Collections.IComparer
	{
		int System.Collections.IComparer.Compare(object x, object y)
		{
			MapElement first = x as MapElement;
			MapElement second = y as MapElement;
			// Case-sensitive comparison using the second element's culture, so both elements are
			// expected to share a culture; a null argument, or an object that is not a MapElement,
			// fails here with NullReferenceException.
			return string.Compare(first.DataText, second.DataText, false, second.Culture);
		}
	}
}
