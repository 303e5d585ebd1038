/*
 * Pairs a test path with a ParameterCls so a repeated parameter can be reported with the full path
 * of the test that holds it.
 */
using RALNOZA.QsprTestObjects.Parameters;

namespace RALNOZA.QTMApplication.Parameters
{
    public class DuplicatedParam
    {
        public string TestPath;
        public ParameterCls Parameter;
		
		// Showing the full path of test paramter which is duplicating
        public DuplicatedParam(string testPath, ParameterCls param)
        {
            TestPath = testPath;
            Parameter = param;
        }

        public void Copy(DuplicatedParam duplicatedParam)
        {
            TestPath = duplicatedParam.TestPath;
            // Copies into the existing Parameter object instead of replacing the reference, so
            // this instance's Parameter must not be null.
            Parameter.Copy(duplicatedParam.Parameter);
        }
    }
}
