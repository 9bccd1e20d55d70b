using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Annotation {
	/// <summary>
	/// AnnotationPolygon draws and edits a polygon.
	/// </summary>
	public sealed class AnnotationPolygon :AnnotationObject {
		const int VERTEX = 4;
		
		/// <summary>
		/// Creates an empty polygon.
		/// </summary>
		public AnnotationPolygon() {
			selVertex = -1;
			_closed = true;
		}

		/// <summary>
		/// Creates a polygon from an array of vertices. 
		/// </summary>
		/// <param name="points">The collection of points that will be used to construct the polygon</param>
		public AnnotationPolygon(Point[] points)
			: this() {
			Vertices = points;
		}

		#region Internals

		internal override HitFlag HitTestHandles(Point ptMouse) {
			if (!IsVisible || !Selected)
				return HitFlag.NoHit;
			if ((AllowFlags & AnnotationFlags.Resize) != AnnotationFlags.Resize)
				return HitFlag.NoHit;
			for (int i = 0; i < _numVertices; i++) {
				// Each handle is a VERTEX-pixel square centered on its vertex. The first one that
				// contains the mouse wins.
				Rectangle rect = new Rectangle(_vertices[i].X - VERTEX / 2, _vertices[i].Y - VERTEX / 2, VERTEX, VERTEX);
				if (rect.Contains(ptMouse)) {
					selVertex = i;
					selPt = _vertices[i];
					return HitFlag.SizeTopLeft;
				}
			}
			return HitFlag.NoHit;
		}

		internal override void PaintHandles(IGraphicsEx graphEx) {
			if (_creating)
				return;
			for (int i = 0; i < _numVertices; i++) {
				Rectangle rect = new Rectangle(_vertices[i].X - VERTEX / 2, _vertices[i].Y - VERTEX / 2, VERTEX,
					VERTEX);
				graphEx.FillRectangle(Brushes.Black, rect);
			}
		}

		internal override void MoveOffset(int x, int y, bool committed, bool reAttach) {
			Rectangle rectOld = CurrentRect;
			Rectangle rectNew = BaseRect;
			// The base offset is measured from BaseRect, but the vertices already sit at
			// CurrentRect. Taking away the gap between the two rectangles stops the move from
			// being applied twice.
			int dx = rectOld.Left - rectNew.Left;
			int dy = rectOld.Top - rectNew.Top;
			if (_vertices != null) {
				for (int i = 0; i < _numVertices; i++) {
					_vertices[i].X += x - dx;
					_vertices[i].Y += y - dy;
				}
			}
			base.MoveOffset(x, y, committed, reAttach);
		}

		internal override HitFlag GetHitFlagAt(int mouseX, int mouseY) {
			selPt.X = mouseX;
			selPt.Y = mouseY;
			// The first click stores two vertices at the same point: one fixed corner and one that
			// follows the mouse, so a line can be drawn from the first drag.
			SetVertex(_numVertices, mouseX, mouseY); // adds a vertex that will track the mouse movement
			if (_numVertices == 1) {
				SetVertex(_numVertices, mouseX, mouseY);
			}
			selVertex = _numVertices - 1;
			RecalcBounds();
			return HitFlag.Capture;
		}

		internal override void ResizeEdges(int deltaX, int deltaY, bool commit, HitFlag flags, bool reAttach) {
			if (_numVertices == 0)
				_creating = true;
			if (selVertex < 0)
				return;
			// Starts from the position saved at hit time, so deltaX and deltaY apply to the
			// original point and do not add up over repeated drag events.
			_vertices[selVertex] = selPt;
			if ((flags & HitFlag.SizeUp) == HitFlag.SizeUp)
				_vertices[selVertex].Y += deltaY;
			if ((flags & HitFlag.SizeDown) == HitFlag.SizeDown)
				_vertices[selVertex].Y += deltaY;
			if ((flags & HitFlag.SizeLeft) == HitFlag.SizeLeft)
				_vertices[selVertex].X += deltaX;
			if ((flags & HitFlag.SizeRight) == HitFlag.SizeRight)
				_vertices[selVertex].X += deltaX;
			if (!commit)
				return;
			if (_creating) {
				// drop the vertex that tracked the mouse
				_creating = false;
				// While creating, the last vertex is the one tracking the mouse. On commit it is
				// removed and the array is cut to the exact count, so m_Allocated equals
				// _numVertices again.
				_numVertices--;
				m_Allocated = _numVertices;
				Point[] vertices = new Point[m_Allocated];
				Array.Copy(_vertices, 0, vertices, 0, _numVertices);
				_vertices = vertices;
			}
			GetEnclosingRect();
			CommitBounds(reAttach);
		}

		internal override void RotateBy(bool clockWise, Point ptCenter) {
			if (ptCenter.IsEmpty) {
				Rectangle rect = CurrentRect;
				ptCenter.X = (rect.Left + rect.Right + 1) / 2;
				ptCenter.Y = (rect.Top + rect.Bottom + 1) / 2;
			}
			for (int i = 0; i < _numVertices; i++) {
				Point pt = _vertices[i];
				// Quarter turn about ptCenter: (dx, dy) becomes (dy, -dx), or (-dy, dx) when
				// clockWise. Example: center (0,0), point (2,1) gives (1,-2).
				_vertices[i].X = ptCenter.X + (clockWise ? -(pt.Y - ptCenter.Y) : pt.Y - ptCenter.Y);
				_vertices[i].Y = ptCenter.Y - (clockWise ? -(pt.X - ptCenter.X) : pt.X - ptCenter.X);
			}
			RecalcBounds();
		}

		internal override void FlipAxis(bool horizontal, int axis) {
			base.FlipAxis(horizontal, axis);
			Point pt = Point.Empty;
			if (axis >= 0) {
				pt.X = pt.Y = axis;
			} else {
				Rectangle rect = CurrentRect;
				// With no axis given, the mirror point is the rectangle's center.
				pt.X = (rect.Left + rect.Right) / 2;
				pt.Y = (rect.Top + rect.Bottom) / 2;
			}
			if (horizontal) {
				for (int i = 0; i < _numVertices; i++)
					_vertices[i].Y = pt.Y - (_vertices[i].Y - pt.Y);
			} else
				for (int i = 0; i < _numVertices; i++)
					_vertices[i].X = pt.X - (_vertices[i].X - pt.X);
		}

		#endregion
        override protected void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r) {
			if (_numVertices <= 1)
				return;
			if (_creating) {
				// While creating, only the segment from the previous vertex to the one tracking
				// the mouse is drawn. selVertex is at least 1 here because there are at least two
				// vertices.
				gx.DrawLine(OutlinePen, _vertices[selVertex - 1].X, _vertices[selVertex - 1].Y, _vertices[selVertex].X, _vertices[selVertex].Y);
				return;
			}
			if (Closed && _numVertices > 2) {
				gx.FillPolygon(FillBrush, _vertices);
				gx.DrawPolygon(OutlinePen, _vertices);
				return;
			}
			for (int i = 0, iMax = _numVertices - 1; i < iMax; i++)
				gx.DrawLine(OutlinePen, _vertices[i].X, _vertices[i].Y, _vertices[i + 1].X, _vertices[i + 1].Y);
		}

		internal override void DrawDragFrame(IGraphicsEx graphEx) {
            Color backColor;
            Point from;
            Point to;
            Rectangle windowBounds;
            int iMax = _numVertices - 1;
            // HostContainer.Window must be a WinForms Control; the cast throws otherwise.
            Control window = (Control) HostContainer.Window;
            windowBounds = window.RectangleToScreen(window.ClientRectangle);
            backColor = window.BackColor;
			for (int i = 0; i < iMax; i++) {
				from = window.PointToScreen(_vertices[i]);
				to = window.PointToScreen(_vertices[i + 1]);
				// Don't track if points are out of the current view
				if (AnnotationGeometry.ClipLine(ref from, ref to, ref windowBounds))
					ControlPaint.DrawReversibleLine(from, to, backColor);
			}
			if (!Closed)
				return;
			if (_numVertices <= 2)
				return;
			if (_creating)
				return;

			// The closing edge is drawn only for a finished, closed polygon with three or more
			// vertices.
			from = window.PointToScreen(_vertices[iMax]);
			to = window.PointToScreen(_vertices[0]);
			// Don't track if points are out of the current view
			if (AnnotationGeometry.ClipLine(ref from, ref to, ref windowBounds))
				ControlPaint.DrawReversibleLine(from, to, backColor);
		}

		internal override bool TryAdjustBounds(Point targetDpi, Point sourceDpi) {
			Rectangle r = CurrentRect;
			bool scaled = base.TryAdjustBounds(targetDpi, sourceDpi);

			if (_vertices == null)
				return scaled;

			if (scaled) {
				// Keeps the vertices as they were before scaling, so ResetBounds can put them
				// back.
				unscaledVertices = new Point[_vertices.Length];
				_vertices.CopyTo(unscaledVertices, 0);

				for (int i = 0; i < _numVertices; i++) {
					// Multiplying before dividing keeps precision in integer math. Example: x=100,
					// targetDpi 3, sourceDpi 2 gives 150. A zero sourceDpi component throws.
					_vertices[i].X = _vertices[i].X * targetDpi.X / sourceDpi.X;
					_vertices[i].Y = _vertices[i].Y * targetDpi.Y / sourceDpi.Y;
				}
			} else if (CurrentAttach != AttachMode.None) {
				for (int i = 0; i < _numVertices; i++) {
					// If the bounds were not scaled but the shape is attached, the vertices move
					// by the same amount the rectangle moved.
					_vertices[i].X = _vertices[i].X - r.X + CurrentRect.X;
					_vertices[i].Y = _vertices[i].Y - r.Y + CurrentRect.Y;
				}
			}
			return scaled;
		}

		internal override void ResetBounds() {
			if (unscaledVertices != null) {
				base.ResetBounds();
				_vertices = unscaledVertices;
			} else {
				Rectangle rectPrev = PreviousRect;
				Rectangle r = DisplayRect;
				// With no saved vertices, the shape is moved back to its previous rectangle
				// instead.
				MoveOffset(rectPrev.X - r.X, rectPrev.Y - r.Y, true, false);
			}

			unscaledVertices = null;
		}

		/// <summary>
		/// Sets a vertex, growing the vertex array when the index is past the last vertex
		/// </summary>
		/// <param name="index"></param>
		/// <param name="x"></param>
		/// <param name="y"></param>
		internal void SetVertex(int index, int x, int y) {
			if (index >= _numVertices) {
				_numVertices = index + 1;
				if (_numVertices > m_Allocated) {
					int oldAllocated = m_Allocated;
					// Capacity grows in steps of four. Example: 5 vertices gives (5+3)/4*4 = 8
					// slots, so the array is rebuilt only every fourth vertex.
					m_Allocated = (_numVertices + 4 - 1) / 4 * 4;

					if (_vertices == null)
						_vertices = new Point[m_Allocated];
					else {
						Point[] old = _vertices;
						_vertices = new Point[m_Allocated];
						// Only the old capacity is copied; the slots after it stay at Point.Empty
						// until SetVertex writes them.
						Array.Copy(old, 0, _vertices, 0, oldAllocated);
					}
				}
			}
			if (_vertices == null)
				return;
			_vertices[index].X = x;
			_vertices[index].Y = y;
		}

		int _numVertices;

		Point[] unscaledVertices;

		bool _creating;

		/// <summary>
		/// Returns the number of vertices in the polygon
		/// </summary>
		public int NumVertex {
			get { return _numVertices; }
		}

		/// <summary>
		/// Returns or sets the polygon vertices
		/// </summary>
		public ICollection Vertices {
			get { return _vertices; }
			set {
				_vertices = new Point[value.Count];
				value.CopyTo(_vertices, 0);
				// Capacity and count match the array exactly after it is assigned.
				m_Allocated = _numVertices = _vertices.Length;
				RecalcBounds();
			}
		}

		/// <summary>
		/// Recalculates the bounding rectangle of the polygon
		/// </summary>
		public void RecalcBounds() {
			GetEnclosingRect();
			RefreshBounds();
		}

		bool _closed;

		/// <summary>
		/// Describes if the polygon is closed or not
		/// </summary>
		public bool Closed {
			get { return _closed; }
			set { _closed = value; }
		}

		Point[] _vertices;
		Point selPt;
		int selVertex;

		void GetEnclosingRect() {
			int min_x, max_x, min_y, max_y;
			int i;

			// Expects at least one vertex; an empty or null array throws here.
			min_x = max_x = _vertices[0].X;
			min_y = max_y = _vertices[0].Y;
			for (i = 1; i < _numVertices; i++) {
				min_x = Math.Min(min_x, _vertices[i].X);
				max_x = Math.Max(max_x, _vertices[i].X);
				min_y = Math.Min(min_y, _vertices[i].Y);
				max_y = Math.Max(max_y, _vertices[i].Y);
			}

			CurrentRect = Rectangle.FromLTRB(min_x, min_y, max_x, max_y);
		}

		int m_Allocated;

 		#region Persistence

		/// <summary>
		/// Method used to serialize AnnotationPolygone using the standard serialization method.
		/// </summary>
		/// <param name="saving">True if serializing to xml, false if deserializing.</param>
		/// <param name="pers">A DravoTec.WinForms.Internal.IPersistBase object that handles the serialization process</param>
		protected override void Serialize(bool saving, IPersistBase pers) {
            pers.Serialize("Closed", ref _closed, true);
			if (!saving)
				_vertices = new Point[0];
			_vertices = (Point[])pers.Serialize("Vertices", _vertices, null, ObjFlags.NEW_TAG);
			if (!saving)
				_numVertices = m_Allocated = _vertices.Length;

			base.Serialize(saving, pers);
		}
		#endregion
	}
}
