/*
 * Forwards edits on the current selection to each selected annotation, passing the same arguments
 * to every item. Shared offsets, flip axis and rotation centre therefore make the group behave as
 * one. It also combines the visible items' bounds into one rectangle.
 */
using System.Drawing;
using System.Drawing.Design;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Annotation
{
    /// <summary>
    /// Provides a list of selected annotations.
    /// </summary>
    public class SelectionList : AnnotationListBase
    {
        public SelectionList(Annotations annotations)
            : base(annotations)
        {
        }

        /// <summary>
        /// Invalidates every selected annotation.
        /// </summary>
        internal void InvalidateAll() 
        {
            foreach (AnnotationObject ao in this)
            {
                ao.Invalidate();
            }
        }

        /// <summary>
        /// Reads the value from the first selected annotation only, so it assumes at least one item
        /// and treats that item as representative of the whole selection.
        /// </summary>
        internal object GetAttribute(StdAttr attr, int minDepth)
        {
            return this[0].GetStdAttr(attr, minDepth);
        }

        internal void SetAttribute(StdAttr attr, int minDepth, object value)
        {
            foreach (AnnotationObject ao in this)
            {
                ao.SetStdAttr(attr, minDepth, value);
            }
        }

        internal void SetExternalUIObject(IUIObject uiObject)
        {
            foreach (AnnotationObject ao in this)
                ao.ExternalUIObject = uiObject;
        }

        /// <summary>
        /// Hidden annotations are skipped. With nothing visible the result is Rectangle.Empty.
        /// Visible bounds (0,0,10,10) and (20,5,10,10) combine to (0,0,30,15).
        /// </summary>
        internal Rectangle GetBounds()
        {
            Rectangle r = Rectangle.Empty;
            foreach (AnnotationObject ao in this)
            {
                if (!ao.Visible)   //find the only visible elements
                    continue;
                Rectangle bounds = ao.Bounds;
                if (r.IsEmpty)
                {
                    r = bounds;
                    continue;
                }
                r = Rectangle.Union(r, bounds);
            }
            return r;
        }

        internal void MoveAll(int dx, int dy, bool committed, bool reAttach)
        {
            foreach (AnnotationObject ao in this)
            {
                ao.MoveOffset(dx, dy, committed, reAttach);
            }
        }

        internal void RenderAll(IGraphicsEx gx)
        {
            foreach (AnnotationObject ao in this)
            {
                ao.PaintObject(gx);
            }
        }

        internal void DrawDragFrames(IGraphicsEx gx)
        {
            // A SecurityException from any frame ends the loop silently, so frames for the
            // remaining items are not drawn.
            try
            {
                foreach (AnnotationObject ao in this)
                {
                    ao.DrawDragFrame(gx);
                }
            }
            catch (System.Security.SecurityException)
            {
            }
        }

        internal void FlipAll(bool horizontal, int offset)
        {
            foreach (AnnotationObject ao in this)
                ao.FlipAxis(horizontal, offset);
        }

        internal void ResizeAll(int dx, int dy, bool committed, HitFlag hitFlags)
        {
            foreach (AnnotationObject ao in this)
            {
                ao.ResizeBy(dx, dy, committed, hitFlags);
            }
        }

        /// <summary>
        /// All items turn about the same centre, so the selection rotates as a whole rather than
        /// each item spinning in place.
        /// </summary>
        internal void RotateAll(bool clockWise, Point center)
        {
            foreach (AnnotationObject ao in this)
            {
                ao.RotateBy(clockWise, center);
            }
        }

        internal void AttachAll(AttachMode mode)
        {
            foreach (AnnotationObject ao in this)
            {
                // Every item gets the same mode, with null passed as the second argument.
                ao.SetAttach(mode, null);
            }
        }
    }
}
