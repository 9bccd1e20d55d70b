using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Holds up to 10 words with a count in b.
    /// </summary>
    internal class WordList
    {
        public JavaString[] adi;
        public int b;
        internal WordList()
        {
            adi = new JavaString[10];
            b = 0;
        }
        /// <summary>
        /// Once 10 words are held the count stays at 9, so each further word overwrites the last
        /// slot.
        /// </summary>
        internal void a(JavaString word)
        {
            adi[b] = word;
            if (b < 9)
            {
                b++;
            }
        }
        /// <summary>
        /// Joins words start through end inclusive with single spaces; for start 0 and end 2 it
        /// returns "w0 w1 w2".
        /// </summary>
        internal JavaString a(int start, int end)
        {
            JavaString joined = adi[start];
            while (start < end)
            {
                start++;
                joined = JavaString.concat(joined, JavaString.concat(JavaString.of(" "), adi[start]));
            }
            JavaString result = joined;
            return result;
        }
    }
}
