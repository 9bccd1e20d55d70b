using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Transactions with expense lines (nu): the per-line accessors of the expenses.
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
            resize(nu, count);
        }
        internal JavaString a(int index)
        {
            return text(nu, index, "AccountRef/ListID");
        }
        internal void b(int index, JavaString value)
        {
            text(nu, index, "AccountRef/ListID", value);
        }
        internal JavaString c(int index)
        {
            return text(nu, index, "AccountRef/FullName");
        }
        internal void h(int index, JavaString value)
        {
            text(nu, index, "AccountRef/FullName", value);
        }
        internal int g(int index)
        {
            return number(nu, index, "Amount");
        }
        internal void a(int index, int value)
        {
            number(nu, index, "Amount", value, true);
        }
        internal JavaString e(int index)
        {
            return text(nu, index, "Memo");
        }
        internal void f(int index, JavaString value)
        {
            text(nu, index, "Memo", value);
        }
        internal JavaString b(int index)
        {
            return text(nu, index, "CustomerRef/ListID");
        }
        internal void d(int index, JavaString value)
        {
            text(nu, index, "CustomerRef/ListID", value);
        }
        internal JavaString f(int index)
        {
            return text(nu, index, "CustomerRef/FullName");
        }
        internal void g(int index, JavaString value)
        {
            text(nu, index, "CustomerRef/FullName", value);
        }
        internal JavaString d(int index)
        {
            return text(nu, index, "ClassRef/ListID");
        }
        internal void a(int index, JavaString value)
        {
            text(nu, index, "ClassRef/ListID", value);
        }
        internal JavaString j(int index)
        {
            return text(nu, index, "ClassRef/FullName");
        }
        internal void c(int index, JavaString value)
        {
            text(nu, index, "ClassRef/FullName", value);
        }
        internal JavaString h(int index)
        {
            return text(nu, index, "BillableStatus");
        }
        internal void e(int index, JavaString value)
        {
            text(nu, index, "BillableStatus", value);
        }
    }
}
