namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    ///     The interface class for Vertex Factory to get a reference to Vertex.
    /// </summary>
    public interface IVertexFactory
    {
        /// <summary>
        /// Returns a Cartesian vertex with the given coordinates.
        /// </summary>
        IVertex GetVertex(double x, double y, double z);
    }
}
