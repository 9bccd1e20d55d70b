/*
 * Styles the annotations of map elements (fill, border, visibility, text colour and font) from an
 * AttributesBase, and manages the cached label state. ApplyElementLabel is the entry point: it
 * sets the link, styles the boundary and the element's own text, then walks up the ParentIndex
 * chain restyling each ancestor's text, and finally picks a font. ApplyAnnotation recurses through
 * groups and dispatches text and polygons, and visibility everywhere depends on isDrilledDown,
 * currentLevel and LabelStylesSettings. ResetLabels, SyncLabels and SetDualData clear the label
 * cache, turn dual data off at the deepest level and rewrite labels from cachedSeries.
 */
using System;
using System.Collections;
using System.Drawing;
using DravoTec.WinForms;
using DravoTec.WinForms.Annotation;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Maps
{
	public partial class MapGallery : IGalleryTypeEx, IPersistable, IScrollBarContainer, IGalleryTypeHitTest
	{
		/// <summary>
		/// -1 is not a defined HatchStyle member, so it serves as the marker for "no hatch
		/// pattern"; ApplyFillAndBorder compares against it and assigns it.
		/// </summary>
		private const System.Drawing.Drawing2D.HatchStyle NoPattern = (System.Drawing.Drawing2D.HatchStyle)(-1);

		private void ApplyAnnotation(MapElement element, AnnotationObject annotation, AttributesBase attributes, bool textWithPath, int level, bool isParent)
		{
			if (attributes == null || annotation == null)
			{
				return;
			}
			// Exact type equality is used, so a subclass of a handled annotation type matches no
			// branch and is left unstyled.
			Type type = annotation.GetType();
			if (type == typeof(AnnotationGroup))
			{
				AnnotationGroup annotationGroup = (AnnotationGroup)annotation;
				foreach (AnnotationObject child in (CollectionBase)annotationGroup.List)
				{
					this.ApplyAnnotation(element, child, attributes, textWithPath, level, isParent);
				}
			}
			else if (type == typeof(AnnotationText))
			{
				this.ApplyTextStyle(element, (AnnotationText)annotation, attributes, level, textWithPath, isParent);
			}
			else if (type == typeof(AnnotationPolygon))
			{
				AnnotationPolygon annotationPolygon = (AnnotationPolygon)annotation;
				// Exactly two vertices is treated as a line and gets only a border colour; more
				// than two is filled and bordered; zero or one vertex is ignored.
				if (annotationPolygon.NumVertex != 2)
				{
					if (annotationPolygon.NumVertex > 2)
					{
						this.ApplyFillAndBorder(annotationPolygon, attributes);
					}
					return;
				}
				this.ApplyVisibility(annotationPolygon, attributes, level);
				// A hidden line or an empty border colour leaves the existing border untouched.
				if (!annotationPolygon.Visible || attributes.border.color.IsEmpty)
				{
					return;
				}
				Line line = annotationPolygon.Border;
				// The existing border is reused only when KeepBorder is set and one exists;
				// otherwise a fresh ambient-bound line replaces it.
				if (!attributes.IsFlag(AttributesFlags.KeepBorder) || line == null)
				{
					line = new Line(ElementColor.RegionBorder);
					((IRequiresAmbient)line).SetAmbient(this.Ambient);
				}
				if (!this.alternateTextColor.IsEmpty)
				{
					line.Color = this.RegionAlternateTextColor;
				}
				else
				{
					line.Color = attributes.border.color;
				}
				annotationPolygon.Border = line;
				annotationPolygon.Refresh();
			}
		}

		private void ApplyElementLabel(MapElement element, AttributesBase attributes)
		{
			if (attributes == null || element == null || !element.ShowRegion)
			{
				return;
			}
			// A null link keeps whatever link the element already has.
			if (attributes.link != null)
			{
				element.Link = attributes.link;
			}
			Type boundaryType = element.Boundary.GetType();
			if (boundaryType == typeof(AnnotationGroup))
			{
				// Boundary groups are processed one level deeper than the element itself.
				this.ProcessElement(element, element.Boundary, attributes, element.TextWithPath, element.Level + 1);
			}
			else if (boundaryType == typeof(AnnotationPolygon))
			{
				this.ApplyFillAndBorder(element.Boundary, attributes);
			}
			if (element.Text == null)
			{
				return;
			}
			Type textType = element.Text.GetType();
			if (textType == typeof(AnnotationGroup))
			{
				if (element.ShowRegion)
				{
					this.ProcessElement(element, element.Text, attributes, true, element.Level);
				}
			}
			else if (textType == typeof(AnnotationText) && element.ShowRegion)
			{
				this.ApplyTextStyleDefaults(element, (AnnotationText)element.Text, attributes, element.Level, element.TextWithPath);
			}
			// Climbs to the root, restyling each ancestor's text; e.g. element 5 with parent 2
			// whose ParentIndex is -1 visits element 2 and stops.
			MapElement mapElement = element;
			while (mapElement.ParentIndex != -1)
			{
				mapElement = this.elements[mapElement.ParentIndex];
				Type parentTextType = mapElement.Text.GetType();
				if (parentTextType == typeof(AnnotationGroup))
				{
					if (mapElement.ShowRegion)
					{
						this.ApplyAnnotation(mapElement, mapElement.Text, attributes, true, mapElement.Level, true);
					}
				}
				else if (parentTextType == typeof(AnnotationText) && mapElement.ShowRegion)
				{
					AnnotationText annotationText = (AnnotationText)mapElement.Text;
					// An ancestor's plain text is restyled only when its visibility already
					// matches the attributes' point-label visibility.
					if (annotationText.Visible == attributes.pointLabels.visible)
					{
						this.ApplyTextStyle(mapElement, annotationText, attributes, mapElement.Level, mapElement.TextWithPath, true);
					}
				}
				// Reference comparison: the SVG font is reapplied only when a different font
				// object is currently set.
				if (mapElement.SvgFont != null && (object)mapElement.Font != (object)mapElement.SvgFont)
				{
					mapElement.SetTextFont(mapElement.SvgFont);
					mapElement.ElementFont = ElementFontKind.LabelFont;
				}
			}
			this.ApplyFont(element, attributes);
		}

		private void ApplyFillAndBorder(AnnotationObject annotation, AttributesBase attributes)
		{
			// In Pattern or Solid mode the pattern is drawn with alternateColor and
			// attributes.color is kept for the border; any other mode fills with attributes.color
			// and clears the pattern.
			if (attributes.fillMode == FillMode.Pattern || attributes.fillMode == FillMode.Solid)
			{
				annotation.Pattern = attributes.pattern;
				annotation.Color = attributes.alternateColor;
			}
			else
			{
				annotation.Color = attributes.color;
				if (annotation.Pattern != NoPattern)
				{
					annotation.Pattern = NoPattern;
				}
			}
			Line line = annotation.Border;
			if (!attributes.IsFlag(AttributesFlags.KeepBorder) || line == null)
			{
				line = new Line(ElementColor.RegionBorder);
				((IRequiresAmbient)line).SetAmbient(this.Ambient);
			}
			// Without ShowRegionBorders the border takes the fill colour so it blends in.
			if ((this.labelStyles & LabelStyles.ShowRegionBorders) == 0)
			{
				line.Color = annotation.Color;
			}
			else if (attributes.fillMode == FillMode.Pattern || attributes.fillMode == FillMode.Solid)
			{
				line.Color = attributes.color;
			}
			else
			{
				line.Color = attributes.border.color;
			}
			line.Width = (int)attributes.border.width;
			line.Style = attributes.border.dashStyle;
			annotation.Border = line;
			annotation.Refresh();
		}

		private void ApplyVisibility(AnnotationObject annotation, AttributesBase attributes, int level)
		{
			// While drilled down, visibility is left as it is.
			if (this.isDrilledDown)
			{
				return;
			}
			// Settings are checked in priority order. For example, with currentLevel 2,
			// ShowThisLevelOnly hides levels 1 and 3, while DontShowParentLevels hides only level
			// 1; levels that stay follow pointLabels.visible.
			if (this.LabelStylesSettings.ShowNothing)
			{
				annotation.Visible = false;
			}
			else if (this.LabelStylesSettings.ShowThisLevelOnly)
			{
				if (level != this.currentLevel)
				{
					annotation.Visible = false;
				}
				else
				{
					annotation.Visible = attributes.pointLabels.visible;
				}
			}
			else if (this.LabelStylesSettings.DontShowParentLevels)
			{
				if (level < this.currentLevel)
				{
					annotation.Visible = false;
				}
				else
				{
					annotation.Visible = attributes.pointLabels.visible;
				}
			}
			else
			{
				annotation.Visible = attributes.pointLabels.visible;
			}
		}

		private void ApplyFont(MapElement element, AttributesBase attributes)
		{
			// Fonts change only when the element's text visibility matches the attributes' label
			// visibility.
			if (element.VisibleText != attributes.pointLabels.visible)
			{
				return;
			}
			// An attributes font wins; otherwise a non-label font falls back to the chart
			// control's font, and a label font restores the SVG font.
			if (attributes.pointLabels.font != null)
			{
				element.SetTextFont(attributes.pointLabels.font);
				element.ElementFont = ElementFontKind.AttributesFont;
			}
			else if (element.ElementFont != ElementFontKind.LabelFont)
			{
				element.SetTextFont(((System.Windows.Forms.Control)this.map.Chart).Font);
				element.ElementFont = ElementFontKind.MarkerFont;
			}
			else if (element.SvgFont != null && (object)element.Font != (object)element.SvgFont)
			{
				element.SetTextFont(element.SvgFont);
				element.ElementFont = ElementFontKind.LabelFont;
			}
		}

		private void SetLabelText(AnnotationObject annotation, string text)
		{
			// The direct cast throws for non-text annotations; null stays null and returns below.
			AnnotationText annotationText = (AnnotationText)annotation;
			// Unchanged text skips the resize and refresh.
			if (annotationText == null || annotationText.Text == text)
			{
				return;
			}
			if (this.LabelStylesSettings.ShowNothing)
			{
				annotationText.Visible = false;
			}
			annotationText.Text = text;
			annotationText.SizeToFit();
			annotationText.Refresh();
		}

		private void ApplyTextStyleDefaults(MapElement element, AnnotationText annotationText, AttributesBase attributes, int level, bool textWithPath)
		{
			this.ApplyTextStyle(element, annotationText, attributes, level, textWithPath, false);
		}

		private void ApplyTextStyle(MapElement element, AnnotationText annotationText, AttributesBase attributes, int level, bool textWithPath, bool isParent)
		{
			this.ApplyVisibility(annotationText, attributes, level);
			MapElement mapElement = null;
			// Above the maximum detail level, the element found by this label's displayed text
			// decides whether the path-style colour is used.
			if (this.currentLevel < this.maxDetailLevel)
			{
				mapElement = this.FindMapElementByLabel(annotationText.Text, LabelLinkSearchTypes.FromDisplay);
				if (mapElement != null)
				{
					textWithPath = mapElement.TextWithPath;
				}
			}
			// Hidden text gets no colour or format changes.
			if (!annotationText.Visible)
			{
				return;
			}
			if (textWithPath)
			{
				annotationText.TextColor = this.RegionAlternateTextColor;
			}
			else if (attributes.pointLabels.textColor.IsEmpty)
			{
				annotationText.TextColor = Color.Black;
			}
			else
			{
				annotationText.TextColor = attributes.pointLabels.textColor;
			}
			element.ApplyPointLabelFormat(attributes);
			// Parent labels keep their font; others get a new Font built from the attributes
			// font's family, size and style.
			if (!isParent && attributes.pointLabels.font != null)
			{
				annotationText.Font = new Font(attributes.pointLabels.font.FontFamily, attributes.pointLabels.font.Size, attributes.pointLabels.font.Style);
			}
		}

		private void RefreshLabels()
		{
			this.ResetLabels(false);
		}

		private void ResetLabels(bool restoreLabels)
		{
			// Dropping the cache comes first so later reads rebuild it.
			this.cachedLabels = null;
			// At the deepest level dual data is switched off.
			if (this.dualData != null && this.dualData.DualData && this.currentLevel == this.maxDetailLevel)
			{
				this.SetDualData(false);
			}
			// Labels are restored only one level above the deepest, e.g. maxDetailLevel 3 with
			// currentLevel 2.
			if (restoreLabels && this.currentLevel + 1 == this.maxDetailLevel)
			{
				this.SyncLabels();
			}
		}

		private void RemoveTitle()
		{
			// -1 means no title was added; resetting it makes a second call do nothing.
			if (this.titleIndex != -1)
			{
				((RequiresAmbientCollection)this.map.Chart.Titles).RemoveAt(this.titleIndex);
				this.titleIndex = -1;
			}
		}

		private void SyncLabels()
		{
			// Labels must be non-empty before the clear, and cachedSeries must hold entries.
			if (this.cachedSeries == null || this.cachedSeries.Length <= 0 || this.Labels.Count <= 0)
			{
				return;
			}
			int index = 0;
			this.Labels.Clear();
			foreach (string text in this.cachedSeries)
			{
				// Entries are written by index from 0 in cachedSeries order.
				this.Labels[index] = text;
				index++;
			}
		}

		private void SetDualData(bool value)
		{
			if (this.dualData != null)
			{
				if (this.dualData.DualData != value)
				{
					// The flag is written only when it differs, but hasChanged always mirrors the
					// requested value when dualData exists.
					this.dualData.DualData = value;
				}
				this.hasChanged = value;
			}
		}
	}
}
