/*
 * A ten-slot word buffer filled by NameParser. add stops raising count at 9, so at most nine words
 * are counted and each later word overwrites slot 9. join concatenates an inclusive index range
 * with single spaces.
 */
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    internal class WordList
    {
        public JavaString[] words;
        public int count;
        internal WordList()
        {
            words = new JavaString[10];
            count = 0;
        }
        internal void add(JavaString word)
        {
            words[count] = word;
            if (count < 9)
            {
                count++;
            }
        }
        internal JavaString join(int start, int end)
        {
            JavaString joined = words[start];
            while (start < end)
            {
                start++;
                joined = JavaString.concat(joined, JavaString.concat(JavaString.of(" "), words[start]));
            }
            return joined;
        }
    }
}
