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
			int id;
			MapElement me;
			ValueArray rd;
			int i, cl;
			MapElement pme;
			// Totals are rebuilt only when flagged; the flag is cleared at the end so repeated
			// refreshes reuse the same region data.
			if(!elements.RebuildTotals)
				return;
			// Totals must be read from the raw point data, so dual data is switched off before the
			// raw data is walked.
			if(dualData.DualData)
				this.SetDualData(false);
			elements.CreateRegionData(Culture);
			for(i = 0; i < map.Chart.Data.Points; i++) 
			{
				name = null;
				if(labelLinks.IsDirty || cachedLabels == null)
					name = Labels[i];
				else
					name = cachedLabels[i]; 
				id = elements.FindIndexByText(name,Culture);
				if(id >=0) 
				{
					me = elements[id];
					me.PointIndex=i;
					rd = new ValueArray(map.Chart.Data.Series);
					me.RegionData = rd;
					for(cl = 0; cl < map.Chart.Data.Series; cl++) 
					{
						// Y values equal to 1e108 are skipped, so they add nothing to the region
						// total or to any parent total.
						if(map.Chart.Data.Y[cl,i] != 1e108) 
						{
							rd[cl] = rd[cl] + map.Chart.Data.Y[cl, i];
						}
					}
					//Add the values of this element to all its parents
					pme = me;
					// Each point's values are added once to every ancestor up to the root, so a
					// parent's total is the sum of all its matched descendants' points.
					while(pme.ParentIndex >= 0) 
					{
						pme = elements[pme.ParentIndex];
						if(pme.RegionData == null)
							pme.RegionData = new ValueArray(map.Chart.Data.Series);
						pme.MergeRegionValues(rd);
					}
				}
			}
			elements.RebuildTotals = false;
		}

		private void RefreshWinners(bool force, bool markRules) 
		{
			MapElement me;
			int i, il, uu, cl, cx, visible, id;
			int seriesCount = 0;
			bool filled;
			ValueArray rd;
			double Sx, prev;
			string name;
			IDataEx d;
			IData oData;
			WinnerDelegateEventArgs mings;
			if(baseMap == null || !map.Chart.Data.Y.HasData)
				return;
			this.RebuildRegions();
			visible = 0;
			cx = map.Chart.Data.Points;
			filled = false;
			d = null;
			elements.CountVisibleRegions(ref visible);
			// Below the deepest detail level, or while drilled down, the chart shows one point per
			// visible region. Data is refilled from the region totals and the labels are rebuilt,
			// so the point count becomes the visible region count.
			if(Labels.Count > 0 && (currentLevel < maxDetailLevel || isDrilledDown)) 
			{
				oData = dualData.RawData;
				seriesCount = oData.Series;
				if(dualData.DualData) 
				{
					d = dualData.Data;
					((IData)d).Series = seriesCount;
					((IData)d).Points = visible;
				}
				else 
				{
					SeriesAttributesCollection rawAttributes 
						= ((IData)dualData.RawData).GetSeriesAttributes();
					this.SetDualData(true);
					d = dualData.Data;
					((IData)d).Series = oData.Series;
					((IData)d).Points = visible;
					SeriesAttributesCollection derivedAttributes 
						= ((IData)dualData.Data).GetSeriesAttributes();
					// The derived data's series attributes are replaced with the raw data's
					// attributes so each series keeps the same styling.
					derivedAttributes.Clear();
					foreach(SeriesAttributes attr in rawAttributes) 
					{
						derivedAttributes.Add(attr);
					}
				}
				ILabelCollection labels = Labels;
				labels.Clear();
				elements.FillChartData((IData)d, labels, seriesCount);
				filled = true;
				cx = ((IData)d).Points;
			}
			// The label cache is reallocated only when its size differs from the label count.
			// Otherwise it keeps its entries and SyncLabel updates them per point.
			if(cachedLabels == null || cachedLabels.Length != Labels.Count)
			{
				cachedLabels = new string[Labels.Count];
				((LabelCollection)Labels).CopyTo(cachedLabels,0);
			}
			cachedSeries = new string[cachedLabels.Length];
			cachedLabels.CopyTo(cachedSeries, 0);
			for(cl = 0; cl < cx && Labels.Count > 0; cl++) 
			{
				name = null;
				if(labelLinks.IsDirty)
					name = Labels[cl];
				else
					name = cachedLabels[cl];
				id = elements.FindIndexByText(name, Culture);
				if(id >= 0) 
				{
					me = elements[id];
					if(me != null && me.ShowRegion) 
					{
						this.ApplyElementStyle(me);
						mings = new WinnerDelegateEventArgs(cl, name, me.RegionData);
						if(!me.RuleRanYet) 
						{
							if(map.WinnerAttached) 
							{
								map.OnWinnerCallback(this, mings);
								if(mings.WinnerSeries != -1) 
								{
									me.PointIndex = cl;
									me.SetWinnerSeries(mings.WinnerSeries);
								}
							}
							// The built-in rule runs when no winner handler is attached or the
							// handler left the winner negative.
							if(!map.WinnerAttached || mings.WinnerSeries < 0) 
							{
								rd = me.RegionData;
								// With a single series there is nothing to compare, so series 0
								// wins directly.
								if(rd.GetLength() == 1) 
								{
									me.SetWinnerSeries(0);
									me.PointIndex = cl;
								}
								else 
								{
									il = rd.GetLength();
									uu = 0;
									if(il > 0) 
									{
										if(winnerSeriesType == WinnerSeriesType.Min) 
										{
											// Min starts from the first value; on ties the
											// earliest series keeps the win because only a strict
											// change moves the index. Example: values 5, 3, 3 give
											// series 1.
											Sx = rd[0];
											for(i = 0; i < il; i++) 
											{
												prev = Sx;
												Sx = Math.Min(Sx, rd[i]);
												if(prev != Sx)
													uu = i;
											}
										}
										else if(winnerSeriesType == WinnerSeriesType.Max) 
										{
											// Max starts from the first value, as Min does, so
											// the largest value wins even when all are negative.
											Sx = rd[0];
											for(i = 0; i < il; i++) 
											{
												prev = Sx;
												Sx = Math.Max(Sx, rd[i]);
												if(prev != Sx)
													uu = i;
											}
										}
									}
									me.PointIndex = cl;
									me.SetWinnerSeries(uu);
								}
							}
							// Marking the rule as run stops later refreshes from recomputing this
							// region's winner and turns off label searching.
							if(force || markRules) 
							{
								isLabelSearchEnabled = false;
								me.RuleRanYet = true;
							}
						}
					}
				}
				this.SyncLabel(cl);
			}
			if(filled && d != null)
				d.CommitChanges();
		}
		//Copies one labelll
		private void SyncLabel(int cl) 
		{
			if(dualData.DualData) 
			{
				cachedLabels[cl] = Labels[cl];
			}
			if(((ILabelLinkSettings)labelLinks).GetDiffDisplayText()==false) 
			{
				return;
			}
			Labels[cl] = labelLinks.ResolveDataText(Labels[cl]);
		}
		//Assign label attributes to the parents of an element
		private void ApplyElementStyle(MapElement me) 
		{
			MapElement pme;
			// Parent styling applies only above level 0, for elements with a level, and while the
			// chart attachment is accepted; PaintMarks clears that flag at its end.
			if(currentLevel <= 0 || me.Level < 0 || this.chartAttachment.GetAccepted() == false) 
			{
				return;
			}
			pme = me;
			while(pme.Level >= 0 && pme.ParentIndex != -1) 
			{
				pme = elements[pme.ParentIndex];
				if(pme.RuleRanYet)
					continue;
				// Label visibility is copied to parents only when not drilled down, and either to
				// every level or, with ShowThisLevelOnly set, just to the current detail level.
				if(!isDrilledDown && (pme.Level == DetailLevel || !this.LabelStylesSettings.ShowThisLevelOnly)) 
				{
					if(pme.VisibleText != chartAttachment.GetLabelsVisible())
						pme.VisibleText = chartAttachment.GetLabelsVisible();
				}
				if(pme.ElementFont == ElementFontKind.MarkerFont && pme.Font != chartAttachment.GetLabelFont()) 
				{
					pme.SetTextFont(chartAttachment.GetLabelFont());
				}
			}
		}
		internal Point MapToChartPoint(Point pt) 
		{
			int xx, yy;
			// Drill-down uses its own zoom and offsets. Example: with baseZoom 2, offsetX 10 and
			// chart left 5, x 3 maps to 21.
			if(!drillDownActive) 
			{
				xx = (int)((pt.X) * baseZoom + offsetX + ScaleInfo.m_rcChart.left);
				yy = (int)((pt.Y) * baseZoom + offsetY + ScaleInfo.m_rcChart.top);
			} 
			else 
			{
				xx = (int)((pt.X) * zoomFactor + alternateOffsetX + ScaleInfo.m_rcChart.left);
				yy = (int)((pt.Y) * zoomFactor + alternateOffsetY + ScaleInfo.m_rcChart.top);
			}
			return new Point(xx, yy);
		}
		//Converts a region rectangle to screen coords, no clipping
		private System.Drawing.Rectangle GetElementBounds(MapElement me, bool A_1) 
		{
			Rectangle _Rcm = me.GetObjectBounds(A_1);
			return this.MapToChartRectangle(_Rcm);
		}
		//Converts the region into screen coords, no clipping!
		private System.Drawing.Rectangle MapToChartRectangle(System.Drawing.Rectangle r) 
		{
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
		internal bool RefreshData(bool A_0) 
		{
			bool rt;
			if(activeFlag == false) 
			{
				return false;
			}
			rt = false;
			// Dirty label links force a full data conversion instead of only recomputing winners.
			if(labelLinks.IsDirty && Labels.Count > 0) 
			{
				((IGalleryTypeEx)this).ConvertData(-1);
				isInitialized = false;
				rt = true;
			}
			else if(this.IsUpdateNeeded()) 
			{
				this.RefreshWinners(false, (A_0 || this.defaultAttributes.changed) ? true : isInitialized);
				isInitialized = false;
				rt = true;
			}
			isAttached = true;
			return rt;
		}
		void PaintMarks(DravoTec.WinForms.Internal.PaintMarkBase om) 
		{
			string name;
			MapElement me, pme;
			DravoTec.WinForms.Internal.AttributesBase ob;
			int i, id, cl; 
			id = map.Chart.Data.Points;
			if(Labels.Count > 0 && (currentLevel < maxDetailLevel || isDrilledDown)) 
			{
				id = ((IData)dualData.Data).Points;
			}
			if(maxDetailLevel > 0) 
			{
				elements.NotifyVisibleElements();
			}
			for(i = 0; i < id && Labels.Count > 0; i++) 
			{
				name = null;
				if(labelLinks.IsDirty)
					name = Labels[i];
				else
					name = cachedLabels[i]; 

				cl = elements.FindIndexByText(name,Culture);
				if(cl < 0) 
					continue;
				me = elements[cl];
				if(me == null || !me.ShowRegion) 
					continue;
				this.ApplyElementStyle(me);
				ob = null;
				if(me.WinnerSeries != -1) 
				{
					ob = ((IContainerX)map.Chart).GetAttributesBase(me.WinnerSeries,me.PointIndex,null);
				}
				if(ob == null) 
				{
					this.ApplyElementAttributes(me);
				}
				else 
				{
					if((om.m_modeHighlight & 1) != 0) 
					{
						om.m_attributesThis = ob;
						if(!om.DimOrHighlight(me.WinnerSeries,me.PointIndex,false)) 
						{
							om.m_highlightManager.ApplyHighlight(ob);
						}
					}
					pme = me;
					// Every ancestor takes on the painted element's winner series; parent labels
					// are hidden when parent levels are suppressed or when only the current level
					// is shown.
					while(pme.ParentIndex != -1) 
					{
						pme = elements[pme.ParentIndex];
						pme.SetWinnerSeries(me.WinnerSeries);
						if(this.LabelStylesSettings.DontShowParentLevels || (pme.Level != DetailLevel && this.LabelStylesSettings.ShowThisLevelOnly)) 
						{
							pme.VisibleText = false;
						}
					}
					this.ApplyElementLabel(me, ob);
				}
				if(defaultAttributes.changed && !me.RuleRanYet) 
				{
					me.RuleRanYet = true;
				}
			}
			elements.RefreshVisibility();
			// Scale flag bit 64 keeps a repaint pending after painting.
			if((om.m_scaleInfo.m_flags & 64) == 0) 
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
