using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;

using DravoTec.WinForms.Internal;

using DravoTec.WinForms.Annotation;

namespace DravoTec.WinForms.Maps {
	/// <summary>
	/// A MapGallery implements the map rendering capabilities of DravoTec.
	/// </summary>
	public partial class MapGallery : IGalleryTypeEx, IPersistable, IScrollBarContainer, IGalleryTypeHitTest {
		class LayoutState {
			private bool fitsHorizontally;
			private bool fitsVertically;
			private int reservedWidth;
			private int reservedHeight;
			private Size elementSize;
			private double offsetX;
			private double offsetY;
			private Rectangle bounds;
			private ScaleInfoBase scaleInfo;
			private int scale;
			private Region clipRegion;
			/// <devdoc>
			/// Constructor for the class.
			/// </devdoc>
			public LayoutState(ScaleInfoBase info) {
				fitsHorizontally = fitsVertically = false;
				reservedWidth = reservedHeight = 0;
				elementSize = Size.Empty;
				offsetX = offsetY = 0.0;
				bounds = Rectangle.Empty;
				scaleInfo = info;
			}
			public int Scale { get { return scale; } set { scale = value; } }
			public ScaleInfoBase ScaleInfo { get { return scaleInfo; } }
			public void SetScaleInfo(ScaleInfoBase value) {
				scaleInfo = value;
			}
			public Rectangle Bounds { get { return bounds; } set { bounds = value; } }
			public System.Drawing.Size ElementSize { get { return elementSize; } set { elementSize = value; } }
			public double OffsetY { get { return offsetY; } set { offsetY = value; } }
			public double OffsetX { get { return offsetX; } set { offsetX = value; } }
			public bool FitsVertically { get { return fitsVertically; } set { fitsVertically = value; } }
			public bool FitsHorizontally { get { return fitsHorizontally; } set { fitsHorizontally = value; } }
			public int ReservedHeight { get { return reservedHeight; } set { reservedHeight = value; } }
			public int ReservedWidth { get { return reservedWidth; } set { reservedWidth = value; } }
			public Region ClipRegion { get { return clipRegion; } set { clipRegion = value; } }
		}

		/// <devdoc>
		/// Finds the region that has been hit, taking into account third dimension rendering settings and scrolling.
		/// </devdoc>
		internal object HitTest(int x, int y, out int level) {
			double px;
			double py;
			Point point;
			HitFlag hitFlag;
			AnnotationListBase list;
			AnnotationObject hit;
			MapElement element;
			level = 0;
			if (this.drillDownActive) {
				// In drill-down the point is taken relative to the chart origin and the alternate
				// offsets, then divided by zoomFactor, so hit testing runs in unzoomed map units.
				px = x - this.ScaleInfo.m_rcChart.left - this.alternateOffsetX;
				py = y - this.ScaleInfo.m_rcChart.top - this.alternateOffsetY;
				// When fitting width or height, the scroll bar size is added back to that axis
				// before the zoom is undone.
				if (this.fitWidth) {
					px += ScrollBarSize;
				}
				if (this.fitHeight) {
					py += ScrollBarSize;
				}
				point = new Point((int) (px / this.zoomFactor), (int) (py / this.zoomFactor));
			} else {
				// Outside drill-down the mouse point is undone the other way round: subtract the
				// map offset and chart origin, then divide by baseZoom. With offsetX 20, chart
				// left 10 and baseZoom 2, x = 130 maps to 50.
				point = new Point((int) ((((x - this.offsetX) - this.ScaleInfo.m_rcChart.left) / this.baseZoom)), (int) ((((y - this.offsetY) - this.ScaleInfo.m_rcChart.top) / this.baseZoom)));
			}
			hitFlag = default(HitFlag);
			list = this.annotations.List;
			element = null;
			// Each pass descends one group level. The loop stops at the first miss, when the hit
			// is not a group, or once an element at or below currentLevel is reached.
			do {
				hit = list.HitTest(point, ref hitFlag);
				if (hit != null) {
					if (typeof(AnnotationGroup).Equals(hit.GetType())) {
						AnnotationGroup group = (AnnotationGroup) hit;
						list = group.List;
					} else {
						list = null;
					}
					foreach (MapElement current in this.elements) {
						if ((current.Boundary == hit) || (current.Text == hit)) {
							level = current.Level;
							element = current;
							// An element above the current detail level is only a container, so
							// the search continues inside its boundary group and a finer region
							// can answer.
							if ((level < this.currentLevel) && typeof(AnnotationGroup).Equals(current.Boundary.GetType())) {
								AnnotationGroup boundaryGroup = (AnnotationGroup) current.Boundary;
								list = boundaryGroup.List;
							}
							break;
						}
					}
				}
			} while ((level < this.currentLevel) && (hit != null) && (list != null));
			// A hit that matches no map element is still returned, so callers receive either a
			// MapElement or a bare annotation object.
			if ((element == null) && (hit != null)) {
				return hit;
			}
			return element;
		}

