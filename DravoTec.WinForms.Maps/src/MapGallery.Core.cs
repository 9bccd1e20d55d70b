using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Xml;
using DravoTec.WinForms.Annotation;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Maps
{
	/// <summary>
	/// The state of the map gallery and the members the other MapGallery files build on: loading the
	/// map from SVG, the detail level and the settings the Map passes through.
	/// </summary>
	public partial class MapGallery : IGalleryTypeEx, IPersistable, IScrollBarContainer, IGalleryTypeHitTest
	{
		private const int ScrollBarSize = 16;

		private Map map;
		private MapElementCollection elements;
		private LabelLinkCollection labelLinks;
		private Annotations annotations;
		private LabelStylesSettings labelStylesSettings;
		private DefaultAttributes defaultAttributes;
		private PointAttributes pointAttributes;
		private PointStyleSnapshot chartAttachment = new PointStyleSnapshot();
		private IDualData dualData;
		private EmbeddedScrollBar horizontalScrollBar, verticalScrollBar;
		private IUIObject horizontalTrack, verticalTrack;
		private CommandCollection commands;
		private Command[] commandSlots = new Command[7];
		private ResourceSet resourceSet;
		private Stack drillDownStack = new Stack();
		private MapElement selectedElement;
		private TitleDockable titleDock;
		private VisibleMapRegions visibleRegions;
		private string[] cachedLabels, cachedSeries;
		private string baseMap, mapSourceBasePath, titleSeparator = " - ";
		private Font titleFont;
		private Color alternateTextColor = Color.Empty;
		private Size mapSize;
		private Rectangle highlightBounds, clientBounds;
		private LabelStyles labelStyles = LabelStyles.ShowRegionBorders;
		private DrillDownMode drillDownMode = DrillDownMode.ShowDefault;
		private WinnerSeriesType winnerSeriesType = WinnerSeriesType.Max;
		/// <summary>
		/// maxDetailLevel stays -1 until a map is loaded, and while it is negative DetailLevel
		/// stores any value without clamping.
		/// </summary>
		private int commandBaseId, currentLevel, maxDetailLevel = -1, titleIndex = -1, titleAdded;
		private int scrollPositionX, scrollPositionY, maxScrollX, maxScrollY;
		private double baseZoom = 1d, zoomFactor = 1d, offsetX, offsetY, alternateOffsetX, alternateOffsetY;
		private bool drillDownActive, isDrilledDown, fitWidth, fitHeight, isInitialized, repaintRequested, activeFlag;
		private bool isPendingAttach, isAttached, raisingDrillEvent, hasSelection, scrollPositionSet, needsRedraw;
		private bool labelStylesChanged, isLabelSearchEnabled = true, hasCustomCulture, hasChanged;

		public MapGallery()
			: this(null)
		{
		}

		/// <summary>
		/// map may be null, as the public constructor passes. Ambient and Culture then fall back,
		/// and LoadMap returns false.
		/// </summary>
		internal MapGallery(Map map)
		{
			this.map = map;
			elements = new MapElementCollection(this);
			labelLinks = new LabelLinkCollection(this);
			annotations = new Annotations();
			labelStylesSettings = new LabelStylesSettings(this);
			defaultAttributes = new DefaultAttributes();
			// ReadFromStream sets this back-reference again after reading.
			defaultAttributes.MapGallery = this;
			pointAttributes = new PointAttributes();
			horizontalScrollBar = new EmbeddedScrollBar(true, this);
			verticalScrollBar = new EmbeddedScrollBar(false, this);
			MapGalleryTrack track = new MapGalleryTrack(true, this);
			// Each track is given its scroll bar before it is stored.
			track.ScrollBar(horizontalScrollBar);
			horizontalTrack = track;
			track = new MapGalleryTrack(false, this);
			track.ScrollBar(verticalScrollBar);
			verticalTrack = track;
		}

		internal Map Map
		{
			get { return map; }
		}

		internal MapElementCollection MapElementCollection
		{
			get { return elements; }
		}

		internal LabelLinkCollection LabelLinks
		{
			get { return labelLinks; }
		}

		/// <summary>
		/// The labels of the points the chart shows: one per region while dual data is on.
		/// </summary>
		internal ILabelCollection Labels
		{
			get { return dualData != null ? ((IData)dualData.Data).Labels : map.Chart.Data.Labels; }
		}

		/// <summary>
		/// The labels of the chart's own data points.
		/// </summary>
		internal ILabelCollection OriginalLegends
		{
			get { return dualData != null ? dualData.RawData.Labels : map.Chart.Data.Labels; }
		}

		internal ScaleInfoBase ScaleInfo
		{
			get { return map.Chart.ScaleInfo; }
		}

		internal IAmbient Ambient
		{
			get { return map != null ? map.Ambient : null; }
		}

		internal CultureInfo Culture
		{
			get { return map != null ? map.Culture : CultureInfo.CurrentCulture; }
		}

		/// <summary>
		/// Kept within 0..MaxDetailLevel once a map is loaded. A change rebuilds the regions'
		/// data for the new level and raises DetailLevelChanged.
		/// </summary>
		internal int DetailLevel
		{
			get { return currentLevel; }
			set
			{
				// With maxDetailLevel 3, a value of 5 becomes 3 and -2 becomes 0. The comparison
				// below uses the clamped value, so a request that clamps to the current level does
				// nothing.
				if (maxDetailLevel >= 0)
					value = Math.Max(0, Math.Min(value, maxDetailLevel));
				if (value == currentLevel)
					return;
				currentLevel = value;
				// Cleared so that VisibleMapRegions is rebuilt for the new level on its next read.
				visibleRegions = null;
				UpdateCommandStates();
				ResetLabels(true);
				elements.RebuildTotals = true;
				isInitialized = true;
				RefreshData(true);
				repaintRequested = true;
				// Raised after RefreshData, so handlers see the new level's data.
				if (map != null)
					map.OnDetailLevelChanged(this, EventArgs.Empty);
				RequestRepaint(RepaintFlags.RepaintAll);
			}
		}

		internal int MaxDetailLevel
		{
			get { return maxDetailLevel; }
		}

		internal int TitleAdded
		{
			get { return titleAdded; }
			set { titleAdded = value; }
		}

		internal int CurrentTitleIndex
		{
			get { return titleIndex; }
			set { titleIndex = value; }
		}

		internal int FirstCommand
		{
			get { return commandBaseId; }
		}

		internal bool WithinDrillDown
		{
			get { return isDrilledDown; }
		}

		internal bool IsActive
		{
			get { return activeFlag; }
		}

		internal bool AttributesChanged
		{
			set { repaintRequested = value; }
		}

		internal IDualData MapData
		{
			get { return dualData; }
		}

		internal LabelStyles LabelStyles
		{
			get { return labelStyles; }
			set
			{
				labelStyles = value;
				labelStylesChanged = true;
				RequestRepaint(RepaintFlags.Smart);
			}
		}

		internal LabelStylesSettings LabelStylesSettings
		{
			get { return labelStylesSettings; }
		}

		internal string MapSource
		{
			get { return baseMap; }
			set { LoadMap(value, false); }
		}

		internal string MapSourceBasePath
		{
			get { return mapSourceBasePath; }
			set { mapSourceBasePath = value; }
		}

		internal string TitleSeparator
		{
			get { return titleSeparator; }
			set { titleSeparator = value; }
		}

		internal Font TitleFont
		{
			get { return titleFont; }
			set { titleFont = value; }
		}

		internal string LabelLinkFile
		{
			get { return labelLinks.LabelLinkFile; }
			set { labelLinks.LabelLinkFile = value; }
		}

		internal DefaultAttributes DefaultAttributes
		{
			get { return defaultAttributes; }
		}

		internal PointAttributes DefaultHighlightAttributes
		{
			get { return pointAttributes; }
		}

		internal AnnotationList AnnotationObjectsList
		{
			get { return annotations.List; }
		}

		internal XmlDocument DummyLabelLinkFile
		{
			get { return LabelLinkCollection.BuildXml(MaxDetailRegions); }
		}

		internal VisibleMapRegions MaxDetailRegions
		{
			get { return elements.MaxDetailRegions; }
		}

		internal VisibleMapRegions VisibleMapRegions
		{
			get
			{
				// Built on first read and cached until DetailLevel or LoadMap clears it.
				if (visibleRegions == null)
					visibleRegions = elements.GetDetailRegions();
				return visibleRegions;
			}
		}

		internal MapRegion DrillDownMapRegion
		{
			// Peek gives the most recently pushed region. With an empty stack this is null.
			get { return drillDownStack.Count > 0 ? ((DrillDownElement)drillDownStack.Peek()).MapElement : null; }
		}

		internal DrillDownMode DrillDownMode
		{
			get { return drillDownMode; }
			set { drillDownMode = value; }
		}

		internal WinnerSeriesType WinnerSeriesType
		{
			get { return winnerSeriesType; }
			set
			{
				winnerSeriesType = value;
				UpdateView();
			}
		}

		internal Size MapSvgSize
		{
			set { mapSize = value; }
		}

		/// <summary>
		/// Leaves a zoomed-in view: back to the drilled-down region, or to the whole map.
		/// </summary>
		internal void UpdateActiveDrillDownElement()
		{
			selectedElement = null;
			hasSelection = false;
			ResetScrollState();
			// The view returns to that region's bounds only while drilled down with a region on
			// the stack. Otherwise zoom goes back to 1 and both fit flags clear.
			if (isDrilledDown && drillDownStack.Count > 0)
			{
				highlightBounds = clientBounds;
				drillDownActive = true;
			}
			else
			{
				drillDownActive = fitWidth = fitHeight = false;
				zoomFactor = 1d;
				highlightBounds = Rectangle.Empty;
			}
		}

		/// <summary>
		/// Reads the map from the SVG file the source names (resolved as MapLoader.ResolvePath
		/// says) and starts it at the whole-map view. A default map that can't be found only
		/// returns false; any other source throws.
		/// </summary>
		internal bool LoadMap(string source, bool isDefault)
		{
			// Without a Map nothing can load. A null source leaves the current map in place.
			if (map == null || source == null)
				return false;
			MapLoader loader = new MapLoader(this);
			string path = loader.ResolvePath(source, mapSourceBasePath);
			MapElementCollection loaded;
			try
			{
				// When ResolvePath gives null, the source goes to the loader as given.
				loaded = loader.LoadMap(path != null ? path : source);
			}
			catch (IOException)
			{
				if (isDefault)
					return false;
				throw;
			}
			// Nothing has been assigned yet, so a null result leaves the previous map and view
			// untouched.
			if (loaded == null)
				return false;
			elements = loaded;
			elements.MapGallery = this;
			maxDetailLevel = loader.MaxDepth;
			// The old level is kept where it fits. Level 2 stays 2 on a map of depth 4 but becomes
			// 1 on a map of depth 1.
			currentLevel = Math.Max(0, Math.Min(currentLevel, maxDetailLevel));
			baseMap = source;
			// The drill-down stack, selection and zoom all refer to the old map's regions, so they
			// are reset together.
			drillDownStack.Clear();
			isDrilledDown = drillDownActive = hasSelection = false;
			selectedElement = null;
			highlightBounds = clientBounds = Rectangle.Empty;
			zoomFactor = 1d;
			ResetScrollState();
			if (map.Chart != null)
				RemoveTitle();
			titleDock = null;
			cachedLabels = cachedSeries = null;
			visibleRegions = null;
			elements.RebuildTotals = true;
			isInitialized = true;
			// An empty link collection keeps its flag.
			if (labelLinks.Count > 0)
				labelLinks.IsDirty = true;
			UpdateCommandStates();
			RefreshData(true);
			RequestRepaint(RepaintFlags.RepaintAll);
			return true;
		}

		/// <summary>
		/// Saves the gallery (map, links, settings and view) through the chart's persister.
		/// </summary>
		internal bool WriteToStream(Stream stream)
		{
			// Without a chart the stream is left untouched and false is returned.
			if (map == null || map.Chart == null)
				return false;
			((IPersistable)this).Serialize(true, ((IContainerX)map.Chart).CreateBinaryWriter(stream));
			return true;
		}

		internal void ReadFromStream(Stream stream)
		{
			// Unlike WriteToStream, a missing chart is not reported here.
			if (map == null || map.Chart == null)
				return;
			((IPersistable)this).Serialize(false, ((IContainerX)map.Chart).CreateBinaryReader(stream));
			// After reading, the back-reference and ambient are set again and any pending attach
			// is dropped.
			defaultAttributes.MapGallery = this;
			SetAmbient(Ambient);
			isPendingAttach = false;
			RequestRepaint(RepaintFlags.RepaintAll);
		}

		/// <summary>
		/// The file in the application's folder.
		/// </summary>
		internal static string ResolveAppPath(string file)
		{
			// This is relative to the application base directory, not the working directory.
			// Path.Combine returns an absolute file unchanged.
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
		}
	}
}
