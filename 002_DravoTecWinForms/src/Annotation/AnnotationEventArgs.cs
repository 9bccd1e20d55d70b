using System;
using System.IO;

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

	/// <summary>Annotation objects on the clipboard: the bytes a chart persister wrote for them.</summary>
	[Serializable]
	public class AnnotationClipboardData
	{
		private byte[] data;

		public AnnotationClipboardData(Stream s)
		{
			MemoryStream copy = new MemoryStream();
			s.Position = 0;
			s.CopyTo(copy);
			data = copy.ToArray();
		}

		internal Stream a()
		{
			return new MemoryStream(data);
		}
	}
}
