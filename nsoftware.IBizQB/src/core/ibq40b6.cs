using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Date field, kept as its qbXML text (YYYY-MM-DD).
    /// </summary>
    internal class ibq40b6 : ibq40a8
    {
        internal ibq40b6(object owner, ibq40n defaultValue, ibq40n name, ibq40n xmlName, int addUsage, int modUsage, int exportUsage) : base(owner, defaultValue, name, xmlName, addUsage, modUsage, exportUsage)
        {
        }
    }
}
