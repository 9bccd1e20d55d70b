/*
 * Lays out a map gallery inside the chart rectangle: it sizes or centers the content, works out
 * scroll positions and drawing offsets, and sets up and paints its embedded scroll bars. It also
 * plugs the gallery into a chart when it is activated or deactivated, converts label data into map
 * elements, and checks wizard column choices. ClearHover can set highlightBounds and
 * drillDownActive, and ArrangeContent turns those into scrollPositionX/Y, maxScrollX/Y and
 * alternateOffsetX/Y. BeginClip then uses those offsets for drawing content, and PaintScrollBars
 * must follow it because it restores the clip that BeginClip saved.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Annotation;


namespace DravoTec.WinForms.Maps {
	#region MapGallery
	public partial class MapGallery : IGalleryTypeEx, IPersistable, IScrollBarContainer, IGalleryTypeHitTest {
		#region Methods
	
		#region Protected
	
		/// <summary>
		/// On entry OffsetX/OffsetY hold the content size, and Bounds is taken from them before
		/// they are turned into overflow amounts. A stored scroll position is reused once
		/// scrollPositionSet is true. Otherwise the position is derived from highlightBounds,
		/// clamped, rounded up and stored. Scroll bars are set up only while a drill-down is
		/// active, since fitWidth and fitHeight both copy drillDownActive.
		/// </summary>
		void ArrangeContent(LayoutState layout, float dpi){
			if (TitleAdded > 0) {
				offsetY -= layout.ScaleInfo.m_rcChart.top - TitleAdded;
				TitleAdded = 0;
				}
			
			fitHeight = fitWidth = drillDownActive;
	
			layout.Bounds = new Rectangle(layout.ScaleInfo.m_rcChart.left, layout.ScaleInfo.m_rcChart.top, (int)layout.OffsetX, (int)layout.OffsetY);
	
			// FitsHorizontally marks that the content fits horizontally once the vertical bar's width is
			// reserved, so no horizontal scrolling is needed.
			if ((layout.OffsetX < (layout.ScaleInfo.m_rcChart.Width - ScrollBarSize))) {
				layout.FitsHorizontally = true;
				}
			// FitsVertically plays the same role for the vertical axis.
			if ((layout.OffsetY < (layout.ScaleInfo.m_rcChart.Height - ScrollBarSize))) {
				layout.FitsVertically = true;
				}
	
			// From here OffsetX/OffsetY are overflow. For example, content 700 wide in a 500-wide
			// chart with a 16-pixel bar gives 700 - 484 = 216, and content 300 wide gives -184.
			layout.OffsetX = layout.OffsetX - (layout.ScaleInfo.m_rcChart.Width - ScrollBarSize);
			layout.OffsetY = layout.OffsetY - (layout.ScaleInfo.m_rcChart.Height - ScrollBarSize);
	
			double scrollX = 0.0;
			double scrollY = 0.0;
			if (scrollPositionSet) {
				scrollX = scrollPositionX;
				scrollY = scrollPositionY;
				}
			else {
				if (drillDownActive) {
					// Converts the highlight's pixel offset from the chart origin into content
					// units. It removes the current offset, divides by baseZoom and rescales by
					// Scale/dpi.
					scrollX = ((((highlightBounds.Left - layout.ScaleInfo.m_rcChart.left) - offsetX) / baseZoom) * (layout.Scale / dpi));
					scrollY = ((((highlightBounds.Top - layout.ScaleInfo.m_rcChart.top) - offsetY) / baseZoom) * (layout.Scale / dpi));
					}
				scrollX += scrollPositionX;
				scrollY += scrollPositionY;
				}
			if (!scrollPositionSet) {
				if (scrollX > 0.0) {
					// A target past the overflow is clamped to it. Otherwise, when the element is
					// narrower than the usable width, half the spare room is subtracted so the
					// element ends up centered instead of flush left.
					if ((layout.OffsetX < scrollX))
						scrollX = layout.OffsetX;
					else {
						Size size = layout.ElementSize;
						double scaledWidth = (size.Width * layout.Scale) / dpi;
						if ((scaledWidth < (layout.ScaleInfo.m_rcChart.Width - layout.ReservedWidth)))
							scrollX -= (scaledWidth = ((layout.ScaleInfo.m_rcChart.Width - layout.ReservedWidth - scaledWidth) / 2.0));
						}
					}
	
				if (scrollY > 0.0) {
					if ((layout.OffsetY < scrollY))
						scrollY = layout.OffsetY;
					else {
						Size size = layout.ElementSize;
						double scaledHeight = (size.Height * layout.Scale) / dpi;
						if ((scaledHeight < (layout.ScaleInfo.m_rcChart.Height - layout.ReservedHeight)))
							scrollY -= (scaledHeight = ((layout.ScaleInfo.m_rcChart.Height - layout.ReservedHeight - scaledHeight) / 2.0));
						else if (scaledHeight == (layout.ScaleInfo.m_rcChart.Height - layout.ReservedHeight))
							scrollY += layout.ReservedHeight;
						}
					}
	
				//ScrollbarPosition
				if (scrollX > 0.0) {
					// Positions are rounded up to whole pixels, and anything not positive becomes
					// 0. The rounded value is written back into scrollX so the offsets below match
					// the scroll bar exactly.
					scrollPositionX = (int)Math.Ceiling(scrollX);
					}
				else {
					scrollPositionX = 0;
					}
				scrollX = scrollPositionX;
				
				if (scrollY > 0.0) {
					scrollPositionY = (int)Math.Ceiling(scrollY);
					}
				else {
					scrollPositionY = 0;
					}
				scrollY = scrollPositionY;
				
				scrollPositionSet = true;
				}
			maxScrollX = (int)Math.Ceiling(layout.OffsetX);
			maxScrollY = (int)Math.Ceiling(layout.OffsetY);
	
			//ScrollbarPosition
			if (scrollX > 0.0) {
				// A scrolled view shifts content left by the scroll amount. Content that overflows
				// starts at 0. Fitting content has negative overflow, so -OffsetX/2 is positive
				// and centers it: -184 gives 92.
				alternateOffsetX =  - scrollX;
				}
			else if(!layout.FitsHorizontally) {
				alternateOffsetX = 0.0;
				}
			else {
				alternateOffsetX =  - layout.OffsetX / 2.0;
				}
	
			if (scrollY > 0.0) {
				alternateOffsetY =  - scrollY;
				}
			else if (!layout.FitsVertically && (layout.OffsetY > 0.0)) {
				alternateOffsetY = 0.0;
				}
			else {
				alternateOffsetY =  - layout.OffsetY / 2.0;
				}
	
			if (fitWidth) {
				// The bar is shortened by one bar width when the other bar is also shown, so the
				// two do not overlap in the corner.
				int length = layout.ScaleInfo.m_rcChart.Width - (fitHeight ? ScrollBarSize : 0);
				if (layout.FitsHorizontally) {
					InitializeScrollBar(horizontalScrollBar, length, 1, 1, 1.0);
					}
				else {
					// The thumb ratio is the visible part of the total. With a 500 width, overflow
					// 216 and a 16-pixel bar: 500 / ceil(216 + 500 + 16) = 500 / 732 ≈ 0.68.
					double total = (Math.Ceiling(layout.OffsetX + layout.ScaleInfo.m_rcChart.Width + ScrollBarSize));
					double ratio = layout.ScaleInfo.m_rcChart.Width / total;
					InitializeScrollBar(horizontalScrollBar, length, scrollPositionX, maxScrollX, ratio);
					}
				}
			if (fitHeight) {
				int length = layout.ScaleInfo.m_rcChart.Height - (fitWidth ? ScrollBarSize : 0);
				if (layout.FitsVertically) {
					InitializeScrollBar(verticalScrollBar, length, 1, 1, 1.0);
					}
				else {
					double total = (Math.Ceiling(layout.OffsetY + layout.ScaleInfo.m_rcChart.Height + ScrollBarSize));
					double ratio = layout.ScaleInfo.m_rcChart.Height / total;
					InitializeScrollBar(verticalScrollBar, length, scrollPositionY, maxScrollY, ratio);
					}
				}
			}
	
		/// <summary>
		/// Splits the spare room evenly on both sides. A 500-wide chart with 300 content and 20
		/// reserved gives (500 - 300 - 20) / 2 = 90. Bounds is then moved by that amount.
		/// </summary>
		void CenterContent(LayoutState layout) {
			offsetX = (layout.ScaleInfo.m_rcChart.Width - layout.OffsetX - layout.ReservedWidth) / 2.0;
			offsetY = (layout.ScaleInfo.m_rcChart.Height - layout.OffsetY - layout.ReservedHeight) / 2.0;
			layout.Bounds = new Rectangle(layout.ScaleInfo.m_rcChart.left + (int)offsetX, layout.ScaleInfo.m_rcChart.top + (int)offsetY, (int)layout.OffsetX, (int)layout.OffsetY);
			}
	
		/// <summary>
		/// Without a selection it drills down to selectedElement. With one, it marks the element's
		/// bounds, grown 2 pixels on each side, as the highlight so the next ArrangeContent scrolls
		/// to it. The selection is cleared in both cases.
		/// </summary>
		void ClearHover() {
			if (!hasSelection) {
				DrillDownTo(selectedElement);
				}
			else if (selectedElement != null) {
				Rectangle bounds = GetElementBounds(selectedElement, true);
				if (!bounds.IsEmpty) {
					bounds.Inflate(2, 2);
					highlightBounds = bounds;
					drillDownActive = true;
					}
				}
			selectedElement = null;
			hasSelection = false;
			}
	
		/// <summary>
		/// The previous clip is kept in layout.ClipRegion so PaintScrollBars can put it back. The
		/// new clip leaves out the reserved area, and the origin is moved by the scroll offsets
		/// computed in ArrangeContent, truncated to whole pixels.
		/// </summary>
		void BeginClip(LayoutState layout, PaintMarkBase p) {
			layout.ClipRegion = p.m_gx.Clip;
			p.m_gx.Clip = new Region(new Rectangle(layout.ScaleInfo.m_rcChart.left, layout.ScaleInfo.m_rcChart.top, layout.ScaleInfo.m_rcChart.Width - layout.ReservedWidth, layout.ScaleInfo.m_rcChart.Height - layout.ReservedHeight));
			p.m_gx.SetOrigin((int)alternateOffsetX, (int)alternateOffsetY);
			}
	
		void PaintScrollBars(LayoutState layout, PaintMarkBase p) {
			// Undoes BeginClip: the transform and origin are reset so the bars draw in chart
			// coordinates. The temporary clip region is disposed before the saved one is restored.
			p.m_gx.Graphics.ResetTransform();
			p.m_gx.SetOrigin(0, 0);
			Region r = p.m_gx.Clip;
			r.Dispose();
			p.m_gx.Clip = layout.ClipRegion;
			((IAmbientDisplay)Ambient).GetElementColor(ElementColor.ScrollBarBorder);
	
			// When bit 64 of the scale flags is set, no bar is painted. The horizontal bar runs
			// along the bottom edge and the vertical bar along the right edge.
			if (fitWidth && (p.m_scaleInfo.m_flags & 64) == 0) {
				Rectangle rect = new Rectangle(p.m_scaleInfo.m_rcChart.left, p.m_scaleInfo.m_rcChart.Height + p.m_scaleInfo.m_rcChart.top - ScrollBarSize,
					p.m_scaleInfo.m_rcChart.Width - (fitHeight ? ScrollBarSize : 0), ScrollBarSize);
				if (layout.FitsHorizontally) {
					PaintScrollBar(p.m_gx, horizontalScrollBar, ref rect, 1, 1, 1.0);
					}
				else {
					double ratio = p.m_scaleInfo.m_rcChart.Width / Math.Ceiling(layout.OffsetX + p.m_scaleInfo.m_rcChart.Width + ScrollBarSize);
					PaintScrollBar(p.m_gx, horizontalScrollBar, ref rect, scrollPositionX, maxScrollX, ratio);
					}
				}
	
			if (fitHeight && (p.m_scaleInfo.m_flags & 64) == 0) {
				Rectangle rect = new Rectangle(p.m_scaleInfo.m_rcChart.Width + p.m_scaleInfo.m_rcChart.left - ScrollBarSize, p.m_scaleInfo.m_rcChart.top,
					ScrollBarSize, p.m_scaleInfo.m_rcChart.Height - (fitWidth ? ScrollBarSize : 0));
				if (layout.FitsVertically) {
					PaintScrollBar(p.m_gx, verticalScrollBar, ref rect, 1, 1, 1.0);
					}
				else {
					double ratio = p.m_scaleInfo.m_rcChart.Height / Math.Ceiling(layout.OffsetY + p.m_scaleInfo.m_rcChart.Height + ScrollBarSize);
					PaintScrollBar(p.m_gx, verticalScrollBar, ref rect, scrollPositionY, maxScrollY, ratio);
					}
				}
			}
	
		#endregion //Protected
	
		#region Private
		/// <summary>
		/// Paints the bar into rect using the chart's back color and the ambient scroll-bar border
		/// color.
		/// </summary>
		void PaintScrollBar(IGraphicsEx gx, EmbeddedScrollBar scrollBar, ref Rectangle rect, int position, int count, double ratio) {
			scrollBar.Paint(gx, map.Chart.BackColor, ((IAmbientDisplay)Ambient).GetElementColor(ElementColor.ScrollBarBorder), ref rect);
			}
	
		void InitializeScrollBar(EmbeddedScrollBar scrollBar, int length, int position, int count, double ratio) {
			EmbeddedScrollBar.Flags flags = EmbeddedScrollBar.Flags.Vertical | EmbeddedScrollBar.Flags.Reverse;
	
			if (scrollBar.Horizontal) {
				flags |= EmbeddedScrollBar.Flags.Horizontal;
				}
	
			// Position is set before Initialize, which receives the length, thumb ratio, range and
			// orientation flags.
			scrollBar.Position = position;
			scrollBar.Initialize(length, ratio, count, flags);
			}
	
		#endregion //Private
	
		#region Interface IGalleryType
	
		#region Implicit
	
		void IGalleryType.Reset(){
			}
	
		#endregion //Implicit
	
		#endregion //Interface IGalleryType
	
		#region Interface IGalleryTypeEx
	
		#region Explicit
	
		#region ChartArea
	
		/// <summary>
		/// Runs only when the activation state actually changes, which prevents duplicate event
		/// subscriptions and duplicate title additions.
		/// </summary>
		void IGalleryTypeEx.Activate(int type, bool activate, int zoommode, IDualData data) {
			// Example: calling Activate(true) twice adds titleDock once and subscribes
			// HandleUserZooming once.
			if (activeFlag == activate)
				return;
	
			activeFlag = activate;
	
			// Cached region data and labels are dropped only while below the maximum detail level
			// or drilled down. Totals are always rebuilt before RefreshData.
			if (activate) {
				dualData = data;
				if (Labels.Count > 0) {
					if (currentLevel < maxDetailLevel || isDrilledDown) {
						elements.ClearRegionData();
						cachedLabels = null;
						}
					elements.RebuildTotals = true;
					isInitialized = true;
					RefreshData(false);
					}
	
				if (titleDock != null) {
					// The title's index is recorded so that deactivation can read back the
					// instance that is then in the chart before RemoveTitle runs.
					titleIndex = map.Chart.Titles.Count;
					map.Chart.Titles.Add(titleDock);
					}
	
				AddToolBarItems();
				map.SetCurrentGalleryState(true);
				map.Chart.UserZooming += HandleUserZooming;
				}
			else {
				// Changed or dual data is written back through SetDualData(false); otherwise only
				// the labels are synchronized.
				if (dualData.DualData || hasChanged) {
					SetDualData(false);
					}
				else {
					SyncLabels();
					}
				dualData = null;
	
				if (titleIndex != -1) {
					titleDock = map.Chart.Titles[titleIndex];
					}
	
				RemoveTitle();
				DetachCommands();
				map.SetCurrentGalleryState(false);
				map.Chart.UserZooming -= HandleUserZooming;
				CleanToolBar();
				}
			}
	
		bool IGalleryTypeEx.CanActivate(int type, int zoommode) {
			// Activation is allowed only when zoommode is -1.
			return zoommode == -1;
			}
	
		bool IGalleryTypeEx.ScaleResize(int type, IGraphicsEx gx, ref Rectangle rect, bool init) {
			return false;
			}
	
		/// <summary>
		/// Returns false, and converts nothing, when there is no base map or no labels. Any other
		/// type than -1 also drops cachedSeries.
		/// </summary>
		bool IGalleryTypeEx.ConvertData(int type) {
			if (baseMap == null)
				return false;
			if (Labels.Count == 0)
				return false;
			if (type != -1)
				cachedSeries = null;
	
			//synchronize
			if (labelLinks.IsDirty) {
				// When the links have changed, every element is replaced by a clone carrying its
				// link's data text. SvgText sorting is on only for the lookups. selectedElement is
				// moved to its clone so that it still points into the new list.
				ArrayList list = new ArrayList();
				((ILabelLinkSettings)labelLinks).SetSvgTextSort(true);
				foreach (MapElement element in elements) {
					int index = labelLinks.IndexOfSvgText(element.SvgText);
					MapElement mapElement = (MapElement)((ICloneable)element).Clone();
					if (object.ReferenceEquals(element, selectedElement))
						selectedElement = mapElement;
	
					LabelLink link = null;
					if (index >= 0) {
						link = labelLinks[index];
						mapElement.SetDataText(link.DataText);
						}
	
					if (((ILabelLinkSettings)labelLinks).GetDiffDisplayText() && link != null && mapElement.Text != null) {
						// The type checks are exact, so only a plain AnnotationText or the first
						// AnnotationText in a group gets the link's display text, which is also
						// kept as BackupDisplayText.
						if (mapElement.Text.GetType() == typeof(AnnotationText)) {
							SetLabelText(mapElement.Text, link.DisplayText);
							mapElement.BackupDisplayText = link.DisplayText;
							}
						else if (mapElement.Text.GetType() == typeof(AnnotationGroup)) {
							AnnotationGroup ag = (AnnotationGroup)mapElement.Text;
							foreach (AnnotationObject ao in ag.List) {
								if (ao.GetType() == typeof(AnnotationText)) {
									SetLabelText(ao, link.DisplayText);
									mapElement.BackupDisplayText = link.DisplayText;
									break;
									}
								}
							}
						}
	
					list.Add(mapElement);
					}
	
				((ILabelLinkSettings)labelLinks).SetSvgTextSort(false);
				SetElements(list);
				labelLinks.IsDirty = false;
				}
	
			elements.RebuildTotals = true;
			SyncLabels();
			cachedLabels = null;
			isAttached = true;
			isInitialized = true;
			RefreshWinners(true, true);
			return true;
			}

		void IGalleryTypeEx.OverrideWizardValidation(ValidationInfo vi) {
			// Checks run in order and the first failure returns. For example, 0 strings, 1
			// integral and 1 numeric fails the second check, while 0 strings, 1 integral and 2
			// numerics passes it.
			if (vi.Columns.Dates > 0) {
				vi.IsStillValid = false;
				vi.ErrorMessageProblem = LookupString("NoDates");
				vi.ErrorMessageSolution = LookupString("RemoveAllDates");
				return;
				}

			if (vi.Columns.Strings == 0 && vi.Columns.Integrals == 1 && vi.Columns.Numerics == 1) {
				vi.IsStillValid = false;
				vi.ErrorMessageProblem = LookupString("NotEnoughNumerics");
				vi.ErrorMessageSolution = LookupString("PleaseAddOneNumeric");
				return;
				}

			if (vi.Columns.Strings == 0 && vi.Columns.Integrals == 0) {
				vi.IsStillValid = false;
				vi.ErrorMessageProblem = LookupString("MissingLabel");
				vi.ErrorMessageSolution = LookupString("PleaseAddLabel");
				return;
				}

			// Style bit 1 or 2 fails the check with only a problem message and no solution.
			if ((vi.Styles & 2) != 0 || (vi.Styles & 1) != 0) {
				vi.IsStillValid = false;
				vi.ErrorMessageProblem = LookupString("NoXFromValues");
				return;
				}

			// Passing input is set to no crosstab and the "Simple" series configuration.
			vi.TryCrosstab = false;
			vi.SeriesConfigPath = "Simple";
			}
	
		#endregion //ChartArea
	
		#endregion //Explicit
	
		#endregion //Interface IGalleryTypeEx
	
		#region Internal
		/// <summary>
		/// Passes the ambient to the default and point attribute objects, skipping either one that
		/// is null.
		/// </summary>
		internal void SetAmbient(IAmbient ambient){
			if (defaultAttributes != null) {
				((IRequiresAmbient)defaultAttributes).SetAmbient(ambient);
				}
	
			if (pointAttributes != null) {
				((IRequiresAmbient)pointAttributes).SetAmbient(ambient);
				}
			}
	
		#endregion //Internal
		#endregion //Methods
		}
	#endregion //MapGallery
	}
