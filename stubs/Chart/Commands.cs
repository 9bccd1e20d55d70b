// Stands in for the chart host's command framework: commands with texts and sub-commands, read from an
// extension's "Commands" resource, raised to listeners when a toolbar button or menu item is clicked.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace DravoTec.WinForms.Internal
{
	public enum CommandStyles
	{
		None,
		CheckBox
	}

	/// <summary>Clicked: a command was chosen; DropDownLayout: the drop-down asks for its grid size.</summary>
	public enum CommandEventNotify
	{
		Clicked = 0,
		DropDownLayout = 1
	}

	public class CommandsEventArgs : EventArgs
	{
		public int nID;
		public int nID2;
		public CommandEventNotify nNotify;
		public Size size;

		public CommandsEventArgs(int id, int id2, CommandEventNotify notify)
		{
			nID = id;
			nID2 = id2;
			nNotify = notify;
		}
	}

	public delegate void CommandEventHandler(object sender, CommandsEventArgs e);

	/// <summary>State bit 4096: the item is drawn on a toolbar button.</summary>
	public class DrawItemCmdEventArgs : EventArgs
	{
		public Rectangle Bounds;
		public Graphics Graphics;
		public int Index;
		public int State;
		public int SubIndex;
	}

	public delegate void DrawItemCmdEventHandler(object sender, DrawItemCmdEventArgs e);

	public class MeasureItemCmdEventArgs : EventArgs
	{
		public int Index;
		public int ItemWidth;
	}

	public delegate void MeasureItemCmdEventHandler(object sender, MeasureItemCmdEventArgs e);

	/// <summary>The ids (or item indexes) under a command, with the one currently picked.</summary>
	public class SubCommandCollection
	{
		private List<int> ids = new List<int>();
		public int SelectedIndex = -1;

		public int Count { get { return ids.Count; } }
		public int this[int index] { get { return ids[index]; } }
		public void Add(int id) { ids.Add(id); }
		public int IndexOf(int id) { return ids.IndexOf(id); }
		public void RemoveAt(int index) { ids.RemoveAt(index); }
	}

	public class Command
	{
		internal CommandCollection Owner;
		private bool isChecked;
		public readonly int Id;
		public string Text;
		public CommandStyles Style;
		public int ImageIndex = -1;
		public bool Enabled = true;
		public readonly SubCommandCollection SubCommands = new SubCommandCollection();

		public Command(int id)
		{
			Id = id;
		}

		/// <summary>Checking one member of a group (a command whose first sub-command is itself)
		/// unchecks the other members.</summary>
		public bool Checked
		{
			get { return isChecked; }
			set
			{
				isChecked = value;
				if (value && Owner != null)
				{
					Command head = Owner.GroupOf(Id);
					if (head != null)
						for (int i = 0; i < head.SubCommands.Count; i++)
							if (head.SubCommands[i] != Id && Owner.Contains(head.SubCommands[i]))
								Owner[head.SubCommands[i]].isChecked = false;
				}
			}
		}
	}

	public interface ICommandCollection
	{
		event CommandEventHandler CommandEvent;
		event DrawItemCmdEventHandler DrawItem;
		event MeasureItemCmdEventHandler MeasureItem;
		bool Interactive { set; }
		bool IgnoreDirty { get; set; }
		void Init(ResourceSet resources, int imageSize, int firstId, int nextId, int lastId, ILinkHost host);
		int ReserveCommands(int count);
		bool DelayedInit(bool delayed);
		void OnCommandChange(object sender, int id, int a, int b, int c);
		void ShowCommandMenu(object sender, int menuId, object window, Point location, object a, int b, object c);
	}

	public class CommandCollection : ICommandCollection, IDisposable
	{
		private Dictionary<int, Command> commands = new Dictionary<int, Command>();
		private int nextFree = 32768;
		private bool ignoreDirty;
		internal bool Interactive;
		internal event EventHandler Changed;

		public event CommandEventHandler CommandEvent;
		public event DrawItemCmdEventHandler DrawItem;
		public event MeasureItemCmdEventHandler MeasureItem;

		public Command this[int id] { get { return commands[id]; } }

		public bool Contains(int id)
		{
			return commands.ContainsKey(id);
		}

		public void Add(Command c)
		{
			c.Owner = this;
			commands[c.Id] = c;
		}

		internal Command GroupOf(int id)
		{
			foreach (Command c in commands.Values)
				if (c.SubCommands.Count > 0 && c.SubCommands[0] == c.Id && c.SubCommands.IndexOf(id) >= 0)
					return c;
			return null;
		}

		/// <summary>Raises CommandEvent for a click on a command. A member of a group is reported as the
		/// group's head with the member's position as sub-index; a drop-down's face reports its picked item.</summary>
		public void Execute(object sender, int id, int subIndex)
		{
			if (subIndex < 0)
			{
				Command head = GroupOf(id);
				if (head != null)
				{
					this[id].Checked = true;
					subIndex = head.SubCommands.IndexOf(id);
					id = head.Id;
				}
				else
					subIndex = Math.Max(0, this[id].SubCommands.SelectedIndex);
			}
			if (CommandEvent != null)
				CommandEvent(sender, new CommandsEventArgs(id, subIndex, CommandEventNotify.Clicked));
			OnCommandChange(this, id, 0, 0, 0);
		}

		internal void RaiseDrawItem(DrawItemCmdEventArgs e)
		{
			if (DrawItem != null)
				DrawItem(this, e);
		}

		internal int MeasureWidth(int id, int width)
		{
			MeasureItemCmdEventArgs e = new MeasureItemCmdEventArgs();
			e.Index = id;
			e.ItemWidth = width;
			if (MeasureItem != null)
				MeasureItem(this, e);
			return e.ItemWidth;
		}

		bool ICommandCollection.Interactive { set { Interactive = value; } }
		bool ICommandCollection.IgnoreDirty { get { return ignoreDirty; } set { ignoreDirty = value; } }

		/// <summary>Reads the commands firstId..lastId: resource string "id" is the text and "id.Items" a
		/// comma list of sub-command ids (or item numbers).</summary>
		void ICommandCollection.Init(ResourceSet resources, int imageSize, int firstId, int nextId, int lastId, ILinkHost host)
		{
			for (int id = firstId; id <= lastId; id++)
			{
				string text = resources.GetString(id.ToString());
				if (text == null)
					continue;
				Command c = new Command(id);
				c.Text = text;
				string items = resources.GetString(id + ".Items");
				if (items != null)
					foreach (string item in items.Split(','))
						c.SubCommands.Add(int.Parse(item));
				Add(c);
			}
			nextFree = Math.Max(nextFree, nextId);
		}

		int ICommandCollection.ReserveCommands(int count)
		{
			int first = nextFree;
			nextFree += count;
			return first;
		}

		bool ICommandCollection.DelayedInit(bool delayed)
		{
			return false;
		}

		public void OnCommandChange(object sender, int id, int a, int b, int c)
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		/// <summary>Shows the sub-commands of menuId as a context menu over window.</summary>
		void ICommandCollection.ShowCommandMenu(object sender, int menuId, object window, Point location, object a, int b, object c)
		{
			if (!Contains(menuId))
				return;
			ContextMenuStrip menu = new ContextMenuStrip();
			Command parent = this[menuId];
			for (int i = 0; i < parent.SubCommands.Count; i++)
			{
				int id = parent.SubCommands[i];
				if (!Contains(id))
					continue;
				ToolStripMenuItem item = new ToolStripMenuItem(this[id].Text);
				item.Enabled = this[id].Enabled;
				item.Checked = this[id].Checked;
				item.Click += delegate { Execute(menu, id, -1); };
				menu.Items.Add(item);
			}
			menu.Show((Control)window, location);
		}

		public void Dispose()
		{
			commands.Clear();
		}
	}
}
