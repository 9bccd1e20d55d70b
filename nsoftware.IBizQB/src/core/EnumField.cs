using System;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Field holding one of a fixed list of qbXML values, kept as its index in the list (the
    /// component's enum value). A value the list does not hold reads as the default.
    /// </summary>
    internal class EnumField : ibq40w
    {
        private readonly string[] values;
        private int value;
        private readonly int initial;
        internal EnumField(object owner, int defaultValue, ibq40n name, ibq40n xmlName, int addUsage, int modUsage, int exportUsage, params string[] values) : base(owner, name, xmlName, addUsage, modUsage, exportUsage)
        {
            this.values = values;
            value = defaultValue;
            initial = defaultValue;
        }
        internal int a()
        {
            return value;
        }
        internal void a(int newValue)
        {
            if (newValue < 0 || newValue >= values.Length)
            {
                throw new ibq40ao(116, ibq40n.a("Value out of range: " + newValue));
            }
            d(true);
            value = newValue;
        }
        internal override void cc(ibq40n text)
        {
            int index = Array.FindIndex(values, v => v.Equals(ibq40n.a(text).Trim(), StringComparison.OrdinalIgnoreCase));
            value = index < 0 ? initial : index;
        }
        internal override ibq40n az()
        {
            return ibq40n.a(values[value]);
        }
        internal override bool a9()
        {
            return value != initial;
        }
        internal override ibq40n cb()
        {
            return tag(values[value]);
        }
    }
}
