/*
 * Provides the base behaviour for annotations drawn over a host container. It keeps the geometry,
 * fill, border, flags and attachment state that these annotations share, and derived classes
 * supply only IntPaint. Geometry lives in three rectangles. CurrentRect is the working value that
 * moves, resizes, flips and rotations change. CommitBounds copies it to BaseRect and stores its
 * normalized form in DisplayRect, which drives the public position properties, handles and
 * invalidation. While a drag is uncommitted, CurrentRect differs from BaseRect: painting still
 * uses BaseRect and a reversible frame shows the pending rectangle. Attached annotations convert
 * their rectangle to and from host values through HostContainer.SolveAttach, and hit testing
 * paints the object into a one-pixel bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;
using System.ComponentModel;

namespace DravoTec.WinForms.Annotation {
    /// <summary>
    /// The <see cref="AnnotationObject"/> class provides basic properties and methods of annotation objects. It is abstract, so it is not possible to create direct instance of <see cref="AnnotationObject"/> - instead, instances of derived classes can be used.
    /// </summary>
    /// <seealso cref="Annotations"/>
    public abstract class AnnotationObject : MarshalByRefObject, IDisposable, IPersistable, IUIObject
    {
        //size of the selection handles
        protected const int HandleSize = 3;
        //node coordinates
        internal Rectangle CurrentRect;
        /// <summary>
        /// DisplayRect is CurrentRect normalized at the last commit, with non-negative width and
        /// height; Left, Top, Width, Height, Bounds and the drawn handles read it, while
        /// CurrentRect may carry negative sizes after a flip, a rotation or a resize dragged past
        /// the opposite edge.
        /// </summary>
        internal Rectangle DisplayRect;
        /// <summary>
        /// BaseRect is the committed CurrentRect; moves and resizes always start from it, and any
        /// difference between the two marks an uncommitted drag.
        /// </summary>
        internal Rectangle BaseRect;
        /// <summary>
        /// PreviousRect is saved by TryAdjustBounds and put back by ResetBounds.
        /// </summary>
        internal Rectangle PreviousRect;
        //flags
        internal bool Selected;
        internal bool IsVisible;
        //aux objects
        internal Annotations OwnerCollection;
        /// <summary>
        /// HostContainer is taken from the owner collection's Container in SetOwner and is null
        /// while the annotation has no owner.
        /// </summary>
        internal IContainerX HostContainer;
        internal object TagData;
        internal Link LinkObject;
        /// <summary>
        /// Defaults to AllowMove | AllowModify, both in the constructor and as the Serialize
        /// default.
        /// </summary>
        internal AnnotationFlags AllowFlags;
        //aux variables
        internal Color FillColor;
        internal Line BorderLine;
        /// <summary>
        /// PatternStyle -1 means no hatch, and CreateFillBrush then makes a solid brush; any other
        /// value is cast to HatchStyle.
        /// </summary>
        internal int PatternStyle;
        internal bool PaintFirst;
        internal bool PlotOnly;
        internal AnchorStyles AnchorEdges;
        /// <summary>
        /// FillBrush and OutlinePen are created just before each IntPaint call in PaintObject and
        /// HitTest, then disposed and set back to null right after it, so they are non-null only
        /// while painting.
        /// </summary>
        internal Brush FillBrush;
        internal Pen OutlinePen;
        /// <summary>
        /// AttachValues holds two numbers in Point mode and four in Elastic mode; RecalculateAttach
        /// and SolveAttachedRect index it directly, so its length must match CurrentAttach.
        /// </summary>
        internal double[] AttachValues;
        internal AttachMode CurrentAttach;
        internal StringAlignment HorizontalAlign, VerticalAlign;
        private IUIObject externalUIObject;
        /// <summary>
        /// titleText is captured from the owner collection in PaintObject and returned for
        /// UIString.Title.
        /// </summary>
        private string titleText;
        //must implement
        protected abstract void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r);
        protected AnnotationObject() {
            AllowFlags = AnnotationFlags.AllowMove | AnnotationFlags.AllowModify;
            FillColor = Color.Transparent;
            BorderLine = new Line(ElementColor.Black);
            BorderLine.Color = Color.Black;
            CurrentAttach = AttachMode.None;
            IsVisible = true;
            PatternStyle = -1;
            AnchorEdges = AnchorStyles.Top | AnchorStyles.Left;
            HorizontalAlign = VerticalAlign = StringAlignment.Center;
        }
        protected AnnotationObject(Rectangle rc)
            : this() {
            CurrentRect = rc;
            // Commits rc so that BaseRect and DisplayRect match it; the annotation is still
            // unattached at this point.
            RefreshBounds();
        }
        #region Appearance and position
        public virtual Line Border {
            get { return BorderLine; }
            set { BorderLine = value; }
        }
        public virtual Color Color {
            get { return FillColor; }
            set { FillColor = value; }
        }
        /// <summary>
        /// Setting Left moves the whole object by the difference from the displayed left edge and
        /// commits without recomputing attach values; for example, DisplayRect.Left 10 set to 25
        /// shifts BaseRect by 15.
        /// </summary>
        public int Left {
            get { return DisplayRect.Left; }
            set { MoveOffset(value - DisplayRect.Left, 0, true, false); }
        }
        public int Top {
            get { return DisplayRect.Top; }
            set { MoveOffset(0, value - DisplayRect.Top, true, false); }
        }
        /// <summary>
        /// Width and Height resize by moving the right or bottom edge of BaseRect by the difference
        /// from the displayed size, then commit without re-attaching.
        /// </summary>
        public int Width {
            get { return DisplayRect.Width; }
            set { ResizeEdges(value - DisplayRect.Width, 0, true, HitFlag.SizeRight, false); }
        }
        public int Height {
            get { return DisplayRect.Height; }
            set { ResizeEdges(0, value - DisplayRect.Height, true, HitFlag.SizeDown, false); }
        }
        #endregion
        public object Tag {
            get { return TagData; }
            set { TagData = value; }
        }
        public bool AllowMove {
            get { return (AllowFlags & AnnotationFlags.AllowMove) == AnnotationFlags.AllowMove; }
            set { AllowFlags = AnnotationGeometry.ApplyFlag(AllowFlags, AnnotationFlags.AllowMove, value); }
        }
        public bool AllowModify {
            get { return (AllowFlags & AnnotationFlags.AllowModify) == AnnotationFlags.AllowModify; }
            set { AllowFlags = AnnotationGeometry.ApplyFlag(AllowFlags, AnnotationFlags.AllowModify, value); }
        }
        /// <summary>
        /// The getter casts PatternStyle directly, so while no pattern is set it yields -1 cast to
        /// HatchStyle.
        /// </summary>
        public virtual System.Drawing.Drawing2D.HatchStyle Pattern {
            get { return (System.Drawing.Drawing2D.HatchStyle)PatternStyle; }
            set { PatternStyle = (int)value; }
        }
        public virtual bool Visible {
            get { return IsVisible; }
            set { IsVisible = value; }
        }
        /// <summary>
        /// Point(0,0) tells RotateBy to turn the object by 90 degrees around the centre of
        /// CurrentRect.
        /// </summary>
        public void Rotate(bool clockWise) {
            RotateBy(clockWise, new Point(0, 0)); //select default offset
        }
        /// <summary>
        /// -1 tells FlipAxis to swap the two edges in place instead of mirroring about a given
        /// coordinate.
        /// </summary>
        public void Flip(bool horizontal) {
            FlipAxis(horizontal, -1); //select default offset
        }

        /// <summary>
        /// Gets the <see cref="Link"/> instance associated with the current annotation instance. It is created on first use.
        /// </summary>
        public virtual Link Link {
            // The new link is bound to this object and to the host if the host implements
            // ILinkHost; SetOwner rebinds it when the owner changes.
            get {
                if(LinkObject == null) {
                    LinkObject = new Link();
                    LinkObject.Init(this, HostContainer as ILinkHost);
                }
                return LinkObject;
            }
        }
        /// <summary>
        /// Gets or sets whether the current annotation is drawn only in the plot area.
        /// </summary>
        public bool PlotAreaOnly {
            get { return PlotOnly; }
            set { PlotOnly = value; }
        }
        public AnchorStyles Anchor {
            get { return AnchorEdges; }
            // Changing the anchor detaches the annotation, so its position is no longer solved
            // from attach values.
            set {
                AnchorEdges = value;
                Detach();
            }
        }

        /// <summary>
        /// Gets or sets an external <see cref="IUIObject"/> that answers UI queries in place of the annotation object.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual IUIObject ExternalUIObject {
            get { return externalUIObject; }
            set {
                externalUIObject = value;
            }
        }

        /// <summary>
        /// Method that detaches the current annotation object. The node position will not be adjusted when the chart is changed.
        /// </summary>
        public void Detach() {
            // Mode None clears AttachValues and commits without recalculating, so the rectangle
            // stays where it is.
            SetAttach(AttachMode.None, null);
        }
        /// <summary>
        /// The given values are stored as they are, because SetAttach commits without
        /// recalculation; they are taken as host values for the anchor point chosen by the two
        /// alignments, and a later Refresh or TryAdjustBounds places the rectangle from them.
        /// </summary>
        public void Attach(StringAlignment horizontalAlignment, double dx, StringAlignment verticalAlignment, double dy) {
            HorizontalAlign = horizontalAlignment; VerticalAlign = verticalAlignment;
            SetAttach(AttachMode.Point, new double[] { dx, dy });
        }
        public void Attach(double dx, double dy) {
            VerticalAlign = HorizontalAlign = StringAlignment.Center;
            SetAttach(AttachMode.Point, new double[] { dx, dy });
        }
        /// <summary>
        /// Elastic mode pins the top-left corner to (dxLeft, dyTop) and the bottom-right corner to
        /// (dxRight, dyBottom), so the object's size follows the host as well.
        /// </summary>
        public void Attach(double dxLeft, double dyTop, double dxRight, double dyBottom) {
            SetAttach(AttachMode.Elastic, new double[] { dxLeft, dyTop, dxRight, dyBottom });
        }
        public void Refresh() {
            // Equal zero points make TryAdjustBounds report no change and skip scaling, so this
            // call only repositions an attached object from its attach values.
            if(CurrentAttach != AttachMode.None)
                TryAdjustBounds(new Point(0, 0), new Point(0, 0));
            Invalidate();
        }
        internal Size Size {
            get { return new Size(DisplayRect.Right - DisplayRect.Left, DisplayRect.Bottom - DisplayRect.Top); }
        }
        internal Point Position {
            get { return new Point(DisplayRect.Left, DisplayRect.Top); }
        }
        /// <summary>
        /// Converts the current rectangle into host attach values, the inverse of
        /// SolveAttachedRect. In Point mode the anchor is picked on CurrentRect by the alignments:
        /// for example, (10,20,100,40) with Center/Center gives (60,40), and SolveAttach writes the
        /// matching values into AttachValues[0] and [1] by reference. Elastic mode converts the
        /// top-left and bottom-right corners into all four values. If any conversion fails the
        /// object becomes detached and AttachValues is left as it is. HostContainer must be set.
        /// </summary>
        internal void RecalculateAttach() {
            int anchorX = 0, anchorY = 0;
            switch(CurrentAttach) {
                case AttachMode.None: return;
                case AttachMode.Point:
                    switch(HorizontalAlign) {
                        case StringAlignment.Near: anchorX = CurrentRect.X; break;
                        case StringAlignment.Center: anchorX = (CurrentRect.X + CurrentRect.Right) / 2; break;
                        case StringAlignment.Far: anchorX = CurrentRect.Right; break;
                    }
                    switch(VerticalAlign) {
                        case StringAlignment.Near: anchorY = CurrentRect.Y; break;
                        case StringAlignment.Center: anchorY = (CurrentRect.Y + CurrentRect.Bottom) / 2; break;
                        case StringAlignment.Far: anchorY = CurrentRect.Bottom; break;
                    }
                    if(HostContainer.SolveAttach(AttachOperation.TranslateToAbsoluteValue, ref anchorX, ref anchorY, ref AttachValues[0], ref AttachValues[1])) return;
                    CurrentAttach = AttachMode.None; return;
                case AttachMode.Elastic:
                    anchorX = CurrentRect.Left; anchorY = CurrentRect.Top;
                    // The top-left pair is written before the bottom-right pair is tried, so a
                    // failure on the second leaves [0] and [1] already updated.
                    if(!HostContainer.SolveAttach(AttachOperation.TranslateToAbsoluteValue, ref anchorX, ref anchorY, ref AttachValues[0], ref AttachValues[1])) {
                        CurrentAttach = AttachMode.None; return;
                    }
                    anchorX = CurrentRect.Right; anchorY = CurrentRect.Bottom;
                    if(HostContainer.SolveAttach(AttachOperation.TranslateToAbsoluteValue, ref anchorX, ref anchorY, ref AttachValues[2], ref AttachValues[3])) return;
                    CurrentAttach = AttachMode.None; return;
            }
        }
        /// <summary>
        /// Reads host positions back from the attach values and places rect on them; Point mode
        /// keeps the size and Elastic mode takes it from the two corners. Any failed conversion
        /// returns rect unchanged. Example: Point mode with anchor (60,40), Center/Center and a
        /// 100x40 rect gives X = 60 - 50 = 10 and Y = 40 - 20 = 20; with Far horizontal alignment X
        /// would be 60 - 100 = -40.
        /// </summary>
        internal Rectangle SolveAttachedRect(Rectangle rect) {
            int anchorX = 0, anchorY = 0, anchorRight = 0, anchorBottom = 0;
            switch(CurrentAttach) {
                case AttachMode.None: return rect;
                case AttachMode.Point:
                    if(!HostContainer.SolveAttach(AttachOperation.TranslateToRelativeValue, ref anchorX, ref anchorY, ref AttachValues[0], ref AttachValues[1])) {
                        return rect;
                    }
                    switch(HorizontalAlign) {
                        case StringAlignment.Near: rect.X = anchorX; break;
                        case StringAlignment.Center: rect.X = anchorX - rect.Width / 2; break;
                        case StringAlignment.Far: rect.X = anchorX - rect.Width; break;
                    }
                    switch(VerticalAlign) {
                        case StringAlignment.Near: rect.Y = anchorY; break;
                        case StringAlignment.Center: rect.Y = anchorY - rect.Height / 2; break;
                        case StringAlignment.Far: rect.Y = anchorY - rect.Height; break;
                    }
                    break;
                case AttachMode.Elastic:
                    if(!HostContainer.SolveAttach(AttachOperation.TranslateToRelativeValue, ref anchorX, ref anchorY, ref AttachValues[0], ref AttachValues[1])) {
                        return rect;
                    }
                    if(!HostContainer.SolveAttach(AttachOperation.TranslateToRelativeValue, ref anchorRight, ref anchorBottom, ref AttachValues[2], ref AttachValues[3])) {
                        return rect;
                    }
                    // If the second corner lies left of or above the first, the width or height
                    // comes out negative, and CommitBounds normalizes it into DisplayRect.
                    rect.X = anchorX; rect.Y = anchorY; rect.Width = anchorRight - anchorX; rect.Height = anchorBottom - anchorY;
                    break;
            }
            return rect;
        }
        internal void SwapInts(ref int rx, ref int ry) {
            int temp = ry; ry = rx; rx = temp;
        }
        internal void DrawHandles(IGraphicsEx g, Rectangle rc) {
            DrawHandlesSized(g, rc, HandleSize);
        }
        /// <summary>
        /// Draws eight black squares with sides of 2*handleSize, centred on the corners and edge
        /// midpoints of rc. It walks clockwise from the top-left: top-left, top, top-right, right,
        /// bottom-right, bottom, bottom-left, left. Each side is split into a half and the
        /// remainder so that odd sizes end exactly on the far edge: a width of 7 gives steps of 3
        /// and 4.
        /// </summary>
        internal void DrawHandlesSized(IGraphicsEx g, Rectangle rc, int handleSize) {
            int halfWidth = rc.Width / 2;
            int otherHalfWidth = halfWidth + rc.Width % 2;
            int halfHeight = rc.Height / 2;
            int otherHalfHeight = halfHeight + rc.Height % 2;
            // Moving the origin back by handleSize centres the first square on the top-left
            // corner.
            rc.Y = rc.Top - handleSize; rc.X = rc.Left - handleSize;
            rc.Width = 2 * handleSize; rc.Height = 2 * handleSize;
            g.FillRectangle(Brushes.Black, rc);
            rc.Offset(halfWidth, 0);
            g.FillRectangle(Brushes.Black, rc);
            rc.Offset(otherHalfWidth, 0);
            g.FillRectangle(Brushes.Black, rc);
            rc.Offset(0, halfHeight);
            g.FillRectangle(Brushes.Black, rc);
            rc.Offset(0, otherHalfHeight);
            g.FillRectangle(Brushes.Black, rc);
            rc.Offset(-otherHalfWidth, 0);
            g.FillRectangle(Brushes.Black, rc);
            rc.Offset(-halfWidth, 0);
            g.FillRectangle(Brushes.Black, rc);
            rc.Offset(0, -otherHalfHeight);
            g.FillRectangle(Brushes.Black, rc);
        }
        internal void RefreshBounds() {
            CommitBounds(true);
        }
        /// <summary>
        /// Commits CurrentRect as the new BaseRect and stores its normalized form in DisplayRect.
        /// When reAttach is true and a host is present, attach values are first recomputed from the
        /// new rectangle, so an attached object stays attached at its new place; callers that pass
        /// false keep the existing attach values.
        /// </summary>
        protected virtual void CommitBounds(bool reAttach) {
            if(reAttach && CurrentAttach != AttachMode.None && HostContainer != null) {
                RecalculateAttach();
            }
            BaseRect = CurrentRect;
            DisplayRect = NormalizeRect(CurrentRect);
        }
        /// <summary>
        /// Turns negative sizes positive by moving the origin to the other edge: X 50 with Width
        /// -20 becomes X 30 with Width 20.
        /// </summary>
        internal Rectangle NormalizeRect(Rectangle rc) {
            if(rc.Width < 0) { int w = rc.Width; rc.Width = -w; rc.X += w; }
            if(rc.Height < 0) { int h = rc.Height; rc.Height = -h; rc.Y += h; }
            return rc;
        }
        internal Brush CreateFillBrush() {
            // A transparent fill becomes a solid brush of Color.Empty.
            if(PatternStyle == -1) return new SolidBrush(FillColor == Color.Transparent ? Color.Empty : FillColor);
            // The hatch uses the border color for the pattern lines and the fill color for the
            // background.
            return new System.Drawing.Drawing2D.HatchBrush((System.Drawing.Drawing2D.HatchStyle)PatternStyle, BorderLine.Color, FillColor);
        }
        internal Pen CreateBorderPen() {
            // A transparent border gets a plain transparent pen rather than one made by
            // Line.CreatePen.
            if(BorderLine.Color == Color.Transparent) {
                return new Pen(Color.Transparent);
            }
            Pen pen = BorderLine.CreatePen(Color.Empty);
            // Inset alignment keeps the stroke inside the shape's outline rather than centred on
            // it.
            pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
            return pen;
        }
        /// <summary>
        /// Sets the attach mode and its values. Mode None drops the values. A non-None mode without
        /// values gets zeros of the right length (two or four) and commits with reAttach, so
        /// RecalculateAttach fills them from the current rectangle when a host is present; values
        /// that are passed in are kept and the rectangle is committed as it is.
        /// </summary>
        internal void SetAttach(AttachMode mode, double[] attachValues) {
            bool modifyBounds = false;
            if(mode == AttachMode.None) {
                attachValues = null;
            } else if(attachValues == null) {
                switch(mode) {
                    case AttachMode.Point:
                        attachValues = new double[2];
                        break;
                    case AttachMode.Elastic:
                        attachValues = new double[4];
                        break;
                }
                modifyBounds = true;
            }
            AttachValues = attachValues; CurrentAttach = mode; 
            CommitBounds(modifyBounds);
        }
        /// <summary>
        /// Setting this commits the new rectangle and, for an attached object with a host,
        /// recomputes its attach values from it. The getter returns CurrentRect, which can have
        /// negative sizes and, during a drag, uncommitted values.
        /// </summary>
        public Rectangle ObjectBounds {
            get { return CurrentRect; }
            set { CurrentRect = value; RefreshBounds(); }
        }
        public bool PaintBefore {
            get { return PaintFirst; }
            set { PaintFirst = value; }
        }
        protected virtual AttachMode ObjectAttachMode {
            get { return CurrentAttach; }
        }
        protected virtual double[] GetObjectAttachInfo() {
            return AttachValues;
        }
        /// <summary>
        /// Returns the value of a standard attribute, or null for the border sub-attributes, Attach
        /// and any attribute not listed; Pattern comes back as the raw int with -1 for none, and
        /// Enable as AnnotationFlags. minDepth is not used here.
        /// </summary>
        internal virtual object GetStdAttr(StdAttr attr, int minDepth) {
            object value = null;
            switch(attr) {
                case StdAttr.Color: value = FillColor; break;
                case StdAttr.Border: value = BorderLine; break;
                case StdAttr.BorderColor:
                case StdAttr.BorderWidth:
                case StdAttr.BorderStyle:
                case StdAttr.Attach: break;
                case StdAttr.Pattern: value = PatternStyle; break;

                case StdAttr.Visible: value = IsVisible; break;
                case StdAttr.Enable: value = AllowFlags; break;
                case StdAttr.Link: value = LinkObject; break;
            }
            return value;
        }

        /// <summary>
        /// The value must already have the attribute's type because it is unboxed directly: an int
        /// for BorderWidth and Pattern, a DashStyle for BorderStyle, AnnotationFlags for Enable.
        /// Setting Attach does nothing, and nothing is invalidated or committed here.
        /// </summary>
        internal virtual void SetStdAttr(StdAttr attr, int minDepth, object value) {
            switch(attr) {
                case StdAttr.Color: FillColor = (Color)value; break;
                case StdAttr.Border: BorderLine = (Line)value; break;
                case StdAttr.BorderColor: BorderLine.Color = (Color)value; break;
                case StdAttr.BorderWidth: BorderLine.Width = (int)value; break;
                case StdAttr.BorderStyle: BorderLine.Style = (System.Drawing.Drawing2D.DashStyle)value; break;
                case StdAttr.Attach: break;
                case StdAttr.Pattern: PatternStyle = (int)value; break;

                case StdAttr.Visible: IsVisible = (bool)value; break;
                case StdAttr.Enable: AllowFlags = (AnnotationFlags)value; break;
                case StdAttr.Link: LinkObject = (Link)value; break;
            }
        }

        /// <summary>
        /// Tests a point against the shape as it is painted, not just against its rectangle. After
        /// a quick check against Bounds, the object is drawn in black into a 1x1 white bitmap
        /// shifted so that p lands on its only pixel, and any non-white result is a hit. With a
        /// transparent fill the brush stays transparent and the pen is at least 5 pixels wide, so a
        /// thin outline is easier to hit. A hit always includes HitObject, plus the move flags with
        /// AllowMove and ModifyObject with AllowModify.
        /// </summary>
        internal virtual HitFlag HitTest(Point p) {
            Rectangle rc = Bounds;
            if(!IsVisible) return HitFlag.NoHit;
            if(!rc.Contains(p)) return HitFlag.NoHit;

            //paint the object into a single white pixel under the point
            Bitmap bmp = new Bitmap(1, 1);
            bmp.SetPixel(0, 0, Color.White);
            Graphics g = Graphics.FromImage(bmp);
            // The translation maps p to the bitmap origin, so only the part of the drawing under p
            // can change the pixel.
            g.TranslateTransform(-p.X, -p.Y);
            IGraphicsEx gx = new GraphicsEx(g);
            int penThickness;
            if(FillColor != Color.Transparent) {
                penThickness = BorderLine.Width;
                FillBrush = new SolidBrush(Color.Black);
            } else {
                penThickness = Math.Max(BorderLine.Width, 5);
                FillBrush = new SolidBrush(Color.Transparent);
            }
            OutlinePen = new Pen(Color.Black, penThickness);
            // BaseRect is painted, so a pending drag does not move the hit area until it is
            // committed.
            IntPaint(gx, true, BaseRect);

            Color pixel = bmp.GetPixel(0, 0);
            bool isHit = pixel.R != 255 || pixel.G != 255 || pixel.B != 255;
            FillBrush.Dispose(); FillBrush = null;
            OutlinePen.Dispose(); OutlinePen = null;
            bmp.Dispose();
            ((IDisposable)gx).Dispose();
            if(!isHit) return HitFlag.NoHit;

            HitFlag hit = HitFlag.HitObject;
            if((AllowFlags & AnnotationFlags.AllowMove) == AnnotationFlags.AllowMove) hit |= HitFlag.MoveObject | HitFlag.CursorMove;
            if((AllowFlags & AnnotationFlags.AllowModify) == AnnotationFlags.AllowModify) hit |= HitFlag.ModifyObject;
            return hit;
        }

        /// <summary>
        /// Finds which of the eight selection handles contains p, in the same clockwise order that
        /// DrawHandlesSized uses. It works on CurrentRect rather than DisplayRect, so the Size
        /// flags name edges of the unnormalized rectangle, and ResizeEdges applies them to those
        /// same edges. Only a visible, selected object that allows moving has active handles. The
        /// half steps are truncated, so for odd sizes the far handles are tested one pixel short of
        /// the edge.
        /// </summary>
        internal virtual HitFlag HitTestHandles(Point p) {
            if(!IsVisible) return HitFlag.NoHit;
            if(!Selected) return HitFlag.NoHit;
            if((AllowFlags & AnnotationFlags.AllowMove) != AnnotationFlags.AllowMove) return HitFlag.NoHit;

            Rectangle rc = Rectangle.Empty;
            int halfWidth = (CurrentRect.Right - CurrentRect.Left) / 2;
            int halfHeight = (CurrentRect.Bottom - CurrentRect.Top) / 2;
            // Example: a rectangle mirrored left to right has a negative width and a positive
            // height, so its first corner is visually the top-right one and gets the NESW cursor.
            int mainDiagonal = (int)HitFlag.CursorSizeNWSE;
            int crossDiagonal = (int)HitFlag.CursorSizeNESW;
            //a mirrored rectangle swaps the diagonal cursors
            if((halfWidth > 0 && halfHeight < 0) || (halfWidth < 0 && halfHeight > 0)) SwapInts(ref mainDiagonal, ref crossDiagonal);

            rc.Y = CurrentRect.Top - HandleSize;
            rc.X = CurrentRect.Left - HandleSize;
            rc.Width = 2 * HandleSize;
            rc.Height = 2 * HandleSize;
            //test left top
            if(rc.Contains(p)) return HitFlag.HitHandle | HitFlag.SizeLeft | HitFlag.SizeUp | (HitFlag)mainDiagonal;
            //test top
            rc.Offset(halfWidth, 0);
            if(rc.Contains(p)) return HitFlag.HitHandle | HitFlag.SizeUp | HitFlag.CursorSizeNS;
            //test right top
            rc.Offset(halfWidth, 0);
            if(rc.Contains(p)) return HitFlag.HitHandle | HitFlag.SizeRight | HitFlag.SizeUp | (HitFlag)crossDiagonal;
            //test right
            rc.Offset(0, halfHeight);
            if(rc.Contains(p)) return HitFlag.HitHandle | HitFlag.SizeRight | HitFlag.CursorSizeWE;
            //test right bottom
            rc.Offset(0, halfHeight);
            if(rc.Contains(p)) return HitFlag.HitHandle | HitFlag.SizeRight | HitFlag.SizeDown | (HitFlag)mainDiagonal;
            //test bottom
            rc.Offset(-halfWidth, 0);
            if(rc.Contains(p)) return HitFlag.HitHandle | HitFlag.SizeDown | HitFlag.CursorSizeNS;
            //test left bottom
            rc.Offset(-halfWidth, 0);
            if(rc.Contains(p)) return HitFlag.HitHandle | HitFlag.SizeLeft | HitFlag.SizeDown | (HitFlag)crossDiagonal;
            //test left
            rc.Offset(0, -halfHeight);
            if(rc.Contains(p)) return HitFlag.HitHandle | HitFlag.SizeLeft | HitFlag.CursorSizeWE;

            return HitFlag.NoHit;
        }

        /// <summary>
        /// Grows by 4 pixels on each side while selected so that it covers the handles, which reach
        /// HandleSize (3) pixels past the edges.
        /// </summary>
        internal virtual Rectangle Bounds {
                get {
                    Rectangle rt = DisplayRect;
                    if(Selected) rt.Inflate(4, 4);
                    return rt;
                }
            }
        /// <summary>
        /// When there is a link, an external UI object or a handler on the owner, gx.CurrentObject
        /// points at the external object or at this annotation for the duration of the paint and is
        /// then restored, and the owner's index text is kept as the title. OwnerCollection is read
        /// whenever the first two are null, so the object must have an owner when painted.
        /// </summary>
        internal virtual void PaintObject(IGraphicsEx gx) {
            if(!IsVisible) return;
            object currentObject = null;
            bool restoreObject = false;
            if(LinkObject != null || externalUIObject != null || OwnerCollection.HasEvent) {
                titleText = OwnerCollection.GetObjectIndexText();
                currentObject = gx.CurrentObject;
                gx.CurrentObject = externalUIObject ?? this;
                restoreObject = true;
            }
            FillBrush = CreateFillBrush();
            OutlinePen = CreateBorderPen();
            IntPaint(gx, false, BaseRect);
            FillBrush.Dispose(); FillBrush = null;
            OutlinePen.Dispose(); OutlinePen = null;
            // A CurrentRect that differs from BaseRect means an uncommitted move or resize, and
            // its reversible frame is drawn over the committed painting.
            if(!CurrentRect.Equals(BaseRect)) DrawDragFrame(gx);
            if(restoreObject) gx.CurrentObject = currentObject;
        }

        /// <summary>
        /// Draws the outline of the pending rectangle with ControlPaint.DrawReversibleLine in
        /// screen coordinates, so drawing the same frame again erases it. The frame is clipped to
        /// the host window's size, and each edge is drawn only when it lies inside the window; a
        /// rectangle that runs off the right side shows no right edge. HostContainer.Window must be
        /// a Control.
        /// </summary>
        internal virtual void DrawDragFrame(IGraphicsEx gx) {
            Rectangle rc; Control window; Color backColor; Rectangle windowArea, frame;

            if(!IsVisible) return;
            rc = NormalizeRect(CurrentRect);
            window = (Control)HostContainer.Window;
            backColor = window.BackColor;
            windowArea = new Rectangle(0, 0, window.Bounds.Width, window.Bounds.Height);
            frame = Rectangle.Intersect(rc, windowArea);
            if(AnnotationGeometry.IsDegenerate(frame)) return;
            frame = window.RectangleToScreen(frame);

            if(rc.X >= windowArea.X) {
                ControlPaint.DrawReversibleLine(new Point(frame.X, frame.Top), new Point(frame.X, frame.Bottom), backColor);
            }
            if(rc.Right <= windowArea.Right) {
                ControlPaint.DrawReversibleLine(new Point(frame.Right, frame.Top), new Point(frame.Right, frame.Bottom), backColor);
            }
            if(rc.Y >= windowArea.Y) {
                ControlPaint.DrawReversibleLine(new Point(frame.Left, frame.Y), new Point(frame.Right, frame.Y), backColor);
            }
            if(rc.Bottom <= windowArea.Bottom) {
                ControlPaint.DrawReversibleLine(new Point(frame.Left, frame.Bottom), new Point(frame.Right, frame.Bottom), backColor);
            }
        }
        internal virtual void PaintHandles(IGraphicsEx g) {
            DrawHandles(g, DisplayRect);
        }
        internal virtual void SetActive(bool active) {
        }
        internal virtual bool IsSelected() {
            return this.Selected;
        }
        /// <summary>
        /// Invalidates before clearing Selected and after setting it, both times while Bounds is
        /// inflated for the handles, so the handle area is repainted in both directions. Setting
        /// the current value again does nothing.
        /// </summary>
        internal virtual void SetSelected(bool select) {
            if(select != this.Selected) {
                if(Selected) Invalidate();
                Selected = select;
                if(select) Invalidate();
            }
        }
        internal virtual bool CanEditInPlace() {
            return false;
        }
        internal void MoveBy(int dx, int dy, bool committed) {
            MoveOffset(dx, dy, committed, true);
        }
        /// <summary>
        /// Offsets are measured from BaseRect, not from the current position, so each uncommitted
        /// call during a drag gives the total offset since the drag began: calls with dx 5 and then
        /// 12 end 12 pixels right of the start. Without a commit only CurrentRect changes, and
        /// painting shows a drag frame.
        /// </summary>
        internal virtual void MoveOffset(int dx, int dy, bool committed, bool reAttach) {
            CurrentRect = BaseRect;
            CurrentRect.Offset(dx, dy);
            if(committed) {
                CommitBounds(reAttach);
            }
        }
        internal void ResizeBy(int dx, int dy, bool committed, HitFlag hitFlags) {
            ResizeEdges(dx, dy, committed, hitFlags, true);
        }
        /// <summary>
        /// Moves the edges named in hitFlags by the deltas, again measured from BaseRect. Moving
        /// the top or left edge shifts the origin and shrinks the size so the opposite edge stays
        /// put: SizeUp with dy 5 on (0,0,10,10) gives Y 5 and Height 5. Dragging past the opposite
        /// edge leaves a negative size, which DisplayRect normalizes.
        /// </summary>
        internal virtual void ResizeEdges(int dx, int dy, bool committed, HitFlag hitFlags, bool reAttach) {
            CurrentRect = BaseRect;

            //modify node depending on which one is selected
            if((hitFlags & HitFlag.SizeUp) == HitFlag.SizeUp) {
                CurrentRect.Y += dy;
                CurrentRect.Height -= dy;
            }
            if((hitFlags & HitFlag.SizeDown) == HitFlag.SizeDown) {
                CurrentRect.Height += dy;
            }
            if((hitFlags & HitFlag.SizeLeft) == HitFlag.SizeLeft) {
                CurrentRect.X += dx;
                CurrentRect.Width -= dx;
            }
            if((hitFlags & HitFlag.SizeRight) == HitFlag.SizeRight) {
                CurrentRect.Width += dx;
            }

            //and commit
            if(committed) {
                CommitBounds(reAttach);
            }
        }
        /// <summary>
        /// When horizontal is true, top and bottom are mirrored; when it is false, left and right
        /// are. An offset of -1 swaps the two edges in place and leaves a negative height or width.
        /// Any other offset maps each coordinate c to offset - c: offset 100 turns top 10 and
        /// bottom 30 into top 70 and bottom 90. A value of exactly -1 therefore cannot be used as a
        /// mirror offset.
        /// </summary>
        internal virtual void FlipAxis(bool horizontal, int offset) {
            Rectangle r = CurrentRect;
            if(horizontal) {
                if(offset != -1)
                    CurrentRect = Rectangle.FromLTRB(r.Left, offset - r.Bottom, r.Right, offset - r.Top);
                else
                    CurrentRect = Rectangle.FromLTRB(r.Left, r.Bottom, r.Right, r.Top);
            } else {
                if(offset != -1)
                    CurrentRect = Rectangle.FromLTRB(offset - r.Right, r.Top, offset - r.Left, r.Bottom);
                else
                    CurrentRect = Rectangle.FromLTRB(r.Right, r.Top, r.Left, r.Bottom);
            }
            RefreshBounds();
        }
        /// <summary>
        /// Turns CurrentRect by 90 degrees about p, or about its centre rounded up when p is (0,0);
        /// in screen coordinates, clockwise maps (x, y) to (-y, x). Example: (0,0,20,10) turns
        /// about (10,5) into left 15, top -5, right 5, bottom 15. That is a width of -10, which
        /// normalizes to (5,-5,10,20) with the same centre. The result is then committed.
        /// </summary>
        internal virtual void RotateBy(bool clockWise, Point p) {
            if(p.IsEmpty) {
                p.X = (CurrentRect.Left + CurrentRect.Right + 1) / 2; p.Y = (CurrentRect.Top + CurrentRect.Bottom + 1) / 2;
            }
            CurrentRect.Offset(-p.X, -p.Y);
            if(clockWise) {
                CurrentRect = Rectangle.FromLTRB(-CurrentRect.Top, CurrentRect.Left, -CurrentRect.Bottom, CurrentRect.Right);
            } else {
                CurrentRect = Rectangle.FromLTRB(CurrentRect.Top, -CurrentRect.Left, CurrentRect.Bottom, -CurrentRect.Right);
            }
            CurrentRect.Offset(p.X, p.Y);
            RefreshBounds();
        }
        /// <summary>
        /// With refreshRec false only CurrentRect is set, and the difference from BaseRect is
        /// treated by PaintObject as a pending drag.
        /// </summary>
        internal virtual void SetBounds(Rectangle r, bool refreshRec) {
            CurrentRect = r;
            if(refreshRec) RefreshBounds();
        }
        internal virtual Rectangle Rectangle {
            get { return BaseRect; }
        }
        /// <summary>
        /// Asks the host to repaint Bounds grown by the border width on each side, so a wide border
        /// is fully repainted; without a host nothing happens.
        /// </summary>
        internal virtual void Invalidate() {
            Rectangle rc;
            if(HostContainer != null) {
                rc = Bounds;
                rc.Inflate(BorderLine.Width, BorderLine.Width);
                this.HostContainer.Invalidate(rc);
            }
        }
        /// <summary>
        /// Re-derives the rectangle for a new resolution pair and, for attached objects, from the
        /// attach values, and reports whether the pair differs. PreviousRect is saved first so that
        /// ResetBounds can undo the change, and a pending drag is left alone. An unattached object
        /// is scaled by AnnotationGeometry.ScaleRect. An attached object is placed from its values,
        /// and in Point mode it is also scaled about its centre: a width of 100 going from 96 to
        /// 144 becomes 150. The commit does not re-attach, so the values are kept.
        /// </summary>
        internal virtual bool TryAdjustBounds(Point targetDpi, Point sourceDpi) {
            PreviousRect = CurrentRect;	//save old rectangle
            bool changed = (targetDpi.X != sourceDpi.X) || (targetDpi.Y != sourceDpi.Y);

            if(!CurrentRect.Equals(BaseRect)) return changed;

            if(CurrentAttach == AttachMode.None) {
                if(changed) {
                    AnnotationGeometry.ScaleRect(ref CurrentRect, targetDpi, sourceDpi);
                    CommitBounds(false);
                }
                return changed;
            }

            //an attached annotation takes its bounds from the attach values
            CurrentRect = SolveAttachedRect(CurrentRect);
            if(changed && CurrentAttach != AttachMode.Elastic) {
                //scale the object
                int width = (CurrentRect.Width * targetDpi.X) / sourceDpi.X;
                int height = (CurrentRect.Height * targetDpi.Y) / sourceDpi.Y;
                int centreX = (CurrentRect.Right + CurrentRect.Left) / 2;
                int centreY = (CurrentRect.Bottom + CurrentRect.Top) / 2;
                CurrentRect.X = centreX - width / 2;
                CurrentRect.Width = width;
                CurrentRect.Y = centreY - height / 2;
                CurrentRect.Height = height;
            }
            CommitBounds(false);
            return changed;
        }
        /// <summary>
        /// Restores the rectangle saved by the last TryAdjustBounds without touching the attach
        /// values.
        /// </summary>
        internal virtual void ResetBounds() {
            BaseRect = CurrentRect = PreviousRect;
            DisplayRect = NormalizeRect(CurrentRect);
        }
        internal virtual AttachMode AttachedPosition {
            get { return CurrentAttach; }
        }
        /// <summary>
        /// Also rebinds an existing link to the new host.
        /// </summary>
        internal virtual void SetOwner(Annotations ann) {
            this.OwnerCollection = ann;
            if(ann != null) HostContainer = ann.Container;
            else HostContainer = null;
            if(LinkObject != null) {
                LinkObject.Init(this, HostContainer as ILinkHost);
            }
        }
        internal virtual HitFlag GetHitFlagAt(int x, int y) {
            return HitFlag.NoHit;
        }

        /// <summary>
        /// The base class handles no custom commands and returns -1 for all of them.
        /// </summary>
        internal virtual int ProcessCustomCommand(object param1, object param2, AnnObjCustCmd cmd) {
            return -1;
        }
        #region IO
        void IPersistable.Serialize(bool saving, IPersistBase pers) {
            this.Serialize(saving, pers);
        }
        /// <summary>
        /// Writes or reads every persistent field under a fixed key and default; the same method
        /// serves both directions, and each pers.Serialize result is assigned back. LogicalPosition
        /// is stored only while the object is attached. On load, RefreshBounds runs last, after the
        /// alignments are read, because RecalculateAttach uses them; with a host present it
        /// recomputes the attach values from the loaded rectangle.
        /// </summary>
        protected virtual void Serialize(bool saving, IPersistBase pers) {
            AnnotationGeometry.SerializeBounds(saving, pers, string.Empty, ref CurrentRect);
            CurrentAttach = (AttachMode)pers.Serialize("Attached", CurrentAttach, AttachMode.None);
            if(CurrentAttach != AttachMode.None) {
                if(!saving) {
                    // On load an empty array is passed in as the current value instead of whatever
                    // AttachValues held.
                    AttachValues = new double[0];
                }
                AttachValues = (double[])pers.Serialize("LogicalPosition", AttachValues, null, ObjFlags.PrimObject);
            } else {
                AttachValues = null;
            }
            pers.Serialize("BackColor", ref FillColor);
            BorderLine = (Line)pers.Serialize("Border", BorderLine, null, ObjFlags.None);
            AllowFlags = (AnnotationFlags)pers.Serialize("Enable", AllowFlags, AnnotationFlags.AllowMove | AnnotationFlags.AllowModify);
            LinkObject = (Link)pers.Serialize("Link", LinkObject, null, ObjFlags.None);
            pers.Serialize("Visible", ref IsVisible, true);
            pers.Serialize("PaintBefore", ref PaintFirst, false);
            pers.Serialize("PlotAreaOnly", ref PlotOnly, false);
            AnchorEdges = (AnchorStyles)pers.Serialize("Anchor", AnchorEdges, AnchorStyles.Top | AnchorStyles.Left);
            HorizontalAlign = (StringAlignment)pers.Serialize("AttachHorizontal", HorizontalAlign, StringAlignment.Center);
            VerticalAlign = (StringAlignment)pers.Serialize("AttachVertical", VerticalAlign, StringAlignment.Center);
            if(!saving) {
                RefreshBounds();
            }
        }
        #endregion
        #region IDisposable
        public void Dispose() {
            this.Dispose(true);
        }
        /// <summary>
        /// Disposes only a pen or brush that is still set; outside painting both are null.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if(OutlinePen != null) OutlinePen.Dispose();
            if(FillBrush != null) FillBrush.Dispose();
        }
        #endregion
        #region IUIObject
        HitType IHitTestElement.HitType { get { return HitType.Annotation; } }
        object IHitTestElement.ContextData { get { return null; } }
        /// <summary>
        /// An external UI object answers every query. For PostBackLinking with no link but a
        /// handler on the owner, a new post-back link is returned without being stored, so each
        /// query builds a fresh one. AnnotationPtr yields the owner collection, and every other
        /// value yields null.
        /// </summary>
        object IUIObject.GetValue(UIValue e) {
            if(externalUIObject != null) {
                return externalUIObject.GetValue(e);
            }
            if(e == UIValue.PostBackLinking) {
                if(LinkObject == null && OwnerCollection.HasEvent) {
                    Link link = new Link();
                    link.Init(this, HostContainer as ILinkHost);
                    link.PostBack = true;
                    return link;
                }
                return LinkObject;
            }
            if(e == UIValue.AnnotationPtr) return this.OwnerCollection;
            return null;
        }
        int IUIObject.GetCommandMenu() {
            return -1;
        }
        string IUIObject.GetString(UIString ss) {
            if(externalUIObject != null) {
                return externalUIObject.GetString(ss);
            }
            // Title is the text captured by the last PaintObject that set the current object, and
            // it is null before then.
            if(ss == UIString.Title) return this.titleText;
            return null;
        }
        bool IUIObject.MouseTrack(int x, int y) {
            return false;
        }
        /// <summary>
        /// Command id -1 is treated as a click on this annotation and raised through the owner
        /// collection.
        /// </summary>
        void IUIObject.OnCommandEvent(object sender, CommandsEventArgs args, ref bool handled) {
            if(args.nID == -1) {
                OwnerCollection.OnClick(new AnnotationEventArgs(this));
                handled = true;
            }
        }
        #endregion
    }
}
