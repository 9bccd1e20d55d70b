using System;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using DravoTec.WinForms.Internal;
using ToolBar = DravoTec.WinForms.Internal.ToolBar;

namespace DravoTec.WinForms.Annotation
{
	/// <summary>
	/// The annotation extension of a chart. Add it to the chart's extensions; it holds the annotation objects
	/// (<see cref="List"/>), paints them before and after the chart's plot area and, while <see cref="EnableUI"/>
	/// is on, lets the user select, move, resize, create and edit them with the mouse and the toolbar.
	/// </summary>
	public class Annotations : IExtensionX, IPaintX, IPersistable
	{
		private AnnotationList list;
		internal AnnotationToolBar Bar;
		private IContainerX container;
		private Control window;
		private bool enableUI;

		public event EventHandler<AnnotationEventArgs> Click;
		public event EventHandler<AnnotationCommandEventArgs> UserCommand;
		public event EventHandler<AnnotationCommandEventArgs> InternalCommand;
		public event EventHandler SelectionChanged;
		public event EventHandler SelectionDeleted;

		public Annotations()
		{
			list = new AnnotationList(this);
			Bar = new AnnotationToolBar(this);
		}

		/// <summary>
		/// The annotation objects, painted in list order.
		/// </summary>
		public AnnotationList List
		{
			get { return list; }
		}

		/// <summary>
		/// The annotation toolbar; showing it turns the user interface on.
		/// </summary>
		public ToolBar ToolBar
		{
			get { return Bar.GetToolBar(); }
		}

		/// <summary>
		/// Whether the user can select and edit the objects with the mouse (selection handles are shown).
		/// </summary>
		public bool EnableUI
		{
			get { return enableUI; }
			set
			{
				enableUI = value;
				list.IsSelecting = value;
				if (window != null)
					window.Invalidate();
			}
		}

		internal IContainerX Container
		{
			get { return container; }
		}

		internal bool HasEvent
		{
			get { return Click != null; }
		}

		internal string GetObjectIndexText()
		{
			return list.CurrentObjectIndex.ToString(CultureInfo.InvariantCulture);
		}

		internal void OnClick(AnnotationEventArgs e)
		{
			if (Click != null)
				Click(this, e);
		}

		internal void OnUserCommand(AnnotationCommandEventArgs e)
		{
			if (UserCommand != null)
				UserCommand(this, e);
		}

		internal void OnInternalCommand(AnnotationCommandEventArgs e)
		{
			if (InternalCommand != null)
				InternalCommand(this, e);
		}

		internal void OnSelectionChanged(EventArgs e)
		{
			if (SelectionChanged != null)
				SelectionChanged(this, e);
		}

		internal void OnSelectionDeleted(EventArgs e)
		{
			if (SelectionDeleted != null)
				SelectionDeleted(this, e);
		}

		/// <summary>
		/// A resource that ships with this assembly, e.g. "Commands" (command texts and "Toolbar", "PictureFilter").
		/// </summary>
		internal ResourceSet GetResourceSet(string name, CultureInfo culture)
		{
			ResourceManager rm = new ResourceManager(typeof(Annotations).Namespace + "." + name, typeof(Annotations).Assembly);
			return rm.GetResourceSet(culture ?? CultureInfo.CurrentUICulture, true, true);
		}

		internal string GetString(string key)
		{
			return GetResourceSet("Commands", null).GetString(key);
		}

		#region IExtensionX
		bool IExtensionX.Attach(IContainerX newContainer)
		{
			if (container != null)
			{
				Bar.DetachFromContainer();
				window.MouseMove -= OnMouseMove;
				window.MouseDown -= OnMouseDown;
				window.MouseUp -= OnMouseUp;
				window.KeyDown -= OnKeyDown;
				window = null;
			}
			container = newContainer;
			// Objects added before the chart was attached learn their host now.
			foreach (AnnotationObject obj in list)
				obj.SetOwner(this);
			if (container != null)
			{
				window = (Control)container.Window;
				window.MouseMove += OnMouseMove;
				window.MouseDown += OnMouseDown;
				window.MouseUp += OnMouseUp;
				window.KeyDown += OnKeyDown;
				Bar.AttachToContainer(container);
			}
			return true;
		}

		ExtensionInfo IExtensionX.ExtensionInfo
		{
			get
			{
				ExtensionInfo info = new ExtensionInfo();
				info.Name = "Annotations";
				info.Version = 1;
				return info;
			}
		}

		/// <summary>"A", n names the annotation object at index n.</summary>
		IUIObject IExtensionX.GetUIObjectFromString(string[] tokens)
		{
			int index;
			if (tokens.Length > 1 && int.TryParse(tokens[1], out index) && index >= 0 && index < list.Count)
				return list[index];
			return null;
		}

