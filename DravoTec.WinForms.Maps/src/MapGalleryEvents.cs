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

		internal bool AttachMap(Map map)
		{
			// A null map detaches the annotations and removes the commands.
			if(map == null)
			{
				Detach();
				return false;
			}
			this.map = map;
			if(isPendingAttach)
				defaultAttributes.MapGallery = this;
			chartAttachment = new PointStyleSnapshot(this.map.Chart);
			IExtensionX ix = annotations;
			ix.Attach((IContainerX)this.map.Chart);
			isPendingAttach = false;
			return true;
		}
		void Detach()
		{
			isAttached = false;
			IExtensionX ix = annotations;
			ix.Attach((IContainerX)null);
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
			// Control combinations and key presses outside a drill-down are reported as handled
			// without scrolling.
			if((keyData & Keys.Control) != 0)
				return true;
			if(!drillDownActive)
				return true;
			// Each press scrolls by one visible chart width or height less the scroll bar size and
			// 50 pixels, so part of the previous view stays visible; with a 600-pixel chart and a
			// 17-pixel bar the step is 533.
			int dn = -(ScrollBarSize + 50);
			if(!fitWidth && !fitHeight)
				return false;
			switch(keyCode)
			{
				case Keys.Left:
					dn += ScaleInfo.m_rcChart.Width;
					// Scrolling left or up clamps the offset at 0 instead of letting it go
					// negative.
					if(contentWidth >= dn)
						contentWidth -= dn;
					else
						contentWidth = 0;
					break;
				case Keys.Up:
					dn += ScaleInfo.m_rcChart.Height;
					if(contentHeight >= dn)
						contentHeight -= dn;
					else
						contentHeight = 0;
					break;
				case Keys.Right:
					dn += ScaleInfo.m_rcChart.Width;
					// Scrolling right stops at maxScrollX and scrolling down at columnOffset.
					if(contentWidth + dn >= maxScrollX)
						contentWidth = maxScrollX;
					else
						contentWidth += dn;
					break;
				case Keys.Down:
					dn += ScaleInfo.m_rcChart.Height;
					if(contentHeight + dn >= columnOffset)
						contentHeight = columnOffset;
					else
						contentHeight += dn;
					break;
				default:
					return false;
			}
			RequestRepaint(RepaintFlags.Scroll);
			return false;
		}
		internal bool HandleKeyUp(KeyEventArgs e)
		{
			return false;
		}
		internal bool OnFocusChanged(bool bMouse)
		{
			return false;
		}
		AnnotationList SerializeAnnotations(IPersistBase ms, AnnotationList annotList)
		{
			// The caller's FileVersion is swapped for the annotation extension's own version while
			// its list is serialized, then put back so later fields use the caller's version.
			FileContents oldFC = ms.FileContents;
			IExtensionX ix = annotations;
			int oldVersion = ms.FileVersion;
			ms.FileVersion = (int)ix.ExtensionInfo.Version;
			if((oldFC & FileContents.Extensions) != 0 && (ms.Flags & PersistenceFlags.OldFormat) == 0)
				annotList = (AnnotationList)ms.Serialize("AnnotationList", annotList, null, ObjFlags.IPersistable | ObjFlags.Collection);
			ms.FileVersion = oldVersion;
			return annotList;
		}
		void IPersistable.Serialize(bool bWrite, IPersistBase real)
		{
			AnnotationList annotationList;
			DefaultAttributes defaults;
			PointAttributes pointDefaults;
			if(bWrite)
				EnsureMapSource();
			int endsvgW = mapSize.Width;
			int endsvgH = mapSize.Height;
			FileContents oldFC = real.FileContents;
			bool oldFileFormat = (real.Flags & PersistenceFlags.OldFormat) != 0;
			int buildNumber = 2;
			int oldVersion = real.FileVersion;
			// The build number is written first so a reader can gate later fields on it;
			// FileVersion is set to it for the rest of the method and restored on exit.
			real.Serialize("_Build", ref buildNumber, buildNumber);
			real.FileVersion = buildNumber;
			if(bWrite)
			{
				annotationList = annotations.List;
				defaults = defaultAttributes;
				pointDefaults = pointAttributes;
			}
			else
			{
				annotationList = new AnnotationList();
				defaults = new DefaultAttributes();
				pointDefaults = new PointAttributes();
			}
			bool hasExtensions = (oldFC & FileContents.Extensions) != 0;
			if(hasExtensions && !oldFileFormat)
				annotationList = SerializeAnnotations(real, annotationList);
			defaults = (DefaultAttributes)real.Serialize("DefaultAttributes", defaults, null, ObjFlags.IPersistable);
			pointDefaults = (PointAttributes)real.Serialize("PointAttributes", pointDefaults, null, ObjFlags.None);
			if(hasExtensions && !oldFileFormat)
				elements = (MapElementCollection)real.Serialize("MapElementCollection", elements, null, ObjFlags.IPersistable | ObjFlags.Collection);
			labelLinks = (LabelLinkCollection)real.Serialize("LabelLinkCollection", labelLinks, null, ObjFlags.IPersistable | ObjFlags.Collection);
			labelStyles = (LabelStyles)real.Serialize("LabelStyles", labelStyles, LabelStyles.ShowRegionBorders);
			real.Serialize("DetailLevel", ref currentLevel, 0);
			real.Serialize("MaxDetailLevel", ref maxDetailLevel, -1);
			real.Serialize("BaseMap", ref baseMap);
			if(!oldFileFormat)
			{
				if(hasExtensions)
				{
					SerializeLabelArray(bWrite, real, "OrigLabels", ref cachedLabels);
					SerializeLabelArray(bWrite, real, "OrigLabelsBackup", ref cachedSeries);
				}
				else
				{
					cachedLabels = null;
					cachedSeries = null;
				}
			}
			real.Serialize("CurrentTitle", ref titleIndex, -1);
			real.Serialize("TitleAdded", ref titleAdded, 0);
			real.Serialize("TitleSeparator", ref titleSeparator);
			real.Serialize("TitleFont", ref titleFont);
			real.Serialize("MapSvgSizeWidth", ref endsvgW, 0);
			real.Serialize("MapSvgSizeHeight", ref endsvgH, 0);
			drillDownMode = (DrillDownMode)real.Serialize("DrillDownMode", drillDownMode, DrillDownMode.ShowDefault);
			winnerSeriesType = (WinnerSeriesType)real.Serialize("WinnerSeriesType", winnerSeriesType, WinnerSeriesType.Max);
			if(hasExtensions && !oldFileFormat)
				SerializeCommands(bWrite, real);
			SerializeDrillDown(bWrite, real);
			if(!bWrite)
				titleDock = new TitleDockable();
			titleDock = (TitleDockable)real.Serialize("TitleDockableSaved", titleDock, null, ObjFlags.None);
			// WinnerSeriesType is serialized a second time here, so a stream holds it twice and
			// both reads must stay in place to keep later fields aligned.
			winnerSeriesType = (WinnerSeriesType)real.Serialize("WinnerSeriesType", winnerSeriesType, WinnerSeriesType.Max);
			// The zoom state is present only when the stream holds state contents in the new
			// format; the field order inside must stay the same for writing and reading.
			if((oldFC & FileContents.State) != 0 && !oldFileFormat)
			{
				selectedElement = (MapElement)real.Serialize("ZoomedElement", selectedElement, null, ObjFlags.IPersistable);
				real.Serialize(null, ref drillDownActive, false);
				if(drillDownActive)
				{
					if(!bWrite)
						fitWidth = fitHeight = drillDownActive;
					real.Serialize(null, ref contentWidth, 0);
					real.Serialize(null, ref contentHeight, 0);
					// Without a zoomed element the highlight rectangle is stored as four ints (x,
					// y, width, height) so the view can be rebuilt on load.
					if(selectedElement == null)
					{
						int shiftX = highlightBounds.X;
						int shiftY = highlightBounds.Y;
						int cw = highlightBounds.Width;
						int ch = highlightBounds.Height;
						real.Serialize(null, ref shiftX, 0);
						real.Serialize(null, ref shiftY, 0);
						real.Serialize(null, ref cw, 0);
						real.Serialize(null, ref ch, 0);
						if(!bWrite)
							highlightBounds = new Rectangle(shiftX, shiftY, cw, ch);
					}
				}
			}
			// MapSourceBasePath is present only in streams with build number 2 or later.
			if(buildNumber >= 2)
				real.Serialize("MapSourceBasePath", ref mapSourceBasePath);
			if(!bWrite)
			{
				mapSize.Width = endsvgW;
				mapSize.Height = endsvgH;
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
				// Objects read from the stream are relinked to this gallery, and attachment to the
				// chart is deferred until AttachMap runs.
				hasCustomCulture = true;
				isPendingAttach = true;
				if(drillDownActive)
				{
					hasSelection = true;
					// After loading, a zoom without a stored element is resolved from the
					// drill-down stack top, or else from the element the collection reports as
					// zoomed.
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
			real.FileVersion = oldVersion;
		}
		void SerializeDrillDown(bool bWrite, IPersistBase real)
		{
			real.Serialize("WithinDownload", ref isDrilledDown, false);
			if(!isDrilledDown)
				return;
			int st = 0;
			object[] obj = null;
			if(bWrite)
			{
				if(drillDownStack != null)
					st = drillDownStack.Count;
				real.Serialize("DrillDownStack", ref st, 0);
				obj = drillDownStack.ToArray();
			}
			else
			{
				real.Serialize("DrillDownStack", ref st, 0);
				drillDownStack.Clear();
			}
			// Entries are written from the highest index down, and reading pushes them in the same
			// order, so the top of the stack after loading matches the top before saving.
			while(st > 0)
			{
				--st;
				DrillDownElement de;
				if(bWrite && obj != null)
					de = (DrillDownElement)obj[st];
				else
					de = new DrillDownElement();
				de = (DrillDownElement)real.Serialize("DrillDown" + st, de, null, ObjFlags.IPersistable);
				if(!bWrite && de != null)
					drillDownStack.Push(de);
			}
			if(!bWrite && drillDownStack.Count > 0)
				selectedElement = ((DrillDownElement)drillDownStack.Peek()).MapElement;
		}
		void SerializeCommands(bool bWrite, IPersistBase real)
		{
			int n = 0;
			if(bWrite)
				n = commandSlots.Length;
			// When reading, a stream with no stored size yields 7 slots; commandSlots must hold at
			// least that many entries.
			real.Serialize("BackupCommandsSize", ref n, 7);
			for(int i = 0; i < n; i++)
			{
				Command cmd = commandSlots[i];
				if(!bWrite)
					cmd = new Command(i);
				cmd = (Command)real.Serialize(null, cmd, "Command", ObjFlags.None);
				if(!bWrite)
					commandSlots[i] = cmd;
			}
		}
		/// <summary>
		/// Returns true only when the default map had to be loaded; throws if it still cannot be
		/// loaded.
		/// </summary>
		internal bool EnsureMapSource()
		{
			if(baseMap != null)
				return false;
			this.LoadMap("US\\Continental-USA-StatesAbrev.svg", true);
			if(baseMap != null)
				return true;
			throw new Exception("The MapSource file cannot be not found!");
		}
		void SerializeLabelArray(bool bWrite, IPersistBase real, string name, ref string[] strs)
		{
			int n = 0;
			if(bWrite)
			{
				if(strs != null)
					n = strs.Length;
				real.Serialize(name + "Len", ref n, 0);
			}
			else
			{
				real.Serialize(name + "Len", ref n, 0);
				// A stored length of 0 leaves the existing array unchanged when reading.
				if(n > 0)
					strs = new string[n];
			}
			for(int i = 0; i < n; i++)
				real.Serialize(name + i, ref strs[i]);
		}
		bool IGalleryTypeHitTest.HitTest(int strategy, PaintMarkBase pmb, int x, int y, out IUIObject result)
		{
			result = null;
			if(map.IsDesignMode)
				return false;
			if(drillDownActive)
			{
				if(fitWidth && horizontalScrollBar.IsHit(x, y))
				{
					result = defaultHitObject;
					return true;
				}
				if(fitHeight && verticalScrollBar.IsHit(x, y))
				{
					result = hitObject;
					return true;
				}
			}
			int index = 0;
			object me = this.HitTest(x, y, out index);
			if(me == null)
				return false;
			MapElement element = me as MapElement;
			if(element == null)
			{
				result = (IUIObject)me;
				return true;
			}
			// A region counts as hit only at the current detail level and only when it is shown.
			if(index != currentLevel || !element.ShowRegion)
				return false;
			result = element;
			return true;
		}
	}
}
