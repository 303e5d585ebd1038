/*
 * Shader setup contract; populating takes perspective settings from the Q3DControl interfaces.
 */
using EVNEZO.CustomControls.Q3DControl.Interface;
namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    public interface IShaderUtility
    {
        void InitializeShader();

        void PopulateShader(IPerspectiveSettings perspectiveSettings);
    }
}
