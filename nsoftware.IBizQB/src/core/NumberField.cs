using System;
using System.Globalization;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Whole-number field. Amounts are written with two decimals ("1500.00"); plain numbers such
    /// as a month are written without.
    /// </summary>
    internal class NumberField : Field
    {
        private int value;
        private readonly int initial;
        private readonly bool amount;
        /// <summary>
        /// This overload treats the field as an amount; plain numbers need the one that takes
        /// isAmount.
        /// </summary>
        internal NumberField(object owner, int defaultValue, JavaString name, JavaString xmlName, int addUsage, int modUsage, int exportUsage) : this(owner, defaultValue, name, xmlName, addUsage, modUsage, exportUsage, true)
        {
        }
        internal NumberField(object owner, int defaultValue, JavaString name, JavaString xmlName, int addUsage, int modUsage, int exportUsage, bool isAmount) : base(owner, name, xmlName, addUsage, modUsage, exportUsage)
        {
            value = defaultValue;
            initial = defaultValue;
            amount = isAmount;
        }
        internal int getValue()
        {
            return value;
        }
        internal void setValue(int newValue)
        {
            // Marks the field assigned even when newValue equals the default; parse never does.
            setAssigned(true);
            value = newValue;
        }
        internal override void parse(JavaString text)
        {
            decimal number;
            string trimmed = JavaString.toText(text).Trim();
            if (trimmed.Length == 0)
            {
                // Empty text restores the default, not 0.
                value = initial;
            }
            else if (decimal.TryParse(trimmed, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
            {
                // Rounds half away from zero: "12.5" gives 13, "-12.5" gives -13, "1,500.75" gives
                // 1501; a value outside the int range throws OverflowException.
                value = (int)Math.Round(number, MidpointRounding.AwayFromZero);
            }
            else
            {
                throw new CodedException(103);
            }
        }
        internal override JavaString valueText()
        {
            return JavaString.of(value.ToString(amount ? "0.00" : "0", CultureInfo.InvariantCulture));
        }
        internal override bool differsFromDefault()
        {
            return value != initial;
        }
        internal override JavaString toXml()
        {
            return tag(JavaString.toText(valueText()));
        }
    }
}
