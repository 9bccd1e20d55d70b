/*
 * Represents one region of a map gallery and links it to the chart. It holds the region's outline
 * and label annotations, its name texts, a detail level with a parent index that forms a
 * drill-down hierarchy, per-series region values, and the chart series and point it maps to.
 * Through IUIObject it fills the context-menu commands and dispatches their events, either to the
 * gallery (zoom, drill down, detail level) or to the UI object of its chart point. Tooltips and
 * links come from the ancestor shown at the gallery's current detail level, found by walking
 * ParentIndex. Serialize reads and writes its fields in one fixed key order, and on load it finds
 * the label again and rebinds the annotations to the element.
 */
using System;
using System.Collections;
using System.Globalization;
namespace DravoTec.WinForms.Maps
{
	using DravoTec.WinForms;
	using DravoTec.WinForms.Annotation;
	using DravoTec.WinForms.Internal;
	using DravoTec.WinForms.Internal.Highlight;
	using System.Drawing;

	public class MapElement : MapRegion, IUIObject, IPersistable, ICloneable, IHighlightObject
	{
		#region incapsulated fields

		private Font svgFont;
		/// <summary>
		/// Outline annotation of the region; GetObjectBounds starts from its bounds and
		/// UIValue.Color reports its color.
		/// </summary>
		private AnnotationObject boundary;
		/// <summary>
		/// Label annotation, either an AnnotationText or an AnnotationGroup whose text item
		/// FindTextAnnotation caches in textObject.
		/// </summary>
		private AnnotationObject text;
		/// <summary>
		/// Stays null when the label holds no AnnotationText; every text member checks for null and
		/// then does nothing or returns null/false.
		/// </summary>
		private AnnotationText textObject;
		/// <summary>
		/// Depth in the drill-down hierarchy, compared against gallery.DetailLevel and
		/// gallery.MaxDetailLevel.
		/// </summary>
		private int level;
		/// <summary>
		/// Index of the parent element in gallery.MapElementCollection; GetString stops climbing at
		/// -1.
		/// </summary>
		private int parentIndex;
		/// <summary>
		/// One value per series, indexed by series number (see the indexer and the $Value macro).
		/// </summary>
		private ValueArray regionData;
		private string toolTip;
		private AttributesBase regionAttributes;
		private bool textWithPath;
		private bool ruleRanYet;
		private MapGallery gallery;
		/// <summary>
		/// Cached display text; the DisplayText getter fills it lazily and ResetText restores the
		/// label to it.
		/// </summary>
		private string origDispText;
		/// <summary>
		/// Set when ApplyPointLabelFormat overwrites the label, cleared when ResetText restores it.
		/// </summary>
		private bool textChanged;
		/// <summary>
		/// Chooses between the zoom-out and zoom-to menu text and flips on each ZoomTo command.
		/// </summary>
		private bool isZoomedIn;
		/// <summary>
		/// Has this element been fully drilled down?
		/// </summary>
		private bool isMaxDetailLevel;
		private Link link;
		/// <summary>
		/// Region name used by ToString, the tooltip fallback, the Id lookup and the $DataText
		/// macro.
		/// </summary>
		private string dataText = string.Empty;
		private string svgText = string.Empty;
		/// <summary>
		/// -1 means the element is bound to no chart point; ApplyPointLabelFormat then does
		/// nothing.
		/// </summary>
		private int pointIndex = -1;
		/// <summary>
		/// -1 means no series; the $Value macro is then left unexpanded.
		/// </summary>
		private int winnerSeries = -1;
		private Color textColor = Color.Black;
		private ElementFontKind elementFont = ElementFontKind.MarkerFont;
		private bool showRegion = true;
		private int collectionIndex = -1;
		/// <summary>
		/// Formats region values in link URLs; the property setter maps null back to the invariant
		/// culture.
		/// </summary>
		private CultureInfo culture = CultureInfo.InvariantCulture;

		#endregion

		/// <summary>
		/// Leaves gallery null, so members that reach gallery need MapGallery assigned first.
		/// </summary>
		public MapElement()
		{
		}

