namespace BTTestSuite
{
    public class BTTestSuite
    {
        /// <summary>
        /// No state to set up.
        /// </summary>
        public BTTestSuite()
        {
            //constructor to this Test Suite
        }
    }
}
