using System;
using System.Globalization;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Whole-number field. Amounts are written with two decimals ("1500.00"); plain numbers such
    /// as a month are written without.
    /// </summary>
    internal class ibq40cq : ibq40w
    {
        private int value;
        private readonly int initial;
        private readonly bool amount;
        internal ibq40cq(object owner, int defaultValue, ibq40n name, ibq40n xmlName, int addUsage, int modUsage, int exportUsage) : this(owner, defaultValue, name, xmlName, addUsage, modUsage, exportUsage, true)
        {
        }
        internal ibq40cq(object owner, int defaultValue, ibq40n name, ibq40n xmlName, int addUsage, int modUsage, int exportUsage, bool isAmount) : base(owner, name, xmlName, addUsage, modUsage, exportUsage)
        {
            value = defaultValue;
            initial = defaultValue;
            amount = isAmount;
        }
        internal int a()
        {
            return value;
        }
        internal void a(int newValue)
        {
            d(true);
            value = newValue;
        }
        internal override void cc(ibq40n text)
        {
            decimal number;
            string trimmed = ibq40n.a(text).Trim();
            if (trimmed.Length == 0)
            {
                value = initial;
            }
            else if (decimal.TryParse(trimmed, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
            {
                value = (int)Math.Round(number, MidpointRounding.AwayFromZero);
            }
            else
            {
                throw new ibq40ao(103);
            }
        }
        internal override ibq40n az()
        {
            return ibq40n.a(value.ToString(amount ? "0.00" : "0", CultureInfo.InvariantCulture));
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
