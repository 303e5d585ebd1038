namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    ///  The interface class for Shader Factory to get a reference for shader.
    /// </summary>
    public interface IShaderFactory
    {
        /// <summary>
        /// The returned shader is IDisposable, so the caller owns its disposal.
        /// </summary>
        IShader GetShader();
    }
}