		/// <summary>
		/// A null culture keeps the invariant default.
		/// </summary>
		internal MapElement(MapGallery gallery, CultureInfo culture)
		{
			this.gallery = gallery;
			if (culture != null)
			{
				Culture = culture;
			}
		}

		internal MapElement(MapGallery gallery, CultureInfo culture, string nameDataText)
		{
			dataText = nameDataText;
			this.gallery = gallery;
			if (culture != null)
			{
				Culture = culture;
			}
		}

		/// <summary>
		/// Chains to the name constructor; both the SVG text and the backup display text start as
		/// nameSVGText. text must be non-null because FindTextAnnotation calls GetType on it.
		/// </summary>
		internal MapElement(MapGallery gallery, CultureInfo culture, string nameDataText, string nameSVGText, AnnotationObject bound, AnnotationObject text, int level)
			: this(gallery, culture, nameDataText)
		{
			origDispText = svgText = nameSVGText;
			boundary = bound;
			this.text = text;
			this.level = level;
			FindTextAnnotation();
		}

		/// <summary>
		/// MemberwiseClone copies references, so the clone shares the same annotations, region
		/// values and link; BindExternalObjects then points those shared annotations at the clone.
		/// </summary>
		object ICloneable.Clone()
		{
			MapElement mapElement = (MapElement)MemberwiseClone();
			mapElement.BindExternalObjects();
			return mapElement;
		}

		/// <summary>
		/// Matches exact types only, so subclasses are not recognised. In a group the loop does not
		/// break, so the last AnnotationText wins; if none is found, textObject keeps its previous
		/// value.
		/// </summary>
		private void FindTextAnnotation()
		{
			if (text.GetType() == typeof(AnnotationText))
			{
				textObject = (AnnotationText)text;
				return;
			}
			if (text.GetType() != typeof(AnnotationGroup))
			{
				return;
			}
			AnnotationGroup annotationGroup = (AnnotationGroup)text;
			foreach (AnnotationObject annotationObject in (CollectionBase)annotationGroup.List)
			{
				if (annotationObject.GetType() == typeof(AnnotationText))
				{
					textObject = (AnnotationText)annotationObject;
				}
			}
		}

		internal int ParentIndex
		{
			get
			{
				return parentIndex;
			}
			set
			{
				parentIndex = value;
			}
		}

		internal int PointIndex
		{
			get
			{
				return pointIndex;
			}
			set
			{
				pointIndex = value;
			}
		}

		internal ValueArray RegionData
		{
			get
			{
				return regionData;
			}
			set
			{
				regionData = value;
			}
		}

		internal bool TextWithPath
		{
			get
			{
				return textWithPath;
			}
			set
			{
				textWithPath = value;
			}
		}

		/// <summary>
		/// Reads false and ignores writes when there is no text annotation.
		/// </summary>
		internal bool VisibleText
		{
			get
			{
				return textObject != null && textObject.Visible;
			}
			set
			{
				if (textObject == null)
				{
					return;
				}
				textObject.Visible = value;
			}
		}

		/// <summary>
		/// Null assignments are ignored, so a font once set is kept.
		/// </summary>
		internal Font SvgFont
		{
			get
			{
				return svgFont;
			}
			set
			{
				if (value == null)
				{
					return;
				}
				svgFont = value;
			}
		}

		internal void SetTextFont(Font font)
		{
			if (textObject == null)
			{
				return;
			}
			// Builds a new Font from family, size and style so the label does not hold the
			// caller's instance.
			textObject.Font = new Font(font.FontFamily, font.Size, font.Style);
		}

		internal ElementFontKind ElementFont
		{
			get
			{
				return elementFont;
			}
			set
			{
				elementFont = value;
			}
		}

		internal bool ShowRegion
		{
			get
			{
				return showRegion;
			}
			set
			{
				showRegion = value;
			}
		}

		internal bool RuleRanYet
		{
			get
			{
				return ruleRanYet;
			}
			set
			{
				ruleRanYet = value;
			}
		}

		internal int CollectionIndex
		{
			get
			{
				return collectionIndex;
			}
			set
			{
				collectionIndex = value;
			}
		}

