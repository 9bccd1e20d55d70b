using System.Drawing;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Annotation
{
	/// <summary>
	/// Annotation rectangle
	/// </summary>
	public sealed class AnnotationRectangle : AnnotationObject
	{
		protected override void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r)
		{
			r = NormalizeRect(r);
			gx.FillRectangle(FillBrush, r);
			gx.DrawRectangle(OutlinePen, r.X, r.Y, r.Width, r.Height);
		}
	}

	/// <summary>
	/// Annotation ellipse filling its rectangle
	/// </summary>
	public sealed class AnnotationCircle : AnnotationObject
	{
		protected override void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r)
		{
			r = NormalizeRect(r);
			// Unlike the rectangle, the ellipse skips degenerate bounds before filling or drawing.
			if (AnnotationGeometry.IsDegenerate(r))
				return;
			// A full 360-degree pie fills the same ellipse that the arc outlines.
			gx.FillPie(FillBrush, r, 0, 360);
			gx.DrawArc(OutlinePen, r.X, r.Y, r.Width, r.Height, 0, 360);
		}
	}
}
