using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DravoTec.WinForms;
using DravoTec.WinForms.Annotation;
using DravoTec.WinForms.Internal;
using Xunit;

namespace Tests.Annotation
{
	public class MenuChart : TestChart
	{
		public void RightClick(int x, int y) { OnMouseDown(new MouseEventArgs(MouseButtons.Right, 1, x, y, 0)); }
	}

	public class ToolbarPersistTests : IDisposable
	{
		private readonly Form form = new Form();
		private readonly MenuChart chart = new MenuChart();
		private readonly Annotations ann = new Annotations();

		public ToolbarPersistTests()
		{
			form.ClientSize = new Size(500, 400);
			chart.Size = new Size(400, 300);
			form.Controls.Add(chart);
			form.Show();
			chart.Extensions.Add(ann);
			Clipboard.Clear();
		}

		public void Dispose()
		{
			form.Dispose();
		}

		private CommandCollection Commands { get { return ann.ToolBar.Commands; } }

		private void Run(AnnCommandID id, int sub = -1)
		{
			Commands.Execute(ann.ToolBar, (int)id, sub);
		}

		private bool Enabled(AnnCommandID id) { return Commands[(int)id].Enabled; }

		private T Add<T>(T obj, Rectangle bounds) where T : AnnotationObject
		{
			ann.List.Add(obj);
			if (!bounds.IsEmpty)
				obj.ObjectBounds = bounds;
			obj.Color = Color.Red;
			return obj;
		}

		private void Select(params AnnotationObject[] objs)
		{
			ann.List.SelectObject(null, false, false);
			foreach (AnnotationObject o in objs)
				ann.List.SelectObject(o, true, false);
			ann.Bar.UpdateCommandStates();
		}

		private static int[] Pixels(Bitmap bmp)
		{
			int[] p = new int[bmp.Width * bmp.Height];
			for (int i = 0; i < p.Length; i++)
				p[i] = bmp.GetPixel(i % bmp.Width, i / bmp.Width).ToArgb();
			return p;
		}

		private static byte[] Save(Chart c, object o)
		{
			MemoryStream ms = new MemoryStream();
			((IContainerX)c).CreateBinaryWriter(ms).Serialize("Annotations", o, null, 0);
			return ms.ToArray();
		}

		// The bar is docked on the chart, hidden; the chart menu's "Toolbar" item shows it and turns the UI on;
		// removing the extension takes both away.
		[Fact]
		public void ToolbarShowsFromTheChartMenuAndLeavesWithTheExtension()
		{
			Assert.Contains(ann.ToolBar, chart.Controls.Cast<Control>());
			Assert.False(ann.ToolBar.Visible);
			Command menu = chart.Commands[29478];
			int toggle = menu.SubCommands[menu.SubCommands.Count - 1];
			Assert.Equal("Annotation Toolbar", chart.Commands[toggle].Text);

			chart.Commands.Execute(chart, toggle, -1);
			Assert.True(ann.ToolBar.Visible && ann.EnableUI && chart.Commands[toggle].Checked);
			chart.Commands.Execute(chart, toggle, -1);
			Assert.False(ann.ToolBar.Visible);

			chart.Extensions.Remove(ann);
			Assert.DoesNotContain(ann.ToolBar, chart.Controls.Cast<Control>());
			Assert.Equal(-1, menu.SubCommands.IndexOf(toggle));
		}