		internal CultureInfo Culture
		{
			get
			{
				return culture;
			}
			set
			{
				if (value == null)
				{
					culture = CultureInfo.InvariantCulture;
					return;
				}
				culture = value;
			}
		}

		/// <summary>
		/// The setter never stores value itself: it makes a new Link hosted by the chart and copies
		/// only the macro-expanded URL, so a null value yields a link with a null URL.
		/// gallery.Map.Chart must be reachable.
		/// </summary>
		internal Link Link
		{
			get
			{
				return link;
			}
			set
			{
				string url;
				if (value == null)
				{
					url = null;
				}
				else
				{
					url = value.Url;
				}
				link = new Link();
				link.Init(this, (ILinkHost)gallery.Map.Chart, false);
				ApplyLinkUrl(value, link, url);
			}
		}

		/// <summary>
		/// Returns url unchanged when it is empty, has no macro per HasMacro, or dataText is empty.
		/// Example: "x?n=$DataText&amp;v=$Value" with dataText "North", winnerSeries 1 and
		/// regionData[1] = 5 gives "x?n=North&amp;v=5".
		/// </summary>
		private string ExpandLinkMacros(string url)
		{
			if (string.IsNullOrEmpty(url))
			{
				return url;
			}
			if (!HasMacro(url))
			{
				return url;
			}
			if (string.IsNullOrEmpty(dataText))
			{
				return url;
			}
			url = url.Replace("$DataText", dataText);
			url = url.Replace("$SVGText", svgText);
			if (textObject != null)
			{
				// $DisplayText and $Name both take the display text, and only when a label exists.
				string name = DisplayText;
				url = url.Replace("$DisplayText", name);
				url = url.Replace("$Name", name);
			}
			if (regionData == null)
			{
				return url;
			}
			// An empty formatted string leaves $Values in the URL.
			string values = regionData.FormatValues(culture);
			if (values.Length > 0)
			{
				// $Values is replaced before $Value; the other order would turn "$Values" into the
				// single value followed by "s".
				url = url.Replace("$Values", values);
			}
			if (winnerSeries >= 0)
			{
				url = url.Replace("$Value", regionData[winnerSeries].ToString(culture));
			}
			return url;
		}

		/// <summary>
		/// Sets the target URL to the expanded form of url.
		/// </summary>
		private void ApplyLinkUrl(Link source, Link target, string url)
		{
			target.Url = ExpandLinkMacros(url);
		}

		/// <summary>
		/// Writes the same target to both annotation links, so boundary and text must both exist.
		/// </summary>
		internal string Target
		{
			set
			{
				boundary.Link.Target = value;
				text.Link.Target = value;
			}
		}

		/// <summary>
		/// Only the first '$' is examined: "a$b" and a trailing "a$" count as macros, while
		/// "a$$b$c" returns false because the first '$' is doubled.
		/// </summary>
		private bool HasMacro(string value)
		{
			int index = value.IndexOf('$');
			if (index == -1)
			{
				return false;
			}
			if (index + 1 >= value.Length)
			{
				return true;
			}
			return value[index + 1] != '$';
		}

		internal bool TextChanged
		{
			get
			{
				return textChanged;
			}
		}

		internal string BackupDisplayText
		{
			get
			{
				return origDispText;
			}
			set
			{
				origDispText = value;
			}
		}

		internal MapGallery MapGallery
		{
			get
			{
				return gallery;
			}
			set
			{
				gallery = value;
			}
		}

		internal bool IsMaxDetailLevel
		{
			get
			{
				return isMaxDetailLevel;
			}
			set
			{
				isMaxDetailLevel = value;
			}
		}

		/// <summary>
		/// The flag is assigned after the collection-wide reset, so this element ends with the new
		/// value whatever the reset did to it.
		/// </summary>
		private void SetZoomedTo(bool zoomed)
		{
			gallery.MapElementCollection.ResetAllElements();
			isZoomedIn = zoomed;
		}

		internal bool IsZoomedTo
		{
			get
			{
				return isZoomedIn;
			}
		}

		internal void ClearZoomedTo()
		{
			isZoomedIn = false;
		}