		/// <devdoc>
		/// Built-in searching mechanism to find the Map element from the property LabelLink file.
		/// </devdoc>
		internal MapElement FindMapElementByLabel(string label, LabelLinkSearchTypes searchType) {
			string mapValue = label;
			if (this.labelLinks != null) {
				mapValue = this.labelLinks.FindDataText(label, searchType);
			}
			// A label-link table can map a label to null. That means no element, and is not the
			// same as an unmapped label.
			if (mapValue == null) {
				return null;
			}
			return this.elements.FindByText(mapValue, this.Culture);
		}

		/// <devdoc>
		/// Built-in searching mechanism to find the map element that best fits the case.
		/// </devdoc>
		internal MapElement FindVisibleElementByLabel(string label, LabelLinkSearchTypes searchType) {
			string mapValue = label;
			if (this.labelLinks != null) {
				mapValue = this.labelLinks.FindDataText(label, searchType);
			}
			if (mapValue == null) {
				return null;
			}
			MapElement element = null;
			// This walks up the parent chain from the matched element until it finds one visible
			// at DetailLevel or reaches a root (ParentIndex -1). The element is never null at the
			// root, because a root satisfies the test.
			for (element = this.elements.FindByText(mapValue, this.Culture); element != null; element = this.elements[element.ParentIndex]) {
				if ((element.Level <= this.DetailLevel) || (element.ParentIndex == -1)) {
					return element;
				}
			}
			return null;
		}

		internal MapRegion FindRegionByLabel(string label, LabelLinkSearchTypes searchType) {
			// When label search is disabled the data is refreshed first, so the lookup sees
			// current elements.
			if (!this.isLabelSearchEnabled) {
				this.RefreshData(true);
			}
			// The cast assumes every element found by label is a MapRegion.
			return (MapRegion) this.FindVisibleElementByLabel(label, searchType);
		}

		/// <devdoc>
		/// Effectively fits the specified map element's region to the full view (3D or 2D space).
		/// </devdoc>
		internal bool SelectRegion(MapElement mapElement) {
			if ((mapElement != null) && mapElement.ShowRegion) {
				this.selectedElement = mapElement;
				this.hasSelection = true;
				this.ResetScrollState();
				this.drillDownActive = true;
				this.ResetLayout();
				return true;
			}
			return false;
		}

		internal void RefreshSelectedRegion() {
			MapElement element = this.elements.FindZoomedElement();
			if (element == null) {
				return;
			}
			element.ClearZoomedTo();
			this.UpdateActiveDrillDownElement();
			this.RequestRepaint(RepaintFlags.RepaintAll);
		}

		/// <devdoc>
		/// Searches for the label link table by value and fits the corresponding map element if possible.
		/// </devdoc>
		internal void SelectElementByDataLabel(string label) {
			this.SelectElementByLabel(label, LabelLinkSearchTypes.FromData);
		}

		/// <devdoc>
		/// Searches for the label link table by and fits the corresponding map element if possible.
		/// </devdoc>
		internal void SelectElementByLabel(string label, LabelLinkSearchTypes searchType) {
			MapElement mapElement = this.FindVisibleElementByLabel(label, searchType);
			this.DrillDownTo(mapElement);
		}

