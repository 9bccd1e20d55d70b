using System;
using System.Drawing;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Annotation
{
	/// <summary>
	/// A group of annotation objects that are painted, hit, moved, resized, flipped and rotated as one.
	/// </summary>
	public sealed class AnnotationGroup : AnnotationObject
	{
		private AnnotationList members = new AnnotationList();

		/// <summary>
		/// The objects of the group.
		/// </summary>
		public AnnotationList List
		{
			get { return members; }
		}

		/// <summary>
		/// Sets the group's rectangle to the union of its members' bounds.
		/// </summary>
		public void RecalcBounds()
		{
			Rectangle r = Rectangle.Empty;
			bool first = true;
			foreach (AnnotationObject o in members)
			{
				r = first ? o.DisplayRect : Rectangle.Union(r, o.DisplayRect);
				first = false;
			}
			CurrentRect = r;
			RefreshBounds();
		}

		internal override bool CanEditInPlace()
		{
			return true;
		}

		internal override void SetOwner(Annotations ann)
		{
			base.SetOwner(ann);
			members.Annotations = ann;
			foreach (AnnotationObject o in members)
				o.SetOwner(ann);
		}

		/// <summary>
		/// Painting at another resolution scales the members with the group, and puts them back after.
		/// </summary>
		internal override bool TryAdjustBounds(Point targetDpi, Point sourceDpi)
		{
			bool changed = base.TryAdjustBounds(targetDpi, sourceDpi);
			if (changed)
				foreach (AnnotationObject o in members)
					o.TryAdjustBounds(targetDpi, sourceDpi);
			return changed;
		}

		internal override void ResetBounds()
		{
			base.ResetBounds();
			foreach (AnnotationObject o in members)
				o.ResetBounds();
		}

		protected override void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r)
		{
			foreach (AnnotationObject o in members)
				o.PaintObject(gx);
		}

		/// <summary>
		/// A point hits the group where it hits one of the members.
		/// </summary>
		internal override HitFlag HitTest(Point p)
		{
			if (!IsVisible || !Bounds.Contains(p))
				return HitFlag.NoHit;
			foreach (AnnotationObject o in members)
			{
				if (o.HitTest(p) > 0)
				{
					HitFlag hit = HitFlag.HitObject;
					if ((AllowFlags & AnnotationFlags.AllowMove) == AnnotationFlags.AllowMove) hit |= HitFlag.MoveObject | HitFlag.CursorMove;
					if ((AllowFlags & AnnotationFlags.AllowModify) == AnnotationFlags.AllowModify) hit |= HitFlag.ModifyObject;
					return hit;
				}
			}
			return HitFlag.NoHit;
		}

		/// <summary>
		/// While dragging only the group's frame moves; the members follow when the move is committed.
		/// </summary>
		internal override void MoveOffset(int dx, int dy, bool committed, bool reAttach)
		{
			if (committed)
			{
				foreach (AnnotationObject o in members)
					o.MoveOffset(dx, dy, true, reAttach);
			}
			base.MoveOffset(dx, dy, committed, reAttach);
		}

		internal override void ResizeEdges(int dx, int dy, bool committed, HitFlag hitFlags, bool reAttach)
		{
			Rectangle from = NormalizeRect(BaseRect);
			base.ResizeEdges(dx, dy, committed, hitFlags, reAttach);
			if (committed)
				ScaleMembers(from, NormalizeRect(CurrentRect));
		}

		internal override void SetBounds(Rectangle r, bool refreshRec)
		{
			ScaleMembers(DisplayRect, NormalizeRect(r));
			base.SetBounds(r, refreshRec);
		}

		/// <summary>
		/// Each member is mirrored in place, then moved to its mirrored place in the group.
		/// </summary>
		internal override void FlipAxis(bool horizontal, int offset)
		{
			Rectangle g = DisplayRect;
			foreach (AnnotationObject o in members)
			{
				Rectangle r = o.DisplayRect;
				o.FlipAxis(horizontal, -1);
				if (horizontal)
					o.MoveBy(0, g.Top + g.Bottom - r.Bottom - r.Top, true);
				else
					o.MoveBy(g.Left + g.Right - r.Right - r.Left, 0, true);
			}
			RecalcBounds();
		}

		/// <summary>
		/// Members turn a quarter about p, or about the group's centre when p is empty.
		/// </summary>
		internal override void RotateBy(bool clockWise, Point p)
		{
			if (p.IsEmpty)
			{
				p.X = (CurrentRect.Left + CurrentRect.Right + 1) / 2;
				p.Y = (CurrentRect.Top + CurrentRect.Bottom + 1) / 2;
			}
			foreach (AnnotationObject o in members)
				o.RotateBy(clockWise, p);
			RecalcBounds();
		}

		/// <summary>
		/// Maps each member from one group rectangle onto another, keeping its place and share in the group.
		/// </summary>
		private void ScaleMembers(Rectangle from, Rectangle to)
		{
			if (from.Width == 0 || from.Height == 0)
				return;
			foreach (AnnotationObject o in members)
			{
				AnnotationPolygon polygon = o as AnnotationPolygon;
				if (polygon != null)
				{
					Point[] v = new Point[polygon.NumVertex];
					Array.Copy((Point[])polygon.Vertices, v, v.Length);
					for (int i = 0; i < v.Length; i++)
						v[i] = MapPoint(v[i], from, to);
					polygon.Vertices = v;
					continue;
				}
				Rectangle r = o.ObjectBounds;
				Point topLeft = MapPoint(new Point(r.Left, r.Top), from, to);
				Point bottomRight = MapPoint(new Point(r.Right, r.Bottom), from, to);
				o.SetBounds(Rectangle.FromLTRB(topLeft.X, topLeft.Y, bottomRight.X, bottomRight.Y), true);
			}
		}

		private static Point MapPoint(Point p, Rectangle from, Rectangle to)
		{
			return new Point(to.X + (p.X - from.X) * to.Width / from.Width, to.Y + (p.Y - from.Y) * to.Height / from.Height);
		}

		protected override void Serialize(bool saving, IPersistBase pers)
		{
			members = (AnnotationList)pers.Serialize("Objects", members, null, ObjFlags.Collection);
			base.Serialize(saving, pers);
		}
	}
}
