using nsoftware.core.j2cs;
namespace nsoftware.core
{
    internal class TextField : Field
    {
        protected internal JavaString ado;
        protected internal JavaString adp;
        protected internal int c;
        internal TextField()
        {
        }
        internal TextField(object owner, JavaString defaultValue, JavaString name, JavaString xmlName, int kind, int readMode, int writeMode) : base(owner, name, xmlName, kind, readMode, writeMode)
        {
            ado = defaultValue;
            adp = defaultValue;
            c = 0;
        }
        internal TextField(object owner, JavaString defaultValue, JavaString name, JavaString xmlName, int kind, int readMode, int writeMode, int maxLength) : base(owner, name, xmlName, kind, readMode, writeMode)
        {
            ado = defaultValue;
            adp = defaultValue;
            c = maxLength;
        }
        /// <summary>
        /// Null becomes an empty string. Length is enforced only when x() is true and c is nonzero.
        /// </summary>
        internal virtual void ab(JavaString value)
        {
            if (value == null)
            {
                ado = JavaString.of("");
            }
            else if (!x())
            {
                ado = value;
            }
            else if (value.length() <= c || c == 0)
            {
                ado = value;
            }
            else
            {
                // An over-long value is kept truncated to c characters before error 101 is thrown,
                // so the field holds the shortened text.
                ado = JavaString.of(value.substring(0, c));
                throw new CodedException(101, JavaString.of(string.Concat(JavaString.toText(JavaString.concat(JavaString.concat(JavaString.of("String "), value), JavaString.of(" too long. Maximum length: "))), c)));
            }
        }
        /// <summary>
        /// d(true) runs before the value is stored, so the flag is set even when ab throws for a
        /// value that is too long.
        /// </summary>
        internal void b(JavaString value)
        {
            d(true);
            ab(value);
        }
        internal override void cc(JavaString value)
        {
            ab(value);
        }
        internal JavaString a()
        {
            JavaString result = ado;
            return result;
        }
        internal override JavaString az()
        {
            JavaString result = ado;
            return result;
        }
        /// <summary>
        /// The field counts as changed when its value differs from the default it was built with.
        /// </summary>
        internal override bool a9()
        {
            bool result = !ado.equals(JavaString.toText(adp));
            return result;
        }
        internal override JavaString cb()
        {
            // Writes the value escaped by XmlText.d between opening and closing tags named by ac().
            JavaString result = JavaString.concat(JavaString.concat(JavaString.concat(JavaString.concat(JavaString.concat(JavaString.concat(JavaString.of("<"), ac()), JavaString.of(">")), XmlText.d(ado)), JavaString.of("</")), ac()), JavaString.of(">"));
            return result;
        }
    }
}
