// Stands in for the chart host's dockable toolbar: a bar of command buttons docked at the top of the chart.
// Button art is not available here, so each button shows a blank placeholder (owner-drawn items still draw).
using System;
using System.Drawing;
using System.Windows.Forms;
namespace DravoTec.WinForms.Internal
{
	public interface IToolBar
	{
		CommandCollection Commands { set; }
		bool HasItems { get; }
		void Init(int[] ids);
		bool Dirty { get; set; }
	}

	public enum BarEvent
	{
		Visibility
	}

	public interface IDockableBar
	{
		void BarEvent(BarEvent e, object arg);
	}

	/// <summary>Not System.Windows.Forms.ToolBar: files importing both namespaces name this one by an alias.</summary>
	public class ToolBar : Control, IToolBar, IDockableBar, IPersistable
	{
		private const int ButtonSize = 24, SeparatorSize = 8;
		private CommandCollection commands;
		private int[] ids = new int[0];
		private ToolTip tip = new ToolTip();

		public ToolBar()
		{
			Dock = DockStyle.Top;
			Height = ButtonSize + 4;
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}

		public CommandCollection Commands
		{
			get { return commands; }
		}

		CommandCollection IToolBar.Commands
		{
			set
			{
				commands = value;
				commands.Changed += delegate { Invalidate(); };
			}
		}

		bool IToolBar.HasItems { get { return ids.Length > 0; } }

		bool IToolBar.Dirty { get; set; }

		public int Length { get { return ids.Length; } }

		public ToolBarItem this[int index] { get { return new ToolBarItem(ids[index]); } }

		public void Insert(int index, ToolBarItem item)
		{
			System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>(ids);
			list.Insert(index, item.CommandId);
			ids = list.ToArray();
			Invalidate();
		}

		public void RemoveAt(int index)
		{
			System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>(ids);
			list.RemoveAt(index);
			ids = list.ToArray();
			Invalidate();
		}

		void IToolBar.Init(int[] ids)
		{
			this.ids = ids;
			Invalidate();
		}

		void IDockableBar.BarEvent(BarEvent e, object arg)
		{
			PerformLayout();
		}

		void IPersistable.Serialize(bool saving, IPersistBase pers)
		{
			bool visible = Visible;
			pers.Serialize("Visible", ref visible, false);
			Visible = visible;
		}

		private int IdAt(Point p, out Rectangle bounds)
		{
			int x = 2;
			foreach (int id in ids)
			{
				int width = id == -1 ? SeparatorSize : ButtonSize;
				bounds = new Rectangle(x, 2, width, ButtonSize);
				if (id != -1 && bounds.Contains(p))
					return id;
				x += width;
			}
			bounds = Rectangle.Empty;
			return -1;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(SystemColors.Control);
			int x = 2;
			foreach (int id in ids)
			{
				if (id == -1)
				{
					g.DrawLine(SystemPens.ControlDark, x + SeparatorSize / 2, 4, x + SeparatorSize / 2, ButtonSize);
					x += SeparatorSize;
					continue;
				}
				Rectangle r = new Rectangle(x, 2, ButtonSize, ButtonSize);
				x += ButtonSize;
				if (commands == null || !commands.Contains(id))
					continue;
				Command c = commands[id];
				if (c.Checked)
					ControlPaint.DrawBorder3D(g, r, Border3DStyle.SunkenOuter);
				Rectangle face = new Rectangle(r.X + 4, r.Y + 4, 16, 16);
				ControlPaint.DrawBorder(g, face, c.Enabled ? SystemColors.ControlDark : SystemColors.ControlLight, ButtonBorderStyle.Dotted);
				DrawItemCmdEventArgs args = new DrawItemCmdEventArgs();
				args.Bounds = face;
				args.Graphics = g;
				args.Index = id;
				args.State = 4096;
				// A drop-down's face shows its picked item.
				args.SubIndex = c.SubCommands.Count > 0 && commands.GroupOf(id) == null ? c.SubCommands.SelectedIndex : -1;
				commands.RaiseDrawItem(args);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			Rectangle r;
			int id = IdAt(e.Location, out r);
			string text = id != -1 && commands != null && commands.Contains(id) ? commands[id].Text : null;
			if (tip.GetToolTip(this) != text)
				tip.SetToolTip(this, text);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Rectangle r;
			int id = IdAt(e.Location, out r);
			if (id == -1 || commands == null || !commands.Contains(id) || !commands[id].Enabled)
				return;
			Command c = commands[id];
			if (c.SubCommands.Count == 0 || commands.GroupOf(id) != null)
			{
				commands.Execute(this, id, -1);
				return;
			}
			// A drop-down: its items are drawn by the command's owner and picked by position.
			ContextMenuStrip menu = new ContextMenuStrip();
			for (int i = 0; i < c.SubCommands.Count; i++)
				menu.Items.Add(commands.DrawnItem(c, i, null));
			menu.Show(this, new Point(r.Left, r.Bottom));
		}
	}
}
