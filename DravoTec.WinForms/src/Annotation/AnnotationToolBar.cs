/*
 * Builds the annotation editing toolbar and its command collection, and turns command events into
 * operations on the owner's annotation list. The constructor creates the commands and toolbar
 * together; Serialize can later replace the toolbar with a loaded one and adopt its commands.
 * AttachToContainer places the bar in a host container, and AddToolBarCommand adds a checkbox that
 * toggles the bar; DetachFromContainer undoes both. Clicks pass through PreprocessCommand, which
 * can consume them, before OnCommand acts on the selection. UpdateCommandStates then recomputes
 * the enabled, checked and selected state of every command from the current selection and
 * clipboard. OnDrawItem and OnMeasureItem owner-draw the color, width and style drop-downs.
 */
#define CFX_ANNOTATION

namespace DravoTec.WinForms.Annotation {
	using DravoTec.WinForms;
	using DravoTec.WinForms.Internal;
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.IO;
	using System.Windows.Forms;
	using ToolBar = DravoTec.WinForms.Internal.ToolBar;


	internal class AnnotationToolBar {
		private ToolBar toolBar;
		private CommandCollection commands;
		private Annotations annotations;
		private IContainerX container;
		/// <summary>
		/// Holds the id reserved by AddToolBarCommand; 0 means no toggle command is registered in a
		/// container.
		/// </summary>
		private int toggleCommandId;
		/// <summary>
		/// Index i pairs with command FirstCommand + i and with an nID2 of i on FirstCommand
		/// clicks. Index 0 is null, so a null AnnotationType maps to FirstCommand itself.
		/// </summary>
		private Type[] objectTypes;

		public AnnotationToolBar(Annotations owner) {
			objectTypes = new Type[] {null, typeof(AnnotationRectangle), typeof(AnnotationCircle), typeof(AnnotationArrow), typeof(AnnotationArc), typeof(AnnotationPicture), typeof(AnnotationText), typeof(AnnotationBalloon), typeof(AnnotationPolygon)};
			annotations = owner;
			// Runs before any container is attached, so InitCommands sees a null container here.
			this.CreateToolBar();
		}

		internal ToolBar GetToolBar() {
			return toolBar;
		}

		internal CommandCollection GetCommands() {
			return commands;
		}

		internal void Serialize(bool saving, IPersistBase persist) {
			// One call both writes and reads the toolbar, depending on persist; the returned
			// object replaces the field.
			toolBar = (ToolBar)(persist.Serialize("ToolBar", toolBar, null, ObjFlags.None));
			if (saving) {
				return;
			}
			if (toolBar == null) {
				return;
			}
			// A loaded toolbar without items adopts the loaded command collection and rebuilds its
			// item list from InitToolBar's ids.
			if (!((IToolBar)toolBar).HasItems) {
				CommandCollection previous = commands;
				commands = toolBar.Commands;
				if (commands != null) {
					// Commands are re-initialized unless the File flag is set and the same collection
					// was kept. This avoids registering the event handlers twice.
					if ((persist.Flags & PersistenceFlags.File) == 0 || previous != commands) {
						this.InitCommands();
					}
				}
				this.InitToolBar();
			}
			// Hooked again on every call, because after loading the field can hold a different
			// toolbar object than the one hooked in CreateToolBar.
			toolBar.VisibleChanged += new EventHandler(OnToolBarVisibleChanged);
		}

		internal void ReleaseResources() {
			DetachFromContainer();
			if (commands != null) {
				commands.Dispose();
			}
		}

		/// <summary>
		/// Commands are created and initialized first so the toolbar receives a ready collection
		/// before InitToolBar fills its items. The bar starts hidden.
		/// </summary>
		private void CreateToolBar() {
			commands = new CommandCollection();
			this.InitCommands();
			toolBar = new ToolBar();
			((IToolBar)toolBar).Commands = commands;
			this.InitToolBar();
			toolBar.Visible = false;
			toolBar.VisibleChanged += new EventHandler(OnToolBarVisibleChanged);
		}

		private void OnToolBarVisibleChanged(object sender, EventArgs e) {
			// Only showing the bar sets EnableUI; hiding it leaves EnableUI unchanged.
			if (toolBar.Visible) {
				annotations.EnableUI = true;
			}
		}