		// Palette colours, border width and style, z-order, lock and delete act on the selection.
		[Fact]
		public void CommandsActOnTheSelection()
		{
			ann.EnableUI = true;
			AnnotationRectangle a = Add(new AnnotationRectangle(), new Rectangle(10, 10, 20, 20));
			AnnotationCircle b = Add(new AnnotationCircle(), new Rectangle(40, 10, 20, 20));
			AnnotationText c = Add(new AnnotationText("c"), new Rectangle(70, 10, 20, 20));
			int deleted = 0;
			ann.SelectionDeleted += delegate { deleted++; };
			Select(b);

			Run(AnnCommandID.FillColor, 5);
			Run(AnnCommandID.BorderColor, 3);
			Run(AnnCommandID.BorderWidth, 2);
			Run(AnnCommandID.BorderStyle, 1);
			Assert.Equal(Color.Blue, b.Color);
			Assert.Equal(Color.Red, b.Border.Color);
			Assert.Equal(3, b.Border.Width);
			Assert.Equal(DashStyle.Dash, b.Border.Style);
			Assert.Equal(Color.Red, a.Color);

			Run(AnnCommandID.BringToFront);
			Assert.Equal(new object[] { a, c, b }, ann.List.Cast<object>());
			Run(AnnCommandID.SendToBack);
			Assert.Equal(new object[] { b, a, c }, ann.List.Cast<object>());

			Run(AnnCommandID.Lock);
			Assert.True(!b.AllowMove && b.AllowModify && Commands[(int)AnnCommandID.Lock].Checked);
			Run(AnnCommandID.Lock);
			Assert.True(b.AllowMove && !Commands[(int)AnnCommandID.Lock].Checked);

			Run(AnnCommandID.AttachElastic);
			Assert.Equal(AttachMode.Elastic, b.AttachedPosition);

			Run(AnnCommandID.Delete);
			Assert.Equal(new object[] { a, c }, ann.List.Cast<object>());
			Assert.Equal(1, deleted);
		}

		// The bar's states follow the selection: none, one object picked by mouse, a text, two, a group, a tool,
		// an unmodifiable object.
		[Fact]
		public void CommandStatesFollowTheSelection()
		{
			ann.EnableUI = true;
			AnnotationText t = Add(new AnnotationText("t"), new Rectangle(100, 100, 60, 30));
			AnnotationRectangle r = Add(new AnnotationRectangle(), new Rectangle(200, 100, 40, 40));
			Select();
			Assert.False(Enabled(AnnCommandID.Delete) || Enabled(AnnCommandID.Lock) || Enabled(AnnCommandID.Copy) || Enabled(AnnCommandID.Paste));
			Assert.True(Enabled(AnnCommandID.FillColor));

			r.Border.Width = 4;
			chart.MouseTo(220, 120);
			chart.Press(220, 120);
			chart.Release(220, 120);
			Assert.True(Enabled(AnnCommandID.Lock) && Enabled(AnnCommandID.Copy) && Enabled(AnnCommandID.Delete));
			Assert.False(Enabled(AnnCommandID.ChangeFont) || Enabled(AnnCommandID.LoadPicture) || Enabled(AnnCommandID.Group) || Enabled(AnnCommandID.Ungroup));
			Assert.Equal(3, Commands[(int)AnnCommandID.BorderWidth].SubCommands.SelectedIndex);
			Assert.Equal(3, Commands[(int)AnnCommandID.FillColor].SubCommands.SelectedIndex);
			Assert.True(Commands[(int)AnnCommandID.Detach].Checked);
			Select(t);
			Assert.True(Enabled(AnnCommandID.ChangeFont));

			Select(t, r);
			Assert.True(Enabled(AnnCommandID.Group) && !Enabled(AnnCommandID.Ungroup));
			Run(AnnCommandID.Group);
			Assert.True(Enabled(AnnCommandID.Ungroup) && !Enabled(AnnCommandID.Group));

			Run(AnnCommandID.NewText);
			Assert.True(Commands[(int)AnnCommandID.NewText].Checked && !Commands[(int)AnnCommandID.FirstCommand].Checked);

			ann.List[0].AllowModify = false;
			Select(ann.List[0]);
			Assert.False(Enabled(AnnCommandID.Delete) || Enabled(AnnCommandID.Lock) || Enabled(AnnCommandID.FillColor));
		}

