namespace nsoftware.core
{
    /// <summary>
    /// Base of list records (customers, vendors, employees), identified by ListID.
    /// </summary>
    internal class ibq40aj : ibq40a2
    {
        internal ibq40aj(object context) : base(context)
        {
        }
    }
}