		private void InitCommands() {
			((ICommandCollection)commands).CommandEvent += new CommandEventHandler(OnCommand);
			System.Resources.ResourceSet resSet = annotations.GetResourceSet("Commands", null);
			ICommandCollection commandCollection = commands;
			// container is null when called from the constructor, so the "as ILinkHost" cast
			// passes null there.
			commandCollection.Init(resSet, 16, (int)AnnCommandID.FirstCommand, 26112, 26111, container as ILinkHost);
			commandCollection.DrawItem += new DrawItemCmdEventHandler(OnDrawItem);
			commandCollection.MeasureItem += new MeasureItemCmdEventHandler(OnMeasureItem);
			commandCollection.Interactive = false;
		}

		private void InitToolBar() {
			// The list is handed to the toolbar's Init unchanged; each positive entry is a command
			// id from the collection set up in InitCommands.
			int[] ids = new int[] {25856, 25857, 25858, 25859, 25860, 25861, 25862, 25863, 25864, -1, 25865, 25866, -1, 25868, 25869, -1, 25870, 25871, -1, 25872, 25873, -1, 25874, 25875, 25876, 25877};
			((IToolBar)toolBar).Init(ids);
		}

		/// <summary>
		/// Adds a checkbox command to a host collection that shows and hides this toolbar.
		/// DetachFromContainer later removes it from container.Commands and unhooks the handler
		/// there, so the pairing holds when target is that same collection.
		/// </summary>
		internal void AddToolBarCommand(CommandCollection target) {
			ICommandCollection commandCollection = target;
			toggleCommandId = commandCollection.ReserveCommands(1);
			Command command = new Command(toggleCommandId);
			target.Add(command);
			command.Text = annotations.GetString("Toolbar");
			command.Style = CommandStyles.CheckBox;
			command.ImageIndex = -1;
			// The checkbox starts in step with the bar, which is hidden after construction.
			command.Checked = toolBar.Visible;
			// The new command is listed under the existing command 29478 of the target collection;
			// DetachFromContainer removes it from that same parent.
			Command parent = target[29478];
			parent.SubCommands.Add(toggleCommandId);
			commandCollection.CommandEvent += new CommandEventHandler(OnCommandToggled);
		}

		internal void AttachToContainer(IContainerX newContainer) {
			// When DelayedInit returns true, the toolbar is sent a visibility BarEvent before
			// being added to the container.
			if (((ICommandCollection)commands).DelayedInit(true)) {
				((IDockableBar)toolBar).BarEvent(BarEvent.Visibility, null);
			}
			container = newContainer;
			container.AddBar(toolBar, false);
			// Syncs the checkbox only if AddToolBarCommand has already run and reserved an id.
			if (toggleCommandId != 0) {
				newContainer.Commands[toggleCommandId].Checked = toolBar.Visible;
			}
			UpdateCommandStates();
		}

		/// <summary>
		/// Returns at once when not attached, so calling it twice or from ReleaseResources without
		/// an attach is harmless.
		/// </summary>
		internal void DetachFromContainer() {
			if (container == null) {
				return;
			}
			CommandCollection containerCommands = container.Commands;
			ICommandCollection commandCollection = containerCommands;
			// The IgnoreDirty value is saved and set while the subcommand and bar are removed,
			// then the previous value is restored.
			bool ignoreDirty = commandCollection.IgnoreDirty;
			commandCollection.IgnoreDirty = true;
			Command parent = containerCommands[29478];
			int i = parent.SubCommands.IndexOf(toggleCommandId);
			if (i >= 0) {
				parent.SubCommands.RemoveAt(i);
			}
			container.RemoveBar(toolBar);
			commandCollection.IgnoreDirty = ignoreDirty;
			container = null;
			commandCollection.CommandEvent -= new CommandEventHandler(OnCommandToggled);
			// Resetting to 0 stops AttachToContainer from touching a command id that is no longer
			// registered.
			toggleCommandId = 0;
		}

		/// <summary>
		/// Reacts only to clicks on the toggle command; the bar's VisibleChanged then runs
		/// OnToolBarVisibleChanged.
		/// </summary>
		internal void OnCommandToggled(object sender, CommandsEventArgs e) {
			if (e.nNotify != CommandEventNotify.Clicked) {
				return;
			}
			if (e.nID != toggleCommandId) {
				return;
			}
			toolBar.Visible = !(toolBar.Visible);
		}

