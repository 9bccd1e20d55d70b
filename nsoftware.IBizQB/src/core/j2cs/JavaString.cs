namespace nsoftware.core.j2cs
{
    /// <summary>
    /// Immutable string wrapper used by the whole core. A null wrapper stands for a null string.
    /// </summary>
    internal sealed class JavaString
    {
        private readonly string text;
        private JavaString(string text)
        {
            this.text = text;
        }
        public static JavaString a(string value)
        {
            return value == null ? null : new JavaString(value);
        }
        public static string a(JavaString value)
        {
            return value == null ? null : value.text;
        }
        /// <summary>
        /// Concatenation; a null side counts as empty.
        /// </summary>
        public static JavaString a(JavaString left, JavaString right)
        {
            return new JavaString(a(left) + a(right));
        }
        public JavaString a()
        {
            return new JavaString(text.Trim());
        }
        public int b()
        {
            return text.Length;
        }
        public char b(int index)
        {
            return text[index];
        }
        /// <summary>
        /// Characters from start up to, not including, end.
        /// </summary>
        public string a(int start, int end)
        {
            return text.Substring(start, end - start);
        }
        public string a(int start)
        {
            return text.Substring(start);
        }
        public int a(char ch)
        {
            return text.IndexOf(ch);
        }
        public bool c(string other)
        {
            return text == other;
        }
        public string c()
        {
            return text;
        }
        public override string ToString()
        {
            return text;
        }
    }
}
