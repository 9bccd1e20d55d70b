using System;
using System.IO;
using System.Windows.Forms;

namespace DravoTec.WinForms.Annotation
{
	public class AnnotationEventArgs : EventArgs
	{
		public readonly AnnotationObject Object;

		public AnnotationEventArgs(AnnotationObject obj)
		{
			Object = obj;
		}
	}

	public class AnnotationCommandEventArgs : EventArgs
	{
		public readonly int Command;
		/// <summary>Set by a handler to stop the built-in action of the command.</summary>
		public bool b;

		public AnnotationCommandEventArgs(int command)
		{
			Command = command;
		}
	}

	/// <summary>Annotation objects on the clipboard: the bytes a chart persister wrote for them. It is its own data
	/// object, offering itself under its type's name, so that every runtime's clipboard keeps it whole.</summary>
	[Serializable]
	public class AnnotationClipboardData : IDataObject
	{
		private byte[] data;

		public AnnotationClipboardData(Stream s)
		{
			MemoryStream copy = new MemoryStream();
			s.Position = 0;
			s.CopyTo(copy);
			data = copy.ToArray();
		}

		internal Stream CreateStream()
		{
			return new MemoryStream(data);
		}

		private static readonly string Format = typeof(AnnotationClipboardData).FullName;
		public object GetData(string format, bool autoConvert) { return format == Format ? this : null; }
		public object GetData(string format) { return GetData(format, true); }
		public object GetData(Type format) { return GetData(format.FullName, true); }
		public bool GetDataPresent(string format, bool autoConvert) { return format == Format; }
		public bool GetDataPresent(string format) { return format == Format; }
		public bool GetDataPresent(Type format) { return format.FullName == Format; }
		public string[] GetFormats(bool autoConvert) { return new string[] { Format }; }
		public string[] GetFormats() { return GetFormats(true); }
		public void SetData(string format, bool autoConvert, object data) { throw new NotSupportedException(); }
		public void SetData(string format, object data) { throw new NotSupportedException(); }
		public void SetData(Type format, object data) { throw new NotSupportedException(); }
		public void SetData(object data) { throw new NotSupportedException(); }
	}
}
