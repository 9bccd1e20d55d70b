/*
 * Connects the map gallery to its map's chart, scrolls a drilled-down map from the keyboard, saves
 * and loads gallery settings and view state, and hit-tests scroll bars and map regions. Loading
 * builds fresh attribute objects, swaps them in at the end and sets isPendingAttach, so the next
 * AttachMap links the loaded defaultAttributes back to this gallery. Drill-down state is shared
 * across the code. drillDownActive, fitWidth/fitHeight, the scroll positions, drillDownStack and
 * selectedElement are written by Serialize and SerializeDrillDown, and read by HandleKeyDown and
 * the hit test. Each Serialize method handles both directions, chosen by bWrite.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DravoTec.WinForms;
using DravoTec.WinForms.Annotation;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Maps
{
	public partial class MapGallery : IGalleryTypeEx, IPersistable, IScrollBarContainer, IGalleryTypeHitTest
	{

		/// <summary>
		/// A null map detaches and returns false. Otherwise it stores the map, snapshots its chart
		/// and hands the chart to the annotations extension as its container.
		/// </summary>
		internal bool AttachMap(Map map)
		{
			if(map == null)
			{
				Detach();
				return false;
			}
			this.map = map;
			// Only after a load has set isPendingAttach are the loaded defaults pointed back at
			// this gallery; the flag is then cleared.
			if(isPendingAttach)
				defaultAttributes.MapGallery = this;
			chartAttachment = new PointStyleSnapshot(this.map.Chart);
			IExtensionX extension = annotations;
			extension.Attach((IContainerX)this.map.Chart);
			isPendingAttach = false;
			return true;
		}
		void Detach()
		{
			isAttached = false;
			IExtensionX extension = annotations;
			// Attaching a null container releases the annotations from the previous chart.
			extension.Attach((IContainerX)null);
			RemoveCommands();
		}
		internal bool HandleCommands(CommandCollection coll)
		{
			this.InitializeCommands(coll);
			return false;
		}
		internal bool HandleKeyDown(KeyEventArgs e)
		{
			if(!activeFlag)
				return false;
			Keys keyData = e.KeyData;
			Keys keyCode = e.KeyCode;
			if((keyData & Keys.Control) != 0)
				return true;
			if(!drillDownActive)
				return true;
			// Each press moves by the visible chart extent minus ScrollBarSize and a 50-pixel
			// margin. With a chart 600 wide and ScrollBarSize 17, Left or Right moves 600 - 67 =
			// 533.
			int step = -(ScrollBarSize + 50);
			// Arrow keys only scroll when at least one scroll axis is active.
			if(!fitWidth && !fitHeight)
				return false;
			switch(keyCode)
			{
				case Keys.Left:
					step += ScaleInfo.m_rcChart.Width;
					// The position clamps at 0 instead of going negative; a position of 300 with
					// step 533 becomes 0.
					if(scrollPositionX >= step)
						scrollPositionX -= step;
					else
						scrollPositionX = 0;
					break;
				case Keys.Up:
					step += ScaleInfo.m_rcChart.Height;
					if(scrollPositionY >= step)
						scrollPositionY -= step;
					else
						scrollPositionY = 0;
					break;
				case Keys.Right:
					step += ScaleInfo.m_rcChart.Width;
					// Scrolling right stops at maxScrollX and scrolling down at maxScrollY.
					if(scrollPositionX + step >= maxScrollX)
						scrollPositionX = maxScrollX;
					else
						scrollPositionX += step;
					break;
				case Keys.Down:
					step += ScaleInfo.m_rcChart.Height;
					if(scrollPositionY + step >= maxScrollY)
						scrollPositionY = maxScrollY;
					else
						scrollPositionY += step;
					break;
				default:
					return false;
			}
			// The repaint is requested only after a handled arrow key; other keys return earlier.
			RequestRepaint(RepaintFlags.Scroll);
			return false;
		}
		internal bool HandleKeyUp(KeyEventArgs e)
		{
			return false;
		}
		internal bool OnFocusChanged(bool focus)
		{
			return false;
		}
		AnnotationList SerializeAnnotations(IPersistBase persist, AnnotationList annotationList)
		{
			// The file version is temporarily replaced by the annotation extension's version so
			// the list is read or written in the extension's format, then restored.
			FileContents oldFC = persist.FileContents;
			IExtensionX extension = annotations;
			int oldVersion = persist.FileVersion;
			persist.FileVersion = (int)extension.ExtensionInfo.Version;
			if((oldFC & FileContents.Extensions) != 0 && (persist.Flags & PersistenceFlags.OldFormat) == 0)
				annotationList = (AnnotationList)persist.Serialize("AnnotationList", annotationList, null, ObjFlags.IPersistable | ObjFlags.Collection);
			persist.FileVersion = oldVersion;
			return annotationList;
		}
		void IPersistable.Serialize(bool bWrite, IPersistBase persist)
		{
			AnnotationList annotationList;
			DefaultAttributes defaults;
			PointAttributes pointDefaults;
			if(bWrite)
				EnsureMapSource();
			// The map size is copied into locals because the persist calls take refs; on read the
			// loaded values are written back near the end.
			int svgWidth = mapSize.Width;
			int svgHeight = mapSize.Height;
			FileContents oldFC = persist.FileContents;
			bool oldFileFormat = (persist.Flags & PersistenceFlags.OldFormat) != 0;
			// On write this stores build 2. On read it receives the stored build, which then gates
			// MapSourceBasePath and becomes the file version for every nested object.
			int buildNumber = 2;
			int oldVersion = persist.FileVersion;
			persist.Serialize("_Build", ref buildNumber, buildNumber);
			persist.FileVersion = buildNumber;
			if(bWrite)
			{
				annotationList = annotations.List;
				defaults = defaultAttributes;
				pointDefaults = pointAttributes;
			}
			else
			{
				// Reading serializes into new objects, so the live annotations and defaults are
				// replaced only after the whole load has run.
				annotationList = new AnnotationList();
				defaults = new DefaultAttributes();
				pointDefaults = new PointAttributes();
			}
			bool hasExtensions = (oldFC & FileContents.Extensions) != 0;
			// Annotations, map elements, cached labels and commands exist only when the file
			// declares extensions and is not in the old format.
			if(hasExtensions && !oldFileFormat)
				annotationList = SerializeAnnotations(persist, annotationList);
			defaults = (DefaultAttributes)persist.Serialize("DefaultAttributes", defaults, null, ObjFlags.IPersistable);
			pointDefaults = (PointAttributes)persist.Serialize("PointAttributes", pointDefaults, null, ObjFlags.None);
			if(hasExtensions && !oldFileFormat)
				elements = (MapElementCollection)persist.Serialize("MapElementCollection", elements, null, ObjFlags.IPersistable | ObjFlags.Collection);
			labelLinks = (LabelLinkCollection)persist.Serialize("LabelLinkCollection", labelLinks, null, ObjFlags.IPersistable | ObjFlags.Collection);
			labelStyles = (LabelStyles)persist.Serialize("LabelStyles", labelStyles, LabelStyles.ShowRegionBorders);
			persist.Serialize("DetailLevel", ref currentLevel, 0);
			persist.Serialize("MaxDetailLevel", ref maxDetailLevel, -1);
			persist.Serialize("BaseMap", ref baseMap);
			if(!oldFileFormat)
			{
				if(hasExtensions)
				{
					SerializeLabelArray(bWrite, persist, "OrigLabels", ref cachedLabels);
					SerializeLabelArray(bWrite, persist, "OrigLabelsBackup", ref cachedSeries);
				}
				else
				{
					// Files without extensions drop any cached label arrays, so stale labels are
					// not kept after a load.
					cachedLabels = null;
					cachedSeries = null;
				}
			}
			persist.Serialize("CurrentTitle", ref titleIndex, -1);
			persist.Serialize("TitleAdded", ref titleAdded, 0);
			persist.Serialize("TitleSeparator", ref titleSeparator);
			persist.Serialize("TitleFont", ref titleFont);
			persist.Serialize("MapSvgSizeWidth", ref svgWidth, 0);
			persist.Serialize("MapSvgSizeHeight", ref svgHeight, 0);
			drillDownMode = (DrillDownMode)persist.Serialize("DrillDownMode", drillDownMode, DrillDownMode.ShowDefault);
			winnerSeriesType = (WinnerSeriesType)persist.Serialize("WinnerSeriesType", winnerSeriesType, WinnerSeriesType.Max);
			if(hasExtensions && !oldFileFormat)
				SerializeCommands(bWrite, persist);
			SerializeDrillDown(bWrite, persist);
			if(!bWrite)
				titleDock = new TitleDockable();
			titleDock = (TitleDockable)persist.Serialize("TitleDockableSaved", titleDock, null, ObjFlags.None);
			winnerSeriesType = (WinnerSeriesType)persist.Serialize("WinnerSeriesType", winnerSeriesType, WinnerSeriesType.Max);
			// View state (zoomed element, drill-down flag, scroll offsets) is present only when
			// the file carries State content.
			if((oldFC & FileContents.State) != 0 && !oldFileFormat)
			{
				selectedElement = (MapElement)persist.Serialize("ZoomedElement", selectedElement, null, ObjFlags.IPersistable);
				persist.Serialize(null, ref drillDownActive, false);
				if(drillDownActive)
				{
					if(!bWrite)
						fitWidth = fitHeight = drillDownActive;
					persist.Serialize(null, ref scrollPositionX, 0);
					persist.Serialize(null, ref scrollPositionY, 0);
					// Without a zoomed element, the highlighted rectangle is stored field by field
					// instead.
					if(selectedElement == null)
					{
						int shiftX = highlightBounds.X;
						int shiftY = highlightBounds.Y;
						int width = highlightBounds.Width;
						int height = highlightBounds.Height;
						persist.Serialize(null, ref shiftX, 0);
						persist.Serialize(null, ref shiftY, 0);
						persist.Serialize(null, ref width, 0);
						persist.Serialize(null, ref height, 0);
						if(!bWrite)
							highlightBounds = new Rectangle(shiftX, shiftY, width, height);
					}
				}
			}
			if(buildNumber >= 2)
				persist.Serialize("MapSourceBasePath", ref mapSourceBasePath);
			if(!bWrite)
			{
				mapSize.Width = svgWidth;
				mapSize.Height = svgHeight;
				if(hasExtensions && !oldFileFormat)
				{
					annotations.List.Clear();
					foreach(AnnotationObject annotation in annotationList)
						annotations.List.Add(annotation);
				}
				elements.MapGallery = this;
				labelLinks.MapGallery = this;
				defaultAttributes = defaults;
				pointAttributes = pointDefaults;
				// These flags mark the gallery as loaded, with its defaults still to be relinked
				// to this gallery on the next AttachMap.
				hasCustomCulture = true;
				isPendingAttach = true;
				if(drillDownActive)
				{
					hasSelection = true;
					// If no zoomed element was stored, it is recovered from the top of the
					// drill-down stack or from the element collection.
					if(selectedElement == null)
					{
						if(isDrilledDown)
						{
							if(drillDownStack.Count > 0)
								selectedElement = ((DrillDownElement)drillDownStack.Peek()).MapElement;
						}
						else
							selectedElement = elements.FindZoomedElement();
					}
				}
			}
			persist.FileVersion = oldVersion;
		}
		void SerializeDrillDown(bool bWrite, IPersistBase persist)
		{
			// The stack is stored only when the drilled-down flag is true; otherwise nothing else
			// is read or written.
			persist.Serialize("WithinDownload", ref isDrilledDown, false);
			if(!isDrilledDown)
				return;
			int count = 0;
			object[] entries = null;
			if(bWrite)
			{
				if(drillDownStack != null)
					count = drillDownStack.Count;
				persist.Serialize("DrillDownStack", ref count, 0);
				entries = drillDownStack.ToArray();
			}
			else
			{
				persist.Serialize("DrillDownStack", ref count, 0);
				drillDownStack.Clear();
			}
			// Entries are saved from the highest index down. A stack with A at the bottom and B on
			// top gives ToArray [B, A], so DrillDown1=A and DrillDown0=B. Reading pushes A then B,
			// restoring B on top.
			while(count > 0)
			{
				--count;
				DrillDownElement entry;
				if(bWrite && entries != null)
					entry = (DrillDownElement)entries[count];
				else
					entry = new DrillDownElement();
				entry = (DrillDownElement)persist.Serialize("DrillDown" + count, entry, null, ObjFlags.IPersistable);
				if(!bWrite && entry != null)
					drillDownStack.Push(entry);
			}
			if(!bWrite && drillDownStack.Count > 0)
				selectedElement = ((DrillDownElement)drillDownStack.Peek()).MapElement;
		}
		void SerializeCommands(bool bWrite, IPersistBase persist)
		{
			int count = 0;
			if(bWrite)
				count = commandSlots.Length;
			// The slot count is written first. A file without the value reads the default of 7.
			persist.Serialize("BackupCommandsSize", ref count, 7);
			for(int i = 0; i < count; i++)
			{
				Command cmd = commandSlots[i];
				// Reading replaces each slot with a command created for its index and then filled
				// from the file.
				if(!bWrite)
					cmd = new Command(i);
				cmd = (Command)persist.Serialize(null, cmd, "Command", ObjFlags.None);
				if(!bWrite)
					commandSlots[i] = cmd;
			}
		}
		internal bool EnsureMapSource()
		{
			// Returns false when a map is already loaded and true when the built-in US states map
			// was loaded; it throws if loading leaves no map.
			if(baseMap != null)
				return false;
			this.LoadMap("US\\Continental-USA-StatesAbrev.svg", true);
			if(baseMap != null)
				return true;
			throw new Exception("The MapSource file cannot be not found!");
		}
		void SerializeLabelArray(bool bWrite, IPersistBase persist, string name, ref string[] values)
		{
			int count = 0;
			if(bWrite)
			{
				if(values != null)
					count = values.Length;
				persist.Serialize(name + "Len", ref count, 0);
			}
			else
			{
				persist.Serialize(name + "Len", ref count, 0);
				// A stored length of 0 reads nothing and leaves the array as it was.
				if(count > 0)
					values = new string[count];
			}
			for(int i = 0; i < count; i++)
				persist.Serialize(name + i, ref values[i]);
		}
		bool IGalleryTypeHitTest.HitTest(int strategy, PaintMarkBase pmb, int x, int y, out IUIObject result)
		{
			result = null;
			// Design mode never reports hits.
			if(map.IsDesignMode)
				return false;
			if(drillDownActive)
			{
				// Scroll bars are tested before map content, so they win where they overlap a
				// region.
				if(fitWidth && horizontalScrollBar.IsHit(x, y))
				{
					result = horizontalTrack;
					return true;
				}
				if(fitHeight && verticalScrollBar.IsHit(x, y))
				{
					result = verticalTrack;
					return true;
				}
			}
			int level = 0;
			object hit = this.HitTest(x, y, out level);
			if(hit == null)
				return false;
			MapElement element = hit as MapElement;
			if(element == null)
			{
				// A hit that is not a map element is returned as is, as a UI object.
				result = (IUIObject)hit;
				return true;
			}
			// A region counts only when it belongs to the detail level now shown and its region is
			// visible.
			if(level != currentLevel || !element.ShowRegion)
				return false;
			result = element;
			return true;
		}
	}
}
