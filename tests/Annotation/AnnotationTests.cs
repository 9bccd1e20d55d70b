using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DravoTec.WinForms;
using DravoTec.WinForms.Annotation;
using DravoTec.WinForms.Internal;
using Xunit;

namespace Tests.Annotation
{
	/// <summary>The chart stand-in with its mouse, key and paint entry points opened for the tests.</summary>
	public class TestChart : Chart
	{
		public void MouseTo(int x, int y) { OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, y, 0)); }
		public void Press(int x, int y, int clicks = 1) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, clicks, x, y, 0)); }
		public void Release(int x, int y) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
		public void Key(Keys key) { OnKeyDown(new KeyEventArgs(key)); }

		/// <summary>
		/// The pointer passes through the midpoint, so every drag gives two moves between the press
		/// and the release.
		/// </summary>
		public void Drag(int x0, int y0, int x1, int y1)
		{
			MouseTo(x0, y0);
			Press(x0, y0);
			MouseTo((x0 + x1) / 2, (y0 + y1) / 2);
			MouseTo(x1, y1);
			Release(x1, y1);
		}

		public Bitmap Render()
		{
			Bitmap bmp = new Bitmap(Width, Height);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				OnPaintBackground(new PaintEventArgs(g, ClientRectangle));
				OnPaint(new PaintEventArgs(g, ClientRectangle));
			}
			return bmp;
		}
	}

	public class AnnotationTests : IDisposable
	{
		private readonly Form form = new Form();
		private readonly TestChart chart = new TestChart();
		private readonly Annotations ann = new Annotations();

		public AnnotationTests()
		{
			form.ClientSize = new Size(500, 400);
			chart.Size = new Size(400, 300);
			form.Controls.Add(chart);
			form.Show();
			chart.Extensions.Add(ann);
			ann.EnableUI = true;
		}

		public void Dispose()
		{
			form.Dispose();
		}

		/// <summary>
		/// Rectangle.Empty leaves the object's own bounds, as for a polygon, whose bounds follow
		/// its vertices.
		/// </summary>
		private T Add<T>(T obj, Rectangle bounds, Color fill) where T : AnnotationObject
		{
			ann.List.Add(obj);
			if (!bounds.IsEmpty)
				obj.ObjectBounds = bounds;
			obj.Color = fill;
			return obj;
		}

		private void Command(AnnCommandID id)
		{
			ann.ToolBar.Commands.Execute(ann.ToolBar, (int)id, -1);
		}

		private static bool Is(Bitmap bmp, int x, int y, Color c)
		{
			return bmp.GetPixel(x, y).ToArgb() == c.ToArgb();
		}

		/// <summary>The smallest rectangle that holds every pixel of the colour.</summary>
		private static Rectangle Extent(Bitmap bmp, Color c)
		{
			// Right and bottom are exclusive: pixels at x 5 through 9 give Left 5 and Width 5.
			// With no pixel of the colour, Left and Top stay int.MaxValue and the size comes out
			// negative.
			int left = int.MaxValue, top = int.MaxValue, right = -1, bottom = -1;
			for (int x = 0; x < bmp.Width; x++)
				for (int y = 0; y < bmp.Height; y++)
					if (Is(bmp, x, y, c))
					{
						left = Math.Min(left, x); right = Math.Max(right, x);
						top = Math.Min(top, y); bottom = Math.Max(bottom, y);
					}
			return Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
		}

		// Every kind paints; PaintBefore objects lie under the plot area, PlotAreaOnly ones are clipped to it.
		[Fact]
		public void EachKindPaintsOnTheChart()
		{
			Add(new AnnotationRectangle(), new Rectangle(60, 30, 40, 30), Color.Red);
			Add(new AnnotationCircle(), new Rectangle(110, 30, 40, 40), Color.Lime);
			Add(new AnnotationText(), new Rectangle(160, 30, 60, 30), Color.Blue);
			Add(new AnnotationBalloon(), new Rectangle(230, 30, 80, 50), Color.Yellow);
			Add(new AnnotationArc(), new Rectangle(60, 100, 40, 40), Color.Magenta);
			Bitmap picture = new Bitmap(20, 20);
			using (Graphics g = Graphics.FromImage(picture))
				g.Clear(Color.Orange);
			// A transparent fill lets only the picture's orange pixels show.
			Add(new AnnotationPicture(picture), new Rectangle(110, 100, 20, 20), Color.Transparent);
			Add(new AnnotationPolygon(new Point[] { new Point(160, 100), new Point(200, 100), new Point(180, 140) }), Rectangle.Empty, Color.Cyan);
			// Zero height makes the arrow a horizontal line at y 100, seen only through its
			// 3-pixel purple border.
			AnnotationArrow arrow = Add(new AnnotationArrow(), new Rectangle(230, 100, 60, 0), Color.Transparent);
			arrow.Border.Width = 3;
			arrow.Border.Color = Color.Purple;
			Add(new AnnotationRectangle(), new Rectangle(60, 170, 40, 30), Color.Navy).PaintBefore = true;
			Add(new AnnotationRectangle(), new Rectangle(20, 170, 40, 30), Color.Teal).PlotAreaOnly = true;

			Bitmap bmp = chart.Render();
			Assert.True(Is(bmp, 80, 45, Color.Red));
			Assert.True(Is(bmp, 130, 50, Color.Lime));
			Assert.True(Is(bmp, 210, 52, Color.Blue));
			Assert.True(Is(bmp, 295, 70, Color.Yellow));
			Assert.True(Is(bmp, 64, 104, Color.Magenta));
			Assert.True(Is(bmp, 120, 110, Color.Orange));
			Assert.True(Is(bmp, 180, 110, Color.Cyan));
			Assert.True(Is(bmp, 260, 100, Color.Purple));
			// The navy rectangle is painted before the plot area, which covers this point.
			Assert.False(Is(bmp, 80, 185, Color.Navy));
			// Teal spans x 20 to 60 but is clipped to the plot area. It shows at x 50 and white
			// shows at x 30, so the plot area's left edge lies between them.
			Assert.True(Is(bmp, 50, 185, Color.Teal));
			Assert.True(Is(bmp, 30, 185, Color.White));
		}

		// Hover sets the cursor, a click selects, a drag moves, a handle drag resizes, Esc cancels a drag.
		[Fact]
		public void MouseSelectsMovesResizesAndEscCancels()
		{
			AnnotationRectangle rect = Add(new AnnotationRectangle(), new Rectangle(100, 100, 60, 40), Color.Red);
			chart.MouseTo(130, 120);
			Assert.Same(Cursors.SizeAll, chart.Cursor);
			chart.MouseTo(300, 250);
			Assert.Same(Cursors.Arrow, chart.Cursor);

			chart.MouseTo(130, 120);
			chart.Press(130, 120);
			chart.Release(130, 120);
			Assert.True(ann.List.Selection.Contains(rect));

			// The drag moves the box by (+30, +20), from 100,100 to 130,120, with its size kept.
			chart.Drag(130, 120, 160, 140);
			Assert.Equal(new Rectangle(130, 120, 60, 40), rect.ObjectBounds);

			// 190,160 is the moved box's bottom-right corner, and dragging it by (+20, +10) makes
			// the box 80 x 50.
			chart.Drag(190, 160, 210, 170);
			Assert.Equal(new Rectangle(130, 120, 80, 50), rect.ObjectBounds);

			chart.MouseTo(150, 140);
			chart.Press(150, 140);
			chart.MouseTo(200, 190);
			// Esc comes before the release, so the bounds stay as they were before the press.
			chart.Key(Keys.Escape);
			chart.Release(200, 190);
			Assert.Equal(new Rectangle(130, 120, 80, 50), rect.ObjectBounds);
		}

		// A drag with a tool creates that object; with the polygon tool each click adds a vertex.
		[Fact]
		public void ToolsCreateObjectsAndPolygonClicksAddVertices()
		{
			Command(AnnCommandID.NewRectangle);
			chart.Drag(50, 60, 150, 120);
			AnnotationRectangle rect = Assert.IsType<AnnotationRectangle>(ann.List[0]);
			Assert.Equal(new Rectangle(50, 60, 100, 60), rect.ObjectBounds);

			Command(AnnCommandID.NewPolygon);
			chart.Press(200, 50);
			chart.Release(200, 50);
			chart.MouseTo(280, 60);
			chart.Press(280, 60);
			chart.Release(280, 60);
			chart.MouseTo(240, 130);
			chart.Press(240, 130);
			chart.Release(240, 130);
			// The double click on the last vertex ends the polygon without adding a fourth vertex.
			chart.Press(240, 130, 2);
			chart.Release(240, 130);
			AnnotationPolygon polygon = Assert.IsType<AnnotationPolygon>(ann.List[1]);
			Assert.Equal(new Point[] { new Point(200, 50), new Point(280, 60), new Point(240, 130) }, polygon.Vertices);
			// The bounds end at the largest vertex coordinates, 280 and 130, with no extra pixel
			// as Extent adds.
			Assert.Equal(Rectangle.FromLTRB(200, 50, 280, 130), polygon.ObjectBounds);
		}

		// A text object moves by its margin, a click in it edits it in place, clicking elsewhere keeps the edit.
		[Fact]
		public void TextEditsInPlace()
		{
			AnnotationText text = Add(new AnnotationText("Note"), new Rectangle(100, 100, 80, 30), Color.White);
			// x 99 is one pixel left of the box, on its margin. The drag moves the box by (+20,
			// +10).
			chart.Drag(99, 115, 119, 125);
			Assert.Equal(new Rectangle(120, 110, 80, 30), text.ObjectBounds);
			// 128,118 lies inside the moved box, so this click opens the editor.
			chart.MouseTo(128, 118);
			chart.Press(128, 118);
			chart.Release(128, 118);
			Assert.True(text.Active);
			TextBox editor = chart.Controls.OfType<TextBox>().Single();
			editor.Text = "Edited";
			chart.MouseTo(300, 250);
			chart.Press(300, 250);
			chart.Release(300, 250);
			Assert.False(text.Active);
			Assert.Equal("Edited", text.Text);
		}

		// A text turned a quarter runs the length of its turned box on one line, inside the box.
		[Fact]
		public void TurnedTextRunsAlongItsBox()
		{
			AnnotationText text = Add(new AnnotationText("Turned"), Rectangle.Empty, Color.White);
			text.TextColor = Color.Blue;
			text.Font = new Font(FontFamily.GenericSansSerif, 20);
			text.Rotate(false);
			text.Left = 150;
			text.Top = 50;
			Bitmap bmp = chart.Render();
			// A quarter turn leaves the box's top at its bottom: a negative height.
			Rectangle b = text.ObjectBounds, box = Rectangle.FromLTRB(b.Left, b.Bottom, b.Right, b.Top);
			Assert.True(box.Height > box.Width);
			Rectangle ink = Extent(bmp, Color.Blue);
			Assert.True(box.Contains(ink));
			// Ink.Height − 1 is the distance from the first to the last blue row, and it must
			// exceed two thirds of the box height.
			Assert.True(ink.Height - 1 > box.Height * 2 / 3);
		}

		// Attached objects keep their chart values when the plot area changes; a detached one stays put.
		[Fact]
		public void AttachedObjectsFollowThePlotArea()
		{
			IContainerX c = chart;
			AnnotationRectangle point = Add(new AnnotationRectangle(), new Rectangle(0, 0, 20, 10), Color.Red);
			point.Attach(50, 50);
			AnnotationRectangle elastic = Add(new AnnotationRectangle(), new Rectangle(0, 0, 1, 1), Color.Blue);
			elastic.Attach(10, 90, 30, 70);
			AnnotationRectangle free = Add(new AnnotationRectangle(), new Rectangle(0, 0, 1, 1), Color.Green);
			free.Attach(80, 20);
			chart.Render();
			free.Detach();
			Rectangle freeBounds = free.ObjectBounds;

			chart.Size = new Size(500, 360);
			chart.Render();
			int x = 0, y = 0, r = 0, b = 0;
			double vx = 50, vy = 50, v10 = 10, v90 = 90, v30 = 30, v70 = 70;
			// After the call, x and y hold the pixel position of values 50,50 on the resized plot
			// area.
			c.SolveAttach(AttachOperation.TranslateToRelativeValue, ref x, ref y, ref vx, ref vy);
			// The point-attached rectangle is centred on that position, so 20 x 10 gives x − 10, y
			// − 5.
			Assert.Equal(new Rectangle(x - 10, y - 5, 20, 10), point.ObjectBounds);
			c.SolveAttach(AttachOperation.TranslateToRelativeValue, ref x, ref y, ref v10, ref v90);
			c.SolveAttach(AttachOperation.TranslateToRelativeValue, ref r, ref b, ref v30, ref v70);
			// The elastic rectangle is pinned by two corners: values (10, 90) give its top-left
			// and (30, 70) its bottom-right.
			Assert.Equal(Rectangle.FromLTRB(x, y, r, b), elastic.ObjectBounds);
			Assert.Equal(freeBounds, free.ObjectBounds);

			// Painted at 192 x 96 DPI, the point-attached object grows in width only, as a free one does.
			using (Bitmap bmp = new Bitmap(1000, 400))
			using (Graphics g = Graphics.FromImage(bmp))
			{
				((IPaintX)ann).PaintAfter(new GraphicsEx(g), Rectangle.Empty, true, 192, 96);
				// At 192 x 96 DPI the 20 x 10 rectangle paints about 40 wide and about 10 high.
				// The ranges allow 2 pixels of rounding.
				Rectangle red = Extent(bmp, Color.Red);
				Assert.InRange(red.Width, 38, 42);
				Assert.InRange(red.Height, 8, 12);
			}
		}

		// The toolbar's attach-to-centre command takes the values under the object's centre.
		[Fact]
		public void AttachCommandTakesValuesFromThePosition()
		{
			AnnotationRectangle rect = Add(new AnnotationRectangle(), new Rectangle(100, 100, 40, 20), Color.Red);
			ann.List.SelectObject(rect, false, false);
			Command(AnnCommandID.AttachCenter);
			chart.Render();
			Rectangle before = chart.PlotArea;
			// Only the width changes (400 to 600), so the top stays 100 while the centre keeps its
			// share of the plot width.
			chart.Size = new Size(600, 300);
			chart.Render();
			Rectangle after = chart.PlotArea;
			int centre = 120 - before.Left;
			// The centre was at x 120. It must stay at the same fraction of the plot width, within
			// one pixel of rounding.
			Assert.InRange(rect.Left + 20 - after.Left - centre * after.Width / before.Width, -1, 1);
			Assert.Equal(new Rectangle(rect.Left, 100, 40, 20), rect.ObjectBounds);
		}

		// Hit flags: a body gives select and move, a locked one only select; a selected object's corner handle
		// resizes that corner; a polygon vertex handle drags the vertex.
		[Fact]
		public void HitFlagsOfBodiesHandlesAndVertices()
		{
			AnnotationRectangle rect = Add(new AnnotationRectangle(), new Rectangle(100, 100, 60, 40), Color.Red);
			HitFlag hit = HitFlag.NoHit;
			Assert.Same(rect, ann.List.HitTestWithHandles(new Point(120, 120), ref hit));
			Assert.Equal(HitFlag.Select | HitFlag.Move | HitFlag.ModifyObject | HitFlag.CursorMove, hit);
			rect.AllowMove = false;
			ann.List.HitTestWithHandles(new Point(120, 120), ref hit);
			// AllowMove false drops Move and CursorMove, leaving Select and ModifyObject.
			Assert.Equal(HitFlag.Select | HitFlag.ModifyObject, hit);
			rect.AllowMove = true;
			ann.List.SelectObject(rect, false, false);
			// 160,140 is the bottom-right corner of 100,100,60,40.
			ann.List.HitTestWithHandles(new Point(160, 140), ref hit);
			Assert.Equal(HitFlag.HitHandle | HitFlag.SizeRight | HitFlag.SizeDown | HitFlag.CursorSizeNWSE, hit);

			AnnotationPolygon polygon = Add(new AnnotationPolygon(new Point[] { new Point(200, 50), new Point(260, 60), new Point(230, 90) }), Rectangle.Empty, Color.Cyan);
			ann.List.SelectObject(polygon, false, false);
			chart.Drag(260, 60, 270, 40);
			// Vertex 1 is the one that was at 260,60.
			Assert.Equal(new Point(270, 40), ((Point[])polygon.Vertices)[1]);
		}

		// The toolbar groups the selection into one object and ungroups it back, selected.
		[Fact]
		public void GroupAndUngroupTheSelection()
		{
			AnnotationRectangle a = Add(new AnnotationRectangle(), new Rectangle(100, 100, 40, 20), Color.Red);
			// The arrow's bounds run right to left and bottom to top. The group's bounds come out
			// normalized, 100..200 by 100..180.
			AnnotationArrow b = Add(new AnnotationArrow(), Rectangle.FromLTRB(200, 180, 150, 130), Color.Transparent);
			AnnotationText c = Add(new AnnotationText("c"), new Rectangle(10, 10, 20, 20), Color.White);
			ann.List.SelectObject(a, false, false);
			ann.List.SelectObject(b, true, false);
			Command(AnnCommandID.Group);

			Assert.Equal(2, ann.List.Count);
			// c was not selected, so it stays first and the group takes index 1.
			AnnotationGroup group = Assert.IsType<AnnotationGroup>(ann.List[1]);
			Assert.Equal(new object[] { a, b }, group.List.Cast<object>());
			Assert.Equal(Rectangle.FromLTRB(100, 100, 200, 180), group.ObjectBounds);
			Assert.Same(group, ann.List.Selection[0]);
			HitFlag hit = HitFlag.NoHit;
			Assert.Same(group, ann.List.HitTestWithHandles(new Point(110, 110), ref hit));
			// 110,170 lies inside the group's bounds but over neither member, so nothing is hit.
			Assert.Null(ann.List.HitTestWithHandles(new Point(110, 170), ref hit));

			Command(AnnCommandID.Ungroup);
			// Ungrouping puts the members back in their order, in the group's place.
			Assert.Equal(new object[] { c, a, b }, ann.List.Cast<object>());
			Assert.True(a.IsSelected() && b.IsSelected());
		}

		// A group moves, resizes, flips and rotates its members with it.
		[Fact]
		public void GroupMovesResizesFlipsAndRotatesItsMembers()
		{
			AnnotationRectangle a = Add(new AnnotationRectangle(), new Rectangle(100, 100, 40, 20), Color.Red);
			AnnotationPolygon p = Add(new AnnotationPolygon(new Point[] { new Point(160, 140), new Point(200, 140), new Point(200, 180) }), Rectangle.Empty, Color.Cyan);
			ann.List.SelectObject(a, false, false);
			ann.List.SelectObject(p, true, false);
			Command(AnnCommandID.Group);
			AnnotationGroup group = (AnnotationGroup)ann.List[0];

			chart.Drag(110, 110, 120, 130);
			Assert.Equal(new Rectangle(110, 120, 40, 20), a.ObjectBounds);
			Assert.Equal(Rectangle.FromLTRB(110, 120, 210, 200), group.ObjectBounds);

			// The group, 110..210 by 120..200, is stretched to 310 by 240: width ×2 and height
			// ×1.5. So a goes from 40 x 20 to 80 x 30, and vertex (170,160) goes to (230,180).
			chart.Drag(210, 200, 310, 240);
			Assert.Equal(new Rectangle(110, 120, 80, 30), a.ObjectBounds);
			Assert.Equal(new Point[] { new Point(230, 180), new Point(310, 180), new Point(310, 240) }, p.Vertices);

			Command(AnnCommandID.FlipHorizontal);
			// The flip mirrors y within 120..240 (y becomes 360 − y), which leaves a's top below
			// its bottom.
			Assert.Equal(Rectangle.FromLTRB(110, 240, 190, 210), a.ObjectBounds);
			Assert.Equal(new Point[] { new Point(230, 180), new Point(310, 180), new Point(310, 120) }, p.Vertices);
			Assert.Equal(Rectangle.FromLTRB(110, 120, 310, 240), group.ObjectBounds);

			Command(AnnCommandID.RotateRight);
			// The quarter turn keeps the centre at (210,180) and swaps the sides, so 200 x 120
			// becomes 120 x 200.
			Assert.Equal(Rectangle.FromLTRB(150, 80, 270, 280), group.ObjectBounds);
			Assert.Equal(Rectangle.FromLTRB(150, 80, 180, 160), a.ObjectBounds);
		}

		// A balloon's arrow runs from its start to the new tail corner after a turn or a flip.
		[Fact]
		public void TurnedOrFlippedBalloonRedrawsItsArrowToTheNewTailCorner()
		{
			foreach (bool turn in new[] { true, false })
			{
				AnnotationBalloon b = new AnnotationBalloon(), same = new AnnotationBalloon();
				foreach (AnnotationBalloon x in new[] { b, same })
				{
					Add(x, Rectangle.Empty, Color.Yellow).UseArrow = true;
					x.ArrowX = 20;
					x.ArrowY = 120;
				}
				b.ObjectBounds = new Rectangle(100, 100, 80, 40);
				if (turn) b.Rotate(true); else b.Flip(true);
				same.TailCorner = b.TailCorner;
				same.ObjectBounds = b.ObjectBounds;
				// The field is looked up by name. If it is renamed, GetField gives null and the
				// test fails with a null reference.
				FieldInfo arrow = typeof(AnnotationBalloon).GetField("arrowStart", BindingFlags.NonPublic | BindingFlags.Instance);
				// b reaches its corner and bounds by the turn or flip, while same has them set
				// directly, so both must hold the same arrow start.
				Assert.Equal(arrow.GetValue(same), arrow.GetValue(b));
			}
		}
	}
}
