// Stands in for the chart control that hosts the extensions. It draws no series: it paints a plot area with a
// value grid, hands a GraphicsEx to each extension's IPaintX before and after it, maps pixels to values
// linearly over the plot area (SolveAttach) and docks the bars extensions add.
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	public partial class Chart : Control, IContainerX, ILinkHost
	{
		private CommandCollection commands = new CommandCollection();
		private ExtensionCollection extensions;
		private Color[] palette = new Color[] {
			Color.Transparent, Color.Black, Color.White, Color.Red, Color.Green, Color.Blue, Color.Yellow, Color.Orange,
			Color.Purple, Color.Cyan, Color.Magenta, Color.Gray, Color.LightGray, Color.Brown, Color.Pink, Color.Navy };

		public Chart()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			BackColor = Color.White;
			Size = new Size(400, 300);
			Command menu = new Command(29478);
			menu.Text = "Toolbars";
			commands.Add(menu);
			extensions = new ExtensionCollection(this);
			InitializeGallery();
			ValueRange = new RectangleF(0, 0, 100, 100);
		}

		public ExtensionCollection Extensions { get { return extensions; } }

		public CommandCollection Commands { get { return commands; } }

		/// <summary>The values shown across the plot area: X, Y are the minimums, Width, Height the spans.</summary>
		public RectangleF ValueRange { get; set; }

		/// <summary>The client area less the docked bars and the margins for the axis labels.</summary>
		public Rectangle PlotArea
		{
			get
			{
				int top = 0;
				foreach (Control c in Controls)
					if (c.Visible && c.Dock == DockStyle.Top)
						top += c.Height;
				Rectangle r = ClientRectangle;
				return Rectangle.FromLTRB(r.Left + 40, r.Top + top + 10, r.Right - 15, r.Bottom - 25);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// Not disposed: the GraphicsEx does not own the paint Graphics.
			GraphicsEx gx = new GraphicsEx(e.Graphics);
			Rectangle rc = ClientRectangle;
			foreach (object ext in extensions)
				if (ext is IPaintX)
					((IPaintX)ext).PaintBefore(gx, rc, false, 0, 0);
			if (!PaintGallery(gx))
				PaintPlotArea(e.Graphics);
			foreach (object ext in extensions)
				if (ext is IPaintX)
					((IPaintX)ext).PaintAfter(gx, rc, false, 0, 0);
		}

		private void PaintPlotArea(Graphics g)
		{
			Rectangle p = PlotArea;
			if (p.Width <= 0 || p.Height <= 0)
				return;
			using (Brush fill = new SolidBrush(Color.FromArgb(232, 238, 250)))
				g.FillRectangle(fill, p);
			RectangleF v = ValueRange;
			for (int i = 0; i <= 4; i++)
			{
				int x = p.Left + p.Width * i / 4, y = p.Bottom - p.Height * i / 4;
				g.DrawLine(Pens.LightSteelBlue, x, p.Top, x, p.Bottom);
				g.DrawLine(Pens.LightSteelBlue, p.Left, y, p.Right, y);
				g.DrawString((v.X + v.Width * i / 4).ToString("0.##"), Font, Brushes.DimGray, x - 8, p.Bottom + 4);
				g.DrawString((v.Y + v.Height * i / 4).ToString("0.##"), Font, Brushes.DimGray, 2, y - 7);
			}
			g.DrawRectangle(Pens.SteelBlue, p);
		}

		object IContainerX.Window { get { return this; } }

		bool IContainerX.SolveAttach(AttachOperation op, ref int x, ref int y, ref double vx, ref double vy)
		{
			Rectangle p = PlotArea;
			RectangleF v = ValueRange;
			if (p.Width <= 0 || p.Height <= 0 || v.Width == 0 || v.Height == 0)
				return false;
			if (op == AttachOperation.TranslateToAbsoluteValue)
			{
				vx = v.X + (double)(x - p.Left) * v.Width / p.Width;
				vy = v.Y + (double)(p.Bottom - y) * v.Height / p.Height;
			}
			else
			{
				x = p.Left + (int)Math.Round((vx - v.X) * p.Width / v.Width);
				y = p.Bottom - (int)Math.Round((vy - v.Y) * p.Height / v.Height);
			}
			return true;
		}

		Color[] IContainerX.GetPaletteColors() { return palette; }

		Font IContainerX.DefaultFont() { return Font; }

		IPersistBase IContainerX.CreateBinaryWriter(Stream s) { return new BinaryPersister(s, true); }

		IPersistBase IContainerX.CreateBinaryReader(Stream s) { return new BinaryPersister(s, false); }

		void IContainerX.AddBar(DravoTec.WinForms.Internal.ToolBar bar, bool b)
		{
			Controls.Add(bar);
		}

		void IContainerX.RemoveBar(DravoTec.WinForms.Internal.ToolBar bar)
		{
			Controls.Remove(bar);
		}
	}

	/// <summary>The chart's extensions: adding one attaches it and lets it add its commands; removing detaches it.</summary>
	public class ExtensionCollection : CollectionBase
	{
		private Chart chart;

		internal ExtensionCollection(Chart chart)
		{
			this.chart = chart;
		}

		public int Add(object extension)
		{
			return List.Add(extension);
		}

		public void Remove(object extension)
		{
			List.Remove(extension);
		}

		/// <summary>The first extension of the type, or null.</summary>
		public object Find(Type type)
		{
			foreach (object x in List)
				if (type.IsInstanceOfType(x))
					return x;
			return null;
		}

		protected override void OnInsertComplete(int index, object value)
		{
			IRequiresAmbient ra = value as IRequiresAmbient;
			if (ra != null)
				ra.SetAmbient(chart);
			IExtensionX x = value as IExtensionX;
			if (x != null)
			{
				x.Attach(chart);
				x.InitializeCommands(chart.Commands);
			}
			chart.Invalidate();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			IExtensionX x = value as IExtensionX;
			if (x != null)
				x.Attach(null);
			chart.Invalidate();
		}
	}
}
