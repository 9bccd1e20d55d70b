/*
 * Keeps a copy of a chart's point-label and series style settings so later changes can be
 * detected. The Chart constructor records label visibility, font, palette, border colour, line
 * width, line style and label text colour. HasChanges compares each stored value with the chart's
 * current one, copies over any that differ, and returns true if at least one did. Each call
 * therefore resets the baseline, so a second call with no chart edits in between returns false.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DravoTec.WinForms.Maps
{
	internal class PointStyleSnapshot
	{
		private bool labelsVisible;

		private Font labelFont;

		private string palette = string.Empty;

		/// <summary>
		/// active, modified, caption and tooltip are neither read from the chart nor checked by
		/// HasChanges; they hold only what their setters store.
		/// </summary>
		private bool active;

		private bool modified;

		private bool accepted;

		/// <summary>
		/// Stays null after the parameterless constructor, and HasChanges then returns false.
		/// </summary>
		private Chart chart = null;

		private string caption;

		private string tooltip;

		private Color borderColor = Color.Empty;

		private Color textColor = Color.Empty;

		private int lineWidth;

		private DashStyle lineStyle = DashStyle.Dot;

		public PointStyleSnapshot()
		{
		}

		public PointStyleSnapshot(Chart chart)
		{
			this.chart = chart;
			labelsVisible = chart.AllSeries.PointLabels.Visible;
			labelFont = chart.AllSeries.PointLabels.Font;
			palette = chart.Palette;
			borderColor = chart.AllSeries.Border.Color;
			lineWidth = chart.AllSeries.Line.Width;
			lineStyle = chart.AllSeries.Line.Style;
			textColor = chart.AllSeries.PointLabels.TextColor;
		}

		internal bool GetLabelsVisible()
		{
			return labelsVisible;
		}

		internal void SetLabelsVisible(bool value)
		{
			labelsVisible = value;
		}

		internal bool GetActive()
		{
			return active;
		}

		internal void SetActive(bool value)
		{
			active = value;
		}

		internal Font GetLabelFont()
		{
			return labelFont;
		}

		internal void SetLabelFont(Font value)
		{
			labelFont = value;
		}

		internal bool GetModified()
		{
			return modified;
		}

		internal void SetModified(bool value)
		{
			modified = value;
		}

		internal string GetPalette()
		{
			return palette;
		}

		internal void SetPalette(string value)
		{
			palette = value;
		}

		internal string GetCaption()
		{
			return caption;
		}

		internal void SetCaption(string value)
		{
			caption = value;
		}

		internal string GetTooltip()
		{
			return tooltip;
		}

		internal void SetTooltip(string value)
		{
			tooltip = value;
		}

		private Color GetBorderColor()
		{
			return borderColor;
		}

		private void SetBorderColor(Color value)
		{
			borderColor = value;
		}

		private int GetLineWidth()
		{
			return lineWidth;
		}

		private void SetLineWidth(int value)
		{
			lineWidth = value;
		}

		private DashStyle GetLineStyle()
		{
			return lineStyle;
		}

		private void SetLineStyle(DashStyle value)
		{
			lineStyle = value;
		}

		private Color GetTextColor()
		{
			return textColor;
		}

		private void SetTextColor(Color value)
		{
			textColor = value;
		}

		public bool GetAccepted()
		{
			return accepted;
		}

		public void SetAccepted(bool value)
		{
			accepted = value;
		}

		public bool HasChanges()
		{
			bool changed = false;
			if (chart == null)
			{
				return changed;
			}
			if (GetLabelsVisible() != chart.AllSeries.PointLabels.Visible)
			{
				SetLabelsVisible(chart.AllSeries.PointLabels.Visible);
				// Only label visibility and font changes set the accepted flag; the other five
				// settings just report a change.
				SetAccepted(true);
				changed = true;
			}
			// Font has no == overload, so this is a reference comparison: assigning an equal but
			// new Font object counts as a change.
			if (GetLabelFont() != chart.AllSeries.PointLabels.Font)
			{
				SetLabelFont(chart.AllSeries.PointLabels.Font);
				SetAccepted(true);
				changed = true;
			}
			// String != compares content, so setting the palette to the same text again is not a
			// change.
			if (GetPalette() != chart.Palette)
			{
				SetPalette(chart.Palette);
				changed = true;
			}
			if (GetBorderColor() != chart.AllSeries.Border.Color)
			{
				SetBorderColor(chart.AllSeries.Border.Color);
				changed = true;
			}
			if (GetLineWidth() != chart.AllSeries.Line.Width)
			{
				SetLineWidth(chart.AllSeries.Line.Width);
				changed = true;
			}
			if (GetLineStyle() != chart.AllSeries.Line.Style)
			{
				SetLineStyle(chart.AllSeries.Line.Style);
				changed = true;
			}
			if (GetTextColor() != chart.AllSeries.PointLabels.TextColor)
			{
				SetTextColor(chart.AllSeries.PointLabels.TextColor);
				changed = true;
			}
			return changed;
		}
	}
}
