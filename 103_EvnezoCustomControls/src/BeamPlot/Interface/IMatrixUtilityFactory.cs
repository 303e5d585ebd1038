/*
 * Supplies the matrix utility used by render transforms and shader utilities.
 */
namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    public interface IMatrixUtilityFactory
    {
        IMatrixUtility GetMatrixUtility();
    }
}
