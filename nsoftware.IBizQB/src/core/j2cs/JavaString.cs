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
        public static JavaString of(string value)
        {
            return value == null ? null : new JavaString(value);
        }
        public static string toText(JavaString value)
        {
            return value == null ? null : value.text;
        }
        /// <summary>
        /// Concatenation; a null side counts as empty.
        /// </summary>
        public static JavaString concat(JavaString left, JavaString right)
        {
            return new JavaString(toText(left) + toText(right));
        }
        public JavaString trim()
        {
            return new JavaString(text.Trim());
        }
        public int length()
        {
            return text.Length;
        }
        public char charAt(int index)
        {
            return text[index];
        }
        /// <summary>
        /// Characters from start up to, not including, end.
        /// </summary>
        public string substring(int start, int end)
        {
            return text.Substring(start, end - start);
        }
        public string substring(int start)
        {
            return text.Substring(start);
        }
        public int indexOf(char ch)
        {
            return text.IndexOf(ch);
        }
        public bool equals(string other)
        {
            return text == other;
        }
        public string asString()
        {
            return text;
        }
        public override string ToString()
        {
            return text;
        }
    }
}
