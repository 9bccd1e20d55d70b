/*
 * Keeps an ordered list of LabelLink entries that map data text, SVG text and display text to one
 * another for a MapGallery, and can fill that list from an XML label-link file. Entries come in
 * through Add, AddRange, the indexer or the file loader. Each of these gives the entry this
 * collection as its owner, and each except the indexer marks the collection dirty, which asks the
 * gallery for a repaint. ResolveDataText sorts the list only when it is needed and then finds
 * entries by binary search. FindLink and FindDataText instead scan the list in its current order.
 */
namespace DravoTec.WinForms.Maps {
    using DravoTec.WinForms;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Globalization;
    using DravoTec.WinForms.Internal;
    using System.Xml;
    using System.IO;

    public sealed class LabelLinkCollection : CollectionBase, IList, ILabelLinkSettings, IPersistable {
        bool isDirty;
        string labelLinkFile;
        MapGallery mapGallery;
        bool isSorted;
        bool diffDisplayText;
        /// <summary>
        /// Passed to every LabelLink this collection creates and used for case-folding XML element
        /// names; links created earlier keep whatever culture they were given.
        /// </summary>
        System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.InvariantCulture;
        /// <summary>
        /// Selects which field the sorted lookup matches: SvgText when true, DataText when false.
        /// </summary>
        bool svgTextSort = true;

        public LabelLinkCollection() {
        }

        internal LabelLinkCollection(MapGallery mg) {
            this.mapGallery = mg; }
        public MapGallery MapGallery { get { return this.mapGallery;  } set { this.mapGallery = value; } }

        /// <summary>
        /// A null value falls back to the invariant culture, so the culture is never null.
        /// </summary>
        public System.Globalization.CultureInfo Culture { get { return this.culture;  } set {
                if (value == null) {
                    this.culture = (System.Globalization.CultureInfo.InvariantCulture);
                } else {
                    this.culture = value;
                }
            }
        }

        /// <summary>
        /// Setting this, to either value, also asks an attached gallery to repaint with
        /// SeriesDataResized; with no gallery only the flag changes.
        /// </summary>
        internal bool IsDirty {
            get {
                return this.isDirty;
            }
            set {
                this.isDirty = value;
                if (this.mapGallery != null) {
                    this.mapGallery.RequestRepaint(RepaintFlags.SeriesDataResized);
                }
            }
        }

        /// <summary>
        /// The getter can grow the list. Reading or writing index 4 of a two-item list first
        /// appends default links at 2, 3 and 4.
        /// </summary>
        public LabelLink this[int i] {
            get {
                EnsureIndex(i);
                return (LabelLink)List[i];
            }
            set 	{
                EnsureIndex(i);
                List[i] = value;
                value.collection = (this);
                // Once any assigned link reports DiffDisplayText, the flag stays true; a later
                // link cannot clear it here.
                if(!diffDisplayText){diffDisplayText = value.DiffDisplayText;}
            }
        }

        /// <summary>
        /// Appends culture-matched empty links until Count exceeds i. Because the class re-declares
        /// IList, List.Add reaches the explicit Add below, so each filler link also marks the
        /// collection dirty and unsorted.
        /// </summary>
        void EnsureIndex(int i) {
            for (int k = this.Count, j = i + 1; k<j; ++k) {
            LabelLink link = new LabelLink(this.culture);
            link.collection = (this);
            List.Add (link);
            }
        }

        int System.Collections.IList.Add (object value) 	{
            IsDirty = true;
            this.isSorted = false;
            return InnerList.Add(value);
        }