		/// <summary>
		/// Adds values element-wise, for example [1,2] + [3,4] gives [4,6]. On a length mismatch it
		/// returns false and changes nothing. regionData must be non-null.
		/// </summary>
		internal bool MergeRegionValues(ValueArray values)
		{
			if (regionData.GetLength() != values.GetLength())
			{
				return false;
			}
			for (int i = 0; i < regionData.GetLength(); i++)
			{
				regionData[i] = regionData[i] + values[i];
			}
			return true;
		}

		/// <summary>
		/// Does nothing without a gallery, a label or a backup text, or while the element's level
		/// equals the current detail level; it writes only when the label differs from the backup.
		/// </summary>
		internal void ResetText()
		{
			if (gallery == null || textObject == null)
			{
				return;
			}
			if (Level == gallery.DetailLevel)
			{
				return;
			}
			if (origDispText == null)
			{
				return;
			}
			if (textObject.Text != origDispText)
			{
				textObject.Text = origDispText;
				textChanged = false;
			}
		}

		/// <summary>
		/// Replaces the label with the chart's macro expansion of the point-label format for this
		/// element's series and point, then marks the text as changed.
		/// </summary>
		internal void ApplyPointLabelFormat(AttributesBase attributes)
		{
			if (gallery == null || attributes == null)
			{
				return;
			}
			if (textObject == null)
			{
				return;
			}
			if (pointIndex <= -1)
			{
				return;
			}
			if (attributes.pointLabels.format == null)
			{
				return;
			}
			textObject.Text = gallery.Map.Chart.ExpandMacros(attributes.pointLabels.format, WinnerSeries, pointIndex, true);
			textChanged = true;
		}

		/// <summary>
		/// With includeText the result is the smallest rectangle covering both annotations, for
		/// example (0,0,10,10) and (5,5,10,10) give (0,0,15,15).
		/// </summary>
		internal Rectangle GetObjectBounds(bool includeText)
		{
			Rectangle result = boundary.ObjectBounds;
			if (includeText)
			{
				result = Rectangle.Union(result, text.ObjectBounds);
			}
			return result;
		}

		/// <summary>
		/// Climbs parents until the level is at most the detail level. Example: a level-3 element
		/// with detail level 1 returns its grandparent's link.
		/// </summary>
		private Link GetEffectiveLink()
		{
			int detailLevel = gallery.DetailLevel;
			MapElement mapElement = this;
			while (mapElement.Level > detailLevel)
			{
				mapElement = gallery.MapElementCollection[mapElement.ParentIndex];
			}
			return mapElement.Link;
		}

		internal void BindExternalObjects()
		{
			BindExternalObject(boundary);
			BindExternalObject(text);
		}

		private void BindExternalObject(AnnotationObject annotationObject)
		{
			if (annotationObject == null)
			{
				return;
			}
			// Only elements at the maximum detail level attach themselves; the others leave
			// ExternalUIObject as it is.
			if (!isMaxDetailLevel)
			{
				return;
			}
			annotationObject.ExternalUIObject = this;
		}

		internal void SetWinnerSeries(int series)
		{
			winnerSeries = series;
		}

		internal void SetDataText(string value)
		{
			dataText = value;
		}

