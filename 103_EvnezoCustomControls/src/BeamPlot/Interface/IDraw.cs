namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    /// This interface class is inherited bu classes DataMarkers and Surface and implements the draw function.
    /// </summary>
    public interface IDraw
    {
        /// <summary>
        /// Renders with the given shader, which must already be initialised.
        /// </summary>
        void Draw(IShader shader);
    }
}