        /// <summary>
        /// Unlike Add, this neither marks the collection dirty nor sets an owner on the value.
        /// </summary>
        void System.Collections.IList.Insert (int index,  object value) 	{
            InnerList.Insert(index, value);
            this.isSorted = false;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void AddRange(LabelLink[] items)  {
            // InnerList is used directly, so the CollectionBase insert hooks do not run; dirtiness
            // and ownership are handled in the lines below.
            InnerList.AddRange(items);
            this.IsDirty = true;
            this.isSorted = false;
            foreach (LabelLink link in items) {
                if(!diffDisplayText){diffDisplayText = link.DiffDisplayText;}
                ((ILabelLinkOwner)link).SetOwner(this);
            }

        }

        public void Add(LabelLink labelLink) {
            this.AddRange(new LabelLink[] { labelLink });
        }
        internal void SortItems() {
            // A fresh LabelLink serves as the IComparer, so its comparison logic sets the order.
            InnerList.Sort(new LabelLink(this.Culture));
            this.isSorted = true;
        }

        /// <summary>
        /// Returns the index found by binary search for the entry whose SvgText, or DataText when
        /// svgTextSort is false, equals text. The list is re-sorted first if anything has added to
        /// it or changed the sort mode.
        /// </summary>
        internal int IndexOfSvgText (string text) {
            LabelLink probe;
            LabelLink comparer;
            if (!isSorted) {
                this.SortItems();
            }
            if (!this.svgTextSort) {
                probe = new LabelLink(this.Culture);
                probe.DataText = text;
            }else {
                probe = new LabelLink(this.Culture);
                probe.SvgText = text;
            }
            ((ILabelLinkOwner)probe).SetOwner(this);
            comparer = new LabelLink(this.Culture);
            ((ILabelLinkOwner)comparer).SetOwner(this);
            // BinarySearch only works because the list was sorted with a LabelLink comparer of the
            // same culture just above, and comparer is such a LabelLink. A negative result means no
            // match.
            return InnerList.BinarySearch(probe, comparer);
        }

        /// <summary>
        /// With SVG sorting, a match yields that link's DataText. With data sorting, it yields the
        /// DisplayText, or text itself when DisplayText is null. Without a match the input comes
        /// back unchanged, so an unknown "Ohio" stays "Ohio".
        /// </summary>
        internal string ResolveDataText (string text) {
            int i = this.IndexOfSvgText (text);
            if (i >= 0) {
                if (this.svgTextSort) {
                    return this[i].DataText;
                }
                if (this[i].DisplayText == null) {
                    return text;
                }else {
                    return this[i].DisplayText;
                }
            }else {
                return text;
            }
        }

        bool ILabelLinkSettings.GetSvgTextSort() {
            return this.svgTextSort;
        }
        void ILabelLinkSettings.SetSvgTextSort(bool value) {
            svgTextSort = value;
                // Clearing isSorted makes the next IndexOfSvgText re-sort under the new key.
                isSorted = false;
        }
        
        bool ILabelLinkSettings.GetDiffDisplayText() {
                return this.diffDisplayText;
        }
        void ILabelLinkSettings.SetDiffDisplayText(bool value) {
                diffDisplayText = value;
        }
        void ILabelLinkSettings.MarkDirty() {
        this.IsDirty = true;
    }

        /// <summary>
        /// The same code serves both directions: on load the persistor writes into the fields
        /// through the ref arguments, and on save it reads them.
        /// </summary>
        void IPersistable.Serialize(bool saving, IPersistBase persistor) {
            persistor.Serialize("IsDirty", ref isDirty, false);
            persistor.Serialize("SvgTextSort", ref svgTextSort, false);
            persistor.Serialize("DiffDisplayText", ref diffDisplayText, false);
            persistor.Serialize("LabelLinkFile", ref labelLinkFile);

            // Owner links are restored only on the read pass. On save the method stops after the
            // settings.
            if (saving == true) return;

            // After loading, any item without an owner is attached here, so comparisons and
            // settings lookups through the owner work.
            foreach (LabelLink item in this) {
                if (item.collection == null ) {
                    ((ILabelLinkOwner)item).SetOwner(this);
                }
            }
        }

        internal void SetLabelLinkFile(string file) {
            this.labelLinkFile = file;
        }

        internal string LabelLinkFile {
            get {
                return this.labelLinkFile;
            }
            // In design mode the path is only stored. Otherwise a non-null value loads the file at
            // once and appends its links to the entries already present.
            set {
                labelLinkFile = value;
                if (mapGallery != null) {
                    if (mapGallery.Map.IsDesignMode) {
                        return;
                    }
                }
                if (value != null) {
                    this.LoadLabelLinkFile();
                }
            }
        }

        void LoadLabelLinkFile() {
            // An empty or missing name means nothing to load.
            if (string.IsNullOrEmpty(labelLinkFile))
                return;


            string path = labelLinkFile;

            if (!File.Exists(path)) {
                // Falls back to a path resolved by the gallery; the exception message names the
                // file as it was given.
                path = DravoTec.WinForms.Maps.MapGallery.ResolveAppPath(path);
                if (!File.Exists(path)) {
                    throw new FileNotFoundException(("LabelLink File " + this.labelLinkFile) + " Not Found.");
                }
            }

            try {
                XmlDocument doc = new XmlDocument();
                // With a null resolver, the file's external references such as DTDs are not
                // fetched.
                doc.XmlResolver = null;
                doc.Load(path);
                XmlNode root = doc.DocumentElement;
                // Only a LABELLINKS root with children is read; element names match in any letter
                // case, and child elements with other names are skipped.
                if (root != null && (root.Name.ToUpper(culture) == "LABELLINKS") && root.HasChildNodes) {
                    foreach (XmlNode child in root.ChildNodes) {
                        if (child.Name.ToUpper(culture) == "LABELLINK") {
                            this.LoadNode(child);
                        }
                    }
                    return;
                }
            }catch(XmlException) {
            }
        }

        /// <summary>
        /// Reads DataText, SvgText and DisplayText children in any letter case; if a child repeats,
        /// the last one wins. A node without SvgText adds no link, and an empty DisplayText stays
        /// null.
        /// </summary>
        internal void LoadNode (XmlNode node) {
            string dataText = null;
            string displayText = null;
            string svgText = null;
            bool hasSvgText = false;
            if (node != null) {
                foreach (XmlNode child in node.ChildNodes) {
                    string name = child.Name.ToUpper(culture);
                    if (name == "DATATEXT") {
                        dataText = child.InnerText;
                    }else if (name == "SVGTEXT") {
                        svgText = child.InnerText;
                        // Turns the four literal characters backslash, r, backslash, n into a real
                        // CR LF line break, so multi-line SVG labels can be written on one line in
                        // the file.
                        if (svgText.IndexOf(@"\r\n") >= 0) {
                            svgText = svgText.Replace(@"\r\n", "\r\n");
                        }
                        hasSvgText = true;
                    }else if (name == "DISPLAYTEXT") {
                        if (child.InnerText.Length != 0) {
                            displayText = child.InnerText;
                        }
                    }
                }
                if (hasSvgText) {
                    this.Add(new LabelLink(dataText, svgText, displayText, this.culture));
                }
            }
        }        

        /// <summary>
        /// Builds a file in the format LoadLabelLinkFile reads, with one LabelLink per region.
        /// DataText is seeded with the SVG text, and DisplayText is left empty, which LoadNode
        /// reads back as null.
        /// </summary>
        internal static XmlDocument BuildXml (VisibleMapRegions regions) {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("LabelLinks");
            doc.AppendChild(root);
            foreach (MapRegion region in regions)
            {
                XmlElement link = doc.CreateElement("LabelLink");
                XmlElement dataText = doc.CreateElement("DataText");
                dataText.InnerText = region.SvgText;
                XmlElement svgText = doc.CreateElement("SvgText");
                svgText.InnerText = region.SvgText;
                XmlElement displayText = doc.CreateElement("DisplayText");
                link.AppendChild(dataText);
                link.AppendChild(svgText);
                link.AppendChild(displayText);
                root.AppendChild(link);
            }
            return doc;
        }

        /// <summary>
        /// Linear scan in list order that returns the first match, using case-sensitive string
        /// equality; a null text matches a link whose chosen field is null.
        /// </summary>
        internal LabelLink FindLink (string text, LabelLinkSearchTypes srcType) {
            foreach (LabelLink link in this) {
                if ((srcType == LabelLinkSearchTypes.FromData) && (link.DataText == text)) {
                    return link;
                }
                if ((srcType == LabelLinkSearchTypes.FromSvg) && (link.SvgText == text)) {
                    return link;
                }
                if ((srcType == LabelLinkSearchTypes.FromDisplay) && (link.DisplayText == text)) {
                    return link;
                }
            }
            return null;
        }

        /// <summary>
        /// FromData needs no lookup and returns text as given; a search with no match also returns
        /// the input.
        /// </summary>
        internal string FindDataText (string text, LabelLinkSearchTypes srcType) {
            if (srcType == LabelLinkSearchTypes.FromData) {
                return text;
            }
            LabelLink link = this.FindLink(text, srcType);
            if (link == null) {
                return text;
            }
            if (srcType == LabelLinkSearchTypes.FromSvg) {
                return link.DataText;
            }
            if (srcType == LabelLinkSearchTypes.FromDisplay) {
                return link.DataText;
            }
            return text;
        }

        public bool Contains(LabelLink labelObj) {
            return List.Contains (labelObj);
        }

        public void CopyTo(LabelLink[] array, int index) {
            List.CopyTo (array, index);
        }

        public int IndexOf(LabelLink labelObj) {
            return List.IndexOf (labelObj);
        }
        public void Insert(int index, LabelLink labelObj) {
            List.Insert (index, labelObj);
        }

        public void Remove(LabelLink labelObj) {
            List.Remove (labelObj);
        }
    }
}