		/// <summary>
		/// One method handles both directions, so every key must stay in the same order for save
		/// and load.
		/// </summary>
		void IPersistable.Serialize(bool save, IPersistBase persist)
		{
			FileContents fileContents = persist.FileContents;
			bool oldFormat = (persist.Flags & PersistenceFlags.OldFormat) != 0;
			persist.Serialize("Name", ref dataText);
			persist.Serialize("OrigSvgText", ref svgText);
			persist.Serialize("BackupDispText", ref origDispText);
			persist.Serialize("Level", ref level, 0);
			persist.Serialize("ParentIndex", ref parentIndex, 0);
			persist.Serialize("IsMaxDetailLevel", ref isMaxDetailLevel, false);
			// Annotations and region values are stored only when the file holds extensions and
			// the old format flag is clear.
			if ((fileContents & FileContents.Extensions) != 0 && !oldFormat)
			{
				// The returned object replaces the field, which on load installs the freshly read
				// annotations.
				boundary = (AnnotationObject)persist.Serialize("AnnotationObjectRegion", boundary, "AnnotationObject", ObjFlags.None);
				text = (AnnotationObject)persist.Serialize("AnnotationObjectText", text, "AnnotationObject", ObjFlags.None);
				if (!save)
				{
					// The loaded annotations are new objects, so the cached text item and the
					// back-references must be rebuilt.
					FindTextAnnotation();
					BindExternalObjects();
				}
				// On save the count is the current length; on load a ValueArray is created only
				// when count > 0, otherwise regionData keeps its previous value.
				int count = 0;
				ValueArray values = null;
				if (save)
				{
					if (regionData != null)
					{
						count = regionData.GetLength();
						values = regionData;
					}
					persist.Serialize("RegionDataObjSize", ref count, 0);
				}
				else
				{
					persist.Serialize("RegionDataObjSize", ref count, 0);
					if (count > 0)
					{
						regionData = new ValueArray(count);
						values = regionData;
					}
				}
				if (values != null)
				{
					for (int i = 0; i < count; i++)
					{
						double value = 0.0;
						if (save)
						{
							value = values[i];
						}
						// Each value has its own key, "RegionDataObj0", "RegionDataObj1" and so
						// on.
						persist.Serialize("RegionDataObj" + i, ref value, 0.0);
						if (!save)
						{
							values[i] = value;
						}
					}
				}
			}
			persist.Serialize("ToolTip", ref toolTip);
			// An unnamed string entry is read or written at this position; on load its value is
			// discarded.
			string reserved = null;
			persist.Serialize(null, ref reserved);
			persist.Serialize("PointNumber", ref pointIndex, -1);
			regionAttributes = (AttributesBase)persist.Serialize("AttributesBase", regionAttributes, "AttributesBase", ObjFlags.Memberwise);
			persist.Serialize("WinnerSeries", ref winnerSeries, -1);
			persist.Serialize("TextColor", ref textColor);
			persist.Serialize("TextWithPathBool", ref textWithPath, false);
			elementFont = (ElementFontKind)persist.Serialize("ElementFont", elementFont, ElementFontKind.MarkerFont);
			persist.Serialize("ShowRegion", ref showRegion, true);
			persist.Serialize("RanRule", ref ruleRanYet, false);
			persist.Serialize("ZoomedTo", ref isZoomedIn, false);
			persist.Serialize("CollIndex", ref collectionIndex, -1);
			// The culture is stored by name; a null name on load restores the invariant culture.
			string cultureName;
			if (culture != null)
			{
				cultureName = culture.Name;
			}
			else
			{
				cultureName = null;
			}
			persist.Serialize("Culture", ref cultureName);
			if (save)
			{
				return;
			}
			if (cultureName != null)
			{
				culture = new CultureInfo(cultureName);
			}
			else
			{
				culture = CultureInfo.InvariantCulture;
			}
		}

