namespace DravoTec.WinForms.Annotation
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Drawing2D;
	using DravoTec.WinForms;
	using DravoTec.WinForms.Internal;

	/// <summary>
	/// Annotation balloon represents a callout containing text. 
	/// It is a substitute to tool tips. Use of this object enables a user to make the tool tips visible all the time.
	/// </summary>
	public sealed class AnnotationBalloon : AnnotationText
	{
		private int cornerRadiusBeforeExport;
		private int shadowBeforeExport;

		private int factor;
		private int cornerRadius;
		private int shadow;
		private SerializableArrowCap arrowCap;
		private Rectangle arrowStart;
		private Rectangle arrowStartBeforeExport;
		private BalloonTailCorner tailCorner;
		private bool useArrow;

		/// <summary>
		/// Creates an annotation balloon.
		/// </summary>
		public AnnotationBalloon()
		{
			factor = 12;
			cornerRadius = 5;
			shadow = 3;
			tailCorner = BalloonTailCorner.TopLeft;
			arrowCap = new SerializableArrowCap(new AdjustableArrowCap(5, 5, true));
			UpdateTextRectByArrow();
		}

		/// <summary>
		/// Gets or sets the identifier controlling the balloon tail.
		/// </summary>
		public int TailFactor
		{
			get
			{
				return factor;
			}
			set
			{
				factor = value;
			}
		}

		/// <summary>
		/// Gets or sets the identifier controlling how corners are rounded.
		/// </summary>
		public int CornerRadius
		{
			get
			{
				return cornerRadius;
			}
			set
			{
				cornerRadius = value;
			}
		}

		/// <summary>
		/// Gets or sets the identifier controlling the shadow for the balloon.
		/// </summary>
		public int Shadow
		{
			get
			{
				return shadow;
			}			
			set
			{
				shadow = value;
			}			
		}

		/// <summary>
		/// Gets or sets the X-coordinate for the arrow.
		/// </summary>
		public int ArrowX
		{
			get
			{
				return arrowStart.X;
			}			
			set
			{
				arrowStart.X = value;
			}			
		}

		/// <summary>
		/// Gets or sets the Y-coordinate for the arrow.
		/// </summary>
		public int ArrowY
		{
			get
			{
				return arrowStart.Y;
			}			
			set
			{
				arrowStart.Y = value;
			}			
		}

		/// <summary>
		/// Gets or sets the tail corner.
		/// </summary>
		public BalloonTailCorner TailCorner
		{
			get
			{
				return tailCorner;
			}			
			set
			{
				tailCorner = value;
			}			
		}

		/// <summary>
		/// Gets or sets the arrow cap.
		/// </summary>
		public AdjustableArrowCap ArrowCap
		{
			get
			{
				return arrowCap.Cap;
			}			
			set
			{
				arrowCap = new SerializableArrowCap(value);
			}			
		}

		/// <summary>
		/// Gets or sets whether the balloon will show an arrow. 
		/// </summary>
		public bool UseArrow
		{
			get
			{
				return useArrow;
			}			
			set
			{
				useArrow = value;
			}			
		}		

		/// <summary>
		/// Rectangle inside balloon that should be relinquished to display text 
		/// (modified because of tail).
		/// </summary>
		protected override Rectangle TextRect 
		{
			get 
			{
				Rectangle r = CurrentRect;
				AnnotationGeometry.InflateBySign(ref r, -BorderLine.Width, -BorderLine.Width);
				AnnotationGeometry.InflateBySign(ref r, -shadow, -shadow);
				r = NormalizeRect(r);

				int dx = 0, dy = 0;

				if (!useArrow) 
				{
					// The tail takes 1/factor of the box, and the text moves away from whichever
					// sides the tail occupies.
					dx = r.Width / factor;
					dy = r.Height / factor;
					r.Width -= dx;
					r.Height -= dy;
					switch (this.tailCorner) 
					{
						case BalloonTailCorner.TopLeft:
							r.X += dx;
							r.Y += dy;
							break;
						case BalloonTailCorner.TopRight:
							r.Y += dy;
							break;
						case BalloonTailCorner.BottomRight:
							break;
						case BalloonTailCorner.BottomLeft:
							r.X += dx;
							break;
					}
				}

				// An inset of one pixel less than the corner radius keeps the text clear of the
				// rounded corners.
				AnnotationGeometry.InflateBySign(ref r, -cornerRadius + 1, -cornerRadius + 1);
				return r;
			}
		}

		/// <summary>
		/// Overridden to update arrow when balloon is moved and resized.
		/// </summary>
		/// <param name="fromAttach">True if balloon is re-attached to a new coordinate system.</param>
		protected override void CommitBounds(bool fromAttach) 
		{
			base.CommitBounds(fromAttach);
			UpdateTextRectByArrow();
		}

		/// <summary>
		/// Paints whole annotation object.
		/// </summary>
		/// <param name="gx">Graphics to paint on</param>
		/// <param name="hitTest">If true, we are trying just to compute bounds</param>
		/// <param name="r">Object bounding box</param>
		protected override void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r) 
		{
			if (useArrow) 
			{
				if (arrowCap != null) 
				{
					OutlinePen.CustomEndCap = arrowCap.Cap;
				}

				// The line runs from the balloon end of the arrow rectangle back to its origin, so
				// the end cap is drawn at ArrowX/ArrowY. Width and Height hold only the offset to
				// the balloon corner.
				gx.DrawLine(OutlinePen, arrowStart.Right, arrowStart.Bottom, arrowStart.Left, arrowStart.Top);
				// OutlinePen is shared with the balloon outline, so the arrowhead is removed
				// before the box is drawn.
				OutlinePen.EndCap = LineCap.NoAnchor;
			}

			// The box is shrunk by the shadow amount so the offset shadow drawn below still fits
			// inside the original bounds.
			AnnotationGeometry.InflateBySign(ref r, -shadow, -shadow);
			r = NormalizeRect(r);

			// The shadow is skipped during hit testing and for transparent fills, where it would
			// show through the balloon.
			if (!hitTest && shadow > 0 && (FillColor != Color.Transparent)) 
			{
				Color shadColor = Color.FromArgb(128,0,0,0);
				using (Brush shadBrush = new SolidBrush(shadColor))
				{
					// The shadow is filled first, offset by the shadow amount, so the balloon
					// paints over it. There is no pen, so it has no outline.
					PaintBalloon(gx, shadBrush, null, new Rectangle(r.X + shadow,r.Y + shadow,r.Width,r.Height), cornerRadius, cornerRadius);
				}
			}

			PaintBalloon(gx, FillBrush, OutlinePen, r, cornerRadius, cornerRadius);

			if (!hitTest && (TextValue != null)) 
			{
				RenderText(gx);
			}
		}

		/// <summary>
		/// Sizes the annotation to show all text.
		/// </summary>
		/// <param name="gx">Graphics to use for measurement.</param>
		protected override void SizeToFit(IGraphicsEx gx) 
		{
			base.SizeToFit(gx);
			Rectangle r = CurrentRect;
			AnnotationGeometry.InflateBySign(ref r, cornerRadius, cornerRadius);
			AnnotationGeometry.InflateBySign(ref r, shadow, shadow);

			if (!useArrow) 
			{
				// This reverses the tail cut in TextRect, which removes size/factor. For example,
				// with factor 12 a text width of 110 becomes ceil(110*12/11) = 120, and 120 minus
				// 120/12 gives back 110.
				r.Width = (int)Math.Ceiling(r.Width * ((double)factor / (factor - 1)));
				r.Height = (int)Math.Ceiling(r.Height * ((double)factor / (factor - 1)));
			}

			CurrentRect = r;
			CommitBounds(false);
		}

		internal override void Invalidate() 
		{
			base.Invalidate();
	
			if (useArrow) 
			{
				// The arrow can reach outside the balloon, so its own rectangle is repainted as
				// well.
				if (HostContainer != null) HostContainer.Invalidate(this.arrowStart);
			}
		}

		internal override bool TryAdjustBounds(Point targetDpi, Point sourceDpi) 
		{
			// The current values are saved before scaling so that ResetBounds can restore them
			// exactly. Integer scaling loses precision, and repeating it would drift.
			cornerRadiusBeforeExport = cornerRadius;
			shadowBeforeExport = shadow;			
			arrowStartBeforeExport = arrowStart;

			if (targetDpi.Y != sourceDpi.Y) 
			{
				int dx = targetDpi.X;
				int dy = targetDpi.Y;
				int ndx = sourceDpi.X;
				int ndy = sourceDpi.Y;

				// Values are scaled in integers by the ratio of old to new coordinates, Y for the
				// radius and shadow and X and Y separately for the arrow. A zero ndy or ndx would
				// throw, and scaling is skipped entirely when the Y values are equal.
				cornerRadius = cornerRadius * dy / ndy;
				shadow = shadow * dy / ndy;

				arrowStart.X = arrowStart.Left * dx / ndx;
				arrowStart.Y = arrowStart.Top * dy / ndy;
				arrowStart.Width = arrowStart.Width * dx / ndx;
				arrowStart.Height = arrowStart.Height * dy / ndy;
			}

			return base.TryAdjustBounds(targetDpi, sourceDpi);
		}

		internal override void ResetBounds() 
		{
			cornerRadius = cornerRadiusBeforeExport;
			shadow = shadowBeforeExport;			
			arrowStart = arrowStartBeforeExport;

			base.ResetBounds();
		}

		/// <summary>
		/// Overridden to update the arrow when moved and resized.
		/// </summary>
		/// <param name="x">Horizontal displacement.</param>
		/// <param name="y">Vertical displacement.</param>
		/// <param name="committed">True if the move is committed.</param>
		/// <param name="reAttach">True if the attach values are recomputed when the move is committed.</param>
		internal override void MoveOffset(int x, int y, bool committed, bool reAttach) 
		{
			base.MoveOffset(x, y, committed, reAttach);
			// A committed move leaves the arrow alone here, because CommitBounds has already
			// updated it.
			if (!committed) UpdateTextRectByArrow();
		}

		/// <summary>
		/// Method for moving a handle of the balloon.
		/// Overridden to update the arrow or the tail corner when a handle of the balloon is moved.
		/// </summary>
		/// <param name="dx">Displacement in X direction.</param>
		/// <param name="dy">Displacement in Y direction.</param>
		/// <param name="committed">True if the resize is committed.</param>
		/// <param name="hitFlags">Hit flag signalising the reason why the object is being moved.</param>
		/// <param name="reAttach">True if the attach values are recomputed when the resize is committed.</param>
		internal override void ResizeEdges(int dx, int dy, bool committed, HitFlag hitFlags, bool reAttach) 
		{
			base.ResizeEdges(dx, dy, committed, hitFlags, reAttach);

			if (!committed) 
			{
				UpdateTextRectByArrow();
				return;
			}

			// In arrow mode the tail corner only controls which corner the arrow aims at, so it is
			// left unchanged here.
			if (useArrow) return;

			// When the resize is committed, the tail corner is chosen from the signs of the
			// width and height, so a mirrored rectangle keeps its tail on the matching corner.
			if (CurrentRect.Width >= 0) 
			{
				if (CurrentRect.Height >= 0) 
				{
					tailCorner = BalloonTailCorner.TopLeft;
					return;
				}
				tailCorner = BalloonTailCorner.BottomLeft;
				return;
			}
			if (CurrentRect.Height >= 0) 
			{
				tailCorner = BalloonTailCorner.TopRight;
				return;
			}
			tailCorner = BalloonTailCorner.BottomRight;
		}

		/// <summary>
		/// Overridden to update arrow when balloon is rotated.
		/// </summary>
		/// <param name="clockWise">True to turn clockwise, false to turn counter-clockwise.</param>
		/// <param name="center">The point of rotation.</param>
		internal override void RotateBy(bool clockWise, Point center) 
		{
			base.RotateBy(clockWise, center);
			if (clockWise)
				tailCorner = (BalloonTailCorner)(((int)tailCorner + 1) % 4);
			else
				tailCorner = (BalloonTailCorner)(((int)tailCorner + 4 - 1) % 4);
			UpdateTextRectByArrow();
		}

		/// <summary>
		/// Overridden to update arrow when balloon is flipped.
		/// </summary>
		/// <param name="horizontal">Selects the direction of the flip.</param>
		/// <param name="axisPos">Position of flip axis in current coordinate system.</param>
		internal override void FlipAxis(bool horizontal, int axisPos) 
		{
			base.FlipAxis(horizontal, axisPos);
			switch (this.tailCorner) 
			{
				case BalloonTailCorner.TopLeft:
					tailCorner = horizontal ? BalloonTailCorner.BottomLeft : BalloonTailCorner.TopRight;
					break;
				case BalloonTailCorner.TopRight:
					tailCorner = horizontal ? BalloonTailCorner.BottomRight : BalloonTailCorner.TopLeft;
					break;
				case BalloonTailCorner.BottomRight:
					tailCorner = horizontal ? BalloonTailCorner.TopRight : BalloonTailCorner.BottomLeft;
					break;
				case BalloonTailCorner.BottomLeft:
					tailCorner = horizontal ? BalloonTailCorner.TopLeft : BalloonTailCorner.BottomRight;
					break;
			}
			// Flipping moves the tail to the mirrored corner, so the arrow end is recalculated for
			// that corner.
			UpdateTextRectByArrow();
		}

		/// <summary>
		/// Overridden to update arrow when balloon is resized.
		/// </summary>
		/// <param name="r">Previous balloon bounds.</param>
		/// <param name="refreshRec">True if the bounds are refreshed at once.</param>
		internal override void SetBounds(Rectangle r, bool refreshRec) 
		{
			base.SetBounds(r, refreshRec);
			if (!refreshRec) UpdateTextRectByArrow();
		}

		/// <summary>
		/// Gets bounding rectangle for annotation object.
		/// </summary>
		internal override Rectangle Bounds 
		{
			get 
			{
				Rectangle r = base.Bounds;
				if (useArrow) 
				{
					// The bounds are grown by the cap size so the arrowhead is included in hit
					// testing and repainting.
					if (arrowCap != null) r.Inflate((int)arrowCap.Cap.Width, (int)arrowCap.Cap.Height);
					// add arrow rectangle into bounding box also
					Rectangle rArrow = NormalizeRect(arrowStart);
					r = Rectangle.Union(r, rArrow);
				}
				return r;
			}
		}

		#region Private methods
		/// <summary>
		/// Update coordinates of balloon arrow according coordinates of balloon. 
		/// </summary>
		private void UpdateTextRectByArrow() 
		{
			if (!useArrow) return;
			Rectangle r = CurrentRect;

			// Both offsets take the sign of the rectangle's size, so the arrow still ends
			// cornerRadius inside the tail corner when the balloon is mirrored and has a negative
			// width or height.
			int dx = cornerRadius * (r.Width < 0 ? -1 : 1);
			int dy = cornerRadius * (r.Height < 0 ? -1 : 1);

			switch (this.tailCorner) 
			{
				case BalloonTailCorner.TopLeft:
					// Width and Height are measured from the stored arrow start to a point
					// cornerRadius in from the tail corner, so the arrow meets the straight edge
					// and not the rounded arc.
					arrowStart.Width = r.Right - arrowStart.X - dx;
					arrowStart.Height = r.Y - arrowStart.Y + dy;
					break;
				case BalloonTailCorner.TopRight:
					arrowStart.Width = r.X - arrowStart.X + dx;
					arrowStart.Height = r.Y - arrowStart.Y + dy;
					break;
				case BalloonTailCorner.BottomRight:
					arrowStart.Width = r.X - arrowStart.X + dx;
					arrowStart.Height = r.Bottom - arrowStart.Y - dy;
					break;
				case BalloonTailCorner.BottomLeft:
				default:
					arrowStart.Width = r.Right - arrowStart.X - dx;
					arrowStart.Height = r.Bottom - arrowStart.Y - dy;
					break;
			}
		}

		/// <summary>
		/// Paints the background and border for a balloon.
		/// Balloons can have callout tails.
		/// </summary>
		private void PaintBalloon(IGraphicsEx gx, Brush backgroundBrush, Pen borderPen, Rectangle rect, int round_width, int round_height) 
		{
			GraphicsPath path = new GraphicsPath();
			path.StartFigure();

			if (!useArrow) 
			{
				// The tail is added to the path before the arcs. It runs from one edge near the
				// corner, out to the outer corner, and back to the other edge. CloseFigure later
				// joins the last arc back to the tail's first point.
				Point[] points = GetArrowPoints(ref rect);

				for (int i = 1; i < points.Length; i += 1) 
				{
					path.AddLine(points[i - 1], points[i]);
				}
			}

			CornerArc[] arcs = new CornerArc[] {
				new CornerArc(rect.Left, rect.Top, round_width * 2, round_height * 2, 180, 90),
				new CornerArc(rect.Right - 2 * round_width, rect.Top, round_width * 2, round_height * 2, 270, 90),
				new CornerArc(rect.Right - round_width * 2, rect.Bottom - round_height * 2, round_width * 2, round_height * 2, 0, 90),
				new CornerArc(rect.Left, rect.Bottom - round_height * 2, round_width * 2, round_height * 2, 90, 90)
			};

			int startCorner, cornerCount;

			if (useArrow) 
			{
				startCorner = 0;
				cornerCount = 4;
			} 
			else 
			{
				// The tail corner's own arc is skipped: drawing starts after it and adds the next
				// three clockwise arcs. This relies on the enum value of each corner equalling the
				// index of its arc, where 0 is top-left and 2 is bottom-right.
				startCorner = (int)tailCorner;
				cornerCount = 3;
			}

			int currentCorner = startCorner;
			for (int i = 0; i < cornerCount; i += 1) 
			{
				currentCorner = (currentCorner + 1) % 4;
				arcs[currentCorner].AppendArc(path);
			}

			path.CloseFigure();

			if (backgroundBrush != null) 
			{
				gx.FillPath(backgroundBrush, path);
			}

			if (borderPen != null) 
			{
				gx.DrawPath(borderPen, path);
			}

			path.Dispose();
		}

		/// <summary>
		/// Aligns the given rectangle so that the arrow points hit the corners appropriately.
		/// </summary>
		/// <param name="rect">The bounds for the balloon</param>
		/// <returns>An array storing the points used to draw the tail</returns>
		private Point[] GetArrowPoints(ref Rectangle rect) 
		{
			int dx = this.cornerRadius * (rect.Width < 0 ? -1 : 1);
			int dy = this.cornerRadius * (rect.Height < 0 ? -1 : 1);

			// The balloon body is shrunk by 1/factor of its size on the tail side, and the freed
			// band holds the tail. For example, a width of 120 with factor 12 gives a 10 pixel
			// band. Because of the division, TailFactor must not be zero.
			int initX = (rect.Right - rect.Left) / factor;
			int initY = (rect.Bottom - rect.Top) / factor;

			Point[] points = new Point[3];

			switch (this.tailCorner) 
			{
				case BalloonTailCorner.TopLeft:
					points[1].X = rect.Left;
					points[1].Y = rect.Top;
					rect.X += initX;
					rect.Width -= initX;
					rect.Y += initY;
					rect.Height -= initY;
					points[0].X = rect.Left;
					points[0].Y = rect.Top + dy;
					points[2].X = rect.Left + dx;
					points[2].Y = rect.Top;
					break;

				case BalloonTailCorner.TopRight:
					points[1].X = rect.Right;
					points[1].Y = rect.Top;
					rect.Width -= initX;
					rect.Y += initY;
					rect.Height -= initY;
					points[0].X = rect.Right - dx;
					points[0].Y = rect.Top;
					points[2].X = rect.Right;
					points[2].Y = rect.Top + dy;
					break;

				case BalloonTailCorner.BottomRight:
				default:
					points[1].X = rect.Right;
					points[1].Y = rect.Bottom;
					rect.Width -= initX;
					rect.Height -= initY;
					points[0].X = rect.Right;
					points[0].Y = rect.Bottom - dy;
					points[2].X = rect.Right - dx;
					points[2].Y = rect.Bottom;
					break;

				case BalloonTailCorner.BottomLeft:
					points[1].X = rect.Left;
					points[1].Y = rect.Bottom;
					rect.X += initX;
					rect.Width -= initX;
					rect.Height -= initY;
					points[0].X = rect.Left + dx;
					points[0].Y = rect.Bottom;
					points[2].X = rect.Left;
					points[2].Y = rect.Bottom - dy;
					break;
			}

			return points;
		}
		#endregion

		/// <summary>
		/// Serializes the annotation. Used internally by DravoTec.
		/// </summary>
		protected override void Serialize(bool saving, IPersistBase pers) 
		{
			// These start at zero so that loading falls back to the origin when no value is
			// stored.
			int oldArrowX = 0;
			int oldArrowY = 0;
			
			base.Serialize (saving, pers);
			pers.Serialize("TailFactor", ref factor, 12);
			pers.Serialize("CornerRadius", ref cornerRadius, 5);
			pers.Serialize("Shadow", ref shadow, 3);
			pers.Serialize("UseArrow", ref useArrow, false);
			tailCorner = (BalloonTailCorner)pers.Serialize("TailCorner", tailCorner, BalloonTailCorner.TopLeft);
			
			if (saving)
			{
				// The coordinates are copied to locals because the X and Y properties of Rectangle
				// cannot be passed by ref. Only the start point is stored; its size is rebuilt
				// from the balloon on load.
				oldArrowX = arrowStart.X;
				oldArrowY = arrowStart.Y;
				pers.Serialize("ArrowX", ref oldArrowX, 0);
				pers.Serialize("ArrowY", ref oldArrowY, 0);
			} 
			else 
			{
				pers.Serialize("ArrowX", ref oldArrowX, 0);
				pers.Serialize("ArrowY", ref oldArrowY, 0);
				arrowStart.X = oldArrowX;
				arrowStart.Y = oldArrowY;
				// The arrow's Width and Height are recalculated from the loaded start point and
				// the current balloon bounds.
				UpdateTextRectByArrow();
			}
			// Loading may give a null cap; IntPaint and Bounds check for that before using it.
			arrowCap = (SerializableArrowCap)pers.Serialize("ArrowCap", arrowCap, null, default(ObjFlags));
		}

		private struct CornerArc 
		{
			private Rectangle rect;
			private int startAngle;
			private int sweepAngle;

			public CornerArc(int x, int y, int width, int height, int startAngle, int sweepAngle) 
			{
				this.rect = new Rectangle(x, y, width, height);
				this.startAngle = startAngle;
				this.sweepAngle = sweepAngle;
			}

			public void AppendArc(GraphicsPath path) 
			{
				if ((rect.Width == 0) || (rect.Height == 0)) 
				{
					// For a zero radius the corner is added as a single point, which keeps the
					// path continuous at the corner without passing an empty rectangle to AddArc.
					path.AddLine(rect.Location, rect.Location);
				} 
				else 
				{
					path.AddArc(rect, startAngle, sweepAngle);
				}
			}
		}
	}
}
