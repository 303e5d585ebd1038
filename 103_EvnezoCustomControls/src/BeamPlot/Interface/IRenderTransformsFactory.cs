/*
 * Builds render transforms around the given matrix utility.
 */
namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    public interface IRenderTransformsFactory
    {
        IRenderTransforms GetRenderTransforms(IMatrixUtility matrixUtility);
    }
}
