/*
 * Sums chart point values into map regions, picks a winning series for each region, and paints
 * regions from that choice. RefreshData and UpdateView call RefreshWinners, which first runs
 * RebuildRegions to total each point's series values into its matching element and every ancestor.
 * When labels exist below the deepest level, or while drilled down, RefreshWinners then fills a
 * derived point set with one point per visible region. It stores a winner series and point index
 * on each element, and PaintMarks reads them later. Lookups go through cachedLabels unless the
 * label links are dirty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Maps
{
	public partial class MapGallery : IGalleryTypeEx, IPersistable, IScrollBarContainer, IGalleryTypeHitTest
	{
		#region Methods
		private void RebuildRegions()
		{
			string name;
			int index;
			MapElement me;
			ValueArray regionData;
			int i, series;
			MapElement parent;
			// Totals are rebuilt only while the collection flags them stale, and the flag is
			// cleared at the end, so repeated refreshes reuse them.
			if(!elements.RebuildTotals)
				return;
			// Dual data is switched off before the totals are rebuilt; RefreshWinners switches it
			// back on when it builds the derived set.
			if(dualData.DualData)
				this.SetDualData(false);
			elements.CreateRegionData(Culture);
			for(i = 0; i < map.Chart.Data.Points; i++) 
			{
				name = null;
				// Live labels are read when links are dirty or nothing is cached yet; otherwise
				// the cached copy is used.
				if(labelLinks.IsDirty || cachedLabels == null)
					name = Labels[i];
				else
					name = cachedLabels[i]; 
				// Points whose label matches no element add nothing.
				index = elements.FindIndexByText(name,Culture);
				if(index >=0) 
				{
					me = elements[index];
					me.PointIndex=i;
					// Each matched element gets a fresh array sized to the series count, so its
					// own totals are replaced rather than added to on each rebuild.
					regionData = new ValueArray(map.Chart.Data.Series);
					me.RegionData = regionData;
					for(series = 0; series < map.Chart.Data.Series; series++) 
					{
						// A series value of exactly 1e108 leaves that slot untouched.
						if(map.Chart.Data.Y[series,i] != 1e108) 
						{
							regionData[series] = regionData[series] + map.Chart.Data.Y[series, i];
						}
					}
					//Add the values of this element to all its parents
					parent = me;
					// The element's values are merged into each ancestor up to the first negative
					// ParentIndex, so a parent holds the sum of its matched descendants.
					while(parent.ParentIndex >= 0) 
					{
						parent = elements[parent.ParentIndex];
						if(parent.RegionData == null)
							parent.RegionData = new ValueArray(map.Chart.Data.Series);
						parent.MergeRegionValues(regionData);
					}
				}
			}
			elements.RebuildTotals = false;
		}

		private void RefreshWinners(bool force, bool markRules) 
		{
			MapElement me;
			int i, length, winner, point, pointCount, visible, index;
			int seriesCount = 0;
			bool filled;
			ValueArray regionData;
			double extreme, prev;
			string name;
			IDataEx data;
			IData rawData;
			WinnerDelegateEventArgs args;
			// Nothing is computed without a base map or Y data; force and markRules only decide
			// whether winners are frozen afterwards.
			if(baseMap == null || !map.Chart.Data.Y.HasData)
				return;
			this.RebuildRegions();
			visible = 0;
			pointCount = map.Chart.Data.Points;
			filled = false;
			data = null;
			elements.CountVisibleRegions(ref visible);
			// The derived set gets the raw series count and one point per visible region, and
			// pointCount switches to it.
			if(Labels.Count > 0 && (currentLevel < maxDetailLevel || isDrilledDown)) 
			{
				rawData = dualData.RawData;
				seriesCount = rawData.Series;
				if(dualData.DualData) 
				{
					data = dualData.Data;
					((IData)data).Series = seriesCount;
					((IData)data).Points = visible;
				}
				else 
				{
					SeriesAttributesCollection rawAttributes 
						= ((IData)dualData.RawData).GetSeriesAttributes();
					// The first time, dual data is turned on and the raw series attributes are
					// copied so derived series keep the raw look.
					this.SetDualData(true);
					data = dualData.Data;
					((IData)data).Series = rawData.Series;
					((IData)data).Points = visible;
					SeriesAttributesCollection derivedAttributes 
						= ((IData)dualData.Data).GetSeriesAttributes();
					derivedAttributes.Clear();
					foreach(SeriesAttributes attr in rawAttributes) 
					{
						derivedAttributes.Add(attr);
					}
				}
				ILabelCollection labels = Labels;
				// FillChartData refills the cleared labels together with the values.
				labels.Clear();
				elements.FillChartData((IData)data, labels, seriesCount);
				filled = true;
				pointCount = ((IData)data).Points;
			}
			// A cache of the same length is kept; SyncLabel refreshes its entries one at a time
			// under dual data.
			if(cachedLabels == null || cachedLabels.Length != Labels.Count)
			{
				cachedLabels = new string[Labels.Count];
				((LabelCollection)Labels).CopyTo(cachedLabels,0);
			}
			cachedSeries = new string[cachedLabels.Length];
			cachedLabels.CopyTo(cachedSeries, 0);
			for(point = 0; point < pointCount && Labels.Count > 0; point++) 
			{
				name = null;
				if(labelLinks.IsDirty)
					name = Labels[point];
				else
					name = cachedLabels[point];
				index = elements.FindIndexByText(name, Culture);
				if(index >= 0) 
				{
					me = elements[index];
					if(me != null && me.ShowRegion) 
					{
						this.ApplyElementStyle(me);
						args = new WinnerDelegateEventArgs(point, name, me.RegionData);
						// Elements already marked RuleRanYet keep their earlier winner.
						if(!me.RuleRanYet) 
						{
							if(map.WinnerAttached) 
							{
								// The callback may choose a series; -1 leaves the choice to the
								// built-in scan below.
								map.OnWinnerCallback(this, args);
								if(args.WinnerSeries != -1) 
								{
									me.PointIndex = point;
									me.SetWinnerSeries(args.WinnerSeries);
								}
							}
							if(!map.WinnerAttached || args.WinnerSeries < 0) 
							{
								regionData = me.RegionData;
								// A single series wins without comparison.
								if(regionData.GetLength() == 1) 
								{
									me.SetWinnerSeries(0);
									me.PointIndex = point;
								}
								else 
								{
									length = regionData.GetLength();
									winner = 0;
									if(length > 0) 
									{
										// Ties keep the earlier index. Example {5,2,7}: extreme
										// moves 5 to 2 at i=1, so winner=1. With neither Min nor
										// Max, winner stays 0.
										if(winnerSeriesType == WinnerSeriesType.Min) 
										{
											extreme = regionData[0];
											for(i = 0; i < length; i++) 
											{
												prev = extreme;
												extreme = Math.Min(extreme, regionData[i]);
												if(prev != extreme)
													winner = i;
											}
										}
										else if(winnerSeriesType == WinnerSeriesType.Max) 
										{
											// Max starts from the first value, as Min does, so
											// the largest value wins even when all are negative.
											extreme = regionData[0];
											// Example {-3,-1,-4}: extreme moves to -1 at i=1, so
											// winner=1.
											for(i = 0; i < length; i++) 
											{
												prev = extreme;
												extreme = Math.Max(extreme, regionData[i]);
												if(prev != extreme)
													winner = i;
											}
										}
									}
									me.PointIndex = point;
									me.SetWinnerSeries(winner);
								}
							}
							// Marking freezes this winner for later calls and turns label search
							// off.
							if(force || markRules) 
							{
								isLabelSearchEnabled = false;
								me.RuleRanYet = true;
							}
						}
					}
				}
				// Runs for every point, matched or not.
				this.SyncLabel(point);
			}
			// Changes are committed only when the derived set was filled here.
			if(filled && data != null)
				data.CommitChanges();
		}
		//Copies one labelll
		private void SyncLabel(int point) 
		{
			// Under dual data the cache follows the current label, so later lookups through
			// cachedLabels find the same element.
			if(dualData.DualData) 
			{
				cachedLabels[point] = Labels[point];
			}
			if(((ILabelLinkSettings)labelLinks).GetDiffDisplayText()==false) 
			{
				return;
			}
			// Applied only when display text differs from data text.
			Labels[point] = labelLinks.ResolveDataText(Labels[point]);
		}
		//Assign label attributes to the parents of an element
		private void ApplyElementStyle(MapElement me) 
		{
			MapElement parent;
			// Does nothing at level 0 or above it only… at the top level, for negative-level
			// elements, or until the attachment is accepted; PaintMarks resets acceptance when it
			// finishes.
			if(currentLevel <= 0 || me.Level < 0 || this.chartAttachment.GetAccepted() == false) 
			{
				return;
			}
			parent = me;
			// Ancestors whose rule already ran are skipped but the climb continues.
			while(parent.Level >= 0 && parent.ParentIndex != -1) 
			{
				parent = elements[parent.ParentIndex];
				if(parent.RuleRanYet)
					continue;
				// Label visibility is copied only when not drilled down and the parent is at the
				// detail level or other levels may show.
				if(!isDrilledDown && (parent.Level == DetailLevel || !this.LabelStylesSettings.ShowThisLevelOnly)) 
				{
					if(parent.VisibleText != chartAttachment.GetLabelsVisible())
						parent.VisibleText = chartAttachment.GetLabelsVisible();
				}
				// Only parents that use the marker font follow the chart label font.
				if(parent.ElementFont == ElementFontKind.MarkerFont && parent.Font != chartAttachment.GetLabelFont()) 
				{
					parent.SetTextFont(chartAttachment.GetLabelFont());
				}
			}
		}
		internal Point MapToChartPoint(Point pt) 
		{
			int x, y;
			// Example: pt.X=10, baseZoom=2, offsetX=5, chart left=100 gives x=125; the cast
			// truncates toward zero.
			if(!drillDownActive) 
			{
				x = (int)((pt.X) * baseZoom + offsetX + ScaleInfo.m_rcChart.left);
				y = (int)((pt.Y) * baseZoom + offsetY + ScaleInfo.m_rcChart.top);
			} 
			else 
			{
				x = (int)((pt.X) * zoomFactor + alternateOffsetX + ScaleInfo.m_rcChart.left);
				y = (int)((pt.Y) * zoomFactor + alternateOffsetY + ScaleInfo.m_rcChart.top);
			}
			return new Point(x, y);
		}
		//Converts a region rectangle to screen coords, no clipping
		private System.Drawing.Rectangle GetElementBounds(MapElement me, bool includeText) 
		{
			Rectangle bounds = me.GetObjectBounds(includeText);
			return this.MapToChartRectangle(bounds);
		}
		//Converts the region into screen coords, no clipping!
		private System.Drawing.Rectangle MapToChartRectangle(System.Drawing.Rectangle r) 
		{
			// The base zoom and offsets are used even when drill-down is active, unlike
			// MapToChartPoint; width and height are scaled with no offset.
			r.X = (int)(r.Left*baseZoom + offsetX + ScaleInfo.m_rcChart.left);
			r.Y = (int)(r.Top * baseZoom + offsetY + ScaleInfo.m_rcChart.top);
			r.Width = (int)(r.Width * baseZoom);
			r.Height = (int)(r.Height * baseZoom);
			return r;
		}
		internal void UpdateView() 
		{
			if(activeFlag == false) 
			{
				return;
			}
			// Labels are refreshed before winners so name lookups see current text.
			if(DetailLevel < maxDetailLevel || isDrilledDown) 
			{
				this.RefreshLabels();
			}
			this.RefreshWinners(false, true);
			repaintRequested = true;
			this.RequestRepaint(RepaintFlags.Scroll);
		}
		internal bool RefreshAll() 
		{
			return this.RefreshData(false);
		}
		internal bool RefreshData(bool markRules) 
		{
			bool refreshed;
			if(activeFlag == false) 
			{
				return false;
			}
			refreshed = false;
			// Dirty label links lead to data conversion instead of a winner refresh.
			if(labelLinks.IsDirty && Labels.Count > 0) 
			{
				((IGalleryTypeEx)this).ConvertData(-1);
				isInitialized = false;
				refreshed = true;
			}
			else if(this.IsUpdateNeeded()) 
			{
				// Winners are frozen when asked, when default attributes changed, or while the
				// first refresh is still pending.
				this.RefreshWinners(false, (markRules || this.defaultAttributes.changed) ? true : isInitialized);
				isInitialized = false;
				refreshed = true;
			}
			// Set whenever the gallery is active, even if nothing was refreshed.
			isAttached = true;
			return refreshed;
		}
		void PaintMarks(DravoTec.WinForms.Internal.PaintMarkBase p) 
		{
			string name;
			MapElement me, parent;
			DravoTec.WinForms.Internal.AttributesBase attributes;
			int i, pointCount, index; 
			pointCount = map.Chart.Data.Points;
			// Uses the same point count as RefreshWinners so indices line up with the derived set.
			if(Labels.Count > 0 && (currentLevel < maxDetailLevel || isDrilledDown)) 
			{
				pointCount = ((IData)dualData.Data).Points;
			}
			if(maxDetailLevel > 0) 
			{
				elements.NotifyVisibleElements();
			}
			for(i = 0; i < pointCount && Labels.Count > 0; i++) 
			{
				name = null;
				if(labelLinks.IsDirty)
					name = Labels[i];
				else
					name = cachedLabels[i]; 

				index = elements.FindIndexByText(name,Culture);
				if(index < 0) 
					continue;
				me = elements[index];
				if(me == null || !me.ShowRegion) 
					continue;
				this.ApplyElementStyle(me);
				attributes = null;
				if(me.WinnerSeries != -1) 
				{
					attributes = ((IContainerX)map.Chart).GetAttributesBase(me.WinnerSeries,me.PointIndex,null);
				}
				// With no winner attributes the element's own attributes are applied.
				if(attributes == null) 
				{
					this.ApplyElementAttributes(me);
				}
				else 
				{
					// Highlighting is considered only when bit 1 of the highlight mode is set.
					if((p.m_modeHighlight & 1) != 0) 
					{
						p.m_attributesThis = attributes;
						if(!p.DimOrHighlight(me.WinnerSeries,me.PointIndex,false)) 
						{
							p.m_highlightManager.ApplyHighlight(attributes);
						}
					}
					parent = me;
					// Every ancestor takes this element's winner, so a shared parent ends with the
					// last child painted.
					while(parent.ParentIndex != -1) 
					{
						parent = elements[parent.ParentIndex];
						parent.SetWinnerSeries(me.WinnerSeries);
						if(this.LabelStylesSettings.DontShowParentLevels || (parent.Level != DetailLevel && this.LabelStylesSettings.ShowThisLevelOnly)) 
						{
							parent.VisibleText = false;
						}
					}
					this.ApplyElementLabel(me, attributes);
				}
				if(defaultAttributes.changed && !me.RuleRanYet) 
				{
					me.RuleRanYet = true;
				}
			}
			elements.RefreshVisibility();
			// Flag bit 64 keeps a repaint requested after painting.
			if((p.m_scaleInfo.m_flags & 64) == 0) 
			{
				repaintRequested = false;
			}
			else 
			{
				repaintRequested = true;
			}
			chartAttachment.SetAccepted(false);
		}
		#endregion
	}
}
