using System.Collections.Generic;
using EVNEZO.CustomControls.BeamPlot.Enum;
namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    /// The IDataMarkers inherits form IDraw and has an extra set function to set vertex data.
    /// </summary>
    public interface IDataMarkers : IDraw
    {
        /// <summary>
        /// The set function to set the DataMarkers.
        /// </summary>
        /// <param name="verticesList">The vertices list containing the List f vertices, that are DataMarkers, to be Drawn on the surface Plot.</param>
        /// <param name="colorList">The color list.</param>
        /// <param name="drawMode">The plot type.</param>
        void SetVertexData(List<IVertex> verticesList, List<IQColor> colorList, DrawMode drawMode);
    }
}
