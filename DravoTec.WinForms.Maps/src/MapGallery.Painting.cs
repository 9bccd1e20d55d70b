/*
 * Paints the map gallery and answers the chart's gallery queries for it. Painting fits the map, or
 * a user-dragged drill-down rectangle, into the chart area, refreshes map elements, then draws
 * annotations and, when drilled down, scroll bars. A drag-zoom stores its rectangle in
 * highlightBounds, converted through baseZoom and zoomFactor. The next paint reads highlightBounds
 * in FitToViewport to pick the new scale. In design mode the bound data source is checked, and a
 * centered message is drawn over the map when it cannot feed the map.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DravoTec.WinForms.Annotation;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Maps
{
    /// <summary>
    /// Describes the Map gallery.
    /// </summary>
    public partial class MapGallery :
        IGalleryTypeEx, IPersistable, IScrollBarContainer, IGalleryTypeHitTest
    {
        /// <summary>
        /// Turns a drag rectangle into highlightBounds and switches to drill-down. The corners may
        /// come in any order, so Min/Abs normalise them: a drag from (50,40) to (10,20) gives
        /// (10,20,40,20).
        /// </summary>
        private void HandleUserZooming(object sender, UserZoomingEventArgs e)
        {
            // USER ZOOM
            System.Drawing.Rectangle rcUserZoom = new System.Drawing.Rectangle(
                Math.Min(e.X1, e.X2), Math.Min(e.Y1, e.Y2),
                Math.Abs(e.X1 - e.X2), Math.Abs(e.Y1 - e.Y2));
            // At the unzoomed level the drag rectangle is kept as is, grown by 2 pixels per side:
            // (10,20,40,20) becomes (8,18,44,24).
            if (zoomFactor == 1.0)
            {
                highlightBounds = rcUserZoom;
                highlightBounds.Inflate(2, 2);
            }
            else
            {
                // When already zoomed, f maps screen distances back to the base-zoom level. For
                // example, baseZoom 2 and zoomFactor 4 give f = 0.5, so a 40-pixel-wide drag
                // becomes 20. The origin is taken relative to the chart's left/top and the
                // alternate offsets, scaled, then shifted by the current offsets.
                double f = baseZoom / zoomFactor;
                Size sizeOld = new Size((int)(rcUserZoom.Width * f), (int)(rcUserZoom.Height * f));
                double fx = (rcUserZoom.X - ScaleInfo.m_rcChart.left - alternateOffsetX) * f;
                int xScroll = (int)(fx + (ScaleInfo.m_rcChart.left + offsetX));

                double fy = (rcUserZoom.Y - ScaleInfo.m_rcChart.top - alternateOffsetY) * f;
                int yScroll = (int)(fy + ScaleInfo.m_rcChart.top + offsetY);

                // A drag that collapses to zero width or height after scaling leaves the previous
                // highlightBounds in place.
                if (sizeOld.Width > 0 && sizeOld.Height > 0)
                {
                    highlightBounds = new System.Drawing.Rectangle(
                        xScroll, yScroll,
                        sizeOld.Width, sizeOld.Height);
                }
            }

            // Drill-down takes effect on the next paint, where FitToViewport sizes the view from
            // highlightBounds. Setting e.Handled marks the zoom gesture as consumed.
            drillDownActive = true;
            ResetScrollState();
            RequestRepaint(RepaintFlags.Image);
            ResetLayout();
            e.Handled = true;
        }

        
        private void ResetLayout()
        {
        }
        
        /// <summary>
        /// Reads the horizontal DPI from a screen graphics object and disposes it. It falls back to
        /// 96 when no screen graphics can be obtained.
        /// </summary>
        internal static float GetScreenDpi()
        {
			GraphicsEx gx = GraphicsEx.FromScreen();
			float dpi = 96f;
			if (gx != null)
			{
				dpi = gx.Graphics.DpiX;
				gx.Dispose();
			}
			return dpi;
		}

        #region IGalleryType

        /// <summary>
        /// The map gallery reports a single series for every type.
        /// </summary>
        int IGalleryType.GetNumSeries(int type)
        {
            return 1;
        }

        GalleryProp IGalleryType.GetProperties(int type)
        {
            return
                GalleryProp.Borders |
                GalleryProp.ExplodedLegendSupported |
                GalleryProp.DotReferenceValuesSupported |
                GalleryProp.LinesReferenceValuesSupported |
                GalleryProp.XAxisLabelAreaSupported |
                GalleryProp.CustomDesignTime |
                GalleryProp.CustomBindings |
                GalleryProp.CustomScaleSupported |
                GalleryProp.XAxisSupported |
                GalleryProp.YAxisSupported |
                GalleryProp.MultiAxesSupported |
                GalleryProp.XYSeriesSeparationLineSupported |
                GalleryProp.SeriesLegendValuesSupported;
        }

        /// <summary>
        /// Returns gallery-specific attributes. Any attribute not listed, and HitTip for hits other
        /// than elements, yields null.
        /// </summary>
        object IGalleryType.GetAttr(int type, GalleryAttribute attr, object param, PaintMarkBase p)
        {
            switch (attr)
            {
                case GalleryAttribute.WizardType:
                    EnsureMapSource();
                    return new MapGalleryDesign(this);

                case GalleryAttribute.Picture:
                    Bitmap bitmap = LoadBitmap("res.MapGallery.png");
                    bitmap.Tag = "MapGallery";
                    return bitmap;

                case GalleryAttribute.Depth3D:
                    return 1;

                case GalleryAttribute.HitTip:
                    // The low byte of the flags carries the hit type.
                    GalleryAttrFlag flags = (GalleryAttrFlag)param;
                    HitType hitType = (HitType)((int)flags & 0xFF);
                    if (hitType == HitType.Element)
                    {
                        // A TipMask set on the map takes precedence over the built-in "%l" mask.
                        if (map.TipMask != null)
                        {
                            return map.TipMask;
                        }
                        return "%l";
                    }
                    break;

                case GalleryAttribute.Extensions:
                    return new string[] { "Map Extension" };

                case GalleryAttribute.HighlightAttributes:
                    return DefaultHighlightAttributes;
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Outside design mode, or with no chart or data source, this is true. Otherwise it
        /// classifies data-source columns: string columns count as labels, DateTime as x values and
        /// any other type as values. When field maps exist, only columns whose names match a map
        /// are counted, each map counting its first match. Without maps, every column is counted.
        /// For example, columns Name (string) and Sales (int) give one label, one value and no x,
        /// which is true. Adding a DateTime column makes it false, as does having no columns at
        /// all.
        /// </summary>
        private bool IsGoodDesignTimeData
        {
            get
            {
                if (!map.IsDesignMode)
                {
                    return true;
                }
                Chart chart = map.Chart;
                if (chart == null)
                {
                    return true;
                }
                if (chart.DataSource == null)
                {
                    return true;
                }
                IDataAmbient di = chart;
                PropertyDescriptorCollection pc = di.GetCurrentDataSourceColumns();
                int valueCount = 0;
                int labelsCount = 0;
                int xCount = 0;
                bool hasLabel = false;
                if (pc != null && pc.Count > 0)
                {
                    FieldMapCollection fmc = chart.DataSourceSettings.Fields;
                    if (!FieldMapCollection.IsNullOrEmpty(fmc))
                    {
                        foreach (FieldMap fmd in fmc)
                        {
                            // A Label field map satisfies the label requirement even when its
                            // column type is not string.
                            if (fmd.Usage == FieldUsage.Label)
                            {
                                hasLabel = true;
                            }
                            foreach (PropertyDescriptor pd in pc)
                            {
                                if (pd.Name == fmd.Name)
                                {
                                    if (pd.PropertyType.Equals(typeof(string)))
                                    {
                                        labelsCount++;
                                    }
                                    else if (pd.PropertyType.Equals(typeof(DateTime)))
                                    {
                                        xCount++;
                                    }
                                    else
                                    {
                                        valueCount++;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (PropertyDescriptor pd in pc)
                        {
                            if (pd.PropertyType.Equals(typeof(string)))
                            {
                                labelsCount++;
                            }
                            else if (pd.PropertyType.Equals(typeof(DateTime)))
                            {
                                xCount++;
                            }
                            else
                            {
                                valueCount++;
                            }
                        }
                    }
                }
                if (valueCount <= 0)
                {
                    return false;
                }
                // The data needs exactly one string column or a Label map, and no DateTime column.
                if (labelsCount == 1 || hasLabel)
                {
                    return (xCount == 0);
                }
                return false;
            }
        }

        /// <summary>
        /// Draws a bordered box in the legend color centered on the control, 1 pixel larger than
        /// the measured text on each side. It then draws the message word-wrapped and centered in
        /// the gallery text color. The pen and brush are disposed right after the box is filled and
        /// outlined.
        /// </summary>
        private void DrawCenteredMessage(PaintMarkBase p, string szHelpMessage)
        {
            SizeF szText = p.m_gx.MeasureString(szHelpMessage, ((IAmbientDisplay)Ambient).AmbientFont);
            Rectangle rcControl = p.m_scaleInfo.m_rcControl;
            rcControl.Inflate(-10, 10);
            Rectangle rcText = new Rectangle(
                rcControl.Width / 2 - (int)szText.Width / 2 + rcControl.X - 1,
                rcControl.Height / 2 - (int)szText.Height / 2 + rcControl.Y - 1,
                (int)szText.Width + 2,
                (int)szText.Height + 2);
            Pen pen = new Pen(((IAmbientDisplay)Ambient).GetElementColor(ElementColor.Border));
            Brush textBackground = new SolidBrush(
                ((IAmbientDisplay)Ambient).GetElementColor(ElementColor.Legend));
            p.m_gx.FillRectangle(textBackground, rcText);
            p.m_gx.DrawRectangle(pen, rcText);
            pen.Dispose();
            textBackground.Dispose();
            DrawText text = new DrawText(((IAmbientDisplay)Ambient).GetElementColor(ElementColor.GalleryText),
                StringAlignment.Center, StringAlignment.Center, DrawTextStyles.WordWrap);
            text.DrawString(p.m_gx, ((IAmbientDisplay)Ambient).AmbientFont, szHelpMessage, ref rcControl);
            text.Dispose();
        }

        /// <summary>
        /// Every exit path calls CancelUpdate to end the BeginUpdate started here. Stale label
        /// links are refreshed before fitting, so the layout sees current data.
        /// </summary>
        void IGalleryType.Paint(int type, PaintMarkBase p, out int nSeries, out int nPoints)
        {
            nPoints = 0;
            nSeries = 1;
            map.Chart.BeginUpdate();

            MapGallery.LayoutState layout = new MapGallery.LayoutState(p.m_scaleInfo);

            EnsureMapSource();

            if (labelLinks.IsDirty)
            {
                RefreshData(false);
            }

            FitToViewport(layout, GetScreenDpi());
            // With no map size, only annotations are painted, using the control rectangle and the
            // logical scale from the scale info.
            if (mapSize.IsEmpty)
            {
                PaintAnnotations(p, layout.ScaleInfo.m_rcControl, layout.ScaleInfo.m_nLogX, layout.ScaleInfo.m_nLogY);
                map.Chart.CancelUpdate();
                return;
            }
            // A non-positive scale means the chart area is too small to fit the map, so nothing is
            // drawn.
            if (layout.Scale <= 0)
            {
                map.Chart.CancelUpdate();
                return;
            }

            RefreshElements(p);
            // Clipping is set up before annotations so the zoomed map is drawn inside the
            // drill-down view. Scroll bars are painted last so they stay on top of the message.
            if (drillDownActive)
            {
                BeginClip(layout, p);
            }
            PaintAnnotations(p, layout.Bounds, layout.Scale, layout.Scale);

            if (!IsGoodDesignTimeData)
            {
                this.DrawCenteredMessage(p, this.LookupString("IncompleteLink"));
            }

            if (drillDownActive)
            {
                PaintScrollBars(layout, p);
            }
            map.Chart.CancelUpdate();
        }

        /// <summary>
        /// When design-time data is incomplete, only element visibility is refreshed and marks are
        /// not recalculated. Otherwise marks are repainted when label links are dirty, a custom
        /// culture is set, or an update is reported. isInitialized is then cleared.
        /// </summary>
        private void RefreshElements(PaintMarkBase p)
        {
            bool bIncomplete = !IsGoodDesignTimeData;
            bool bRecalc = labelLinks.IsDirty || hasCustomCulture;
            if (bIncomplete)
            {
                elements.NotifyVisibleElements();
                elements.RefreshVisibility();
                return;
            }
            if (bRecalc || IsUpdateNeededFor(true))
            {
                PaintMarks(p);
                isInitialized = false;
            }
        }

        private void PaintAnnotations(PaintMarkBase p, Rectangle rc, int logX, int logY)
        {
            // Passes whether bit 64 of the scale-info flags is set, together with the given
            // rectangle and logical X/Y scales.
            IPaintX paint = annotations;
            paint.PaintAfter(p.m_gx, rc, (p.m_scaleInfo.m_flags & 64) != 0, logX, logY);
        }

        /// <summary>
        /// Works out the scale (Scale) and offsets that fit mapSize, or the drill-down rectangle,
        /// into the chart area. Space is reserved for scroll bars when fitting width or height.
        /// </summary>
        private void FitToViewport(MapGallery.LayoutState info, float dpi)
        {
            // The loop recomputes everything from scratch on each pass. It repeats only after a
            // hover is cleared while an element is selected.
            while (true)
            {
                info.ReservedWidth = 0;
                info.ReservedHeight = 0;
                info.ElementSize = mapSize;
                if (fitWidth)
                {
                    info.ReservedWidth = ScrollBarSize;
                }
                if (fitHeight)
                {
                    info.ReservedHeight = ScrollBarSize;
                }
                if (drillDownActive && !highlightBounds.IsEmpty)
                {
                    // In drill-down the fitted size is the highlighted rectangle at base-zoom
                    // units. For example, a 100x50 highlight with baseZoom 2 fits a 50x25 area.
                    info.ElementSize = new Size((int)(highlightBounds.Width / baseZoom),
                        (int)(highlightBounds.Height / baseZoom));
                }

                Size size = info.ElementSize;
                if (size.Width <= 0 && size.Height <= 0)
                {
                    return;
                }

                // A map wider than the chart relative to its height is fitted by width, otherwise
                // by height. For example, a 200x100 map in a 400x400 chart at 96 DPI gives Scale =
                // 400*96/200 = 192.
                if ((double)size.Width / size.Height >
                    (double)info.ScaleInfo.m_rcChart.Width / (double)info.ScaleInfo.m_rcChart.Height)
                {
                    // Scale is in DPI-scaled units: the reserved scroll-bar space is taken off
                    // first, and the product is truncated to int before the integer division by
                    // the map size.
                    info.Scale = (int)((info.ScaleInfo.m_rcChart.Width - info.ReservedWidth) * dpi) / size.Width;
                }
                else
                {
                    info.Scale = (int)((info.ScaleInfo.m_rcChart.Height - info.ReservedHeight) * dpi) / size.Height;
                }

                if (info.Scale <= 0)
                {
                    return;
                }

                // Outside drill-down, the fitted zoom becomes baseZoom and zoomFactor resets to 1.
                // In drill-down, only zoomFactor changes, so baseZoom/zoomFactor in
                // HandleUserZooming converts back to base coordinates.
                if (drillDownActive)
                {
                    zoomFactor = info.Scale / dpi;
                }
                else
                {
                    baseZoom = info.Scale / dpi;
                    zoomFactor = 1d;
                }

                // The offsets are the full map extent at the current zoom. With Scale 192 at 96
                // DPI and a 200x100 map, they are 400 and 200.
                info.OffsetX = info.Scale / dpi * mapSize.Width;
                info.OffsetY = info.Scale / dpi * mapSize.Height;
                info.Bounds = Rectangle.Empty;

                if (!drillDownActive)
                {
                    CenterContent(info);
                }

                // A selected element clears the hover and forces another pass before content is
                // arranged.
                if (selectedElement != null)
                {
                    ClearHover();
                    continue;
                }

                if (drillDownActive)
                {
                    ArrangeContent(info, dpi);
                }
                return;
            }
        }
    }
}
