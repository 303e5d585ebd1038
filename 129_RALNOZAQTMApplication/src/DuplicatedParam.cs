/*
 * Holds a test path together with a ParameterCls, and can take both values over from another
 * instance.
 */
namespace RALNOZA.QTMApplication
{
    public class DuplicatedParam
    {
        public string TestPath;
        public ParameterCls Parameter;

        public DuplicatedParam(string testPath, ParameterCls param)
        {
            this.TestPath = testPath;
            this.Parameter = param;
        }

        public void Copy(DuplicatedParam duplicatedParam)
        {
            this.TestPath = duplicatedParam.TestPath;
            // This copies into the existing Parameter instead of sharing the source's object, so
            // this.Parameter must not be null.
            this.Parameter.Copy(duplicatedParam.Parameter);
        }
    }
}
