/*
 * Exposes the gallery's LabelStyles flags as four expandable boolean properties for the property
 * grid. Each getter tests one bit of Gallery.LabelStyles, and each setter sets or clears only that
 * bit. The object therefore keeps no state of its own beyond the gallery reference. The
 * parameterless constructor leaves Gallery null, and it must be assigned before any property is
 * read or written.
 */
using System.ComponentModel;

namespace DravoTec.WinForms.Maps
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[ToolboxItem(false)]
	public class LabelStylesSettings
	{
		internal MapGallery Gallery;

		[Category("Map")]
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		public bool ShowNothing
		{
			get
			{
				return (Gallery.LabelStyles & LabelStyles.ShowNothing) != 0;
			}
			set
			{
				if (value)
				{
					Gallery.LabelStyles |= LabelStyles.ShowNothing;
				}
				else
				{
					// Example: with styles 0xC (ShowRegionBorders and ShowNothing), clearing
					// ShowNothing gives 0xC & ~0x8 = 0x4.
					Gallery.LabelStyles &= ~LabelStyles.ShowNothing;
				}
			}
		}

		[Category("Map")]
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		public bool ShowThisLevelOnly
		{
			get
			{
				return (Gallery.LabelStyles & LabelStyles.ShowThisLevelOnly) != 0;
			}
			set
			{
				if (value)
				{
					Gallery.LabelStyles |= LabelStyles.ShowThisLevelOnly;
				}
				else
				{
					Gallery.LabelStyles &= ~LabelStyles.ShowThisLevelOnly;
				}
			}
		}

		[Category("Map")]
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		public bool DontShowParentLevels
		{
			get
			{
				return (Gallery.LabelStyles & LabelStyles.DontShowParentLevels) != 0;
			}
			set
			{
				if (value)
				{
					Gallery.LabelStyles |= LabelStyles.DontShowParentLevels;
				}
				else
				{
					Gallery.LabelStyles &= ~LabelStyles.DontShowParentLevels;
				}
			}
		}

		[Category("Map")]
		[NotifyParentProperty(true)]
		[DefaultValue(true)]
		public bool ShowRegionBorders
		{
			get
			{
				return (Gallery.LabelStyles & LabelStyles.ShowRegionBorders) != 0;
			}
			set
			{
				if (value)
				{
					Gallery.LabelStyles |= LabelStyles.ShowRegionBorders;
				}
				else
				{
					Gallery.LabelStyles &= ~LabelStyles.ShowRegionBorders;
				}
			}
		}

		public LabelStylesSettings()
		{
		}

		internal LabelStylesSettings(MapGallery gallery)
		{
			Gallery = gallery;
		}
	}
}
