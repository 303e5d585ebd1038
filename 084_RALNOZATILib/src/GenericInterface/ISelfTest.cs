/*
 * Runs a self test, returning a bool with the details as text.
 */
namespace RALNOZA.TILib.GenericInterface
{
    public interface ISelfTest
    {
        bool RunSelfTest(out string testInfo);
    }
}
