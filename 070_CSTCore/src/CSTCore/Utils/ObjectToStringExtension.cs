/*
 * Extension method that returns the text "null" for a null reference and otherwise the object's
 * own ToString result.
 */
namespace CSTCore.Utils
{
    public static class ObjectToStringExtension
    {
        public static string ToStringWithNullCheck(this object o)
        {
            if (o == null)
            {
                return "null";
            }

            return o.ToString();
        }
    }
}
