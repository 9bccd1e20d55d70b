using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Transactions with expense lines (expenses): the per-line accessors of the expenses.
    /// </summary>
    internal class ExpenseTransaction : VendorTransaction
    {
        internal ExpenseTransaction(object context) : base(context)
        {
        }
        /// <summary>
        /// ExpenseCount: lines past the count are dropped, new lines are empty.
        /// </summary>
        internal void i(int count)
        {
            resize(expenses, count);
        }
        internal JavaString a(int index)
        {
            return text(expenses, index, "AccountRef/ListID");
        }
        internal void b(int index, JavaString value)
        {
            text(expenses, index, "AccountRef/ListID", value);
        }
        internal JavaString c(int index)
        {
            return text(expenses, index, "AccountRef/FullName");
        }
        internal void h(int index, JavaString value)
        {
            text(expenses, index, "AccountRef/FullName", value);
        }
        internal int g(int index)
        {
            return number(expenses, index, "Amount");
        }
        internal void a(int index, int value)
        {
            number(expenses, index, "Amount", value, true);
        }
        internal JavaString e(int index)
        {
            return text(expenses, index, "Memo");
        }
        internal void f(int index, JavaString value)
        {
            text(expenses, index, "Memo", value);
        }
        internal JavaString b(int index)
        {
            return text(expenses, index, "CustomerRef/ListID");
        }
        internal void d(int index, JavaString value)
        {
            text(expenses, index, "CustomerRef/ListID", value);
        }
        internal JavaString f(int index)
        {
            return text(expenses, index, "CustomerRef/FullName");
        }
        internal void g(int index, JavaString value)
        {
            text(expenses, index, "CustomerRef/FullName", value);
        }
        internal JavaString d(int index)
        {
            return text(expenses, index, "ClassRef/ListID");
        }
        internal void a(int index, JavaString value)
        {
            text(expenses, index, "ClassRef/ListID", value);
        }
        internal JavaString j(int index)
        {
            return text(expenses, index, "ClassRef/FullName");
        }
        internal void c(int index, JavaString value)
        {
            text(expenses, index, "ClassRef/FullName", value);
        }
        internal JavaString h(int index)
        {
            return text(expenses, index, "BillableStatus");
        }
        internal void e(int index, JavaString value)
        {
            text(expenses, index, "BillableStatus", value);
        }
    }
}
