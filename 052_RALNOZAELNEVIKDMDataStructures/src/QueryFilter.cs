/*
 * A named filter with an array of values.
 */
namespace RALNOZA.ELNEVIK.DM.DataStructures
{
    public class QueryFilter
    {
        public string FilterName { get; set; }

        public string[] Values { get; set; }
    }
}
