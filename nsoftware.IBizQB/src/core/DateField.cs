using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Date field, kept as its qbXML text (YYYY-MM-DD).
    /// </summary>
    internal class DateField : TextField
    {
        internal DateField(object owner, JavaString defaultValue, JavaString name, JavaString xmlName, int addUsage, int modUsage, int exportUsage) : base(owner, defaultValue, name, xmlName, addUsage, modUsage, exportUsage)
        {
        }
    }
}
