/*
 * Holds the annotation objects of a container and drives their painting, selection, z-order,
 * grouping, clipboard transfer and mouse dragging. PaintObjects walks the list in order and shifts
 * or resizes unattached objects by their anchors when the paint or plot rectangle has changed
 * since the last paint. It then paints the objects, draws selection handles and records the
 * rectangles for the next call. A separate SelectionList holds the selected objects, and most edit
 * operations act on it and set Modified. Mouse handling depends on call order: HandleMouseMove
 * hit-tests and stores HitObject and HitState, TryBeginDrag uses them to start a drag, later moves
 * apply tentative changes, and HandleMouseUp or FinishDrag commits or cancels them.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;
using System.Globalization;
using DravoTec.WinForms.Internal;
using System.IO;

namespace DravoTec.WinForms.Annotation
{
	///<summary>
	/// Represents a collection of annotation objects. Provides general methods for object mngmt.
	///</summary>
	public class AnnotationList : AnnotationListBase, IPersistable
	{
		#region private
		/// <summary>
		/// Union of the bounds of the objects painted in the last partial paint; reset at the start
		/// of every PaintObjects call.
		/// </summary>
		private Rectangle paintedBounds;
		/// <summary>
		/// Cursors indexed by the low four bits of HitState while hovering or dragging.
		/// </summary>
		private Cursor [] cursors;
		/// <summary>
		/// Selection bounds when the drag began; FinishDrag invalidates this area so the old
		/// position is repainted.
		/// </summary>
		private Rectangle dragStartBounds;
		private bool dragFrameDrawn;
		private bool isDragging;
		/// <summary>
		/// Plot area of the last completed paint, stored relative to the paint rectangle's origin
		/// so it matches the offset newArea used for plot-area-only objects.
		/// </summary>
		private Rectangle lastPlotArea;
		private Rectangle lastPaintRect;
		/// <summary>
		/// Position in the list of the object being painted; counts every object, including those
		/// skipped in the current pass.
		/// </summary>
		private int currentObjectIndex;
		/// <summary>
		/// Type of annotation being created; while non-null, hovering shows a cross cursor and a
		/// cancelled drag deletes the selection instead of restoring it.
		/// </summary>
		internal Type AnnotationType;
		/// <summary>
		/// Fill and border colors applied to objects made by CreateObject; SetPaletteColor updates
		/// them.
		/// </summary>
		internal Color FillColor;
		internal Color BorderColor;
		internal bool IsSelecting;
		internal Point DragStart;
		internal Point LastPoint;
		internal HitFlag HitState;
		internal AnnotationObject HitObject;
		#endregion
		///<summary>
		/// The selection list
		///</summary>
		internal SelectionList Selection;
		///<summary>
		/// The currently active annotation object
		///</summary>
		internal AnnotationObject ActiveObject;
		///<summary>
		/// The current attachment mode
		///</summary>
		internal AttachMode AttachBehavior;

		///<summary>
		/// Initializes a new annotation list instance.
		///</summary>
		///<param name="annotations"></param>
		public AnnotationList(Annotations annotations) : base(annotations)
		{
			// Transparent fill and black border are the defaults for new objects until a palette
			// color is chosen.
			FillColor = Color.Transparent;
			BorderColor = Color.Black;

			// select std cursors
			cursors = new Cursor[8];
			// The order matters: HitState's low four bits pick an entry, so index 0 is the plain
			// arrow and 1 the move cursor.
			cursors[0] = Cursors.Arrow;
			cursors[1] = Cursors.SizeAll;
			cursors[2] = Cursors.SizeWE;
			cursors[3] = Cursors.SizeNS;
			cursors[4] = Cursors.SizeNWSE;
			cursors[5] = Cursors.SizeNESW;
			cursors[6] = Cursors.Cross;
			cursors[7] = Cursors.IBeam;
			// create selection list
			Selection = new SelectionList(annotations);
			// New objects are attached by point until AttachBehavior changes.
			AttachBehavior = AttachMode.Point;
		} // ctor

		///<summary>
		/// Initializes a new annotation list instance.
		///</summary>
		public AnnotationList()
			:
			this(null)
		{
		} // ctor

		private IContainerX Container
		{
			get
			{
				// The parameterless constructor leaves Annotations null, so Container is null
				// until Annotations is assigned, and PaintObjects and the mouse handlers need it
				// set.
				if (Annotations != null)
				{
					return Annotations.Container;
				}

				return null;
			}
		}

		internal override Annotations Annotations
		{
			get
			{
				return base.Annotations;
			}
			set
			{
				base.Annotations = value;
				// Keeps the selection list pointing at the same Annotations as this list.
				Selection.Annotations = value;
			}
		}

		/// <summary>
		/// Gets the index of the object that is currently being processed.
		/// </summary>
		public int CurrentObjectIndex
		{
			get
			{
				return currentObjectIndex;
			}
		}

		internal void PaintObjects(IGraphicsEx graphics, Rectangle paintRect, bool skipHandles,
			bool paintBefore, int dpiX, int dpiY)
		{
			int targetDpiX;
			int targetDpiY;
			int sourceDpiX;
			int sourceDpiY;
			// With no target DPI given, source and target are both the device DPI, so the
			// rectangles are scaled between equal DPIs; otherwise they are scaled from the screen
			// DPI to the given one, as when rendering for another device.
			if (dpiX == 0 || dpiY == 0)
			{
				sourceDpiX = targetDpiX = (int) graphics.Graphics.DpiX;
				sourceDpiY = targetDpiY = (int) graphics.Graphics.DpiY;
			}
			else
			{
				Graphics screen = Container.CreateGraphics();
				sourceDpiX = (int) screen.DpiX;
				sourceDpiY = (int) screen.DpiY;
				targetDpiX = dpiX;
				targetDpiY = dpiY;
				screen.Dispose();
			}
			Point targetDpi = new Point(targetDpiX, targetDpiY);
			Point sourceDpi = new Point(sourceDpiX, sourceDpiY);
			paintedBounds = Rectangle.Empty;
			// An empty paint rectangle means a full paint: every object of this pass is painted
			// without clipping or an intersection test.
			bool paintAll = paintRect.IsEmpty;
			Rectangle plotArea = Container.PlotArea;
			Region oldClip = graphics.Clip;
			Region plotClip = new Region(plotArea);
			// The change flags stay false on the first paint, when no rectangle has been recorded
			// yet, so objects are not shifted by the initial layout.
			bool paintRectChanged = !lastPaintRect.IsEmpty && !paintRect.Equals(lastPaintRect);
			bool plotAreaChanged = !lastPaintRect.IsEmpty && !plotArea.Equals(lastPaintRect);

			Rectangle scaledPaintRect = paintRect;
			Rectangle scaledPlotArea = plotArea;
			Rectangle scaledLastPaintRect = lastPaintRect;
			Rectangle scaledLastPlotArea = lastPlotArea;
			AnnotationGeometry.ScaleRect(ref scaledPaintRect, sourceDpi, targetDpi);
			AnnotationGeometry.ScaleRect(ref scaledPlotArea, sourceDpi, targetDpi);
			AnnotationGeometry.ScaleRect(ref scaledLastPaintRect, sourceDpi, targetDpi);
			AnnotationGeometry.ScaleRect(ref scaledLastPlotArea, sourceDpi, targetDpi);

			currentObjectIndex = -1;
			foreach (AnnotationObject obj in this)
			{
				currentObjectIndex++;
				// Objects are painted in two passes, before and after other content, selected by
				// their PaintBefore flag.
				if (obj.PaintBefore != paintBefore)
				{
					continue;
				}
				bool plotAreaOnly = obj.PlotAreaOnly;
				Rectangle clipArea;
				Rectangle newArea;
				Rectangle oldArea;
				if (plotAreaOnly)
				{
					clipArea = plotArea;
					newArea = scaledPlotArea;
					// Plot-area-only objects keep coordinates relative to the paint rectangle's
					// origin, so the scaled plot area is shifted into that space before being
					// compared with the stored one.
					newArea.Offset(-scaledPaintRect.X, -scaledPaintRect.Y);
					oldArea = scaledLastPlotArea;
				}
				else
				{
					clipArea = paintRect;
					newArea = scaledPaintRect;
					oldArea = scaledLastPaintRect;
				}
				int savedLeft = 0;
				int savedTop = 0;
				bool changed = plotAreaOnly ? plotAreaChanged : paintRectChanged;
				// Anchoring and the paint-rect offset only apply to objects whose CurrentAttach is
				// None; other attach modes are positioned without this block.
				if (obj.CurrentAttach == AttachMode.None)
				{
					AnchorStyles anchor = obj.Anchor;
					if (changed)
					{
						// An unanchored object keeps its centre: if the area grows from 400 to 500
						// pixels wide, Left moves by 50.
						if (anchor == AnchorStyles.None)
						{
							obj.Top += (newArea.Height - oldArea.Height) / 2;
							obj.Left += (newArea.Width - oldArea.Width) / 2;
						}
						else
						{
							// Anchored to both left and right, the object stretches by the full
							// change; anchored only right, it moves by it, so a 100-pixel wider
							// area adds 100 to Width or to Left.
							if ((anchor & AnchorStyles.Right) != AnchorStyles.None)
							{
								if ((anchor & AnchorStyles.Left) != AnchorStyles.None)
								{
									obj.Width += newArea.Width - oldArea.Width;
								}
								else
								{
									obj.Left += newArea.Width - oldArea.Width;
								}
							}
							if ((anchor & AnchorStyles.Bottom) != AnchorStyles.None)
							{
								if ((anchor & AnchorStyles.Top) != AnchorStyles.None)
								{
									obj.Height += newArea.Height - oldArea.Height;
								}
								else
								{
									obj.Top += newArea.Height - oldArea.Height;
								}
							}
							// Only plot-area-only objects follow a moved top-left corner of the
							// area; for others newArea and oldArea are paint rectangles whose
							// origin is added separately.
							if (plotAreaOnly)
							{
								if ((anchor & AnchorStyles.Left) != AnchorStyles.None)
								{
									obj.Left += newArea.Left - oldArea.Left;
								}
								if ((anchor & AnchorStyles.Top) != AnchorStyles.None)
								{
									obj.Top += newArea.Top - oldArea.Top;
								}
							}
						}
					}
					// The object is moved into device coordinates by the paint rectangle's origin
					// only while it is painted; the saved values are restored after painting so
					// stored positions stay relative.
					savedLeft = obj.Left;
					savedTop = obj.Top;
					obj.Left += scaledPaintRect.Left;
					obj.Top += scaledPaintRect.Top;
				}
				// Bounds may be temporarily rescaled for the target DPI; ResetBounds below undoes
				// this when it happened.
				bool adjusted = obj.TryAdjustBounds(targetDpi, sourceDpi);
				if (paintAll)
				{
					obj.PaintObject(graphics);
				}
				else
				{
					Rectangle objBounds = obj.Bounds;
					// Bounds are accumulated even for objects outside the clip area.
					paintedBounds = Rectangle.Union(paintedBounds, objBounds);
					if (plotAreaOnly)
					{
						graphics.Clip = plotClip;
					}
					Rectangle intersection = Rectangle.Intersect(clipArea, objBounds);
					// Objects whose bounds touch the clip area in a degenerate rectangle only are
					// skipped.
					if (!AnnotationGeometry.IsDegenerate(intersection))
					{
						obj.PaintObject(graphics);
					}
					if (plotAreaOnly)
					{
						graphics.Clip = oldClip;
					}
				}
				if (adjusted)
				{
					obj.ResetBounds();
				}
				if (obj.CurrentAttach == AttachMode.None)
				{
					obj.Left = savedLeft;
					obj.Top = savedTop;
				}
			}
			if (oldClip != null)
			{
				oldClip.Dispose();
			}
			plotClip.Dispose();
			// The before pass ends here so handles are drawn once and the stored rectangles are
			// updated only by the after pass, leaving both passes of one paint to compare against
			// the same previous rectangles.
			if (paintBefore)
			{
				return;
			}
			if (IsSelecting && !skipHandles)
			{
				foreach (AnnotationObject selected in Selection)
				{
					if (paintAll)
					{
						// Handles are drawn for selected objects only, over everything painted
						// above.
						selected.PaintHandles(graphics);
					}
					else
					{
						Rectangle intersection = Rectangle.Intersect(paintRect, selected.Bounds);
						if (!AnnotationGeometry.IsDegenerate(intersection))
						{
							selected.PaintHandles(graphics);
						}
					}
				}
			}
			// Stored relative to the paint origin, matching how newArea is computed for
			// plot-area-only objects in the next call.
			plotArea.Offset(-paintRect.X, -paintRect.Y);
			lastPlotArea = plotArea;
			lastPaintRect = paintRect;
		}

		internal AnnotationObject CreateObject(Type type, int x, int y, int width, int height)
		{
			ConstructorInfo constructor = null;
			AnnotationObject item = null;
			if (type != null)
			{
				// Needs a public parameterless constructor; when the type is null or has none,
				// nothing is created and null is returned.
				constructor = type.GetConstructor(new Type[0]);
				if (constructor != null)
				{
					item = (AnnotationObject) constructor.Invoke(BindingFlags.Default, null, new object[0], CultureInfo.CurrentCulture);
					if (item == null)
					{
						return null;
					}
					// The object is added before it is positioned, then moved to (x, y) and
					// resized by width and height from its end handle, and it takes the current
					// default fill and border colors.
					Add(item);
					item.SetAttach(AttachBehavior, null);
					Modified = true;
					item.MoveBy(x, y, true);
					item.ResizeBy(width, height, true, HitFlag.HitHandle | HitFlag.End);
					item.Color = FillColor;
					item.Border.Color = BorderColor;
					return item;
				}
				return null;
			}
			return null;
		}
		///<summary>
		/// Indicates whether the list contain multiple object.
		///</summary>
		///<returns></returns>
		internal bool HasMultipleItems()
		{
			// Counts the selection, not the list: true only when two or more objects are selected.
			if (!HasItems())
			{
				return false;
			}
			return Selection.Count > 1;
		}
		///<summary>
		/// Indicates whether the single selected object can be edited.
		///</summary>
		///<returns></returns>
		internal bool CanEditSingleItem()
		{
			// True only when exactly one object is selected and that object allows in-place
			// editing.
			if (HasMultipleItems() || !HasItems())
			{
				return false;
			}
			return Selection[0].CanEditInPlace();
		}
		///<summary>
		/// Invalidates all currently selected objects.
		///</summary>
		///<param name="repaint"></param>
		internal void InvalidateSelection(bool repaint)
		{
			Selection.InvalidateAll();
		}
		///<summary>
		/// Gets the bounds accumulative rectangle of all selected items
		///</summary>
		///<returns></returns>
		internal Rectangle GetSelectionBounds()
		{
			return Selection.GetBounds();
		}
		///<summary>
		/// Indicates whether currently there are any selected items.
		///</summary>
		///<returns></returns>
		internal bool HasItems()
		{
			return Selection.Count != 0;
		}
		///<summary>
		/// Deselects all objects.
		///</summary>
		internal void ClearActiveObject()
		{
			SelectObject(null, false, false);
		}
		/// <summary>
		/// Returns false only when select is true and the object is already selected, leaving the
		/// selection unchanged. In multi mode a selected object is toggled off; otherwise the
		/// previous selection is cleared before the object is added. A null object with multi false
		/// clears the whole selection and returns true.
		/// </summary>
		internal bool SelectObject(AnnotationObject obj, bool multi, bool select)
		{
			bool selected = false;
			AnnotationObject target = null;
			if (obj != null)
			{
				target = obj;
				selected = target.IsSelected();
			}
			if (selected && select)
			{
				return false;
			}
			// Picking any object other than the active one deactivates the active one.
			if (obj != ActiveObject)
			{
				SetActiveObject(null);
			}
			if (selected && multi)
			{
				if (Selection.Contains(obj))
				{
					Selection.Remove(obj);
				}
				target.SetSelected(false);
				return true;
			}
			if (!multi)
			{
				foreach (AnnotationObject item in Selection)
				{
					item.SetSelected(false);
				}
				Selection.Clear();
			}
			if (target != null)
			{
				Selection.Add(target);
				target.SetSelected(true);
			}
			return true;
		}
		internal void SetActiveObject(AnnotationObject obj)
		{
			if (ActiveObject != null)
			{
				ActiveObject.SetActive(false);
			}
			ActiveObject = obj;
			if (ActiveObject != null)
			{
				ActiveObject.SetActive(true);
			}
		}
		internal void OffsetSelection(int dx, int dy, bool commit)
		{
			// Moves every selected object; with commit false the change is tentative, as during a
			// drag.
			Modified = true;
			Selection.MoveAll(dx, dy, commit, true);
		}
		internal bool DeleteSelected()
		{
			if (!HasItems())
			{
				return false;
			}
			Modified = true;
			// The hit object is forgotten when it is about to be removed, so a later drag cannot
			// start on a deleted object.
			if (HitObject != null && HitObject.IsSelected())
			{
				HitState = HitFlag.NoHit;
				HitObject = null;
			}
			// Invalidated before removal so the areas of the removed objects are repainted.
			InvalidateSelection(true);
			foreach (AnnotationObject obj in Selection)
			{
				Remove(obj);
			}
			Selection.Clear();
			return true;
		}
		internal void ResizeSelection(int dx, int dy, bool commit, HitFlag hit)
		{
			Modified = true;
			Selection.ResizeAll(dx, dy, commit, hit);
		}
		internal void GroupSelected()
		{
			if (!HasMultipleItems())
			{
				return;
			}
			Modified = true;
			AnnotationGroup group = new AnnotationGroup();
			// The list is walked in list order rather than selection order, so members keep their
			// relative stacking inside the group.
			foreach (AnnotationObject obj in this)
			{
				if (obj.IsSelected())
				{
					group.List.Add(obj);
				}
			}
			group.RecalcBounds();
			// Removes the originals from the list and clears the selection; the group is then
			// added at the end of the list and becomes the only selection.
			DeleteSelected();
			Add(group);
			SelectObject(group, false, false);
		}
		internal void UngroupSelected()
		{
			if (!CanEditSingleItem())
			{
				return;
			}
			Modified = true;
			InvalidateSelection(true);
			// The cast throws unless the single selected object is an AnnotationGroup.
			AnnotationGroup group = (AnnotationGroup) Selection[0];
			// Clears the selection so it can be refilled with the group's members.
			ClearActiveObject();
			foreach (AnnotationObject obj in group.List)
			{
				Selection.Add(obj);
			}
			List.Remove(group);
			InvalidateSelection(true);
			// Members are marked selected and added back to the list where the group was removed.
			CommitSelection(true);
			InvalidateSelection(true);
		}
		internal void MoveSelectedToEnd()
		{
			// Rebuilds the list with unselected objects first and selected ones last, in selection
			// order; painting follows list order and hit-testing scans from the end, so these
			// objects end up on top and are hit first.
			ArrayList others = new ArrayList(Count);
			foreach (AnnotationObject obj in List)
			{
				if (!Selection.Contains(obj))
				{
					others.Add(obj);
				}
			}
			List.Clear();
			foreach (object obj in others)
			{
				List.Add(obj);
			}
			foreach (object obj in Selection)
			{
				List.Add(obj);
			}
			InvalidateSelection(false);
		}
		internal void MoveSelectedToFront()
		{
			// Same rebuild in reverse: selected objects first, so they are painted first and lie
			// beneath the others.
			ArrayList others = new ArrayList(Count);
			foreach (AnnotationObject obj in List)
			{
				if (!Selection.Contains(obj))
				{
					others.Add(obj);
				}
			}
			List.Clear();
			foreach (object obj in Selection)
			{
				List.Add(obj);
			}
			foreach (object obj in others)
			{
				List.Add(obj);
			}
			InvalidateSelection(false);
		}
		internal void SetPaletteColor(int index, bool fill)
		{
			Modified = true;
			// Also changes the default color for objects created afterwards, not just the selected
			// ones.
			Color color = Container.GetPaletteColors()[index];
			if (fill)
			{
				FillColor = color;
				Selection.SetAttribute(StdAttr.Color, 0, color);
			}
			else
			{
				BorderColor = color;
				Selection.SetAttribute(StdAttr.BorderColor, 0, color);
			}
			InvalidateSelection(true);
		}
		/// <summary>
		/// Adds every selected object to the list, optionally marking it selected; UngroupSelected
		/// uses it after removing the group.
		/// </summary>
		internal void CommitSelection(bool select)
		{
			Modified = true;
			foreach (AnnotationObject obj in Selection)
			{
				if (select)
				{
					obj.SetSelected(true);
				}
				Add(obj);
			}
		}
		///<summary>
		/// Finds the annotation object that contains the passed coordinates and returns it.
		///</summary>
		///<param name="point"></param>
		///<param name="hit"></param>
		///<returns></returns>
		internal AnnotationObject HitTestWithHandles(Point point, ref HitFlag hit)
		{
			AnnotationObject annotation = null;
			// Handles of selected objects win over object bodies; both scans run from the end of
			// the list, the topmost object first. When nothing is hit, hit keeps the last test's
			// result and null is returned.
			for (int i = Selection.Count - 1; i >= 0; i--)
			{
				annotation = Selection[i];
				hit = annotation.HitTestHandles(point);
				if (hit > 0)
				{
					return annotation;
				}
			}
			for (int i = Count - 1; i >= 0; i--)
			{
				annotation = this[i];
				hit = annotation.HitTest(point);
				if (hit > 0)
				{
					return annotation;
				}
			}
			return null;
		}
		///<summary>
		/// Copies the selection to the clipboard.
		///</summary>
		internal void CopySelection()
		{
			// The selection is serialized into a memory stream; failures to put it on the
			// clipboard are ignored.
			Stream stream = new MemoryStream();
			IPersistBase writer = Container.CreateBinaryWriter(stream);
			writer.Serialize("Selection", Selection, null, ObjFlags.Collection);
			try
			{
				Clipboard.SetDataObject(new AnnotationClipboardData(stream), false);
			}
			catch
			{
			}
		}
		internal void PasteSelection()
		{
			object data = null;
			try
			{
				// Any clipboard failure, or data of another type, ends the paste without change.
				data = Clipboard.GetDataObject().GetData(typeof(AnnotationClipboardData));
			}
			catch
			{
				return;
			}
			AnnotationClipboardData clipboardData = data as AnnotationClipboardData;
			if (clipboardData == null)
			{
				return;
			}
			IPersistBase reader = Container.CreateBinaryReader(clipboardData.CreateStream());
			ClearActiveObject();
			// The deserialized list replaces the selection and is pointed at this list's
			// Annotations before its objects are added.
			Selection = (SelectionList) reader.Serialize("Selection", Selection, null, ObjFlags.Collection);
			Selection.Annotations = Annotations;
			foreach (AnnotationObject obj in Selection)
			{
				Add(obj);
				// Each pasted object is offset by 10 pixels right and down so it does not cover
				// its source exactly.
				obj.MoveBy(10, 10, true);
				obj.SetSelected(true);
			}
		}
		/// <summary>
		/// Uses HitObject and HitState set by the last HandleMouseMove; returns false when nothing
		/// was hit.
		/// </summary>
		internal bool TryBeginDrag(Point point, bool multi)
		{
			if (HitObject == null)
			{
				return false;
			}
			if ((HitState & HitFlag.Select) == HitFlag.Select)
			{
				if (!SelectObject(HitObject, multi, true))
				{
					// The object was already selected, so the Select bit is cleared from
					// HitState to record that selecting did not change anything.
					HitState &= ~HitFlag.Select;
				}
			}
			// Activating an object, such as for in-place editing, starts no drag.
			if ((HitState & HitFlag.Activate) == HitFlag.Activate)
			{
				SetActiveObject(HitObject);
				return true;
			}
			if (multi)
			{
				HitState |= HitFlag.Multi;
			}
			isDragging = true;
			dragFrameDrawn = false;
			DragStart = LastPoint = point;
			// The drag begins at the press point, and every later size is measured from DragStart.
			dragStartBounds = GetSelectionBounds();
			return true;
		}
		internal bool HandleMouseMove(Point point, bool constrain)
		{
			Size size = Size.Empty;
			Control window = (Control) Container.Window;
			if (isDragging)
			{
				// The cursor follows HitState for the whole drag.
				window.Cursor = cursors[(int) HitState & 15];
				// When all bits of this mask are set in HitState, the move stops here without
				// changing the selection.
				if ((HitState & (HitFlag) 80) == (HitFlag) 80)
				{
					return true;
				}
				if (point.X == LastPoint.X && point.Y == LastPoint.Y)
				{
					return true;
				}
				GraphicsEx graphicsEx = new GraphicsEx(Container.CreateGraphics());
				// The frame drawn on the previous move is drawn again before the selection
				// changes, then drawn once more at the new position.
				if (dragFrameDrawn)
				{
					Selection.DrawDragFrames(graphicsEx);
				}
				// The offset is measured from DragStart and applied uncommitted, so each move sets
				// the total change: a press at (100, 100) and a move to (130, 110) give (30, 10).
				ComputeDragSize(ref size, point, HitState, constrain);
				if ((HitState & HitFlag.Move) != HitFlag.Move)
				{
					ResizeSelection(size.Width, size.Height, false, HitState);
				}
				else
				{
					OffsetSelection(size.Width, size.Height, false);
				}
				Selection.DrawDragFrames(graphicsEx);
				graphicsEx.Dispose();
				dragFrameDrawn = true;
				LastPoint = point;
				return true;
			}
			if (AnnotationType != null)
			{
				window.Cursor = Cursors.Cross;
				return true;
			}
			// Hovering records the hit object and state that TryBeginDrag will use.
			AnnotationObject hit = HitObject = HitTestWithHandles(point, ref HitState);
			if (hit != null)
			{
				window.Cursor = cursors[(int) HitState & 15];
				return true;
			}
			window.Cursor = Cursors.Arrow;
			return false;
		}
		internal bool HandleMouseUp(Point point, bool constrain)
		{
			return FinishDrag(point, constrain, false);
		}
		internal bool FinishDrag(Point point, bool constrain, bool cancel)
		{
			if (!isDragging)
			{
				return false;
			}
			// With the Capture bit set the drag stays active and false is returned.
			if ((HitState & HitFlag.Capture) == HitFlag.Capture)
			{
				return false;
			}
			isDragging = false;
			// A press and release with no movement acts as a click: selection is updated with the
			// recorded multi and select bits.
			if (!dragFrameDrawn)
			{
				SelectObject(HitObject, (HitState & HitFlag.Multi) == HitFlag.Multi, (HitState & HitFlag.Select) == HitFlag.Select);
				return true;
			}
			if (cancel)
			{
				// Cancel draws the frame once more, then either commits a zero offset, returning
				// objects to their start, or deletes the selection when an object was being
				// created.
				GraphicsEx graphicsEx = new GraphicsEx(Container.CreateGraphics());
				Selection.DrawDragFrames(graphicsEx);
				graphicsEx.Dispose();
				if (AnnotationType == null)
				{
					OffsetSelection(0, 0, true);
				}
				else
				{
					DeleteSelected();
				}
				return true;
			}
			Size size = new Size(0, 0);
			ComputeDragSize(ref size, point, HitState, constrain);
			if ((HitState & HitFlag.Move) != HitFlag.Move)
			{
				ResizeSelection(size.Width, size.Height, true, HitState);
			}
			else
			{
				OffsetSelection(size.Width, size.Height, true);
			}
			// Both the new selection area and the area at drag start are invalidated so the old
			// position is repainted.
			InvalidateSelection(false);
			Container.Invalidate(dragStartBounds);
			return true;
		}
		/// <summary>
		/// Reads the Move bit from HitState rather than the hit argument. With constrain set, the
		/// smaller component follows the larger: (30, 10) becomes (30, 30) for a resize and (30, 0)
		/// for a move. When both have the same magnitude, the height decides.
		/// </summary>
		internal void ComputeDragSize(ref Size size, Point point, HitFlag hit, bool constrain)
		{
			size.Width = point.X - DragStart.X;
			size.Height = point.Y - DragStart.Y;
			if (!constrain)
			{
				return;
			}
			int width = Math.Abs(size.Width);
			int height = Math.Abs(size.Height);
			if (width > height)
			{
				if ((HitState & HitFlag.Move) == 0)
				{
					size.Height = size.Width;
				}
				else
				{
					size.Height = 0;
				}
			}
			else
			{
				if ((HitState & HitFlag.Move) == 0)
				{
					size.Width = size.Height;
				}
				else
				{
					size.Width = 0;
				}
			}
		}
		#region IPersistable Members

		void IPersistable.Serialize(bool saving, IPersistBase pers)
		{
			// The last paint and plot rectangles are saved and restored so anchoring after loading
			// compares against the layout the objects were placed in.
			AnnotationGeometry.SerializeBounds(saving, pers, "Paint", ref lastPaintRect);
			AnnotationGeometry.SerializeBounds(saving, pers, "Draw", ref lastPlotArea);
		}

		#endregion

		protected override void OnClear()
		{
			base.OnClear();
		}
	}
	
}
