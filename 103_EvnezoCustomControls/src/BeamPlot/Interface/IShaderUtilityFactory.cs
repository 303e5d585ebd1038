namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    ///    The interface class for shader utility factory to get a reference for shader utitlity.
    /// </summary>
    public interface IShaderUtilityFactory
    {
        /// <summary>
        /// The shader utility combines matrices and transforms into shader uniforms.
        /// </summary>
        IShaderUtility GetShaderUtility(IShader shader, IMatrixUtility matrixUtility,
            IRenderTransforms renderTransforms);
    }
}
