namespace nsoftware.core
{
    /// <summary>
    /// Transactions with item lines; a is the item line list.
    /// </summary>
    internal class ibq40e4 : ibq40ew
    {
        internal ibq40w a;
        internal ibq40e4(object context) : base(context)
        {
        }
        /// <summary>
        /// Number of item lines.
        /// </summary>
        internal int am()
        {
            ibq40ct lines = a as ibq40ct;
            return lines == null ? 0 : lines.count();
        }
    }
}