		/// <summary>
		/// Returns true when OnCommand should go on handling the event. Non-click notifications
		/// such as DropDownLayout always pass through.
		/// </summary>
		private bool PreprocessCommand(CommandsEventArgs e) {
			if (e.nNotify != CommandEventNotify.Clicked) {
				return true;
			}
			int id = e.nID;
			// A sub-item offset is added to the id, for example nID 100 with nID2 3 gives 103.
			if (e.nID2 > 0) {
				id += e.nID2;
			}
			AnnotationCommandEventArgs annCmdArgs = new AnnotationCommandEventArgs(id);
			// Ids below FirstCommand go to the owner's user command handler and are never handled
			// here.
			if (e.nID < (int)AnnCommandID.FirstCommand) {
				annotations.OnUserCommand(annCmdArgs);
				return false;
			}
			annotations.OnInternalCommand(annCmdArgs);
			// When the internal handler leaves b set to true, OnCommand stops.
			if (annCmdArgs.b) {
				return false;
			}
			return true;
		}


		private void OnCommand(object sender, CommandsEventArgs e) {
			// A null sender skips PreprocessCommand, so the switch runs directly.
			if (sender != null) {
				if (!PreprocessCommand(e)) {
					return;
				}
			}
			AnnCommandID commandId = (AnnCommandID)e.nID;
			switch (commandId) {
			case AnnCommandID.FirstCommand:
				// nID2 picks the type from objectTypes; for example nID2 2 selects
				// AnnotationCircle, and 0 selects null.
				annotations.List.AnnotationType = objectTypes[e.nID2];
				return;
			case AnnCommandID.NewRectangle:
			case AnnCommandID.NewCircle:
			case AnnCommandID.NewArrow:
			case AnnCommandID.NewArc:
			case AnnCommandID.NewPicture:
			case AnnCommandID.NewText:
			case AnnCommandID.NewBalloon:
			case AnnCommandID.NewPolygon:
				return;
			case AnnCommandID.FillColor:
			case AnnCommandID.BorderColor:
				if (e.nNotify == CommandEventNotify.Clicked) {
					// nID2 is the palette index; the second argument is true only for FillColor.
					annotations.List.SetPaletteColor(e.nID2, e.nID == (int)AnnCommandID.FillColor);
				}
				return;
			case AnnCommandID.Cut:
				annotations.List.CopySelection();
				annotations.List.DeleteSelected();
				annotations.OnSelectionDeleted(EventArgs.Empty);
				this.UpdateCommandStates();
				return;
			case AnnCommandID.Copy:
				annotations.List.CopySelection();
				this.UpdateCommandStates();
				return;
			case AnnCommandID.Paste:
				annotations.List.PasteSelection();
				annotations.OnSelectionChanged(EventArgs.Empty);
				this.UpdateCommandStates();
				return;
			case AnnCommandID.BringToFront:
				annotations.List.MoveSelectedToEnd();
				return;
			case AnnCommandID.SendToBack:
				annotations.List.MoveSelectedToFront();
				return;
			case AnnCommandID.Group:
				annotations.List.GroupSelected();
				annotations.OnSelectionChanged(EventArgs.Empty);
				this.UpdateCommandStates();
				return;
			case AnnCommandID.Ungroup:
				annotations.List.UngroupSelected();
				annotations.OnSelectionChanged(EventArgs.Empty);
				this.UpdateCommandStates();
				return;
			case AnnCommandID.FlipVertical:
				// InvalidateSelection(true) and InvalidateSelection(false) bracket each flip or rotate applied to the selection.
				annotations.List.InvalidateSelection(true);
				annotations.List.Selection.FlipAll(false, -1);
				annotations.List.InvalidateSelection(false);
				return;
			case AnnCommandID.FlipHorizontal:
				annotations.List.InvalidateSelection(true);
				annotations.List.Selection.FlipAll(true, -1);
				annotations.List.InvalidateSelection(false);
				return;
			case AnnCommandID.RotateRight:
				annotations.List.InvalidateSelection(true);
				annotations.List.Selection.RotateAll(true, Point.Empty);
				annotations.List.InvalidateSelection(false);
				return;
			case AnnCommandID.RotateLeft:
				annotations.List.InvalidateSelection(true);
				annotations.List.Selection.RotateAll(false, Point.Empty);
				annotations.List.InvalidateSelection(false);
				return;
			case AnnCommandID.Attach:
				return;
			case AnnCommandID.Detach:
				annotations.List.Selection.AttachAll((AttachMode)e.nID2);
				return;
			case AnnCommandID.AttachCenter:
			case AnnCommandID.AttachElastic:
				return;
			case AnnCommandID.Lock:
			{
				// The new Enable mask depends on Lock's Checked state when the event arrives:
				// checked gives AllowModify alone, unchecked gives AllowMove and AllowModify.
				AnnotationFlags flags = commands[(int)AnnCommandID.Lock].Checked ? AnnotationFlags.AllowModify : AnnotationFlags.AllowMove | AnnotationFlags.AllowModify;
				annotations.List.Selection.SetAttribute(StdAttr.Enable, 0, flags);
				this.UpdateCommandStates();
				return;
			}
			case AnnCommandID.Delete:
				annotations.List.DeleteSelected();
				annotations.OnSelectionDeleted(EventArgs.Empty);
				this.UpdateCommandStates();
				return;
			case AnnCommandID.Object:
				return;
			case AnnCommandID.BorderWidth:
			{
				CommandEventNotify nNotify = e.nNotify;
				if (nNotify == CommandEventNotify.Clicked) {
					// Sub-item index 0 means width 1; for example nID2 2 sets width 3, matching
					// DrawLineSample and the SelectedIndex set in UpdateCommandStates.
					annotations.List.Selection.SetAttribute(StdAttr.BorderWidth, 0, e.nID2 + 1);
					annotations.List.InvalidateSelection(true);
				} else if (nNotify == CommandEventNotify.DropDownLayout) {
					e.size = new Size(5, 1);
				}
				return;
			}
			case AnnCommandID.BorderStyle:
			{
				CommandEventNotify nNotify = e.nNotify;
				if (nNotify == CommandEventNotify.Clicked) {
					// The sub-item index is cast directly to DashStyle, the same mapping
					// DrawLineSample uses to draw each entry.
					annotations.List.Selection.SetAttribute(StdAttr.BorderStyle, 0, (DashStyle)e.nID2);
					annotations.List.InvalidateSelection(true);
				} else if (nNotify == CommandEventNotify.DropDownLayout) {
					e.size = new Size(5, 1);
				}
				return;
			}
			case AnnCommandID.ChangeFont:
				try {
					// The cast throws when the first selected object is not an AnnotationText; the
					// empty catch below then ends the command with no change.
					AnnotationText annText = (AnnotationText)(annotations.List.Selection[0]);
					FontDialog fontDialog = new FontDialog();
					fontDialog.ShowColor = true;
					fontDialog.Color = annText.TextColor;
					fontDialog.Font = annText.Font;
					if (fontDialog.ShowDialog() == DialogResult.OK) {
						annText.Font = fontDialog.Font;
						annText.TextColor = fontDialog.Color;
						annText.Refresh();
					}
				} catch {
				}
				return;
			case AnnCommandID.LoadPicture:
				try {
					// A first selected object that is not an AnnotationPicture, or a failing load,
					// is caught and the command ends.
					AnnotationPicture annPicture = (AnnotationPicture)(annotations.List.Selection[0]);
					OpenFileDialog fileDialog = new OpenFileDialog();
					fileDialog.Filter = annotations.GetString("PictureFilter");
					if (fileDialog.ShowDialog() == DialogResult.OK) {
						annPicture.Refresh();
						Stream stream = fileDialog.OpenFile();
						annPicture.LoadFromStream(stream);
						// SizeToFit runs only in Original mode. The picture is refreshed both before and
						// after loading so that its old and new areas are both redrawn.
						if (annPicture.Mode == AnnImageMode.Original) {
							annPicture.SizeToFit();
						}
						annPicture.Refresh();
					}
				} catch {
					return;
				}
				return;
			default:
				return;
			}
		}

