// Stands in for the chart host's persistence: the IPersistable contract and a plain binary persister that
// writes values in call order and reads them back in the same order.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace DravoTec.WinForms.Internal
{
	public interface IPersistable
	{
		void Serialize(bool saving, IPersistBase pers);
	}

	[Flags]
	public enum PersistenceFlags
	{
		None = 0,
		File = 1,
		OldFormat = 2
	}

	[Flags]
	public enum ObjFlags
	{
		None = 0,
		ReadWrite = 1,
		ReferenceType = 2,
		Collection = 4,
		PrimObject = 8,
		NEW_TAG = 16,
		CheckNull = 32,
		IPersistable = 64,
		Memberwise = 128
	}

	public interface IPersistBase
	{
		PersistenceFlags Flags { get; }
		int FileVersion { get; set; }
		FileContents FileContents { get; }
		void Serialize(string name, ref double value, double defaultValue);
		object Serialize(string name, object value, string typeName, ObjFlags flags);
		object Serialize(string name, Enum value, Enum defaultValue);
		void Serialize(string name, ref int value, int defaultValue);
		void Serialize(string name, ref bool value, bool defaultValue);
		void Serialize(string name, ref float value, float defaultValue);
		void Serialize(string name, ref string value);
		void Serialize(string name, ref Color value);
		void Serialize(string name, ref Font value);
		void Serialize(string name, ref Image value);
	}

	/// <summary>Writes (saving) or reads (loading) a plain binary stream; names are not stored.</summary>
	public class BinaryPersister : IPersistBase
	{
		private BinaryWriter w;
		private BinaryReader r;

		public BinaryPersister(Stream s, bool saving)
		{
			if (saving)
				w = new BinaryWriter(s);
			else
				r = new BinaryReader(s);
		}

		public PersistenceFlags Flags { get { return PersistenceFlags.None; } }

		public int FileVersion { get; set; }

		/// <summary>A plain stream holds everything: extensions and view state too.</summary>
		public FileContents FileContents { get { return FileContents.Extensions | FileContents.State; } }

		public void Serialize(string name, ref double value, double defaultValue)
		{
			if (w != null) w.Write(value); else value = r.ReadDouble();
		}

		public void Serialize(string name, ref int value, int defaultValue)
		{
			if (w != null) w.Write(value); else value = r.ReadInt32();
		}

		public void Serialize(string name, ref bool value, bool defaultValue)
		{
			if (w != null) w.Write(value); else value = r.ReadBoolean();
		}

		public void Serialize(string name, ref float value, float defaultValue)
		{
			if (w != null) w.Write(value); else value = r.ReadSingle();
		}

		public void Serialize(string name, ref string value)
		{
			bool has = value != null;
			Serialize(name, ref has, false);
			if (w != null) { if (has) w.Write(value); }
			else value = has ? r.ReadString() : null;
		}

		public void Serialize(string name, ref Color value)
		{
			bool empty = value.IsEmpty;
			int argb = value.ToArgb();
			Serialize(name, ref empty, true);
			Serialize(name, ref argb, 0);
			if (r != null) value = empty ? Color.Empty : Color.FromArgb(argb);
		}

		public void Serialize(string name, ref Font value)
		{
			string family = value != null ? value.FontFamily.Name : null;
			Serialize(name, ref family);
			if (family == null) { value = null; return; }
			float size = value != null ? value.Size : 0;
			int style = value != null ? (int)value.Style : 0;
			int unit = value != null ? (int)value.Unit : 0;
			Serialize(name, ref size, 0);
			Serialize(name, ref style, 0);
			Serialize(name, ref unit, 0);
			if (r != null) value = new Font(family, size, (FontStyle)style, (GraphicsUnit)unit);
		}

		public void Serialize(string name, ref Image value)
		{
			if (w != null)
			{
				if (value == null) { w.Write(-1); return; }
				MemoryStream ms = new MemoryStream();
				value.Save(ms, ImageFormat.Png);
				w.Write((int)ms.Length);
				w.Write(ms.ToArray());
				return;
			}
			int length = r.ReadInt32();
			value = length < 0 ? null : Image.FromStream(new MemoryStream(r.ReadBytes(length)));
		}

		public object Serialize(string name, Enum value, Enum defaultValue)
		{
			Type type = (value ?? defaultValue).GetType();
			if (w != null) { w.Write(Convert.ToInt64(value)); return value; }
			return Enum.ToObject(type, r.ReadInt64());
		}

		/// <summary>Objects: null, or type name then their own Serialize and, for lists, the items;
		/// double[] and Point[] as arrays. A list passed in on load is filled in place.</summary>
		public object Serialize(string name, object value, string typeName, ObjFlags flags)
		{
			if (w != null)
			{
				Write(value);
				return value;
			}
			return Read(value);
		}

		private void Write(object value)
		{
			if (value == null) { w.Write((byte)0); return; }
			if (value is double[])
			{
				double[] d = (double[])value;
				w.Write((byte)2); w.Write(d.Length);
				foreach (double x in d) w.Write(x);
				return;
			}
			if (value is Point[])
			{
				Point[] p = (Point[])value;
				w.Write((byte)3); w.Write(p.Length);
				foreach (Point x in p) { w.Write(x.X); w.Write(x.Y); }
				return;
			}
			w.Write((byte)1);
			w.Write(value.GetType().AssemblyQualifiedName);
			IPersistable persistable = value as IPersistable;
			if (persistable != null)
				persistable.Serialize(true, this);
			IList list = value as IList;
			if (list != null)
			{
				w.Write(list.Count);
				foreach (object item in list) Write(item);
			}
		}

		private object Read(object existing)
		{
			byte tag = r.ReadByte();
			int n;
			switch (tag)
			{
				case 0:
					return null;
				case 2:
					double[] d = new double[r.ReadInt32()];
					for (int i = 0; i < d.Length; i++) d[i] = r.ReadDouble();
					return d;
				case 3:
					Point[] p = new Point[r.ReadInt32()];
					for (int i = 0; i < p.Length; i++) p[i] = new Point(r.ReadInt32(), r.ReadInt32());
					return p;
			}
			Type type = Type.GetType(r.ReadString(), true);
			object value = existing != null && existing.GetType() == type ? existing : Activator.CreateInstance(type, true);
			IPersistable persistable = value as IPersistable;
			if (persistable != null)
				persistable.Serialize(false, this);
			IList list = value as IList;
			if (list != null)
			{
				list.Clear();
				n = r.ReadInt32();
				for (int i = 0; i < n; i++) list.Add(Read(null));
			}
			return value;
		}
	}
}
