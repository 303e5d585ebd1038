/*
 * Static text helpers that extract substrings between markers, remove or rewrite delimited blocks,
 * count occurrences and split text into lines or fields, plus a natural-order string comparer
 * backed by StrCmpLogicalW. The between-marker searches share one private scanner. It reports the
 * found text and the index just past the end marker, so callers can walk a string match by match
 * without overlap. RemoveTextBetween similarly threads a ref offset through repeated passes,
 * shifting it back by the length each pass removes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using CSTCore.Logging;

namespace CSTCore.Utils
{
    public static class TextParsing
    {
        /// <summary>
        /// Result of one scan: flags for whichever marker was missing, the text between the
        /// markers, and the index just past the end marker where the next scan should start.
        /// </summary>
        private class StringSearchResults
        {
            public bool startTextNotFound = false;
            public bool endTextNotFound = false;
            public string foundString = "";
            public int newOffset = 0;
        }

        /// <summary>
        /// Returns the text between the first startText and the next endText after it; an empty
        /// search string, or either marker missing, throws.
        /// </summary>
        public static string GetFirstInstanceOfTextBetween(string searchString, string startText, string endText)
        {
            if (searchString == "")
            {
                throw new Exception("String to search is empty");
            }

            StringSearchResults res = GetFirstInstanceOfTextBetween(searchString, startText, endText, 0);
            if (res.startTextNotFound)
            {
                throw new Exception(String.Format("Start text {0} not found in string {1}", startText, searchString));
            }
            else if (res.endTextNotFound)
            {
                throw new Exception(String.Format("End text {0} not found in string {1}", endText, searchString));
            }

            return res.foundString;
        }

        /// <summary>
        /// Collects every non-overlapping text between the markers. Finding nothing throws, except
        /// that two empty markers return an empty array.
        /// </summary>
        public static string[] GetAllInstancesOfTextBetween(string searchString, string startText, string endText)
        {
            List<string> foundStrings = new List<string>();
            int offset = 0;

            if (searchString == "")
            {
                throw new Exception("String to search is empty");
            }

            if (startText == "" && endText == "")
            {
                return foundStrings.ToArray();
            }

            if (startText == "" || endText == "")
            {
                if (startText == "")
                {
                    // Empty startText returns the pieces that precede each endText. For example,
                    // "a;b;c" split on ";" gives a, b and c; the last piece has no end marker
                    // after it and is dropped, leaving a and b.
                    foundStrings.AddRange(searchString.Split(new[] { endText }, StringSplitOptions.None));
                    if (foundStrings.Count > 0)
                    {
                        foundStrings.RemoveAt(foundStrings.Count - 1);
                    }
                }
                else
                {
                    // Empty endText returns the pieces that follow each startText. For example,
                    // "x=1=2" split on "=" gives x, 1 and 2; the piece before any start marker is
                    // dropped, leaving 1 and 2.
                    foundStrings.AddRange(searchString.Split(new[] { startText }, StringSplitOptions.None));
                    if (foundStrings.Count > 0)
                    {
                        foundStrings.RemoveAt(0);
                    }
                }
            }
            else
            {
                // Example with "[" and "]" in "a[x]b[y]": the first scan gives x with next offset
                // 4, the second gives y with offset 8, then the start marker is not found and the
                // loop ends.
                while (true)
                {
                    StringSearchResults res = GetFirstInstanceOfTextBetween(searchString, startText, endText, offset);
                    if (res.startTextNotFound || res.endTextNotFound)
                    {
                        break;
                    }
                    foundStrings.Add(res.foundString);
                    offset = res.newOffset;
                }
            }

            if (foundStrings.Count == 0)
            {
                throw new Exception(String.Format("No text found between {0} and {1} in string {2}", startText, endText, searchString));
            }

            return foundStrings.ToArray();
        }

        /// <summary>
        /// Core scanner. An empty startText makes the match begin at offset itself, because IndexOf
        /// of an empty string returns the search position.
        /// </summary>
        private static StringSearchResults GetFirstInstanceOfTextBetween(string searchString, string startText, string endText, int offset)
        {
            StringSearchResults res = new StringSearchResults();

            if (searchString == null)
            {
                throw new Exception("String to search is null");
            }
            if (startText == null)
            {
                throw new Exception("Start text is null");
            }
            if (endText == null)
            {
                throw new Exception("End text is null");
            }

            if (startText == "" && endText == "")
            {
                return res;
            }

            int start = searchString.IndexOf(startText, offset);
            if (start < 0)
            {
                res.startTextNotFound = true;
                return res;
            }

            int end = -1;
            if (startText == "")
            {
                end = searchString.IndexOf(endText, start);
            }
            else
            {
                end = searchString.IndexOf(endText, start + startText.Length);
            }
            if (end < 0)
            {
                res.endTextNotFound = true;
                return res;
            }

            // With an empty endText, end sits just past startText and one character is taken:
            // "key=5;" with "=" gives "5". When startText ends the string, the result is empty.
            if (endText == "" && end != searchString.Length)
            {
                res.foundString = searchString.Substring(start + startText.Length, end - start - startText.Length + 1);
            }
            else
            {
                res.foundString = searchString.Substring(start + startText.Length, end - start - startText.Length);
            }

            res.newOffset = end + endText.Length;

            return res;
        }

        /// <summary>
        /// Removes only the first qualifying block, starting from the beginning of the string.
        /// </summary>
        public static string RemoveTextBetween(string searchString, string startText, string endText, bool removeStartAndEnd, string middleTextMustContain = "")
        {
            int offset = 0;
            return RemoveTextBetween(searchString, startText, endText, removeStartAndEnd, middleTextMustContain, ref offset);
        }

        /// <summary>
        /// One removal pass starting at offset. If startText is missing after offset or endText is
        /// missing anywhere, the text comes back unchanged with offset at its length, which ends a
        /// calling loop. After a removal, offset is pulled back by the number of characters
        /// removed.
        /// </summary>
        private static string RemoveTextBetween(string searchString, string startText, string endText, bool removeStartAndEnd, string middleTextMustContain, ref int offset)
        {
            if (searchString == null)
            {
                throw new Exception("String to search is null");
            }
            if (startText == null)
            {
                throw new Exception("Start text is null");
            }
            if (endText == null)
            {
                throw new Exception("End text is null");
            }
            if (middleTextMustContain == null)
            {
                throw new Exception("Middle text must contain is null");
            }

            if (!searchString.Substring(offset).Contains(startText))
            {
                offset = searchString.Length;
                return searchString;
            }

            if (!searchString.Contains(endText))
            {
                offset = searchString.Length;
                return searchString;
            }

            if (offset < 0)
            {
                offset = 0;
            }

            if (offset >= searchString.Length)
            {
                return searchString;
            }

            // start first points just past startText; with removeStartAndEnd it is moved back
            // below so the markers are removed too.
            int start = searchString.IndexOf(startText, offset) + startText.Length;
            if (startText == "")
            {
                start = 0;
            }

            if (start == -1)
            {
                offset = searchString.Length;
                return searchString;
            }

            int end = searchString.IndexOf(endText, start);
            if (endText == "")
            {
                end = searchString.Length;
            }

            // Advancing offset before the middle-text check means a block that fails the check is
            // passed over on the next pass.
            offset = end + 1;

            if (end == -1)
            {
                offset = searchString.Length;
                return searchString;
            }

            if (removeStartAndEnd)
            {
                start -= startText.Length;
                end += endText.Length;
            }

            // A block whose span lacks middleTextMustContain is left in place.
            if (middleTextMustContain != "")
            {
                string middle = searchString.Substring(start, Math.Min(end - start + 1, searchString.Length - start));
                if (!middle.Contains(middleTextMustContain))
                {
                    return searchString;
                }
            }

            string searchStringPart1 = searchString.Substring(0, start);
            string searchStringPart2 = "";
            if (endText != "")
            {
                searchStringPart2 = searchString.Substring(end);
            }
            string newSearchString = searchStringPart1 + searchStringPart2;
            int changeInLength = searchString.Length - newSearchString.Length;
            offset = Math.Max(0, offset - changeInLength);

            return newSearchString;
        }

        /// <summary>
        /// Example with "&lt;" and "&gt;" in "a&lt;b&gt;c&lt;d&gt;e": the first pass gives
        /// "ac&lt;d&gt;e" with offset 1, and the second gives "ace" with offset 2. The third finds
        /// no start marker, sets offset to 3, the string length, and the loop stops. With middle
        /// text "d", the result is "a&lt;b&gt;ce".
        /// </summary>
        public static string RemoveAllInstancesOfTextBetweenAndIncluding(string searchString, string startText, string endText, string middleTextMustContain = "")
        {
            int offset = 0;
            do
            {
                searchString = RemoveTextBetween(searchString, startText, endText, true, middleTextMustContain, ref offset);
            }
            while (offset < searchString.Length);

            return searchString;
        }

        /// <summary>
        /// Replaces searchString only inside blocks running from startText to the next endText,
        /// copying the rest unchanged. The markers must be non-empty and present in text, or the
        /// method throws. Example: "x[a]a[a]" with "a"→"b" between "[" and "]" gives "x[b]a[b]".
        /// </summary>
        public static string ReplaceAllInstancesOfTextBetween(string text, string searchString, string replaceString, string startText, string endText)
        {
            if (string.IsNullOrEmpty(searchString))
            {
                throw new Exception("String to search is null or empty");
            }
            if (string.IsNullOrEmpty(startText))
            {
                throw new Exception("Start text is null or empty");
            }
            if (string.IsNullOrEmpty(endText))
            {
                throw new Exception("End text is null or empty");
            }

            if (!text.Contains(startText))
            {
                throw new Exception("Start text not found");
            }
            if (!text.Contains(endText))
            {
                throw new Exception("End text not found");
            }

            if (searchString == replaceString)
            {
                return text;
            }

            StringBuilder sb = new StringBuilder();

            while (text.Length > 0)
            {
                // Find a block to search and replace
                int startOffset = 0;
                int endOffset = 0;

                // Each pass moves the text before the next start marker to the output and cuts it
                // from text, so both offsets restart at 0.
                startOffset = text.IndexOf(startText, endOffset);
                if (startOffset == -1)
                {
                    sb.Append(text);
                    break;
                }

                sb.Append(text.Substring(endOffset, startOffset - endOffset));

                text = text.Remove(endOffset, startOffset - endOffset);

                startOffset = 0;
                endOffset = text.IndexOf(endText, startOffset);
                // A start marker with no end marker after it is copied through unchanged.
                if (endOffset == -1)
                {
                    sb.Append(text);
                    break;
                }
                else
                {
                    string block = text.Substring(startOffset, endOffset + endText.Length);
                    block = block.Replace(searchString, replaceString);
                    sb.Append(block);
                    text = text.Remove(startOffset, endOffset + endText.Length - startOffset);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Counts non-overlapping occurrences by cutting the string after each match, so "aa" in
        /// "aaa" counts 1. An empty stringToFind or a null sourceString gives 0.
        /// </summary>
        public static int GetNumberOfOccurrencesInString(string stringToFind, string sourceString)
        {
            if (string.IsNullOrEmpty(stringToFind) || sourceString == null)
            {
                return 0;
            }

            string s = sourceString;
            int numInstances = 0;
            while (s.Contains(stringToFind))
            {
                numInstances++;
                int index = s.IndexOf(stringToFind, 0);
                s = s.Substring(index + stringToFind.Length);
            }

            return numInstances;
        }

        /// <summary>
        /// The separator follows every element, including the last: {"a","b"} with "," gives
        /// "a,b,". An empty array gives an empty string.
        /// </summary>
        public static string ConcatenateLinesIntoString(string[] s, string insertedString)
        {
            string result = "";
            for (int i = 0; i < s.Length; i++)
            {
                result += s[i];
                result += insertedString;
            }

            return result;
        }

        /// <summary>
        /// Splits on CR and LF separately. The default RemoveEmptyEntries drops the empty piece
        /// inside a CRLF pair, whereas None turns "a\r\nb" into "a", "" and "b".
        /// </summary>
        public static string[] SplitStringIntoLines(string s, StringSplitOptions stringSplitOptions = StringSplitOptions.RemoveEmptyEntries)
        {
            return SplitStringIntoFields(s, new[] { '\r', '\n' }, stringSplitOptions);
        }

        public static string[] SplitStringIntoFields(string s, char splitChar, StringSplitOptions stringSplitOptions = StringSplitOptions.RemoveEmptyEntries)
        {
            return s.Split(new[] { splitChar }, stringSplitOptions);
        }

        /// <summary>
        /// Returns exactly forcedFieldCount fields: missing ones are empty and extras are joined
        /// onto the last with single spaces, so "a b c d" on ' ' into 2 gives "a" and "b c d". A
        /// count of 0 with any field present indexes −1 and throws.
        /// </summary>
        public static string[] SplitStringIntoFields(string s, char splitChar, int forcedFieldCount, StringSplitOptions stringSplitOptions = StringSplitOptions.RemoveEmptyEntries)
        {
            string[] fields = s.Split(new[] { splitChar }, stringSplitOptions);
            List<string> forcedFields = new List<string>();
            while (forcedFields.Count < forcedFieldCount)
            {
                forcedFields.Add("");
            }
            int count = -1;
            foreach (string field in fields)
            {
                if (count + 1 < forcedFieldCount)
                {
                    count++;
                    forcedFields[count] = field;
                }
                else
                {
                    forcedFields[count] += " ";
                    forcedFields[count] += field;
                }
            }
            return forcedFields.ToArray();
        }

        public static string[] SplitStringIntoFields(string s, char[] splitChars, StringSplitOptions stringSplitOptions = StringSplitOptions.RemoveEmptyEntries)
        {
            return s.Split(splitChars, stringSplitOptions);
        }

        /// <summary>
        /// True if any non-blank line, trimmed, equals the trimmed target.
        /// </summary>
        public static bool OneLineInStringEquals(string s, string line)
        {
            string[] lines = SplitStringIntoLines(s, StringSplitOptions.RemoveEmptyEntries);
            foreach (string l in lines)
            {
                if (l.Trim() == line.Trim())
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Builds a new Regex on each call; IsMatch finds the pattern anywhere in s unless the
        /// pattern itself is anchored.
        /// </summary>
        public static bool CheckStringAgainstPattern(string s, string pattern)
        {
            Regex regexpatter = new Regex(pattern);
            return regexpatter.IsMatch(s);
        }
        /// <summary>
        /// Compares every dot-separated field except the last, so a.b.c.x and a.b.c.y count as the
        /// same subnet; both field lists are also written to the console.
        /// </summary>
        public static bool CheckIPInSameSubnet(string IP1, string IP2)
        {
            string[] listip1 = new string[] { };
            string[] listip2 = new string[] { };
            listip1 = (IP1.Split(new char[] { '.' }));
            listip2 = (IP2.Split(new char[] { '.' }));
            //Getting the First three numbers from the IP address
            listip1 = listip1.Take(listip1.Count() - 1).ToArray();
            listip2 = listip2.Take(listip2.Count() - 1).ToArray();
            Console.WriteLine("the result is " + string.Join("; ", listip1));
            Console.WriteLine("the result is " + string.Join("; ", listip2));
            //Checking whether the first three numbers in the list are same of more than one IP addresses 
            //Returns true if the 2 IPs exist in same subnet
            bool sublist = listip1.SequenceEqual(listip2);
            return sublist;
        }
    }

    /// <summary>
    /// Natural-order comparer: StrCmpLogicalW treats digit runs as numbers, so "file2" sorts before
    /// "file10". It is loaded from shlwapi.dll and so needs Windows.
    /// </summary>
    public class StringLogicalComparer : System.Collections.IComparer, IComparer<string>
    {
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        public static extern int StrCmpLogicalW(string x, string y);

        /// <summary>
        /// Compares the ToString text of both objects; a null argument throws
        /// NullReferenceException.
        /// </summary>
        public int Compare(Object x, Object y)
        {
            return StrCmpLogicalW(x.ToString(), y.ToString());
        }

        public int Compare(string x, string y)
        {
            int ret = StrCmpLogicalW(x, y);
            return ret;
        }
    }
}
