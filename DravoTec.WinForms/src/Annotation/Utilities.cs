/*
 * Static geometry helpers for annotation rectangles and lines, and an abstract collection base for
 * annotation objects. ClipLine moves segment endpoints onto the left, right, top and bottom edges
 * in turn, using two interpolation helpers that report no crossing as Point.Empty. SerializeBounds
 * reads or writes a rectangle through an IPersistBase, depending on one flag. The list base raises
 * its Modified flag on insert, remove and clear, gives inserted annotation objects their owner,
 * deactivates removed ones, and hit-tests from the last item to the first.
 */
using System;
using System.Drawing;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Annotation
{
	#region class AnnotationGeometry (internal)
	// general utilities, all static
    internal class AnnotationGeometry
	{
        #region stateless utilities

        /// <summary>
        /// Negates the amount on any axis where the rectangle is flipped, so the span grows either
        /// way; e.g. Left 10, Width -4 with nX 2 becomes Left 12, Width -8.
        /// </summary>
        static internal void InflateBySign(ref Rectangle rectangle, int nX, int nY)
        {
            rectangle.Inflate((rectangle.Left <= rectangle.Right) ? nX : -nX, (rectangle.Top <= rectangle.Bottom) ? nY : -nY);
        }
        /// <summary>
        /// Only a zero size counts; negative widths or heights are not degenerate.
        /// </summary>
        static internal bool IsDegenerate(Rectangle rc)
        {
            return (rc.Width == 0 || rc.Height == 0);
        }
        /// <summary>
        /// Returns false only when neither endpoint is inside rc, using Rectangle.Contains, which
        /// excludes Right and Bottom. Otherwise each endpoint lying beyond an edge is moved onto
        /// it. An endpoint stays put when the helper finds no crossing within the other axis's
        /// span.
        /// </summary>
        internal static bool ClipLine(ref Point start, ref Point end, ref Rectangle rc)
        {
            Point crossing;

            if (!rc.Contains(start) && !rc.Contains(end))
                return false;

            // Of the two endpoints, only the one further left can lie past rc.Left, so the X
            // comparison picks which endpoint to move.
            if (start.X < end.X)
            {
                if (start.X < rc.Left)
                {
                    crossing = calcLineIntersection(ref start, ref end, ref rc, rc.Left);
                    if (!crossing.IsEmpty)
                        start = crossing;
                }
            }
            else
            {
                if (end.X < rc.Left)
                {
                    crossing = calcLineIntersection(ref start, ref end, ref rc, rc.Left);
                    if (!crossing.IsEmpty)
                        end = crossing;
                }
            }
            // Checked after the left pass, because that pass may already have moved an endpoint.
            if (start.X < end.X)
            {
                if (rc.Right < end.X)
                {
                    crossing = calcLineIntersection(ref start, ref end, ref rc, rc.Right);
                    if (!crossing.IsEmpty)
                        end = crossing;
                }
            }
            else
            {
                if (rc.Right < start.X)
                {
                    crossing = calcLineIntersection(ref start, ref end, ref rc, rc.Right);
                    if (!crossing.IsEmpty)
                        start = crossing;
                }
            }

            // Same scheme as the vertical edges, using the Y-based helper for the top and bottom
            // edges.
            if (start.Y < end.Y)
            {
                if (start.Y < rc.Top)
                {
                    crossing = calcLineIntersectionY(ref start, ref end, ref rc, rc.Top);
                    if (!crossing.IsEmpty)
                        start = crossing;
                }
            }
            else
            {
                if (end.Y < rc.Top)
                {
                    crossing = calcLineIntersectionY(ref start, ref end, ref rc, rc.Top);
                    if (!crossing.IsEmpty)
                        end = crossing;
                }
            }

            if (start.Y < end.Y)
            {
                if (rc.Bottom < end.Y)
                {
                    crossing = calcLineIntersectionY(ref start, ref end, ref rc, rc.Bottom);
                    if (!crossing.IsEmpty)
                        end = crossing;
                }
            }
            else
            {
                if (rc.Bottom < start.Y)
                {
                    crossing = calcLineIntersectionY(ref start, ref end, ref rc, rc.Bottom);
                    if (!crossing.IsEmpty)
                        start = crossing;
                }
            }

            return true;
        }
        /// <summary>
        /// Interpolates Y where the line through start and end meets x = nX, with integer division
        /// truncating toward zero. For example, (0,0)–(10,20) at nX 5 gives 20*5/10 = 10. A
        /// vertical line, or a Y outside Top..Bottom inclusive, gives Point.Empty.
        /// </summary>
        static Point calcLineIntersection(ref Point start, ref Point end, ref Rectangle rc, int nX)
        {
            int nY;
            if (start.X == end.X)
                return Point.Empty;
            nY = start.Y + (end.Y - start.Y) * (nX - start.X) / (end.X - start.X);
            if (nY < rc.Top || rc.Bottom < nY)
                return Point.Empty;
            return new Point(nX, nY);
        }
        /// <summary>
        /// Mirror of calcLineIntersection: interpolates X at y = nY and rejects X outside
        /// Left..Right inclusive.
        /// </summary>
        static Point calcLineIntersectionY(ref Point start, ref Point end, ref Rectangle rc, int nY)
        {
            int nX;
            if (start.Y == end.Y)
                return Point.Empty;
            nX = start.X + (end.X - start.X) * (nY - start.Y) / (end.Y - start.Y);
            if (nX < rc.Left || rc.Right < nX)
                return Point.Empty;
            return new Point(nX, nY);
        }

        /// <summary>
        /// The same call both saves and loads. When saving, rc is read into the locals; when
        /// loading, the values are written back to rc afterwards. The four keys are prefix followed
        /// by Left, Top, Width and Height, each with a default of 0.
        /// </summary>
        static internal void SerializeBounds(bool saving, IPersistBase persist, string prefix, ref Rectangle rc)
        {
            // Locals start at 0 so they are definitely assigned before being passed by ref.
            int left = 0;
            int top = 0;
            int width = 0;
            int height = 0;

            if (saving)
            {
                left = rc.X;
                top = rc.Y;
                width = rc.Width;
                height = rc.Height;
            }

            persist.Serialize(prefix + "Left", ref left, 0);
            persist.Serialize(prefix + "Top", ref top, 0);
            persist.Serialize(prefix + "Width", ref width, 0);
            persist.Serialize(prefix + "Height", ref height, 0);

            if (!saving)
            {
                rc.X = left;
                rc.Y = top;
                rc.Width = width;
                rc.Height = height;
            }
        }

        /// <summary>
        /// Scales each coordinate by multiplier/divisor on its own axis. For example, X = 100 with multiplier.X = 3
        /// and divisor.X = 2 becomes 150. If either point is (0,0), rc is left unchanged.
        /// </summary>
        static internal void ScaleRect(ref Rectangle rc, Point multiplier, Point divisor)
        {
            if (multiplier.IsEmpty || divisor.IsEmpty)
                return;

            // Multiplying before dividing keeps integer precision; each result is then truncated
            // toward zero.
            rc.X = rc.X * multiplier.X / divisor.X;
            rc.Width = rc.Width * multiplier.X / divisor.X;
            rc.Y = rc.Y * multiplier.Y / divisor.Y;
            rc.Height = rc.Height * multiplier.Y / divisor.Y;
        }

        static internal AnnotationFlags ApplyFlag(AnnotationFlags flags, AnnotationFlags flag, bool set)
        {
            // set ORs flag in; clear masks out every bit of flag.
            return set ? flags | flag : flags & ~flag;
        }
        #endregion


    }
	#endregion

	#region class AnnotationListBase (abstract)
	// Generic enumerable collection of AnnotationObjects
	public abstract class AnnotationListBase : System.Collections.CollectionBase, IDisposable
	{
		#region properties
		/// <summary>
		/// Owner handed to every AnnotationObject inserted into this list.
		/// </summary>
		private Annotations	annotations;
		/// <summary>
		/// Set by insert, remove and clear; nothing in this class resets it.
		/// </summary>
		internal bool Modified;

		protected AnnotationListBase(Annotations collection)
		{
			annotations = collection;
		}

		internal virtual Annotations Annotations
		{
			get
			{
				return annotations;
			}
			set
			{
				annotations=value;
			}
		}
		#endregion

		#region IDisposable implementation
		/// <summary>
		/// Disposes only items that implement IDisposable and leaves them in the list.
		/// </summary>
		void IDisposable.Dispose()
		{
			foreach (object item in List)
			{
				IDisposable disposable = item as IDisposable;
				if (disposable != null)
					disposable.Dispose();
			}
		}
		#endregion

		#region overridden methods
		/// <summary>
		/// Deactivates the object before the base removal. The direct cast means any
		/// non-AnnotationObject value throws here.
		/// </summary>
		protected override void OnRemove(int index, object value)
		{
			((AnnotationObject)value).SetActive(false);
			base.OnRemove( index, value );
			Modified = true;
		}
		/// <summary>
		/// The owner is assigned only to AnnotationObject values; other values still mark the list
		/// modified.
		/// </summary>
		protected override void OnInsert(int index, object value)
		{
			base.OnInsert( index, value );
			AnnotationObject obj = value as AnnotationObject;
			if (obj != null)
				obj.SetOwner(annotations);
			Modified = true;
		}
		protected override void OnClear()
		{
			base.OnClear();
			Modified = true;
		}
		#endregion

		#region special methods
		public void Add( AnnotationObject annObj )
		{
			List.Add(annObj);
		}
		public void Insert( int index, AnnotationObject annObj )
		{
			List.Insert(index, annObj);
		}
		public void Remove( AnnotationObject annObj )
		{
			List.Remove( annObj );			//remove the specified AnnotationObject from collection
		}
		public bool Contains( AnnotationObject annObj )
		{
			return List.Contains( annObj );   //determine the existence of the AnnotationObject in the collection
		}
		public AnnotationObject this[ int n ]
		{
			get
			{
				return (AnnotationObject)List[n];   //get the element at the specified index
			}
		}
		public void CopyTo( AnnotationObject[] array, int index )
		{
			List.CopyTo(array, index);				//copy the collection to the Array starting at the specified index
		}
		public int IndexOf( AnnotationObject annObject )
		{
			return List.IndexOf(annObject);			//get the index of the element
		}

		/// <summary>
		/// Scans from the last index down, so later items win over earlier ones, and returns the
		/// first item whose HitTest is above zero. For example, with three items where index 2
		/// returns 0 and index 1 returns a positive flag, index 1 is returned.
		/// </summary>
		public AnnotationObject HitTest(Point ptMouse, ref HitFlag lpwHitState)
		{
			AnnotationObject item;
			HitFlag hit;
			for (int i = Count - 1;;i--)
			{
				if (i < 0)
					return null;
				item = this[i];
				// The state is written for every item tested. On a null result it holds index 0's
				// value, or it is left unchanged when the list is empty.
				lpwHitState = hit = item.HitTest(ptMouse);
				if (hit > 0)
					break;
			}
			return item;
		}
		#endregion
	}
	#endregion
}