		/// <devdoc>
		/// Fits the specified map element's region to the full view (3D or 2D space).
		/// </devdoc>
		internal bool DrillDownTo(MapElement mapElement) {
			bool drilled = false;
			// First, check if a setting that may prevent it from happening is set.
			if ((mapElement != null) && mapElement.ShowRegion && (mapElement.Level != this.maxDetailLevel)) {
				this.visibleRegions = null;
				bool sameElement = (this.selectedElement == mapElement);
				// raisingDrillEvent guards against re-entry: a DrillingDown handler that starts another
				// drill-down does not raise the event again. Setting Handled cancels the
				// drill-down before any state changes.
				if (!sameElement && this.map.DrillingDownAttached && !this.raisingDrillEvent) {
					this.raisingDrillEvent = true;
					MapDrillEventArgs args = new MapDrillEventArgs((MapRegion) mapElement);
					this.map.RaiseDrillingDown(this, args);
					this.raisingDrillEvent = false;
					if (args.Handled) {
						return drilled;
					}
				}
				// The element is recorded as selected only when the map is at its unscrolled,
				// unzoomed home view.
				if ((this.offsetX == 0.0) && (this.offsetY == 0.0) && (this.baseZoom == 1.0) && !this.drillDownActive) {
					this.selectedElement = mapElement;
				}
				Rectangle zoomableRegion = this.GetElementBounds(mapElement, false);
				if (!zoomableRegion.IsEmpty) {
					DrillDownElement element = null;
					// Drilling into the already selected element only re-fits the view. It pushes
					// no stack entry, raises no event and does not change the level.
					if (!sameElement) {
						// The entry keeps the previous highlightBounds, so DrillUp can restore
						// that view.
						element = new DrillDownElement(this.highlightBounds, mapElement);
						this.isDrilledDown = true;
						this.currentLevel = mapElement.Level + 1;
						this.UpdateCommandStates();
						this.RefreshLabels();
						this.elements.AddElementTitle(mapElement);
						this.isInitialized = true;
					}
					drilled = true;
					// Two pixels of margin on each side keep the region's outline from being
					// clipped at the view edge.
					zoomableRegion.Inflate(2, 2);
					this.clientBounds = zoomableRegion;
					if (element != null) {
						this.drillDownStack.Push(element);
					}
					this.highlightBounds = zoomableRegion;
					this.drillDownActive = true;
				}
				if (!sameElement) {
					if (!this.isLabelSearchEnabled) {
						this.RefreshData(true);
						this.repaintRequested = true;
					}
					if (this.map.DetailLevelChangedAttached) {
						this.map.OnDetailLevelChanged(this, EventArgs.Empty);
					}
					if (this.map.DrilledDownAttached) {
						this.map.RaiseDrilledDown(this, EventArgs.Empty);
					}
				}
			}
			// This runs on every call, even a rejected one, so the view always leaves scroll mode.
			this.ResetScrollState();
			return drilled;
		}

		/// <devdoc>
		/// Sets the gallery into "non-scrolling" mode
		/// </devdoc>
		private void ResetScrollState() {
			// Scroll mode is left by clearing scrollPositionSet and the scroll positions.
			// UpdateScrollPosition sets both again.
			this.scrollPositionSet = false;
			this.scrollPositionX = this.scrollPositionY = 0;
		}

		internal void DrillUp() {
			DrillDownElement element = null;
			if (this.drillDownStack.Count == 0) {
				return;
			}
			this.visibleRegions = null;
			// The whole stack is emptied and only the bottom entry is kept, so one DrillUp returns
			// to the top level rather than going back a single step.
			while (this.drillDownStack.Count != 0) {
				element = (DrillDownElement) this.drillDownStack.Pop();
			}
			this.currentLevel = element.MapElement.Level;
			this.UpdateCommandStates();
			this.highlightBounds = element.RectZoom;
			this.cachedLabels = null;
			this.isDrilledDown = false;
			this.selectedElement = null;
			this.clientBounds = Rectangle.Empty;
			this.elements.ShowAllRegions();
			if (this.map.DetailLevelChangedAttached) {
				this.map.OnDetailLevelChanged(this, EventArgs.Empty);
			}
			if (this.map.CancelledDrillDownAttached) {
				this.map.RaiseCancelledDrillDown(this, EventArgs.Empty);
			}
		}

		/// <devdoc>
		/// Zooms out of the specified map element, back to the full map.
		/// </devdoc>
		internal void NotifyDrillDown(MapElement mapElement) {
			MapDrillEventArgs e = null;
			if (map.CancellingDrillDownAttached && !raisingDrillEvent) {
				raisingDrillEvent = true;
				// While drilled down, the event reports the region most recently drilled into, not
				// the argument.
				if (isDrilledDown) {
					DrillDownElement top = (DrillDownElement) drillDownStack.Peek();
					e = new MapDrillEventArgs((MapRegion) top.MapElement);
				} else {
					e = new MapDrillEventArgs((MapRegion) mapElement);
				}
				map.RaiseCancellingDrillDown(this, e);
				raisingDrillEvent = false;
				if (e.Handled) {
					return;
				}
			}
			// DrillUp must run before RefreshLabels so that labels are rebuilt for the restored
			// level.
			if (isDrilledDown) {
				this.DrillUp();
				this.RefreshLabels();
				this.RemoveTitle();
				this.titleDock = null;
				this.ResetScrollState();
				this.drillDownActive = this.fitWidth = this.fitHeight = false;
				this.isInitialized = true;
				if (!isLabelSearchEnabled) {
					this.RefreshData(true);
					this.repaintRequested = true;
				}
				this.RequestRepaint(RepaintFlags.RepaintAll);
			}
		}

		/// <devdoc>
		/// This method is used to increment the detail lavel by one.
		/// </devdoc>
		internal void IncreaseDetailLevel() {
			this.DetailLevel++;
		}

		/// <devdoc>
		/// This method is used to decrement the detail lavel by one.
		/// </devdoc>
		internal void DecreaseDetailLevel() {
			this.DetailLevel--;
		}

