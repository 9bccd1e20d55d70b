/*
 * Splits a free-text personal name into salutation, first name, middle initial and last name.
 * parse trims the input and splits it at the first comma: words before the comma are family words,
 * and words after it are given words. A leading salutation is stripped from the given part, and
 * the remaining space-separated words go into WordLists, which assignParts then maps onto the
 * fields. Malformed input raises NameParseException, for example a character other than an ASCII
 * letter, hyphen, period, comma or space. parse catches it, puts the whole input in the first name
 * and returns false. The results stay in fields until the next parse call.
 */
using System;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    internal class NameParser
    {
        /// <summary>
        /// These hold the results of the last parse call, all empty at first, and the getters below
        /// return them.
        /// </summary>
        private JavaString firstName;
        private JavaString middleInitial;
        private JavaString lastName;
        private JavaString salutation;
        private JavaString fullName;
        public NameParser()
        {
            firstName = JavaString.of("");
            middleInitial = JavaString.of("");
            lastName = JavaString.of("");
            salutation = JavaString.of("");
            fullName = JavaString.of("");
        }
        public JavaString getFirstName()
        {
            return firstName;
        }
        public JavaString getMiddleInitial()
        {
            return middleInitial;
        }
        public JavaString getLastName()
        {
            return lastName;
        }
        public JavaString getSalutation()
        {
            return salutation;
        }
        public JavaString getFullName()
        {
            return fullName;
        }
        /// <summary>
        /// Returns the length of a salutation at start, counting its trailing period or space, or 0
        /// when there is none. Only lowercase forms match, and mrs is tested before mr because mr
        /// is its prefix. For "dr. smith" at 0, dr gives 2 and the period makes 3; for "drake" the
        /// following 'a' resets it to 0.
        /// </summary>
        private int salutationLength(JavaString text, int start)
        {
            int length = 0;
            // Five spaces of padding keep the fixed-length substrings inside the string when start
            // is near the end.
            JavaString padded = JavaString.of(text.asString() + "     ");
            if (padded.substring(start, start + 3).Equals("mrs"))
            {
                length = 3;
            }
            else if (padded.substring(start, start + 2).Equals("mr"))
            {
                length = 2;
            }
            else if (padded.substring(start, start + 2).Equals("ms"))
            {
                length = 2;
            }
            else if (padded.substring(start, start + 2).Equals("dr"))
            {
                length = 2;
            }
            else if (padded.substring(start, start + 4).Equals("miss"))
            {
                length = 4;
            }
            if (length > 0)
            {
                // The match needs one more real character of the original text, a period or space,
                // which the returned length includes, so a salutation that ends the text returns
                // 0.
                if (start + length < text.length() && (padded.charAt(start + length) == '.' || padded.charAt(start + length) == ' '))
                {
                    length++;
                }
                else
                {
                    length = 0;
                }
            }
            return length;
        }
        /// <summary>
        /// A space is not a name character; callers treat it as the word separator.
        /// </summary>
        private bool isNameChar(char ch)
        {
            return ch == '-' || (ch >= 'a' && ch <= 'z') || (ch >= 'A' && ch <= 'Z') || ch == '.' || ch == ',';
        }
        /// <summary>
        /// Counts name characters up to the next space or end; any other character, such as a
        /// digit, aborts parsing with NameParseException.
        /// </summary>
        private int wordLength(JavaString text, int start)
        {
            int length = 0;
            while (start < text.length())
            {
                if (text.charAt(start) == ' ')
                {
                    break;
                }
                if (isNameChar(text.charAt(start)))
                {
                    length++;
                    start++;
                }
                else
                {
                    throw new NameParseException();
                }
            }
            return length;
        }
        /// <summary>
        /// Only the space character counts, so a tab stops the count and then makes wordLength
        /// throw.
        /// </summary>
        private int spaceCount(JavaString text, int start)
        {
            int count = 0;
            while (start < text.length())
            {
                if (text.charAt(start) != ' ')
                {
                    break;
                }
                count++;
                start++;
            }
            return count;
        }
        /// <summary>
        /// Appends each space-separated word from start to the end of text. The first word must be
        /// non-empty, so empty text or a space at start throws. Later, because spaces are skipped
        /// first, a zero length only occurs at the end of text and ends the loop.
        /// </summary>
        private void parseWords(JavaString text, int start, WordList words)
        {
            int length = wordLength(text, start);
            if (length == 0)
            {
                throw new NameParseException();
            }
            words.add(JavaString.of(text.substring(start, start + length)));
            start += length;
            do
            {
                start += spaceCount(text, start);
                length = wordLength(text, start);
                if (length > 0)
                {
                    words.add(JavaString.of(text.substring(start, start + length)));
                    start += length;
                }
            } while (length > 0);
        }
        /// <summary>
        /// For "mr john smith" salutation becomes "mr " with its space, and the words read are john
        /// and smith.
        /// </summary>
        private void parseSalutationAndWords(JavaString text, int start, WordList words)
        {
            int length = salutationLength(text, start);
            if (length > 0)
            {
                salutation = JavaString.of(text.substring(start, start + length));
                start += length;
                start += spaceCount(text, start);
            }
            parseWords(text, start, words);
        }
        /// <summary>
        /// The start offset for the given part is the count of spaces after the comma, which lines
        /// up because the substring begins at comma + 1. For "smith, mr john" the family words are
        /// [smith], salutation is "mr " and the given words are [john].
        /// </summary>
        private void splitName(JavaString name, WordList givenWords, WordList familyWords)
        {
            name = name.trim();
            int comma = name.indexOf(',');
            if (comma == -1)
            {
                parseSalutationAndWords(name, 0, givenWords);
            }
            else
            {
                parseWords(JavaString.of(name.substring(0, comma)), 0, familyWords);
                parseSalutationAndWords(JavaString.of(name.substring(comma + 1)), spaceCount(name, comma + 1), givenWords);
            }
        }
        /// <summary>
        /// True for one name character, or a name character followed by a period, such as "j" or
        /// "j.". A lone hyphen or period also qualifies, because isNameChar accepts them.
        /// </summary>
        private bool isInitial(JavaString word)
        {
            bool result;
            if (word.length() > 2)
            {
                result = false;
            }
            else if (word.length() == 0)
            {
                result = false;
            }
            else if (word.length() == 1)
            {
                result = isNameChar(word.charAt(0));
            }
            else
            {
                result = isNameChar(word.charAt(0)) && word.charAt(1) == '.';
            }
            return result;
        }
        /// <summary>
        /// parseWords always yields at least one given word, so givenWords.count is 1 or more here.
        /// </summary>
        private void assignParts(WordList givenWords, WordList familyWords)
        {
            firstName = JavaString.of("");
            middleInitial = JavaString.of("");
            lastName = JavaString.of("");
            // With a comma, all family words form the last name. When there is more than one given
            // word and the last is an initial, that word becomes the middle initial: "smith, john
            // q." gives first john, middle q., last smith.
            if (familyWords.count > 0)
            {
                lastName = familyWords.join(0, familyWords.count - 1);
                if (givenWords.count > 1 && isInitial(givenWords.words[givenWords.count - 1]))
                {
                    middleInitial = givenWords.words[givenWords.count - 1];
                    firstName = givenWords.join(0, givenWords.count - 2);
                }
                else
                {
                    firstName = givenWords.join(0, givenWords.count - 1);
                }
            }
            else if (givenWords.count > 2)
            {
                // Without a comma, the rightmost initial from the second-to-last word down to the
                // second word splits the name. For "john a b smith" the search finds b, giving
                // first "john a", middle b, last smith. The first and last words are never
                // checked.
                int index = givenWords.count - 2;
                bool found = false;
                while (!found && index > 0)
                {
                    if (isInitial(givenWords.words[index]))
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
                    middleInitial = givenWords.words[index];
                    firstName = givenWords.join(0, index - 1);
                    lastName = givenWords.join(index + 1, givenWords.count - 1);
                }
                else
                {
                    // With no initial, the last word is the last name and all earlier words are
                    // the first name, so "mary ann smith" gives first "mary ann".
                    lastName = givenWords.words[givenWords.count - 1];
                    firstName = givenWords.join(0, givenWords.count - 2);
                }
            }
            else if (givenWords.count == 2)
            {
                lastName = givenWords.words[1];
                firstName = givenWords.words[0];
            }
            else if (givenWords.count == 1)
            {
                // A single word is a first name unless a salutation preceded it, as in "dr.
                // smith", where it becomes the last name.
                if (salutation.equals(""))
                {
                    firstName = givenWords.words[0];
                }
                else
                {
                    lastName = givenWords.words[0];
                }
            }
        }
        /// <summary>
        /// Returns true when the name splits cleanly. fullName keeps the input as given. salutation
        /// is reset first because parseSalutationAndWords sets it only when one is found.
        /// </summary>
        public bool parse(JavaString name)
        {
            bool parsed;
            WordList givenWords;
            WordList familyWords;
            try
            {
                fullName = name;
                salutation = JavaString.of("");
                givenWords = new WordList();
                familyWords = new WordList();
                splitName(name, givenWords, familyWords);
                assignParts(givenWords, familyWords);
                parsed = true;
            }
            catch (NameParseException)
            {
                // On failure the untrimmed input becomes the first name, and the other parts are
                // cleared, including any salutation set before the throw.
                firstName = name;
                middleInitial = JavaString.of("");
                lastName = JavaString.of("");
                salutation = JavaString.of("");
                parsed = false;
            }
            return parsed;
        }
    }
}
