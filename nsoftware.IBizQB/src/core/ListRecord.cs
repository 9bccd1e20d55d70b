namespace nsoftware.core
{
    /// <summary>
    /// Base of list records (customers, vendors, employees), identified by ListID.
    /// </summary>
    internal class ListRecord : Record
    {
        internal ListRecord(object context) : base(context)
        {
        }
    }
}
