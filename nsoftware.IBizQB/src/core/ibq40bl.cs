using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Transactions with expense lines (nu): the per-line accessors of the expenses.
    /// </summary>
    internal class ibq40bl : ibq40aa
    {
        internal ibq40bl(object context) : base(context)
        {
        }
        /// <summary>
        /// ExpenseCount: lines past the count are dropped, new lines are empty.
        /// </summary>
        internal void i(int count)
        {
            resize(nu, count);
        }
        internal ibq40n a(int index)
        {
            return text(nu, index, "AccountRef/ListID");
        }
        internal void b(int index, ibq40n value)
        {
            text(nu, index, "AccountRef/ListID", value);
        }
        internal ibq40n c(int index)
        {
            return text(nu, index, "AccountRef/FullName");
        }
        internal void h(int index, ibq40n value)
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
        internal ibq40n e(int index)
        {
            return text(nu, index, "Memo");
        }
        internal void f(int index, ibq40n value)
        {
            text(nu, index, "Memo", value);
        }
        internal ibq40n b(int index)
        {
            return text(nu, index, "CustomerRef/ListID");
        }
        internal void d(int index, ibq40n value)
        {
            text(nu, index, "CustomerRef/ListID", value);
        }
        internal ibq40n f(int index)
        {
            return text(nu, index, "CustomerRef/FullName");
        }
        internal void g(int index, ibq40n value)
        {
            text(nu, index, "CustomerRef/FullName", value);
        }
        internal ibq40n d(int index)
        {
            return text(nu, index, "ClassRef/ListID");
        }
        internal void a(int index, ibq40n value)
        {
            text(nu, index, "ClassRef/ListID", value);
        }
        internal ibq40n j(int index)
        {
            return text(nu, index, "ClassRef/FullName");
        }
        internal void c(int index, ibq40n value)
        {
            text(nu, index, "ClassRef/FullName", value);
        }
        internal ibq40n h(int index)
        {
            return text(nu, index, "BillableStatus");
        }
        internal void e(int index, ibq40n value)
        {
            text(nu, index, "BillableStatus", value);
        }
    }
}
