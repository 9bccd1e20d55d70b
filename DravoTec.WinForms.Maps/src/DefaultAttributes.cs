using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Maps
{
	/// <summary>
	/// Attributes of the regions that no data point colours. A change to them sets changed, which makes
	/// the next update apply them to every region again.
	/// </summary>
	public class DefaultAttributes : PointAttributes
	{
		private MapGallery gallery;
		internal bool changed = true;

		internal MapGallery MapGallery
		{
			set { gallery = value; }
		}

		internal bool ForceDefaultAttributes
		{
			set { changed = value; }
		}

		/// <summary>
		/// Takes the ambient from the gallery when none was given yet (after a load).
		/// </summary>
		internal void EnsureAmbient()
		{
			if (Ambient == null && gallery != null && gallery.Ambient != null)
				((IRequiresAmbient)this).SetAmbient(gallery.Ambient);
		}

		protected override void OnChanged()
		{
			changed = true;
			if (gallery != null)
				gallery.RequestRepaint(RepaintFlags.Smart);
		}
	}
}
