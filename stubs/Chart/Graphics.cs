// Stands in for the chart host's drawing layer: the Graphics wrapper, text drawing and line settings it hands to extensions.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace DravoTec.WinForms.Internal
{
	public interface IGraphicsEx
	{
		Graphics Graphics { get; }
		Region Clip { get; set; }
		object CurrentObject { get; set; }
		void FillRectangle(Brush brush, Rectangle r);
		void FillRectangle(Brush brush, int x, int y, int width, int height);
		void DrawRectangle(Pen pen, int x, int y, int width, int height);
		void DrawLine(Pen pen, int x1, int y1, int x2, int y2);
		void DrawArc(Pen pen, int x, int y, int width, int height, double startAngle, double sweepAngle);
		void FillPie(Brush brush, Rectangle r, double startAngle, double sweepAngle);
		void FillPath(Brush brush, GraphicsPath path);
		void DrawPath(Pen pen, GraphicsPath path);
		void FillPolygon(Brush brush, Point[] points);
		void DrawPolygon(Pen pen, Point[] points);
		void DrawImage(Image image, Rectangle dest, int srcX, int srcY, int srcWidth, int srcHeight, GraphicsUnit unit, ImageAttributes attributes);
		SizeF MeasureString(string text, Font font);
		void DrawRectangle(Pen pen, Rectangle r);
		void SetOrigin(int x, int y);
	}

	/// <summary>Wraps a Graphics; Dispose disposes the wrapped Graphics.</summary>
	public class GraphicsEx : IGraphicsEx, IDisposable
	{
		private Graphics g;

		public GraphicsEx(Graphics g)
		{
			this.g = g;
		}

		public Graphics Graphics { get { return g; } }
		public Region Clip { get { return g.Clip; } set { g.Clip = value; } }
		public object CurrentObject { get; set; }
		public void FillRectangle(Brush brush, Rectangle r) { g.FillRectangle(brush, r); }
		public void FillRectangle(Brush brush, int x, int y, int width, int height) { g.FillRectangle(brush, x, y, width, height); }
		public void DrawRectangle(Pen pen, int x, int y, int width, int height) { g.DrawRectangle(pen, x, y, width, height); }
		public void DrawLine(Pen pen, int x1, int y1, int x2, int y2) { g.DrawLine(pen, x1, y1, x2, y2); }
		public void DrawArc(Pen pen, int x, int y, int width, int height, double startAngle, double sweepAngle) { g.DrawArc(pen, x, y, width, height, (float)startAngle, (float)sweepAngle); }
		public void FillPie(Brush brush, Rectangle r, double startAngle, double sweepAngle) { g.FillPie(brush, r, (float)startAngle, (float)sweepAngle); }
		public void FillPath(Brush brush, GraphicsPath path) { g.FillPath(brush, path); }
		public void DrawPath(Pen pen, GraphicsPath path) { g.DrawPath(pen, path); }
		public void FillPolygon(Brush brush, Point[] points) { g.FillPolygon(brush, points); }
		public void DrawPolygon(Pen pen, Point[] points) { g.DrawPolygon(pen, points); }
		public void DrawImage(Image image, Rectangle dest, int srcX, int srcY, int srcWidth, int srcHeight, GraphicsUnit unit, ImageAttributes attributes)
		{
			g.DrawImage(image, dest, srcX, srcY, srcWidth, srcHeight, unit, attributes);
		}
		public SizeF MeasureString(string text, Font font) { return g.MeasureString(text, font); }
		public void DrawRectangle(Pen pen, Rectangle r) { g.DrawRectangle(pen, r); }

		/// <summary>Moves the drawing origin to (x, y).</summary>
		public void SetOrigin(int x, int y)
		{
			g.ResetTransform();
			g.TranslateTransform(x, y);
		}

		/// <summary>A GraphicsEx over the screen, or null when there is none.</summary>
		public static GraphicsEx FromScreen()
		{
			try
			{
				return new GraphicsEx(Graphics.FromHwnd(IntPtr.Zero));
			}
			catch (Exception)
			{
				return null;
			}
		}

		public void Dispose()
		{
			g.Dispose();
		}
	}

	[Flags]
	public enum DrawTextStyles
	{
		None = 0,
		WordWrap = 1,
		NoClip = 2
	}

	/// <summary>Draws text in a rectangle, turned by an angle given in tenths of a degree (counter-clockwise).</summary>
	public class DrawText : IDisposable
	{
		private Brush brush;
		private StringFormat format;
		private DrawTextStyles styles;
		private int angle;

		public DrawText(Color foreColor, StringAlignment align, StringAlignment lineAlign, DrawTextStyles styles)
			: this(foreColor, align, lineAlign, styles, 0, 0, false)
		{
		}

		public DrawText(Color foreColor, StringAlignment align, StringAlignment lineAlign, DrawTextStyles styles, int angle, int charAngle, bool b)
		{
			brush = new SolidBrush(foreColor);
			format = new StringFormat();
			format.Alignment = align;
			format.LineAlignment = lineAlign;
			if ((styles & DrawTextStyles.WordWrap) == 0)
				format.FormatFlags |= StringFormatFlags.NoWrap;
			this.styles = styles;
			this.angle = angle;
		}

		public void DrawString(IGraphicsEx gx, Font font, string text, ref Rectangle r)
		{
			Graphics g = gx.Graphics;
			GraphicsState state = g.Save();
			// The text is laid out in r, the unturned box, then turned about its centre; the clip
			// is the turned box.
			g.TranslateTransform(r.Left + r.Width / 2f, r.Top + r.Height / 2f);
			g.RotateTransform(-angle / 10f);
			RectangleF box = new RectangleF(-r.Width / 2f, -r.Height / 2f, r.Width, r.Height);
			if ((styles & DrawTextStyles.NoClip) == 0)
				g.IntersectClip(box);
			g.DrawString(text, font, brush, box, format);
			g.Restore(state);
		}

		public void Dispose()
		{
			brush.Dispose();
			format.Dispose();
		}
	}

	public enum ElementColor
	{
		Black,
		Border,
		Legend,
		GalleryText,
		RegionBorder,
		RegionAlternateText,
		ScrollBarBorder
	}

	/// <summary>Colour, width and dash style of a border line.</summary>
	public class Line : IPersistable, IRequiresAmbient
	{
		private Color color = Color.Black;
		private int width = 1;
		private DashStyle style = DashStyle.Solid;

		public Line()
		{
		}

		private ElementColor elementColor;

		public Line(ElementColor elementColor)
		{
			this.elementColor = elementColor;
		}

		/// <summary>A line made for a chart element takes that element's colour from the ambient.</summary>
		void IRequiresAmbient.SetAmbient(IAmbient ambient)
		{
			IAmbientDisplay display = ambient as IAmbientDisplay;
			if (display != null)
				color = display.GetElementColor(elementColor);
		}

		public Color Color { get { return color; } set { color = value; } }
		public int Width { get { return width; } set { width = value; } }
		public DashStyle Style { get { return style; } set { style = value; } }

		public Pen CreatePen(Color c)
		{
			Pen pen = new Pen(c.IsEmpty ? color : c, width);
			pen.DashStyle = style;
			return pen;
		}

		void IPersistable.Serialize(bool saving, IPersistBase pers)
		{
			pers.Serialize("Color", ref color);
			pers.Serialize("Width", ref width, 1);
			style = (DashStyle)pers.Serialize("Style", style, DashStyle.Solid);
		}
	}
}
