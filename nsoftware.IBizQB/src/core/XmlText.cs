using nsoftware.core.j2cs;
namespace nsoftware.core
{
    internal static class XmlText
    {
        /// <summary>
        /// Escapes text for an XML element or attribute value.
        /// </summary>
        internal static JavaString escape(JavaString value)
        {
            return JavaString.of(System.Security.SecurityElement.Escape(JavaString.toText(value) ?? ""));
        }
        /// <summary>
        /// One element with escaped content: &lt;name&gt;value&lt;/name&gt;.
        /// </summary>
        internal static string element(string name, string value)
        {
            return "<" + name + ">" + JavaString.toText(escape(JavaString.of(value))) + "</" + name + ">";
        }
    }
}
