using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Holds up to 10 words with a count in b.
    /// </summary>
    internal class ibq40bt
    {
        public ibq40n[] adi;
        public int b;
        internal ibq40bt()
        {
            adi = new ibq40n[10];
            b = 0;
        }
        /// <summary>
        /// Once 10 words are held the count stays at 9, so each further word overwrites the last
        /// slot.
        /// </summary>
        internal void a(ibq40n word)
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
        internal ibq40n a(int start, int end)
        {
            ibq40n joined = adi[start];
            while (start < end)
            {
                start++;
                joined = ibq40n.a(joined, ibq40n.a(ibq40n.a(" "), adi[start]));
            }
            ibq40n result = joined;
            return result;
        }
    }
}