		// The fill colour button's face shows the picked palette colour; line items are measured 90 wide.
		[Fact]
		public void OwnerDrawnColourAndLineItems()
		{
			ann.EnableUI = true;
			ann.ToolBar.Visible = true;
			AnnotationRectangle r = Add(new AnnotationRectangle(), new Rectangle(100, 100, 40, 40));
			r.Color = Color.Green;
			Select(r);
			Bitmap bmp = new Bitmap(ann.ToolBar.Width, ann.ToolBar.Height);
			ann.ToolBar.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
			// 9 tool buttons and a separator precede the fill colour button; its swatch is the face's bottom strip.
			Assert.Equal(Color.Green.ToArgb(), bmp.GetPixel(2 + 9 * 24 + 8 + 4 + 6, 2 + 4 + 16 - 3).ToArgb());

			chart.RightClick(120, 120);
			ToolStripMenuItem width = Item(Commands.ShownMenu.Items, "Border Width");
			Assert.Equal(5, width.DropDownItems.Count);
			Assert.Equal(90, width.DropDownItems[0].Width);
			Assert.Equal(60, Item(Commands.ShownMenu.Items, "Fill Color").DropDownItems[0].Width);
		}

		private static ToolStripMenuItem Item(ToolStripItemCollection items, string text)
		{
			return items.OfType<ToolStripMenuItem>().Single(i => i.Text == text);
		}

		// A right click on an object selects it and opens its menu with the bar's states; its items run the
		// commands. A right click off the objects opens nothing.
		[Fact]
		public void ContextMenuOnAnObject()
		{
			ann.EnableUI = true;
			AnnotationRectangle a = Add(new AnnotationRectangle(), new Rectangle(100, 100, 40, 40));
			AnnotationRectangle b = Add(new AnnotationRectangle(), new Rectangle(200, 100, 40, 40));
			chart.RightClick(300, 250);
			Assert.Null(Commands.ShownMenu);

			chart.RightClick(220, 120);
			Assert.Same(b, ann.List.Selection.Cast<object>().Single());
			ToolStripItemCollection items = Commands.ShownMenu.Items;
			Assert.True(Item(items, "Delete").Enabled && !Item(items, "Paste").Enabled && !Item(items, "Font...").Enabled);
			Item(Item(items, "Attach").DropDownItems, "Elastic Attach").PerformClick();
			Assert.Equal(AttachMode.Elastic, b.AttachedPosition);
			Item(items, "Border Style").DropDownItems[2].PerformClick();
			Assert.Equal(DashStyle.Dot, b.Border.Style);
			Item(items, "Delete").PerformClick();
			Assert.Equal(new object[] { a }, ann.List.Cast<object>());
		}

		// Commands outside the bar's range go to UserCommand only; bar commands raise InternalCommand (a
		// sub-item as base id plus its index) and a handler that sets b stops the built-in action.
		[Fact]
		public void UserAndInternalCommandsAreRaisedAndCanBeStopped()
		{
			ann.EnableUI = true;
			AnnotationRectangle a = Add(new AnnotationRectangle(), new Rectangle(100, 100, 40, 40));
			Select(a);
			List<int> user = new List<int>(), internals = new List<int>();
			ann.UserCommand += (s, e) => user.Add(e.Command);
			ann.InternalCommand += (s, e) => { internals.Add(e.Command); e.b = e.Command == (int)AnnCommandID.Delete; };
			Commands.Add(new Command(100));
			Commands.Execute(ann.ToolBar, 100, -1);
			Run(AnnCommandID.FillColor, 5);
			Run(AnnCommandID.Delete);
			Assert.Equal(new[] { 100 }, user);
			Assert.Equal(new[] { 25865 + 5, 25883 }, internals);
			Assert.Equal(Color.Blue, a.Color);
			Assert.Same(a, ann.List[0]);
		}

		// Answers the modal dialog a command opens, once it shows.
		private static void WhenDialogShows(Action<Form> answer)
		{
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
				if (dialog == null)
					return;
				timer.Dispose();
				answer(dialog);
			};
			timer.Start();
		}

		private static void Click(Form dialog, string button)
		{
			dialog.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
		}

