/*
 * Paints a quarter-ellipse whose quadrant follows the signs of the raw rectangle's width and
 * height. Unless the fill colour is transparent, it fills the matching pie slice before drawing
 * the outline.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Annotation
{
	/// <summary>
	/// Annotation Arc
	/// </summary>
	public sealed class AnnotationArc : AnnotationObject
	{
		protected override void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r)
		{
            double startAngle = 90;
            int wid, hei;

            if (AnnotationGeometry.IsDegenerate(r))
                return;

            Rectangle rect = NormalizeRect(r);
            wid = rect.Width;
            hei = rect.Height;
            // The doubled rectangle bounds the whole ellipse; e.g. r = (0,0,10,20), if normalized
            // unchanged, shifts to Y = -20, centring the ellipse at (10,0), so the 90-to-180
            // degree sweep runs from (10,20) to (0,0).
            rect.Width = 2 * wid;
            rect.Height = 2 * hei;
            
            if (r.Width < 0)
            {
                rect.X -= wid;

                if (r.Height < 0)
                {
                    startAngle = 270;
                }
                else
                {
                    rect.Y -= hei;
                    startAngle = 0;
                }
            }
            else
            {
                if (r.Height < 0)
                    startAngle = 180;
                else
                    rect.Y -= hei;
            }

			if (FillColor != Color.Transparent)
                gx.FillPie(FillBrush, rect, startAngle, 90 );

            gx.DrawArc(OutlinePen, rect.X, rect.Y, rect.Width, rect.Height, startAngle, 90);
		}
	}
}
