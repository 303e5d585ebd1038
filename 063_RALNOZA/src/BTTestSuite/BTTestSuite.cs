/*
 * Declares an empty BTTestSuite class that has only a default constructor that does nothing.
 */
namespace BTTestSuite
{
    public class BTTestSuite
    {
        public BTTestSuite()
        {
        }
    }
}
