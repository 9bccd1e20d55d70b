/*
 * Connects map drawing to a Chart as an extension and hands nearly all map state and behaviour to
 * a MapGallery it owns. Until a Chart is assigned, writes to CurrentGallery, DetailLevel,
 * MapSource, RegionAlternateTextColor, LabelLinkFile and WinnerSeriesType go into a
 * DeferredSettings buffer. The Chart setter replays that buffer once the chart is attached.
 * Attaching registers the Map and its gallery as chart extensions, hooks chart events that mark
 * the gallery's attributes changed, and installs the gallery as the chart's GalleryAttributes when
 * CurrentGallery is on. Persistence, ambient, keyboard and command calls are forwarded to the
 * gallery, and a file load makes the next Attach adopt the gallery already present among the
 * chart's extensions.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Globalization;
using System.Xml;
using System.Resources;

using DravoTec.WinForms;
using DravoTec.WinForms.Annotation;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;
using DravoTec.WinForms.Maps.Internal;


namespace DravoTec.WinForms.Maps
{
  [
  ToolboxItem(typeof(MapToolBoxItem)),
  DefaultProperty("Chart"),
  Designer(typeof(LinkedExtensionDesigner)),
  DebuggerDisplay("{this.ToString()} MapSource = {MapSource}")
  ]
  
  public class Map : Component, IExtensionX, IPersistable, IRequiresAmbient, IDisposable, ILinkedExtension, IKeyboardX
  {
    public Map()
    {
      currentGallery = true;
      // Passing true forces a new gallery. The buffer created on the next line keeps a reference
      // to this same instance.
      EnsureMapGalleryIsCreated(true);
      mapGalleryBuffer = new DeferredSettings(mapGallery);
    }

    #region Events

    // event WinnerCallBack
    #region event WinnerCallback
    public event WinnerCallbackEventHandler WinnerCallback;
    #endregion

    // event DetailLevelChanged
    #region event DetailLevelChanged
    public event MapDetailLevelChangedEventHandler DetailLevelChanged;
    #endregion

    // event DrillingDown
    #region event DrillingDown
    public event MapDrillingDownEventHandler DrillingDown;
    #endregion

    // event DrilledDown
    #region event DrilledDown
    public event MapDrilledDownEventHandler DrilledDown;
    #endregion

    // event CancellingDrillDown
    #region event CancellingDrillDown
    public event MapCancellingDrillDownEventHandler CancellingDrillDown;
    #endregion

    // event CancelledDrillDown
    #region event CancelledDrillDown
    public event MapCancelledDrillDownEventHandler CancelledDrillDown;
    #endregion
    #endregion

    /// <summary>
    /// Builds a gallery only when the field is null, so this accessor never returns null. The
    /// public properties below read the field directly instead.
    /// </summary>
    internal MapGallery MapGallery
    {
      get
      {
        EnsureMapGalleryIsCreated(false);
        return mapGallery;
      }
    }

    /// <summary>
    /// When alwaysCreate is true, a new MapGallery is always built, even if one exists; the
    /// constructor relies on this. When it is false, an existing gallery is kept.
    /// </summary>
    private void EnsureMapGalleryIsCreated(bool alwaysCreate)
    {
      if (!alwaysCreate && mapGallery != null)
      {
        return;
      }
      mapGallery = new MapGallery(this);
    }

    /// <summary>
    /// True only when the chart's current GalleryAttributes object is a type from the same assembly
    /// as Map, meaning a gallery from this library is active. False when no chart is set.
    /// </summary>
    private bool IsMyGallery
    {
      get
      {
        if (chart != null)
        {
          return chart.GalleryAttributes.GetType().Assembly == this.GetType().Assembly;
        }
        return false;
      }
    }

    /// <summary>
    /// Reads the chart field, which must already be set. The Chart setter calls this after adding
    /// the Map to the new chart's extensions, and IExtensionX.Attach is what assigns the field.
    /// </summary>
    internal void AttachChart()
    {
      // Both handlers only set the gallery's AttributesChanged flag. DetachChart removes them with
      // fresh delegates, which works because delegate removal matches on target and method.
      chart.AttributesChanged += new EventHandler(OnAttributesChanged);
      ((IHighlightManager)chart.Highlight).Highlighted += new HighlightEventHandler(OnHighlighted);
      // When the map gallery is not current, the chart keeps whatever gallery it already has.
      if (currentGallery)
      {
        chart.GalleryAttributes = mapGallery;
        // Random data is refreshed after the gallery swap so the chart's generated data follows
        // the newly installed gallery.
        chart.RandomData.Update();
      }
    }

    /// <summary>
    /// Unhooks the two handlers and refreshes random data, but leaves the chart's GalleryAttributes
    /// as they are.
    /// </summary>
    internal void DetachChart()
    {
      chart.AttributesChanged -= new EventHandler(OnAttributesChanged);
      ((IHighlightManager)chart.Highlight).Highlighted -= new HighlightEventHandler(OnHighlighted);
      chart.RandomData.Update();
    }

    internal bool IsChartAttached
    {
      get { return chart != null; }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal IAmbient Ambient
    {
      get { return ambient; }
    }

    internal bool IsDesignMode
    {
      get { return this.DesignMode; }
    }

    /// <summary>
    /// Caches the chart's font the first time it is read while a chart is attached. The Chart
    /// setter overwrites the cache for each new chart, and the cached font is kept after the chart
    /// is removed.
    /// </summary>
    internal Font Font
    {
      get 
      {
        if (font == null && chart != null)
        {
          font = chart.Font;
        }

        return font; 
      }
    }

    internal string TipMask
    {
      get { return this.Chart.AllSeries.PointLabels.Format; }
      // Writes are dropped while no chart is attached. Nothing is buffered for them.
      set
      {
        if ( chart != null )
        {
          this.Chart.AllSeries.PointLabels.Format = value;
        }
      }
    }

    /// <summary>
    /// Sets the flag without touching the chart, the buffer or the repaint, unlike the
    /// CurrentGallery setter.
    /// </summary>
    internal void SetCurrentGalleryState(bool value)
    {
      currentGallery = value;
    }

    // property CurrentGallery           
    #region Property CurrentGallery        
    [Category("Map"), DefaultValue(true)]
    public bool CurrentGallery
    {
      // With no chart, the getter reports true even if the buffer holds false. The buffered value
      // only takes effect when the Chart setter reads it.
      get { return IsChartAttached ? currentGallery : true; }
      set
      {
        if (IsChartAttached)
        {
          currentGallery = value;
          // Switching on installs the map gallery only if it is not already active, which avoids
          // resetting the chart's gallery needlessly.
          if (currentGallery)
          {
            if (!mapGallery.IsActive)
            {
              chart.GalleryAttributes = mapGallery;
            }
          }
          else if (mapGallery.IsActive)
          {
            // Switching off falls back to the Lines gallery only if the map gallery was active.
            // Any other active gallery is left alone.
            chart.Gallery = Gallery.Lines;
          }
          // Runs on every attached write, even when nothing changed, so the chart data and the
          // full series get redrawn.
          this.chart.RandomData.Update();
          Repaint(RepaintFlags.FullSeries | RepaintFlags.Update);
        }
        else
        {
          mapGalleryBuffer.SetCurrentGallery(value);
        }
      }
    }
    #endregion

    // property DataFormat
    #region Property DataFormat
    [Browsable(false)]
    public ValueFormat DataFormat
    {
      get
      {
        if (chart == null)
        {
          return null;
        }
        return chart.AxisY.DataFormat;
      }
    }
    #endregion

    // property DetailLevel
    #region Property DetailLevel
    [Category("Map"), DefaultValue(0)]
    public int DetailLevel
    {
      // The getter reads the gallery even when detached. For example, setting DetailLevel to 2
      // before a chart exists stores 2 in the buffer, while this still returns the gallery's own
      // level until the Chart setter applies the buffer.
      get { return mapGallery.DetailLevel; }
      set 
      {
        if (IsChartAttached)
        {
          mapGallery.DetailLevel = value;
        }
        else
        {
          mapGalleryBuffer.SetDetailLevel(value);
        }
      }
    }
    #endregion

    // property MaxDetailLevel
    #region Property MaxDetailLevel
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public int MaxDetailLevel
    {
      get { return mapGallery.MaxDetailLevel; }
    }
    #endregion

    // property LabelLinks
    #region Property LabelLinks
    [
      DefaultValue(null),
      DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
      Category("Map")
    ]     
    public LabelLinkCollection LabelLinks
    {
      get { return mapGallery.LabelLinks; }
    }
    #endregion

    // property LabelStyles
    #region Property LabelStyles
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public LabelStyles LabelStyles
    {
      get { return mapGallery.LabelStyles; }
      set { mapGallery.LabelStyles = value;}
    }
    #endregion

    // property LabelStylesSetting
    #region Property LabelStylesSettings
    [
    Category("Map"), 
    DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
    ]
    public LabelStylesSettings LabelStylesSettings
    {
      get { return mapGallery.LabelStylesSettings; }
    }
    #endregion

    // property MapSourceBasePath
    #region Property MapSourceBasePath
    [
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    Browsable(false), 
    EditorBrowsable(EditorBrowsableState.Never)
    ]
    public string MapSourceBasePath
    {
      get { return mapGallery.MapSourceBasePath; }
      set { mapGallery.MapSourceBasePath = value; }
    }
    #endregion

    // property MapSource                
    #region Property MapSource           
    [
    DefaultValue(DefaultMapSource), 
    Editor(typeof(Maps.Editors.MapExternalEditor), typeof(UITypeEditor)),
    Category("Map")
    ]
    public string MapSource
    {
      // When detached, returns the buffered value, which starts as DefaultMapSource and is not the
      // gallery's current source.
      get { return IsChartAttached ? mapGallery.MapSource : mapGalleryBuffer.GetMapSource(); }
      set 
      {
        if (IsChartAttached)
        {
          mapGallery.MapSource = value;
        }
        else
        {
          mapGalleryBuffer.SetMapSource(value);
        }
      }
    }
    #endregion
  
    // property TitleSeparator            
    #region Property TitleSeparator       
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public string TitleSeparator
    {
      get { return mapGallery.TitleSeparator; }
      set { mapGallery.TitleSeparator = value; }
    }
    #endregion

    //  property TitleFont          
    #region property TitleFont
    [
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
    Browsable(false)
    ]
    public Font TitleFont
    {
      get { return mapGallery.TitleFont; }
      set { mapGallery.TitleFont = value; }
    }
    #endregion

    //  property RegionAlternateTextColor          
    #region property RegionAlternateTextColor        
    [Category("Map")]     
    public Color RegionAlternateTextColor
    {
      get 
      {
        if (IsChartAttached)
        {
          return mapGallery.RegionAlternateTextColor;
        }
        else
        {
          return mapGalleryBuffer.GetRegionAlternateTextColor();
        }
      }
      set 
      {
        if (IsChartAttached)
        {
          mapGallery.RegionAlternateTextColor = value;
        }
        else
        {
          mapGalleryBuffer.SetRegionAlternateTextColor(value);
        }
      }
    }
    #endregion

    
    // property LabelLinkFile
    #region Property LabelLinkFile
    [Editor(typeof(LabelLinkEditor), typeof(UITypeEditor))]
    public string LabelLinkFile
    {
      // Detached reads return the buffer's value, which starts as an empty string.
      get { return IsChartAttached ? mapGallery.LabelLinkFile : mapGalleryBuffer.GetLabelLinkFile();  }
      set 
      {
        if (IsChartAttached)
        {
          mapGallery.LabelLinkFile = value;
        }
        else
        {
          mapGalleryBuffer.SetLabelLinkFile(value);
        }
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void SetLabelLinkFileWizard( string value )
    {
      // Goes straight to the gallery's label link collection and skips the buffer, whether or not
      // a chart is attached.
      mapGallery.LabelLinks.SetLabelLinkFile(value);
    }

    #endregion

    // property DefaultAttributes
    #region Property DefaultAttributes
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public DefaultAttributes DefaultAttributes
    {
      get { return mapGallery.DefaultAttributes; }
    }
    #endregion

    // property DefaultHighlightAttributes
    #region Property DefaultHighlightAttributes
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public PointAttributes DefaultHighlightAttributes
    {
      get { return mapGallery.DefaultHighlightAttributes; }
    }
    #endregion

    // property AnnotationObjectsList
    #region Property AnnotationObjectsList
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(null)]
    public AnnotationList AnnotationObjectsList
    {
      get { return mapGallery.AnnotationObjectsList; }
    }
    #endregion

    [Browsable(false)]
    public XmlDocument DummyLabelLinkFile
    {
      get { return mapGallery.DummyLabelLinkFile; }
    }

    // property MaxDetailRegions
    #region Property MaxDetailRegions
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
    public VisibleMapRegions MaxDetailRegions
    {
      get { return mapGallery.MaxDetailRegions; }
    }
    #endregion

    // property VisibleMapRegions
    #region Property VisibleMapRegions
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(null)]
    public VisibleMapRegions VisibleMapRegions
    {
      get { return mapGallery.VisibleMapRegions; }
    }
    #endregion

    // property DrillDownMapRegion
    #region Property DrillDownMapRegion
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(null)]
    public MapRegion DrillDownMapRegion
    {
      get { return mapGallery.DrillDownMapRegion; }
    }
    #endregion

    // property MapSeries[]
    #region Property MapSeries[]
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public PointAttributes this[string displaytext]
    {
      get
      {
        // Matches descriptor against the regions' display text (FromDisplay). The public
        // one-argument FindMapRegion matches against data labels instead. Returns null when no
        // region matches.
        MapRegion mapRegion = FindMapRegion(displaytext, LabelLinkSearchTypes.FromDisplay);
        if (mapRegion != null)
        {
          return mapRegion.PointAttributes;
        }
        return null;
      }
    }
    #endregion

    // property MapData
    #region Property MapData
    [Obsolete("When Map derived from Chart map.Data was confusing. Please use map.Data now"), Browsable(false)]
    public MapDataObj MapData
    {
      get { return this.Data; }
    }
    #endregion

    #region Property Data
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MapDataObj Data
    {
      get
      {
        // When the map gallery is not active, the result wraps the chart's own Y values. When it
        // is active, the result wraps the Y values of the gallery's loaded map data.
        if (!mapGallery.IsActive)
        {
          return new MapDataObj(chart.Data.Y);
        }
        
        // Active gallery with no map data loaded yields null rather than an empty wrapper.
        if (mapGallery.MapData == null)
        {
          return null;
        }
        // A new MapDataObj is created on each read, so callers should not expect the same instance
        // twice.
        return new MapDataObj (((IData)mapGallery.MapData.Data).Y);
      }
    }
    #endregion

    /// <summary>
    /// Does nothing until SetAmbient has supplied an ambient.
    /// </summary>
    internal void Repaint(RepaintFlags flags)
    {
      if (Ambient != null)
      {
        Ambient.Repaint(flags);
      }
    }

    /// <summary>
    /// These flags let the Raise/On methods below skip invoking an event that has no subscribers.
    /// </summary>
    internal bool WinnerAttached
    {
      get { return WinnerCallback != null; }
    }

    internal bool DetailLevelChangedAttached
    {
      get { return DetailLevelChanged != null; }
    }

    internal bool DrillingDownAttached
    {
      get { return DrillingDown != null; }
    }

    internal bool DrilledDownAttached
    {
      get { return DrilledDown != null; }
    }

    internal bool CancellingDrillDownAttached
    {
      get { return CancellingDrillDown != null; }
    }

    internal bool CancelledDrillDownAttached
    {
      get { return CancelledDrillDown != null; }
    }

    // property DrillDownMode            
    #region Property DrillDownMode        
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DrillDownMode DrillDownMode
    {
      get { return mapGallery.DrillDownMode; }
      set { mapGallery.DrillDownMode = value; }
    }
    #endregion

    // property WinnerSeriesType
    #region property WinnerSeriesType
    [Category("Map"), DefaultValue(WinnerSeriesType.Max)]
    public WinnerSeriesType WinnerSeriesType
    {
      get { return IsChartAttached ? mapGallery.WinnerSeriesType : mapGalleryBuffer.GetWinnerSeriesType(); }
      set 
      {
        if (IsChartAttached)
        {
          mapGallery.WinnerSeriesType = value;
        }
        else
        { 
          mapGalleryBuffer.SetWinnerSeriesType( value );
        }
      }
    }
    #endregion

    // property Culture
    #region property Culture
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CultureInfo Culture
    {
      get
      {
        // An explicit value wins. Without one, the chart's culture is used, and with no chart, the
        // thread's current culture.
        if (culture != null)
        {
          return culture;
        }
        return chart != null ? chart.Culture : CultureInfo.CurrentCulture;
      }
      set { culture = value; }
    }
    #endregion

    // property Chart
    #region property Chart
    [Browsable(false)]
    public Chart Chart
    {
      get { return chart; }
      set
      {
        // Returning early when the same chart is assigned again avoids detaching and then adding
        // the extensions a second time.
        if (chart == value)
        {
          return;
        }
        if (chart != null)
        {
          // Handlers are removed before the Map and gallery leave the old chart's extension list.
          DetachChart();
          chart.Extensions.Remove(mapGallery);
          chart.Extensions.Remove(this);
        }
        Chart newChart = value;
        if (newChart != null)
        {
          font = newChart.Font;
          // The Map is added before its gallery. AttachChart below needs the chart field, which
          // this setter never assigns itself.
          newChart.Extensions.Add(this);
          newChart.Extensions.Add(mapGallery);
          // A dirty buffer supplies the CurrentGallery value set while detached. Otherwise the map
          // gallery is made current by default.
          if (mapGalleryBuffer.IsDirty())
          {
            currentGallery = mapGalleryBuffer.GetCurrentGallery();
          }
          else
          {
            currentGallery = true;
          }
          AttachChart();
        }
        // Runs after AttachChart, so the replayed property writes see IsChartAttached and go to
        // the gallery instead of back into the buffer.
        if (mapGalleryBuffer.IsDirty())
        {
          mapGalleryBuffer.ApplyTo(this);
        }
        Repaint(RepaintFlags.FullSeries | RepaintFlags.Update);
      }
    }
    #endregion

    public int GetMapCommandID(MapCommandId id)
    {
      // Returns -1 when no gallery exists. Otherwise the gallery supplies the numeric command id
      // for id.
      if (mapGallery == null)
      {
        return -1;
      }
      return mapGallery.GetCommandId(id);
    }

    public Point ConvertPointToScale(Point pt)
    {
      // An empty point (0,0) is returned as Point.Empty without conversion, so a point at the
      // origin is never mapped through the gallery.
      if (!pt.IsEmpty && mapGallery != null)
      {
        return mapGallery.MapToChartPoint(pt);
      }
      return Point.Empty;
    }

    public Point[] ConvertPointsToScale(Point[] points)
    {
      // The output array has the same length and order as the input. Each element goes through
      // ConvertPointToScale, so (0,0) stays (0,0).
      Point[] newPoints = new Point[points.Length];
      int i = 0;
      foreach (Point p in points)
      {
        newPoints[i++] = ConvertPointToScale(p);
      }
      return newPoints;
    }


    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeRegionAlternateTextColor()
    {
      return mapGallery.ShouldSerializeRegionAlternateTextColor();
    }

    public MapRegion FindMapRegion(string descriptor)
    {
      // Uses FromData matching, so descriptor is compared against data-side labels rather than the
      // display text the indexer uses.
      return FindMapRegion(descriptor, LabelLinkSearchTypes.FromData);
    }

    public MapRegion FindMapRegion(string descriptor, LabelLinkSearchTypes labelLinkSearch)
    {
      return mapGallery.FindRegionByLabel(descriptor, labelLinkSearch);
    }

    public void CancelDrillDown()
    {
      if (mapGallery != null)
      {
        // A null region tells the gallery to leave drill-down rather than drill into a region.
        mapGallery.NotifyDrillDown(null);
      }
    }

    public void CancelZoom()
    {
      if (mapGallery != null)
      {
        mapGallery.RefreshSelectedRegion();
      }
    }

    /// <summary>
    /// Conditional attributes are recalculated first, and only when any exist, so UpdateView
    /// redraws with their results. A chart must be attached.
    /// </summary>
    public void Recalculate()
    {
      if (chart.ConditionalAttributes.Count > 0)
      {
        chart.ConditionalAttributes.Recalculate();
      }
      mapGallery.UpdateView();
    }

    public bool ExportMap(Stream stream)
    {
      // The success flag comes from the gallery's own write.
      return this.mapGallery.WriteToStream(stream);
    }

    public void ImportMap(Stream stream)
    {
      this.mapGallery.ReadFromStream(stream);
    }

    /// <summary>
    /// The WinnerAttached check guards against invoking a null delegate when no handler is
    /// subscribed. The Raise methods below follow the same pattern.
    /// </summary>
    protected internal void OnWinnerCallback(object sender, WinnerDelegateEventArgs wdea)
    {
      if (WinnerAttached)
      {
        WinnerCallback(sender, wdea);
      }
    }

    protected internal void OnDetailLevelChanged(object sender, EventArgs e)
    {
      if (DetailLevelChangedAttached)
      {
        DetailLevelChanged(sender, e);
      }
    }

    internal void RaiseDrillingDown(object sender, MapDrillEventArgs e)
    {
      if ( DrillingDownAttached )
      {
        DrillingDown(sender, e);
      }
    }

    internal void RaiseDrilledDown(object sender, EventArgs e)
    {
      if (DrilledDownAttached)
      {
        DrilledDown(sender, e);
      }
    }

    internal void RaiseCancellingDrillDown(object sender, MapDrillEventArgs e)
    {
      if (CancellingDrillDownAttached)
      {
        CancellingDrillDown(sender, e);
      }
    }

    internal void RaiseCancelledDrillDown(object sender, EventArgs e)
    {
      if (CancelledDrillDownAttached)
      {
        CancelledDrillDown(sender, e);
      }
    }

    /// <summary>
    /// Both chart event handlers only mark the gallery's attributes as changed, and the gallery
    /// decides later what to refresh.
    /// </summary>
    internal void OnAttributesChanged(object sender, EventArgs e)
    {
      mapGallery.AttributesChanged = true;
    }

    internal void OnHighlighted(object sender, HighlightEventArgs e)
    {
      mapGallery.AttributesChanged = true;
    }

    private void CheckExtensionLicense(IContainerX csx)
    {
      string message;
      // Asks the container about the "Maps" extension. Any result with the NoLicense bit set
      // throws, using the message the container returned.
      LicenseTypes license = csx.CheckExtension("Maps", out message);
      if ((license & LicenseTypes.NoLicense) != 0)
      {
        throw new LicenseException(this.GetType(), this, message);
      }
    }

    bool IExtensionX.Attach(IContainerX csx)
    {
      // A null container means detach. The AutoEmptyMaps style is cleared on the chart still held
      // in the field, then the field is cleared and false is returned.
      if (csx == null)
      {
        mapGallery.AttachMap(null);
        this.chart.RandomData.Style &= ~RandomDataStyles.AutoEmptyMaps;
        this.chart = null;
        return false;
      }

      // The license check runs before any state changes, so a failed check leaves the Map as it
      // was.
      CheckExtensionLicense(csx);
      this.chart = csx as Chart;
      this.chart.RandomData.Style |= RandomDataStyles.AutoEmptyMaps;      

      // attachChart is set only when a file-based load runs. In that case the chart's extension
      // list already holds a MapGallery instance, which replaces the one this Map created, and the
      // map is reloaded from its MapSource.
      if (this.attachChart)
      {
        // Replaces the gallery this Map created with the one restored into the chart's extensions,
        // then reloads it from its stored MapSource.
        mapGallery = (MapGallery)chart.Extensions.Find(typeof(MapGallery));
        mapGallery.AttachMap(this);
        mapGallery.LoadMap(mapGallery.MapSource, false);
        // Cleared so that later attaches go back to the normal path and keep the current gallery.
        this.attachChart = false;
      }
      else
      {
        mapGallery.AttachMap(this);
      }

      // Xml_Gallery repaint flag is sent only after the gallery is bound to this Map.
      Repaint(RepaintFlags.Xml_Gallery);
      return true;
    }

    ExtensionInfo IExtensionX.ExtensionInfo
    {
      get
      {
        // A new ExtensionInfo is built on every read. ActionMap carries one entry, keyed
        // "DataWizard".
        ExtensionInfo info = new ExtensionInfo();
        info.Name = "Maps";
        info.Version = 1;
        info.SelectChartGallery = "Select a Map";
        info.ActionMap = new StringDictionary();
        info.ActionMap.Add("DataWizard", "Adjust Data to Map");
        return info;
      }
    }

    bool IExtensionX.InitializeCommands(CommandCollection coll)
    {
      // The gallery registers its commands even when no chart is attached. The false return is the
      // same on both paths.
      mapGallery.HandleCommands(coll);
      if (chart == null)
      {
        return false;
      }
      // Reinstalls the map gallery whenever the chart holds different gallery attributes, whatever
      // the currentGallery field says.
      if (chart.GalleryAttributes != mapGallery)
      {
        chart.GalleryAttributes = mapGallery;
        chart.RandomData.Update();
      }
      return false;
    }

    IUIObject IExtensionX.GetUIObjectFromString(string[] tokens)
    {
      // For example, {"E","3"} returns MapElementCollection[3], with the index parsed by
      // int.Parse. Any other first token yields a MapGalleryTrack whose flag is true only for "H".
      if ( tokens[0] == "E" )
      {
        return mapGallery.MapElementCollection[int.Parse(tokens[1])];
      }
      else
      {
        return new MapGalleryTrack(tokens[0] == "H", mapGallery);
      }
    }

    internal const int BuildVersion = 2;

    void IPersistable.Serialize(bool saving, IPersistBase ps)
    {
      // savedVer holds the container's version so it can be restored at the end. Inside this call,
      // ps.FileVersion is the map's build number, which defaults to BuildVersion (2).
      int build = Map.BuildVersion, savedVer = ps.FileVersion;
      ps.Serialize("_Build", ref build, Map.BuildVersion);
      ps.FileVersion = build;

      // The gallery object is written into the stream only for non-file persistence. A file load
      // gets its gallery from the chart's extensions during Attach instead.
      if ((ps.Flags & PersistenceFlags.File) == 0)
      {
        mapGallery = (MapGallery)ps.Serialize("MapGallery", mapGallery, null, ObjFlags.CheckNull);
      }
      if ((ps.Flags & PersistenceFlags.File) != 0)
      {
        // Loading from a file, where saving is false, sets attachChart so the next
        // IExtensionX.Attach adopts and reloads the gallery. Saving leaves it false.
        this.attachChart = !saving;
      }
      else
      {
        this.attachChart = false;
      }

      // CurrentGallery is persisted with a default of true, under the map's build version, before
      // that version is restored.
      ps.Serialize("CurrentGallery", ref currentGallery, true);
      ps.FileVersion = savedVer;
    }

    void IRequiresAmbient.SetAmbient(IAmbient am)
    {
      // The ambient is stored for Repaint and also forwarded to the gallery when one exists.
      ambient = am;
      if (mapGallery != null)
      {
        mapGallery.SetAmbient(am);
      }
    }

    void IDisposable.Dispose()
    {
      // Clears only the chart reference. Event handlers and extension registrations are left
      // untouched.
      chart = null;
    }

    bool IKeyboardX.KeyDown(KeyEventArgs e)
    {
      // The keyboard and focus calls return false with no gallery. Otherwise the gallery's result
      // says whether it handled the call.
      if (mapGallery == null)
      {
        return false;
      }
      return mapGallery.HandleKeyDown(e);
    }

    bool IKeyboardX.KeyUp(KeyEventArgs e)
    {
      if (mapGallery == null)
      {
        return false;
      }
      return mapGallery.HandleKeyUp(e);
    }

    bool IKeyboardX.SetFocus(bool focus)
    {
      if (mapGallery == null)
      {
        return false;
      }
      return mapGallery.OnFocusChanged(focus);
    }
  
    /// <summary>
    /// Holds values written while no chart is attached. Each setter marks the buffer dirty, and
    /// ApplyTo replays the values through Map's public setters and then clears the flag.
    /// </summary>
    internal class DeferredSettings
    {
      public DeferredSettings(MapGallery gallery)
      {
        this.mapGallery = gallery;
        // Color.Empty is the starting value for the alternate text color, so an ApplyTo with no
        // color set writes Color.Empty.
        this.regionAlternateTextColor = Color.Empty;
      }

      /// <summary>
      /// Dirty is true once any setter has run since the last ApplyTo.
      /// </summary>
      public bool IsDirty()
      {
        return this.dirty;
      }

      public void SetDirty(bool dirty)
      {
        this.dirty = dirty;
      }

      public void ApplyTo(Map map)
      {
        // A clean buffer is never replayed, so the defaults below reach the gallery only after at
        // least one setter has run.
        if (!this.dirty)
        {
          return;
        }
        // Every field is written, not only the ones that changed. MapSource goes last, so changing
        // the order changes which values the gallery already holds when the source is assigned.
        map.DetailLevel = this.GetDetailLevel();
        map.RegionAlternateTextColor = this.GetRegionAlternateTextColor();
        map.WinnerSeriesType = this.GetWinnerSeriesType();
        // While attached, this setter also refreshes random data and repaints.
        map.CurrentGallery = this.GetCurrentGallery();
        map.LabelLinkFile = this.labelLinkFile;
        map.MapSource = this.GetMapSource();
        this.dirty = false;
      }

      public string GetLabelLinkFile()
      {
        return this.labelLinkFile;
      }

      public void SetLabelLinkFile(string linkFile)
      {
        this.labelLinkFile = linkFile;
        this.SetDirty(true);
      }

      public bool GetCurrentGallery()
      {
        return this.currentGallery;
      }

      public void SetCurrentGallery(bool value)
      {
        this.currentGallery = value;
        this.SetDirty(true);
      }


      public int GetDetailLevel()
      {
        return this.detailLevel;
      }

      public void SetDetailLevel(int level)
      {
        this.detailLevel = level;
        this.SetDirty(true);
      }

      public string GetMapSource()
      {
        return this.mapSource;
      }

      public void SetMapSource(string mapSource)
      {
        this.mapSource = mapSource;
        this.SetDirty(true);
      }

      public Color GetRegionAlternateTextColor()
      {
        return this.regionAlternateTextColor;
      }

      public void SetRegionAlternateTextColor(Color color)
      {
        this.regionAlternateTextColor = color;
        this.SetDirty(true);
      }

      public WinnerSeriesType GetWinnerSeriesType()
      {
        return this.winnerSeriesType;
      }

      public void SetWinnerSeriesType(WinnerSeriesType value)
      {
        this.winnerSeriesType = value;
        this.SetDirty(true);
      }

      private MapGallery mapGallery;
      private bool dirty = false;
      private int detailLevel = 0;
      private Color regionAlternateTextColor;
      private bool currentGallery = true;
      /// <summary>
      /// A detached MapSource read sees this default until SetMapSource runs.
      /// </summary>
      private string mapSource = Map.DefaultMapSource;
      private string labelLinkFile = string.Empty;
      private WinnerSeriesType winnerSeriesType = Maps.WinnerSeriesType.Max;
    }
    /// <summary>
    /// A relative path. The gallery resolves it, and MapSourceBasePath is exposed on the gallery
    /// for that.
    /// </summary>
    internal const string DefaultMapSource = @"US\Continental-USA-StatesAbrev.svg";
    private Chart chart;
    private IAmbient ambient;
    private CultureInfo culture;
    private Font font;
    private MapGallery mapGallery;
    /// <summary>
    /// Says whether the map gallery should be installed as the chart's gallery attributes. The
    /// Chart setter resets it from the buffer or to true on each attach.
    /// </summary>
    private bool currentGallery;
    /// <summary>
    /// Shares the gallery instance created in the constructor. It is replayed by the Chart setter.
    /// </summary>
    private DeferredSettings mapGalleryBuffer;
    /// <summary>
    /// True only between a file load in Serialize and the next IExtensionX.Attach, which clears it.
    /// </summary>
    private bool attachChart = false;
  }
}
