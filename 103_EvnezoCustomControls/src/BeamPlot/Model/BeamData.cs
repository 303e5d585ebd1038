/*
 * Holds drawing prerequisites and file data together as two settable properties. Each property
 * simply stores the value that the constructor received.
 */
using EVNEZO.CustomControls.BeamPlot.Interface;

namespace EVNEZO.CustomControls.BeamPlot.Model
{
    public class BeamData : IBeamData
    {
        public BeamData(
            IDrawPrerequisites drawPrerequisites, 
            IFileData fileData)
        {
            DrawPrerequisites = drawPrerequisites;
            FileData = fileData;
        }

        public IDrawPrerequisites DrawPrerequisites { get; set; }
        public IFileData FileData { get; set; }
    }
}
