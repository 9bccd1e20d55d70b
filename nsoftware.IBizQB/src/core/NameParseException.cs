/*
 * Signals malformed name input; NameParser.parse catches it to fall back.
 */
using System;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    internal class NameParseException : Exception
    {
        public NameParseException()
        {
        }
    }
}
