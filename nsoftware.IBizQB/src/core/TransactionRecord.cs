namespace nsoftware.core
{
    /// <summary>
    /// Base of transactions, identified by TxnID. itemGroups and exchangeRate are fields every transaction table may
    /// hold (item group lines and the exchange rate for vendor transactions).
    /// </summary>
    internal class TransactionRecord : Record
    {
        internal Field itemGroups;
        internal Field exchangeRate;
        internal TransactionRecord(object context) : base(context)
        {
        }
        internal override string idElement()
        {
            return "TxnID";
        }
    }
}
