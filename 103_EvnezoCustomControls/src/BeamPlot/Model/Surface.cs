/*
 * Uploads a plot's vertices, colors and triangle indices to OpenGL and draws them with a shader.
 * SetParametersForDraw stores the plot, its per-vertex colors and the display switches, and must
 * come before Draw. Draw flattens this data into float arrays and creates the buffers. It then
 * sets the shader uniforms for point size, color-pick mode, cross-section normals, contour level
 * and plot type, issues one draw call and deletes the buffers.
 */
using System;
using System.Collections.Generic;
using EVNEZO.CustomControls.BeamPlot.Interface;
using EVNEZO.CustomControls.Q3DControl;
using EVNEZO.CustomControls.BeamPlot.Utility;

namespace EVNEZO.CustomControls.BeamPlot.Model
{
    public class Surface : ISurface, IDraw
    {
        private IVertexFactory vertexFactory;
        List<IVertex> vertices;
        List<IQColor> colors;
        IPlotData data;
        int[] triangles;

        bool showAzimuthCs;
        bool showElevationCs;
        bool showNg3DbContour;
        bool colorPick;

        public Surface(IFactoryManager factoryManager) {
            vertexFactory = factoryManager.VertexFactory;
        }

        /// <summary>
        /// Vertices and triangles are read from the plot here, so a later CalculateIndices on that
        /// plot is seen only after calling this again.
        /// </summary>
        public void SetParametersForDraw(IPlotData data, List<IQColor> colors, bool showAzimuthCs, bool showElevationCs, bool showNg3DbContour, bool colorPick) {
            this.data = data;
            this.vertices = this.data.Vertices;
            this.triangles = data.Triangles;
            this.colors = colors;
            this.showAzimuthCs = showAzimuthCs;
            this.showElevationCs = showElevationCs;
            this.showNg3DbContour = showNg3DbContour;
            this.colorPick = colorPick;
        }

        public void Draw(IShader shader) {
            // Each vertex becomes three consecutive floats, matching the three-component position
            // attribute set below.
            var tempCord = new float[vertices.Count * 3];
            int counter = 0;
            foreach(var v in vertices) {
                tempCord[counter] = (float)v.X;
                tempCord[counter + 1] = (float)v.Y;
                tempCord[counter + 2] = (float)v.Z;
                counter += 3;
            }

            // Each color becomes four floats, and alpha is always written as 1, so the color's own
            // A is ignored.
            var tempColor = new float[colors.Count * 4];
            int counter2 = 0;
            foreach(var c in colors) {
                tempColor[counter2] = (float)c.R;
                tempColor[counter2 + 1] = (float)c.G;
                tempColor[counter2 + 2] = (float)c.B;
                tempColor[counter2 + 3] = 1;
                counter2 += 4;
            }
            OpenGL.glEnable(OpenGL.GL_PROGRAM_POINT_SIZE);
            // The buffers are created on every call and deleted at its end, so nothing stays on
            // the GPU between draws.
            uint v_buffer = OpenGLUtility.GenerateBuffer(tempCord, OpenGL.GL_ARRAY_BUFFER, OpenGL.GL_STATIC_DRAW);
            uint c_buffer = OpenGLUtility.GenerateBuffer(tempColor, OpenGL.GL_ARRAY_BUFFER, OpenGL.GL_STATIC_DRAW);
            uint i_buffer = OpenGLUtility.GenerateBuffer(triangles, OpenGL.GL_ELEMENT_ARRAY_BUFFER, OpenGL.GL_STATIC_DRAW);

            OpenGL.glUniform1f(shader.pointSize, (float)data.BeamData.DrawPrerequisites.PointSize);

            int opMode = (colorPick == true) ? 1 : 0;
            OpenGL.glUniform1i(shader.colorPick, opMode);

            // A hidden cross-section sends a zero normal, and a hidden contour sends level 0.
            IVertex uVector = (showAzimuthCs) ? data.AzimuthNormal : vertexFactory.GetVertex(0, 0, 0);
            var newUVector = new float[] { (float)uVector.X, (float)uVector.Y, (float)uVector.Z };
            OpenGL.glUniform3fv(shader.crossSectionNormal_0, 1, newUVector);
            IVertex vVector = (showElevationCs) ? data.ElevationNormal : vertexFactory.GetVertex(0, 0, 0);
            var newVVector = new float[] { (float)vVector.X, (float)vVector.Y, (float)vVector.Z };
            OpenGL.glUniform3fv(shader.crossSectionNormal_1, 1, newVVector);

            float NdB = (showNg3DbContour) ? (float)data.Negative3DB : 0;
            OpenGL.glUniform1f(shader.contourLevel, NdB);
            // Contour mode sets the shader's plot type to 1; any other mode sends 0.
            int plotType = (data.BeamData.DrawPrerequisites.PlotType == Enum.DrawMode.Contour) ? 1 : 0;
            OpenGL.glUniform1i(shader.plotType, plotType);
            OpenGL.glBindBuffer(OpenGL.GL_ARRAY_BUFFER, v_buffer);
            OpenGL.glVertexAttribPointer((uint)shader.aVertexPosition, 3, OpenGL.GL_FLOAT, false, 0, System.IntPtr.Zero);


            OpenGL.glBindBuffer(OpenGL.GL_ARRAY_BUFFER, c_buffer);
            OpenGL.glVertexAttribPointer((uint)shader.aVertexColor, 4, OpenGL.GL_FLOAT, false, 0, System.IntPtr.Zero);

            OpenGL.glBindBuffer(OpenGL.GL_ELEMENT_ARRAY_BUFFER, i_buffer);


            // Point-cloud mode reuses the triangle index list to draw points; every other mode
            // draws triangles.
            OpenGL.glDrawElements((data.BeamData.DrawPrerequisites.PlotType == Enum.DrawMode.PointCloud) ? OpenGL.GL_POINTS : OpenGL.GL_TRIANGLES,
                triangles.Length, OpenGL.GL_UNSIGNED_INT, IntPtr.Zero);
            OpenGL.glBindBuffer(OpenGL.GL_ARRAY_BUFFER, 0);
            OpenGL.glBindBuffer(OpenGL.GL_ELEMENT_ARRAY_BUFFER, 0);
            OpenGL.glDeleteBuffers(3, new uint[] { v_buffer, c_buffer, i_buffer });
        }
    }
}
