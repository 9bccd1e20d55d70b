using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Transactions with expense lines: the per-line accessors of the expenses.
    /// </summary>
    internal class ExpenseTransaction : VendorTransaction
    {
        /// <summary>
        /// All expense lines live in the inherited expenses list. The accessors below address one
        /// line by index and one element by a slash path inside it.
        /// </summary>
        internal ExpenseTransaction(object context) : base(context)
        {
        }
        /// <summary>
        /// ExpenseCount: lines past the count are dropped, new lines are empty.
        /// </summary>
        internal void setExpenseCount(int count)
        {
            resize(expenses, count);
        }
        internal JavaString getExpenseAccountId(int index)
        {
            // ListID and FullName are two children of the same AccountRef and are set
            // independently of each other. The customer and class references below work the same
            // way.
            return text(expenses, index, "AccountRef/ListID");
        }
        internal void setExpenseAccountId(int index, JavaString value)
        {
            text(expenses, index, "AccountRef/ListID", value);
        }
        internal JavaString getExpenseAccountName(int index)
        {
            return text(expenses, index, "AccountRef/FullName");
        }
        internal void setExpenseAccountName(int index, JavaString value)
        {
            text(expenses, index, "AccountRef/FullName", value);
        }
        internal int getExpenseAmount(int index)
        {
            return number(expenses, index, "Amount");
        }
        internal void setExpenseAmount(int index, int value)
        {
            // Passes true as its last argument, like the other number setters in these records.
            number(expenses, index, "Amount", value, true);
        }
        internal JavaString getExpenseMemo(int index)
        {
            return text(expenses, index, "Memo");
        }
        internal void setExpenseMemo(int index, JavaString value)
        {
            text(expenses, index, "Memo", value);
        }
        internal JavaString getExpenseCustomerId(int index)
        {
            return text(expenses, index, "CustomerRef/ListID");
        }
        internal void setExpenseCustomerId(int index, JavaString value)
        {
            text(expenses, index, "CustomerRef/ListID", value);
        }
        internal JavaString getExpenseCustomerName(int index)
        {
            return text(expenses, index, "CustomerRef/FullName");
        }
        internal void setExpenseCustomerName(int index, JavaString value)
        {
            text(expenses, index, "CustomerRef/FullName", value);
        }
        internal JavaString getExpenseClassId(int index)
        {
            return text(expenses, index, "ClassRef/ListID");
        }
        internal void setExpenseClassId(int index, JavaString value)
        {
            text(expenses, index, "ClassRef/ListID", value);
        }
        internal JavaString getExpenseClassName(int index)
        {
            return text(expenses, index, "ClassRef/FullName");
        }
        internal void setExpenseClassName(int index, JavaString value)
        {
            text(expenses, index, "ClassRef/FullName", value);
        }
        internal JavaString getExpenseBillableStatus(int index)
        {
            // This class passes the status through as plain text, with no check against a fixed
            // list of values.
            return text(expenses, index, "BillableStatus");
        }
        internal void setExpenseBillableStatus(int index, JavaString value)
        {
            text(expenses, index, "BillableStatus", value);
        }
    }
}
