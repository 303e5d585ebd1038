/*
 * Wraps a given draw-prerequisites object and file-data object in a new BeamData on every call,
 * with no caching.
 */
using EVNEZO.CustomControls.BeamPlot.Interface;
using EVNEZO.CustomControls.BeamPlot.Model;

namespace EVNEZO.CustomControls.BeamPlot.Factory
{
    public class BeamDataFactory : IBeamDataFactory
    {
        public BeamDataFactory() { }

        public IBeamData GetBeamData(IDrawPrerequisites drawPrerequisites, IFileData fileData)
        {
            return new BeamData(drawPrerequisites, fileData);
        }
    }
}
