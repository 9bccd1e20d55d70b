/*
 * A text field that accepts only two tax identifier layouts once loading is over. store checks the
 * trimmed value but stores the untrimmed one. The trimmed value must be ten characters (two
 * digits, a hyphen, seven digits) or eleven (three digits, a hyphen, two digits, a hyphen, four
 * digits). A value equal to the field's default skips the check, and null or any other value
 * throws CodedException 102.
 */
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    internal class TaxIdField : TextField
    {
        internal TaxIdField(object owner, JavaString defaultValue, JavaString name, JavaString xmlName, int addUsage, int modUsage, int exportUsage) : base(owner, defaultValue, name, xmlName, addUsage, modUsage, exportUsage)
        {
            // Zero is the value TextField.store reads as no length limit.
            lengthLimit = 0;
        }
        internal override void store(JavaString value)
        {
            if (value == null)
            {
                throw new CodedException(102);
            }
            // When isLoading() is true the value is only trimmed and not checked.
            if (isLoading())
            {
                text = value.trim();
            }
            else
            {
                if (!value.equals(JavaString.toText(initial)))
                {
                    bool valid = true;
                    JavaString trimmed = value.trim();
                    // Values shorter than ten characters fail here at once; values longer than
                    // eleven fall through both pattern checks as invalid.
                    if (trimmed.length() < 10)
                    {
                        throw new CodedException(102);
                    }
                    if (trimmed.length() != 10)
                    {
                        valid = false;
                    }
                    else
                    {
                        int i;
                        for (i = 0; i < 10; ++i)
                        {
                            if (i == 2)
                            {
                                valid = valid && trimmed.charAt(2) == '-';
                            }
                            else
                            {
                                // Every character except index 2 must be a digit from '0' to '9',
                                // so "12-3456789" passes.
                                valid = valid && trimmed.charAt(i) >= '0' && !(trimmed.charAt(i) > '9');
                            }
                        }
                    }
                    // Reached only when the ten-character form failed. valid is reset so the
                    // eleven-character pattern is judged alone: "123-45-6789" passes with hyphens
                    // at 3 and 6.
                    if (!valid && trimmed.length() == 11)
                    {
                        valid = true;
                        {
                            int j;
                            for (j = 0; j < 11; ++j)
                            {
                                if (j == 3 || j == 6)
                                {
                                    valid = valid && trimmed.charAt(j) == '-';
                                }
                                else
                                {
                                    valid = valid && trimmed.charAt(j) >= '0' && !(trimmed.charAt(j) > '9');
                                }
                            }
                        }
                    }
                    if (!valid)
                    {
                        throw new CodedException(102);
                    }
                }
                // The untrimmed input is stored, so any surrounding spaces around a valid value
                // are kept.
                text = value;
            }
        }
    }
}