		/// <summary>
		/// Returns -1 when there is no PointAttributes. Otherwise it sets the text and enabled
		/// state of the map commands and returns the index of the map context menu. A display text
		/// with a line break is cut there, so "North\r\nCoast" gives the zoom-to string plus
		/// "North...".
		/// </summary>
		int IUIObject.GetCommandMenu()
		{
			if (PointAttributes == null)
			{
				return -1;
			}
			int lineBreak = -1;
			ICommandCollection commands = gallery.Map.Chart.Commands;
			if (DisplayText.Length > 0)
			{
				lineBreak = DisplayText.IndexOf("\r\n");
			}

			int commandIndex = commands.GetCommandIndexFromID(gallery.FirstCommand);
			Command command = null;
			if (commandIndex >= 0)
			{
				command = commands.GetCommandFromIndex(commandIndex);
				if (command != null)
				{
					if (isZoomedIn)
					{
						command.Text = gallery.LookupString("zoom_out");
					}
					else if (lineBreak != -1)
					{
						command.Text = gallery.LookupString("zoom_to") + DisplayText.Substring(0, lineBreak) + "...";
					}
					else
					{
						command.Text = gallery.LookupString("zoom_to") + DisplayText;
					}
				}
			}

			commandIndex = commands.GetCommandIndexFromID(gallery.FirstCommand + (int)MapCommandId.DrillDown);
			command = null;
			if (commandIndex >= 0)
			{
				command = commands.GetCommandFromIndex(commandIndex);
				if (command != null)
				{
					// When drill-down handlers are attached the command stays enabled with the
					// generic text; at the deepest level without handlers it is disabled.
					if (gallery.Map.DrillingDownAttached || gallery.Map.DrilledDownAttached || Level == gallery.MaxDetailLevel)
					{
						command.Enabled = gallery.Map.DrillingDownAttached || gallery.Map.DrilledDownAttached;
						command.Text = gallery.LookupString("drill_down");
					}
					else
					{
						if (lineBreak != -1)
						{
							command.Text = gallery.LookupString("drill_down_to") + DisplayText.Substring(0, lineBreak) + "...";
						}
						else
						{
							command.Text = gallery.LookupString("drill_down_to") + DisplayText;
						}
						command.Enabled = true;
					}
				}
			}

			commandIndex = commands.GetCommandIndexFromID(gallery.FirstCommand + (int)MapCommandId.CancelDrillDown);
			if (commandIndex >= 0)
			{
				command = commands.GetCommandFromIndex(commandIndex);
				if (command != null)
				{
					command.Enabled = gallery.WithinDrillDown || gallery.Map.CancellingDrillDownAttached || gallery.Map.CancelledDrillDownAttached;
				}
			}

			commandIndex = commands.GetCommandIndexFromID(gallery.FirstCommand + (int)MapCommandId.LessDetailed);
			if (commandIndex >= 0)
			{
				command = commands.GetCommandFromIndex(commandIndex);
				if (command != null)
				{
					command.Enabled = gallery.DetailLevel > 0;
				}
			}

			commandIndex = commands.GetCommandIndexFromID(gallery.FirstCommand + (int)MapCommandId.MoreDetailed);
			if (commandIndex >= 0)
			{
				command = commands.GetCommandFromIndex(commandIndex);
				if (command != null)
				{
					command.Enabled = gallery.DetailLevel < gallery.MaxDetailLevel;
				}
			}

			commandIndex = commands.GetCommandIndexFromID(gallery.FirstCommand + (int)MapCommandId.DetailLevel);
			if (commandIndex >= 0)
			{
				command = commands.GetCommandFromIndex(commandIndex);
				if (command != null)
				{
					command.Checked = false;
				}
			}

			// This command is fetched by index rather than by ID; its check mark follows the
			// point's label visibility.
			command = commands.GetCommandFromIndex(26);
			if (command != null)
			{
				command.Checked = PointAttributes.PointLabels.Visible;
			}
			return commands.GetCommandIndexFromID(gallery.FirstCommand + (int)MapCommandId.ContextMenuMap);
		}

