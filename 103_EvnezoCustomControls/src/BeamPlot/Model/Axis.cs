/*
 * Draws a black set of reference axes. Each Draw call rebuilds a fixed list of line endpoints and
 * packs them into position and colour arrays. It uploads both arrays as temporary OpenGL buffers,
 * points the shader's position and colour attributes at them and renders the vertices in pairs as
 * lines. Both buffers are deleted before the call returns, so nothing stays on the GPU between
 * calls.
 */
using System.Collections.Generic;
using static EVNEZO.CustomControls.Q3DControl.OpenGL;
using EVNEZO.CustomControls.BeamPlot.Utility;
using EVNEZO.CustomControls.BeamPlot.Interface;

namespace EVNEZO.CustomControls.BeamPlot.Model
{
    public class Axis : IDraw
    {
        private IVertexFactory vertexFactory;
        private List<IVertex> verticesList;
        /// <summary>
        /// Refilled on every Draw call: three floats per vertex for positions and four for RGBA
        /// colours.
        /// </summary>
        private float[] vertices;
        private float[] colorArray;

        /// <summary>
        /// Buffer names are valid only inside one Draw call, which generates them and deletes them.
        /// </summary>
        private uint vbo;
        private uint cbo;

        public Axis(IFactoryManager factoryManager)
        {
            vertexFactory = factoryManager.VertexFactory;
        }

        public void Draw(IShader shader)
        {
            // The list is rebuilt first so that the vertex count below always matches the 18
            // endpoints set in BuildVertices.
            BuildVertices();

            int numberOfVertices = verticesList.Count;

            // With 18 vertices this gives 54 position floats and 72 colour floats.
            vertices = new float[numberOfVertices * 3];
            colorArray = new float[numberOfVertices * 4];

            int index = 0;
            int colorIndex = 0;

            foreach (IVertex vertex in verticesList)
            {
                vertices[index] = (float)vertex.X;
                vertices[index + 1] = (float)vertex.Y;
                vertices[index + 2] = (float)vertex.Z;

                index += 3;

                // Every vertex gets opaque black (0, 0, 0, 1).
                colorArray[colorIndex] = 0.0f;
                colorArray[colorIndex + 1] = 0.0f;
                colorArray[colorIndex + 2] = 0.0f;
                colorArray[colorIndex + 3] = 1.0f;

                colorIndex += 4;
            }

            vbo = OpenGLUtility.GenerateBuffer(
                vertices,
                GL_ARRAY_BUFFER, GL_STATIC_DRAW);

            cbo = OpenGLUtility.GenerateBuffer(
                colorArray, GL_ARRAY_BUFFER, GL_STATIC_DRAW);

            // Uniform values persist on a shader program, so the cross-section normals and plot
            // type are set here to avoid inheriting values from an earlier draw with the same
            // shader.
            glUniform3fv.Invoke(shader.crossSectionNormal_0, 1, new float[] { 0, 0, 0 });
            glUniform3fv.Invoke(shader.crossSectionNormal_1, 1, new float[] { 0, 0, 0 });
            glUniform1i.Invoke(shader.plotType, 0);

            //Vertices
            glBindBuffer.Invoke(GL_ARRAY_BUFFER, vbo);
            // Stride 0 and offset zero mean tightly packed floats starting at the beginning of the
            // buffer bound just above.
            glVertexAttribPointer.Invoke((uint)shader.aVertexPosition, 3,
                GL_FLOAT, false, 0, System.IntPtr.Zero);

            //Colors
            glBindBuffer.Invoke(GL_ARRAY_BUFFER, cbo);
            glVertexAttribPointer.Invoke((uint)shader.aVertexColor, 4,
                GL_FLOAT, false, 0, System.IntPtr.Zero);
            
            // GL_LINES joins consecutive pairs, so 18 vertices give 9 segments: three axes, two
            // arrowhead strokes and four square edges.
            glDrawArrays(GL_LINES, 0, numberOfVertices);

            glBindBuffer.Invoke(GL_ARRAY_BUFFER, 0);
            glDeleteBuffers.Invoke(2, new[] { vbo, cbo });
        }

        private void BuildVertices()
        {
            // Each consecutive pair of entries is one segment, so the list must keep an even
            // count.
            verticesList = new List<IVertex>();

            //X-Axis
            verticesList.Add(vertexFactory.GetVertex(-1.5f, 0, 0));
            verticesList.Add(vertexFactory.GetVertex(1.5f, 0, 0));

            //Y-Axis
            verticesList.Add(vertexFactory.GetVertex(0, -1.5f, 0));
            verticesList.Add(vertexFactory.GetVertex(0, 1.5f, 0));

            //Z-Axis
            verticesList.Add(vertexFactory.GetVertex(0, 0, -1.5f));
            verticesList.Add(vertexFactory.GetVertex(0, 0, 1.5f));

            //Arrowhead at X-Axis
            verticesList.Add(vertexFactory.GetVertex(1.5f, 0, 0));
            // Two strokes run from the tip at x = 1.5 back to x = 1.3, one 0.1 above the axis and
            // one 0.1 below it.
            verticesList.Add(vertexFactory.GetVertex(1.3f, 0.1f, 0f));
            verticesList.Add(vertexFactory.GetVertex(1.5f, 0, 0));
            verticesList.Add(vertexFactory.GetVertex(1.3f, -0.1f, 0));

            //Square marker at Z-Axis
            verticesList.Add(vertexFactory.GetVertex(-0.1f, -0.1f, 1.5f));
            verticesList.Add(vertexFactory.GetVertex(-0.1f, 0.1f, 1.5f));
            verticesList.Add(vertexFactory.GetVertex(-0.1f, 0.1f, 1.5f));
            verticesList.Add(vertexFactory.GetVertex(0.1f, 0.1f, 1.5f));
            verticesList.Add(vertexFactory.GetVertex(0.1f, 0.1f, 1.5f));
            verticesList.Add(vertexFactory.GetVertex(0.1f, -0.1f, 1.5f));
            verticesList.Add(vertexFactory.GetVertex(0.1f, -0.1f, 1.5f));
            verticesList.Add(vertexFactory.GetVertex(-0.1f, -0.1f, 1.5f));
        }
    }
}
