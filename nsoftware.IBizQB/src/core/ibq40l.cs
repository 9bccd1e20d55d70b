using System;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    internal class ibq40l
    {
        private ibq40n firstName;
        private ibq40n middleInitial;
        private ibq40n lastName;
        private ibq40n salutation;
        private ibq40n fullName;
        public ibq40l()
        {
            firstName = ibq40n.a("");
            middleInitial = ibq40n.a("");
            lastName = ibq40n.a("");
            salutation = ibq40n.a("");
            fullName = ibq40n.a("");
        }
        public ibq40n e()
        {
            ibq40n value = firstName;
            return value;
        }
        public ibq40n c()
        {
            ibq40n value = middleInitial;
            return value;
        }
        public ibq40n b()
        {
            ibq40n value = lastName;
            return value;
        }
        public ibq40n a()
        {
            ibq40n value = salutation;
            return value;
        }
        public ibq40n d()
        {
            ibq40n value = fullName;
            return value;
        }
        /// <summary>
        /// Returns the salutation length including a following dot or space, or 0. Five spaces are
        /// appended so the substring checks never run past the end. Matching is case-sensitive
        /// lowercase.
        /// </summary>
        private int salutationLength(ibq40n text, int start)
        {
            int length = 0;
            ibq40n padded = ibq40n.a(text.c() + "     ");
            // "mrs" is tested before "mr" so "mrs." gives 4, not 3.
            if (padded.a(start, start + 3).Equals("mrs"))
            {
                length = 3;
            }
            else if (padded.a(start, start + 2).Equals("mr"))
            {
                length = 2;
            }
            else if (padded.a(start, start + 2).Equals("ms"))
            {
                length = 2;
            }
            else if (padded.a(start, start + 2).Equals("dr"))
            {
                length = 2;
            }
            else if (padded.a(start, start + 4).Equals("miss"))
            {
                length = 4;
            }
            if (length > 0)
            {
                // A salutation must be followed by a dot or space; "mrx" yields 0. For "mr. smith"
                // the length is 3.
                if (start + length < text.b() && (padded.b(start + length) == '.' || padded.b(start + length) == ' '))
                {
                    length++;
                }
                else
                {
                    length = 0;
                }
            }
            int result = length;
            return result;
        }
        private bool isNameChar(char ch)
        {
            bool result = ch == '-' || (ch >= 'a' && ch <= 'z') || (ch >= 'A' && ch <= 'Z') || ch == '.' || ch == ',';
            return result;
        }
        /// <summary>
        /// Counts name characters up to the next space or end; any other character, such as a
        /// digit, aborts parsing with ibq40ax.
        /// </summary>
        private int wordLength(ibq40n text, int start)
        {
            int length = 0;
            while (start < text.b())
            {
                if (text.b(start) == ' ')
                {
                    break;
                }
                if (isNameChar(text.b(start)))
                {
                    length++;
                    start++;
                }
                else
                {
                    throw new ibq40ax();
                }
            }
            int result = length;
            return result;
        }
        private int spaceCount(ibq40n text, int start)
        {
            int count = 0;
            while (start < text.b())
            {
                if (text.b(start) != ' ')
                {
                    break;
                }
                count++;
                start++;
            }
            int result = count;
            return result;
        }
        /// <summary>
        /// Reads one or more space-separated words; an empty first word aborts parsing.
        /// </summary>
        private void parseWords(ibq40n text, int start, ibq40bt words)
        {
            int length = wordLength(text, start);
            if (length == 0)
            {
                throw new ibq40ax();
            }
            words.a(ibq40n.a(text.a(start, start + length)));
            start += length;
            do
            {
                start += spaceCount(text, start);
                length = wordLength(text, start);
                if (length > 0)
                {
                    words.a(ibq40n.a(text.a(start, start + length)));
                    start += length;
                }
            } while (length > 0);
        }
        private void parseSalutationAndWords(ibq40n text, int start, ibq40bt words)
        {
            int length = salutationLength(text, start);
            if (length > 0)
            {
                salutation = ibq40n.a(text.a(start, start + length));
                start += length;
                start += spaceCount(text, start);
            }
            parseWords(text, start, words);
        }
        /// <summary>
        /// Without a comma every word is a given name; with one, text before it is the family name
        /// and text after it is the given names, which may start with a salutation.
        /// </summary>
        private void splitName(ibq40n name, ibq40bt givenWords, ibq40bt familyWords)
        {
            name = name.a();
            int comma = name.a(',');
            if (comma == -1)
            {
                parseSalutationAndWords(name, 0, givenWords);
            }
            else
            {
                parseWords(ibq40n.a(name.a(0, comma)), 0, familyWords);
                parseSalutationAndWords(ibq40n.a(name.a(comma + 1)), spaceCount(name, comma + 1), givenWords);
            }
        }
        /// <summary>
        /// An initial is one name character, or one name character followed by a dot, such as "J"
        /// or "J.".
        /// </summary>
        private bool isInitial(ibq40n word)
        {
            bool result;
            if (word.b() > 2)
            {
                result = false;
            }
            else if (word.b() == 0)
            {
                result = false;
            }
            else if (word.b() == 1)
            {
                result = isNameChar(word.b(0));
            }
            else
            {
                result = isNameChar(word.b(0)) && word.b(1) == '.';
            }
            return result;
        }
        private void assignParts(ibq40bt givenWords, ibq40bt familyWords)
        {
            firstName = ibq40n.a("");
            middleInitial = ibq40n.a("");
            lastName = ibq40n.a("");
            if (familyWords.b > 0)
            {
                lastName = familyWords.a(0, familyWords.b - 1);
                // With "Smith, John Q." the last given word is an initial, giving first name John,
                // middle initial Q., last name Smith.
                if (givenWords.b > 1 && isInitial(givenWords.adi[givenWords.b - 1]))
                {
                    middleInitial = givenWords.adi[givenWords.b - 1];
                    firstName = givenWords.a(0, givenWords.b - 2);
                }
                else
                {
                    firstName = givenWords.a(0, givenWords.b - 1);
                }
            }
            else if (givenWords.b > 2)
            {
                // Without a comma, the code searches back from the second-to-last word for an
                // initial but never checks index 0. "John Q. Public" gives John, Q. and Public;
                // with no initial found, the last word is the last name.
                int index = givenWords.b - 2;
                bool found = false;
                while (!found && index > 0)
                {
                    if (isInitial(givenWords.adi[index]))
                    {
                        found = true;
                    }
                    else
                    {
                        index--;
                    }
                }
                if (found)
                {
                    middleInitial = givenWords.adi[index];
                    firstName = givenWords.a(0, index - 1);
                    lastName = givenWords.a(index + 1, givenWords.b - 1);
                }
                else
                {
                    lastName = givenWords.adi[givenWords.b - 1];
                    firstName = givenWords.a(0, givenWords.b - 2);
                }
            }
            else if (givenWords.b == 2)
            {
                lastName = givenWords.adi[1];
                firstName = givenWords.adi[0];
            }
            else if (givenWords.b == 1)
            {
                // A single word is a first name, unless a salutation was found, in which case it
                // is the last name: "mr smith" gives last name smith.
                if (salutation.c(""))
                {
                    firstName = givenWords.adi[0];
                }
                else
                {
                    lastName = givenWords.adi[0];
                }
            }
        }
        /// <summary>
        /// Returns false when parsing fails. In that case the whole input becomes the first name
        /// and the other parts are cleared.
        /// </summary>
        public bool b(ibq40n name)
        {
            bool parsed;
            ibq40bt givenWords;
            ibq40bt familyWords;
            try
            {
                fullName = name;
                salutation = ibq40n.a("");
                givenWords = new ibq40bt();
                familyWords = new ibq40bt();
                splitName(name, givenWords, familyWords);
                assignParts(givenWords, familyWords);
                parsed = true;
            }
            catch (ibq40ax)
            {
                firstName = name;
                middleInitial = ibq40n.a("");
                lastName = ibq40n.a("");
                salutation = ibq40n.a("");
                parsed = false;
            }
            return parsed;
        }
    }
}