		internal void OnMeasureItem(object sender, MeasureItemCmdEventArgs e) {
			// Both drop-downs get a fixed width of 90 so the line samples drawn by DrawLineSample
			// have room.
			if ((AnnCommandID)e.Index == AnnCommandID.BorderWidth || (AnnCommandID)e.Index == AnnCommandID.BorderStyle) {
				e.ItemWidth = 90;
			}
		}

		/// <summary>
		/// Only the color, width and style commands are owner-drawn; every other index returns
		/// without drawing.
		/// </summary>
		internal void OnDrawItem(object sender, DrawItemCmdEventArgs e) {
			AnnCommandID commandId = (AnnCommandID)e.Index;
			switch (commandId) {
			case AnnCommandID.FillColor:
			case AnnCommandID.BorderColor: {
				DrawColorSwatch(e, commandId);
				return;
			}
			case AnnCommandID.BorderWidth:
			case AnnCommandID.BorderStyle: {
				DrawLineSample(e, commandId);
				return;
			}
			}
		}

		/// <summary>
		/// Reads the palette from container, so it needs AttachToContainer to have run. A negative
		/// SubIndex draws palette entry 0.
		/// </summary>
		internal void DrawColorSwatch(DrawItemCmdEventArgs e, AnnCommandID id) {
			Rectangle rc = e.Bounds;
			int subIndex = e.SubIndex;
			Color color;
			Color[] palette;
			palette = container.GetPaletteColors();
			if (subIndex < 0) {
				color = palette[0];
			} else {
				color = palette[subIndex];
			}
			// Makes the swatch square, using the item height as its side.
			rc.Width = rc.Height;
			// With state bit 4096 set, a 5-pixel strip is drawn along the bottom: bounds 0,0,22,22
			// give X 2, Y 17, width 18, height 5. Otherwise the square is inset by 3 on every
			// side, giving 3,3,16,16.
			if ((e.State & 4096) != 0) {
				rc.X += 2;
				rc.Y = rc.Bottom - 5;
				rc.Width -= 4;
				rc.Height = 5;
			} else {
				rc.Inflate(-3, -3);
			}
			Brush brush = new SolidBrush(color);
			e.Graphics.FillRectangle(brush, rc);
			e.Graphics.DrawRectangle(SystemPens.ControlDark, rc);
			brush.Dispose();
		}