		/// <summary>
		/// Scroll bar positions are kept in scrollPositionX and scrollPositionY, keyed by orientation,
		/// and the map repaints at once.
		/// </summary>
		void IScrollBarContainer.UpdateScrollPosition(EmbeddedScrollBar scrollBar) {
			if (scrollBar.Horizontal) {
				this.scrollPositionX = scrollBar.Position;
			} else {
				this.scrollPositionY = scrollBar.Position;
			}
			this.scrollPositionSet = true;
			this.Map.Ambient.Repaint(RepaintFlags.RepaintAll);
		}
	}

	class MapGalleryTrack : IUIObjectTrack, IScrollBarContainer {
		private EmbeddedScrollBar scrollBar;
		private MapGallery gallery;
		private bool horizontal;
		/// <devdoc>
		/// Constructor.
		/// </devdoc>
		internal MapGalleryTrack(MapGallery mapGallery) {
			gallery = mapGallery;
		}
		/// <devdoc>
		/// Constructor. 
		/// </devdoc>
		internal MapGalleryTrack(bool isHorizontal, MapGallery mapGallery) {
			horizontal = isHorizontal;
			gallery = mapGallery;
		}

		/// <devdoc>
		/// Gets/Sets the scroll bar.
		/// </devdoc>
		public EmbeddedScrollBar ScrollBar() {
			return scrollBar;
		}
		public void ScrollBar(EmbeddedScrollBar value) {
			scrollBar = value;
			if (scrollBar != null) {
				// A scroll bar that is assigned overrides the orientation given to the
				// constructor.
				horizontal = scrollBar.Horizontal;
			}
		}

		object IUIObject.GetValue(UIValue value) {
			if (value == UIValue.Map) {
				return gallery.Map;
			}
			return null;
		}

		string IUIObject.GetString(UIString value) {
			if (value == UIString.Name) {
				if (horizontal) {
					// "H" or "V" is the UI name that tells horizontal from vertical scroll tracks.
					return "H";
				} else {
					return "V";
				}
			}
			return null;
		}

		int IUIObject.GetCommandMenu() {
			return -1;
		}

		void IUIObject.OnCommandEvent(object sender, CommandsEventArgs e, ref bool handled) {
		}

		HitType IHitTestElement.HitType {
			get { return HitType.ScrollBar; }
		}

		object IHitTestElement.ContextData {
			get { return null; }
		}

		/// <summary>
		/// Tracking is offered only once a scroll bar is attached. The Begin, Tracking and End
		/// methods dereference it without checking.
		/// </summary>
		bool IUIObject.MouseTrack(int x, int y) {
			return ((scrollBar != null));
		}
		UITrackDirection IUIObjectTrack.BeginMouseTrack(int x, int y) {
			return scrollBar.BeginTrack(x, y);
		}
		void IUIObjectTrack.MouseTracking(int x, int y) {
			scrollBar.Track(x, y);
		}
		void IUIObjectTrack.EndMouseTrack(int x, int y) {
			scrollBar.EndTrack();
		}

		void IScrollBarContainer.UpdateScrollPosition(EmbeddedScrollBar value) {
			((IScrollBarContainer) gallery).UpdateScrollPosition(value);
		}
	}

	class MapGalleryDesign : IGalleryDesign {
		MapGallery gallery;
		double maxValue;
		double minValue;

		public MapGalleryDesign(MapGallery mapGallery) {
			gallery = mapGallery;
		}

		#region IGalleryDesign Members

		int IGalleryDesign.DesiredSeries {
			get {
				int numSeries = gallery.Map.Chart.RandomData.Series;
				// Fallbacks for design mode: 3 series when RandomData gives no positive count, and
				// 10 points when no regions exist at the deepest level.
				if (numSeries <= 0) {
					return 3;
				}
				return numSeries;
			}
		}

		int IGalleryDesign.DesiredPoints {
			get {
				int points = gallery.MapElementCollection.CountAtLevel(gallery.MaxDetailLevel);
				if (points <= 0) {
					return 10;
				}
				return points;
			}
		}

		void IGalleryDesign.GetRandomData(double[] values, Random random, int series, int count, int option1, int option2) {
			for (int i = 0; i < count; i++) {
				// The values fall in [min, max). With SetRange(10, 50) they lie between 10 and 50.
				values[i] = this.minValue + (this.maxValue - this.minValue) * random.NextDouble();
			}
		}

		void IGalleryDesign.SetRange(double min, double max) {
			this.maxValue = max;
			this.minValue = min;
		}

		string IGalleryDesign.GetLabel(int index) {
			MapRegion region = gallery.MapElementCollection.FindElementAt(index, gallery.MaxDetailLevel);
			if (region != null) {
				// When label links exist, the region's data text is turned into its linked label.
				// Otherwise the raw data text is used.
				if (gallery.LabelLinks.Count > 0) {
					return gallery.LabelLinks.ResolveDataText(region.DataText);
				} else {
					return region.DataText;
				}
			}

			return null;
		}

		#endregion
	}
}
