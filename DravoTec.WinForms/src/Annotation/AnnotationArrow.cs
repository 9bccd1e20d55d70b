/*
 * Draws a straight-line annotation from the rectangle's top-left corner to its bottom-right
 * corner, with optional arrow caps stored in serializable wrappers and saved through Serialize.
 * Selection handles, handle hit-testing and the reversible drag line all use those same two
 * corners, so a negative width or height changes the line's direction. Bounds grows by each cap's
 * size.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Annotation
{
	/// <summary>
	/// Annotation arrow
	/// </summary>
	public sealed class AnnotationArrow : AnnotationObject
	{
		/// <summary>
		/// Init default
		/// </summary>
		public AnnotationArrow() : base()
		{
			// New arrows get an end cap only; the start cap stays null until StartCap is set.
			endCap = new SerializableArrowCap(new AdjustableArrowCap(5,5,true));
		}

		/// <summary>
		/// Defines the start line cap style
		/// </summary>
		public AdjustableArrowCap StartCap
		{
			get {return startCap != null ? startCap.Cap : null;}
			set
			{
				// Null removes the stored cap, so Bounds no longer grows for it and Serialize
				// writes null under its key.
				if (value != null)
					startCap = new SerializableArrowCap(value);
				else
					startCap = null;
			}
		}

		/// <summary>
		/// Defines the end line cap style
		/// </summary>
		public AdjustableArrowCap EndCap
		{
			get {return endCap != null ? endCap.Cap : null;}
			set
			{
				if (value != null)
					endCap = new SerializableArrowCap(value);
				else
					endCap = null;
			}
		}

		protected override void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r)
		{
			// Only non-null caps are assigned to OutlinePen before drawing.
			if (startCap != null)
				OutlinePen.CustomStartCap = startCap.Cap;
			if (endCap != null)
				OutlinePen.CustomEndCap = endCap.Cap;

			// The line runs from (Left,Top) to (Right,Bottom), so negative extents give any
			// diagonal direction.
			gx.DrawLine(OutlinePen, r.Left, r.Top, r.Right, r.Bottom);
		}

		internal override void PaintHandles(IGraphicsEx gx)
		{
			Rectangle r = Rectangle.Empty;
			Rectangle bounds = CurrentRect;
		
			// Each handle is a 6x6 square centred on an end point; e.g. a corner at (50,40) gives
			// (47,37,6,6).
			r.Y = bounds.Top-3;
			r.X = bounds.Left-3;
			r.Width = 6;
			r.Height = 6;
			gx.FillRectangle(Brushes.Black, r);
			r.Y = bounds.Bottom-3;
			r.X = bounds.Right-3;
			r.Width = 6;
			r.Height = 6;
			gx.FillRectangle(Brushes.Black, r);
		}

		internal override void DrawDragFrame(IGraphicsEx gx)
		{
			Control c = (Control)HostContainer.Window;
			Color back = c.BackColor;
			// The line is converted to screen coordinates for DrawReversibleLine and clipped to
			// the visible client area; nothing is drawn when ClipLine returns false.
			Rectangle vis = c.RectangleToScreen(c.ClientRectangle);
			Rectangle r = CurrentRect;
			Point p0 = c.PointToScreen (new Point(r.Left, r.Top));
			Point p1 = c.PointToScreen (new Point(r.Right, r.Bottom));

			if (AnnotationGeometry.ClipLine (ref p0, ref p1, ref vis))
				ControlPaint.DrawReversibleLine(p0, p1, back);
		}

		internal override HitFlag HitTestHandles (Point point)
		{
			// Handles respond only on a visible, selected, sizable arrow; the begin square is
			// tested first, so where both squares overlap, Begin wins.
			if (!this.IsVisible || !this.Selected)
				return HitFlag.NoHit;

			if ((AllowFlags&AnnotationFlags.Sizable) == AnnotationFlags.Sizable)
			{
				Rectangle rectangle = CurrentRect;
				Rectangle r;
				r = Rectangle.Empty;
				r.Y = rectangle.Top-3;
				r.X = rectangle.Left-3;
				r.Width = 6;
				r.Height = 6;
				if (r.Contains(point))
					return (HitFlag.Begin | HitFlag.Tool);

				r.Y = rectangle.Bottom-3;
				r.X = rectangle.Right-3;
				r.Width = 6;
				r.Height = 6;
				if (r.Contains(point))
					return (HitFlag.End | HitFlag.Tool);
			}

			return HitFlag.NoHit;
		}

		private SerializableArrowCap startCap;
		private SerializableArrowCap endCap;

		internal override Rectangle Bounds
		{
			get 
			{
				Rectangle r = base.Bounds;
				
				// Each cap's width and height are truncated to whole pixels, and with both caps
				// set the two inflations add up.
				if (startCap != null)
					r.Inflate((int)startCap.Cap.Width, (int)startCap.Cap.Height);
				if (endCap != null)
					r.Inflate((int)endCap.Cap.Width, (int)endCap.Cap.Height);

				return r;
			}
		}

		protected override void Serialize(bool saving, IPersistBase pers)
		{
			base.Serialize (saving, pers);
			
			// On load the returned values replace the fields, so a null read clears that cap.
			startCap = (SerializableArrowCap)pers.Serialize ("StartCap", startCap, null, ObjFlags.ReadWrite | ObjFlags.ReferenceType);
			endCap = (SerializableArrowCap)pers.Serialize ("EndCap", endCap, null, ObjFlags.ReadWrite | ObjFlags.ReferenceType);
		}
	}
}