		// Font opens a font dialog on the selected text's font and applies the pick; Load Picture opens a file
		// dialog filtered by "PictureFilter" and loads the chosen file, sized to fit.
		[Fact]
		public void FontAndPictureCommandsUseTheirDialogs()
		{
			ann.EnableUI = true;
			AnnotationText t = Add(new AnnotationText("font"), new Rectangle(100, 100, 60, 30));
			t.Font = new Font(FontFamily.GenericSansSerif, 10);
			Select(t);
			WhenDialogShows(dialog =>
			{
				ListBox sizes = dialog.Controls.OfType<ListBox>().Single(l => l.Text == "10");
				sizes.SelectedIndex = sizes.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf("16");
				Click(dialog, "OK");
			});
			Run(AnnCommandID.ChangeFont);
			Assert.Equal(16, t.Font.Size);

			string file = Path.Combine(Path.GetTempPath(), "annotation-picture.png");
			using (Bitmap bmp = new Bitmap(30, 20))
			{
				bmp.SetPixel(5, 5, Color.Lime);
				bmp.Save(file);
			}
			AnnotationPicture picture = Add(new AnnotationPicture(), new Rectangle(200, 100, 50, 50));
			Select(picture);
			string[] filters = null;
			WhenDialogShows(dialog =>
			{
				ComboBox[] boxes = dialog.Controls.OfType<ComboBox>().ToArray();
				filters = boxes.SelectMany(b => b.Items.Cast<object>().Select(i => i.ToString())).ToArray();
				boxes.Single(b => b.Text == "").Text = file;
				Click(dialog, "Open");
			});
			Run(AnnCommandID.LoadPicture);
			Assert.Contains("Image files (*.bmp;*.gif;*.jpg;*.png)", filters);
			Assert.Equal(Color.Lime.ToArgb(), ((Bitmap)picture.Picture).GetPixel(5, 5).ToArgb());
			Assert.Equal(new Size(30 + 2, 20 + 2), picture.ObjectBounds.Size);
		}

		// Copy puts the selection on the clipboard and enables Paste; paste adds equal objects 10 px on,
		// selected; cut removes the selection and a paste brings it back.
		[Fact]
		public void CutCopyAndPasteThroughTheClipboard()
		{
			ann.EnableUI = true;
			AnnotationText t = Add(new AnnotationText("copy me"), new Rectangle(100, 100, 80, 30));
			t.Font = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold);
			t.TextColor = Color.Navy;
			AnnotationPolygon p = Add(new AnnotationPolygon(new[] { new Point(200, 50), new Point(260, 60), new Point(230, 90) }), Rectangle.Empty);
			AnnotationRectangle other = Add(new AnnotationRectangle(), new Rectangle(10, 10, 20, 20));
			Select(t, p);
			Run(AnnCommandID.Copy);
			Assert.True(Enabled(AnnCommandID.Paste));

			Application.DoEvents();
			Run(AnnCommandID.Paste);
			Assert.Equal(5, ann.List.Count);
			AnnotationText t2 = Assert.IsType<AnnotationText>(ann.List[3]);
			AnnotationPolygon p2 = Assert.IsType<AnnotationPolygon>(ann.List[4]);
			Rectangle bounds = t.ObjectBounds;
			bounds.Offset(10, 10);
			Assert.Equal(bounds, t2.ObjectBounds);
			Assert.Equal("copy me", t2.Text);
			Assert.Equal(Color.Navy.ToArgb(), t2.TextColor.ToArgb());
			Assert.Equal(t.Font, t2.Font);
			Assert.Equal(Color.Red.ToArgb(), t2.Color.ToArgb());
			Assert.Equal(new[] { new Point(210, 60), new Point(270, 70), new Point(240, 100) }, p2.Vertices);
			Assert.Equal(new object[] { t2, p2 }, ann.List.Selection.Cast<object>());
			Assert.False(t.IsSelected());