		/// <summary>
		/// Three fixed IDs are handled here only for single-value regions, by editing point 0 at
		/// PointIndex; multi-value regions forward them to the chart point's UI object. Other IDs
		/// are taken relative to gallery.FirstCommand, and unknown ones are forwarded too. A
		/// repaint is requested only when SelectRegion or DrillDownTo returns true.
		/// </summary>
		void IUIObject.OnCommandEvent(object sender, CommandsEventArgs e, ref bool handled)
		{
			if (e.nID == -1)
			{
				return;
			}
			bool repaint = false;
			IUIObject pointObject = ((IPaintDCHost)gallery.Map.Chart).BuildUIObject(new SeriesPointIndex(WinnerSeries, pointIndex));
			switch (e.nID)
			{
			case 29466:
				if (RegionData.GetLength() != 1)
				{
					pointObject.OnCommandEvent(sender, e, ref handled);
				}
				else
				{
					gallery.Map.Chart.Points[0, PointIndex].PointLabels.Visible = !gallery.Map.Chart.Points[0, PointIndex].PointLabels.Visible;
				}
				break;
			case 29468:
				if (RegionData.GetLength() != 1)
				{
					pointObject.OnCommandEvent(sender, e, ref handled);
				}
				else
				{
					IContainerX container = gallery.Map.Chart;
					if (container != null)
					{
						Color[] colors = container.GetPaletteColors();
						// nID2 indexes the palette and is checked against its length first.
						if (colors != null && colors.Length > e.nID2)
						{
							gallery.Map.Chart.Points[0, PointIndex].Color = container.GetPaletteColors()[e.nID2];
						}
					}
				}
				break;
			case 29469:
				if (RegionData.GetLength() != 1)
				{
					pointObject.OnCommandEvent(sender, e, ref handled);
				}
				else
				{
					IContainerX container = gallery.Map.Chart;
					if (container != null)
					{
						Color[] colors = container.GetPaletteColors();
						if (colors != null && colors.Length > e.nID2)
						{
							gallery.Map.Chart.Points[0, PointIndex].PointLabels.TextColor = container.GetPaletteColors()[e.nID2];
						}
					}
				}
				break;
			default:
				switch (e.nID - gallery.FirstCommand)
				{
				case (int)MapCommandId.ZoomTo:
					if (!isZoomedIn)
					{
						repaint = gallery.SelectRegion(this);
					}
					else
					{
						gallery.UpdateActiveDrillDownElement();
					}
					// The zoom flag toggles after either branch, so repeated commands alternate
					// between selecting the region and leaving it.
					SetZoomedTo(!isZoomedIn);
					break;
				case (int)MapCommandId.DrillDown:
					repaint = gallery.DrillDownTo(this);
					break;
				case (int)MapCommandId.CancelDrillDown:
					gallery.NotifyDrillDown(this);
					break;
				case (int)MapCommandId.LessDetailed:
					gallery.DecreaseDetailLevel();
					break;
				case (int)MapCommandId.MoreDetailed:
					gallery.IncreaseDetailLevel();
					break;
				default:
					pointObject.OnCommandEvent(sender, e, ref handled);
					break;
				}
				break;
			}
			if (!repaint)
			{
				return;
			}
			gallery.RequestRepaint(RepaintFlags.DirtyDataChart);
		}

		HitType IHitTestElement.HitType
		{
			get
			{
				return HitType.Point;
			}
		}

		object IHitTestElement.ContextData
		{
			get
			{
				return null;
			}
		}

		bool IUIObject.MouseTrack(int x, int y)
		{
			return false;
		}

		object IUIObject.GetValue(UIValue value)
		{
			switch (value)
			{
			case UIValue.Point:
				return pointIndex;
			case UIValue.Series:
				return winnerSeries;
			case UIValue.Link:
				return GetEffectiveLink();
			case UIValue.Color:
				if (boundary == null)
				{
					return Color.Empty;
				}
				return boundary.Color;
			case UIValue.TextColor:
				if (text == null)
				{
					return Color.Empty;
				}
				return PointAttributes.PointLabels.TextColor;
			case UIValue.Container:
				return gallery.Map;
			}
			return null;
		}

		/// <summary>
		/// Resolves to the ancestor at the current detail level, or the topmost one when
		/// ParentIndex is -1. The tooltip expands the chart's tooltip format for that ancestor's
		/// series and point, or falls back to its name. The Id is "E," followed by the ancestor's
		/// index looked up by name.
		/// </summary>
		string IUIObject.GetString(UIString uistring)
		{
			MapElementCollection elements = gallery.MapElementCollection;
			MapElement element = this;
			while (element.Level > gallery.DetailLevel && element.ParentIndex != -1)
			{
				element = elements[element.ParentIndex];
			}
			switch (uistring)
			{
			case UIString.ToolTip:
				if (element.Point > -1 && element.WinnerSeries > -1)
				{
					Chart chart = gallery.Map.Chart;
					return chart.ExpandMacros(chart.ToolTipFormat, element.WinnerSeries, element.Point, true);
				}
				return element.DataText;
			case UIString.Id:
				return string.Format(CultureInfo.InvariantCulture, "E,{0}", gallery.MapElementCollection.LookupIndex(element.DataText, gallery.Culture));
			}
			return null;
		}

		/// <summary>
		/// Returns false when neither series nor point is set. With no data series the resolver
		/// gets point -1.
		/// </summary>
		bool IHighlightObject.IsHighlight(Chart chart, object sender, HighlightEventArgs args)
		{
			if (winnerSeries == -1 && pointIndex == -1)
			{
				return false;
			}
			if (chart.Data.Series <= 0)
			{
				args.Resolver = new SeriesPointResolver(chart, winnerSeries, -1);
			}
			else
			{
				args.Resolver = new SeriesPointResolver(chart, winnerSeries, pointIndex);
			}
			return true;
		}

