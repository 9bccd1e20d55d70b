/*
 * Pairs a zoom rectangle with a map element for one drill-down step and persists both through
 * IPersistable. The same Serialize path handles both saving and loading: each value is passed in,
 * and whatever comes back is stored.
 */
using DravoTec.WinForms.Internal;
using System.Drawing;

namespace DravoTec.WinForms.Maps
{
	public class DrillDownElement : IPersistable
	{
		private Rectangle m_RectZoom;

		private MapElement m_MapElement;

		internal Rectangle RectZoom
		{
			get
			{
				return m_RectZoom;
			}
			set
			{
				m_RectZoom = value;
			}
		}

		internal MapElement MapElement
		{
			get
			{
				return m_MapElement;
			}
			set
			{
				m_MapElement = value;
			}
		}

		public DrillDownElement()
		{
		}

		internal DrillDownElement(Rectangle rect, MapElement mapElement)
		{
			m_RectZoom = rect;
			m_MapElement = mapElement;
		}

		void IPersistable.Serialize(bool saving, IPersistBase serial)
		{
			m_RectZoom = Serialize(serial, m_RectZoom);
			m_MapElement = (MapElement)serial.Serialize("MapElementSelected", m_MapElement, null, ObjFlags.IPersistable);
		}

		private Rectangle Serialize(IPersistBase serial, Rectangle value)
		{
			int x = value.X;
			int y = value.Y;
			int width = value.Width;
			int height = value.Height;
			serial.Serialize("X", ref x, 0);
			serial.Serialize("Y", ref y, 0);
			serial.Serialize("W", ref width, 0);
			serial.Serialize("H", ref height, 0);
			// The rectangle is split into X, Y, W and H ints passed by ref, so after a load they
			// hold the values that were read, and the rectangle is rebuilt from them here.
			return new Rectangle(x, y, width, height);
		}
	}
}
