using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Boolean field, written as "true" or "false".
    /// </summary>
    internal class BoolField : Field
    {
        private bool value;
        private readonly bool initial;
        internal BoolField(object owner, bool defaultValue, JavaString name, JavaString xmlName, int addUsage, int modUsage, int exportUsage) : base(owner, name, xmlName, addUsage, modUsage, exportUsage)
        {
            value = defaultValue;
            initial = defaultValue;
        }
        internal bool getValue()
        {
            return value;
        }
        internal void setValue(bool newValue)
        {
            setAssigned(true);
            value = newValue;
        }
        internal override void parse(JavaString text)
        {
            string trimmed = JavaString.toText(text).Trim();
            // Blank text restores the default. Only "1" or "true" in any letter case reads as
            // true; "yes" or "0" reads as false.
            value = trimmed.Length == 0 ? initial : trimmed == "1" || trimmed.ToLowerInvariant() == "true";
        }
        internal override JavaString valueText()
        {
            return JavaString.of(value ? "true" : "false");
        }
        internal override bool differsFromDefault()
        {
            // Compared with the constructor's default, not with the last parsed value.
            return value != initial;
        }
        internal override JavaString toXml()
        {
            return tag(JavaString.toText(valueText()));
        }
    }
}
