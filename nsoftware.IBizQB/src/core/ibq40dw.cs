using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Boolean field, written as "true" or "false".
    /// </summary>
    internal class ibq40dw : ibq40w
    {
        private bool value;
        private readonly bool initial;
        internal ibq40dw(object owner, bool defaultValue, ibq40n name, ibq40n xmlName, int addUsage, int modUsage, int exportUsage) : base(owner, name, xmlName, addUsage, modUsage, exportUsage)
        {
            value = defaultValue;
            initial = defaultValue;
        }
        internal bool a()
        {
            return value;
        }
        internal void a(bool newValue)
        {
            d(true);
            value = newValue;
        }
        internal override void cc(ibq40n text)
        {
            string trimmed = ibq40n.a(text).Trim();
            value = trimmed.Length == 0 ? initial : trimmed == "1" || trimmed.ToLowerInvariant() == "true";
        }
        internal override ibq40n az()
        {
            return ibq40n.a(value ? "true" : "false");
        }
        internal override bool a9()
        {
            return value != initial;
        }
        internal override ibq40n cb()
        {
            return tag(ibq40n.a(az()));
        }
    }
}
