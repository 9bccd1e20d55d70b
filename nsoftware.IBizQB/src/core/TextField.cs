using nsoftware.core.j2cs;
namespace nsoftware.core
{
    internal class TextField : Field
    {
        protected internal JavaString text;
        protected internal JavaString initial;
        protected internal int lengthLimit;
        internal TextField()
        {
        }
        internal TextField(object owner, JavaString defaultValue, JavaString name, JavaString xmlName, int addUsage, int modUsage, int exportUsage) : base(owner, name, xmlName, addUsage, modUsage, exportUsage)
        {
            text = defaultValue;
            initial = defaultValue;
            lengthLimit = 0;
        }
        internal TextField(object owner, JavaString defaultValue, JavaString name, JavaString xmlName, int addUsage, int modUsage, int exportUsage, int maxLength) : base(owner, name, xmlName, addUsage, modUsage, exportUsage)
        {
            text = defaultValue;
            initial = defaultValue;
            lengthLimit = maxLength;
        }
        /// <summary>
        /// Null becomes an empty string. Length is enforced only when isAssigned() is true and lengthLimit is nonzero.
        /// </summary>
        internal virtual void store(JavaString value)
        {
            if (value == null)
            {
                text = JavaString.of("");
            }
            else if (!isAssigned())
            {
                text = value;
            }
            else if (value.length() <= lengthLimit || lengthLimit == 0)
            {
                text = value;
            }
            else
            {
                // An over-long value is kept truncated to lengthLimit characters before error 101 is thrown,
                // so the field holds the shortened text.
                text = JavaString.of(value.substring(0, lengthLimit));
                throw new CodedException(101, JavaString.of(string.Concat(JavaString.toText(JavaString.concat(JavaString.concat(JavaString.of("String "), value), JavaString.of(" too long. Maximum length: "))), lengthLimit)));
            }
        }
        /// <summary>
        /// setAssigned(true) runs before the value is stored, so the flag is set even when store throws for a
        /// value that is too long.
        /// </summary>
        internal void setValue(JavaString value)
        {
            setAssigned(true);
            store(value);
        }
        internal override void parse(JavaString value)
        {
            store(value);
        }
        internal JavaString getValue()
        {
            return text;
        }
        internal override JavaString valueText()
        {
            return text;
        }
        /// <summary>
        /// The field counts as changed when its value differs from the default it was built with.
        /// </summary>
        internal override bool differsFromDefault()
        {
            return !text.equals(JavaString.toText(initial));
        }
        internal override JavaString toXml()
        {
            // Writes the value escaped by XmlText.escape between opening and closing tags named by tagName().
            return JavaString.concat(JavaString.concat(JavaString.concat(JavaString.concat(JavaString.concat(JavaString.concat(JavaString.of("<"), tagName()), JavaString.of(">")), XmlText.escape(text)), JavaString.of("</")), tagName()), JavaString.of(">"));
        }
    }
}
