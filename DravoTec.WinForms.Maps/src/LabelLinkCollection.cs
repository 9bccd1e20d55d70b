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
        System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.InvariantCulture;
        bool svgTextSort = true;

        public LabelLinkCollection() {
        }

        internal LabelLinkCollection(MapGallery mg) {
            this.mapGallery = mg; }
        public MapGallery MapGallery { get { return this.mapGallery;  } set { this.mapGallery = value; } }

        /// <summary>
        /// Null falls back to the invariant culture, so Culture is never null.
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
        /// Any assignment, even false, requests a repaint of the owning gallery.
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

        public LabelLink this[int i] {
            get {
                EnsureIndex(i);
                return (LabelLink)List[i];
            }
            set 	{
                EnsureIndex(i);
                List[i] = value;
                value.collection = (this);
                // diffDisplayText is only ever switched on by added links, never back off here.
                if(!diffDisplayText){diffDisplayText = value.DiffDisplayText;}
            }
        }

        void EnsureIndex(int i) {
            // Grows the list with blank links until index i exists. For example, with Count 2 and
            // i = 4, links are added at 2, 3 and 4. A negative i adds nothing.
            for (int k = this.Count, j = i + 1; k<j; ++k) {
            LabelLink link1 = new LabelLink(this.culture);
            link1.collection = (this);
            List.Add (link1);
            }
        }

        /// <summary>
        /// Goes through the IsDirty setter so the gallery repaints. Insert below does not mark the
        /// collection dirty.
        /// </summary>
        int System.Collections.IList.Add (object value) 	{
            IsDirty = true;
            this.isSorted = false;
            return InnerList.Add(value);
        }

        void System.Collections.IList.Insert (int index,  object value) 	{
            InnerList.Insert(index, value);
            this.isSorted = false;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void AddRange(LabelLink[] items)  {
            InnerList.AddRange(items);
            this.IsDirty = true;
            this.isSorted = false;
            LabelLink[] linkArray =items;
        int index = 0;
            for (; index < linkArray.Length; ++ index) {
                LabelLink link1 = linkArray[ index];
                if(!diffDisplayText){diffDisplayText = link1.DiffDisplayText;}
                ((ILabelLinkOwner)link1).SetOwner(this);
            }

        }

        public void Add(LabelLink labelLink) {
            LabelLink[] linkArray1 = new LabelLink[1];
            int index = 0;
            LabelLink[] linkArray2 = linkArray1 ;
            for (; index < linkArray2.Length; ++ index) {
                linkArray2[ index] = labelLink;
                
            }
            // Single links go through AddRange so the dirty, sort and owner handling stays in one
            // place.
            this.AddRange(linkArray1);
        }
        internal void SortItems() {
            InnerList.Sort(new LabelLink(this.Culture));
            this.isSorted = true;
        }

        internal int IndexOfSvgText (string str) {
            LabelLink laba;
            LabelLink labb;
            // Sorting is lazy. Add, Insert and changing the sort mode clear isSorted, so the next
            // lookup sorts again first.
            if (!isSorted) {
                this.SortItems();
            }
            // The probe fills only the field that the current sort mode compares on: SvgText when
            // svgTextSort is set, DataText otherwise.
            if (!this.svgTextSort) {
                laba = new LabelLink(this.Culture);
                laba.DataText = str;
            }else {
                laba = new LabelLink(this.Culture);
                laba.SvgText = str;
            }
            ((ILabelLinkOwner)laba).SetOwner(this);
            labb = new LabelLink(this.Culture);
            ((ILabelLinkOwner)labb).SetOwner(this);
            // BinarySearch only works because the list was sorted with a LabelLink comparer of the
            // same culture just above. labb serves as that comparer. A negative result means no
            // match.
            return InnerList.BinarySearch(laba, labb);
        }

        /// <summary>
        /// In SVG mode this maps SVG text to data text. Otherwise it maps data text to display
        /// text, falling back to the input when DisplayText is null. With no match the input comes
        /// back unchanged.
        /// </summary>
        internal string ResolveDataText (string str) {
            int i = this.IndexOfSvgText (str);
            if (i >= 0) {
                if (this.svgTextSort) {
                    return this[i].DataText;
                }
                if (this[i].DisplayText == null) {
                    return str;
                }else {
                    return this[i].DisplayText;
                }
            }else {
                return str;
            }
        }

        bool ILabelLinkSettings.GetSvgTextSort() {
            return this.svgTextSort;
        }
        void ILabelLinkSettings.SetSvgTextSort(bool value) {
            svgTextSort = value;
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

        void IPersistable.Serialize(bool read, IPersistBase persistor) {
            persistor.Serialize("IsDirty", ref isDirty, false);
            persistor.Serialize("SvgTextSort", ref svgTextSort, false);
            persistor.Serialize("DiffDisplayText", ref diffDisplayText, false);
            persistor.Serialize("LabelLinkFile", ref labelLinkFile);

            // Owner links are restored only on the write pass. On read the method stops after the
            // settings.
            if (read == true) return;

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
            set {
                labelLinkFile = value;
                if (mapGallery != null) {
                    // In design mode the file name is stored but the file is not loaded.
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
            if (string.IsNullOrEmpty(labelLinkFile))
                return;


            string path = labelLinkFile;

            // A path that does not exist as given is retried relative to the application path. If
            // neither exists, a FileNotFoundException is thrown.
            if (!File.Exists(path)) {
                path = DravoTec.WinForms.Maps.MapGallery.ResolveAppPath(path);
                if (!File.Exists(path)) {
                    throw new FileNotFoundException(("LabelLink File " + this.labelLinkFile) + " Not Found.");
                }
            }

            try {
                XmlDocument doc1 = new XmlDocument();
                // With no resolver, external entities and DTDs are not fetched while loading.
                doc1.XmlResolver = null;
                doc1.Load(path);
                XmlNode node1 = doc1.DocumentElement;
                // Element names are matched case-insensitively by upper-casing them. A wrong or
                // empty root loads nothing.
                if (node1 != null && (node1.Name.ToUpper(culture) == "LABELLINKS") && node1.HasChildNodes) {
                    foreach (XmlNode node2 in node1.ChildNodes) {
                        if (node2.Name.ToUpper(culture) == "LABELLINK") {
                            this.LoadNode(node2);
                        }
                    }
                    return;
                }
            }catch(XmlException) {
            }
        }

        internal void LoadNode (XmlNode node1) {
            string text1 = null;
            string text2 = null;
            string text3 = null;
            bool flag1 = false;
            if (node1 != null) {
                foreach (XmlNode node2 in node1.ChildNodes) {
                    string text4 = node2.Name.ToUpper(culture);
                    if (text4 == "DATATEXT") {
                        text1 = node2.InnerText;
                    }else if (text4 == "SVGTEXT") {
                        text3 = node2.InnerText;
                        // A literal backslash-r-backslash-n sequence in the file becomes a real
                        // line break, so multi-line region labels can be matched.
                        if (text3.IndexOf(@"\r\n") >= 0) {
                            text3 = text3.Replace(@"\r\n", "\r\n");
                        }
                        flag1 = true;
                    }else if (text4 == "DISPLAYTEXT") {
                        if (node2.InnerText.Length != 0) {
                            text2 = node2.InnerText;
                        }
                    }
                }
                // A link is added only when an SvgText element was seen. A missing DataText stays
                // null, and an empty DisplayText is kept as null.
                if (flag1) {
                    this.Add(new LabelLink(text1, text3, text2, this.culture));
                }
            }
        }        

        /// <summary>
        /// Builds a starter file with one entry per visible region. DataText starts as a copy of
        /// the region's SvgText, and DisplayText is left empty.
        /// </summary>
        internal static XmlDocument BuildXml (VisibleMapRegions regs) {
            XmlDocument doc1 = new XmlDocument();
            XmlElement element1 = doc1.CreateElement("LabelLinks");
            doc1.AppendChild(element1);
            foreach (MapRegion reg1 in regs)
            {
                XmlElement element3 = doc1.CreateElement("LabelLink");
                XmlElement element4 = doc1.CreateElement("DataText");
                element4.InnerText = reg1.SvgText;
                XmlElement element5 = doc1.CreateElement("SvgText");
                element5.InnerText = reg1.SvgText;
                XmlElement element6 = doc1.CreateElement("DisplayText");
                element3.AppendChild(element4);
                element3.AppendChild(element5);
                element3.AppendChild(element6);
                element1.AppendChild(element3);
            }
            return doc1;
        }

        /// <summary>
        /// Linear scan returning the first match, so it does not depend on sort order. Duplicates
        /// after the first are never returned.
        /// </summary>
        internal LabelLink FindLink (string str, LabelLinkSearchTypes srcType) {
            foreach (LabelLink link2 in this) {
                if ((srcType == LabelLinkSearchTypes.FromData) && (link2.DataText == str)) {
                    return link2;
                }
                if ((srcType == LabelLinkSearchTypes.FromSvg) && (link2.SvgText == str)) {
                    return link2;
                }
                if ((srcType == LabelLinkSearchTypes.FromDisplay) && (link2.DisplayText == str)) {
                    return link2;
                }
            }
            return null;
        }

        /// <summary>
        /// FromData returns the input as is. The other modes return the linked DataText, or the
        /// input when nothing matches.
        /// </summary>
        internal string FindDataText (string str, LabelLinkSearchTypes srcType) {
            if (srcType == LabelLinkSearchTypes.FromData) {
                return str;
            }
            LabelLink link1 = this.FindLink(str, srcType);
            if (link1 == null) {
                return str;
            }
            if (srcType == LabelLinkSearchTypes.FromSvg) {
                return link1.DataText;
            }
            if (srcType == LabelLinkSearchTypes.FromDisplay) {
                return link1.DataText;
            }
            return str;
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
