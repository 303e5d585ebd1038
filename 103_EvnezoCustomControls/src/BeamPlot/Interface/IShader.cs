using System;

namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    /// The IShader interface to hold the shader.
    /// </summary>
    public interface IShader: IDisposable
    {
        /// <summary>
        /// Gets or sets the unique Identifier of the shader.
        /// </summary>
        /// <value>
        /// An unsigned int value .
        /// </value>
        uint ID { get; set; }

        /// <summary>
        /// Gets or sets the aVertexPosition of the shader.
        /// </summary>
        /// <value>
        /// An Int Value.
        /// </value>
        int aVertexPosition { get; set; }

        /// <summary>
        /// Gets or sets the aVertex color of the shader.
        /// </summary>
        /// <value>
        /// An Int Value.
        /// </value>
        int aVertexColor { get; set; }

        /// <summary>
        /// Gets or sets the uPMAtrix of the shader.
        /// </summary>
        /// <value>
        /// An Int Value.
        /// </value>
        int uPMatrix { get; set; }

        /// <summary>
        /// Gets or sets the uMVMatrix of the shader.
        /// </summary>
        /// <value>
        /// An Int Value.
        /// </value>
        int uMVMatrix { get; set; }

        /// <summary>
        /// Gets or sets the point size.
        /// </summary>
        /// <value>
        /// An Int Value.
        /// </value>
        int pointSize { get; set; }

        /// <summary>
        /// Gets or sets the ContourLevel of the shader.
        /// </summary>
        /// <value>
        /// An Int Value.
        /// </value>
        int contourLevel { get; set; }

        /// <summary>
        /// Gets or sets the CrossSectionNormal_0 of the shader.
        /// </summary>
        /// <value>
        /// An Int Value.
        /// </value>
        int crossSectionNormal_0 { get; set; }

        /// <summary>
        /// Gets or sets the CrossSectionNormal_1 of the shader.
        /// </summary>
        /// <value>
        /// An Int Value.
        /// </value>
        int crossSectionNormal_1 { get; set; }

        /// <summary>
        /// Gets or sets the PlotType of the shader.
        /// </summary>
        /// <value>
        /// An Int Value.
        /// </value>
        int plotType { get; set; }

        /// <summary>
        /// Gets or sets the ColorPick of the shader.
        /// </summary>
        /// <value>
        /// An Int Value.
        /// </value>
        int colorPick { get; set; }
    }
}
