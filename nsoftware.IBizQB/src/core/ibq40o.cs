using nsoftware.core.j2cs;
namespace nsoftware.core
{
    internal static class ibq40o
    {
        /// <summary>
        /// Escapes text for an XML element or attribute value.
        /// </summary>
        internal static ibq40n d(ibq40n value)
        {
            return ibq40n.a(System.Security.SecurityElement.Escape(ibq40n.a(value) ?? ""));
        }
        /// <summary>
        /// One element with escaped content: &lt;name&gt;value&lt;/name&gt;.
        /// </summary>
        internal static string element(string name, string value)
        {
            return "<" + name + ">" + ibq40n.a(d(ibq40n.a(value))) + "</" + name + ">";
        }
    }
}
