// Stands in for the chart host's command framework: commands with texts and sub-commands, read from an
// extension's "Commands" resource, raised to listeners when a toolbar button or menu item is clicked; a UI
// object's command menu hands its clicks back to the object.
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
		public int ID { get { return Id; } }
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
		int GetCommandIndexFromID(int id);
		Command GetCommandFromIndex(int index);
		void Remove(int id);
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
			// A check box flips its check before its listeners hear of the click.
			if (subIndex < 0 && this[id].Style == CommandStyles.CheckBox)
				this[id].Checked = !this[id].Checked;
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
				string style = resources.GetString(id + ".Style");
				if (style != null)
					c.Style = (CommandStyles)Enum.Parse(typeof(CommandStyles), style);
				Add(c);
			}
			// Menus (such as a context menu) are "id.Items" lists outside the command range; -1 is a separator.
			foreach (System.Collections.DictionaryEntry e in resources)
			{
				string key = (string)e.Key;
				int menuId;
				if (key.EndsWith(".Items") && int.TryParse(key.Substring(0, key.Length - 6), out menuId) && !Contains(menuId))
				{
					Command m = new Command(menuId);
					foreach (string item in ((string)e.Value).Split(','))
						m.SubCommands.Add(int.Parse(item));
					Add(m);
				}
			}
			nextFree = Math.Max(nextFree, nextId);
		}

		private List<Bitmap> images = new List<Bitmap>();

		/// <summary>Adds a button image; returns its index.</summary>
		public int AppendImage(Bitmap image)
		{
			images.Add(image);
			return images.Count - 1;
		}

		int ICommandCollection.GetCommandIndexFromID(int id)
		{
			return new List<int>(commands.Keys).IndexOf(id);
		}

		Command ICommandCollection.GetCommandFromIndex(int index)
		{
			List<Command> list = new List<Command>(commands.Values);
			return index >= 0 && index < list.Count ? list[index] : null;
		}

		void ICommandCollection.Remove(int id)
		{
			commands.Remove(id);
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
			AddMenuItems(menu.Items, this[menuId], null);
			ShownMenu = menu;
			menu.Show((Control)window, location);
		}

		/// <summary>The command menu of a UI object (the command at the index): its items go back to the object.</summary>
		public void ShowObjectMenu(IUIObject target, int index, Control window, Point location)
		{
			ContextMenuStrip menu = new ContextMenuStrip();
			AddMenuItems(menu.Items, ((ICommandCollection)this).GetCommandFromIndex(index), target);
			ShownMenu = menu;
			if (window.IsHandleCreated)
				menu.Show(window, location);
		}

		/// <summary>A pick in a menu: a UI object's menu hands the command and item position to the object, a
		/// command menu executes it.</summary>
		private void Pick(object sender, IUIObject target, int id, int subIndex)
		{
			if (target == null)
			{
				Execute(sender, id, subIndex);
				return;
			}
			bool handled = false;
			target.OnCommandEvent(this, new CommandsEventArgs(id, subIndex, CommandEventNotify.Clicked), ref handled);
		}

		/// <summary>Adds the menu item of a sub-command (a separator for -1); null when no such command is held.</summary>
		private ToolStripMenuItem AddItem(ToolStripItemCollection items, int id)
		{
			if (id == -1)
				items.Add(new ToolStripSeparator());
			if (!Contains(id))
				return null;
			Command c = this[id];
			ToolStripMenuItem item = new ToolStripMenuItem(c.Text);
			item.Enabled = c.Enabled;
			item.Checked = c.Checked;
			items.Add(item);
			return item;
		}

		/// <summary>The menu ShowCommandMenu last showed.</summary>
		public ContextMenuStrip ShownMenu { get; private set; }

		/// <summary>A command whose sub-commands are commands opens a sub-menu of them; one whose sub-commands are
		/// item numbers opens its owner-drawn items, picked by position.</summary>
		private void AddMenuItems(ToolStripItemCollection items, Command parent, IUIObject target)
		{
			for (int i = 0; i < parent.SubCommands.Count; i++)
			{
				int id = parent.SubCommands[i];
				ToolStripMenuItem item = AddItem(items, id);
				if (item == null)
					continue;
				Command c = this[id];
				if (c.SubCommands.Count == 0 || GroupOf(id) != null)
					item.Click += delegate { Pick(item, target, id, -1); };
				else if (Contains(c.SubCommands[0]))
					AddMenuItems(item.DropDownItems, c, target);
				else
					for (int j = 0; j < c.SubCommands.Count; j++)
						item.DropDownItems.Add(DrawnItem(c, j, target));
			}
		}

		internal ToolStripMenuItem DrawnItem(Command c, int index, IUIObject target)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(string.Empty);
			item.AutoSize = false;
			item.Size = new Size(MeasureWidth(c.Id, 60), 20);
			item.Checked = c.SubCommands.SelectedIndex == index;
			item.Paint += delegate(object s, PaintEventArgs pe)
			{
				DrawItemCmdEventArgs args = new DrawItemCmdEventArgs();
				args.Bounds = new Rectangle(24, 0, item.Width - 28, item.Height);
				args.Graphics = pe.Graphics;
				args.Index = c.Id;
				args.SubIndex = index;
				RaiseDrawItem(args);
			};
			item.Click += delegate { c.SubCommands.SelectedIndex = index; Pick(item, target, c.Id, index); };
			return item;
		}

		public void Dispose()
		{
			commands.Clear();
		}
	}
}
