using System;
using System.Collections;
using System.Globalization;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Maps
{
	/// <summary>
	/// Links a data label (DataText) to a region name in the SVG (SvgText), with an optional text
	/// shown on the map instead (DisplayText). As a comparer it orders links the way its collection
	/// searches them: by SvgText, or by DataText when the collection does not sort by SVG text.
	/// </summary>
	public class LabelLink : IComparer, ILabelLinkOwner, IPersistable
	{
		private string dataText;
		private string svgText;
		private string displayText;
		private CultureInfo culture;
		internal LabelLinkCollection collection;

		public LabelLink()
			: this(CultureInfo.InvariantCulture)
		{
		}

		public LabelLink(CultureInfo culture)
		{
			this.culture = culture != null ? culture : CultureInfo.InvariantCulture;
		}

		public LabelLink(string dataText, string svgText, string displayText, CultureInfo culture)
			: this(culture)
		{
			this.dataText = dataText;
			this.svgText = svgText;
			this.displayText = displayText;
		}

		public string DataText
		{
			get { return dataText; }
			set { dataText = value; }
		}

		public string SvgText
		{
			get { return svgText; }
			set { svgText = value; }
		}

		/// <summary>
		/// Setting it marks the owning collection dirty, so the regions are relabelled.
		/// </summary>
		public string DisplayText
		{
			get { return displayText; }
			set
			{
				displayText = value;
				if (collection != null)
					((ILabelLinkSettings)collection).MarkDirty();
			}
		}

		/// <summary>
		/// True when a display text is given that differs from the region's SVG text.
		/// </summary>
		public bool DiffDisplayText
		{
			get { return displayText != null && displayText != svgText; }
		}

		void ILabelLinkOwner.SetOwner(LabelLinkCollection owner)
		{
			collection = owner;
		}

		/// <summary>
		/// A comparer made without an owner takes the sort mode from the links it compares.
		/// </summary>
		int IComparer.Compare(object x, object y)
		{
			LabelLink first = (LabelLink)x;
			LabelLink second = (LabelLink)y;
			LabelLinkCollection owner = collection != null ? collection : (first.collection != null ? first.collection : second.collection);
			bool bySvg = owner == null || ((ILabelLinkSettings)owner).GetSvgTextSort();
			return bySvg ? string.Compare(first.svgText, second.svgText, false, culture) : string.Compare(first.dataText, second.dataText, false, culture);
		}

		void IPersistable.Serialize(bool saving, IPersistBase pers)
		{
			pers.Serialize("DataText", ref dataText);
			pers.Serialize("SvgText", ref svgText);
			pers.Serialize("DisplayText", ref displayText);
		}
	}
}