		internal void DrawLineSample(DrawItemCmdEventArgs e, AnnCommandID id) {
			Rectangle rc;
			Pen pen;
			// Negative sub-indexes draw nothing.
			if (e.SubIndex < 0) {
				return;
			}
			rc = e.Bounds;
			if ((e.State & 4096) != 0) {
				rc.Width = rc.Height;
			}
			if (id == AnnCommandID.BorderWidth) {
				// Pen width is SubIndex + 1, so sub-item 0 draws 1 pixel and sub-item 4 draws 5.
				pen = new Pen(Color.Black, (e.SubIndex + 1));
			} else {
				pen = new Pen(Color.Black, 2);
				pen.DashStyle = (DashStyle)e.SubIndex;
			}
			// middleY is the vertical midpoint of the item. For example, Y=10 and Bottom=30 give 20.
			int middleY = (rc.Y + rc.Bottom) / 2;
			// The line is inset 2 pixels from each side of the item.
			e.Graphics.DrawLine(pen, (rc.X + 2), middleY, rc.Right - 2, middleY);
			pen.Dispose();
		}

		/// <summary>
		/// Recomputes command states from the selection, the list defaults and the clipboard. It
		/// returns early when nothing is enabled, before the selection-specific checks and the
		/// final change notification.
		/// </summary>
		internal void UpdateCommandStates() {
			bool canPaste = false;
			try {
				if (annotations.EnableUI) {
					// Paste is offered only while EnableUI is true and the clipboard holds
					// AnnotationClipboardData; any clipboard exception leaves it off.
					canPaste = Clipboard.GetDataObject().GetDataPresent(typeof(AnnotationClipboardData));
				}
			} catch {
			}
			int typeIndex = ((System.Collections.IList)objectTypes).IndexOf(annotations.List.AnnotationType);
			if (typeIndex >= 0) {
				// The command for the active type is checked; for example AnnotationCircle at
				// index 2 checks FirstCommand + 2.
				commands[(int)AnnCommandID.FirstCommand + typeIndex].Checked = true;
			}
			// AllowMove | AllowModify is the starting mask. ANDing in each selected object's Enable attribute keeps
			// only the flags that every selected object shares.
			AnnotationFlags state = AnnotationFlags.AllowMove | AnnotationFlags.AllowModify;
			bool isEnabled = annotations.List.HasItems();
			if (isEnabled) {
				foreach (AnnotationObject annObj in annotations.List.Selection) {
					AnnotationFlags stateAttr = (AnnotationFlags)annObj.GetStdAttr(StdAttr.Enable, 0);
					state &= stateAttr;
					// A single selected object without AllowModify disables all selection commands.
					if ((stateAttr & AnnotationFlags.AllowModify) == 0) {
						isEnabled = false;
					}
				}
			}
			// Two contiguous id ranges plus Lock share the same enabled flag.
			for (int i = (int)AnnCommandID.Cut; i <= (int)AnnCommandID.AttachElastic; i++) {
				commands[i].Enabled = isEnabled;
			}
			for (int i = (int)AnnCommandID.Delete; i <= (int)AnnCommandID.LoadPicture; i++) {
				commands[i].Enabled = isEnabled;
			}
			commands[(int)AnnCommandID.Lock].Enabled = isEnabled;
			// FillColor and BorderColor stay enabled only if every selected object has AllowModify
			// in its Enable attribute.
			bool canModify = ((state & AnnotationFlags.AllowModify) != 0);
			commands[(int)AnnCommandID.FillColor].Enabled = canModify;
			commands[(int)AnnCommandID.BorderColor].Enabled = canModify;
			commands[(int)AnnCommandID.Paste].Enabled = canPaste;
			bool canGroup = annotations.List.HasMultipleItems();
			// Palette selections are synced for no selection or a single one: from the first
			// selected object when enabled, otherwise from the list defaults. A color not found in
			// the palette leaves the selection unchanged.
			if (!isEnabled || !canGroup) {
				Color fillColor;
				Color borderColor;
				if (isEnabled) {
					AnnotationObject first = annotations.List.Selection[0];
					fillColor = first.Color;
					borderColor = first.Border.Color;
				} else {
					fillColor = annotations.List.FillColor;
					borderColor = annotations.List.BorderColor;
				}
				if (container != null) {
					Color[] palette = container.GetPaletteColors();
					int index = Array.IndexOf<Color>(palette, fillColor);
					if (index >= 0) {
						commands[(int)AnnCommandID.FillColor].SubCommands.SelectedIndex = index;
					}
					index = Array.IndexOf<Color>(palette, borderColor);
					if (index >= 0) {
						commands[(int)AnnCommandID.BorderColor].SubCommands.SelectedIndex = index;
					}
				}
			}
			if (!isEnabled) {
				return;
			}
			bool isGroup = annotations.List.CanEditSingleItem();
			commands[(int)AnnCommandID.Group].Enabled = canGroup;
			commands[(int)AnnCommandID.Ungroup].Enabled = isGroup;
			commands[(int)AnnCommandID.Group].Checked = isGroup;
			// Lock shows as checked when no selected object carries AllowMove.
			commands[(int)AnnCommandID.Lock].Checked = ((state & AnnotationFlags.AllowMove) == 0);
			if (!canGroup) {
				AnnotationObject annObj = annotations.List.Selection[0];
				int attachMode = (int)annObj.AttachedPosition;
				// The attach mode is an offset from Detach, the same offset that nID2 passes to
				// AttachAll in OnCommand.
				commands[(int)AnnCommandID.Detach + attachMode].Checked = true;
				// Border width 3 selects index 2, the inverse of the nID2 + 1 mapping in
				// OnCommand.
				commands[(int)AnnCommandID.BorderWidth].SubCommands.SelectedIndex = annObj.Border.Width - 1;
				commands[(int)AnnCommandID.BorderStyle].SubCommands.SelectedIndex = (int)annObj.Border.Style;
				commands[(int)AnnCommandID.ChangeFont].Enabled = annObj is AnnotationText;
				commands[(int)AnnCommandID.LoadPicture].Enabled = annObj is AnnotationPicture;
			}
			((ICommandCollection)commands).OnCommandChange(null, -1, -1, -1, -1);
		}

		internal void ShowContextMenu(Point location, ContextTarget target) {
			// Refreshing first makes the menu show the current selection state.
			UpdateCommandStates();
			((ICommandCollection)commands).ShowCommandMenu(null, 28, container.Window, location, null, 0, null);
		}
	}
}
