/*
 * Test run outcomes, with Pass fixed at zero and the rest following from one.
 */
namespace RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure
{
	public enum Result
    {
        Pass = 0,
		Fail,
		Aborted,
		Skipped,
		Blocked
	}
}
