using System;
using System.Runtime.Serialization;
using nsoftware.core;
namespace nsoftware.IBizQB{
	/// <summary>
	/// Base of the components' exceptions; Code is the error code of the component or of the
	/// accounting program.
	/// </summary>
	[Serializable]
	public class IBizQBException : Exception {
		private int code;
		public IBizQBException() : base() {
		}
		public IBizQBException(string msg) : base(msg) {
		}
		public IBizQBException(string msg, Exception e) : base(msg, e) {
		}
		protected IBizQBException(SerializationInfo info, StreamingContext context) : base(info, context) {
		}
		internal IBizQBException(CoreException e) : base(e.InnerException != null ? e.Message + ": " + e.InnerException.Message : e.Message, e) {
			code = e.Code;
		}
		public int Code {
			get { return code; }
		}
	}
}
