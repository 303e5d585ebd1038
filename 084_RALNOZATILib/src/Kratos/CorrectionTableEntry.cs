/*
 * A current range from minCurrent to maxCurrent, paired with its correction factor.
 */
namespace RALNOZA.TILib.Kratos
{
	public struct CorrectionTableEntry
	{
	    public double minCurrent;
	    public double maxCurrent;
	    public double correctionFactor;  		
    }

}
