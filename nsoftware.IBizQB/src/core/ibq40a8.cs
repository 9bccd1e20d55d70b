using nsoftware.core.j2cs;
namespace nsoftware.core
{
    internal class ibq40a8 : ibq40w
    {
        protected internal ibq40n ado;
        protected internal ibq40n adp;
        protected internal int c;
        internal ibq40a8()
        {
        }
        internal ibq40a8(object owner, ibq40n defaultValue, ibq40n name, ibq40n xmlName, int kind, int readMode, int writeMode) : base(owner, name, xmlName, kind, readMode, writeMode)
        {
            ado = defaultValue;
            adp = defaultValue;
            c = 0;
        }
        internal ibq40a8(object owner, ibq40n defaultValue, ibq40n name, ibq40n xmlName, int kind, int readMode, int writeMode, int maxLength) : base(owner, name, xmlName, kind, readMode, writeMode)
        {
            ado = defaultValue;
            adp = defaultValue;
            c = maxLength;
        }
        /// <summary>
        /// Null becomes an empty string. Length is enforced only when x() is true and c is nonzero.
        /// </summary>
        internal virtual void ab(ibq40n value)
        {
            if (value == null)
            {
                ado = ibq40n.a("");
            }
            else if (!x())
            {
                ado = value;
            }
            else if (value.b() <= c || c == 0)
            {
                ado = value;
            }
            else
            {
                // An over-long value is kept truncated to c characters before error 101 is thrown,
                // so the field holds the shortened text.
                ado = ibq40n.a(value.a(0, c));
                throw new ibq40ao(101, ibq40n.a(string.Concat(ibq40n.a(ibq40n.a(ibq40n.a(ibq40n.a("String "), value), ibq40n.a(" too long. Maximum length: "))), c)));
            }
        }
        /// <summary>
        /// d(true) runs before the value is stored, so the flag is set even when ab throws for a
        /// value that is too long.
        /// </summary>
        internal void b(ibq40n value)
        {
            d(true);
            ab(value);
        }
        internal override void cc(ibq40n value)
        {
            ab(value);
        }
        internal ibq40n a()
        {
            ibq40n result = ado;
            return result;
        }
        internal override ibq40n az()
        {
            ibq40n result = ado;
            return result;
        }
        /// <summary>
        /// The field counts as changed when its value differs from the default it was built with.
        /// </summary>
        internal override bool a9()
        {
            bool result = !ado.c(ibq40n.a(adp));
            return result;
        }
        internal override ibq40n cb()
        {
            // Writes the value escaped by ibq40o.d between opening and closing tags named by ac().
            ibq40n result = ibq40n.a(ibq40n.a(ibq40n.a(ibq40n.a(ibq40n.a(ibq40n.a(ibq40n.a("<"), ac()), ibq40n.a(">")), ibq40o.d(ado)), ibq40n.a("</")), ac()), ibq40n.a(">"));
            return result;
        }
    }
}