		bool IExtensionX.InitializeCommands(CommandCollection commands)
		{
			Bar.AddToolBarCommand(commands);
			return true;
		}
		#endregion

		#region IPersistable
		/// <summary>
		/// The objects, then the toolbar's state.
		/// </summary>
		void IPersistable.Serialize(bool saving, IPersistBase pers)
		{
			list = (AnnotationList)pers.Serialize("Objects", list, null, ObjFlags.Collection);
			Bar.Serialize(saving, pers);
			if (!saving && window != null)
				window.Invalidate();
		}
		#endregion

		#region IPaintX
		void IPaintX.PaintBefore(IGraphicsEx gx, Rectangle rc, bool skipHandles, int logX, int logY)
		{
			list.PaintObjects(gx, rc, skipHandles, true, logX, logY);
		}

		void IPaintX.PaintAfter(IGraphicsEx gx, Rectangle rc, bool skipHandles, int logX, int logY)
		{
			list.PaintObjects(gx, rc, skipHandles, false, logX, logY);
		}
		#endregion

		#region Mouse and keys
		private static bool IsKeyDown(Keys key)
		{
			return (Control.ModifierKeys & key) == key;
		}

		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			if (enableUI)
				list.HandleMouseMove(e.Location, IsKeyDown(Keys.Shift));
		}

		/// <summary>
		/// With a tool chosen a press creates that object and drags its corner (a polygon takes a vertex per
		/// click until a double click); otherwise it hits, selects and starts to drag what is under the mouse.
		/// </summary>
		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			if (enableUI && e.Button == MouseButtons.Right)
				ShowContextMenu(e.Location);
			if (!enableUI || e.Button != MouseButtons.Left)
				return;
			Point p = e.Location;
			AnnotationPolygon polygon = list.HitObject as AnnotationPolygon;
			if (polygon != null && (list.HitState & HitFlag.Capture) == HitFlag.Capture)
			{
				if (e.Clicks > 1)
				{
					EndPolygon(polygon, p);
					Bar.UpdateCommandStates();
				}
				else
				{
					list.HitState = polygon.GetHitFlagAt(p.X, p.Y) | HitFlag.End;
					list.TryBeginDrag(p, false);
				}
				window.Invalidate();
				return;
			}
			if (list.AnnotationType != null)
			{
				AnnotationObject obj = list.CreateObject(list.AnnotationType, p.X, p.Y, 0, 0);
				if (obj == null)
					return;
				list.SelectObject(obj, false, false);
				list.HitObject = obj;
				list.HitState = obj is AnnotationPolygon ? obj.GetHitFlagAt(p.X, p.Y) | HitFlag.End : HitFlag.HitHandle | HitFlag.End | HitFlag.CursorSizeNWSE;
			}
			else
			{
				list.HitObject = list.HitTestWithHandles(p, ref list.HitState);
				if (list.HitObject == null)
				{
					list.SelectObject(null, false, false);
					Bar.UpdateCommandStates();
					window.Invalidate();
					return;
				}
			}
			list.TryBeginDrag(p, IsKeyDown(Keys.Control));
			window.Invalidate();
		}

		/// <summary>
		/// A right click on an object selects it (keeping a selection it belongs to) and opens the object menu.
		/// </summary>
		private void ShowContextMenu(Point p)
		{
			HitFlag hit = HitFlag.NoHit;
			AnnotationObject obj = list.HitTestWithHandles(p, ref hit);
			if (obj == null)
				return;
			if (!obj.IsSelected())
				list.SelectObject(obj, false, false);
			window.Invalidate();
			Bar.ShowContextMenu(p, ContextTarget.None);
		}

		/// <summary>
		/// FinishDrag commits the last vertex only after the mouse moved; a double click in place is committed here.
		/// </summary>
		private void EndPolygon(AnnotationPolygon polygon, Point p)
		{
			int count = polygon.NumVertex;
			list.HitState &= ~HitFlag.Capture;
			list.FinishDrag(p, false, false);
			if (polygon.NumVertex == count)
				polygon.ResizeBy(p.X - list.DragStart.X, p.Y - list.DragStart.Y, true, list.HitState);
		}

		private void OnMouseUp(object sender, MouseEventArgs e)
		{
			if (!enableUI || e.Button != MouseButtons.Left || (list.HitState & HitFlag.Capture) == HitFlag.Capture)
				return;
			if (list.HandleMouseUp(e.Location, IsKeyDown(Keys.Shift)))
			{
				Bar.UpdateCommandStates();
				window.Invalidate();
			}
		}

		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			if (!enableUI || e.KeyCode != Keys.Escape)
				return;
			list.HitState &= ~HitFlag.Capture;
			if (list.FinishDrag(list.LastPoint, false, true))
				window.Invalidate();
		}
		#endregion
	}
}
