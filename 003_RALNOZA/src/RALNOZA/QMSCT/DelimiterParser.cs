/*
 * Splits text into fields separated by any of the delimiter characters, which are placed into
 * regex character classes unescaped.
 */
using System.Text.RegularExpressions;

namespace RALNOZA.QMSCT
{
    public class DelimiterParser
    {
        public static MatchCollection ParseText(string Text, string Delimiters)
        {
            string pattern = string.Format(@"(^[^{0}]*(?=[{0}]))|((?<=[{0}])[^{0}]*)|(^[^{0}]*)", Delimiters);
            Regex regEx = new Regex(pattern);
            return regEx.Matches(Text);
        }
    }
}
