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
        internal void DisposeItems() 
        {
            foreach (AnnotationObject ao in this)
            {
                ao.Invalidate();
            }
        }

        /// <summary>
        /// Reads from the first selected item only, so the list must not be empty; a mixed
        /// selection reports that item's value.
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
        /// Only visible items count; if none is visible the result is Rectangle.Empty.
        /// </summary>
        internal Rectangle GetBounds()
        {
            Rectangle r = Rectangle.Empty;
            foreach (AnnotationObject ao in this)
            {
                if (!ao.Visible)   //find the only visible elements
                    continue;
                Rectangle bounds = ao.Bounds;
                // Starting from the first visible bounds rather than Empty keeps the union from
                // being pulled toward the origin.
                if (r.IsEmpty)
                {
                    r = bounds;
                    continue;
                }
                r = Rectangle.Union(r, bounds);
            }
            return r;
        }

        internal void UpdateAll(int dx, int dy, bool snap, bool resize)
        {
            foreach (AnnotationObject ao in this)
            {
                ao.MoveOffset(dx, dy, snap, resize);
            }
        }

        internal void RenderAll(IGraphicsEx gx)
        {
            foreach (AnnotationObject ao in this)
            {
                ao.PaintObject(gx);
            }
        }

        /// <summary>
        /// Security exceptions while drawing drag frames are swallowed, so the remaining frames in
        /// the loop are skipped without error.
        /// </summary>
        internal void PaintAll(IGraphicsEx gx)
        {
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

        internal void ApplyFlag(bool flag, int value)
        {
            foreach (AnnotationObject ao in this)
                ao.FlipAxis(flag, value);
        }

        internal void HitTestAll(int x, int y, bool snap, HitFlag flag)
        {
            foreach (AnnotationObject ao in this)
            {
                ao.ResizeBy(x, y, snap, flag);
            }
        }

        internal void ApplyLocation(bool flag, Point point)
        {
            foreach (AnnotationObject ao in this)
            {
                ao.RotateBy(flag, point);
            }
        }

        /// <summary>
        /// The attach target is passed as null for every member.
        /// </summary>
        internal void AttachAll(AttachMode mode)
        {
            foreach (AnnotationObject ao in this)
            {
                ao.SetAttach(mode, null);
            }
        }
    }
}
