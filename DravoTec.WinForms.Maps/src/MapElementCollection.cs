/*
 * Keeps a map gallery's elements in a list that can be sorted by data text, so that names can be
 * found by binary search. Sorting also rewrites each element's CollectionIndex and ParentIndex to
 * match the new order. The add, insert and indexer-set members clear the sorted flag, and the
 * lookup and region-collection methods re-sort before use when it is clear. Other members walk the
 * elements to count, collect or pick those shown at a detail level, drive title text and hiding
 * during drill-down, and copy region data into chart arrays. Only the sorted and rebuildTotals
 * flags are persisted.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;

using DravoTec.WinForms;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Annotation;

namespace DravoTec.WinForms.Maps
{   
    /// <summary>
    /// Provides a base collection of MapElements.
    /// </summary>
    public sealed class MapElementCollection : System.Collections.CollectionBase, IList, DravoTec.WinForms.Internal.IPersistable
	{
		private MapGallery			mapGallery				= null;
		/// <summary>
		/// True once RebuildIndices has sorted InnerList. Adds, inserts and the indexer setter
		/// clear it, so the next lookup sorts again.
		/// </summary>
		bool sorted = false;
		/// <summary>
		/// Set true after region data is created or assigned, and set false once FillChartData has
		/// copied the values out.
		/// </summary>
		bool rebuildTotals = true;

		/// <summary>
		/// When false, UpdateVisibility returns at once unless forceApply is passed.
		/// CountVisibleRegions and AddElementTitle set it true, and UpdateVisibility clears it when
		/// it finishes.
		/// </summary>
		bool forceDefAtt = true;
		internal bool ForceApplyDefaultAttributes {
			get { return forceDefAtt; }
			set { 
				forceDefAtt = value;
			}
		}

		/// <summary>
		/// Initializes a new instance of the MapElementCollection class.
		/// </summary>
		public MapElementCollection()
		{
		}

		/// <summary>
		/// Initializes a new instance of the MapElementCollection class.
		/// </summary>
		/// <param name="mapGallery">The MapGallery to which this collection will belong when finished.</param>
		public MapElementCollection(MapGallery mapGallery)
		{
			this.mapGallery = mapGallery;
		}

		/// <summary>
		/// Gets or sets the element at the specified index.
		/// </summary>
		/// <value>The element at the specified index.</value>
		public MapElement this[int i]
		{
			get
			{ 
                // An index at or beyond Count yields null instead of throwing. A negative index
                // still reaches List and throws ArgumentOutOfRangeException.
                if (i < List.Count)
				    return (MapElement)List[i];
                else 
                    return null;
			} 

			// A new element may break the data-text order, so the next lookup re-sorts.
			set { List[i] = value; sorted = false; }
		}


        internal MapGallery MapGallery {
            get {
                return mapGallery;
            }

			// Pushes the gallery to each element already in the collection. Elements added later
			// are not updated here.
			set {
				mapGallery = value;
				foreach (MapElement me in this)
					me.MapGallery = value;
			}
		}

		#region IList Members

		/// <summary>
		/// Goes straight to InnerList, which bypasses CollectionBase's OnValidate and OnInsert
		/// hooks.
		/// </summary>
		int IList.Add(object value)
		{
			sorted = false;
			return InnerList.Add(value);
		}

		void IList.Insert(int index, object value)
		{
			InnerList.Insert(index, value);
			sorted = false;
		}
		#endregion

		/// <summary>
		/// Adds the elements in an array to the MapElementCollection.
		/// </summary>
		public void AddRange(MapElement[] items)
		{
			InnerList.AddRange(items);
			sorted = false;
		}

		/// <summary>
		/// Adds an element to the MapElementCollection.
		/// </summary>
		/// <param name="mapElement">The MapElement to add,</param>
		public void Add(MapElement mapElement)
		{
			// A single add is routed through AddRange, so the sorted flag is cleared in one place.
			AddRange(new MapElement[] { mapElement });
		}

		/// <summary>
		/// Gets the number of items in the MapElementCollection.
		/// </summary>
		/// <value>The number of items in the MapElementCollection.</value>
		public int Length
		{ 
			get { return InnerList.Count; } 
		}

        internal bool RebuildTotals {
            get {
                return rebuildTotals;
            }
            set {
                rebuildTotals = value;
            }
        }

		internal int FindIndexByText(string text, CultureInfo culture)
		{
			if (!sorted) {
				RebuildIndices();
            }

			// Builds a probe element that carries only the culture and text. BinarySearch returns
			// a negative value when there is no match, and callers treat any negative value as not
			// found.
			return InnerList.BinarySearch(new MapElement(null, culture, text), new MapElementDataTextComparer());
		}

        internal string ResolveDataText(string text, CultureInfo culture) {
            int pos = FindIndexByText(text, culture);
            // On a match, returns the stored element's DataText; otherwise returns the input
            // unchanged.
            return pos >= 0 ? this[pos].DataText : text;
        }

		internal void RebuildIndices()
		{
			// Stamps each element with its position before sorting, so old positions can be mapped
			// to new ones afterwards.
			int elements = Length;

			for (int i=0; i<elements; ++i)
				this[i].CollectionIndex = i;

			InnerList.Sort(new MapElementDataTextComparer());

			sorted = true;

			// Maps old position to new position. For example, an element that was at 3 and sorts
			// to 0 gives parentIndex[3] = 0.
			int[] parentIndex = new int[elements];

			for (int i=0; i<elements; ++i) {
				parentIndex[this[i].CollectionIndex] = i;
			}

			int index = 0;

			// ParentIndex still holds the parent's old position, so it is translated through the
			// map. Roots, which hold -1, are left alone.
			foreach (MapElement me in this) {
				me.CollectionIndex = index;
				if (me.ParentIndex >= 0)
					me.ParentIndex = parentIndex[me.ParentIndex];
				++index;
			}
		}

		internal MapElement FindByText(string text, CultureInfo culture)
		{
            int index = LookupIndex(text, culture);

            return index >= 0 ? this[index] : null;
		}

		internal int LookupIndex(string text, CultureInfo culture)
		{
			return FindIndexByText(text, culture);
		}

        internal void NotifyVisibleElements()
		{
			for (int i=0; i<Count; ++i)
			{
				MapElement me = this[i];

                // Only visible top-level elements get attributes applied. This needs mapGallery to
                // be set.
                if (me != null && me.Level == 0 && me.ShowRegion)
				    mapGallery.ApplyElementAttributes(me);
			}
		}

        /// <summary>
        /// The count is thrown away; the call is made only to reset each element's rule flag and
        /// changed text.
        /// </summary>
        internal void GetVisibleRegionCount()
        {
            int visibleRegions = 0;
            CountVisibleRegions(ref visibleRegions);
        }

        internal void CountVisibleRegions(ref int visibleRegions)
        {
            visibleRegions = 0;

            foreach (MapElement me in this)
            {
                // Clearing RuleRanYet lets the next UpdateVisibility apply attributes to this
                // element again.
                me.RuleRanYet = false;

                if (me.ShowRegion && me.Level == mapGallery.DetailLevel)
                    visibleRegions++;

                if (me.TextChanged)
                    me.ResetText();
            }

            forceDefAtt = true;
        }

        internal void ShowAllRegions()
		{
			foreach(MapElement me in this)
			{
				me.ShowRegion = true;

				if (me.Boundary != null)
					me.Boundary.Visible = true;

				if (me.Text != null)
					me.Text.Visible = true;
			}
		}

        internal void ClearRegionData()
        {
			foreach (MapElement me in this)
			{
				if (me.RegionData != null)
					me.RegionData = null;

				me.RuleRanYet = false;
			}
        }

        internal int AddElementTitle(MapElement element)
        {
            int index = element.CollectionIndex;

            // An index of -1 means the element has no position in the collection. Without a
            // gallery there are no titles to update, so both cases return -1.
            if (index == -1 || mapGallery == null)
                return -1;

            int titleIndex = 0;
            bool newTitle = false;
            TitleCollection titles = mapGallery.Map.Chart.Titles;

            // Reuses the gallery's current title and appends to it. Otherwise a new title is added
            // at the end and its index is recorded.
            if (mapGallery.CurrentTitleIndex != -1) {
                titleIndex = mapGallery.CurrentTitleIndex;
            } else {
                titleIndex = titles.Count;
                titles.Add(new TitleDockable());
                mapGallery.CurrentTitleIndex = titleIndex;
                newTitle = true;
            }

            TitleDockable title = titles[titleIndex];

            // Empty display text leaves the title text and font unchanged, but the hiding loop
            // below still runs.
            if (element.DisplayText.Length > 0 && title != null) {
                if (newTitle)
                    title.Text = element.DisplayText;
                else
                    title.Text = title.Text + mapGallery.TitleSeparator + element.DisplayText;

                mapGallery.TitleAdded = mapGallery.ScaleInfo.m_rcChart.top;

                Font font = mapGallery.TitleFont != null ? mapGallery.TitleFont : element.Font;
                title.Font = new Font(font.FontFamily, font.Size, font.Style);
            }

            // Root elements have their text hidden. Elements whose parent is not the chosen
            // element are hidden at the current detail level, with boundary and text hidden only
            // in ShowDefault mode. At other levels they lose their text unless they are at max
            // detail level. Direct children of the chosen element are not touched.
            foreach (MapElement me in this) {
                if (me.ParentIndex == -1) {
                    if (me.Text != null)
                        me.Text.Visible = false;
                } else if (me.ParentIndex != index) {
                    if (me.Level == mapGallery.DetailLevel) {
                        me.ShowRegion = false;

                        if (mapGallery.DrillDownMode == DrillDownMode.ShowDefault) {
                            if (me.Boundary != null)
                                me.Boundary.Visible = false;

                            if (me.Text != null)
                                me.Text.Visible = false;
                        }
                    } else if (me.Text != null && me.Level != mapGallery.MaxDetailLevel) {
                        me.Text.Visible = false;
                    }
                }
            }

            forceDefAtt = true;
            return index;
        }

        internal void CreateRegionData(CultureInfo culture)
        {
			foreach (MapElement me in this)
				me.RegionData = new ValueArray(mapGallery.Map.Chart.Data.Series);
			
            rebuildTotals = true;
        }

        internal void AssignRegionsFromNames(string[] dataText, CultureInfo culture) {
            if (mapGallery == null || mapGallery.Map == null)
                return;

                // Reads dataText[pointIndex] for every chart point, so dataText must hold at least
                // Points entries. Names that are not found are skipped.
                int count = mapGallery.Map.Chart.Data.Points;
                for (int pointIndex=0; pointIndex<count; ++pointIndex) {
                    int pos = FindIndexByText(dataText[pointIndex], culture);

                    if (pos < 0)
                        continue;

                    MapElement me = this[pos];

                    // Walks up to the root and gives each ancestor a new ValueArray, replacing any
                    // it had. The matched element itself keeps its RegionData.
                    while (me.ParentIndex >= 0) {
                        me = this[me.ParentIndex];
                        me.RegionData = new ValueArray(mapGallery.Map.Chart.Data.Series);
                    }
                }

            rebuildTotals = true;
        }

        internal int PointNumber
        {
            get {
                // Uses the same filter as FillChartData, so it equals the number of points that
                // FillChartData writes.
                int ret = 0;

                foreach (MapElement me in this)
                    if (me.ShowRegion && me.Level == mapGallery.DetailLevel)
                        ++ret;

                return ret;
            }
        }

        internal void FillChartData(IData data, ILabelCollection labels, int seriesCount) {
            int idx = 0;

			foreach (MapElement me in this) {
				if (me.ShowRegion && me.Level == mapGallery.DetailLevel) {
					// Point indices follow the sorted collection order. For example, visible
					// elements at positions 2 and 5 become points 0 and 1.
					me.PointIndex = idx;
					labels[idx] = me.DataText;

					// An element with null RegionData still gets a label and a point index, but no
					// Y values.
					for (int i=0; i<seriesCount && me.RegionData != null; ++i) {
						data.Y[i, idx] = me.RegionData[i];
					}

					++idx;
				}
			}

             rebuildTotals = false;
        }

        internal void RefreshVisibility()
        {
            UpdateVisibility(false);
        }

        internal void UpdateVisibility(bool forceApply)
		{
            if (!forceDefAtt && !forceApply)
                return;

            if (!sorted)
				RebuildIndices();

			foreach (MapElement me in this) {
				bool ruleRan = me.RuleRanYet;

				// forceApply ignores the element's own flag, but the ancestors' flags are still
				// checked below.
				if (ruleRan && forceApply)
					ruleRan = false;

				int parent = me.ParentIndex;

				// If any ancestor has already had its rule run, this element is skipped.
				while (!ruleRan && parent >= 0) {
					MapElement parentElement = this[parent];
					ruleRan = parentElement.RuleRanYet;
					parent = parentElement.ParentIndex;
				}

				// Only elements at max detail level get attributes applied here.
				if (ruleRan || me.Level != mapGallery.MaxDetailLevel)
					continue;

				bool shownForRule = false;

				// During drill-down in ShowDefault mode, a hidden region is shown briefly so that
				// ApplyElementAttributes treats it as visible. It is hidden again afterwards.
				if (mapGallery.WithinDrillDown && !me.ShowRegion && mapGallery.DrillDownMode == DrillDownMode.ShowDefault) {
					me.ShowRegion = true;
					shownForRule = true;
				}

				mapGallery.ApplyElementAttributes(me);

				if (shownForRule)
					me.ShowRegion = false;

				me.RuleRanYet = true;
            }

            mapGallery.DefaultAttributes.ForceDefaultAttributes = false;
            forceDefAtt = false;
		}

        internal VisibleMapRegions MaxDetailRegions
        {
            get { return CollectRegionsAtLevel(mapGallery.MaxDetailLevel); }
        }

		internal VisibleMapRegions GetDetailRegions()
		{
            return CollectRegionsAtLevel(mapGallery.DetailLevel);
		}

        internal VisibleMapRegions CollectRegionsAtLevel(int detail)
        {
			// Sorting first makes the order match what FindElementAt counts through.
			if (!sorted)
				RebuildIndices();

			VisibleMapRegions vmr = new VisibleMapRegions();

			foreach (MapElement element in this)
			{
				if (element.ShowRegion && element.Level == detail)
				{
					vmr.Add(element);
				}
			}

			return vmr;
        }

        internal int CountAtLevel(int detailLevel)
        {
			int visibleRegions = 0;

			foreach (MapElement element in this)
			{
				if (element.ShowRegion && element.Level == detailLevel)
				{
					visibleRegions++;
				}
			}

			return visibleRegions;
        }

        /// <summary>
        /// Returns the region-th visible element at the given level in sorted order; for example, a
        /// region of 2 gives the third match. Returns null if there are fewer matches.
        /// </summary>
        internal MapElement FindElementAt(int region, int detailLevel)
        {
			if (!sorted)
				RebuildIndices();

			int visibleRegions = 0;

			foreach (MapElement element in this)
			{
				if (element.ShowRegion && element.Level == detailLevel)
				{
					if (visibleRegions == region)
						return element;
					visibleRegions++;
				}
			}

			return null;
        }

        internal MapElement FindZoomedElement()
        {
            // Returns the first zoomed element in collection order.
            foreach (MapElement element in this)
                if (element.IsZoomedTo)
                    return element;

            return null;
        }

        internal void ResetAllElements()
        {
			foreach(MapElement me in this)
                me.ClearZoomedTo();
        }

        internal void UpdateMaxDetailFlags(int maxDetailLevel)
        {
			foreach(MapElement me in this)
            {
                me.IsMaxDetailLevel = me.Level == maxDetailLevel;
                me.BindExternalObjects();
            }
        }

        void IPersistable.Serialize(bool saving, IPersistBase persist)
        {
            // Only these two flags are persisted, each with a default of false.
            persist.Serialize("Sorted", ref sorted, false);
            persist.Serialize("RebuildTotals", ref rebuildTotals, false);
        }
    }
}
