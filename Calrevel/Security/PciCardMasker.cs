using System.Text;
using System.Text.RegularExpressions;
using Calrevel.Extensions;

namespace Calrevel.Security
{
    public class PciCardMasker
    {
        private const string DigitsToReplace6Last4 = "(?:\\d[ -]*?){13,18}(?!\\d)";
        /// <summary>
        /// Matches 14 to 19 digits starting with 3, 4, 5 or 6, with spaces or hyphens allowed
        /// between them, and never part of a longer digit run.
        /// </summary>
        private static readonly Regex CardMatchRegex = new Regex("(?<!\\d)[3456]" + DigitsToReplace6Last4);

        public PciCardMasker() : base()
        {
        }

        public string CleanString(string input)
        {
            // Appending a whitespace character to the end of inString
            // will capture a credit card number that ends the given string.
            input += " ";
            // Replacement never changes the length, so cutting at input.Length - 1 removes exactly
            // the appended space.
            return CardMatchRegex.Replace(input, SixDotFourReplacement).Substring(0, input.Length - 1);
        }

        // We look for 6 digits from the left and the last 4 from the right.  Anything in between
        // will be replaced with an 'x'.
        internal string SixDotFourReplacement(Match match)
        {
            // Parse the input and create an array.
            string inString = match.ToString();
            char[] strArray = inString.ToCharArray();
            var sbResult = new StringBuilder();

            int i;
            // This is the first position where we can skip.
            int start = -1;
            // This is the last position before the end where we can skip.
            int stop = -1;
            int digitCount = 0;

            for (i = 0; i <= (strArray.GetUpperBound(0)); i++)
            {
                if (strArray[i].IsNumeric())
                {
                    digitCount += 1;
                }
                if (digitCount > 6)
                {
                    // start is the index of the seventh numeric character.
                    start = i;
                    break;
                }
            }

            digitCount = 0;

            for (i = strArray.GetUpperBound(0); i >= 0; i += -1)
            {
                if (strArray[i].IsNumeric())
                {
                    digitCount += 1;
                }
                if (digitCount > 4)
                {
                    // stop is the index of the fifth numeric character from the end, so the last
                    // four stay.
                    stop = i;
                    break;
                }
            }

            // Too few numeric characters leaves the match unchanged.
            if (start < 0 | stop < 0)
            {
                return inString;
            }

            // Now we're ready iterate through everything between 
            // the start and the stop.  Replace the characters.
            for (i = start; i <= stop; i++)
            {
                if (strArray[i].IsNumeric())
                {
                    strArray[i] = 'x';
                }
            }

            // And finally we put everything back together in a 
            // string.
            for (i = 0; i <= (strArray.GetUpperBound(0)); i++)
            {
                sbResult.Append(strArray[i]);
            }

            return sbResult.ToString();
        }
    }
}
