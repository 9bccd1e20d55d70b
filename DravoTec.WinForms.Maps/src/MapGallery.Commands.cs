/*
 * Registers the map's commands in a host command collection, puts two detail-level buttons on the
 * chart toolbar and reacts to toolbar commands; it also loads localized strings and decides when
 * the map needs updating. InitializeCommands reserves a block of IDs, and every command ID is an
 * offset from commandBaseId. AddToolBarItems subscribes OnInternalCommand and appends the buttons,
 * and DetachCommands and RemoveCommands undo this work. A commandBaseId of zero means no block is
 * reserved, and RemoveCommands sets it back to zero. Design mode skips command and toolbar work.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Resources;
using DravoTec.WinForms.Annotation;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Maps
{
	public partial class MapGallery : IGalleryTypeEx, IPersistable, IScrollBarContainer, IGalleryTypeHitTest
	{
        /// <summary>
        /// Hidden from the designer and the property grid; the value falls back to the ambient
        /// display color, and setting it schedules a repaint.
        /// </summary>
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        NotifyParentProperty(true),
        Browsable(false)]
        internal Color RegionAlternateTextColor
        {
            get
            {
                // An empty color means no value is set, so the ambient color is read and cached in
                // the field; later reads return the cached value.
                if (alternateTextColor.IsEmpty && this.Ambient != null)
                    alternateTextColor = ((DravoTec.WinForms.Internal.IAmbientDisplay)this.Ambient).GetElementColor( DravoTec.WinForms.Internal.ElementColor.RegionAlternateText);
                return alternateTextColor;
            }
            set
            {
                alternateTextColor = value;
                // The flag is read by IsUpdateNeededFor, which then reports that an update is
                // needed.
                repaintRequested = true;
                RequestRepaint( RepaintFlags.Smart);
            }
        }		

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeRegionAlternateTextColor()
		{
            // Persisted only when a value is set and it differs from the ambient color, so a value
            // cached from the ambient by the getter is not written.
            return !alternateTextColor.IsEmpty && !alternateTextColor.Equals(((DravoTec.WinForms.Internal.IAmbientDisplay)this.Ambient).GetElementColor( DravoTec.WinForms.Internal.ElementColor.RegionAlternateText));  
		}

        #region Resources

        private System.Globalization.CultureInfo CultureResource
        {
            get { return System.Globalization.CultureInfo.CurrentUICulture; }
        }

        private static System.Resources.ResourceManager CreateResourceManager(string resourceFileName, Type type)
        {
            return new System.Resources.ResourceManager(QualifyResourceName(resourceFileName), System.Reflection.Assembly.GetExecutingAssembly(), type);
        }

        private static string QualifyResourceName(string resourceFileName)
        {
            // For example, "StringTable" becomes the namespace of Map followed by ".StringTable".
            return typeof(Map).Namespace + "." + resourceFileName;
        }

        private System.Resources.ResourceSet LoadResourceSet(string resourceFileName, Type type)
        {
            System.Resources.ResourceManager resourceManager = CreateResourceManager(resourceFileName, type);
            // The two true arguments create the set if it is not loaded yet and fall back to
            // parent cultures when the current UI culture has no resources.
            return resourceManager.GetResourceSet(CultureResource, true, true);
        }

        private void EnsureStringTable()
        {
            if (resourceSet == null)
            {
                // Loaded once and reused; a null type makes ResourceManager use its default
                // ResourceSet type.
                resourceSet = LoadResourceSet("StringTable", null);
            }
        }

        internal string LookupString(string key)
        {
            if (resourceSet == null)
                EnsureStringTable();
            // ResourceSet.GetString returns null for a key that is not present.
            return this.resourceSet.GetString(key);
        }

        #endregion

        #region Commands

        private Bitmap LoadBitmap(string uri)
        {
            // Bitmap(Type, string) loads an embedded resource named with the runtime type's
            // namespace as a prefix.
            return new Bitmap(this.GetType(), uri);
        }

        /// <summary>
        /// Returns -1 before commands are reserved; with a base of 500 and a binder worth 3, the
        /// result is 503.
        /// </summary>
        internal int GetCommandId( MapCommandId binder)
        {
            if (commandBaseId == 0)
                return -1;
            else
                return commandBaseId + (int) binder;
        }
        
        private Command AddCommand(DravoTec.WinForms.Internal.ICommandCollection collection, out bool isNew, int id, string text, CommandStyles style, int imageIndex, bool check)
        {
            // The inner call sets isNew again and supplies enabled = true.
            isNew = true;
            return AddCommand(collection, out isNew, id, text, style, imageIndex, check, true);
        }
		
        private Command AddCommand(DravoTec.WinForms.Internal.ICommandCollection collection, out bool isNew, int id, string text, CommandStyles style, int imageIndex, bool check, bool enabled)
		{
			isNew = false;
			Command cmd = null;

			// A command with the same ID is reused, so calling this again creates no duplicate,
			// and the reused command keeps its earlier text, style, image and states.
			foreach (Command c in commandSlots)
			{
				if (c != null && c.ID == id)
				{
					cmd = c;
					break;
				}
            }

			if (cmd == null)
			{
				isNew = true;
				cmd = new Command(id);

				cmd.Text = text;
				cmd.Style = style;
				cmd.ImageIndex = imageIndex;
				cmd.Checked = check;
				cmd.Enabled = enabled;
				// The slot index is the offset from the base, so the command at commandBaseId
				// itself goes into slot 0.
				this.commandSlots[id - this.commandBaseId] = cmd;
            }

            // Added to the host collection whether it was created or reused.
            commands.Add(cmd);
			return cmd;
        }

		internal bool InitializeCommands( CommandCollection commandCollection)
		{
			if (commandCollection == null)
				return false;
			if (map != null && map.IsDesignMode)
				return false;
				
            DravoTec.WinForms.Internal.ICommandCollection collection = commandCollection;

			// The IgnoreDirty setting is saved here and restored at the end.
			bool ignoreDirty = collection.IgnoreDirty;
				
			// Reserves seven IDs starting at the returned base; the zoom command uses the base
			// itself.
			commandBaseId = collection.ReserveCommands( 7);
            commands = commandCollection;

			bool isNew	 = false;
			AddCommand( collection, out isNew, commandBaseId + (int)MapCommandId.DrillDown, LookupString("drill_down"), 0, -1, false);
			AddCommand( collection, out isNew, commandBaseId + (int)MapCommandId.CancelDrillDown, LookupString("cancel_drill_down"), 0, -1, false);
			AddCommand( collection, out isNew, commandBaseId, LookupString("zoom"), 0, -1, false);
			Command detailLevelCommand = AddCommand( collection, out isNew, commandBaseId + (int)MapCommandId.DetailLevel, LookupString("det_level"), 0, -1, false);
            // Each call appends a new image and passes its returned index to the command that
            // follows.
            int imageIndex = commands.AppendImage(this.LoadBitmap("res.cfxmapsup_vs.png"));
			AddCommand( collection, out isNew, commandBaseId + (int)MapCommandId.LessDetailed, LookupString("less_det"), 0, imageIndex, false);
			imageIndex = commands.AppendImage(this.LoadBitmap("res.cfxmapsdown_vs.png"));
			AddCommand( collection, out isNew, commandBaseId + (int)MapCommandId.MoreDetailed, LookupString("more_det"), 0, imageIndex, false);

			// isNew here comes from the MoreDetailed call, so the submenu is filled only when that
			// command was just created.
			if (detailLevelCommand != null && isNew)
			{
				detailLevelCommand.SubCommands.Add( commandBaseId + (int)MapCommandId.LessDetailed);
				detailLevelCommand.SubCommands.Add( commandBaseId + (int)MapCommandId.MoreDetailed);
			}

			// The context-menu command has no text; only its subcommand list is filled.
			Command mapMenu = AddCommand( collection, out isNew, commandBaseId + (int)MapCommandId.ContextMenuMap, null, 0, -1, false);
			if (mapMenu != null && isNew)
			{
				mapMenu.SubCommands.Add( commandBaseId + (int)MapCommandId.DrillDown);	// Drilldown
				mapMenu.SubCommands.Add( commandBaseId + (int)MapCommandId.CancelDrillDown);	// Cancel drilldown
				mapMenu.SubCommands.Add( commandBaseId	);		// Zoom
				mapMenu.SubCommands.Add( -1	);					// Separator
				mapMenu.SubCommands.Add( commandBaseId + (int)MapCommandId.DetailLevel);	// Detail level
				mapMenu.SubCommands.Add( -1	);					// Separator
				mapMenu.SubCommands.Add( 29466);
				mapMenu.SubCommands.Add( 29465);
				mapMenu.SubCommands.Add( 29468);
				mapMenu.SubCommands.Add( 29469);
            }

			collection.IgnoreDirty = ignoreDirty;
			return true;
        }

		private void RemoveSubCommand( SubCommandCollection coll, Command cmd)
		{
			if (cmd == null)
				return;
			// Removes by ID, and does nothing when the command is null or not in the list.
			int index = coll.IndexOf( cmd.ID);
			if (index == -1)
				return;
			coll.RemoveAt( index);
        }	

		private void RemoveCommands()
		{
            DravoTec.WinForms.Internal.ICommandCollection collection;

			if (this.commands == null)
				return;
			if (this.map.IsDesignMode)
				return;

			collection = commands;
			bool ignoreDirty = collection.IgnoreDirty;
			collection.Remove( this.commandBaseId + (int)MapCommandId.DrillDown);
			collection.Remove( this.commandBaseId + (int)MapCommandId.CancelDrillDown);
			collection.Remove( this.commandBaseId + (int)MapCommandId.DetailLevel);
			collection.Remove( this.commandBaseId + (int)MapCommandId.LessDetailed);
			collection.Remove( this.commandBaseId + (int)MapCommandId.MoreDetailed);
			collection.Remove( this.commandBaseId);
			collection.Remove( this.commandBaseId + (int)MapCommandId.ContextMenuMap);

            collection.IgnoreDirty = ignoreDirty;
			// After this, GetCommandId returns -1.
			commandBaseId = 0;
        }
        
		/// <summary>
		/// Removes both detail buttons and the separator before the LessDetailed button, then
		/// restores the toolbar's Dirty flag and returns it.
		/// </summary>
		private bool CleanToolBar()
		{
            ToolBar tb = map.Chart.ToolBar;

            bool dirty = ((IToolBar)tb).Dirty;

            int upIndex = -1;
            int downIndex = -1;
            int cnt = tb.Length;

            for (int i = 0; i < cnt; ++i)
            {
                if (tb[i].CommandId == commandBaseId + (int)MapCommandId.LessDetailed)
                    upIndex = i;

                if (tb[i].CommandId == commandBaseId + (int)MapCommandId.MoreDetailed)
                    downIndex = i;

                if (downIndex != -1 && upIndex != -1)
                    break;
            }

            // Only positions above 0 count, so a button at position 0 stays.
            if (downIndex > 0)
            {
                tb.RemoveAt(downIndex);
                // Removing an earlier item shifts later ones: if down is at 3 and up at 5, up
                // moves to 4.
                if (downIndex < upIndex)
                    upIndex--;
            }

            if (upIndex > 0)
            {
                // With a separator at 4 and up at 5, the first removal takes the button at 5 and
                // leaves the index at 4, and the next removal takes the separator.
                if (tb[upIndex - 1].CommandId == -1)
                    tb.RemoveAt(upIndex--);
                tb.RemoveAt(upIndex);
            }

            ((IToolBar)tb).Dirty = dirty;
			return dirty;
        }

		private void AddToolBarItems()
		{
			if (this.map == null || this.map.Chart == null)
				return;
			if (this.map.IsDesignMode)
				return;

            // The handler is subscribed even when the early return below leaves the toolbar
            // unchanged.
            this.map.Chart.InternalCommand += new CommandUIEventHandler( this.OnInternalCommand);

            IToolBar itb = this.map.Chart.ToolBar;

			bool dirty = itb.Dirty;
			// A toolbar that is already marked dirty is left as it is.
			if (dirty)
				return;

            ToolBar tb = this.map.Chart.ToolBar;

			int len = tb.Length;

			// Appends at the end, in order: a separator (ID -1), LessDetailed, then MoreDetailed.
			tb.Insert( len, new ToolBarItem(-1));
			tb.Insert( len + 1, new ToolBarItem(commandBaseId + (int)MapCommandId.LessDetailed));
			tb.Insert( len + 2, new ToolBarItem(commandBaseId + (int)MapCommandId.MoreDetailed));

			itb.Dirty = dirty;

			// Sets the enabled state of the new buttons from the current detail level.
			this.UpdateCommandStates();
        }

		private void OnInternalCommand(object sender, CommandUIEventArgs ea)
        {
			if (ea.CommandId == commandBaseId + (int)MapCommandId.LessDetailed)
			{
				DecreaseDetailLevel();
			}
			else if (ea.CommandId == commandBaseId + (int)MapCommandId.MoreDetailed)
			{
				IncreaseDetailLevel();
			}
			else if (ea.CommandId == 29554)
			{
				drillDownActive = false;
			}
			else if (ea.CommandId == 29448 && this.map.Chart.Zoom)
			{
				// While the chart is zoomed, this ID clears element state; a drilled-down map
				// keeps its zoom and sets the highlight to the client bounds, and otherwise the
				// zoom factor goes back to 1 and the highlight is cleared.
				elements.ResetAllElements();
				selectedElement = null;
				if (isDrilledDown)
				{
					highlightBounds = clientBounds;
					ResetScrollState();
				}
				else
				{
					drillDownActive = false;
					zoomFactor = 1d;
					highlightBounds = Rectangle.Empty;
				}
			}
        }

		private void UpdateCommandStates()
        {
			if (this.map == null)
				return;
			if (this.map.IsDesignMode)
				return;

			DravoTec.WinForms.Internal.ICommandCollection cc = this.commands;
			if (cc == null)
				return;

			Command cmd;
			// With maxDetailLevel 3, level 0 disables LessDetailed and enables MoreDetailed, and
			// level 3 does the opposite.
			int index = cc.GetCommandIndexFromID( commandBaseId + (int)MapCommandId.LessDetailed);
			if (index >= 0)
			{
				cmd = cc.GetCommandFromIndex( index);
				if (cmd != null)
					cmd.Enabled = (this.currentLevel > 0);
			}

			index = cc.GetCommandIndexFromID( commandBaseId + (int)MapCommandId.MoreDetailed);
			if (index >= 0)
			{
				cmd = cc.GetCommandFromIndex( index);
				if (cmd != null)
					cmd.Enabled = (this.currentLevel < this.maxDetailLevel);
			}
        }

		private void DetachCommands()
		{
			if (this.map == null || this.map.Chart == null)
				return;
			if (this.map.IsDesignMode)
				return;

			// A new delegate for the same target and method compares equal, so this removes the
			// handler added in AddToolBarItems.
			this.map.Chart.InternalCommand -= new CommandUIEventHandler( this.OnInternalCommand);

			ToolBar tb = this.map.Chart.ToolBar;
			bool dirty = ((IToolBar)tb).Dirty;

			int upIndex = -1;
			int cnt = tb.Length;
			for (int i = 0; i < cnt; ++i)
			{
				if (tb[i].CommandId == commandBaseId + (int)MapCommandId.LessDetailed)
				{
					upIndex = i;
					break;
				}
			}

			if (upIndex > 0)
			{
				if (tb[upIndex - 1].CommandId == -1)
					tb.RemoveAt(--upIndex);
				tb.RemoveAt(upIndex);
				tb.RemoveAt(upIndex);
			}

			((IToolBar)tb).Dirty = dirty;
        }
		#endregion

		#region Internal
		internal void RequestRepaint( RepaintFlags flags)
		{
            if (this.Ambient != null)
            {
                // Without an ambient, nothing is repainted.
                Ambient.Repaint(flags);
            }
        }

        private bool IsUpdateNeeded()
        {
			return IsUpdateNeededFor( false);
        }

        /// <summary>
        /// Returns true when chart changes, label-style changes, a repaint request or changed
        /// default attributes are pending; it may refresh labels on the way.
        /// </summary>
        private bool IsUpdateNeededFor(bool skipLabels)
		{
			bool changed = chartAttachment.HasChanges();
			if (labelStylesChanged)
			{
				changed = true;
				// Cleared here, so a label-style change is reported once.
				labelStylesChanged = false;
			}

			bool result = repaintRequested;
			if (defaultAttributes.changed)
			{
				result = true;
				elements.ForceApplyDefaultAttributes = true;
			}

			if (isInitialized)
				changed = true;
			else if (changed || result)
			{
				// Labels are refreshed only below the maximum detail level or while drilled down,
				// and only when skipLabels is false.
				if (currentLevel < maxDetailLevel || isDrilledDown)
				{
					if (!skipLabels)
						this.RefreshLabels();
					changed = true;
				}
			}

			// In design mode only the first check forces an update, because needsRedraw stays true
			// afterwards.
			if (!needsRedraw && map.IsDesignMode)
			{
				needsRedraw = true;
				changed = true;
			}

			// repaintRequested is not cleared here, so it keeps the result true until other code
			// resets it.
			if (changed)
				return true;
			return result;
		}
		#endregion

		#region IGalleryType: Marshal Map
		private void SetElements( System.Collections.ArrayList list)
		{
            // A null list leaves the elements unchanged; otherwise they are replaced, and ToArray
            // throws InvalidCastException if any item is not a MapElement.
            if (list == null)
                return;

			this.elements.Clear();

			this.elements.AddRange( (MapElement[])list.ToArray(typeof(MapElement)));
		}

		internal void ApplyElementAttributes( MapElement element)
		{
			if (element == null)
				return;

			// The default attributes get their ambient before the chart resolves the attributes
			// passed to ApplyElementLabel.
			this.defaultAttributes.EnsureAmbient();
            AttributesBase attributes = ((DravoTec.WinForms.Internal.IContainerX)this.map.Chart).GetAttributesBase(-1,-1,defaultAttributes);

			this.ApplyElementLabel( element, attributes);
        }

		private void ProcessElement( MapElement element, AnnotationObject annotation, AttributesBase attributes, bool textWithPath, int level)
		{
            // Forwards every argument to ApplyAnnotation and adds false as the last argument.
            ApplyAnnotation(element, annotation, attributes, textWithPath, level, false);
		}
		#endregion
	}
}
