/*
 * Shows a picture inside an annotation's rectangle in one of three ways. In Stretch mode the whole
 * image is scaled to fill the rectangle. In Original mode the image is drawn at its pixel size,
 * cropped to the rectangle. In Tile mode that cropped image repeats across the display area. The
 * Picture setter releases any previous image and stream, then records the new image's pixel size.
 * SizeToFit, painting and serialization all depend on that recorded size. LoadFromStream keeps the
 * source stream, since GDI+ needs it open for as long as the image exists, and DisposePic closes
 * it together with the image.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using DravoTec.WinForms.Internal;
using Debug = System.Diagnostics.Debug;

namespace DravoTec.WinForms.Annotation
{
	public sealed class AnnotationPicture : AnnotationObject
	{
        private Image _internalImage;
        private Stream _pictureStream;
        private int _originalWidth;
        private int _originalHeight;
		private AnnImageMode _mode; 

		public AnnotationPicture()
		{
			_mode = AnnImageMode.Original;
		}
		
		public AnnotationPicture(Image pic) : this()
		{
			Picture = pic;
			SizeToFit();
		}

        /// <summary>
        /// When hitTest is set, only a solid black rectangle is filled, so the hit-test surface
        /// covers the whole shape whether or not a picture is present. Otherwise the background and
        /// outline are drawn before the picture is checked, so an empty annotation still paints its
        /// frame.
        /// </summary>
        protected override void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r)
        {
            Rectangle b = NormalizeRect(r);
            if (hitTest)
            {
                gx.FillRectangle(Brushes.Black, b);
                return;
            }
            gx.FillRectangle(FillBrush, b.X, b.Y, b.Width, b.Height);
            gx.DrawRectangle(OutlinePen, b.Left, b.Top, b.Width, b.Height);
            if (_internalImage == null)
                return;

            // destination
            int x = 0, y = 0;
            int width = 0, height = 0;
            bool bFlipX = false;
            bool bFlipY = false;
            bool bTile = false;
            double xFactor = 0.0;
            double yFactor = 0.0;

            Graphics g = gx.Graphics;

            Size s = Size;
            Color c = BorderLine.Color;

            if (c.A != 0)
            {
                // Only a border colour that is not fully transparent reduces the area left for the
                // image. A width of 3, for example, removes 5 pixels from each dimension.
                int borderLoss = (BorderLine.Width * 2) - 1;

                s.Width -= borderLoss;
                s.Height -= borderLoss;
            }

            int imageWidth = 0;
            int imageHeight = 0;

            switch (this._mode)
            {
                case AnnImageMode.Stretch:
                    width = s.Width;
                    height = s.Height;
                    imageWidth = _originalWidth;
                    imageHeight = _originalHeight;
                    break;
                case AnnImageMode.Tile:
                case AnnImageMode.Original:
                default:
                    // Original and Tile both draw the image unscaled and cropped to the available
                    // size; Tile only adds the loop below.
                    if (this._mode == AnnImageMode.Tile)
                        bTile = true;
                    
                    xFactor = ((0.0003937007874016) * g.DpiX);
                    yFactor = ((0.0003937007874016) * g.DpiY);
                    width = _originalWidth;
                    height = _originalHeight;
                    width = Math.Min(width, s.Width);
                    height = Math.Min(height, s.Height);
                    imageWidth = (int)(width / xFactor);
                    imageHeight = (int)(height / yFactor);
                    break;
            }

            //
            // adjust coordinates if negative size which means flipping of the image
            //
            bFlipX = (r.Left > r.Right);
            bFlipY = (r.Top > r.Bottom);

            // The image starts just inside the border.
            x = b.Left + BorderLine.Width;
            y = b.Top + BorderLine.Width;

            while (true)
            {
                // In Stretch mode the source is the whole original image, mapped onto the larger
                // or smaller destination. Otherwise source and destination have the same size, so
                // pixels are copied 1:1.
                int sourceWidth = (this._mode == AnnImageMode.Stretch) ? imageWidth : width;
                int sourceHeight = (this._mode == AnnImageMode.Stretch) ? imageHeight : height;

                // For a flipped axis the source rectangle starts at the far edge with a negative
                // extent, which makes GDI+ draw the image mirrored.
                gx.DrawImage(_internalImage,
                    new Rectangle(x, y, width, height),
                    bFlipX ? _originalWidth : 0,
                    bFlipY ? _originalHeight : 0,
                    bFlipX ? -sourceWidth : sourceWidth,
                    bFlipY ? -sourceHeight : sourceHeight,
                    GraphicsUnit.Pixel,
                    null);

                if (!bTile)
                    return;

                //
                // tiling, loop
                //
                x += width;
                Rectangle validRect = DisplayRect;
                if (x >= validRect.Right)
                {
                    x = validRect.Left;
                    y += height;

                    if (y >= validRect.Bottom)
                        return;
                }

                // Each following tile is cropped to the space remaining before the right and
                // bottom edges, so the last column and row can be partial.
                width = _originalWidth;
                width = Math.Min(width, validRect.Right - x);
                imageWidth = (int)(width / xFactor);
                height = _originalHeight;
                height = Math.Min(height, validRect.Bottom - y);
                imageHeight = (int)(height / yFactor);
            }
        }

        /// <summary>
        /// The stream is stored after Picture is assigned, because the setter closes any currently
        /// held stream. Storing it first would close the stream the new image still needs.
        /// </summary>
        internal void LoadFromStream(Stream stream)
        {
            Picture = Image.FromStream(stream);
            _pictureStream = stream;
        }

		public AnnImageMode Mode
		{
			get
			{
				return _mode;
			}
			set
			{
				_mode = value;
			}
		}

		public Image Picture
		{
			get
			{
				if (_internalImage != null)
				{
					return _internalImage ;
				}
				return null;
			}
			set
			{
				// Releases the previous image and any stream it was loaded from before taking
				// ownership of the new one.
				DisposePic();
				_internalImage = value;

				if (value != null)
				{
                    _originalWidth = _internalImage.Width;
                    _originalHeight = _internalImage.Height;
				}
			}
		}

		/// <summary>
		/// Makes the rectangle the picture's pixel size plus the border on both sides. A 200×100
		/// image with a 2-pixel border gives 204×104.
		/// </summary>
		public void SizeToFit()
		{
            Rectangle b = CurrentRect;
			b.Width = _originalWidth + (BorderLine.Width * 2);
			b.Height = _originalHeight + (BorderLine.Width * 2);
            CurrentRect = b;

            RefreshBounds();
		}

        /// <summary>
        /// The same method saves and loads. On load the image field is written directly, bypassing
        /// the Picture setter, so the original size is copied from the image here.
        /// </summary>
        protected override void Serialize(bool saving, IPersistBase pers)
        {
            base.Serialize(saving, pers);

            _mode = (AnnImageMode)pers.Serialize("Mode", _mode, AnnImageMode.Original);

            pers.Serialize("Picture", ref _internalImage);

            if (!saving && _internalImage != null)
            {
                _originalWidth = _internalImage.Width;
                _originalHeight = _internalImage.Height;
            }
        }
		
        /// <summary>
        /// Closes the stream before disposing the image and clears both fields, so a second call
        /// does nothing.
        /// </summary>
        private void DisposePic()
        {
            if (_pictureStream != null)
            {
                _pictureStream.Close();
                _pictureStream = null;
            }

            if (_internalImage != null)
            {
                _internalImage.Dispose();
                _internalImage = null;
            }
        }
		
		protected override void Dispose(bool disposing)
		{
			// The picture is released whatever the disposing flag says.
			DisposePic() ;
			base.Dispose (disposing);
		}
	}
}