		public override string ToString()
		{
			return dataText;
		}

		public override string DataText
		{
			get
			{
				return dataText;
			}
		}

		public override string SvgText
		{
			get
			{
				return svgText;
			}
		}

		public override AnnotationObject Boundary
		{
			get
			{
				return boundary;
			}
		}

		public override AnnotationObject Text
		{
			get
			{
				return text;
			}
		}

		public override int Level
		{
			get
			{
				return level;
			}
		}

		public override int WinnerSeries
		{
			get
			{
				return winnerSeries;
			}
		}

		public override double this[int series]
		{
			get
			{
				return regionData[series];
			}
		}

		public override int Point
		{
			get
			{
				return pointIndex;
			}
		}

		/// <summary>
		/// Null when there is no gallery; otherwise the chart point at WinnerSeries and PointIndex.
		/// </summary>
		public override PointAttributes PointAttributes
		{
			get
			{
				if (gallery != null)
				{
					return gallery.Map.Chart.Points[WinnerSeries, PointIndex];
				}
				return null;
			}
		}

		public override string DisplayText
		{
			get
			{
				// The cache is filled once, so later label rewrites by ApplyPointLabelFormat do
				// not change the value returned here.
				if (origDispText == null && textObject != null)
				{
					origDispText = textObject.Text;
				}
				return origDispText;
			}
			set
			{
				if (textObject == null)
				{
					FindTextAnnotation();
				}
				// The label link is looked up by the old label text before it is overwritten. A
				// text annotation must exist after FindTextAnnotation, because textObject is
				// dereferenced here.
				LabelLink labelLink = gallery.LabelLinks.FindLink(textObject.Text, LabelLinkSearchTypes.FromDisplay);
				textObject.Text = origDispText = value;
				if (gallery.MapData.DualData)
				{
					// In dual-data mode the current label is saved to OriginalLegends before it
					// may be replaced below.
					gallery.OriginalLegends[pointIndex] = gallery.Labels[pointIndex];
				}
				if (((ILabelLinkSettings)gallery.LabelLinks).GetDiffDisplayText())
				{
					gallery.Labels[pointIndex] = value;
				}
				if (labelLink == null)
				{
					return;
				}
				// IsDirty is saved and restored so that updating the link's display text does not
				// mark the label links as dirty.
				bool isDirty = gallery.LabelLinks.IsDirty;
				labelLink.DisplayText = value;
				gallery.LabelLinks.IsDirty = isDirty;
			}
		}

		public override Font Font
		{
			get
			{
				if (textObject == null)
				{
					return null;
				}
				return textObject.Font;
			}
			set
			{
				if (value == null)
				{
					return;
				}
				// For any kind other than LabelFont, a copy goes into the region attributes as the
				// marker font (creating them if needed) and no repaint is requested.
				if (ElementFont != ElementFontKind.LabelFont)
				{
					if (regionAttributes == null)
					{
						regionAttributes = new AttributesBase();
					}
					regionAttributes.markerFont = new Font(value.FontFamily, value.Size, value.Style);
					return;
				}
				SetTextFont(new Font(value.FontFamily, value.Size, value.Style));
				gallery.RequestRepaint(RepaintFlags.DirtyDataChart);
			}
		}

		/// <summary>
		/// Only when the gallery accepts the selection does it request a repaint and set the zoom
		/// flag.
		/// </summary>
		public override void ZoomTo()
		{
			if (!gallery.SelectRegion(this))
			{
				return;
			}
			gallery.RequestRepaint(RepaintFlags.DirtyDataChart);
			SetZoomedTo(true);
		}

		public override void DrillDownTo()
		{
			if (!gallery.DrillDownTo(this))
			{
				return;
			}
			// Data is refreshed and a repaint requested only after a successful drill-down.
			gallery.RefreshData(true);
			gallery.RequestRepaint(RepaintFlags.DirtyDataChart);
		}
	}
}
