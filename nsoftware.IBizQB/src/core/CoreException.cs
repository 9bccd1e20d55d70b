using System;
namespace nsoftware.core
{
    /// <summary>
    /// The core's error, carrying a numeric code. The components turn it into their public
    /// exception types.
    /// </summary>
    internal class CoreException : Exception
    {
        private readonly int code;
        /// <summary>
        /// Wraps an exception thrown by an event handler of the owning component.
        /// </summary>
        public CoreException(Exception inner) : base("Exception in event handler", inner)
        {
        }
        internal CoreException(int code, string message) : base(message)
        {
            this.code = code;
        }
        public int Code
        {
            get { return code; }
        }
    }
}
