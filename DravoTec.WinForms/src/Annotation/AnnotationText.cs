/*
 * A text annotation: it draws a filled, outlined box with text turned in quarter steps, and it
 * swaps in a WinForms TextBox for in-place editing while active. Setting Text or Font calls
 * SizeToFit, which measures the text with the host's graphics and resizes the box to fit. With no
 * host yet, it sets SizePending, and SetOwner runs the fit later. SetActive(true) lays the editor
 * over TextRect, and SetActive(false) copies the typed text back and disposes the editor. DPI
 * adjustment swaps in a scaled font that ResetBounds reverses, and Serialize reads or writes every
 * text setting.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Annotation
{
	public class AnnotationText : AnnotationObject
	{
		/// <summary>
		/// Set by the Font property or by loading; when null, MyFont falls back to the host's
		/// default font.
		/// </summary>
		internal Font	    CurrentFont=null;
		internal Font	    UnscaledFont=null;
		internal TextBox    Editor=null;
		internal string		TextValue="Text";
		internal int	    Rotation=0;
		internal Color	    ForeColor=Color.Black;
		internal StringAlignment	TextAlign=StringAlignment.Near;
		internal StringAlignment	LineAlign=StringAlignment.Near;
		/// <summary>
		/// Starts with word wrap on; the WordWrap and Clip properties toggle its WordWrap and
		/// NoClip bits.
		/// </summary>
		private DrawTextStyles txtStyle=DrawTextStyles.WordWrap;
		/// <summary>
		/// True when a fit was requested before a host existed; SetOwner completes it, and a manual
		/// edge resize cancels it.
		/// </summary>
		internal bool SizePending=false;

		public AnnotationText() 
		{
		}
		public AnnotationText(string text) : this()
		{
			TextValue=text;
			SizeToFit();
		}

		/// <summary>
		/// The display rectangle shrunk on every side by the border width, so the text and the
		/// editor stay inside the outline; a 100x40 box with a 2-pixel border gives 96x36.
		/// </summary>
		protected virtual Rectangle TextRect
		{
			get
			{
				Rectangle rTmp=DisplayRect;
				rTmp.Inflate(-BorderLine.Width,-BorderLine.Width);
				return rTmp;
			}
		}

		/// <summary>
		/// Keeps an open editor aligned after every bounds change, including the one SizeToFit
		/// commits.
		/// </summary>
		protected override void CommitBounds(bool reAttach)
		{
			base.CommitBounds (reAttach);
			UpdateEditorBounds();
		}
		protected override void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r) 
		{
			// Normalizing lets a rectangle with negative width or height, such as one from
			// dragging, still fill and outline before the text is drawn on top.
			Rectangle rTmp=NormalizeRect(r);
			gx.FillRectangle(FillBrush, rTmp.X, rTmp.Y, rTmp.Width, rTmp.Height);
			gx.DrawRectangle(OutlinePen, rTmp.X, rTmp.Y, rTmp.Width, rTmp.Height);
			RenderText(gx);
		}

		protected virtual void SizeToFit(IGraphicsEx gx)
		{
			SizeF sumSize=gx.MeasureString(TextValue, MyFont);
			Size sz=sumSize.ToSize();
			// An odd Rotation is a quarter or three-quarter turn, so width and height swap; 80x20
			// text at Rotation 1 needs a 20x80 box.
			if ((Rotation & 1) == 1) 
			{
				int t=sz.Width;
				sz.Width=sz.Height;
				sz.Height=t;
			}
			Rectangle newBounds=CurrentRect;
			// Adds the border on both sides plus one pixel, so 80x20 text with border 2 gives
			// 85x25; the top-left corner of CurrentRect is kept.
			newBounds.Width=sz.Width+(BorderLine.Width*2)+1;
			newBounds.Height=sz.Height+(BorderLine.Width*2)+1;
			CurrentRect=newBounds;
			SizePending=false;
			CommitBounds(false);
		}

		internal void RenderText(IGraphicsEx gx) 
		{
			Rectangle rect=TextRect;
			// Adding 1 before halving rounds the midpoint up, so Left 0 and Right 81 give 41.
			Point centre=new Point((rect.Left+rect.Right+1)/2, (rect.Top+rect.Bottom+1)/2);
			rect.Offset(-centre.X, -centre.Y);
			for (int r=0; r < Rotation; ++r) 
				rect=Rectangle.FromLTRB(-rect.Top, rect.Left, -rect.Bottom, rect.Right);
			rect.Offset(centre.X, centre.Y);
			rect=NormalizeRect(rect);
			// Rotation times 900 is passed for both angle parameters, so orientations 0..3 give 0,
			// 900, 1800 and 2700.
			DrawText drawText=new DrawText(ForeColor, TextAlign, LineAlign, txtStyle, Rotation*900, Rotation*900, true);
			drawText.DrawString(gx, MyFont, TextValue,ref rect);
			drawText.Dispose();
		}
		internal override void ResizeEdges(int dx, int dy, bool committed, HitFlag hitFlags, bool reAttach) 
		{
			base.ResizeEdges (dx, dy, committed, hitFlags, reAttach);
			// An edge drag sets an explicit size, so a deferred fit must not later override it.
			SizePending = false;
		}
		/// <summary>
		/// Does nothing while not editing; otherwise it moves and sizes the editor to TextRect and
		/// repaints it.
		/// </summary>
		internal void UpdateEditorBounds() 
		{
			if (Editor == null)
				return;
			Rectangle r=TextRect;
			Editor.Location=new Point(r.X, r.Y);
			Editor.Width=r.Width;
			Editor.Height=r.Height;
			Editor.Refresh();
		}

		internal void FocusEditor()
		{
			// A SecurityException from focusing is swallowed so activation still completes, just
			// without focus.
			try
			{
				if (Editor != null)
				{
					Editor.Focus();
					Editor.SelectAll();
				}
			}
			catch (System.Security.SecurityException)
			{
			}
		}

		internal override void SetOwner(Annotations ann) 
		{
			base.SetOwner(ann);
			if (SizePending)
				SizeToFit();
			// With no host there is no window to parent an editor, so any edit session is closed.
			if (HostContainer == null)
				SetActive(false);
		}
		protected Font MyFont 
		{
			get
			{
				if (CurrentFont!=null)            return CurrentFont;
				if (HostContainer != null)           return HostContainer.DefaultFont();
				return null;
			}
		}
		internal override HitFlag HitTest(Point p) 
		{
			if (IsVisible) 
			{
				HitFlag curFlag = HitTestHandles(p);
				if (curFlag > 0) 
					return curFlag;
				Rectangle r;
				// While not editing and text editing is allowed, a point inside the text area
				// returns SingleClick before the select and move checks.
				if (Editor == null && (AllowFlags & AnnotationFlags.EditText) == AnnotationFlags.EditText) 
				{
					r=this.TextRect;
					if (r.Contains(p)) 
						return HitFlag.SingleClick;
				}
				r=DisplayRect;
				// Allows a 3-pixel tolerance around the box.
				r.Inflate(3, 3);
				if (!r.Contains(p)) 
					return HitFlag.NoHit;
				curFlag = HitFlag.Select;
				if ((AllowFlags & AnnotationFlags.Move) == AnnotationFlags.Move) 
				{
					curFlag |= HitFlag.Select | HitFlag.Move;
				}
				if ((AllowFlags & AnnotationFlags.EditText) == AnnotationFlags.EditText) 
				{
					curFlag |= HitFlag.Modify;
				}
				return curFlag;
			}
			else 
			{
				return HitFlag.NoHit;
			}
		}
		internal override void SetActive(bool active) 
		{
			if (active) 
			{
				// Activating again while an editor exists does nothing.
				if (Editor == null) 
				{
					Editor = new TextBox();
					Editor.Font = MyFont;
					Editor.Location=new Point(0, 0);
					Editor.Text=TextValue;
					Editor.BorderStyle=BorderStyle.None;
					Editor.AcceptsReturn=true;
					Editor.Multiline=true;
					// Without wrapping, both scroll bars are shown so long lines stay reachable.
					if ((txtStyle & DrawTextStyles.WordWrap) != 0)
						Editor.WordWrap = true;
					else
						Editor.ScrollBars=ScrollBars.Both;
		
					Color backColor;
					// A transparent fill gets a white editor background; any other fill colour is
					// made fully opaque.
					if (FillColor==Color.Transparent)
						backColor=Color.White;
					else
						backColor=Color.FromArgb(255, FillColor);
					Editor.BackColor=backColor;
					// Bounds are set before parenting and showing, so the editor appears in place.
					UpdateEditorBounds();
					Editor.Parent = (Control)HostContainer.Window;
					Editor.Show();
					FocusEditor();
					Invalidate();
				}
			}
			else 
			{
				if (Editor != null) 
				{
					Editor.SelectAll();
					// The edited text is read back by selecting everything and taking the
					// selection.
					TextValue=Editor.SelectedText;
					try 
					{
						Editor.Hide();
						// A SecurityException here is ignored so disposal and clearing of Editor
						// still happen.
						Editor.Parent.Controls.Remove(Editor);
					}
					catch (System.Security.SecurityException)
					{
					}
					Editor.Dispose();
					Editor=null;
					try 
					{
						Control window=(Control)HostContainer.Window;
						// Moves focus to the host window's parent, away from the removed editor.
						window.Parent.Focus();
					}
					catch (System.Security.SecurityException)
					{
					}
					// Repaints so the text is drawn through RenderText again.
					Invalidate();
				}
			}
		}

		internal override void RotateBy(bool clockWise, Point center) 
		{
			// clockWise turns the other way; adding 3 modulo 4 equals subtracting 1. Rotation always
			// stays within 0..3 here.
			Rotation = (Rotation + (clockWise ? 3 : 1)) % 4;
			base.RotateBy (clockWise, center);
		}


		internal override bool TryAdjustBounds (Point targetDpi, Point sourceDpi) 
		{
			if (base.TryAdjustBounds(targetDpi, sourceDpi)) 
			{
				// The font is scaled only when the target resolution is lower than the source
				// resolution.
				if (targetDpi.Y < sourceDpi.Y) 
				{
					Font font=MyFont;
					// Converts points to pixels at 96/72, then scales by the ratio
					// targetDpi.Y/sourceDpi.Y. For example, a 12pt font at half the resolution becomes 8 pixels.
					Font scaledFont = new Font(font.FontFamily, font.SizeInPoints*(96f/72f)*targetDpi.Y/sourceDpi.Y, font.Style, GraphicsUnit.Pixel, font.GdiCharSet, font.GdiVerticalFont);
					// Keeps the font in use before this scaling so that ResetBounds can bring it
					// back. Repeated adjustments overwrite it with the previous scaled font.
					UnscaledFont = CurrentFont;
					CurrentFont = scaledFont;
				}
				return true;
			}
			return false;
		}

		internal override void ResetBounds () 
		{
			// The base bounds are restored first; then the scaled font is disposed and the earlier
			// font comes back.
			base.ResetBounds();
			if (UnscaledFont!=null) 
			{
				CurrentFont.Dispose();
				CurrentFont=UnscaledFont;
				UnscaledFont=null;
			}
		}

		protected override void Serialize(bool saving, IPersistBase pers)
		{
			base.Serialize (saving, pers);
			// One routine serves both directions: the saving flag decides whether pers writes
			// these fields or fills them, with the enum fields assigned from its return value.
			pers.Serialize("Orientation", ref Rotation, 0);
			txtStyle = (DrawTextStyles)pers.Serialize("TextStyle", txtStyle, DrawTextStyles.WordWrap);
			pers.Serialize("Text", ref TextValue);
			pers.Serialize("TextColor", ref ForeColor);
			pers.Serialize("Font", ref CurrentFont);
			TextAlign = (StringAlignment)pers.Serialize("Align", TextAlign, StringAlignment.Near);
			LineAlign = (StringAlignment)pers.Serialize("LineAlignment", LineAlign, StringAlignment.Near);
		}
		protected override void Dispose(bool disposing)
		{
			// Releases the current font and clears the reference before base cleanup.
			if (CurrentFont != null) 
			{
				CurrentFont.Dispose();
				CurrentFont = null;
			}
			base.Dispose (disposing);
		}
		public string Text 
		{
			get 
			{
				return TextValue;
			}
			set 
			{
				// Changing the text refits the box, or defers the fit until a host exists.
				TextValue=value;
				SizeToFit();
			}
		}
		public Font Font 
		{
			get 
			{
				return CurrentFont;
			}
			set 
			{
				CurrentFont=value;
				SizeToFit();
			}
		}
		public Color TextColor 
		{
			get 
			{
				return ForeColor;
			}
			set
			{
				ForeColor=value;
			}
		}
		public StringAlignment Align 
		{
			get 
			{
				return TextAlign;
			}
			set 
			{
				TextAlign=value;
			}
		}
		public StringAlignment LineAlignment 
		{
			get 
			{
				return LineAlign;
			}
			set 
			{
				LineAlign=value;
			}
		}
		public int Orientation 
		{
			get 
			{
				return Rotation;
			}
			set 
			{
				// Stored as given; RenderText turns the text once per unit, and SizeToFit swaps
				// dimensions for odd values.
				Rotation=value;
			}
		}
		public void SizeToFit() 
		{
			if (HostContainer != null) 
			{
				// Measures with a GraphicsEx over the host's graphics, disposed by the using block
				// right after the fit.
				using (GraphicsEx gx = new GraphicsEx(HostContainer.CreateGraphics()))
					SizeToFit(gx);
			}
			else 
			{
				SizePending=true;
			}
		}
		public bool WordWrap 
		{
			get 
			{
				return (txtStyle & DrawTextStyles.WordWrap) != 0;
			}
			set 
			{
				if (value)
					txtStyle|=DrawTextStyles.WordWrap;
				else
					txtStyle&=~DrawTextStyles.WordWrap;
			}
		}
		public bool Clip
		{
			get 
			{
				// Clip is true while the NoClip bit is clear, and the setter inverts the value
				// into that bit.
				return (txtStyle & DrawTextStyles.NoClip) == 0;
			}
			set 
			{
				if (! value)
					txtStyle|=DrawTextStyles.NoClip;
				else
					txtStyle&=~DrawTextStyles.NoClip;
			}
		}

		public bool Active
		{
			get
			{
				return Editor != null;
			}
			set
			{
				// SetActive runs only on a real change, so repeated assignments don't recreate or
				// tear down the editor.
				if (value != Active)
					SetActive(value);
			}
		}
	}
}
