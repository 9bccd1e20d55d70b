using System;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Field holding one of a fixed list of qbXML values, kept as its index in the list (the
    /// component's enum value). A value the list does not hold reads as the default.
    /// </summary>
    internal class EnumField : Field
    {
        private readonly string[] values;
        private int value;
        private readonly int initial;
        internal EnumField(object owner, int defaultValue, JavaString name, JavaString xmlName, int addUsage, int modUsage, int exportUsage, params string[] values) : base(owner, name, xmlName, addUsage, modUsage, exportUsage)
        {
            this.values = values;
            value = defaultValue;
            initial = defaultValue;
        }
        internal int getValue()
        {
            return value;
        }
        internal void setValue(int newValue)
        {
            if (newValue < 0 || newValue >= values.Length)
            {
                throw new CodedException(116, JavaString.of("Value out of range: " + newValue));
            }
            setAssigned(true);
            value = newValue;
        }
        internal override void parse(JavaString text)
        {
            int index = Array.FindIndex(values, v => v.Equals(JavaString.toText(text).Trim(), StringComparison.OrdinalIgnoreCase));
            value = index < 0 ? initial : index;
        }
        internal override JavaString valueText()
        {
            return JavaString.of(values[value]);
        }
        internal override bool differsFromDefault()
        {
            return value != initial;
        }
        internal override JavaString toXml()
        {
            return tag(values[value]);
        }
    }
}
