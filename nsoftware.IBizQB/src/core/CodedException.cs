using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// An error with a code. Codes below 1000 are the core's own; the accounting program's status
    /// codes are passed through with its message.
    /// </summary>
    internal class CodedException : CoreException
    {
        internal CodedException(int code) : base(code, text(code))
        {
        }
        internal CodedException(int code, JavaString message) : base(code, JavaString.toText(message))
        {
        }
        /// <summary>
        /// Messages for codes that are thrown without a text of their own.
        /// </summary>
        private static string text(int code)
        {
            switch (code)
            {
                case 101: return "String too long.";
                case 102: return "Invalid tax identity: use the form 12-3456789 or 123-45-6789.";
                case 103: return "Invalid number.";
                case 109: return "An address is required for a vendor eligible for 1099.";
                case 110: return "No URL in QBConnectionString.";
                case 111: return "The record has no id.";
                default: return "Error " + code + ".";
            }
        }
    }
}
