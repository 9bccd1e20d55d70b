namespace nsoftware.core
{
    /// <summary>
    /// Base of transactions, identified by TxnID. b and d are fields every transaction table may
    /// hold (item group lines and the exchange rate for vendor transactions).
    /// </summary>
    internal class ibq40ew : ibq40a2
    {
        internal ibq40w b;
        internal ibq40w d;
        internal ibq40ew(object context) : base(context)
        {
        }
        internal override string idElement()
        {
            return "TxnID";
        }
    }
}
