namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    ///     The interface class for Radiated Power Factory to get a reference to Radiated Power object.
    /// </summary>
    public interface IRadiatedPowerFactory
    {
        /// <summary>
        /// Takes the vertex utility for the geometry needed by the radiated power calculation.
        /// </summary>
        IRadiatedPower GetRadiatedPower(IFactoryManager factoryManager, IVertexUtility vertexUtility);
    }
}