			Select(other);
			Run(AnnCommandID.Cut);
			Assert.DoesNotContain(other, ann.List.Cast<object>());
			Application.DoEvents();
			Run(AnnCommandID.Paste);
			Assert.Equal(new Rectangle(20, 20, 20, 20), ann.List[ann.List.Count - 1].ObjectBounds);
		}

		// Every kind of object with its own settings, and the toolbar's state, saved through the chart's
		// persister and read into a new chart, come back the same (saving them again gives the same bytes).
		[Fact]
		public void SaveAndLoadIntoANewChart()
		{
			AnnotationText t = Add(new AnnotationText("saved"), new Rectangle(100, 100, 80, 30));
			t.Font = new Font(FontFamily.GenericSerif, 12, FontStyle.Italic);
			t.Align = StringAlignment.Far;
			t.WordWrap = false;
			AnnotationBalloon b = Add(new AnnotationBalloon(), new Rectangle(200, 100, 80, 50));
			b.TailCorner = BalloonTailCorner.BottomRight;
			b.CornerRadius = 9;
			AnnotationArrow arrow = Add(new AnnotationArrow(), new Rectangle(10, 10, 50, 30));
			arrow.StartCap = new AdjustableArrowCap(3, 4, false);
			Bitmap pic = new Bitmap(8, 6);
			pic.SetPixel(2, 3, Color.Lime);
			AnnotationPicture picture = Add(new AnnotationPicture(pic), new Rectangle(300, 10, 16, 12));
			picture.Mode = AnnImageMode.Tile;
			Add(new AnnotationArc(), new Rectangle(10, 200, 30, -30)).Attach(10, 20, 30, 40);
			AnnotationRectangle r1 = Add(new AnnotationRectangle(), new Rectangle(50, 200, 20, 20));
			AnnotationPolygon p = Add(new AnnotationPolygon(new[] { new Point(100, 200), new Point(150, 220), new Point(120, 260) }), Rectangle.Empty);
			p.Closed = false;
			r1.Border.Style = DashStyle.DashDot;
			r1.PlotAreaOnly = true;
			r1.Anchor = AnchorStyles.Bottom;
			r1.Visible = false;
			Select(r1, p);
			Run(AnnCommandID.Group);
			ann.List[0].AllowMove = false;
			ann.ToolBar.Visible = true;
			byte[] saved = Save(chart, ann);

			TestChart chart2 = new TestChart();
			form.Controls.Add(chart2);
			Annotations ann2 = new Annotations();
			chart2.Extensions.Add(ann2);
			((IContainerX)chart2).CreateBinaryReader(new MemoryStream(saved)).Serialize("Annotations", ann2, null, 0);

			Assert.Equal(ann.List.Cast<object>().Select(o => o.GetType()), ann2.List.Cast<object>().Select(o => o.GetType()));
			Assert.Equal(saved, Save(chart2, ann2));
			Assert.Equal("saved", ((AnnotationText)ann2.List[0]).Text);
			Assert.Equal(Color.Lime.ToArgb(), ((Bitmap)((AnnotationPicture)ann2.List[3]).Picture).GetPixel(2, 3).ToArgb());
			Assert.Equal(2, ((AnnotationGroup)ann2.List[5]).List.Count);
			Assert.True(ann2.ToolBar.Visible && ann2.EnableUI);
			ann.List.SelectObject(null, false, false);
			Assert.Equal(Pixels(chart.Render()), Pixels(chart2.Render()));
		}
	}

	[Designer(typeof(LinkedExtensionDesigner))]
	public class LinkedExtension : Component, ILinkedExtension
	{
		public Chart Chart { get; set; }
		public int Depth { get; set; }
	}

	public class DesignTests : IDisposable, IServiceProvider, ITypeDescriptorContext, IWindowsFormsEditorService, ITypeResolutionService
	{
		private readonly DesignSurface surface = new DesignSurface(typeof(Form));
		private readonly IDesignerHost host;
		private readonly List<string> referenced = new List<string>();
		private object instance;
		private int pick;

		public DesignTests()
		{
			host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
		}

		public void Dispose()
		{
			surface.Dispose();
		}

		// The editor's context and services, and a drop-down that picks list item `pick`.
		object IServiceProvider.GetService(Type t) { return t == typeof(IWindowsFormsEditorService) ? this : null; }
		IContainer ITypeDescriptorContext.Container { get { return host.Container; } }
		object ITypeDescriptorContext.Instance { get { return instance; } }
		PropertyDescriptor ITypeDescriptorContext.PropertyDescriptor { get { return null; } }
		bool ITypeDescriptorContext.OnComponentChanging() { return true; }
		void ITypeDescriptorContext.OnComponentChanged() { }
		void IWindowsFormsEditorService.CloseDropDown() { }
		DialogResult IWindowsFormsEditorService.ShowDialog(Form dialog) { return DialogResult.Cancel; }
		void IWindowsFormsEditorService.DropDownControl(Control control)
		{
			ListBox list = control.Controls.OfType<ListBox>().Single();
			listed = list.Items.Cast<object>().ToArray();
			list.SelectedIndex = pick;
		}
		private object[] listed;
		Assembly ITypeResolutionService.GetAssembly(AssemblyName name) { return null; }
		Assembly ITypeResolutionService.GetAssembly(AssemblyName name, bool throwOnError) { return null; }
		Type ITypeResolutionService.GetType(string name) { return typeof(Chart).FullName == name ? typeof(Chart) : typeof(LinkedExtension); }
		Type ITypeResolutionService.GetType(string name, bool throwOnError) { return null; }
		Type ITypeResolutionService.GetType(string name, bool throwOnError, bool ignoreCase) { return null; }
		void ITypeResolutionService.ReferenceAssembly(AssemblyName name) { referenced.Add(name.Name); }
		string ITypeResolutionService.GetPathOfAssembly(AssemblyName name) { return null; }

		// Until a chart is linked only the Chart property shows; its drop-down lists the form's charts and
		// the pick links the extension, after which the other properties show.
		[Fact]
		public void ChartPropertyListsTheChartsAndLinksThePick()
		{
			Chart first = (Chart)host.CreateComponent(typeof(Chart));
			Chart second = (Chart)host.CreateComponent(typeof(Chart));
			LinkedExtension ext = (LinkedExtension)host.CreateComponent(typeof(LinkedExtension));
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(ext);
			Assert.NotNull(props["Chart"]);
			Assert.Null(props["Depth"]);
			Assert.Equal("Select a Chart", props["Chart"].GetValue(ext));

			UITypeEditor editor = (UITypeEditor)props["Chart"].GetEditor(typeof(UITypeEditor));
			Assert.IsType<DropDownEditor>(editor);
			instance = ext;
			pick = 1;
			object value = editor.EditValue(this, this, props["Chart"].GetValue(ext));
			Assert.Equal(new object[] { first, second }, listed);
			Assert.Same(second, value);

			props["Chart"].SetValue(ext, value);
			Assert.Same(second, ext.Chart);
			Assert.NotNull(TypeDescriptor.GetProperties(ext)["Depth"]);
		}

		// Removing the linked chart unlinks the extension; removing a linked extension unlinks it too.
		[Fact]
		public void RemovingTheChartOrTheExtensionUnlinks()
		{
			Chart chart = (Chart)host.CreateComponent(typeof(Chart));
			Chart other = (Chart)host.CreateComponent(typeof(Chart));
			LinkedExtension ext = (LinkedExtension)host.CreateComponent(typeof(LinkedExtension));
			LinkedExtension ext2 = (LinkedExtension)host.CreateComponent(typeof(LinkedExtension));
			TypeDescriptor.GetProperties(ext)["Chart"].SetValue(ext, chart);
			TypeDescriptor.GetProperties(ext2)["Chart"].SetValue(ext2, other);
			host.DestroyComponent(chart);
			Assert.Null(ext.Chart);
			Assert.Same(other, ext2.Chart);
			host.DestroyComponent(ext2);
			Assert.Null(ext2.Chart);
			Assert.Contains(other, host.Container.Components.Cast<object>());
		}

		// Dropping the extension makes a chart with it, linked, both on the form, and references the chart,
		// the extension's and the adornments' assemblies.
		[Fact]
		public void CreateComponentsCoreMakesAChartWithTheExtension()
		{
			((IServiceContainer)surface.GetService(typeof(IServiceContainer))).AddService(typeof(ITypeResolutionService), this);
			IComponent[] made = LinkedExtensionDesigner.CreateComponentsCore(host, typeof(LinkedExtension));
			Chart chart = Assert.IsType<Chart>(made[0]);
			Assert.Same(chart, Assert.IsType<LinkedExtension>(made[1]).Chart);
			Assert.Equal(new object[] { made[0], made[1] }, host.Container.Components.Cast<object>().Skip(1).ToArray());
			Assert.Equal(new[] { "DravoTec.WinForms.Chart", "Tests", "DravoTec.WinForms.Chart.Adornments" }, referenced);
		}
	}
}
